/*
 * Connects to the search engine's webmaster services in two ways. Raw HttpWebRequest calls carry
 * the bearer token held in authToken. The client library's SearchConsoleService and
 * IndexingService objects are built lazily from a cached credential and reused until
 * SetGCPCredentials or InvalidateGSCService discards them. Credentials come from a service account
 * JSON, an interactive OAuth sign-in, or both, and the OAuth sign-in also refreshes authToken for
 * the raw calls. The two batch loops split their URLs into per-minute chunks, send each chunk as
 * library batch requests, raise progress events with the resulting rows, and pause until about 65
 * seconds have passed since the chunk started.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json;
using System.Text;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using System.Linq;
using System.Threading;
using System.Collections.Concurrent;
using System.Diagnostics;
using Google.Apis.SearchConsole.v1.Data;
using Google.Apis.SearchConsole.v1;
using Google.Apis.Services;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Requests;
using Google.Apis.Util.Store;
using Google.Apis.Indexing.v3;
using Google.Apis.Indexing.v3.Data;
using BrameVel.BL.GIA;

namespace BrameVel.BL.GWT
{
    public class WebmasterToolsService
    {
        /// <summary>
        /// Selects the credential path in GetCredential; NotSpecified tries the service account
        /// first and falls back to OAuth.
        /// </summary>
        public enum CredType
        {
            UseOAuth2ClientIDs = 0,
            UseServiceAccount = 1,
            NotSpecified = 2,

            /* other names callers use for the values above */

            AccessToken = UseOAuth2ClientIDs,
            JsonServiceAccount = UseServiceAccount
        }

        /// <summary>
        /// Bearer token read by the raw HTTP methods GetSites, GetSearchAnalyticsData and
        /// GetUserInfo; set directly or copied from a completed OAuth sign-in.
        /// </summary>
        private string authToken;
        private string gcpClientId;
        private string gcpClientSecret;
        private string gcpJsonServiceAccount;
        /// <summary>
        /// Chunk size for GetGIndexingAPIRowsBatch: that many URLs are sent before the loop waits
        /// out the minute. It must be positive because it is used as a divisor and as a modulus.
        /// </summary>
        private int gcpIndexingAPIRequestsPerMinute;
        /// <summary>
        /// Cached credentials and services; SetGCPCredentials clears all four so the next call
        /// rebuilds them from the new settings.
        /// </summary>
        private ICredential oaCredential = null;
        private ICredential saCredential = null;
        private SearchConsoleService gscService = null;
        private IndexingService giaService = null;
        private CredType CredentialType = CredType.NotSpecified;

        /// <summary>
        /// Raised by the batch methods. WaitingForResponse and GotResponse bracket a URL-inspection
        /// batch, NeedToWait reports the pause in whole seconds, and the two progress events carry
        /// the rows of each finished sub-batch.
        /// </summary>
        public EventHandler<EventArgs> GotResponse;
        public EventHandler<EventArgs> WaitingForResponse;
        public EventHandler<NeedToWaitEventArgs> NeedToWait;
        public EventHandler<UrlInspectionProgressEventArgs> UrlInspectionProgress;
        public EventHandler<IndexingAPIProgressEventArgs> IndexingAPIProgress;

        public void SetAuthenticationToken(string authToken)
        {
            this.authToken = authToken;
        }

        /// <summary>
        /// Stores the settings, then drops the cached credentials and disposes the cached services.
        /// A later GetGSCService or GetIndexingService then sees null and builds fresh objects from
        /// these values.
        /// </summary>
        public void SetGCPCredentials(int gcpIndexingAPIRequestsPerMinute, string gcpClientId, string gcpClientSecret, string gcpJsonServiceAccount, CredType credentialType)
        {
            this.gcpClientId = gcpClientId;
            this.gcpClientSecret = gcpClientSecret;
            this.gcpJsonServiceAccount = gcpJsonServiceAccount;
            this.gcpIndexingAPIRequestsPerMinute = gcpIndexingAPIRequestsPerMinute;
            CredentialType = credentialType;
            saCredential = null;
            oaCredential = null;
            if (gscService != null)
                gscService.Dispose();
            gscService = null;
            if (giaService != null)
                giaService.Dispose();
            giaService = null;
        }

        /// <summary>
        /// Applies to raw requests directly, and to library services through their HTTP client
        /// factory when they are built. Changing it later reaches library calls only after the
        /// service is rebuilt.
        /// </summary>
        public IWebProxy Proxy { get; set; }

        /// <summary>
        /// Base address of the APIs read through raw HTTP: the GoogleApisBaseUri application
        /// setting, else Google's own.
        /// </summary>
        private static string GoogleApis => System.Configuration.ConfigurationManager.AppSettings["GoogleApisBaseUri"] ?? "https://www.googleapis.com/";

        /// <summary>
        /// Reads the site list with the stored bearer token through a plain GET and hands the JSON
        /// to Site.FromJsonCollection; a non-success status surfaces as a WebException from
        /// GetResponse.
        /// </summary>
        public IList<Site> GetSites()
        {
            string url = GoogleApis + "webmasters/v3/sites";

            string json;

            // The body is decoded as UTF-8 whatever the response headers say.
            Encoding enc = System.Text.Encoding.UTF8;
            HttpWebRequest httpWebRequest = WebRequest.Create(url) as HttpWebRequest;
            httpWebRequest.Headers.Add("Authorization", "Bearer " + authToken);
            httpWebRequest.Proxy = Proxy;
            using (HttpWebResponse httpWebResponse = httpWebRequest.GetResponse() as HttpWebResponse)
            {
                using (Stream stream = httpWebResponse.GetResponseStream())
                {
                    using (StreamReader streamReader = new StreamReader(stream, enc))
                    {
                        json = streamReader.ReadToEnd();
                    }
                }
            }

            return Site.FromJsonCollection(json);
        }

        /// <summary>
        /// Lists sites through the library service instead of raw HTTP. Each entry's permission
        /// string must exactly match a PermissionLevel name, because Enum.Parse here is
        /// case-sensitive and throws on an unknown value.
        /// </summary>
        public async Task<IList<Site>> GetSites2()
        {
            // v2
            IList<Site> sites = new List<Site>();
            SearchConsoleService gscService = await this.GetGSCService();
            SitesResource.ListRequest publishRequest = gscService.Sites.List();
            SitesListResponse response = await publishRequest.ExecuteAsync();
            foreach (WmxSite site in response.SiteEntry)
            {
                sites.Add(new Site() { SiteUrl = site.SiteUrl, PermissionLevel = (PermissionLevel)Enum.Parse(typeof(PermissionLevel), site.PermissionLevel) });
            }
            return sites;
        }

        /// <summary>
        /// For UseServiceAccount or NotSpecified, builds the service account credential once when
        /// JSON is present and reuses it. When that leaves nothing, or the type is
        /// UseOAuth2ClientIDs, runs the OAuth sign-in. Example: NotSpecified with empty JSON goes
        /// straight to OAuth, and so does UseServiceAccount with empty JSON.
        /// </summary>
        private async Task<ICredential> GetCredential()
        {
            ICredential credential = null;
            if (CredentialType == CredType.UseServiceAccount || CredentialType == CredType.NotSpecified)
            {
                if (saCredential == null)
                    if (!string.IsNullOrEmpty(gcpJsonServiceAccount))
                        saCredential = await Task.FromResult(GetServiceAccountCredential());
                credential = saCredential;
            }

            if (credential == null || this.CredentialType == CredType.UseOAuth2ClientIDs)
            {
                oaCredential = await this.GetOAuthCredentialFromSecrets();
                credential = oaCredential;
            }

            return credential;
        }

        /// <summary>
        /// Synchronous twin of the service-account branch in GetCredential, used by
        /// GetIndexingService; returns null when no JSON is configured.
        /// </summary>
        private ICredential GetSaCredential()
        {
            if (saCredential == null)
                if (!string.IsNullOrEmpty(gcpJsonServiceAccount))
                    saCredential = GetServiceAccountCredential();
            return saCredential;
        }

        /// <summary>
        /// Builds the service once with the chosen credential and a proxy-aware HTTP factory, then
        /// returns the cached instance. It is rebuilt only after SetGCPCredentials or
        /// InvalidateGSCService sets it to null.
        /// </summary>
        private async Task<SearchConsoleService> GetGSCService()
        {
            if (gscService == null)
            {
                SearchConsoleService.Initializer initializer = new SearchConsoleService.Initializer()
                {
                    HttpClientInitializer = await GetCredential(),
                    HttpClientFactory = new ProxySupportedHttpClientFactory(this.Proxy)
                };
                gscService = new SearchConsoleService(initializer);
            }

            return gscService;
        }


        /// <summary>
        /// Makes the next Search Console call build a new service and so obtain its credential
        /// again.
        /// </summary>
        public void InvalidateGSCService()
        {
            if (gscService != null)
                gscService.Dispose();
            gscService = null;
        }

        /// <summary>
        /// Indexing calls use the service account only; with no JSON configured, the initializer
        /// gets a null credential.
        /// </summary>
        private IndexingService GetIndexingService()
        {
            if (giaService == null)
            {
                giaService = new IndexingService(new BaseClientService.Initializer()
                {
                    HttpClientInitializer = GetSaCredential(),
                    HttpClientFactory = new ProxySupportedHttpClientFactory(this.Proxy)
                });
            }

            return giaService;
        }


        /// <summary>
        /// Loads the service account JSON from memory and scopes it for read-only Search Console
        /// access and for indexing, so one credential serves both services.
        /// </summary>
        private ICredential GetServiceAccountCredential()
        {
            if (gcpJsonServiceAccount == null)
                return null;

            MemoryStream stream = new MemoryStream();
            StreamWriter writer = new StreamWriter(stream);
            writer.Write(gcpJsonServiceAccount);
            writer.Flush();
            // Rewinds after writing; otherwise FromStream would start reading at the end and see
            // no JSON.
            stream.Position = 0;


            var cred = GoogleCredential.FromStream(stream)
                    .CreateScoped(new[] {
                            SearchConsoleService.Scope.WebmastersReadonly,
                            Google.Apis.Indexing.v3.IndexingService.Scope.Indexing
                    });
            return cred.UnderlyingCredential;
        }

        /// <summary>
        /// Runs the browser sign-in through GoogleWebAuthorizationBroker, which first reuses a
        /// token already kept in the file store under the key "user". Configured client values are
        /// used only when both are non-empty. The extra e-mail and profile scopes are what
        /// GetUserInfo needs.
        /// </summary>
        private async Task<UserCredential> GetOAuthCredentialFromSecrets()
        {
            string clientId;
            string clientSecret;
            if (!string.IsNullOrEmpty(gcpClientId) && !string.IsNullOrEmpty(gcpClientSecret))
            {
                clientId = gcpClientId;
                clientSecret = gcpClientSecret;
            }
            else
            {
                clientId = "YOUR_CLIENT_ID.apps.googleusercontent.com";
                clientSecret = "YOUR_CLIENT_SECRET";
            }

            ClientSecrets clientSecrets = new ClientSecrets()
            {
                ClientId = clientId,
                ClientSecret = clientSecret
            };

            // With false, the store path is taken relative to the user's application data folder,
            // so tokens persist across runs for the same Windows user.
            UserCredential credential = await GoogleWebAuthorizationBroker.AuthorizeAsync(clientSecrets,
                    new string[] {
                            SearchConsoleService.Scope.WebmastersReadonly,
                            "https://www.googleapis.com/auth/userinfo.email",
                            "https://www.googleapis.com/auth/userinfo.profile"}, "user",
                            CancellationToken.None, new FileDataStore("ExampleVendor\\BrameVel\\AuthTokens", false), null);

            // Copies the access token so that the raw HTTP methods, which read authToken, work
            // after an OAuth sign-in.
            if (credential != null && credential.Token != null)
            {
                authToken = credential.Token.AccessToken;
            }

            return credential;
        }

        /// <summary>
        /// Hand-builds the query JSON for page-level statistics and POSTs it. Every filter goes
        /// into one group, and the site is sent as a percent-encoded path segment.
        /// </summary>
        public IList<SearchAnalyticsRow> GetSearchAnalyticsData(SearchAnalyticsCriteria saeCriteria)
        {
            string url = GoogleApis + "webmasters/v3/sites/{0}/searchAnalytics/query";

            // The property becomes one path segment, so its slashes and colon must stay escaped;
            // ForceCanonicalPathAndQuery below keeps Uri from unescaping them.
            string siteUrl = GetEncodedProperty(saeCriteria.Property);

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("{");
            sb.AppendLine("\"dimensions\": [\"page\"],");
            // Dates are written as year-month-day strings, and the numbers use the invariant
            // culture so the JSON does not depend on the current culture.
            sb.AppendLine("\"startDate\": \"" + GetOrderedDateString(saeCriteria.Start) + "\",");
            sb.AppendLine("\"endDate\": \"" + GetOrderedDateString(saeCriteria.End) + "\",");
            sb.AppendLine("\"rowLimit\": " + saeCriteria.RowLimit.ToString(CultureInfo.InvariantCulture) + ",");
            sb.AppendLine("\"startRow\": " + saeCriteria.StartRow.ToString(CultureInfo.InvariantCulture) + ",");
            sb.AppendLine("\"searchType\": \"" + saeCriteria.SearchType.ToString().ToLowerInvariant() + "\"");

            // Filters are gathered first so that the JSON section is written only when at least
            // one exists.
            List<SearchAnalyticsCriteria.Filter> filters = new List<SearchAnalyticsCriteria.Filter>();

            // Device and country become equals filters only when narrowed; All and Worldwide add
            // nothing. Example: device Mobile plus three query filters gives four filters in one
            // group.
            if (saeCriteria.Device != SearchAnalyticsCriteria.EnumDevice.AllDevices)
            {
                filters.Add(new SearchAnalyticsCriteria.Filter()
                {
                    Dimension = SearchAnalyticsCriteria.EnumDimension.Device,
                    Operator = SearchAnalyticsCriteria.EnumOperator.equals,
                    Expression = saeCriteria.Device.ToString()
                });
            }

            if (saeCriteria.Country != null && saeCriteria.Country != ISO3166CountryDescriptor.Worldwide)
            {
                filters.Add(new SearchAnalyticsCriteria.Filter()
                {
                    Dimension = SearchAnalyticsCriteria.EnumDimension.Country,
                    Operator = SearchAnalyticsCriteria.EnumOperator.equals,
                    Expression = saeCriteria.Country.Alpha3Code
                });
            }

            if (saeCriteria.QueryFilters != null && saeCriteria.QueryFilters.Count > 0)
            {
                filters.AddRange(saeCriteria.QueryFilters);
            }

            if (filters.Count > 0)
            {
                // This comma ends the searchType line, which was written without one; it is valid
                // only because a filter array follows.
                sb.AppendLine(",");
                sb.AppendLine(" \"dimensionFilterGroups\": [");
                sb.AppendLine("  {");
                sb.AppendLine("   \"filters\": [");

                for (int i = 0; i < filters.Count; i++)
                {
                    SearchAnalyticsCriteria.Filter f = filters[i];

                    sb.AppendLine("    {");
                    sb.AppendLine("     \"dimension\": \"" + f.Dimension.ToString().ToLowerInvariant() + "\",");
                    sb.AppendLine("     \"operator\": \"" + f.Operator.ToString() + "\",");
                    sb.AppendLine("     \"expression\": \"" + System.Web.HttpUtility.JavaScriptStringEncode(f.Expression) + "\"");
                    sb.AppendLine("    }");

                    // Commas go only between filter objects, so the last one has none.
                    if (i < filters.Count - 1)
                        sb.AppendLine("    ,");
                }
                sb.AppendLine("   ]");
                sb.AppendLine("  }");
                sb.AppendLine(" ]");
            }

            sb.AppendLine("}");
            string request = sb.ToString();

            url = string.Format(CultureInfo.InvariantCulture, url, siteUrl);
            var uri = new Uri(url);
            // Applied to the Uri before WebRequest.Create uses it, so the request keeps the
            // escaped site segment.
            ForceCanonicalPathAndQuery(uri);

            string json;
            Encoding enc = System.Text.Encoding.UTF8;
            HttpWebRequest httpWebRequest = WebRequest.Create(uri) as HttpWebRequest;
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.Method = "POST";
            httpWebRequest.Accept = "application/json";
            httpWebRequest.Headers.Add("Authorization", "Bearer " + authToken);
            httpWebRequest.Proxy = Proxy;
            // The body must be written before GetResponse, and closing the writer ends the request
            // stream.
            using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
            {
                streamWriter.Write(request);
            }

            using (HttpWebResponse httpWebResponse = httpWebRequest.GetResponse() as HttpWebResponse)
            {
                using (Stream stream = httpWebResponse.GetResponseStream())
                {
                    using (StreamReader streamReader = new StreamReader(stream, enc))
                    {
                        json = streamReader.ReadToEnd();
                    }
                }
            }

            return SearchAnalyticsRow.FromJsonCollection(json);
        }

        /// <summary>
        /// Sends the same query as GetSearchAnalyticsData through the typed library, again with all
        /// filters in one group. Each returned row's nullable numbers are narrowed to float.
        /// </summary>
        public async Task<IList<SearchAnalyticsRow>> GetSearchAnalyticsData2(SearchAnalyticsCriteria saeCriteria)
        {
            SearchConsoleService gscService = await this.GetGSCService();

            List<string> dimensions = new List<string>();
            dimensions.Add("page");

            SearchAnalyticsQueryRequest body = new SearchAnalyticsQueryRequest()
            {
                Dimensions = dimensions,
                StartDate = GetOrderedDateString(saeCriteria.Start),
                EndDate = GetOrderedDateString(saeCriteria.End),
                RowLimit = saeCriteria.RowLimit,
                StartRow = saeCriteria.StartRow,
                SearchType = saeCriteria.SearchType.ToString().ToLowerInvariant()
            };

            List<SearchAnalyticsCriteria.Filter> filters = new List<SearchAnalyticsCriteria.Filter>();

            if (saeCriteria.Device != SearchAnalyticsCriteria.EnumDevice.AllDevices)
            {
                filters.Add(new SearchAnalyticsCriteria.Filter()
                {
                    Dimension = SearchAnalyticsCriteria.EnumDimension.Device,
                    Operator = SearchAnalyticsCriteria.EnumOperator.equals,
                    Expression = saeCriteria.Device.ToString()
                });
            }

            if (saeCriteria.Country != null && saeCriteria.Country != ISO3166CountryDescriptor.Worldwide)
            {
                filters.Add(new SearchAnalyticsCriteria.Filter()
                {
                    Dimension = SearchAnalyticsCriteria.EnumDimension.Country,
                    Operator = SearchAnalyticsCriteria.EnumOperator.equals,
                    Expression = saeCriteria.Country.Alpha3Code
                });
            }

            if (saeCriteria.QueryFilters != null && saeCriteria.QueryFilters.Count > 0)
            {
                filters.AddRange(saeCriteria.QueryFilters);
            }

            if (filters.Count > 0)
            {
                List<ApiDimensionFilterGroup> groups = new List<ApiDimensionFilterGroup>();
                List<ApiDimensionFilter> apiFilters = new List<ApiDimensionFilter>();
                for (int i = 0; i < filters.Count; i++)
                {
                    SearchAnalyticsCriteria.Filter filter = filters[i];
                    apiFilters.Add(new ApiDimensionFilter()
                    {
                        Dimension = filter.Dimension.ToString().ToLowerInvariant(),
                        Operator__ = filter.Operator.ToString(),
                        Expression = filter.Expression
                    });
                }
                groups.Add(new ApiDimensionFilterGroup() { Filters = apiFilters });
                body.DimensionFilterGroups = groups;
            }
            // Passes the raw property, unlike the hand-built request, because the library forms
            // the request path itself.
            SearchanalyticsResource.QueryRequest publishRequest = gscService.Searchanalytics.Query(body, siteUrl: saeCriteria.Property);

            SearchAnalyticsQueryResponse r = await publishRequest.ExecuteAsync();
            IList<SearchAnalyticsRow> rows = new List<SearchAnalyticsRow>();
            foreach (ApiDataRow row in r.Rows ?? new List<ApiDataRow>())
            {
                rows.Add(new SearchAnalyticsRow() { Clicks = (float)row.Clicks.Value, CTR = (float)row.Ctr.Value, Impressions = (float)row.Impressions.Value, Keys = row.Keys, Position = (float)row.Position.Value });
            }
            return rows;
        }


        private string GetSiteUrl(string urlTocheck)
        {
            int i = urlTocheck.IndexOf('/');
            if (i == -1)
                return null;

            i = urlTocheck.IndexOf('/', i + 1);
            if (i == -1)
                return null;

            i = urlTocheck.IndexOf('/', i + 1);
            if (i == -1)
                return null;

            string siteUrl = urlTocheck.Substring(0, i + 1);
            return siteUrl;
        }

        /// <summary>
        /// Callback signature for the percentage updates raised inside the batch helpers.
        /// </summary>
        public delegate void req_PercentageChangedDelegate(object sender, ProgressionEventArgs e);

        /// <summary>
        /// Inspects URLs at most 60 per minute. Each chunk is sent, its rows are raised through
        /// UrlInspectionProgress, and the method returns how many rows came from successful
        /// batches. Example: 150 URLs make chunks of 60, 60 and 30, with a wait after each of the
        /// first two.
        /// </summary>
        public async Task<int> GetGSCUrlInspectionRowsBatch(IEnumerable<UrlToInspect> urls, object locker, Ref<bool> gIndexingAPIStopped, req_PercentageChangedDelegate req_PercentageChangedCallback, CancellationToken cancelToken)
        {
            const int indexingAPIBatchLimit = 1000;
            const int quotaPerMinute = 60;

            int urlsQueried = 0;

            // URLs at positions 0, 60, 120 and so on open a new chunk, so every chunk but the last
            // holds exactly quotaPerMinute items; the capacity is only a size hint.
            List<List<UrlToInspect>> chunks = new List<List<UrlToInspect>>(urls.Count() / quotaPerMinute);
            int urlNum = 0, chunkNum = -1;
            foreach (UrlToInspect url in urls)
            {
                if ((urlNum++ % quotaPerMinute) == 0)
                {
                    chunks.Add(new List<UrlToInspect>());
                    chunkNum++;
                }
                chunks[chunkNum].Add(url);
            }

            // The stopwatch and urlOffset persist across chunks. urlOffset only moves forward, by
            // the size of each sub-batch that either succeeded or failed.
            Stopwatch sw = new Stopwatch();
            long msWait = 0;
            int urlOffset = 0;
            for (int c = 0; c < chunks.Count; c++)
            {
                // The stop flag is checked only between chunks and under the caller's lock, so a
                // chunk already started runs to its end.
                lock (locker)
                {
                    if (gIndexingAPIStopped.Value == true)
                    {
                        break;
                    }
                }

                List<UrlToInspect> chunk = chunks[c];
                urlNum = 0;
                chunkNum = -1;
                // With chunks of at most 60, each chunk yields a single sub-batch under the
                // 1000-request limit.
                List<List<UrlToInspect>> subChunks = new List<List<UrlToInspect>>(chunk.Count() / indexingAPIBatchLimit);
                foreach (UrlToInspect url in chunk)
                {
                    if ((urlNum++ % indexingAPIBatchLimit) == 0)
                    {
                        subChunks.Add(new List<UrlToInspect>());
                        chunkNum++;
                    }
                    subChunks[chunkNum].Add(url);
                }

                // The timing covers only this chunk's requests, so the wait that follows shrinks
                // by however long they took.
                sw.Restart();
                for (int sc = 0; sc < subChunks.Count; sc++)
                {
                    var subChunk = subChunks[sc];
                    try
                    {
                        InspectBatchResponse resp = await this.InspectBatch(subChunk, urlOffset, urls.Count(), req_PercentageChangedCallback, cancelToken);
                        List<GSCUrlInspectionRow> tmpList = new List<GSCUrlInspectionRow>(subChunk.Count());
                        for (int i = 0; i < subChunk.Count; i++)
                        {
                            // urlOffset is this sub-batch's position in the full sequence, so
                            // result i pairs with URL urlOffset+i. This relies on the responses
                            // being appended in queue order.
                            GSCUrlInspectionRow row = this.GetGSCUrlInspectionRow(urls.ElementAt(urlOffset + i).Url, resp.Responses[i], resp.Errors[i]);
                            tmpList.Add(row);
                        }
                        OnUrlInspectionProgess(tmpList);

                        urlsQueried += tmpList.Count;
                        urlOffset += subChunk.Count;
                    }
                    catch (Exception ex)
                    {
                        // On a failure other than the caller's cancellation, a timeout included,
                        // every URL in the sub-batch is reported with the failure verdict and
                        // skipped, without counting toward urlsQueried. A TaskCanceledException
                        // after the caller cancelled reports nothing and leaves urlOffset unchanged.
                        if (ex.GetType() != typeof(TaskCanceledException) || !cancelToken.IsCancellationRequested)
                        {
                            List<GSCUrlInspectionRow> tmpList = new List<GSCUrlInspectionRow>(subChunk.Count());
                            for (int i = 0; i < subChunk.Count; i++)
                            {
                                GSCUrlInspectionRow row = new GSCUrlInspectionRow();
                                row.Url = urls.ElementAt(urlOffset + i).Url;
                                row.Verdict = BLStrings.FailedToQueryGoogleIndexingAPIService;
                                tmpList.Add(row);
                            }
                            OnUrlInspectionProgess(tmpList);
                            urlOffset += subChunk.Count;
                        }
                    }
                }
                sw.Stop();
                var ms = sw.ElapsedMilliseconds;
                // Pads each chunk out to 65 seconds. Example: if the requests took 4,200 ms, the
                // wait is 60,800 ms and NeedToWait reports 60 seconds; past 65,000 ms the wait is
                // 0. No wait follows the last chunk.
                msWait = ms > 65000 ? 0 : (65000 - ms);
                if (ms > 0 && c < chunks.Count - 1)
                {
                    try
                    {
                        OnNeedToWait((int)(msWait / 1000));
                        await Task.Delay((int)msWait, cancelToken);
                    }
                    catch (Exception ex)
                    {
                        // If the delay is cancelled, every URL not yet processed is reported with
                        // an empty verdict, so the caller receives a row for the whole input.
                        int left = urls.Count() - urlOffset;
                        List<GSCUrlInspectionRow> tmpList = new List<GSCUrlInspectionRow>(left);
                        for (int i = 0; i < left; i++)
                        {
                            GSCUrlInspectionRow row = new GSCUrlInspectionRow();
                            row.Url = urls.ElementAt(urlOffset + i).Url;
                            row.Verdict = string.Empty;
                            tmpList.Add(row);
                        }
                        OnUrlInspectionProgess(tmpList);
                    }
                }
            }

            return urlsQueried;
        }


        /// <summary>
        /// Each raiser copies the delegate into a local first, so an unsubscribe between the null
        /// check and the call cannot leave null to invoke.
        /// </summary>
        private void OnGotResponse()
        {
            EventHandler<EventArgs> handler = GotResponse;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        private void OnWaitingForResponse()
        {
            EventHandler<EventArgs> handler = WaitingForResponse;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        private void OnNeedToWait(int seconds)
        {
            EventHandler<NeedToWaitEventArgs> handler = NeedToWait;
            if (handler != null)
            {
                handler(this, new NeedToWaitEventArgs(seconds));
            }
        }

        private void OnUrlInspectionProgess(List<GSCUrlInspectionRow> list)
        {
            EventHandler<UrlInspectionProgressEventArgs> handler = UrlInspectionProgress;
            if (handler != null)
            {
                handler(this, new UrlInspectionProgressEventArgs(list));
            }
        }

        /// <summary>
        /// Builds a row from one batch result and keeps the response JSON even when the result is
        /// null. In that case the verdict carries the error code and message, and every status
        /// field is cleared.
        /// </summary>
        private GSCUrlInspectionRow GetGSCUrlInspectionRow(string url, InspectUrlIndexResponse inspectionResult, Google.Apis.Requests.RequestError inspectionError)
        {
            GSCUrlInspectionRow row = new GSCUrlInspectionRow();
            row.Url = url;
            row.Json = JsonConvert.SerializeObject(inspectionResult, Formatting.Indented);

            if (inspectionResult == null)
            {
                row.UserCanonical = null;
                row.Verdict = String.Format("ERR {0} - {1}", inspectionError.Code, inspectionError.Message);
                row.CoverageState = null;
                row.CrawledAs = null;
                row.GoogleCanonical = null;
                row.IndexingState = null;
                row.LastCrawlTime = null;
                row.PageFetchState = null;
                return row;
            }
            else
            {
                FillGSCUrlInspectionRow(row, inspectionResult);
                return row;
            }
        }

        /// <summary>
        /// Rebuilds a row from stored JSON, such as the Json field saved by the overload above.
        /// JSON that deserializes to null, such as the text null, gives a null row rather than an
        /// error row.
        /// </summary>
        public static GSCUrlInspectionRow GetGSCUrlInspectionRow(string url, string jsonInspectionResult)
        {
            //===Give a call to Json.Net library to get the Response objects from a Json
            GSCUrlInspectionRow row = new GSCUrlInspectionRow();
            row.Url = url;
            row.Json = jsonInspectionResult;

            var inspectionResult = JsonConvert.DeserializeObject<InspectUrlIndexResponse>(jsonInspectionResult);

            if (inspectionResult == null)
            {
                return null;
            }
            else
            {
                FillGSCUrlInspectionRow(row, inspectionResult);
                return row;
            }
        }

        /// <summary>
        /// Copies the index status fields. It then flattens the AMP issue messages, mobile
        /// usability messages and rich result types, each into one newline-separated string. Absent
        /// sections leave the row's fields as they were, and the same row is returned.
        /// </summary>
        public static GSCUrlInspectionRow FillGSCUrlInspectionRow(GSCUrlInspectionRow row, InspectUrlIndexResponse inspectionResult)
        {
            // indexStatusResult
            var indexStatus = inspectionResult.InspectionResult.IndexStatusResult;
            row.UserCanonical = indexStatus.UserCanonical;
            row.Verdict = indexStatus.Verdict.ToString();
            row.CoverageState = indexStatus.CoverageState;
            row.CrawledAs = indexStatus.CrawledAs?.ToString();
            row.GoogleCanonical = indexStatus.GoogleCanonical;
            row.IndexingState = indexStatus.IndexingState;
            row.LastCrawlTime = indexStatus.LastCrawlTime;
            row.PageFetchState = indexStatus.PageFetchState;

            // One builder serves all three lists; the later sections clear it first so that text
            // never carries over between them.
            StringBuilder sb = new StringBuilder();
            // AMP Results
            var amp = inspectionResult.InspectionResult.AmpResult;
            if (amp != null)
            {
                if (amp.Issues != null)
                {
                    foreach (var ampIssue in amp.Issues)
                    {
                        // The newline goes before every item after the first, so two issues give
                        // two lines with no trailing break.
                        if (sb.Length > 0)
                            sb.Append(Environment.NewLine);
                        sb.Append(ampIssue.IssueMessage);
                    }
                    row.AmpIssues = sb.ToString();
                }
                row.AmpVerdict = amp.Verdict.ToString();
            }

            // Mobile usability results
            var mobUsab = inspectionResult.InspectionResult.MobileUsabilityResult;
            if (mobUsab != null)
            {
                row.MobileUsability = mobUsab.Verdict.ToString();
                if (mobUsab.Issues != null)
                {
                    sb.Clear();
                    foreach (MobileUsabilityIssue mobUsabIssue in mobUsab.Issues)
                    {
                        if (sb.Length > 0)
                            sb.Append(Environment.NewLine);
                        sb.Append(mobUsabIssue.Message);
                    }
                    row.MobileUsabilityIssues = sb.ToString();
                }
            }

            // Rich results
            var richRes = inspectionResult.InspectionResult.RichResultsResult;
            if (richRes != null)
            {
                row.RichResults = richRes.Verdict.ToString();
                if (richRes.DetectedItems != null)
                {
                    sb.Clear();
                    foreach (DetectedItems item in richRes.DetectedItems)
                    {
                        if (sb.Length > 0)
                            sb.Append(Environment.NewLine);
                        sb.Append(item.RichResultType);
                    }
                    row.RichResultsTypes = sb.ToString();
                }
            }

            return row;
        }


        /// <summary>
        /// Inspects a single URL against the given property, asking for messages in the current UI
        /// language.
        /// </summary>
        private async Task<InspectUrlIndexResponse> Inspect(string urlTocheck, string siteUrl, CancellationToken cancelToken)
        {
            SearchConsoleService gscService = await this.GetGSCService();

            InspectUrlIndexRequest requestBody = new InspectUrlIndexRequest()
            {
                InspectionUrl = urlTocheck,
                SiteUrl = siteUrl,
                LanguageCode = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName
            };

            UrlInspectionResource.IndexResource.InspectRequest publishRequest = gscService.UrlInspection.Index.Inspect(requestBody);
            InspectUrlIndexResponse response = await publishRequest.ExecuteAsync(cancelToken);
            return response;
        }


        /// <summary>
        /// Queues one inspection per URL on a single BatchRequest and runs them in one call. Each
        /// callback appends both the response and the error, so the two lists stay equal in length
        /// with one entry per URL.
        /// </summary>
        private async Task<InspectBatchResponse> InspectBatch(IEnumerable<UrlToInspect> urlsTocheck, int urlOffset, int totUrls, req_PercentageChangedDelegate req_PercentageChangedCallback, CancellationToken cancelToken)
        {
            SearchConsoleService gscService = await this.GetGSCService();

            BatchRequest request = new BatchRequest(gscService);
            InspectBatchResponse responseBatch = new InspectBatchResponse() { Responses = new List<InspectUrlIndexResponse>(), Errors = new List<Google.Apis.Requests.RequestError>() };

            // mod is one percent of the whole run, so progress fires about once per percent.
            // Example: 250 URLs give a mod of 2.5; position 5 leaves remainder 0 and reports,
            // while position 6 leaves 1 and does not. With 100 URLs or fewer, every response
            // reports.
            var mod = totUrls / 100.0;
            foreach (UrlToInspect urlTocheck in urlsTocheck)
            {
                InspectUrlIndexRequest requestBody = new InspectUrlIndexRequest()
                {
                    InspectionUrl = urlTocheck.Url,
                    SiteUrl = urlTocheck.Site,
                    LanguageCode = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName
                };

                UrlInspectionResource.IndexResource.InspectRequest r = new UrlInspectionResource.IndexResource(gscService).Inspect(requestBody);

                request.Queue<InspectUrlIndexResponse>(r, (response, error, i, message) =>
                {
                    responseBatch.Responses.Add(response);
                    responseBatch.Errors.Add(error);
                    // i is the index within this batch; adding urlOffset gives the position in the
                    // whole run.
                    double p = (double)(i + urlOffset) / (double)totUrls;
                    if (totUrls <= 100 || (int)((i + urlOffset) % mod) == 0)
                        req_PercentageChangedCallback(this, new ProgressionEventArgs(p, totUrls, i + urlOffset));
                });
            }
            // WaitingForResponse fires before the batch call and GotResponse only after it
            // returns, so an exception skips GotResponse.
            OnWaitingForResponse();
            await request.ExecuteAsync(cancelToken);
            OnGotResponse();


            return await Task.FromResult(responseBatch);
        }


        /// <summary>
        /// Reads the latest notification for one URL and formats it as "time (type)".
        /// </summary>
        public async Task<GIndexingAPIRow> GetGIndexingAPIRow(string urlTocheck, CancellationToken cancelToken)
        {
            var status = await this.GetGoogleIndexStatus(urlTocheck, cancelToken);
            GIndexingAPIRow row = new GIndexingAPIRow();
            row.Url = urlTocheck;
            var latest = status.LatestUpdate ?? status.LatestRemove;
            row.Verdict = String.Format("{0} ({1})", latest.NotifyTime, latest.Type);

            return row;
        }


        /// <summary>
        /// Uses the same chunk, wait and report scheme as GetGSCUrlInspectionRowsBatch, but for
        /// notification metadata, with sub-batches of at most 100. Example: a quota of 200 and 450
        /// URLs make chunks of 200, 200 and 50, and each full chunk is sent as two batches of 100.
        /// This loop raises no NeedToWait.
        /// </summary>
        public async Task<int> GetGIndexingAPIRowsBatch(IEnumerable<string> urlsToCheck, object locker, Ref<bool> gIndexingAPIStopped, req_PercentageChangedDelegate req_PercentageChangedCallback, CancellationToken cancelToken)
        {
            int indexingAPIBatchLimit = 100;
            int quotaPerMinute = gcpIndexingAPIRequestsPerMinute;
            int urlsQueried = 0;

            List<List<string>> chunks = new List<List<string>>(urlsToCheck.Count() / quotaPerMinute);
            int urlNum = 0, chunkNum = -1;
            foreach (string url in urlsToCheck)
            {
                if ((urlNum++ % quotaPerMinute) == 0)
                {
                    chunks.Add(new List<string>());
                    chunkNum++;
                }
                chunks[chunkNum].Add(url);
            }

            Stopwatch sw = new Stopwatch();
            long msWait = 0;
            int urlOffset = 0;
            for (int c = 0; c < chunks.Count; c++)
            {
                lock (locker)
                {
                    if (gIndexingAPIStopped.Value == true)
                    {
                        break;
                    }
                }

                List<string> chunk = chunks[c];
                urlNum = 0;
                chunkNum = -1;
                List<List<string>> subChunks = new List<List<string>>(chunk.Count() / indexingAPIBatchLimit);
                foreach (string url in chunk)
                {
                    if ((urlNum++ % indexingAPIBatchLimit) == 0)
                    {
                        subChunks.Add(new List<string>());
                        chunkNum++;
                    }
                    subChunks[chunkNum].Add(url);
                }

                sw.Restart();
                for (int sc = 0; sc < subChunks.Count; sc++)
                {
                    var subChunk = subChunks[sc];
                    try
                    {
                        IndexBatchResponse resp = await this.GetGoogleIndexStatusBatch(subChunk, urlOffset, urlsToCheck.Count(), req_PercentageChangedCallback, cancelToken);
                        List<GIndexingAPIRow> tmpList = new List<GIndexingAPIRow>(subChunk.Count());
                        for (int i = 0; i < subChunk.Count; i++)
                        {
                            UrlNotificationMetadata status = resp.Responses[i];
                            Google.Apis.Requests.RequestError error = resp.Errors[i];

                            GIndexingAPIRow row = new GIndexingAPIRow();
                            row.Url = urlsToCheck.ElementAt(urlOffset + i);
                            // A metadata result gives "time (type)" of its latest update, or of its
                            // removal when it has only that. Otherwise the error gives
                            // "code - message", and with neither the verdict is null.
                            var latest = (status != null) ? status.LatestUpdate ?? status.LatestRemove : null;
                            row.Verdict = (status != null) ? String.Format("{0} ({1})", latest.NotifyTime, latest.Type) : (error != null) ? String.Format("{0} - {1}", error.Code, error.Message) : null;
                            tmpList.Add(row);
                        }
                        OnIndexingAPIProgess(tmpList);

                        urlsQueried += tmpList.Count;
                        urlOffset += subChunk.Count;
                    }
                    catch (Exception ex)
                    {
                        // The failure handling and offset bookkeeping match the inspection loop:
                        // failed sub-batches are reported and skipped, and ones the caller
                        // cancelled are not.
                        if (ex.GetType() != typeof(TaskCanceledException) || !cancelToken.IsCancellationRequested)
                        {
                            List<GIndexingAPIRow> tmpList = new List<GIndexingAPIRow>(subChunk.Count());
                            for (int i = 0; i < subChunk.Count; i++)
                            {
                                GIndexingAPIRow row = new GIndexingAPIRow();
                                row.Url = urlsToCheck.ElementAt(urlOffset + i);
                                row.Verdict = BLStrings.FailedToQueryGoogleIndexingAPIService;
                                tmpList.Add(row);
                            }
                            OnIndexingAPIProgess(tmpList);
                            urlOffset += subChunk.Count;
                        }
                    }
                }
                sw.Stop();
                var ms = sw.ElapsedMilliseconds;
                // The same 65-second padding per chunk as in the inspection loop, skipped after
                // the last chunk.
                msWait = ms > 65000 ? 0 : (65000 - ms);
                if (ms > 0 && c < chunks.Count - 1)
                {
                    try
                    {
                        await Task.Delay((int)msWait, cancelToken);
                    }
                    catch (Exception ex)
                    {
                        int left = urlsToCheck.Count() - urlOffset;
                        List<GIndexingAPIRow> tmpList = new List<GIndexingAPIRow>(left);
                        for (int i = 0; i < left; i++)
                        {
                            GIndexingAPIRow row = new GIndexingAPIRow();
                            row.Url = urlsToCheck.ElementAt(urlOffset + i);
                            row.Verdict = string.Empty;
                            tmpList.Add(row);
                        }
                        OnIndexingAPIProgess(tmpList);
                    }
                }
            }

            return urlsQueried;
        }

        private void OnIndexingAPIProgess(List<GIndexingAPIRow> list)
        {
            EventHandler<IndexingAPIProgressEventArgs> handler = this.IndexingAPIProgress;
            if (handler != null)
            {
                handler(this, new IndexingAPIProgressEventArgs(list));
            }
        }

        /// <summary>
        /// Returns the metadata task without awaiting it, so any error surfaces where the caller
        /// awaits.
        /// </summary>
        public Task<UrlNotificationMetadata> GetGoogleIndexStatus(string urlTocheck, CancellationToken cancelToken)
        {
            IndexingService giaService = this.GetIndexingService();

            UrlNotificationsResource.GetMetadataRequest getMetadataRequest
                = new UrlNotificationsResource.GetMetadataRequest(giaService)
                {
                    Url = urlTocheck,
                };

            Task<UrlNotificationMetadata> status = getMetadataRequest.ExecuteAsync(cancelToken);
            return status;
        }

        /// <summary>
        /// Batch twin of GetGoogleIndexStatus. Progress follows the same one-percent rule as
        /// InspectBatch, but no waiting events are raised.
        /// </summary>
        private async Task<IndexBatchResponse> GetGoogleIndexStatusBatch(IEnumerable<string> urlsTocheck, int urlOffset, int totUrls, req_PercentageChangedDelegate req_PercentageChangedCallback, CancellationToken cancelToken)
        {
            IndexingService giaService = GetIndexingService();

            BatchRequest request = new BatchRequest(giaService);
            IndexBatchResponse responseBatch = new IndexBatchResponse() { Responses = new List<UrlNotificationMetadata>(), Errors = new List<Google.Apis.Requests.RequestError>() };

            var mod = totUrls / 100.0;
            foreach (string urlTocheck in urlsTocheck)
            {
                UrlNotificationsResource.GetMetadataRequest getMetadataRequest
                    = new UrlNotificationsResource.GetMetadataRequest(giaService)
                    {
                        Url = urlTocheck,
                    };

                request.Queue<UrlNotificationMetadata>(getMetadataRequest, (response, error, i, message) =>
                {
                    responseBatch.Responses.Add(response);
                    responseBatch.Errors.Add(error);
                    double percent = (double)(i + urlOffset) / (double)totUrls;
                    if (totUrls <= 100 || (int)((i + urlOffset) % mod) == 0)
                        req_PercentageChangedCallback(this, new ProgressionEventArgs(percent, totUrls, i + urlOffset));
                });
            }
            await request.ExecuteAsync(cancelToken);

            return await Task.FromResult(responseBatch);
        }


        /// <summary>
        /// Publishes one notification, URL_DELETED when unindex is set and URL_UPDATED otherwise.
        /// Any exception, including cancellation, returns null instead of propagating.
        /// </summary>
        public async Task<IndexUpdateResponse> GoogleAddUpdateIndex(string urlToIndex, CancellationToken cancelToken, bool unindex)
        {
            IndexingService giaService = GetIndexingService();

            UrlNotification requestBody = new UrlNotification()
            {
                Url = urlToIndex,
                Type = unindex ? "URL_DELETED" : "URL_UPDATED"
            };

            UrlNotificationsResource.PublishRequest publishRequest = new UrlNotificationsResource.PublishRequest(giaService, requestBody);

            try
            {
                var status = await publishRequest.ExecuteAsync(cancelToken);
                // The returned time and type come from the latest update, or the latest removal when
                // unindex is set, that the service records after this publish.
                var latest = unindex ? status.UrlNotificationMetadata.LatestRemove : status.UrlNotificationMetadata.LatestUpdate;
                return new IndexUpdateResponse() { NotifyTime = latest.NotifyTime, Type = latest.Type };
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Publishes all notifications in one batch and converts each response to
        /// IndexUpdateResponse in callback order. Any exception during execution or conversion
        /// yields null for the whole batch rather than a partial list.
        /// </summary>
        public async Task<List<IndexUpdateResponse>> GoogleAddUpdateIndexBatch(IEnumerable<string> urlsToIndex, CancellationToken cancelToken, bool unindex)
        {
            IndexingService giaService = GetIndexingService();
            BatchRequest request = new BatchRequest(giaService);

            List<PublishUrlNotificationResponse> notificationResponses = new List<PublishUrlNotificationResponse>();
            foreach (string url in urlsToIndex)
            {
                UrlNotification urlNotification = new UrlNotification()
                {
                    Url = url,
                    Type = unindex ? "URL_DELETED" : "URL_UPDATED"
                };

                var publishRequest = new UrlNotificationsResource.PublishRequest(giaService, urlNotification);

                request.Queue<PublishUrlNotificationResponse>(publishRequest, (response, error, i, message) =>
                {
                    // Only the response is kept; the error argument is not recorded.
                    notificationResponses.Add(response);
                });
            }

            try
            {
                await request.ExecuteAsync(cancelToken);
                List<PublishUrlNotificationResponse> statusList = await Task.FromResult(notificationResponses);
                List<IndexUpdateResponse> respList = new List<IndexUpdateResponse>();
                foreach (PublishUrlNotificationResponse status in statusList)
                {
                    var latest = unindex ? status.UrlNotificationMetadata.LatestRemove : status.UrlNotificationMetadata.LatestUpdate;
                    IndexUpdateResponse resp = new IndexUpdateResponse() { NotifyTime = latest.NotifyTime, Type = latest.Type };
                    respList.Add(resp);
                }

                return respList;

            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// HttpUtility.UrlEncode also turns spaces into plus signs and escapes slashes and the
        /// colon, keeping the property in a single path segment.
        /// </summary>
        private static string GetEncodedProperty(string property)
        {
            // encode the site once already because it's passed through as URL parameter
            string encodedProperty = System.Web.HttpUtility.UrlEncode(property);

            return encodedProperty;
        }


        /// <summary>
        /// Reading PathAndQuery first makes Uri compute its parsed path. Clearing the not-canonical
        /// bits in the private m_Flags field then stops a later canonicalisation from unescaping
        /// the encoded site segment. This relies on that private field of the .NET Framework Uri
        /// type.
        /// </summary>
        private void ForceCanonicalPathAndQuery(Uri uri)
        {
            string paq = uri.PathAndQuery; // need to access PathAndQuery
            System.Reflection.FieldInfo flagsFieldInfo = typeof(Uri).GetField("m_Flags", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            ulong flags = (ulong)flagsFieldInfo.GetValue(uri);
            flags = flags & ~((ulong)0x30); //0x30 = Flags.PathNotCanonical|Flags.QueryNotCanonical
            flagsFieldInfo.SetValue(uri, flags);
        }

        /// <summary>
        /// The "u" pattern starts with the four-digit year, month and day, so its first ten
        /// characters are the date the API expects; no time zone conversion is made.
        /// </summary>
        private static string GetOrderedDateString(DateTime dateTime)
        {
            return dateTime.ToString("u").Substring(0, 10); // yyyy-MM-dd
        }

        /// <summary>
        /// Fetches the signed-in user's profile with the bearer token. The token must carry the
        /// e-mail and profile scopes, which the OAuth sign-in requests.
        /// </summary>
        public UserInfo GetUserInfo()
        {
            string url = GoogleApis + "oauth2/v3/userinfo";

            string json;

            Encoding enc = System.Text.Encoding.UTF8;
            HttpWebRequest httpWebRequest = WebRequest.Create(url) as HttpWebRequest;
            httpWebRequest.Headers.Add("Authorization", "Bearer " + authToken);
            httpWebRequest.Proxy = Proxy;
            using (HttpWebResponse httpWebResponse = httpWebRequest.GetResponse() as HttpWebResponse)
            {
                using (Stream stream = httpWebResponse.GetResponseStream())
                {
                    using (StreamReader streamReader = new StreamReader(stream, enc))
                    {
                        json = streamReader.ReadToEnd();
                    }
                }
            }

            return UserInfo.FromJsonString(json);
        }

    }
}
