/*
 * Decides whether a base URI belongs to a site the user administers. It collects the local host
 * names and the hosts of administered sites that pass validation, then hands both to
 * IsAdmSiteHelper.IsAdmSite. The host set is rebuilt from application state on every call.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL;
using BrameVel.BL.Sites;
using BrameVel.Spider.Helper;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Helpers
{
    public static class AdmSiteHelper
    {
        public static bool IsAdmSite(Uri baseUri)
        {
            string[] localHostNames = IsAdmSiteHelper.GetLocalHostNames();
            Dictionary<string, string> admHostNamesDictionary = GetDoubleCheckedAdmHosts();

            bool retVal = IsAdmSiteHelper.IsAdmSite(baseUri, localHostNames, admHostNamesDictionary);

            return retVal;
        }

        /// <summary>
        /// Builds a case-insensitive host set (host stored as both key and value) from sites with a
        /// valid check code that are not expired at the current local time. A null site list gives
        /// an empty set. Duplicate hosts collapse because the indexer overwrites instead of
        /// throwing.
        /// </summary>
        internal static Dictionary<string, string> GetDoubleCheckedAdmHosts()
        {
            AdministeredSite[] admSites = TheApp.Instance.AppState.AdministeredSites;
            Dictionary<string, string> retVal =
                new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

            if (admSites == null)
                return retVal;

            var now = DateTime.Now;
            foreach (AdministeredSite admSite in admSites)
            {
                if (!admSite.CheckCodeIsValid() || admSite.IsExpired(now))
                    continue;

                string host = new Uri(admSite.BaseUrl).Host;

                retVal[host] = host;
            }

            return retVal;
        }
    }
}
