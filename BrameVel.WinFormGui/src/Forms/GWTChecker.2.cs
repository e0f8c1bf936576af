/*
 * Checks sites through Google credentials. CanRunCheck requires a non-empty access token. RunCheck
 * then looks up administered sites with that token, the current time and the app's proxy, and
 * merges them into the caller's dictionary.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL.Sites;
using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.BL.GWT;
using System.Net;

namespace BrameVel.WinFormGui.Forms
{
    class GWTChecker: ISiteChecker
    {
        public string AccessToken
        {
            get;
            set;
        }

        public bool CanRunCheck(ref string message)
        {
            if (string.IsNullOrEmpty(AccessToken))
            {
                message = Strings.NoGWTCredentials;
                return false;
            }
            return true;
        }

        public void RunCheck(System.Collections.Generic.IDictionary<Uri, BrameVel.BL.Sites.AdministeredSite> dic)
        {
            GCredentials cred = new GCredentials();
            cred.AccessToken = AccessToken;
            IWebProxy proxy = TheApp.Instance.AppState.ProxySettings.GetProxy();
            foreach (KeyValuePair<Uri, AdministeredSite> kvp in AdministeredSite.FindAdministeredSites(cred, DateTime.Now, proxy))
            {
                // Assigning through the indexer replaces any entry already under the same Uri
                // instead of throwing on a duplicate key.
                dic[kvp.Key] = kvp.Value;
            }
        }
    }
}
