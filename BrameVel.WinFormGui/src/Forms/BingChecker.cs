/*
 * Checks ownership through Bing webmaster tools using an API key and the app's proxy settings.
 */
#region

using System;
using System.Collections.Generic;
using BrameVel.BL.ConfigObjects;
using BrameVel.BL.Sites;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

#endregion



namespace BrameVel.WinFormGui.Forms
{
    class BingChecker : ISiteChecker
    {
        public string BingApiKey { get; set; }

        /// <summary>
        /// Only an empty or null key is rejected, with the localized NoBWTKey message.
        /// </summary>
        public bool CanRunCheck(ref string message)
        {
            if (string.IsNullOrEmpty(BingApiKey))
            {
                message = Strings.NoBWTKey;
                return false;
            }
            return true;
        }
        
        public async System.Threading.Tasks.Task RunCheck(IDictionary<Uri, AdministeredSite> dic)
        {
            var proxySettings = TheApp.Instance.AppState.ProxySettings;
            // The lookup uses the configured key, the current local time and the app proxy
            // settings.
            var sites = AdministeredSite.FindAdministeredSites(BingApiKey, DateTime.Now, proxySettings);

            foreach (var keyValuePair in sites)
            {
                // Indexer assignment, so a URI already in the dictionary is overwritten rather
                // than throwing.
                dic[keyValuePair.Key] = keyValuePair.Value;
            }
        }
    }
}
