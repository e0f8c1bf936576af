/*
 * A Search Console property the user is verified for. GetVerifiedSites lists the user's properties
 * and keeps those whose permission is not "unverified"; with an access token alone it asks through
 * plain HTTP, otherwise through the client library with the Google Cloud credentials.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace BrameVel.BL.GWT
{
    public class GSite
    {
        public Uri Url { get; private set; }

        /// <summary>
        /// Length of the property's URL text, so that longer (more specific) prefixes can be tried
        /// first.
        /// </summary>
        public int Length
        {
            get { return Url.ToString().Length; }
        }

        public GSite(Uri url)
        {
            Url = url;
        }

        public static Task<List<GSite>> GetVerifiedSites(GCredentials credentials, IWebProxy proxy)
        {
            var wts = new WebmasterToolsService();
            wts.Proxy = proxy;
            wts.SetAuthenticationToken(credentials.AccessToken);
            bool libraryCredentials = !string.IsNullOrEmpty(credentials.GCPClientId) || !string.IsNullOrEmpty(credentials.GCPJsonServiceAccount);
            if (!libraryCredentials)
                return Task.Run(() => Verified(wts.GetSites()));
            wts.SetGCPCredentials(60, credentials.GCPClientId, credentials.GCPClientSecret, credentials.GCPJsonServiceAccount, WebmasterToolsService.CredType.NotSpecified);
            return GetVerifiedSites(wts);
        }

        public static async Task<List<GSite>> GetVerifiedSites(WebmasterToolsService service)
        {
            return Verified(await service.GetSites2());
        }

        private static List<GSite> Verified(IList<Site> sites)
        {
            List<GSite> ret = new List<GSite>();
            foreach (Site site in sites)
            {
                if (site.PermissionLevel != PermissionLevel.siteUnverifiedUser)
                    ret.Add(new GSite(new Uri(site.SiteUrl)));
            }
            return ret;
        }
    }
}
