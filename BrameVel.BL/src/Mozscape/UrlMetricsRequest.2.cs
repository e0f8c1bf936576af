namespace BrameVel.BL.Mozscape
{    
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Threading;

    /// <summary>
    /// Requests url metrics from Moz API.
    /// </summary>
    /// <remarks>
    /// Efficient use of this requster requires full understanding of Moz API requrements mentioned here:
    /// https://moz.com/help/link-explorer/api/url-metrics/
    /// </remarks>
    public class UrlMetricsRequest : MozRequest<UrlMetricsResponse>
    {
        /// <summary>
        /// Metric to pre-select when preparing the request.
        /// </summary>
        private UrlMetrics metric;

        /// <summary>
        /// new urls collection
        /// </summary>
        private List<string> urls = new List<string>();

        /// <summary>
        /// Indicates whether previously retrieved urls are skipped.
        /// </summary>
        private bool useCache;

        /// <summary>
        /// <see cref="UrlMetricsResponse"/>
        /// </summary>
        private UrlMetricsResponse response;

        /// <summary>
        /// <see cref="IMozAccount"/>
        /// </summary>
        private IMozAccount account;

        /// <summary>
        /// Shared by all instances so the batch interval is kept across concurrent requests in the
        /// process.
        /// </summary>
        private static DateTime lastReqTime;

        private static object lastReqLock;

        /// <summary>
        /// Indicates that processing should be aborted.
        /// </summary>
        private bool aborted;

        /// <summary>
        /// Indicates that processing is stopped.
        /// </summary>
        private bool processingStopped;

        static UrlMetricsRequest()
        {
            lastReqLock = new object();
        }

        /// <summary>
        /// Creates a new instance of <see cref="UrlMetricsRequest"/> class.
        /// </summary>
        /// <param name="dicMozscape">Previously retrieved urls dictionary.</param>
        public UrlMetricsRequest(Dictionary<string, UrlMetricsResponseRow> dicMozscape)
        {
            // Previously retrieved rows are handed to the response for cache lookups.
            this.response = new UrlMetricsResponse(dicMozscape);
        }

        /// <summary>
        /// Gets the unified resource identifier for the URL Metrics Api.
        /// </summary>
        protected override string ApiUrlToken
        {
            get { return "url-metrics"; }
        }

        /// <summary>
        /// Method takes the metric column one wants on the results as an argument and returns itself so that they can chain as many
        /// methods as necessary. The metrics can be combined using a for example a pipe character: ForUrl(url).AddUrlMetric(UrlMetric.CanonicalURL | UrlMetric.CorpusID)
        /// </summary>
        /// <param name="metric">The requested metric column.</param>
        /// <returns>Returns itself passed via UrlMetricsRequest to chain methods.</returns>
        public UrlMetricsRequest AddUrlMetric(UrlMetrics metric)
        {
            // Metrics are bit flags combined with OR, so repeated calls add columns and never
            // remove any.
            this.metric |= metric;
            return this;
        }

        /// <summary>
        /// Method takes the URLs as a string list and returns itself so chain methods.
        /// </summary>
        /// <param name="urlsToCheck">URLs to check against Moz API.</param>
        /// <returns>Returns itself passed via UrlMetricsRequest to chain methods.</returns>
        public UrlMetricsRequest ForUrls(List<string> urlsToCheck)
        {
            // URLs accumulate across calls; duplicates are not removed here.
            this.urls.AddRange(urlsToCheck);
            return this;
        }

        /// <summary>
        /// Sets whether the account is paid or not.
        /// </summary>
        /// <param name="isPaid">Indicates whether the account is paid.</param>
        /// <returns>Returns itself passed via UrlMetricsRequest to chain methods.</returns>
        public UrlMetricsRequest PaidAccount(bool isPaid)
        {
            // The account type chooses batch size and delay; PostRequest throws if this was never
            // called.
            this.account = isPaid ? new MozPaidAccount() as IMozAccount : new MozFreeAccount() as IMozAccount;
            return this;
        }

        /// <summary>
        /// Method asked if the cache needs to be used and returns itself so chain methods.
        /// </summary>
        /// <param name="useCache">Use response cache or not.</param>
        /// <returns>Returns itself passed via UrlMetricsRequest to chain methods.</returns>
        public UrlMetricsRequest UseCache(bool useCache)
        {
            this.useCache = useCache;
            return this;
        }

        /// <summary>
        /// Entry-point for the worker thread.
        /// </summary>
        /// <param name="state">State object.</param>
        protected override void Worker(object state)
        {
            try
            {
                // The shared response object is filled and then passed to OnSuccess.
                this.PostRequest(this.response);
                this.OnSuccess(response);
            } 
            catch (Exception exc) 
            {
                this.OnError(exc);
            }
        }

        /// <summary>
        /// Aborts processing routine.
        /// </summary>
        public void Abort()
        {
            // Abort returns without the final progress report; StopProcessing breaks out but still
            // reports it.
            this.aborted = true;
        }

        /// <summary>
        /// Gets a value indicating whether the processing has stopped.
        /// </summary>
        public bool ProcessingStopped
        {
            get { return this.processingStopped; }
        }

        /// <summary>
        /// Stops processing of a batch.
        /// </summary>
        public void StopProcessing()
        {
            this.processingStopped = true;
        }

        /// <summary>
        /// Takes the metrics requested with AddUrlMetric(), submits the Post and breaks it up if needs be.
        /// </summary>
        /// <param name="response">Response type.</param>
        private void PostRequest(UrlMetricsResponse response)
        {
            if (this.account == null)
            {
                throw new Exception("Moz account not set!");
            }

            var sb = new StringBuilder(ApiUrl);
            // The query carries the column bit mask; the signature, with a 300 second lifetime,
            // is computed for each batch.
            sb.Append(this.ApiUrlToken).Append("/").Append("?").Append(colsToken).Append(((long)this.metric).ToString(CultureInfo.InvariantCulture));
            response.Init();
            this.processingStopped = false;
            // With caching on, only URLs missing from the supplied dictionary are requested.
            var uniqueUrls = useCache ? response.GetListOfNonCached(urls) : this.urls;
            // Progress is tracked against the number of URLs actually requested.
            var pl = new ProgressiveLauncher(uniqueUrls.Count, null);
            if (uniqueUrls.Count != 0)
            {
                int limit = this.account.BatchRequestsLimit;
                var offset = 0;
                int millsec = this.account.BatchRequestIntervalMillSecs;
                foreach (var partUrls in uniqueUrls.Chunks<string>(limit))
                {
                    if (this.aborted)
                    {
                        return;
                    }

                    if (this.processingStopped)
                    {
                        break;
                    }

                    var list = partUrls.ToList();
                    var evArgs = pl.Evaluate(list.Count);
                    if (evArgs != null)
                    {
                        OnPercentageChanged(evArgs);
                    }

                    // The lock serialises the wait across instances, e.g. a free account posting
                    // at t=3s after a request at t=0 waits 7 more seconds.
                    lock (lastReqLock)
                    {
                        var currReqTime = DateTime.Now;
                        var msTimediff = currReqTime.Subtract(lastReqTime).TotalMilliseconds;
                        if (msTimediff < millsec)
                        {
                            var msToWait = millsec - (int)msTimediff;
                            // Sleeps in steps of at most 200 ms so abort and stop are noticed
                            // quickly; the last step is shortened to hit the exact wait.
                            var delayStepMsec = 200;
                            var waited = 0;
                            while (waited < msToWait)
                            {
                                if (this.aborted)
                                {
                                    return;
                                }

                                if (this.processingStopped)
                                {
                                    // This break leaves only the sleep loop; the check after it
                                    // leaves the batch loop.
                                    break;
                                }

                                var rest = msToWait - waited;
                                if (delayStepMsec > rest)
                                {
                                    delayStepMsec = rest;
                                }

                                Thread.Sleep(delayStepMsec);
                                waited += delayStepMsec;
                            }

                            if (this.processingStopped)
                            {
                                break;
                            }

                            if (this.aborted)
                            {
                                return;
                            }
                        }

                        // The time is taken after waiting, so the next interval counts from this
                        // request.
                        lastReqTime = DateTime.Now;
                    }

                    string postData = JsonConvert.SerializeObject(partUrls);
                    byte[] bytes = Encoding.UTF8.GetBytes(postData);

                    // Limit is the batch limit, and Offset grows by that limit per batch, e.g. 0,
                    // 10, 20 for free accounts.
                    string completeUrl = string.Format(CultureInfo.InvariantCulture, "{0}&{1}&Limit={2}&Offset={3}", sb.ToString(), this.Authenticator.CalculateSignatureAuthenticationString(), limit, offset);
                    var req = WebRequest.Create(completeUrl) as HttpWebRequest;
                    req.Method = "POST";
                    req.ContentType = "application/x-www-form-urlencoded";
                    req.ContentLength = bytes.Length;

                    if (this.proxy != null)
                    {
                        req.Proxy = this.proxy;
                    }

                    using (var stream = req.GetRequestStream())
                    {
                        stream.Write(bytes, 0, bytes.Length);
                    }

                    string result;
                    using (var resp = req.GetResponse() as HttpWebResponse)
                    using (var reader = new StreamReader(resp.GetResponseStream()))
                    {
                        result = reader.ReadToEnd();
                    }

                    // Rows are matched to this batch's URL list.
                    response.AddRowsFromJson(result, list);
                    offset += limit;

                    if (this.processingStopped)
                    {
                        break;
                    }
                }
            }

            {
                // A final progress evaluation is still raised when no URLs needed requesting or
                // processing was stopped.
                var evArgs = pl.Evaluate();
                if (evArgs != null)
                {
                    OnPercentageChanged(evArgs);
                }
            }
        }

        /// <summary>
        /// Percentage change milestone has been hit.
        /// </summary>
        public event EventHandler<ProgressionEventArgs> PercentageChanged;

        /// <summary>
        /// Fires the <see cref="PercentageChanged"/> event.
        /// </summary>
        /// <param name="e">The <see cref="ProgressionEventArgs"/> instance containing the event data.</param>
        protected virtual void OnPercentageChanged(ProgressionEventArgs e)
        {
            EventHandler<ProgressionEventArgs> eh = this.PercentageChanged;
            if (eh != null)
            {
                eh(this, e);
            }
        }
    }
}
