using System;
using System.Collections.Generic;

namespace BrameVel.Spider.Helper
{
    public class IsAdmSiteHelper
    {
        public static string[] GetLocalHostNames()
        {
            // The machine name is read on each call.
            return new string[] { "localhost", "127.0.0.1", Environment.MachineName };
        }

        public static bool IsAdmSite(Uri uri, Dictionary<string, string> admHosts)
        {
            var localHosts = GetLocalHostNames();

            return IsAdmSite(uri, localHosts, admHosts);
        }

        /// <summary>
        /// A null uri gives false, but a null admHosts throws. Campaign hosts are tried before
        /// local names.
        /// </summary>
        public static bool IsAdmSite(Uri uri, string[] localHostNames, Dictionary<string, string> admHosts)
        {
            if (uri == null)
            {
                return false;
            }

            // 1) Check if it's one of the hosts from the campaign
            //    - typically web app or service
            var host = uri.Host;
            // Matching uses the comparer admHosts was built with; it is case-sensitive unless that
            // comparer ignores case.
            bool containsKey = admHosts.ContainsKey(host);
            if (containsKey)
            {
                return true;
            }

            // 2) Check if it's coming from local host
            //    - default value = localhost, 127.0.0.1, current machine name
            host = uri.Host;
            // An exact host match that ignores case. The port plays no part, since Host excludes
            // it.
            bool isLocal = Array.Exists(localHostNames, x => string.Compare(x, host, StringComparison.InvariantCultureIgnoreCase) == 0);
            if (isLocal)
            {
                return true;
            }

            return false;
        }
    }
}
