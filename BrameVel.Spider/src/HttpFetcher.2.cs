using System;
using System.Text;
using System.Net;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Security.Authentication;
using HtmlAgilityPack;
using BrameVel.Spider.Helper;
using BrameVel.Spider;
using System.Globalization;
using System.IO;
using BrameVel.Crawler;
using System.Threading;

namespace BrameVel.Spider
{
    public class HttpFetcher : IHttpCharsetHolder
    {
        private const string safeUriMask = "{0}://{1}{2}";
        /// <summary>
        /// Set true only when the static constructor managed to enable TLS 1.1 and 1.2; on
        /// platforms that throw NotSupportedException it stays false and the setting is never
        /// retried.
        /// </summary>
        private static readonly bool canSupportTLS1dot1AndTLS1dot2;
        private ITimeProvider timeProvider;
        private string location;
        private string contentType;
        private Uri responseUri;
        private TimeSpan fetchTime;
        private DateTime fetchDate;
        private TimeSpan ttfb;
        private List<HttpStatusCode> hopsList;
        private Exception exception;
        private HttpStatusCode statusCode = HttpStatusCode.Unused;

        /// <summary>
        /// The content type arrays must be filled before any static IsContentType* call or
        /// DecorateRequest uses them, which the static constructor guarantees.
        /// </summary>
        static HttpFetcher()
        {
            acceptableHtmlContentTypes = new[] { "text/html", "application/xhtml+xml" };
            acceptableXmlContentTypes = new[] { "text/xml", "application/xml", "application/rss+xml", "application/atom+xml", "application/rdf+xml" };
            acceptableTxtContentTypes = new[] { "text/plain" };
            acceptableImgContentTypes = new[] { "image/bmp", "image/gif", "image/jpeg", "image/png", "image/tiff", "image/webp"  };

            try
            {
                SetSupportForTLS1dot1AndTLS1dot2();
                // only if no exception is thrown the supported is set as true
                canSupportTLS1dot1AndTLS1dot2 = true;
            }
            catch (NotSupportedException) { }
        }

