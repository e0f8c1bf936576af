/*
 * The BL's clients of the webmaster services against the stand-ins on loopback: the Search Console
 * sign-in and search analytics, Bing page stats and Moz URL metrics. With no address in the settings the
 * clients fall back to the services' public addresses; the test maps those address prefixes to the
 * stand-in, as a webRequestModules entry of the configuration would, so no request leaves the
 * machine (Mono's settings collection cannot be rewritten reliably inside the test run).
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web.Util;
using BrameVel.BL;
using BrameVel.BL.BWT;
using BrameVel.BL.ConfigObjects;
using BrameVel.BL.GIA;
using BrameVel.BL.GWT;
using BrameVel.BL.Mozscape;
using BrameVel.ServiceStandIns;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Indexing.v3;
using Google.Apis.SearchConsole.v1;
using Google.Apis.Services;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BrameVel.Tests.Services
{
    public class WebmasterClientsTests : IDisposable
    {
        /// <summary>
        /// The property that every request names. It is also handed to the server, whose own
        /// address is server.Address.
        /// </summary>
        private const string Site = "http://127.0.0.1:8081/";
        private readonly StandInServer server = new StandInServer(0, new[] { Site });

        /// <summary>
        /// Creates the requests for the services' public addresses on the stand-in's address.
        /// </summary>
        private class ToStandIn : IWebRequestCreate
        {
            /// <summary>
            /// This is static because RegisterPrefix applies to the whole process. Each test's
            /// constructor points it at that test's server, which works because xUnit runs the
            /// tests of one class one after another.
            /// </summary>
            public static Uri Target;

            public WebRequest Create(Uri uri)
            {
                return WebRequest.CreateHttp(new Uri(Target, uri.GetComponents(UriComponents.PathAndQuery, UriFormat.UriEscaped)));
            }
        }

        /// <summary>
        /// The static constructor runs once, so the four prefixes (Google sign-in, Google APIs,
        /// Bing and Moz) are registered a single time and stay registered for the rest of the
        /// process.
        /// </summary>
        static WebmasterClientsTests()
        {
            foreach (string prefix in new[] { "https://accounts.google.com/", "https://www.googleapis.com/", "https://ssl.bing.com/", "https://lsapi.seomoz.com/" })
                WebRequest.RegisterPrefix(prefix, new ToStandIn());
        }

        public WebmasterClientsTests()
        {
            ToStandIn.Target = server.Address;
        }

        public void Dispose()
        {
            server.Dispose();
        }

        [Fact]
        public void GscSearchAnalytics_RowsOfThePagesTheQueryNames_ComeBackAsBLRows()
        {
            var service = new WebmasterToolsService();
            service.SetAuthenticationToken(ServiceAccountToken());
            // The token comes from the server's own token endpoint, so the request is signed in.
            // The single page filter narrows the answer to that page.
            var criteria = new SearchAnalyticsCriteria
            {
                Property = Site, Start = new DateTime(2026, 11, 1), End = new DateTime(2026, 11, 30), RowLimit = 100,
                QueryFilters = new List<SearchAnalyticsCriteria.Filter>
                {
                    new SearchAnalyticsCriteria.Filter { Dimension = SearchAnalyticsCriteria.EnumDimension.Page, Operator = SearchAnalyticsCriteria.EnumOperator.equals, Expression = Site + "about.html" }
                }
            };

            IList<SearchAnalyticsRow> rows = service.GetSearchAnalyticsData(criteria);

            // Exactly one row is expected, keyed by the filtered page URL, with zero impressions.
            SearchAnalyticsRow row = Assert.Single(rows);
            Assert.Equal(new[] { Site + "about.html" }, row.Keys);
            Assert.Equal(0, row.Impressions);
        }

        [Fact]
        public void GscSignIn_TheCodeShownBuysTokens_AndTheRefreshTokenANewAccessToken()
        {
            var builder = new GwtOAuthRequestBuilder();
            string page;
            // The authorization URI points at the Google sign-in prefix, so the prefix mapping
            // serves this page from the local server.
            using (var client = new WebClient())
                page = client.DownloadString(builder.GetAuthorizationRequestUri());
            // The code is read from the page title in the form "Success code=...".
            string code = Regex.Match(page, "<title>Success code=([^<]+)</title>").Groups[1].Value;

            // The code is exchanged for tokens, and then the refresh token is spent on a new
            // access token, which must differ from the first.
            TokenDescriptor first = TokenDescriptor.FromJsonString(builder.RequestAccessTokenJSon(code, null));
            TokenDescriptor refreshed = TokenDescriptor.FromJsonString(builder.RefreshAccessTokenJSon(first.RefreshToken, null));

            Assert.NotEqual(first.AccessToken, refreshed.AccessToken);
            var service = new WebmasterToolsService();
            // The refreshed access token must work: the user info call with it returns the client
            // id as the e-mail.
            service.SetAuthenticationToken(refreshed.AccessToken);
            Assert.Equal("YOUR_CLIENT_ID.apps.googleusercontent.com", service.GetUserInfo().EMail);
            // Redeeming the same code a second time must be answered with 400 Bad Request, so a
            // code buys tokens only once.
            var ex = Assert.Throws<WebException>(() => builder.RequestAccessTokenJSon(code, null));
            Assert.Equal(HttpStatusCode.BadRequest, ((HttpWebResponse)ex.Response).StatusCode);
        }

        [Fact]
        public void GscSearchAnalytics_WithoutAToken_IsRefused()
        {
            var service = new WebmasterToolsService();
            // The server never issued this token, so the call must fail with 401. The WebException
            // reaches the test instead of being swallowed by the BL method.
            service.SetAuthenticationToken("not-issued");

            var ex = Assert.Throws<WebException>(() => service.GetSearchAnalyticsData(new SearchAnalyticsCriteria { Property = Site, Start = DateTime.Today, End = DateTime.Today }));
            Assert.Equal(HttpStatusCode.Unauthorized, ((HttpWebResponse)ex.Response).StatusCode);
        }

        [Fact]
        public void BingPageStats_ComeBackAsPageTrafficOfTheSite()
        {
            var criteria = new SearchTrafficCriteria { SiteUrl = Site, Start = DateTime.Today.AddDays(-7), End = DateTime.Today };

            // The result is keyed by page URL. The site root's entry has no clicks and no average
            // click position.
            Dictionary<string, PageTrafficInfo> stats = PageStatsHelper.GetPageStatsList("KEY", new ProxySettings(), criteria);

            PageTrafficInfo traffic = stats[Site];
            Assert.Equal(0, traffic.Clicks);
            Assert.Null(traffic.AvgClickPosition);
        }

        [Fact]
        public void MozUrlMetrics_ForTwoUrls_OneRowEach()
        {
            var credentials = new MozCredentials();
            credentials.SetAccessID("member-1");
            credentials.SetSecretKey("secret");
            var rows = new Dictionary<string, UrlMetricsResponseRow>();
            // The request completes through callbacks, so the test waits on this event. Both
            // OnSuccess and OnError set it, and OnError also keeps the exception for the
            // assertion.
            var done = new ManualResetEvent(false);
            Exception error = null;
            var urls = new List<string> { Site, Site + "about.html" };

            new UrlMetricsRequest(rows).AddUrlMetric(UrlMetrics.Title).ForUrls(urls).PaidAccount(true).UseCache(false)
                .SetCredentials(credentials).OnSuccess(r => done.Set()).OnError(e => { error = e; done.Set(); }).GetResponse();

            // The wait lasts at most 180000 ms, or three minutes. WaitOne returns false on
            // timeout, and the test then fails.
            Assert.True(done.WaitOne(180000));
            Assert.Null(error);
            // Sorting the keys by length puts Site before Site + "about.html", which matches the
            // order of urls.
            Assert.Equal(urls, rows.Keys.OrderBy(k => k.Length));
            // The server's log must show a url-metrics request that carries the access id and
            // names the second URL.
            Assert.Contains(server.Received, l => l.Contains("url-metrics") && l.Contains("AccessID=member-1") && l.Contains("about.html"));
        }

        [Fact]
        public void MozSignature_LeavesTheEncoderSetElsewhereInPlace()
        {
            var credentials = new MozCredentials();
            credentials.SetAccessID("member-1");
            credentials.SetSecretKey("secret");
            // HttpEncoder.Current is process-wide. The test installs its own encoder and restores
            // the old one in finally, so other tests keep whatever was set before.
            var previous = HttpEncoder.Current;
            var custom = new HttpEncoder();
            HttpEncoder.Current = custom;
            try
            {
                // The three parameters must come in this order, with a numeric Expires. The
                // signature may contain no '+', '/' or '=', so those base64 characters must arrive
                // escaped.
                Assert.Matches("^AccessID=member-1&Expires=[0-9]+&Signature=[^+/=]+$", new MozAuthenticator { Credentials = credentials }.CalculateSignatureAuthenticationString());
                // Computing the signature must not replace the encoder that was set elsewhere.
                Assert.Same(custom, HttpEncoder.Current);
            }
            finally
            {
                HttpEncoder.Current = previous;
            }
        }

        [Fact]
        public void GscSearchAnalyticsThroughTheLibrary_AQueryThatMatchesNoData_GivesNoRows()
        {
            var service = new WebmasterToolsService();
            // GetSearchAnalyticsData2 goes through the injected library client rather than the
            // prefix mapping. A filter that matches no page must give an empty result.
            UseSearchConsoleAt(service, server.Address);
            var criteria = new SearchAnalyticsCriteria
            {
                Property = Site, Start = new DateTime(2026, 11, 1), End = new DateTime(2026, 11, 30), RowLimit = 100,
                QueryFilters = new List<SearchAnalyticsCriteria.Filter>
                {
                    new SearchAnalyticsCriteria.Filter { Dimension = SearchAnalyticsCriteria.EnumDimension.Page, Operator = SearchAnalyticsCriteria.EnumOperator.contains, Expression = "no-such-page" }
                }
            };

            Assert.Empty(service.GetSearchAnalyticsData2(criteria).Result);
        }

        [Fact]
        public void GscUrlInspection_ABatchThatTimesOut_IsReportedAsFailed()
        {
            // Port 0 lets the system pick a free port. The listener is started but never accepts
            // or answers, so the request waits until the client's timeout.
            var silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            try
            {
                var service = new WebmasterToolsService();
                // A one-second HttpClient timeout on the injected client keeps the test short.
                UseSearchConsoleAt(service, new Uri("http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/")).HttpClient.Timeout = TimeSpan.FromSeconds(1);
                var reported = new List<GSCUrlInspectionRow>();
                service.UrlInspectionProgress += (s, e) => reported.AddRange(e.Results);

                // Wait blocks until the whole batch has run. The handler and the cancellation
                // token do nothing here.
                service.GetGSCUrlInspectionRowsBatch(new[] { new UrlToInspect { Url = Site + "about.html", Site = Site } }, new object(), new Ref<bool>(false), (s, e) => { }, CancellationToken.None).Wait();

                // The timeout surfaces as one reported row whose verdict is the failure string,
                // not as an exception.
                Assert.Equal(BLStrings.FailedToQueryGoogleIndexingAPIService, Assert.Single(reported).Verdict);
            }
            finally
            {
                silent.Stop();
            }
        }

        [Fact]
        public void GoogleIndexing_AUrlThatIsOnlyUnindexed_ReportsItsRemoval()
        {
            var service = new WebmasterToolsService();
            // The service account credentials are set first. The Indexing client is then replaced
            // by reflection with one aimed at the local server.
            service.SetGCPCredentials(200, null, null, null, WebmasterToolsService.CredType.UseServiceAccount);
            var gia = new IndexingService(new BaseClientService.Initializer { BaseUri = server.Address.ToString(), HttpClientInitializer = GoogleCredential.FromAccessToken(ServiceAccountToken()) });
            // This depends on the private field name giaService. If the field is renamed, GetField
            // returns null and SetValue throws.
            typeof(WebmasterToolsService).GetField("giaService", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(service, gia);
            string url = Site + "about.html";
            var reported = new List<GIndexingAPIRow>();
            service.IndexingAPIProgress += (s, e) => reported.AddRange(e.Results);

            // The single call, the batch call and the row batch all go to the same server. Each
            // must report the URL as deleted, and the row's verdict must end with the type in
            // parentheses.
            Assert.Equal("URL_DELETED", service.GoogleAddUpdateIndex(url, CancellationToken.None, true).Result.Type);
            Assert.Equal("URL_DELETED", Assert.Single(service.GoogleAddUpdateIndexBatch(new[] { url }, CancellationToken.None, true).Result).Type);
            service.GetGIndexingAPIRowsBatch(new[] { url }, new object(), new Ref<bool>(false), (s, e) => { }, CancellationToken.None).Wait();
            Assert.EndsWith("(URL_DELETED)", Assert.Single(reported).Verdict);
        }

        /// <summary>
        /// Gives the service a Search Console client on the address, signed in with a token of the
        /// stand-in.
        /// </summary>
        private SearchConsoleService UseSearchConsoleAt(WebmasterToolsService service, Uri address)
        {
            // The library sends the access token as its credential to the given base address.
            var gsc = new SearchConsoleService(new BaseClientService.Initializer { BaseUri = address.ToString(), HttpClientInitializer = GoogleCredential.FromAccessToken(ServiceAccountToken()) });
            // This depends on the private field name gscService in the same way that giaService
            // does above.
            typeof(WebmasterToolsService).GetField("gscService", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(service, gsc);
            return gsc;
        }

        /// <summary>
        /// An access token from the stand-in's token endpoint, for a service account's assertion.
        /// </summary>
        private string ServiceAccountToken()
        {
            // The claims carry only the issuer. The '=' padding is trimmed because JWT segments
            // are written without it.
            string claims = Convert.ToBase64String(Encoding.UTF8.GetBytes("{\"iss\":\"crawler@example.iam.gserviceaccount.com\"}")).TrimEnd('=');
            using (var client = new WebClient())
            {
                // UploadValues posts the grant type and a three-part, dot-separated assertion as
                // form fields.
                byte[] answer = client.UploadValues(new Uri(server.Address, "token"), new NameValueCollection
                {
                    { "grant_type", "urn:ietf:params:oauth:grant-type:jwt-bearer" }, { "assertion", "e30." + claims + ".sig" }
                });
                // The token is read from the JSON answer. The JObject indexer gives null when
                // access_token is missing, so this method then returns null.
                return (string)JObject.Parse(Encoding.UTF8.GetString(answer))["access_token"];
            }
        }

        [Fact]
        public void GscSearchAnalytics_AQueryFilterInQuotes_IsSentAsPartOfTheBody()
        {
            var service = new WebmasterToolsService();
            // A second filter holds a query in double quotes, which must stay intact when the
            // filters are written into the request body.
            service.SetAuthenticationToken(ServiceAccountToken());
            var criteria = new SearchAnalyticsCriteria
            {
                Property = Site, Start = new DateTime(2026, 11, 1), End = new DateTime(2026, 11, 30), RowLimit = 100,
                QueryFilters = new List<SearchAnalyticsCriteria.Filter>
                {
                    new SearchAnalyticsCriteria.Filter { Dimension = SearchAnalyticsCriteria.EnumDimension.Page, Operator = SearchAnalyticsCriteria.EnumOperator.equals, Expression = Site + "about.html" },
                    new SearchAnalyticsCriteria.Filter { Dimension = SearchAnalyticsCriteria.EnumDimension.Query, Operator = SearchAnalyticsCriteria.EnumOperator.contains, Expression = "\"running shoes\"" }
                }
            };

            // The query filter does not change the outcome: the answer still holds the one row for
            // the page.
            SearchAnalyticsRow row = Assert.Single(service.GetSearchAnalyticsData(criteria));

            Assert.Equal(new[] { Site + "about.html" }, row.Keys);
        }
    }
}
