/*
 * Fetches a site verification XML file with a new HttpFetcher limited to XML content and zero
 * redirects, then turns the bytes into a string. A byte-order mark sets the encoding when present;
 * otherwise the fetcher's HTTP-derived Encoding is used. The response details are copied to the
 * properties only after the fetch, so they are meaningful only once GetUrlContent returns.
 */
using System;
using System.Net;
using System.Text;
using BrameVel.Spider.DB;

namespace BrameVel.Spider
{
    public class SiteVerifierFetcher
    {
        private Exception exception;

        public HttpStatusCode StatusCode { get; internal set; }
        public String Location { get; internal set; }
        public String ContentType { get; internal set; }
        public String CharacterSet { get; internal set; }
        public String Headers { get; internal set; }
        public TimeSpan FetchTime { get; internal set; }
        public DateTime FetchDate { get; internal set; }
        public TimeSpan TTFB { get; internal set; }
        public Boolean Truncated { get; internal set; }
        public Int64 ContentLength { get; internal set; }
        public String XmlContent { get; internal set; }

        public void GetUrlContent(Uri siteVerifierUri, CredentialCache credentialCache, IWebProxy proxy)
        {
            // The session carries only bot identity and proxy, so no cookies, referrer or crawl
            // collections are shared with a running crawl.
            CrawlingSessionParameters crawlParams = new CrawlingSessionParameters() {
                BotIdentifier = BotIdentifier.Pigafetta,
                Proxy = proxy };

            HttpFetcher httpFetcher = IocContainer.GetHttpFetcher(crawlParams.BotIdentifier, new string[] { });

            httpFetcher.MaxRedirects = 0;
            httpFetcher.UseContentTypeFamily = HttpFetcher.ContentTypeFamily.Xml;
            httpFetcher.CredentialCache = credentialCache;
            httpFetcher.CrawlParams = crawlParams;

            byte[] content = httpFetcher.GetUrlContent(siteVerifierUri);

            Encoding encoding = EncodingHelper.GetEncodingFromBom(content);
            Encoding enc = encoding != null ? encoding : httpFetcher.Encoding;
            string xmlContent = EncodingHelper.StringFromBytesBomSafe(content, enc);

            StatusCode = httpFetcher.StatusCode;
            Location = httpFetcher.Location;
            exception = httpFetcher.Exception;
            ContentType = httpFetcher.ContentType;
            FetchTime = httpFetcher.FetchTime;
            FetchDate = httpFetcher.FetchDate;
            TTFB = httpFetcher.TTFB;
            ContentLength = httpFetcher.ContentLength;
            Truncated = httpFetcher.Truncated;
            // This reports the same choice made for decoding: the byte-order mark's WebName when a
            // mark was found, otherwise the fetcher's charset.
            CharacterSet = encoding != null ? encoding.WebName : httpFetcher.CharacterSet;
            Headers = httpFetcher.Headers;
            XmlContent = xmlContent;
        }
    }
}
