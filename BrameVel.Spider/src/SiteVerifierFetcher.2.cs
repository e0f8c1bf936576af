/*
 * Fetches a single XML resource without following redirects and decodes it to a string. The
 * charset comes from the byte-order mark when present, otherwise from the fetcher's HTTP-derived
 * encoding. The response metadata is then exposed through read-only-outside-assembly properties.
 */
using System;
using System.Net;
using HtmlAgilityPack;
using System.Text;
using BrameVel.Spider.DB;

namespace BrameVel.Spider
{
    public class SiteVerifierFetcher
    {
        public HttpStatusCode StatusCode { get; internal set; }
        public string Location { get; internal set; }
        Exception exception;
        public string ContentType { get; internal set; }
        public string CharacterSet { get; internal set; }
        public string Headers { get; internal set; }
        public TimeSpan FetchTime { get; internal set; }
        public DateTime FetchDate { get; internal set; }
        public TimeSpan TTFB { get; internal set; }
        public bool Truncated { get; internal set; }
        public long ContentLength { get; internal set; }
        public string XmlContent { get; internal set; }


        /// <summary>
        /// Builds a one-off session with the Pigafetta bot identity and the given proxy, and an
        /// empty list of parameters to skip. With MaxRedirects at 0 a redirect is returned as is;
        /// its target stays readable through Location.
        /// </summary>
        public void GetUrlContent(Uri siteVerifierUri, CredentialCache credentialCache, IWebProxy proxy)
        {
            CrawlingSessionParameters crawlParams = new CrawlingSessionParameters
            {
                BotIdentifier = BotIdentifier.Pigafetta,
                Proxy = proxy
            };

            HttpFetcher httpFetcher = IocContainer.GetHttpFetcher(crawlParams.BotIdentifier, new string[0]);
            httpFetcher.MaxRedirects = 0;
            httpFetcher.UseContentTypeFamily = HttpFetcher.ContentTypeFamily.Xml;
            httpFetcher.CredentialCache = credentialCache;
            
            httpFetcher.CrawlParams = crawlParams;
            byte[] result = httpFetcher.GetUrlContent(siteVerifierUri);

            Encoding bomEnc = EncodingHelper.GetEncodingFromBom(result);
            // The BOM wins over the header so that the decoded text and the reported CharacterSet
            // below agree, for example a UTF-8 BOM under a header declaring another charset.
            Encoding enc = bomEnc != default(Encoding) ? bomEnc : httpFetcher.Encoding;
            var xmlContent = EncodingHelper.StringFromBytesBomSafe(result, enc);

            this.StatusCode = httpFetcher.StatusCode;
            this.Location = httpFetcher.Location;
            this.exception = httpFetcher.Exception;
            this.ContentType = httpFetcher.ContentType;
            this.FetchTime = httpFetcher.FetchTime;
            this.FetchDate = httpFetcher.FetchDate;
            this.TTFB = httpFetcher.TTFB;
            this.ContentLength = httpFetcher.ContentLength;
            this.Truncated = httpFetcher.Truncated;
            this.CharacterSet = bomEnc != default(Encoding) ? bomEnc.WebName : httpFetcher.CharacterSet;
            this.Headers = httpFetcher.Headers;

            this.XmlContent = xmlContent;
        }
    }
}
