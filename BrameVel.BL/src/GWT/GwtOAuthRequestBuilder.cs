/*
 * Builds the requests of the installed-application OAuth 2.0 sign-in to the search console: the
 * address of the authorization page, which shows the user a code to copy (out of band), and the
 * token endpoint calls that trade that code, or a refresh token, for the token JSON. The
 * GoogleAccountsBaseUri and GoogleApisBaseUri settings give the two servers' addresses.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;

namespace BrameVel.BL.GWT
{
    public class GwtOAuthRequestBuilder
    {
        private const string clientId = "YOUR_CLIENT_ID.apps.googleusercontent.com";
        private const string clientSecret = "YOUR_CLIENT_SECRET";
        private const string redirectUri = "urn:ietf:wg:oauth:2.0:oob";
        private const string scope = "https://www.googleapis.com/auth/webmasters.readonly https://www.googleapis.com/auth/userinfo.email https://www.googleapis.com/auth/userinfo.profile";

        private static string AccountsBase => ConfigurationManager.AppSettings["GoogleAccountsBaseUri"] ?? "https://accounts.google.com/";
        private static string ApisBase => ConfigurationManager.AppSettings["GoogleApisBaseUri"] ?? "https://www.googleapis.com/";

        /// <summary>
        /// The authorization page asking for offline access, so the first exchange also gives a
        /// refresh token.
        /// </summary>
        public string GetAuthorizationRequestUri()
        {
            return AccountsBase + "o/oauth2/auth?response_type=code&access_type=offline"
                + "&client_id=" + Uri.EscapeDataString(clientId)
                + "&redirect_uri=" + Uri.EscapeDataString(redirectUri)
                + "&scope=" + Uri.EscapeDataString(scope);
        }

        public string RequestAccessTokenJSon(string authorizationCode, IWebProxy proxy)
        {
            return PostToTokenEndpoint("grant_type=authorization_code&code=" + Uri.EscapeDataString(authorizationCode)
                + "&redirect_uri=" + Uri.EscapeDataString(redirectUri), proxy);
        }

        public string RefreshAccessTokenJSon(string refreshToken, IWebProxy proxy)
        {
            return PostToTokenEndpoint("grant_type=refresh_token&refresh_token=" + Uri.EscapeDataString(refreshToken), proxy);
        }

        /// <summary>
        /// A refused grant surfaces as the WebException of GetResponse.
        /// </summary>
        private static string PostToTokenEndpoint(string grant, IWebProxy proxy)
        {
            byte[] body = Encoding.UTF8.GetBytes(grant + "&client_id=" + Uri.EscapeDataString(clientId)
                + "&client_secret=" + Uri.EscapeDataString(clientSecret));
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ApisBase + "oauth2/v4/token");
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.Proxy = proxy;
            using (Stream stream = request.GetRequestStream())
                stream.Write(body, 0, body.Length);
            using (WebResponse response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                return reader.ReadToEnd();
        }
    }
}
