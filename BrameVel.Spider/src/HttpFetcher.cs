/*
 * Downloads one URL for the crawler and follows HTTP redirects by hand, one hop per pass of a loop
 * in GetUrlContent. Each hop builds a request through DecorateRequest, reads the response through
 * GetHttpWebResponse, and checks any redirect target against site scope, robots.txt and the
 * visited, visiting and queued collections before following it. The final non-redirect response is
 * filtered by status and content type. Its body is read up to the size cap and its encoding is
 * worked out. Results are left in instance fields and properties for the caller, so one instance
 * handles one fetch at a time, and each call to GetUrlContent overwrites the previous results.
 * Outcomes are also reported through the Redirected, NonCrawlableItem and CompressionNotAccepted
 * events.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using BrameVel.Spider.DataStructures;
using BrameVel.Spider.Helper;

namespace BrameVel.Spider
{
    /// <summary>
    /// Holds the outcome of the most recent GetUrlContent call, including status, headers, timings,
    /// hops, encoding and any caught exception. The crawl settings and shared URL collections must
    /// be assigned before fetching.
    /// </summary>
    public class HttpFetcher : IHttpCharsetHolder
    {
        /// <summary>
        /// The time provider supplies every timestamp, for fetch date, TTFB, total fetch time and
        /// per-hop redirect timing.
        /// </summary>
        public HttpFetcher(ITimeProvider timeProvider)
        {
            this.timeProvider = timeProvider;
            // 200 KB becomes a body cap of 204800 bytes in GetUrlContent. MaxRedirects is left at
            // 0, so by default no redirect is followed.
            this.MaxKBSize = 200;
        }
        /// <summary>
        /// Set once by the static constructor, and only when the first assignment of the security
        /// protocols does not throw NotSupportedException. When false, the per-request protocol
        /// assignment for https is skipped.
        /// </summary>
        private static readonly bool canSupportTLS1dot1AndTLS1dot2;

        #region Members

        ITimeProvider timeProvider;
        /// <summary>
        /// Reset to Unused at the start of every fetch. On a network failure with no response it
        /// holds one of the negative values from GetNonCrawledItemStatus.
        /// </summary>
        HttpStatusCode statusCode = HttpStatusCode.Unused;
        /// <summary>
        /// The Location header of the latest redirect response. It is cleared before each hop, so
        /// after a non-redirect final response it is null.
        /// </summary>
        string location;
        string contentType;
        Uri responseUri;
        TimeSpan fetchTime;
        DateTime fetchDate;
        TimeSpan ttfb;
        /// <summary>
        /// One status per response received, in order: redirect hops first, then the final status.
        /// A 406 that triggers the compression retry is not added.
        /// </summary>
        List<HttpStatusCode> hopsList;
        /// <summary>
        /// Not reset at the start of a fetch, so it keeps its value until a later fetch catches
        /// another exception.
        /// </summary>
        Exception exception;

        public HttpStatusCode StatusCode { get { return this.statusCode; } }
        public string Location { get { return this.location; } }
        public string ContentType { get { return this.contentType; } }
        public string CharacterSet { get; private set; }
        public string Headers { get; private set; }

        public Uri ResponseUri { get { return this.responseUri; } }
        public TimeSpan FetchTime { get { return this.fetchTime; } }
        public DateTime FetchDate { get { return this.fetchDate; } }
        public TimeSpan TTFB { get { return this.ttfb; } }
        public List<HttpStatusCode> HopsList { get { return this.hopsList; } }
        public Exception Exception { get { return this.exception; } }

        /// <summary>
        /// Only read here: a redirect target whose key is present ends the fetch with
        /// AlreadyVisited.
        /// </summary>
        public ConcurrentDictionary<string, string> VisitedUrls { get; set; }
        /// <summary>
        /// Written here through TryAdd when a redirect is about to be followed. A failed add means
        /// the target is already claimed, and the fetch ends with AlreadyVisiting.
        /// </summary>
        public ConcurrentDictionary<string, string> VisitingUrls { get; set; }
        public QueueFastContains QueuedUrls { get; set; }
        /// <summary>
        /// Final value after a followed chain that ends in a normal response is NoRedirection,
        /// because the final hop overwrites ValidRedirection. HopsList is what shows that redirects
        /// occurred.
        /// </summary>
        public RedirectionIssue RedirectIssue { get; private set; }

        public RobotsTxtBag ItsRobotsTxtBag { get; set; }
        #endregion

        #region Static Members and Constants

        const string safeUriMask = "{0}://{1}{2}";
        private static string[] acceptableHtmlContentTypes;
        private static string[] acceptableXmlContentTypes;
        private static string[] acceptableTxtContentTypes;
        private static string[] acceptableImgContentTypes;

        /// <summary>
        /// Fills the Accept lists used both for the request Accept header and for checking the
        /// response Content-Type, then tries the process-wide protocol setting once.
        /// </summary>
        static HttpFetcher()
        {
            acceptableHtmlContentTypes = new string[] { "text/html", "application/xhtml+xml"};
            acceptableXmlContentTypes = new string[] { "text/xml", "application/xml", "application/rss+xml", "application/atom+xml", "application/rdf+xml" };
            acceptableTxtContentTypes = new string[] { "text/plain" };
            acceptableImgContentTypes = new string[] { "image/bmp", "image/gif", "image/jpeg", "image/png", "image/tiff", "image/webp", "image/svg+xml" };

            try
            {
                // ServicePointManager.SecurityProtocol is process-wide, so this affects every
                // request made in the process, not only this fetcher's.
                SetSupportForTLS1dot1AndTLS1dot2();
                canSupportTLS1dot1AndTLS1dot2 = true;
            }
            catch (NotSupportedException)
            {
            }
        }

        static void SetSupportForTLS1dot1AndTLS1dot2()
        {
            // the last value is TLS 1.3
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12 | (SecurityProtocolType)12288;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Shared with the request on every hop, so cookies set by a redirect response are sent on
        /// the next hop.
        /// </summary>
        public CookieContainer Cookies { get; set; }

        public CredentialCache CredentialCache { get; set; }

        public Uri Referrer { get; set; }

        /// <summary>
        /// Counts redirect hops after the first request. With 2, at most three requests are sent:
        /// the original and two redirect targets.
        /// </summary>
        public int MaxRedirects { get; set; }

        public int MaxKBSize { get; set; }

        /// <summary>
        /// Selects both the Accept header sent and which response content types are kept. Html is
        /// the first enum value, so an unset property means Html.
        /// </summary>
        public ContentTypeFamily UseContentTypeFamily { get; set; }

        /// <summary>
        /// Cleared by GetUrlContent when a compressed request gets 406, so later fetches on the
        /// same instance stop asking for compression.
        /// </summary>
        public bool UseCompression { get; set; }
        public string AcceptLanguage { get; set; }

        public bool MultiSubDomainCrawling { get; set; }

        public BotIdentifier BotIdentifier { get; set; }

        public CrawlingSessionParameters CrawlParams { get; set; }

        public string[] ParamsToSkip { get; set; }

        /// <summary>
        /// True whenever the read loop stopped without seeing the end of the stream, that is, when
        /// the size cap was reached first.
        /// </summary>
        public bool Truncated { get; private set; }
        /// <summary>
        /// Bytes actually read when the body was read fully. Otherwise it is the server's
        /// Content-Length, which HttpWebResponse reports as -1 when the header is absent.
        /// </summary>
        public long ContentLength { get; private set; }
        public long BytesRead { get; private set; }

        /// <summary>
        /// The resulted encoding of the fetch operation.
        /// The encoding is translated from the CharacterSet property.
        /// It is never empty or null.
        /// The default is UTF-8 which is actually ASCII compatible.
        /// </summary>
        public Encoding Encoding { get; private set; }

        /// <summary>
        /// True if the header of the response from server contained a charset, that is, if CharacterSet comes from header.
        /// </summary>
        public bool CharsetInHeader { get; private set; }

        #endregion

        #region Fetcher operation

        /// <summary>
        /// Returns the body bytes of the final response, or null for any stopped redirect, filtered
        /// status or type, exception or exhausted hop limit. The result properties say which case
        /// occurred. CrawlParams and BotIdentifier must be set, since both are dereferenced without
        /// a check.
        /// </summary>
        public byte[] GetUrlContent(Uri pageUri)
        {
            // Reset per call so values from a previous fetch do not leak into this one.
            // responseUri then tracks the URL of the current hop.
            statusCode = HttpStatusCode.Unused;
            responseUri = pageUri;
            hopsList = new List<HttpStatusCode>();
            this.RedirectIssue = Spider.RedirectionIssue.NoRedirection;
            this.Encoding = Encoding.UTF8; // default

            int hop = 0;
            var itemUri = pageUri;
            // This one timestamp anchors FetchDate, TTFB and the total FetchTime, so TTFB includes
            // the time spent on earlier redirect hops.
            DateTime now = timeProvider.GetNowTime();
            fetchDate = now;

            var idn = new System.Globalization.IdnMapping();
            try
            {
                do
                {
                    // Per-hop start time, used only for the FetchDate and FetchTime reported in
                    // the Redirected event.
                    DateTime startFetch = timeProvider.GetNowTime();

                    Uri uri = itemUri;
                    bool isUriFixes = false;
                    // Initial attempt to reconstruct the URL when the hostname has chinese or
                    // other characters that might give errors see https://stackoverflow.com/questions/11767427/unescape-problem-with-chinese-url-in-c-sharp
                    string convertedHost = null;
                    try
                    {
                        // IdnMapping.GetAscii turns a Unicode host into its ASCII form, for
                        // example a non-Latin host into an xn-- label. It throws ArgumentException
                        // for an invalid label, and the host is then left unchanged.
                        convertedHost = idn.GetAscii(uri.Host);
                    }
                    catch (ArgumentException)
                    {
                        // nothing
                    }
                    // The rebuilt URI is used only for this request. itemUri keeps the original
                    // host, and isUriFixes records that the hosts differ for the redirect handling
                    // below.
                    if ((convertedHost != null) && (convertedHost != uri.Host))
                    {
                        var ub = new UriBuilder(uri) { Host = convertedHost };
                        uri = ub.Uri;
                        isUriFixes = true;
                    }

                    // it will attempt to access an ajax url (displaying correctly)
                    if(uri.Fragment.StartsWith("#!", StringComparison.InvariantCulture))
                    {
                        // The fragment is never sent to the server, so a #! URL is rewritten by
                        // LinkHelper before the request is made.
                        uri = LinkHelper.GetUglyCrawlableAjaxUri(uri);
                    }

                    var request = WebRequest.Create(uri) as HttpWebRequest;

                    // The same Referrer is sent on every hop. It is not replaced by the URL that
                    // issued the redirect.
                    Uri referrer = this.CrawlParams.AddReferrer ? Referrer : null;
                    DecorateRequest(request, Cookies, referrer, this.BotIdentifier, this.UseContentTypeFamily, this.UseCompression, this.AcceptLanguage);

                    // adding authentication if needed
                    request.Credentials = this.CredentialCache;

                    // Any exception from assigning the proxy is ignored, leaving the request with
                    // its default proxy.
                    try { request.Proxy = CrawlParams.Proxy; }
                    catch { }

                    // The scheme of the starting pageUri decides this, not the scheme of the
                    // current hop.
                    if (canSupportTLS1dot1AndTLS1dot2 && string.Equals(pageUri.Scheme, "https", StringComparison.OrdinalIgnoreCase))
                    {
                        SetSupportForTLS1dot1AndTLS1dot2();
                    }

                    location = null;
                    try
                    {
                        // HTTP error statuses such as 404 or 500 come back here as normal
                        // responses from GetHttpWebResponse. Disposing the response at the end of
                        // this block releases the connection, including when the body was only
                        // partly read.
                        using (var response = GetHttpWebResponse(request))
                        {
                            this.statusCode = response.StatusCode;
                            this.CharacterSet = response.CharacterSet;
                            this.Headers = GetHeaders(response.Headers);

                            // The retry adds nothing to the hop count: hop is decremented, and the
                            // continue jumps to the loop condition, which increments it again. The
                            // same URL is then requested without compression.
                            if (this.UseCompression && this.statusCode == HttpStatusCode.NotAcceptable)
                            {
                                this.UseCompression = false;
                                hop--;
                                this.OnCompressionNotAccepted(EventArgs.Empty);
                                continue;
                            }

                            // Only responses that pass the 406 retry check are recorded as hops.
                            hopsList.Add(response.StatusCode);

                            if (IsRedirect(response.StatusCode))
                            {
                                string location = response.Headers["Location"];
                                this.location = location;
                                // Url is the URL that answered with the redirect, and Hop is
                                // 1-based. The event is raised before the Location is validated,
                                // so it fires even for redirects that are rejected below.
                                this.OnRedirected(new RedirectEventArgs()
                                {
                                    Url = this.responseUri,
                                    StatusCode = response.StatusCode,
                                    ContentType = response.ContentType,
                                    FetchDate = startFetch,
                                    FetchTime = timeProvider.GetNowTime().Subtract(startFetch),
                                    ReferrerUri = Referrer,
                                    Location = location,
                                    Hop = hop + 1
                                });

                                if (string.IsNullOrEmpty(location))
                                {
                                    // stops fetching this item
                                    this.RedirectIssue = Spider.RedirectionIssue.InvalidLocationValue;
                                    return null;
                                }

                                Uri locationUri = AbsoluteLinkBuilder.GetAbsoluteUri(itemUri, location);

                                if (locationUri != null && (locationUri.Scheme == "http" || locationUri.Scheme == "https"))
                                {
                                    Uri redirectedUri = locationUri;
                                    // When the request host was converted to ASCII, a target host
                                    // in xn-- form is turned back into Unicode. This keeps it in
                                    // the same form as itemUri for the scope and duplicate checks
                                    // that follow.
                                    if(isUriFixes && locationUri.Host.IndexOf("xn--", StringComparison.InvariantCultureIgnoreCase) != -1)
                                    {
                                        // restoring the original host but that can have chinese or other weird
                                        // characters, like if the original site was redirecting using path reconstruction (instead of any absolute URL)
                                        var unicodeHost = idn.GetUnicode(redirectedUri.Host);
                                        var newUb = new UriBuilder(redirectedUri) { Host = unicodeHost };
                                        redirectedUri = newUb.Uri;
                                    }

                                    // The scope check is skipped for list crawls or when external
                                    // links are allowed. Otherwise the target is compared with the
                                    // URL of this hop, not with the starting page. In a sitemap
                                    // crawl, an out-of-scope target is reported as OutOfSiteMap.
                                    if (CrawlParams.CrawlType != EnumCrawlType.ByList && !CrawlParams.CrawlExternalLinks && !LinkHelper.LinkedUriIsInternal(MultiSubDomainCrawling, itemUri, redirectedUri, CrawlParams.CrossProtocol))
                                    {
                                        // when NO ByList and NO CrawlExternalLinks and different base uri so we are redirecting to
                                        // an external site which is not allowed to crawl.
                                        // Then do not log the redirected URI, but the external URI link that we came from and we stop here.
                                        this.RedirectIssue = Spider.RedirectionIssue.OutOfAuthorityDomain;
                                        OnNonCrawlableItem(new NonCrawlableItemEventArgs()
                                        {
                                            Url = redirectedUri,
                                            ReferrerUri = Referrer,
                                            NonExploredReason = (this.CrawlParams.CrawlType == EnumCrawlType.BySitemap) ? NonExploredReason.OutOfSiteMap : NonExploredReason.ExternalLink
                                        });
                                        return null;
                                    }

                                    if (LinkHelper.IsUglyAjaxUrl(redirectedUri))
                                    {
                                        // treating ajax url
                                        // otherwise we can treat this usual url as is...
                                        redirectedUri = LinkHelper.GetPrettyCrawlableAjaxUri(redirectedUri);
                                    }

                                    // ready for another hop.
                                    itemUri = redirectedUri;

                                    // The target is checked in order: robots.txt, then visited,
                                    // then visiting, then queued. The visiting claim therefore
                                    // only happens for URLs that passed the earlier checks.
                                    bool typeKnown = true;
                                    var robotsTxtHolder = this.ItsRobotsTxtBag != null ? this.ItsRobotsTxtBag.GetRobotsTxt(redirectedUri, typeKnown) : null;
                                    var robotsTxt = (robotsTxtHolder != null) ? robotsTxtHolder.RobotsTxt : null;
                                    // Skipped when the crawl ignores disallow rules or when no
                                    // robots.txt is available for the target.
                                    if (!CrawlParams.IgnoreDisallow && (robotsTxt != null))
                                    {
                                        if(!robotsTxt.IsUrlAllowed(redirectedUri, null))
                                        {
                                            this.RedirectIssue = Spider.RedirectionIssue.BlockedByRobotsTxt;
                                            OnNonCrawlableItem(new NonCrawlableItemEventArgs
                                            {
                                                Url = redirectedUri,
                                                ReferrerUri = Referrer,
                                                NonExploredReason = NonExploredReason.BlockedByRobotsTxt
                                            });
                                            return null;
                                        }
                                    }

                                    // Check if site already crawled - otherwise ignores crawled URL
                                    if (this.VisitedUrls != null)
                                    {
                                        // Uses the same GetUriKey form, with ParamsToSkip applied,
                                        // as the visited set, so targets differing only in skipped
                                        // parameters count as one.
                                        string visitedUriKey = SiteCrawler.GetUriKey(redirectedUri, this.ParamsToSkip, true);
                                        if (this.VisitedUrls.ContainsKey(visitedUriKey))
                                        {
                                            this.RedirectIssue = Spider.RedirectionIssue.AlreadyVisited;
                                            return null;
                                        }
                                    }

                                    if (this.VisitingUrls != null)
                                    {
                                        // The claim key is the raw AbsoluteUri, unlike the visited
                                        // and queued checks, which use GetUriKey. The claim is
                                        // added here and nothing in this class removes it.
                                        string visitingUriKey = itemUri.AbsoluteUri;
                                        bool isAlreadyBeingVisited = !this.VisitingUrls.TryAdd(visitingUriKey, visitingUriKey);
                                        if (isAlreadyBeingVisited)
                                        {
                                            this.RedirectIssue = Spider.RedirectionIssue.AlreadyVisiting;
                                            return null;
                                        }
                                    }

                                    // check if already queued
                                    if (this.QueuedUrls != null)
                                    {
                                        // If the GetUriKey result cannot be parsed as a Uri, the
                                        // queue is checked with the unmodified target instead.
                                        Uri skippedParamsUri = redirectedUri;
                                        try
                                        {
                                            string preliminaryResolvedUri = SiteCrawler.GetUriKey(redirectedUri, this.ParamsToSkip, true);
                                            skippedParamsUri = new Uri(preliminaryResolvedUri);
                                        }
                                        catch (Exception)
                                        {
                                            // nothing
                                        }

                                        if (this.QueuedUrls.ContainsUrl(skippedParamsUri))
                                        {
                                            this.RedirectIssue = Spider.RedirectionIssue.AlreadyQueued;
                                            return null;
                                        }
                                    }

                                    // The continue jumps to the loop condition. If the hop limit
                                    // is already reached, the loop ends and the method returns
                                    // null with ValidRedirection, and responseUri points at a
                                    // target that was never fetched.
                                    this.RedirectIssue = Spider.RedirectionIssue.ValidRedirection;

                                    this.responseUri = redirectedUri;

                                    continue; // back to the loop
                                }
                                else
                                {
                                    this.RedirectIssue = Spider.RedirectionIssue.InvalidLocationValue;
                                    return null;
                                }
                            }
                            else
                            {
                                // Replaces ValidRedirection from an earlier hop, so the final
                                // state says the last response was not a redirect.
                                this.RedirectIssue = Spider.RedirectionIssue.NoRedirection;
                                contentType = response.ContentType;

                                // Ignore failed requests (eg: 404 not found etc) IMO we do not need of this (we do want to download content even if not OK)
                                if (!this.CrawlParams.DownloadNonOKContent && !IsOKLikeResponse(this.statusCode))
                                    return null;

                                // Check content type. Only process html content
                                // and ignore the rest of this loop if not html
                                // modified to process only when the content type is text/plain when instructed to.
                                if (this.UseContentTypeFamily == ContentTypeFamily.PlainText)
                                {
                                    if (!IsContentTypeTxt(contentType))
                                        return null;
                                }
                                else if (this.UseContentTypeFamily == ContentTypeFamily.Xml)
                                {
                                    // for Xml parification it can work if its Html or xml (RSS feeds)...
                                    if (!IsContentTypeXml(contentType))
                                    {
                                        if (!IsContentTypeHtml(contentType))
                                            return null;
                                    }
                                }
                                else if (this.UseContentTypeFamily == ContentTypeFamily.Image)
                                {
                                    if (!IsContentTypeImg(contentType))
                                    {
                                        if (!IsContentTypeHtml(contentType))
                                            return null;
                                    }
                                }
                                else
                                {
                                    if (!IsContentTypeHtml(contentType))
                                        return null;
                                }

                                DateTime beforeReadBody = timeProvider.GetNowTime();
                                // Measured from the start of the whole call up to the moment
                                // headers arrived, just before the body is read.
                                this.ttfb = beforeReadBody.Subtract(now);

                                #region get content and create the Html document representation
                                // With the default MaxKBSize of 200, this is 204800 bytes.
                                int maxLen = 1024 * this.MaxKBSize;    // 1024 (KB) * X

                                // reading up to maxLen content bytes...
                                byte[] globalBuffer = new byte[32768];
                                // Reads in 32 KB chunks. With a 204800-byte cap, six full chunks
                                // give 196608 bytes, and the seventh is trimmed to 8192 bytes to
                                // land exactly on the cap.
                                using (Stream stream = response.GetResponseStream())
                                {
                                    // The BytesRead property is set from this count only after the
                                    // loop.
                                    int bytesRead = 0;
                                    bool readFully = false;
                                    using (MemoryStream memStream = new MemoryStream())
                                    {
                                        try
                                        {
                                            while (bytesRead < maxLen)
                                            {
                                                int n = stream.Read(globalBuffer, 0, globalBuffer.Length);

                                                // A zero-length read marks the end of the body. It
                                                // is the only way readFully becomes true.
                                                if (n <= 0)
                                                {
                                                    readFully = true;
                                                    break;
                                                }

                                                // adjusting for not passing the maximum...
                                                if (bytesRead + n > maxLen) n = maxLen - bytesRead;

                                                if (n > 0)
                                                {
                                                    bytesRead += n;
                                                    memStream.Write(globalBuffer, 0, n);
                                                }

                                                // Stops at the cap even if more data is waiting. The
                                                // unread rest is abandoned when the response is
                                                // disposed.
                                                if (bytesRead >= maxLen)
                                                {
                                                    break; // making sure to close the connection later!
                                                }
                                            }
                                        }
                                        catch (global::System.IO.InvalidDataException ex)
                                        {
                                            // The status is reset to Unused, so a read failure
                                            // leaves the same status as a fetch that got no
                                            // response.
                                            this.exception = ex;
                                            this.statusCode = HttpStatusCode.Unused;
                                            return null;
                                        }

                                        this.BytesRead = bytesRead;
                                        Truncated = !readFully;

                                        if (!Truncated)
                                        {
                                            // turns out the true ContentLength was the length of streamReader, and NOT response.ContentLength.
                                            ContentLength = bytesRead;
                                        }
                                        else
                                        {
                                            ContentLength = response.ContentLength;
                                        }

                                        string responseMediaType = response.ContentType;
                                        // This checks the raw Content-Type header for the word
                                        // charset, so CharsetInHeader is true only when the server
                                        // sent one.
                                        CharsetInHeader = !string.IsNullOrEmpty(responseMediaType) && (responseMediaType.IndexOf("charset", StringComparison.InvariantCultureIgnoreCase) != -1);

                                        string characterSet = response.CharacterSet;

                                        if (string.IsNullOrEmpty(characterSet))
                                        {
                                            // If no character set: default to UTF-8...
                                            this.Encoding = Encoding.UTF8;
                                            this.CharacterSet = "utf-8";
                                        }
                                        else if(characterSet == "ISO-8859-1" && this.CharsetInHeader == false)
                                        {
                                            // no header and default iso for the spec, bad hidden behavior, better something usual
                                            this.Encoding = Encoding.UTF8;
                                            this.CharacterSet = "utf-8";
                                        }
                                        else
                                        {
                                            try
                                            {
                                                // Encoding.GetEncoding throws for unknown names,
                                                // which leads to the UTF-8 fallback below.
                                                this.Encoding = Encoding.GetEncoding(characterSet);
                                                this.CharacterSet = characterSet;
                                            }
                                            catch (Exception)
                                            {
                                                this.Encoding = Encoding.UTF8;
                                            }
                                        }

                                        memStream.Position = 0;
                                        // Returns at most maxLen bytes, a copy of what was
                                        // buffered.
                                        return memStream.ToArray();
                                    }
                                }
                                #endregion
                            }
                        }
                    }
                    catch (ProtocolViolationException ex)
                    {
                        // Each failure path returns null with the exception stored, and statusCode
                        // is left as the last value seen.
                        this.exception = ex;
                        return null;
                    }
                    catch (WebException ex)
                    {
                        this.exception = ex;

                        // No response means a network-level failure. Its WebExceptionStatus is
                        // mapped to a negative code, which lies outside every HTTP status range
                        // tested by the Is*Response helpers.
                        if (ex.Response == null)
                        {
                            this.statusCode = GetNonCrawledItemStatus(ex.Status);
                            return null;
                        }

                        // A WebException that carries a response has its status recorded and
                        // appended as a final hop.
                        this.statusCode = ((HttpWebResponse)ex.Response).StatusCode;
                        this.hopsList.Add(this.statusCode);

                        return null;
                    }
                    catch(InvalidOperationException ex)
                    {
                        this.exception = ex;
                        return null;
                    }
                    catch(IOException ex)
                    {
                        //e.g. @"System.IO.IOException: Response content is larger than 209715200 in length.
                        this.exception = ex;
                        return null;
                    }
                } while (++hop <= this.MaxRedirects);
                // Reached only when a followed redirect used up MaxRedirects.
                return null;
            }
            finally
            {
                // Runs on every exit, including early returns and exceptions, so FetchTime always
                // covers the whole call.
                DateTime nowTime = timeProvider.GetNowTime();
                fetchTime = nowTime.Subtract(now);
            }
        }

        /// <summary>
        /// Turns a protocol-error WebException into its response, so 4xx and 5xx statuses flow
        /// through the normal path. Any other WebException is rethrown to the catch blocks in
        /// GetUrlContent.
        /// </summary>
        private HttpWebResponse GetHttpWebResponse(HttpWebRequest request)
        {
            try
            {
                return request.GetResponse() as HttpWebResponse;
            }
            catch (WebException ex)
            {
                if (ex.Response != null && ex.Status == WebExceptionStatus.ProtocolError)
                {
                    return (HttpWebResponse)ex.Response;
                }

                throw;
            }
        }

        /// <summary>
        /// Gives each WebExceptionStatus its own negative code, from -10 to -30, so network
        /// failures can be stored in the status field without clashing with real HTTP codes.
        /// Statuses not listed map to Unused.
        /// </summary>
        private HttpStatusCode GetNonCrawledItemStatus(WebExceptionStatus webExceptionStatus)
        {
            switch (webExceptionStatus)
            {
                case WebExceptionStatus.Success: return (HttpStatusCode)(-10);
                case WebExceptionStatus.NameResolutionFailure: return (HttpStatusCode)(-11);
                case WebExceptionStatus.ConnectFailure: return (HttpStatusCode)(-12);
                case WebExceptionStatus.ReceiveFailure: return (HttpStatusCode)(-13);
                case WebExceptionStatus.SendFailure: return (HttpStatusCode)(-14);
                case WebExceptionStatus.PipelineFailure: return (HttpStatusCode)(-15);
                case WebExceptionStatus.RequestCanceled: return (HttpStatusCode)(-16);
                case WebExceptionStatus.ProtocolError: return (HttpStatusCode)(-17);
                case WebExceptionStatus.ConnectionClosed: return (HttpStatusCode)(-18);
                case WebExceptionStatus.TrustFailure: return (HttpStatusCode)(-19);
                case WebExceptionStatus.SecureChannelFailure: return (HttpStatusCode)(-20);
                case WebExceptionStatus.ServerProtocolViolation: return (HttpStatusCode)(-21);
                case WebExceptionStatus.KeepAliveFailure: return (HttpStatusCode)(-22);
                case WebExceptionStatus.Pending: return (HttpStatusCode)(-23);
                case WebExceptionStatus.Timeout: return (HttpStatusCode)(-24);
                case WebExceptionStatus.ProxyNameResolutionFailure: return (HttpStatusCode)(-25);
                case WebExceptionStatus.UnknownError: return (HttpStatusCode)(-26);
                case WebExceptionStatus.MessageLengthLimitExceeded: return (HttpStatusCode)(-27);
                case WebExceptionStatus.CacheEntryNotFound: return (HttpStatusCode)(-28);
                case WebExceptionStatus.RequestProhibitedByCachePolicy: return (HttpStatusCode)(-29);
                case WebExceptionStatus.RequestProhibitedByProxy: return (HttpStatusCode)(-30);
                default: return HttpStatusCode.Unused;
            }
        }

        /// <summary>
        /// Joins the headers as "Name: value" lines separated by Environment.NewLine, with no
        /// trailing newline. Two headers give "A: 1" and "B: 2" on two lines. Null input gives
        /// null, and an empty collection gives an empty string.
        /// </summary>
        private static string GetHeaders(WebHeaderCollection headers)
        {
            if (headers == null)
                return null;

            StringBuilder allHeader = new StringBuilder();
            for (int i = 0; i < headers.Count; i++)
            {
                allHeader.Append(headers.GetKey(i));
                allHeader.Append(": ");
                allHeader.Append(headers.Get(i));
                if (i != headers.Count - 1)
                    allHeader.AppendLine();
            }

            return allHeader.ToString();
        }

        #region Events

        public event EventHandler<RedirectEventArgs> Redirected;
        public void OnRedirected(RedirectEventArgs e)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot cause a null reference.
            EventHandler<RedirectEventArgs> handler = this.Redirected;

            if (handler != null)
                handler(this, e);
        }

        public event EventHandler<NonCrawlableItemEventArgs> NonCrawlableItem;
        public void OnNonCrawlableItem(NonCrawlableItemEventArgs e)
        {
            EventHandler<NonCrawlableItemEventArgs> handler = this.NonCrawlableItem;

            if (handler != null)
                handler(this, e);
        }

        public event EventHandler CompressionNotAccepted;
        public void OnCompressionNotAccepted(EventArgs e)
        {
            EventHandler handler = this.CompressionNotAccepted;

            if (handler != null)
                handler(this, e);
        }
        #endregion
        #endregion

        #region HTTP Helpers

        /// <summary>
        /// Turning off automatic redirects makes every 3xx response reach the hop loop in
        /// GetUrlContent, where each target is checked. botIdentifier must not be null.
        /// </summary>
        private static void DecorateRequest(HttpWebRequest req, CookieContainer cookies, Uri referrer, BotIdentifier botIdentifier, ContentTypeFamily contentTypeFamily, bool useCompression, string acceptLanguage)
        {
            req.AllowAutoRedirect = false;  // this lib uses its own redirect mechanics
            req.CookieContainer = cookies;
            req.UserAgent = botIdentifier.BotAgent;    // user-agent is HTTP request header field

            if (!string.IsNullOrEmpty(botIdentifier.BotFrom))
                req.Headers["From"] = botIdentifier.BotFrom;

            if (referrer != null)
            {
                req.Referer = GetReferrerString(referrer);
            }

            // 60000 ms is a 60-second timeout. Expiry surfaces as a WebException with Timeout
            // status, which maps to -24.
            req.Timeout = 60000;         // http://support.microsoft.com/default.aspx?scid=kb%3Ben-us%3B820659&x=6&y=17
            req.KeepAlive = true;        // default is true anyway

            // this is set as default to read only HTML (text/html) responses)
            if (contentTypeFamily == ContentTypeFamily.PlainText)
                req.Accept = string.Join(", ", acceptableTxtContentTypes);
            else if (contentTypeFamily == ContentTypeFamily.Xml)
                req.Accept = string.Join(", ", acceptableXmlContentTypes);
            else if (contentTypeFamily == ContentTypeFamily.Image)
                req.Accept = string.Join(", ", acceptableImgContentTypes);
            else
                req.Accept = string.Join(", ", acceptableHtmlContentTypes);

            req.Method = "GET";     // WebRequestMethods.Http.Get ...

            // Setting AutomaticDecompression makes the request advertise gzip and deflate and
            // decode the body transparently while it is read.
            if (useCompression)
                req.AutomaticDecompression = DecompressionMethods.Deflate | DecompressionMethods.GZip;

            if (!string.IsNullOrEmpty(acceptLanguage))
            {
                req.Headers["Accept-Language"] = acceptLanguage;
            }
        }

        public static string GetReferrerString(Uri referrer)
        {
            Uri referrerCrawlable = referrer;
            if(referrer.Fragment.StartsWith("#!", StringComparison.InvariantCulture))
            {
                referrerCrawlable = LinkHelper.GetUglyCrawlableAjaxUri(referrer);
            }

            // The Referer header can specify a partial URL if the full URL is unknown or very long,
            // but should never specify a fragment identifier or userinfo even if the current URL has one.
            return String.Format(CultureInfo.InvariantCulture, safeUriMask, referrerCrawlable.Scheme, referrerCrawlable.IsDefaultPort ? referrerCrawlable.DnsSafeHost : referrerCrawlable.DnsSafeHost + ":" + referrerCrawlable.Port.ToString(CultureInfo.InvariantCulture), referrerCrawlable.PathAndQuery);
        }

        public static bool IsContentTypeHtml(string contentType)
        {
            return IsContentTypeAcceptable(contentType, acceptableHtmlContentTypes);
        }

        public static bool IsContentTypeXml(string contentType)
        {
            return IsContentTypeAcceptable(contentType, acceptableXmlContentTypes);
        }

        public static bool IsContentTypeTxt(string contentType)
        {
            return IsContentTypeAcceptable(contentType, acceptableTxtContentTypes);
        }

        public static bool IsContentTypeImg(string contentType)
        {
            return IsContentTypeAcceptable(contentType, acceptableImgContentTypes);
        }

        /// <summary>
        /// Null or empty gives false. Otherwise each semicolon-separated part is compared in full,
        /// ignoring case, against the list. For "text/html; charset=UTF-8", the part "text/html"
        /// matches.
        /// </summary>
        private static bool IsContentTypeAcceptable(string contentType, string[] acceptableContentTypes)
        {
            if (string.IsNullOrEmpty(contentType))
                return false;

            // specified like "text/html; charset=UTF-8"
            string[] ctParts = contentType.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string type in ctParts)
            {
                bool ok = Array.Exists(acceptableContentTypes, delegate (string p) { return (0 == string.Compare(p, type, StringComparison.InvariantCultureIgnoreCase)); });
                if (ok)
                    return true;
            }

            return false;
        }

        public static bool IsContentTypeSvg(string contentType)
        {
            // Compares the whole value, so unlike IsContentTypeAcceptable, any parameter after a
            // semicolon prevents a match.
            return (0 == string.Compare("image/svg+xml", contentType, StringComparison.InvariantCultureIgnoreCase));
        }

        public static bool IsRedirect(HttpStatusCode statusCode)
        {
            // Each pair names the same numeric code twice through enum aliases. 304, 305 and other
            // 3xx codes are not treated as redirects, so they fall through to the content checks.
            return (statusCode == HttpStatusCode.MultipleChoices                //   300
                || statusCode == HttpStatusCode.Ambiguous
                || statusCode == HttpStatusCode.MovedPermanently                //   301
                || statusCode == HttpStatusCode.Moved
                || statusCode == HttpStatusCode.Found                           //   302
                || statusCode == HttpStatusCode.Redirect
                || statusCode == HttpStatusCode.SeeOther                        //   303
                || statusCode == HttpStatusCode.RedirectMethod
                    // WARNING: 307 is actually non-cacheable (only 301 and 410 are cacheable)
                || statusCode == HttpStatusCode.TemporaryRedirect               //   307 HTTP 1.1 - RedirectKeepVerb
                );
        }

        /// <summary>
        /// 302, 303 and 307 are all non-cacheable (only 301 and 410 are cacheable).
        /// For 303 and sometimes for 302 the new verb is changed to GET.
        /// </summary>
        /// <param name="statusCode"></param>
        /// <returns></returns>
        public static bool IsNonCacheableRedirect(HttpStatusCode statusCode)
        {
            // 300 and 301 return false here, although IsRedirect treats them as redirects.
            return (statusCode == HttpStatusCode.SeeOther                       //   303
                || statusCode == HttpStatusCode.RedirectMethod
                || statusCode == HttpStatusCode.Found                           //   302
                || statusCode == HttpStatusCode.Redirect
                || statusCode == HttpStatusCode.TemporaryRedirect               //   307 HTTP 1.1 - RedirectKeepVerb
                );
        }

        public static bool IsOKLikeResponse(HttpStatusCode statusCode)
        {
            // 203, 204 and 206 are not included, so they count as non-OK for the
            // DownloadNonOKContent filter.
            return (statusCode == HttpStatusCode.OK                             //   200
                || statusCode == HttpStatusCode.Created
                || statusCode == HttpStatusCode.Accepted);
        }

        public static bool IsNotFoundResponse(HttpStatusCode statusCode)
        {
            return (statusCode == HttpStatusCode.NotFound                     // 404
                        || statusCode == HttpStatusCode.Gone);                     // 410
        }

        public static bool Is2xxResponse(HttpStatusCode statusCode)
        {
            // The negative codes produced by GetNonCrawledItemStatus never fall in 200–599, so
            // these range helpers all return false for them.
            int status = (int)statusCode;
            return (status >= 200 && status < 300);
        }

        public static bool Is3xxResponse(HttpStatusCode statusCode)
        {
            int status = (int)statusCode;
            return (status >= 300 && status < 400);
        }

        public static bool Is4xxResponse(HttpStatusCode statusCode)
        {
            int status = (int)statusCode;
            return (status >= 400 && status < 500);
        }

        public static bool Is5xxResponse(HttpStatusCode statusCode)
        {
            int status = (int)statusCode;
            return (status >= 500 && status < 600);
        }

        /// <summary>
        /// Html is the first value, so it is the default for an unset UseContentTypeFamily, and
        /// both DecorateRequest and GetUrlContent fall back to it in their final else branches.
        /// </summary>
        public enum ContentTypeFamily { Html, PlainText, Xml, Image };

        #endregion
    }
}
