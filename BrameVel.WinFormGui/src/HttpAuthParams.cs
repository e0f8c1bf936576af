/*
 * The HTTP authentication a crawl or a check uses: none, the signed-in user's credentials, or a
 * user name and password, each for the schemes ticked (Basic, Digest, Negotiate). GetCredentialCache
 * turns them into the credentials the requests to a site carry.
 */
using System;
using System.Net;
using BrameVel.Spider;

namespace BrameVel.WinFormGui
{
    public class HttpAuthParams
    {
        public HttpAuthenticationUsage AuthenticationUsage { get; set; }
        public bool UseBasicAuth { get; set; }
        public bool UseDigestAuth { get; set; }
        public bool UseNegotiate { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }

        /// <summary>
        /// The credentials for requests to the site of uri, or null when no authentication is
        /// used or no scheme is ticked.
        /// </summary>
        public CredentialCache GetCredentialCache(Uri uri)
        {
            if (AuthenticationUsage == HttpAuthenticationUsage.None || uri == null)
                return null;
            NetworkCredential credential = AuthenticationUsage == HttpAuthenticationUsage.CurrentUser
                ? CredentialCache.DefaultNetworkCredentials
                : new NetworkCredential(UserName, Password);
            var site = new Uri(uri.GetLeftPart(UriPartial.Authority));
            var cache = new CredentialCache();
            if (UseBasicAuth)
                cache.Add(site, "Basic", credential);
            if (UseDigestAuth)
                cache.Add(site, "Digest", credential);
            if (UseNegotiate)
            {
                cache.Add(site, "Negotiate", credential);
                cache.Add(site, "NTLM", credential);
            }
            return UseBasicAuth || UseDigestAuth || UseNegotiate ? cache : null;
        }
    }
}
