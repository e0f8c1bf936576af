/*
 * Downloads one URL through a configured HttpFetcher, copies the response details onto itself and,
 * when the content is usable, decodes it into an HtmlDocument with the best-supported charset. The
 * constructor moves crawl-session settings onto the fetcher and relays the fetcher's redirect and
 * compression events with this object as sender. VisitedUrls and ItsRobotsTxtBag must be set
 * before Load, which hands them to the fetcher just before the request. ComputeCharset is static
 * so that any IComputedCharsetHolder can reuse the same BOM, then header, then meta order.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Collections.Generic;
using HtmlAgilityPack;
using BrameVel.Spider.DB;

namespace BrameVel.Spider
{
    public class PageFetcher : IPageFetcher, IComputedCharsetHolder
    {
        byte[] content;
        public byte[] Content
        {
            get { return content; }
        }

        public HtmlAgilityPack.HtmlDocument HtmlDom { get; set; }

        /// <summary>
        /// Unused marks "not fetched yet" until Load copies the fetcher's status.
        /// </summary>
        HttpStatusCode statusCode = HttpStatusCode.Unused;
        public HttpStatusCode StatusCode
        {
            get { return statusCode; }
        }

        Exception exception;
        public Exception Exception
        {
            get { return exception; }
        }

        string contentType;
        public string ContentType
        {
            get { return contentType; }
        }

        public string CharacterSetBom { get; set; }
        public string CharacterSetHttp { get; set; }
        public string CharacterSetMeta { get; set; }
        public string CharacterSet { get; set; }
        
        public string Headers {  get;  set; }


        Uri responseUri;
        public Uri ResponseUri
        {
            get { return responseUri; }
        }

        TimeSpan fetchTime;
        public TimeSpan FetchTime
        {
            get { return fetchTime; }
        }

        DateTime fetchDate;
        public DateTime FetchDate
        {
            get { return fetchDate; }
        }

        TimeSpan ttfb;
        public System.TimeSpan TTFB
        {
            get { return ttfb; }
        }

        List<HttpStatusCode> hopsList;
        public List<HttpStatusCode> HopsList
        {
            get { return hopsList; }
        }

        public System.Collections.Concurrent.ConcurrentDictionary<string, string> VisitedUrls { get; set; }
        HttpFetcher httpFetcher;
        public CrawlingSessionParameters CrawlParams { get; set; }
        public RedirectionIssue RedirectIssue { get; private set; }
        public RobotsTxtBag ItsRobotsTxtBag { get; set; }
        public bool Truncated { get; set; }
        public long ContentLength { get; set; }
        public long BytesRead { get; set; }
        /// <summary>
        /// All fetch limits, credentials and language come from crawlParams. cookies and referrer
        /// are applied per fetcher, so pages built with the same container share cookie state.
        /// </summary>
        public PageFetcher(CookieContainer cookies, Uri referrer, bool multiSubDomainCrawling, bool useCompression,
            CrawlingSessionParameters crawlParams, string[] paramsToSkip)
        {
            this.CrawlParams = crawlParams;
            this.httpFetcher = IocContainer.GetHttpFetcher(crawlParams.BotIdentifier, paramsToSkip);
            this.httpFetcher.Cookies = cookies;
            this.httpFetcher.CredentialCache = crawlParams.CredentialCache;
            this.httpFetcher.Referrer = referrer;
            this.httpFetcher.MaxRedirects = crawlParams.MaximumNumberOfRedirectsToFollow;
            this.httpFetcher.MaxKBSize = crawlParams.MaximumDownloadSizePerUrl;
            this.httpFetcher.MultiSubDomainCrawling = multiSubDomainCrawling;
            this.httpFetcher.UseCompression = useCompression;
            this.httpFetcher.AcceptLanguage = crawlParams.AcceptLanguage;
            this.httpFetcher.CrawlParams = crawlParams;

            // Removing before adding keeps a handler from being attached twice to the same fetcher
            // instance, which would raise each relayed event twice.
            this.httpFetcher.Redirected -= new EventHandler<RedirectEventArgs>(httpFetcher_Redirected);
            this.httpFetcher.Redirected += new EventHandler<RedirectEventArgs>(httpFetcher_Redirected);
            this.httpFetcher.CompressionNotAccepted -= new EventHandler(httpFetcher_CompressionNotAccepted);
            this.httpFetcher.CompressionNotAccepted += new EventHandler(httpFetcher_CompressionNotAccepted);
        }

        public void Load(Uri pageUri)
        {
            // Pushed on every Load rather than in the constructor, because these properties can be
            // assigned or replaced after construction.
            this.httpFetcher.VisitedUrls = this.VisitedUrls;
            this.httpFetcher.ItsRobotsTxtBag = this.ItsRobotsTxtBag;

            byte[] contentBytes = this.httpFetcher.GetUrlContent(pageUri);
            this.content = contentBytes;
            this.statusCode = this.httpFetcher.StatusCode;
            this.exception = this.httpFetcher.Exception;
            this.contentType = httpFetcher.ContentType;
            this.CharacterSet = httpFetcher.CharacterSet;
            this.Headers = this.httpFetcher.Headers;
            this.responseUri = this.httpFetcher.ResponseUri;
            this.fetchTime = this.httpFetcher.FetchTime;
            this.fetchDate = this.httpFetcher.FetchDate;
            this.ttfb = this.httpFetcher.TTFB;
            this.hopsList = this.httpFetcher.HopsList;
            this.RedirectIssue = this.httpFetcher.RedirectIssue;
            this.ContentLength = this.httpFetcher.ContentLength;
            this.Truncated = this.httpFetcher.Truncated;
            this.BytesRead = this.httpFetcher.BytesRead;

            // HtmlDom and the BOM/meta charset fields are filled only here. For a non-OK response
            // with DownloadNonOKContent off, or for null content, they keep their previous values,
            // while CharacterSet keeps the fetcher's value set above.
            if (CrawlParams.DownloadNonOKContent || HttpFetcher.IsOKLikeResponse(this.statusCode))
            {
                if (contentBytes != null)
                {
                    IHttpCharsetHolder csHolder = httpFetcher;
                    ComputeCharset(this, csHolder);
                }
            }
        }

        /// <summary>
        /// Picks the charset in this order: BOM, then the HTTP-derived charset, then the meta
        /// charset. The meta charset is used only when the header gave no charset and there is no
        /// BOM. page.Content must not be null, since MemoryStream rejects a null buffer. The chosen
        /// document is stored in page.HtmlDom.
        /// </summary>
        public static void ComputeCharset(IComputedCharsetHolder page, IHttpCharsetHolder csHolder)
        {
            byte[] contentBytes = page.Content;
            Encoding currentEncoding = csHolder.Encoding;
            page.CharacterSetBom = null;
            Encoding bomEncoding = EncodingHelper.GetEncodingFromBom(contentBytes);
            if (bomEncoding != null)
            {
                currentEncoding = bomEncoding;
                page.CharacterSetBom = bomEncoding.WebName;
                page.CharacterSet = bomEncoding.WebName;
            }
            else
            {
                page.CharacterSet = csHolder.CharacterSet;
            }
            // A first parse is always needed, because the meta charset can only be read from a
            // DOM; it uses the BOM or the HTTP encoding.
            var htmlDoc = new HtmlDocument();
            using (MemoryStream stream = new MemoryStream(contentBytes))
            {
                htmlDoc.Load(stream, currentEncoding);
            }

            // Holds the fetcher's charset for now; it is cleared below when the header did not
            // actually carry one.
            page.CharacterSetHttp = csHolder.CharacterSet;
            page.CharacterSetMeta = PageData.GetMetaCharsetValue(htmlDoc);

            if (!csHolder.CharsetInHeader)
            {
                page.CharacterSetHttp = null;
                // Example: no BOM, no charset in the header, fetcher charset "iso-8859-1", meta
                // "UTF-8". The case-insensitive compare differs, so the bytes are parsed again as
                // UTF-8 and CharacterSet becomes "UTF-8". When the meta names the same charset, no
                // second parse is done.
                if (bomEncoding == null
                    && !string.IsNullOrEmpty(page.CharacterSetMeta)
                    && string.Compare(page.CharacterSetMeta, csHolder.CharacterSet, StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    // An unknown meta charset name makes GetEncodingFromCharsetName throw; the
                    // empty catch keeps the first parse and the charset already chosen.
                    try
                    {
                        Encoding metaCharsetEncoding = PageData.GetEncodingFromCharsetName(page.CharacterSetMeta);
                        htmlDoc = new HtmlDocument();
                        using (MemoryStream stream = new MemoryStream(contentBytes))
                        {
                            htmlDoc.Load(stream, metaCharsetEncoding);
                        }
                        page.CharacterSet = page.CharacterSetMeta;
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            page.HtmlDom = htmlDoc;
        }

        void httpFetcher_Redirected(object sender, RedirectEventArgs e)
        {
            OnRedirected(e);
        }

        public event EventHandler<RedirectEventArgs> Redirected;
        public void OnRedirected(RedirectEventArgs e)
        {
            // Copies the delegate to a local so that the null check and the invocation use the
            // same subscriber list.
            EventHandler<RedirectEventArgs> handler = Redirected;
            if (handler != null)
                handler(this, e);
        }

        void httpFetcher_CompressionNotAccepted(object sender, EventArgs e)
        {
            OnCompressionNotAccepted(e);
        }

        public event EventHandler CompressionNotAccepted;
        public void OnCompressionNotAccepted(EventArgs e)
        {
            EventHandler handler = CompressionNotAccepted;
            if (handler != null)
                handler(this, e);
        }
    }
}
