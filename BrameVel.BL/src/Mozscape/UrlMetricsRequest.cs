/*
 * Fetches metric rows for a list of URLs from the remote metrics service and writes them into a
 * dictionary owned by the caller. A caller sets up UrlMetricsRequest through chained calls (metric
 * flags, URLs, account type, cache use), and Worker then runs PostRequest. PostRequest can take
 * already known URLs from a process-wide cache held by UrlMetricsResponse. It splits the remaining
 * URLs into chunks of the account's batch size and spaces the posts by the account's interval,
 * using a static timestamp and lock shared by every instance. Each JSON reply goes to
 * AddRowsFromJson. Abort and StopProcessing are checked between chunks and during waits, and
 * progress is raised through PercentageChanged.
 */
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System.Globalization;
using System;
using System.Linq;
using Newtonsoft.Json;
using System.Threading;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace BrameVel.BL.Mozscape
{
    /// <summary>
    /// Url metrics API call instructions
    /// </summary>
    /// 
    public class UrlMetricsRequest : MozRequest<UrlMetricsResponse>
    {
        /// <summary>
        /// List of urls to check
        /// </summary>
        private List<string> urls = new List<string>();
        /// <summary>
        /// list of metrics to ask
        /// </summary>
        private UrlMetrics metric;
        /// <summary>
        /// should we use the cache ?
        /// </summary>
        private bool useCache;
        /// <summary>
        /// the results of the request
        /// </summary>
        private UrlMetricsResponse response;
        /// <summary>
        /// the type of acount used to make the call : free / paid
        /// </summary>
        private IMozAccount account;

        /// <summary>
        /// creates a new request
        /// </summary>
        /// <param name="dicMozscape"></param>
        public UrlMetricsRequest(Dictionary<string, UrlMetricsResponseRow> dicMozscape)
        {
            // The caller's dictionary is kept by reference: each run clears it and then writes the
            // cached or fetched rows into it, so the caller reads the results from the same
            // instance it passed in.
            this.response = new UrlMetricsResponse(dicMozscape);
        }
        /// <summary>
        /// identifier of the request
        /// </summary>
        protected override string ApiUrlToken => "url-metrics";
        /// <summary>
        /// add the metrics we need
        /// </summary>
        /// <param name="metric"></param>
        /// <returns></returns>
        public UrlMetricsRequest AddUrlMetric(UrlMetrics metric)
        {
            // Flags accumulate by bitwise OR, so calls can add metrics but never remove one. For
            // flags 4 and 8 the field becomes 12, and adding 4 again leaves 12. PostRequest sends
            // the combined value as one number in the query string.
            this.metric |= metric;
            return this;
        }

        /// <summary>
        /// sets the list of urls to make the request on
        /// </summary>
        /// <param name="urlsToCheck"></param>
        /// <returns></returns>
        public UrlMetricsRequest ForUrls(List<string> urlsToCheck)
        {
            // Appends rather than replaces. Two calls send both lists, and a URL listed twice is
            // posted twice, with the later row overwriting the earlier one under the same key.
            urls.AddRange(urlsToCheck);
            return this;
        }

        /// <summary>
        /// sets the type of account
        /// </summary>
        /// <param name="isPaid"></param>
        /// <returns></returns>
        public UrlMetricsRequest PaidAccount(bool isPaid)
        {
            // Must be called before the run. The account supplies the chunk size and the minimum
            // interval between posts, and PostRequest throws if no account was set.
            this.account = isPaid ? (IMozAccount)new MozPaidAccount() : new MozFreeAccount();
            return this;
        }

        /// <summary>
        /// specifies wether we use the shared cache or not
        /// </summary>
        /// <param name="useCache"></param>
        /// <returns></returns>
        public UrlMetricsRequest UseCache(bool useCache)
        {
            // When false, every URL is fetched again, but AddRowsFromJson still writes the fetched
            // rows into the shared cache.
            this.useCache = useCache;
            return this;
        }
        /// <summary>
        /// thread that makes requests
        /// </summary>
        /// <param name="state"></param>
        protected override void Worker(object state)
        {
            // Any exception from PostRequest goes to OnError instead of OnSuccess, including the
            // missing-account check and HTTP failures. Rows stored from chunks answered before the
            // failure stay in the caller's dictionary.
            try
            {
                PostRequest(this.response);
                OnSuccess(this.response);
            }
            catch (Exception ex)
            {
                OnError(ex);
            }
        }

        /// <summary>
        /// Set only by Abort and, unlike processingStopped, not cleared when a run starts.
        /// </summary>
        private bool aborted;

        /// <summary>
        /// Aborts execution : all results recieved will be ignored
        /// </summary>
        public void Abort()
        {
            aborted = true;
        }

        //tail : this is usefull to avoid starting a request xxx ms after
        //another one that was very very quick, to comply with MOZ's speed
        //policies
        private static DateTime lastReqTime;
        /// <summary>
        /// Both fields are static, so every request instance in the process shares one timestamp
        /// and one lock, and posts from concurrent requests are spaced as a whole rather than per
        /// instance. lastReqTime starts at DateTime.MinValue, so the first post never waits.
        /// </summary>
        private static object lastReqLock;

        static UrlMetricsRequest()
        {
            lastReqLock = new object();
        }

        /// <summary>
        /// Does the actual call to the MOZ API
        /// </summary>
        /// <param name="response"></param>
        private void PostRequest(UrlMetricsResponse response)
        {
            // Thrown before any state is touched when PaidAccount was never called.
            if (this.account == null) throw new Exception("Moz account not set!");
            // The base query holds the endpoint, this request's token and the metric flags as an
            // invariant-culture number. The signature, Limit and Offset are appended for each
            // chunk.
            StringBuilder sb = new StringBuilder(ApiUrl);
            sb.Append(ApiUrlToken).Append("/")
                .Append("?")
                .Append(colsToken).Append(((long)metric).ToString(CultureInfo.InvariantCulture));

            // Empties only the caller's dictionary; the static cache keeps its rows, which is what
            // lets GetListOfNonCached serve them.
            response.Init();


            // Reset for each run so an earlier StopProcessing does not carry over; aborted has no
            // such reset.
            processingStopped = false;

            List<string> toRequest;


            if (useCache)
            {
                // Cached rows are copied into the dictionary here, and only the missing URLs go on
                // to be posted. For example, with five URLs of which two are cached, three are
                // requested.
                toRequest = response.GetListOfNonCached(urls);
            }
            else
            {
                toRequest = urls;
            }

            // Progress is measured against the URLs actually requested, not the full list.
            ProgressiveLauncher pl = new ProgressiveLauncher(toRequest.Count);
            ProgressionEventArgs percentage;
            // With nothing to request (an empty list, or every URL cached), no post is made and
            // only the final progress step runs.
            if (toRequest.Count > 0)
            {


                int offset = 0;
                int limit = this.account.BatchRequestsLimit;
                int interval = this.account.BatchRequestIntervalMillSecs;

                // For example, 25 URLs with a batch limit of 10 give chunks of 10, 10 and 5,
                // posted with offsets 0, 10 and 20.
                foreach (IEnumerable<string> smalllist in toRequest.Chunks(limit))
                {
                    // Abort returns at once and skips the final progress report. StopProcessing
                    // breaks out of the loop, so the final report still runs.
                    if (aborted) return;

                    if (processingStopped) break;


                    // Materialised once because Chunks yields lazy Take sequences. The same list
                    // is serialized and then used to pair reply rows with URLs.
                    List<string> chunk = smalllist.ToList();

                    percentage = pl.Evaluate(chunk.Count);
                    if (percentage != null) OnPercentageChanged(percentage);


                    // The wait happens while the lock is held, so other instances queue behind it
                    // and then measure their own wait from the updated timestamp.
                    lock (lastReqLock)
                    {
                        double elapsedMillSecs = DateTime.Now.Subtract(lastReqTime).TotalMilliseconds;
                        if (elapsedMillSecs < interval)
                        {
                            // For example, with an interval of 10000 ms and 3500 ms since the last
                            // post, 6500 ms remain. They are slept as 32 steps of 200 ms plus a
                            // final 100 ms step.
                            int tailTimeMillSecs = interval - (int)elapsedMillSecs;

                            // Sleeping in short steps lets Abort and StopProcessing take effect
                            // within about 200 ms instead of after the whole wait.
                            int sleepStepMillSecs = 200;
                            int sleptNow = 0;
                            while (sleptNow < tailTimeMillSecs)
                            {
                                if (aborted) return;
                                if (processingStopped) break;

                                int realSleepDurationMillSecs = tailTimeMillSecs - sleptNow;

                                // Shortens the last step so the total sleep equals the remaining
                                // time exactly.
                                if (sleepStepMillSecs > realSleepDurationMillSecs) sleepStepMillSecs = realSleepDurationMillSecs;

                                Thread.Sleep(sleepStepMillSecs);

                                sleptNow += sleepStepMillSecs;
                            }
                            // The break inside the wait loop leaves only that loop; these checks
                            // carry the stop or abort out to the chunk loop.
                            if (processingStopped) break;
                            if (aborted) return;
                        }
                        // Stamped before the post is sent, so the interval runs from the start of
                        // one post to the start of the next, however long each post takes.
                        lastReqTime = DateTime.Now;
                    }


                    // The chunk is sent as a JSON array of URL strings, encoded as UTF-8.
                    var content = JsonConvert.SerializeObject(chunk);
                    var buffer = System.Text.Encoding.UTF8.GetBytes(content);


                    // Limit stays at the batch size even for a shorter last chunk, while Offset
                    // advances by that size for each chunk.
                    string totalurl = string.Format(CultureInfo.InvariantCulture, "{0}&{1}&Limit={2}&Offset={3}", sb.ToString(), Authenticator.CalculateSignatureAuthenticationString(), limit, offset);

                    HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(totalurl);

                    webReq.Method = "POST";
                    webReq.ContentType = "application/x-www-form-urlencoded";
                    // The length declared here must match the bytes written to the request stream
                    // below, or the request fails.
                    webReq.ContentLength = buffer.Length;
                    if (proxy != null)
                    {
                        webReq.Proxy = proxy;
                    }

                    using (var stream = webReq.GetRequestStream())
                    {
                        stream.Write(buffer, 0, buffer.Length);
                    }


                    // GetResponse throws a WebException for an error status, which ends the whole
                    // run through Worker's catch.
                    string jsonResult;
                    using (HttpWebResponse webResp = (HttpWebResponse)webReq.GetResponse())
                    using (var reader = new StreamReader(webResp.GetResponseStream()))
                    {
                        jsonResult = reader.ReadToEnd();
                    }

                    // Rows are stored after each chunk, so a stopped or failed run keeps the rows
                    // of the chunks already answered.
                    response.AddRowsFromJson(jsonResult, chunk);

                    offset = offset + limit;

                    // Checked again after the post, so a stop requested during the call prevents
                    // the next chunk and its wait.
                    if (processingStopped) break;
                }
            }

            // Final progress report, reached after the last chunk or a stop; it is skipped only on
            // abort.
            percentage = pl.Evaluate();
            if (percentage != null) OnPercentageChanged(percentage);
        }

        /// <summary>
        /// flags stopped processing
        /// </summary>
        private bool processingStopped;

        /// <summary>
        /// Gets wether the processing was stopped
        /// </summary>
        public bool ProcessingStopped => processingStopped;

        /// <summary>
        /// stops processing of current request
        /// </summary>
        public void StopProcessing()
        {
            processingStopped = true;
        }

        /// <summary>
        /// triggers the <see cref="PercentageChanged"/> event
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnPercentageChanged(ProgressionEventArgs e)
        {
            PercentageChanged?.Invoke(this, e);
        }
        /// <summary>
        /// event triggered when the computing progress changed
        /// </summary>
        public event EventHandler<ProgressionEventArgs> PercentageChanged;
    }
    /// <summary>
    /// general extensions
    /// </summary>
    static class Extensions
    {
        /// <summary>
        /// takes a collection and chop it into chunks
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <param name="chunkSize"></param>
        /// <returns></returns>
        public static IEnumerable<IEnumerable<T>> Chunks<T>(this IEnumerable<T> source, int chunkSize)
        {
            // Because this is an iterator method, this check runs on the first MoveNext, not when
            // Chunks is called.
            if (chunkSize <= 0)
                throw new ArgumentException("Chunk size must be greater than zero.", nameof(chunkSize));

            // Each pass yields a Take over what remains and then replaces source with a Skip past
            // it. An empty source yields no chunks.
            while (source.Any())
            {
                yield return source.Take(chunkSize);
                source = source.Skip(chunkSize);
            }
        }
    }

    /// <summary>
    /// base class for link analysis
    /// </summary>
    public class UrlMetricsResponse
    {
        /// <summary>
        /// the dictionary of pairs Url / links to other data holder
        /// </summary>
        private Dictionary<string, UrlMetricsResponseRow> dicMozscape;
        /// <summary>
        /// a cache
        /// </summary>
        private static System.Collections.Concurrent.ConcurrentDictionary<string, UrlMetricsResponseRow> cache;
        /// <summary>
        /// creates a new response
        /// </summary>
        /// <param name="dicMozscape"></param>
        public UrlMetricsResponse(Dictionary<string, UrlMetricsResponseRow> dicMozscape)
        {
            this.dicMozscape = dicMozscape;
        }
        /// <summary>
        /// initializes static fields
        /// </summary>
        static UrlMetricsResponse()
        {
            // One cache for the whole process, shared by every response. Keys are compared with
            // invariant-culture rules, which are case-sensitive, so URLs that differ only in case
            // are separate entries.
            cache = new System.Collections.Concurrent.ConcurrentDictionary<string, UrlMetricsResponseRow>(StringComparer.InvariantCulture);
        }
        /// <summary>
        /// clears the cache
        /// </summary>
        internal void Init()
        {
            dicMozscape.Clear();
        }

        /// <summary>
        /// filters the urls to GET : the ones already cached are removed
        /// </summary>
        /// <param name="urls"></param>
        /// <returns></returns>
        internal List<string> GetListOfNonCached(List<string> urls)
        {
            List<string> res = new List<string>();
            foreach (var url in urls)
            {
                // A hit is copied into this request's dictionary, so cached URLs appear in the
                // results without being posted.
                if (cache.TryGetValue(url, out UrlMetricsResponseRow cached))
                {
                    dicMozscape[url] = cached;
                }
                else
                {
                    res.Add(url);
                }
            }

            return res;
        }

        /// <summary>
        /// parses the JSON response and fills the dictionary and cache
        /// </summary>
        /// <param name="jsonResult"></param>
        /// <param name="chunkUrls"></param>
        internal void AddRowsFromJson(string jsonResult, List<string> chunkUrls)
        {

            // An empty or whitespace reply adds nothing, so the chunk's URLs stay absent from the
            // dictionary.
            if (string.IsNullOrWhiteSpace(jsonResult))
            {
                // no data ?
            }
            else
            {
                // An empty object such as {} also adds nothing. Any other text is parsed as an
                // array of rows.
                if (jsonResult.IsEmptyObject())
                {
                    return;

                }
                else
                {
                    //we have url responses

                    List<UrlMetricsResponseRow> resultRows = JsonConvert.DeserializeObject<List<UrlMetricsResponseRow>>(jsonResult);

                    // Rows are paired with URLs by position, so the reply must hold at least one
                    // row per posted URL, in posting order. Each row's Url is set from the posted
                    // URL, not read from the reply.
                    for (int i = 0; i < chunkUrls.Count; i++)
                    {
                        string url = chunkUrls[i];

                        UrlMetricsResponseRow row = resultRows[i];

                        row.Url = url;
                        dicMozscape[row.Url] = row;

                        // The same row object goes into both the dictionary and the cache, so a
                        // later change to it shows in both and in later requests.
                        cache[row.Url] = row;


                    }
                }
            }
        }
    }
    /// <summary>
    /// extensions methods for strings
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// regex 
        /// </summary>
        private static readonly Regex emptyJsonObjectRegex = new Regex("^{ *}$");

        /// <summary>
        /// checks if the value is an empty JSON object
        /// </summary>
        /// <param name="this"></param>
        /// <returns></returns>
        public static bool IsEmptyObject(this string @this)
        {
            // Matches a brace pair holding only spaces, such as {} or {  }. Tabs or line breaks
            // inside the braces, or text before the opening brace, do not match.
            return emptyJsonObjectRegex.IsMatch(@this);
        }
    }
}
