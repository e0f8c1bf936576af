/*
 * Decides whether a base URI belongs to a site the user administers, passing the local host names
 * and the administered hosts to IsAdmSiteHelper.IsAdmSite. Only administered sites whose check
 * code is valid and which are not expired now contribute a host.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL;
using BrameVel.Spider.Helper;

namespace BrameVel.WinFormGui.Helpers
{
    public static class AdmSiteHelper
    {
        public static bool IsAdmSite(Uri baseUri)
        {
            string[] localHostNames = IsAdmSiteHelper.GetLocalHostNames();
            Dictionary<string, string> doubleCheckedAdmHosts = GetDoubleCheckedAdmHosts();
            return IsAdmSiteHelper.IsAdmSite(baseUri, localHostNames, doubleCheckedAdmHosts);
        }

        /// <summary>
        /// Keys compare case-insensitively, so hosts that differ only in case become one entry. A
        /// null site list gives an empty dictionary, and a BaseUrl that is not an absolute URI
        /// makes new Uri throw.
        /// </summary>
        internal static Dictionary<string, string> GetDoubleCheckedAdmHosts()
        {
            var admSites = ObjectModel.TheApp.Instance.AppState.AdministeredSites;
            var doubleCheckedAdmHosts = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

            if (admSites == null) return doubleCheckedAdmHosts;

            var now = DateTime.Now;

            foreach (var admSite in admSites)
            {
                if (!admSite.CheckCodeIsValid())
                {
                    continue;
                }
                else if (admSite.IsExpired(now))
                {
                    continue;
                }

                string url = (new Uri(admSite.BaseUrl)).Host;
                doubleCheckedAdmHosts[url] = url;
            }

            return doubleCheckedAdmHosts;
        }
    }
}
