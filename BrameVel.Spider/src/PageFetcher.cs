/*
 * Downloads one URL through an HttpFetcher configured from the crawl session, keeps a snapshot of
 * the response and builds the HtmlDocument with the best-supported encoding. The constructor
 * copies session limits onto the fetcher and relays its redirect, non-crawlable and compression
 * events with this object as sender. Before each fetch, Load gives the fetcher the shared visited,
 * visiting and queued collections and the robots data, so those properties must be set before
 * calling Load. ComputeCharset picks the encoding from the byte-order mark, the HTTP header and
 * the meta tag, and it can fill any IComputedCharsetHolder.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using HtmlAgilityPack;
using System.IO;
using System.Collections.Concurrent;

namespace BrameVel.Spider
{
    public class PageFetcher : IPageFetcher, IComputedCharsetHolder
    {
        private byte[] content;
        /// <summary>
        /// Reads Unused until the first Load completes.
        /// </summary>
        private HttpStatusCode statusCode = HttpStatusCode.Unused;
        private Exception exception;
        private string contentType;

        private Uri responseUri;

        private TimeSpan fetchTime;
        private DateTime fetchDate;
        private TimeSpan ttfb;

        private List<HttpStatusCode> hopsList;

        private HttpFetcher httpFetcher;

        public CrawlingSessionParameters CrawlParams { get; set; }

        public HttpFetcher.ContentTypeFamily UseContentTypeFamily { get => httpFetcher.UseContentTypeFamily; set => httpFetcher.UseContentTypeFamily = value; }

        public byte[] Content { get => content; }
        public HtmlDocument HtmlDom { get; set; }

        public HttpStatusCode StatusCode { get => statusCode; }
        public Exception Exception { get => exception; }

        public string ContentType
        {
            get => contentType;
        }

        public String CharacterSetBom { get; set; }

        public String CharacterSetHttp { get; set; }

        public String CharacterSetMeta { get; set; }

        public String CharacterSet { get; set; }

        public String Headers { get; set; }

        public Uri ResponseUri { get => responseUri; }

        public TimeSpan FetchTime { get => fetchTime; }

        public DateTime FetchDate { get => fetchDate; }

        public TimeSpan TTFB { get => ttfb; }

        public List<HttpStatusCode> HopsList { get => hopsList; }

        public ConcurrentDictionary<string, string> VisitedUrls { get; set; }

        public ConcurrentDictionary<string, string> VisitingUrls { get; set; }

        public DataStructures.QueueFastContains QueuedUrls { get; set; }

        public RedirectionIssue RedirectIssue { get; private set; }

        public RobotsTxtBag ItsRobotsTxtBag { get; set; }

        public bool Truncated { get; set; }

        public long ContentLength { get; set; }

        public long BytesRead { get; set; }

        public PageFetcher(CookieContainer cookies, Uri referrer, bool multiSubDomainCrawling, bool useCompression, CrawlingSessionParameters crawlParams, string[] paramsToSkip)
        {
            CrawlParams = crawlParams;

            httpFetcher = IocContainer.GetHttpFetcher(crawlParams.BotIdentifier, paramsToSkip);

            httpFetcher.Cookies = cookies;
            httpFetcher.CredentialCache = crawlParams.CredentialCache;
            httpFetcher.Referrer = referrer;
            httpFetcher.MaxRedirects = crawlParams.MaximumNumberOfRedirectsToFollow;
            httpFetcher.MaxKBSize = crawlParams.MaximumDownloadSizePerUrl;
            httpFetcher.MultiSubDomainCrawling = multiSubDomainCrawling;
            httpFetcher.UseCompression = useCompression;
            httpFetcher.AcceptLanguage = crawlParams.AcceptLanguage;
            httpFetcher.CrawlParams = crawlParams;
            // Removing each handler before adding it keeps it attached at most once, even if this
            // fetcher instance already carries it.
            httpFetcher.Redirected -= httpFetcher_Redirected;
            httpFetcher.Redirected += httpFetcher_Redirected;
            httpFetcher.NonCrawlableItem -= HttpFetcher_NonCrawlableItem;
            httpFetcher.NonCrawlableItem += HttpFetcher_NonCrawlableItem;
            httpFetcher.CompressionNotAccepted -= httpFetcher_CompressionNotAccepted;
            httpFetcher.CompressionNotAccepted += httpFetcher_CompressionNotAccepted;
        }

        public void Load(Uri pageUri)
        {
            // Utilizzata da HttpFetcher per inserire gli Status Code nella Visited.
            httpFetcher.VisitedUrls = VisitedUrls;
            httpFetcher.VisitingUrls = VisitingUrls;
            httpFetcher.QueuedUrls = QueuedUrls;
            httpFetcher.ItsRobotsTxtBag = ItsRobotsTxtBag;

            // The result properties are copied from the fetcher only after this call returns, so
            // during a fetch they still show the previous page.
            byte[] localContent = httpFetcher.GetUrlContent(pageUri);

            content = localContent;
            statusCode = httpFetcher.StatusCode;
            exception = httpFetcher.Exception;
            contentType = httpFetcher.ContentType;
            CharacterSet = httpFetcher.CharacterSet;
            Headers = httpFetcher.Headers;
            responseUri = httpFetcher.ResponseUri;
            fetchTime = httpFetcher.FetchTime;
            fetchDate = httpFetcher.FetchDate;
            ttfb = httpFetcher.TTFB;
            hopsList = httpFetcher.HopsList;
            RedirectIssue = httpFetcher.RedirectIssue;
            ContentLength = httpFetcher.ContentLength;
            Truncated = httpFetcher.Truncated;
            BytesRead = httpFetcher.BytesRead;

            // Decoding and parsing happen only when there is content and either the status is
            // OK-like or the session asks for non-OK content. Otherwise HtmlDom keeps whatever it
            // held before.
            if ((CrawlParams.DownloadNonOKContent ||  HttpFetcher.IsOKLikeResponse(statusCode)) && localContent != null)
            {
                IHttpCharsetHolder charsetHolder = httpFetcher;
                ComputeCharset(this, charsetHolder);
            }
        }

        /// <summary>
        /// Precedence runs from byte-order mark, to meta charset when the header declares none, to
        /// the fetcher's HTTP charset. The document is parsed with the first choice and re-parsed
        /// only if the meta charset wins.
        /// </summary>
        public static void ComputeCharset(IComputedCharsetHolder page, IHttpCharsetHolder csHolder)
        {
            byte[] bytes = page.Content;
            Encoding encoding = csHolder.Encoding;
            page.CharacterSetBom = null;

            // A byte-order mark overrides every declaration: its encoding is used for parsing and
            // reported as both CharacterSetBom and CharacterSet.
            Encoding bomEncoding = DB.EncodingHelper.GetEncodingFromBom(bytes);
            if (bomEncoding != null)
            {
                encoding = bomEncoding;
                page.CharacterSetBom = bomEncoding.WebName;
                page.CharacterSet = bomEncoding.WebName;
            }
            else
            {
                page.CharacterSet = csHolder.CharacterSet;
            }

            HtmlDocument html = new HtmlDocument();
            using (MemoryStream ms = new MemoryStream(bytes))
            {
                html.Load(ms, encoding);
            }

            page.CharacterSetHttp = csHolder.CharacterSet;

            // The meta charset is read from the document decoded with the first-choice encoding.
            page.CharacterSetMeta = PageData.GetMetaCharsetValue(html);

            // When the header carries no charset, CharacterSetHttp is cleared so it shows only a
            // declared value, and a meta charset may replace the fetcher's. Example: no BOM,
            // fetcher charset "iso-8859-1", meta "utf-8" gives a re-parse and CharacterSet
            // "utf-8". A meta "UTF-8" against "utf-8" compares equal, so no re-parse happens.
            if (!csHolder.CharsetInHeader)
            {
                page.CharacterSetHttp = null;

                if (bomEncoding == null && !string.IsNullOrEmpty(page.CharacterSetMeta)
                    && string.Compare(page.CharacterSetMeta, csHolder.CharacterSet, StringComparison.InvariantCultureIgnoreCase) != 0) // Qualcosa tipo UTF-8 vs utf8...
                {
                    // If the meta names an unknown encoding, GetEncoding throws and the empty
                    // catch keeps the first parse and charset.
                    try
                    {
                        Encoding metaEnc = PageData.GetEncodingFromCharsetName(page.CharacterSetMeta);
                        html = new HtmlDocument();
                        using (MemoryStream ms = new MemoryStream(bytes))
                            html.Load(ms, metaEnc);
                        page.CharacterSet = page.CharacterSetMeta;
                    }
                    catch (Exception) { }
                }
            }

            page.HtmlDom = html;
        }


        private void httpFetcher_Redirected(object sender, RedirectEventArgs e)
        {
            OnRedirected(e);
        }

        public event EventHandler<RedirectEventArgs> Redirected;
        /// <summary>
        /// The handler is copied to a local and invoked with ?., so the call is skipped when no one
        /// is subscribed and an unsubscribe during the call cannot cause a null dereference.
        /// </summary>
        public void OnRedirected(RedirectEventArgs e)
        {
            EventHandler<RedirectEventArgs> handler = Redirected;
            handler?.Invoke(this, e);
        }

        private void HttpFetcher_NonCrawlableItem(object sender, NonCrawlableItemEventArgs e)
        {
            OnNonCrawlableItem(e);
        }

        public event EventHandler<NonCrawlableItemEventArgs> NonCrawlableItem;
        public void OnNonCrawlableItem(NonCrawlableItemEventArgs e)
        {
            EventHandler<NonCrawlableItemEventArgs> handler = NonCrawlableItem;
            handler?.Invoke(this, e);
        }

        private void httpFetcher_CompressionNotAccepted(object sender, EventArgs e)
        {
            OnCompressionNotAccepted(e);
        }

        public event EventHandler CompressionNotAccepted;
        public void OnCompressionNotAccepted(EventArgs e)
        {
            EventHandler handler = CompressionNotAccepted;
            handler?.Invoke(this, e);
        }
    }
}
