/*
 * Finds the sites a user manages in the search console and merges them into a caller's dictionary
 * keyed by site URI. CanRunCheck requires either a client ID with its secret or a service-account
 * JSON, so a missing access token alone never blocks the check. RunCheck passes all four
 * credential values, together with the application's proxy, to
 * AdministeredSite.FindAdministeredSites.
 */
using System.Collections.Generic;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.BL.GWT;
using BrameVel.BL.Sites;
using BrameVel.WinFormGui.Resources;
using System.Threading.Tasks;
using System.Net;
using System;


namespace BrameVel.WinFormGui.Forms
{
    class GWTChecker : ISiteChecker
    {
        public string AccessToken { get; set; }               
        public string GCPClientId { get; set; }               
        public string GCPClientSecret { get; set; }
        public string GCPJsonServiceAccount { get; set; }

        /// <summary>
        /// An ID without a secret counts as missing, so only the service-account JSON can then
        /// allow the check.
        /// </summary>
        public bool CanRunCheck(ref string message)
        {
            if (string.IsNullOrEmpty(GCPClientId) || string.IsNullOrEmpty(GCPClientSecret))
            {
                if (string.IsNullOrEmpty(GCPJsonServiceAccount))
                {
                    message = Strings.NoGWTCredentials;
                    return false;
                }
                else
                    return true;
            }
            else
                return true;
        }

        public async Task RunCheck(IDictionary<Uri, AdministeredSite> dic)
        {
            GCredentials credentials = new GCredentials 
            {
                AccessToken = AccessToken,
                GCPClientId = GCPClientId,
                GCPClientSecret = GCPClientSecret, 
                GCPJsonServiceAccount = GCPJsonServiceAccount
            };            
            
            IWebProxy proxy = TheApp.Instance.AppState.ProxySettings.GetProxy();

            var sites = await AdministeredSite.FindAdministeredSites(credentials, DateTime.Now, proxy);

            foreach (var item in sites)
            {
                // Writing through the indexer replaces any entry already held for the same URI
                // instead of throwing.
                dic[item.Key] = item.Value;
            }
        }
    }
       
}