        private static void SetSupportForTLS1dot1AndTLS1dot2()
        {
            // activate this protocols manually
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// Represents the HTTP response status.
        /// </summary>
        /// <value>The status code of the HTTP response.</value>
        public HttpStatusCode StatusCode { get { return this.statusCode; } }

        /// <summary>
        /// Contains the Location header value of a redirect response.
        /// </summary>
        public string Location { get { return this.location; } }

        /// <summary>
        /// Represents the HTTP response content type.
        /// </summary>
        /// <value>The content type of the HTTP response.</value>
        public string ContentType { get { return this.contentType; } }

        /// <summary>
        /// Represents the HTTP response character set.
        /// </summary>
        /// <value>The character set attribute of the HTTP response.</value>
        public string CharacterSet { get; private set; }

        public string Headers { get; private set; }

        /// <summary>
        /// Represents the HTTP response URI, in case of redirects it's the URI to which the redirect was pointed to.
        /// </summary>
        /// <value>The URI of the HTTP response.</value>
        public Uri ResponseUri { get { return this.responseUri; } }

        /// <summary>
        /// Gets the time, in milliseconds, between the moment the request is sent and the response is completely recieved (the page is downloaded to the memory stream).
        /// </summary>
        /// <value>The fetching time of a page, in milliseconds.</value>
        public TimeSpan FetchTime { get { return this.fetchTime; } }

        public DateTime FetchDate { get { return this.fetchDate; } }

        /// <summary>
        /// Gets the time, in milliseconds, between the moment the request is sent and the first byte of the response is received.
        /// </summary>
        /// <value>The time to first byte, in milliseconds.</value>
        public TimeSpan TTFB { get { return this.ttfb; } }

        public List<HttpStatusCode> HopsList { get { return hopsList; } }

        public Exception Exception => this.exception;

        /// <summary>
        /// Gets or sets the already visited URI keys.
        /// </summary>
        /// <value>The already visited URI keys.</value>
        public ConcurrentDictionary<string, string> VisitedUrls { get; set; }
        private static string[] acceptableHtmlContentTypes;
        private static string[] acceptableXmlContentTypes;
        private static string[] acceptableTxtContentTypes;
        private static string[] acceptableImgContentTypes;


        /// <summary>
        /// Fetches the URI.
        /// </summary>
        /// <param name="pageUri">The URI to be fetched.</param>
        /// <returns>The downloaded content, or null if the requested content was not fetched.</returns>
        public byte[] GetUrlContent(Uri pageUri)
        {
            // Every fetch resets the per-page state, because one instance is reused across pages.
            // Location, ContentType, Headers and CharacterSet are not reset here and keep values
            // from the last response that set them.
            statusCode = HttpStatusCode.Unused;
            this.responseUri = pageUri;
            this.hopsList = new List<HttpStatusCode>();
            RedirectIssue = RedirectionIssue.NoRedirection;
            this.Encoding = Encoding.UTF8;

            var hop = 0;
            var uri = pageUri;

            // This moment is the start for both FetchTime and TTFB, so TTFB includes every
            // redirect hop and the TLS and connection setup.
            var fetchingStartTime = timeProvider.GetNowTime(); // initial fetching moment
            this.fetchDate = fetchingStartTime;

            var idnMapping = new IdnMapping();

            try
            {
                // Each pass sends one request. A redirect sets uri and continues; the loop ends
                // once more than MaxRedirects redirects have been followed, and then null is
                // returned. With MaxRedirects = 0 only the first response is handled and any
                // redirect ends in null.
                do
                {
                    var startFetchTime = timeProvider.GetNowTime();

                    var safeUri = uri;
                    var madeSafe = false;

                    // Internationalised host names are turned into their ASCII (punycode) form for
                    // the request. madeSafe remembers this so that ASCII redirect hosts can be
                    // turned back into Unicode, which keeps them comparable with the crawler's own
                    // URIs.
                    var safeHost = idnMapping.GetAscii(safeUri.Host);
                    if (safeHost != safeUri.Host)
                    {
                        safeUri = new UriBuilder(safeUri) { Host = safeHost }.Uri;
                        madeSafe = true;
                    }

                    // avoid Uri.Fragment property automatic escaping (of std#!uri for example)
                    if (safeUri.Fragment.StartsWith("#!", StringComparison.InvariantCulture))
                    {
                        safeUri = safeUri.GetUglyCrawlableAjaxUri();
                    }

                    var req = WebRequest.Create(safeUri) as HttpWebRequest;

                    // The referrer is the same for every hop, never the previous hop's URI.
                    Uri referrer = this.CrawlParams.AddReferrer ? this.Referrer : null;

                    DecorateRequest(req, Cookies, referrer, BotIdentifier, UseContentTypeFamily, UseCompression, AcceptLanguage);

                    req.Credentials = CredentialCache;
                    req.Proxy = this.CrawlParams.Proxy;

                    // The scheme is checked on pageUri, not on the current hop, so an http start
                    // that redirects to https does not re-apply the protocol setting.
                    // ServicePointManager.SecurityProtocol is process-wide, so this affects every
                    // request in the process.
                    if (canSupportTLS1dot1AndTLS1dot2 && String.Compare(pageUri.Scheme, "https", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        SetSupportForTLS1dot1AndTLS1dot2();
                    }

                    // Cleared per hop, so after a non-redirect final response Location is null.
                    location = null;

                    try
                    {
                        // GetHttpWebResponse hands back 4xx and 5xx responses instead of throwing,
                        // so those status codes reach the checks below like any other.
                        using (var rsp = GetHttpWebResponse(req))
                        {
                            this.statusCode = rsp.StatusCode;
                            this.CharacterSet = rsp.CharacterSet;
                            this.Headers = GetHeaders(rsp.Headers);

                            // A 406 with compression on switches compression off for this and
                            // later fetches and retries the same URI; the hop-- undoes the ++hop
                            // in the loop condition so the retry does not count as a redirect. The
                            // hop is not added to HopsList.
                            if (UseCompression && statusCode == HttpStatusCode.NotAcceptable)
                            {
                                UseCompression = false;
                                hop--;

                                OnCompressionNotAccepted(EventArgs.Empty);
                                continue;
                            }

                            hopsList.Add(rsp.StatusCode);

                            if (IsRedirect(rsp.StatusCode))
                            {
                                // A relative Location is resolved against the current hop's uri,
                                // not against pageUri.
                                var location = rsp.Headers["Location"];

                                this.location = location;

                                // The event is raised before the Location is validated, so
                                // listeners also see redirects that then end with
                                // InvalidLocationValue, OutOfAuthorityDomain, a robots block or
                                // AlreadyVisited.
                                OnRedirected(new RedirectEventArgs()
                                {
                                    Url = this.responseUri,
                                    StatusCode = rsp.StatusCode,
                                    ContentType = rsp.ContentType,
                                    FetchDate = startFetchTime,
                                    FetchTime = timeProvider.GetNowTime().Subtract(startFetchTime),
                                    ReferrerUri = this.Referrer,
                                    Location = location,
                                    Hop = hop + 1
                                });

                                if (string.IsNullOrEmpty(location))
                                {
                                    RedirectIssue = RedirectionIssue.InvalidLocationValue;
                                    return null;
                                }

                                var redirectUri = AbsoluteLinkBuilder.GetAbsoluteUri(uri, location);

                                if (redirectUri != null && (redirectUri.Scheme == "http" || redirectUri.Scheme == "https"))
                                {
                                    var normalRedirectUri = redirectUri;
                                    // This is only undone when the original host was converted; a
                                    // punycode host that came straight from the server is kept as
                                    // sent.
                                    if (madeSafe && redirectUri.Host.IndexOf("xn--", StringComparison.InvariantCultureIgnoreCase) != -1)
                                    {
                                        var unSafeHost = idnMapping.GetUnicode(normalRedirectUri.Host);
                                        normalRedirectUri = new UriBuilder(normalRedirectUri) { Host = unSafeHost }.Uri;
                                    }

                                    // List crawls follow redirects to any domain; other crawl
                                    // types stop at the first redirect that leaves the site, as
                                    // LinkHelper decides.
                                    if (this.CrawlParams.CrawlType != EnumCrawlType.ByList
                                        && !LinkHelper.LinkedUriIsInternal(this.MultiSubDomainCrawling, uri, normalRedirectUri, this.CrawlParams.CrossProtocol))
                                    {
                                        RedirectIssue = RedirectionIssue.OutOfAuthorityDomain;
                                        return null;
                                    }

                                    if (normalRedirectUri.IsUglyAjaxUrl())
                                    {
                                        normalRedirectUri = normalRedirectUri.GetPrettyCrawlableAjaxUri();
                                    }

                                    // uri is advanced before the robots and visited checks, but
                                    // those checks return instead of looping, so the new value
                                    // only matters when the loop continues.
                                    uri = normalRedirectUri;

                                    var robotsHolder = this.ItsRobotsTxtBag != null ? this.ItsRobotsTxtBag.GetRobotsTxt(normalRedirectUri) : null;
                                    var robots = robotsHolder != null ? robotsHolder.RobotsTxt : null;
                                    if (robots != null && !robots.IsUrlAllowed(normalRedirectUri, null))
                                    {
                                        RedirectIssue = RedirectionIssue.BlockedByRobotsTxt;
                                        return null;
                                    }

                                    // The redirect target is checked against the visited keys with
                                    // the same key function, so a chain that lands on a page
                                    // already crawled ends here and the page is not downloaded
                                    // twice.
                                    if (this.VisitedUrls != null)
                                    {
                                        var normalRedirectUriKey = SiteCrawler.GetUriKey(normalRedirectUri, this.ParamsToSkip, true);
                                        if (this.VisitedUrls.ContainsKey(normalRedirectUriKey))
                                        {
                                            RedirectIssue = RedirectionIssue.AlreadyVisited;
                                            return null;
                                        }
                                    }

                                    RedirectIssue = RedirectionIssue.ValidRedirection;
                                    this.responseUri = normalRedirectUri;
                                    continue;
                                }

                                // Reached when Location cannot be resolved or has a scheme other
                                // than http or https.
                                RedirectIssue = RedirectionIssue.InvalidLocationValue;

                                return null;
                            }

                            RedirectIssue = RedirectionIssue.NoRedirection;

                            this.contentType = rsp.ContentType;

                            // By default only 200, 201 and 202 bodies are downloaded; other final
                            // statuses return null with StatusCode set.
                            if (!this.CrawlParams.DownloadNonOKContent && !IsOKLikeResponse(this.statusCode))
                            {
                                return null;
                            }

                            #region Content type validation
                            if (this.UseContentTypeFamily == ContentTypeFamily.PlainText)
                            {
                                if (IsContentTypeTxt(this.contentType))
                                {
                                    // do not continue;
                                }
                                else
                                {
                                    return null;
                                }
                            }
                            else if (this.UseContentTypeFamily == ContentTypeFamily.Xml)
                            {
                                // Xml and Image crawls also accept HTML responses.
                                if (IsContentTypeXml(this.contentType) || IsContentTypeHtml(this.contentType))
                                {
                                    // do not continue;
                                }
                                else
                                {
                                    return null;
                                }
                            }
                            else if (this.UseContentTypeFamily == ContentTypeFamily.Image)
                            {
                                if (IsContentTypeImg(this.contentType) || IsContentTypeHtml(this.contentType))
                                {
                                    // do not continue;
                                }
                                else
                                {
                                    return null;
                                }
                            }
                            else
                            {
                                if (!IsContentTypeHtml(this.contentType))
                                {
                                    return null;
                                }
                            }
                            #endregion

                            // TTFB = now - fetchingStartTime - HTTPConnectionEstabilishment Time
                            // HttpConnectionEstabilishment Time = connectionEstabilishmentEndTime - startFetchTime
                            var firstByteReceivedTime = timeProvider.GetNowTime();

                            // TTFB formal definition = Time elapsed between the browser sending the HTTP GET request, and the browser receiving the first byte of the HTTP response.
                            ttfb = firstByteReceivedTime.Subtract(fetchingStartTime);

                            // MaxKBSize is in kilobytes; the default 200 gives a limit of 204800
                            // bytes. A value of zero or less skips the read loop, so the result is
                            // empty and marked as truncated.
                            int maxDownloadSize = 1024 * this.MaxKBSize;
                            const int bufferSize = 32 * 1024; // 32 KB
                            var buffer = new Byte[bufferSize];

                            using (Stream s = rsp.GetResponseStream())
                            {
                                int totalBytesRead = 0;
                                bool eofReached = false;

                                using (MemoryStream ms = new MemoryStream())
                                {
                                    // copy the stream content locally with size limits
                                    try
                                    {
                                        // eofReached is set only when Read returns 0. A body that
                                        // is exactly the limit in size therefore stops at the
                                        // limit without seeing the end and is reported as
                                        // truncated.
                                        while (totalBytesRead < maxDownloadSize)
                                        {
                                            var bytesRead = s.Read(buffer, 0, buffer.Length);

                                            if (bytesRead <= 0)
                                            {
                                                eofReached = true;
                                                break;
                                            }
                                            else
                                            {
                                                // The last chunk is cut so the stored bytes never go
                                                // past the limit. For example, with 204800 allowed,
                                                // 196608 already read and 32768 just read, only 8192
                                                // are kept.
                                                if (totalBytesRead + bytesRead > maxDownloadSize)
                                                {
                                                    bytesRead = maxDownloadSize - totalBytesRead;
                                                }

                                                if (bytesRead > 0)
                                                {
                                                    totalBytesRead += bytesRead;
                                                    ms.Write(buffer, 0, bytesRead);
                                                }

                                                if (totalBytesRead >= maxDownloadSize)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    catch (InvalidDataException e)
                                    {
                                        // this exception is thrown when an exception occurred while decoding the response (e.g. AutomaticDecompression = DecompressionMethods.All)
                                        this.exception = e;
                                        statusCode = HttpStatusCode.Unused;
                                        return null;
                                    }

                                    this.BytesRead = totalBytesRead;

                                    this.Truncated = !eofReached;

                                    // response content length
                                    if (!this.Truncated)
                                    {
                                        this.ContentLength = totalBytesRead;
                                    }
                                    else
                                    {
                                        // When truncated, the length comes from the server's
                                        // Content-Length header, which is -1 when the header is
                                        // missing. With compression on, that header gives the
                                        // compressed size.
                                        this.ContentLength = rsp.ContentLength;
                                    }

                                    // This records whether the charset was actually sent, because
                                    // HttpWebResponse.CharacterSet reports ISO-8859-1 even when
                                    // the header gives none.
                                    this.CharsetInHeader = !string.IsNullOrEmpty(rsp.ContentType) && rsp.ContentType.IndexOf("charset", StringComparison.InvariantCultureIgnoreCase) != -1;

                                    var charset = rsp.CharacterSet;
                                    if (string.IsNullOrEmpty(charset))
                                    {
                                        Encoding = Encoding.UTF8;
                                        CharacterSet = "utf-8";
                                        // Default encoding is not ASCII for web-pages but ISO-8859-1 (Western European).
                                        // Source: http://stackoverflow.com/questions/5087847/detection-of-text-file-encoding-in-c-sharp
                                    }
                                    else if (charset == "ISO-8859-1" && !CharsetInHeader)
                                    {
                                        Encoding = Encoding.UTF8;
                                        CharacterSet = "utf-8";
                                        // http://www.w3.org/TR/html4/charset.html#h-5.2.2
                                        // Though HTTP specifies a default value of ISO-8859-1 for the "charset" parameter, 
                                        // authors should avoid relying on this value because some older user agents implement 
                                        // a different default. It is also possible that the default will change in future versions of HTTP. 
                                        // In these cases, where a character encoding hasn't been specified HTML user agents are not agreed 
                                        // unanimously as to what should be a default encoding (some user agents adhere to the HTTP specification 
                                        // while others may default to the user's locale, ISO-8859-1, windows-1252, etc.) Authors are encouraged to always specify the charset in an HTTP header. 
                                    }
                                    else
                                    {
                                        // Charset names that are unknown or badly formed fall back
                                        // to UTF-8, but CharacterSet keeps the raw name from the
                                        // server.
                                        try
                                        {
                                            Encoding = Encoding.GetEncoding(charset);
                                        }
                                        catch (Exception)
                                        {
                                            Encoding = Encoding.UTF8;
                                        }
                                    }

                                    // give back the pointer to the stream

                                    ms.Position = 0;

                                    var data = ms.ToArray();

                                    return data;
                                }
                            }
                        }
                    }
                    catch (ProtocolViolationException e)
                    {
                        this.exception = e;
                        // ignore this kind of exceptions because the status code is already set
                        return null;
                    }
                    catch (WebException e)
                    {
                        this.exception = e;
                        // ignore this kind of exceptions because the status code is already set
                        if (e.Response == null)
                        {
                            statusCode = GetNonCrawledItemStatus(e.Status);
                            return null;
                        }
                        else
                        {
                            this.statusCode = ((HttpWebResponse)e.Response).StatusCode;
                            hopsList.Add(this.statusCode);

                            return null;
                        }

                    }
                    catch (InvalidOperationException e)
                    {
                        this.exception = e;
                        return null;
                    }
                    catch (IOException e)
                    {
                        this.exception = e;
                        return null;
                    }
                } while (++hop <= this.MaxRedirects);

                // Reached only when the number of redirects passes MaxRedirects; RedirectIssue is
                // still ValidRedirection at that point.
                return null;
            }
            finally
            {
                // Runs on every exit path, including the early null returns, so FetchTime always
                // covers the whole attempt.
                var fetchingEndTime = timeProvider.GetNowTime(); // ending fetching moment

                this.fetchTime = fetchingEndTime.Subtract(fetchingStartTime);
            }
        }

        /// <summary>
        /// Returns the response even for HTTP error statuses so that redirect and status handling
        /// stays the same for them; all other WebExceptions propagate to the caller.
        /// </summary>
        private HttpWebResponse GetHttpWebResponse(HttpWebRequest request)
        {
            HttpWebResponse response;

            try
            {
                response = request.GetResponse() as HttpWebResponse;
            }
            catch (WebException ex)
            {
                if (ex.Response != null && ex.Status == WebExceptionStatus.ProtocolError)
                {
                    // the exception contains the response as well
                    response = (HttpWebResponse)ex.Response;
                }
                else
                {
                    throw; // rethrow, keeping the original stack trace
                }
            }

            return response;
        }

        // determine the status code for the response according to the thrown WebException 
        private HttpStatusCode GetNonCrawledItemStatus(WebExceptionStatus webExceptionStatus)
        {
            switch (webExceptionStatus)
            {
                case WebExceptionStatus.Success:
                    return (HttpStatusCode)(-10);
                case WebExceptionStatus.NameResolutionFailure:
                    return (HttpStatusCode)(-11);
                case WebExceptionStatus.ConnectFailure:
                    return (HttpStatusCode)(-12);
                case WebExceptionStatus.ReceiveFailure:
                    return (HttpStatusCode)(-13);
                case WebExceptionStatus.SendFailure:
                    return (HttpStatusCode)(-14);
                case WebExceptionStatus.PipelineFailure:
                    return (HttpStatusCode)(-15);
                case WebExceptionStatus.RequestCanceled:
                    return (HttpStatusCode)(-16);
                case WebExceptionStatus.ProtocolError:
                    return (HttpStatusCode)(-17);
                case WebExceptionStatus.ConnectionClosed:
                    return (HttpStatusCode)(-18);
                case WebExceptionStatus.TrustFailure:
                    return (HttpStatusCode)(-19);
                case WebExceptionStatus.SecureChannelFailure:
                    return (HttpStatusCode)(-20);
                case WebExceptionStatus.ServerProtocolViolation:
                    return (HttpStatusCode)(-21);
                case WebExceptionStatus.KeepAliveFailure:
                    return (HttpStatusCode)(-22);
                case WebExceptionStatus.Pending:
                    return (HttpStatusCode)(-23);
                case WebExceptionStatus.Timeout:
                    return (HttpStatusCode)(-24);
                case WebExceptionStatus.ProxyNameResolutionFailure:
                    return (HttpStatusCode)(-25);
                case WebExceptionStatus.UnknownError:
                    return (HttpStatusCode)(-26);
                case WebExceptionStatus.MessageLengthLimitExceeded:
                    return (HttpStatusCode)(-27);
                case WebExceptionStatus.CacheEntryNotFound:
                    return (HttpStatusCode)(-28);
                case WebExceptionStatus.RequestProhibitedByCachePolicy:
                    return (HttpStatusCode)(-29);
                case WebExceptionStatus.RequestProhibitedByProxy:
                    return (HttpStatusCode)(-30);
                default:
                    return HttpStatusCode.Unused;
            }
        }

        /// <summary>
        /// Lists headers as "Name: value" lines with no trailing newline; an empty collection gives
        /// an empty string.
        /// </summary>
        private static string GetHeaders(WebHeaderCollection headers)
        {
            if (headers == null) return null;

            var sb = new StringBuilder();
            for (int i = 0; i < headers.Count; i++)
            {
                sb.Append(headers.GetKey(i));
                sb.Append(": ");
                sb.Append(headers.Get(i));

                if (i != headers.Count - 1)
                {
                    sb.AppendLine();
                }
            }

            return sb.ToString();
        }

        public enum ContentTypeFamily { Html, PlainText, Xml, Image };

        public HttpFetcher(ITimeProvider timeProvider)
        {
            this.timeProvider = timeProvider;
            // The default limit is 200 KB. MaxRedirects starts at zero, so redirects are not
            // followed unless it is set.
            this.MaxKBSize = 200;
        }

        public CookieContainer Cookies { get; set; }
        
        public CredentialCache CredentialCache { get; set; }

        // request string
        /// <summary>
        /// Gets or sets the referrer URI. The request from this URI needed by some redirections (mostly used in HTTP to HTTPS redirections).
        /// </summary>
        /// <value>The referrer URI.</value>
        public Uri Referrer { get; set; }

        public int MaxRedirects { get; set; }

        public int MaxKBSize { get; set; }

        public ContentTypeFamily UseContentTypeFamily { get; set; }

        public bool UseCompression { get; set; }

        public bool MultiSubDomainCrawling { get; set; }

        public BotIdentifier BotIdentifier { get; set; }

        public RedirectionIssue RedirectIssue { get; private set; }
        public RobotsTxtBag ItsRobotsTxtBag { get; set; }
        /// <summary>
        /// Gets a value indicating whether the page is truncated on MaxKBSize limit.
        /// </summary>
        /// <value><c>true</c> if the page is truncated; otherwise, <c>false</c>.</value>
        public bool Truncated { get; private set; }

        /// <summary>
        /// Gets the length of the content. 
        /// With HTTP compress enabled, this is the decompressed size.
        /// In case of a truncated download, the length is the one reported by the response.
        /// </summary>
        /// <value>The size of the page.</value>
        public Int64 ContentLength { get; private set; }

        /// <summary>
        /// Gets the total bytes read from response stream.
        /// </summary>
        /// <value>The total bytes read from response stream.</value>
        public Int64 BytesRead { get; private set; }

        public string[] ParamsToSkip { get; set; }

        /// <summary>
        /// Gets or sets the accept language.
        /// s. http://www.w3.org/International/questions/qa-lang-priorities
        /// </summary>
        /// <value>The language sent with the request (e.g. "en-us,en;q=0.7").</value>
        public string AcceptLanguage { get; set; }

        /// <summary>
        /// Represents the HTTP response character encoding.
        /// </summary>
        /// <value>The character encoding of the HTTP response.</value>
        public Encoding Encoding { get; private set; }

        /// <summary>
        /// Gets or sets the crawl params for the current site crawl instance.
        /// </summary>
        /// <value>The crawl params.</value>
        public CrawlingSessionParameters CrawlParams { get; set; }

        public bool CharsetInHeader { get; private set; }

        #region From HttpProcessor

        private static void DecorateRequest(HttpWebRequest req, CookieContainer cookies, Uri referrer, BotIdentifier botIdentifier, ContentTypeFamily contentTypeFamily, bool useCompression, string acceptLanguage)
        {
            // Automatic redirects are turned off so each hop can be checked for domain, robots and
            // visited state and recorded in HopsList.
            req.AllowAutoRedirect = false;
            req.CookieContainer = cookies;
            req.UserAgent = botIdentifier.BotAgent;

            if (!string.IsNullOrEmpty(botIdentifier.BotFrom))
            {
                req.Headers["From"] = botIdentifier.BotFrom;
            }

            if (referrer != null)
            {
                req.Referer = GetReferrerString(referrer);
            }

            req.Timeout = 60000;
            req.KeepAlive = true;

            if (contentTypeFamily == ContentTypeFamily.PlainText)
            {
                req.Accept = string.Join(", ", acceptableTxtContentTypes);
            }
            else if (contentTypeFamily == ContentTypeFamily.Xml)
            {
                req.Accept = string.Join(", ", acceptableXmlContentTypes);
            }
            else if (contentTypeFamily == ContentTypeFamily.Image)
            {
                req.Accept = string.Join(", ", acceptableImgContentTypes);
            }
            else
            {
                req.Accept = string.Join(", ", acceptableHtmlContentTypes);
            }

            req.Method = "GET";

            if (useCompression)
            {
                // GZip and Deflate are decompressed automatically, so the size limit applies to
                // the decompressed bytes.
                req.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            }

            if (!String.IsNullOrEmpty(acceptLanguage))
            {
                req.Headers["Accept-Language"] = acceptLanguage;
            }
        }

        #region Help methods
        public static string GetReferrerString(Uri referrer)
        {
            Uri safeReferrer = referrer;

            // avoid Uri.Fragment property automatic escaping (of std#!uri for example)
            if (referrer.Fragment.StartsWith("#!", StringComparison.InvariantCulture))
            {
                safeReferrer = referrer.GetUglyCrawlableAjaxUri();
            }

            // DnsSafeHost gives the ASCII host and PathAndQuery leaves out the fragment, so the
            // Referer header never carries Unicode or a "#" part.
            var asciiOnlyHostname = String.Format(CultureInfo.InvariantCulture, safeUriMask,
                safeReferrer.Scheme, safeReferrer.IsDefaultPort ? safeReferrer.DnsSafeHost : safeReferrer.DnsSafeHost + ":" + safeReferrer.Port.ToString(CultureInfo.InvariantCulture), safeReferrer.PathAndQuery);

            return asciiOnlyHostname;
        }

        /// <summary>
        /// Determines whether the response content type is HTML.
        /// </summary>
        /// <param name="contentType">Type of the content.</param>
        /// <returns><c>true</c> if the response content type is HTML; otherwise, <c>false</c>.</returns>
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
        /// Each ';' part is compared whole and without regard to case, so "text/html;
        /// charset=utf-8" matches through its first part. A part with spaces around it, such as "
        /// text/html", would not match.
        /// </summary>
        private static bool IsContentTypeAcceptable(string contentType, string[] acceptableContentTypes)
        {
            if (string.IsNullOrEmpty(contentType))
            {
                return false;
            }

            // examples:
            //   text/html; charset=utf-8
            //   application/xhtml+xml

            var contentTypeParts = contentType.Split(new[]{';'}, StringSplitOptions.RemoveEmptyEntries);

            foreach (var type in contentTypeParts)
            {
                if (Array.Exists(acceptableContentTypes, p => String.Compare(p, type, StringComparison.InvariantCultureIgnoreCase) == 0))
                {
                    return true;
                }
            }

            return false;
        }

        // Redirect (permanent or temporary) status codes
        public static bool IsRedirect(HttpStatusCode statusCode)
        {
            // The enum has pairs of names for the same value, so this covers 300, 301, 302, 303
            // and 307; 308 is not included.
            return statusCode == HttpStatusCode.MultipleChoices
                || statusCode == HttpStatusCode.Ambiguous
                || statusCode == HttpStatusCode.MovedPermanently
                || statusCode == HttpStatusCode.Moved
                || statusCode == HttpStatusCode.Found
                || statusCode == HttpStatusCode.Redirect
                || statusCode == HttpStatusCode.SeeOther
                || statusCode == HttpStatusCode.RedirectMethod
                || statusCode == HttpStatusCode.TemporaryRedirect
                || statusCode == HttpStatusCode.RedirectKeepVerb;
        }

        // non-cacheable redirects status codes
        public static bool IsNonCacheableRedirect(HttpStatusCode statusCode)
        {
            int nStatusCode = (int)statusCode;
            return nStatusCode == 302 || nStatusCode == 303 || nStatusCode == 307;
        }

        // OK, Created and Accepted status codes
        public static bool IsOKLikeResponse(HttpStatusCode statusCode)
        {
            return statusCode == HttpStatusCode.OK
                || statusCode == HttpStatusCode.Created 
                || statusCode == HttpStatusCode.Accepted;
        }

        // NotFound and Gone status codes
        public static bool IsNotFoundResponse(HttpStatusCode statusCode)
        {
            return statusCode == HttpStatusCode.NotFound || statusCode == HttpStatusCode.Gone;
        }

        public static bool Is2xxResponse(HttpStatusCode statusCode)
        {
            int nStatusCode = (int)statusCode;
            return 200 <= nStatusCode && nStatusCode < 300;
        }

        public static bool Is3xxResponse(HttpStatusCode statusCode)
        {
            int nStatusCode = (int)statusCode;
            return 300 <= nStatusCode && nStatusCode < 400;
        }

        public static bool Is4xxResponse(HttpStatusCode statusCode)
        {
            int nStatusCode = (int)statusCode;
            return 400 <= nStatusCode && nStatusCode < 500;
        }

        public static bool Is5xxResponse(HttpStatusCode statusCode)
        {
            int nStatusCode = (int)statusCode;
            return 500 <= nStatusCode && nStatusCode < 600;
        }
        public event EventHandler<RedirectEventArgs> Redirected;
        public void OnRedirected(RedirectEventArgs e)
        {
            EventHandler<RedirectEventArgs> redirected = Redirected;
            if (redirected != null)
            {
                redirected(this, e);
            }
        }
        public event EventHandler CompressionNotAccepted;
        public void OnCompressionNotAccepted(EventArgs e)
        {
            EventHandler compressionNotAccepted = CompressionNotAccepted;
            if (compressionNotAccepted != null)
            {
                compressionNotAccepted(this, e);
            }
        }
        #endregion
        #endregion
    }
}
