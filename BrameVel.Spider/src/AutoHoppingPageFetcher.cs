/*
 * Fetches a page with HtmlAgilityPack's HtmlWeb and exposes the parsed DOM, its HTML text, the
 * HTTP status and the response URI through the IPageFetcher members. Load fills all four from one
 * HtmlWeb call, so their getters return null or Unused until Load has run. Fetch time, fetch date,
 * exception status and hop list return fixed values, and this class never sets its other
 * auto-properties or raises its events.
 */
using System;
using System.Collections.Generic;
using HtmlAgilityPack;
using System.Net;


namespace BrameVel.Spider
{
    /// <summary>
    /// An IPageFetcher whose HTML DOM loader does automatic redirection.
    /// </summary>
    public class AutoHoppingPageFetcher : IPageFetcher
    {
        private string htmlContent = null;
        private HtmlDocument htmlDom = null;

        /// <summary>
        /// Unused marks that no load has happened yet; Load overwrites it with the status HtmlWeb
        /// reports.
        /// </summary>
        private HttpStatusCode statusCode = HttpStatusCode.Unused;
        private string contentType;

        public void Load(Uri pageUri)
        {
            HtmlWeb web = new HtmlWeb();

            this.htmlDom = web.Load(pageUri.ToString());
            // The text is read back from the parsed document node, not from the response stream.
            this.htmlContent = this.htmlDom.DocumentNode.OuterHtml;
            this.statusCode = web.StatusCode;
            // Taken from HtmlWeb after the request, so it can differ from pageUri when the request
            // was redirected.
            this.responseUri = web.ResponseUri;

            // A constant assigned on every load, not read from the response headers.
            this.contentType = "text/html, text/plain";            
        }

        public string HtmlContent
        {
            get
            {
                return htmlContent;
            }
        }

        public HtmlDocument HtmlDom
        {
            get 
            {
                return htmlDom;
            }
        }

        public HttpStatusCode StatusCode
        {
            get 
            {
                return statusCode;
            }
        }

        /// <summary>
        /// Always Success, because Load catches nothing and a failed fetch leaves Load with an
        /// exception.
        /// </summary>
        public WebExceptionStatus ExceptionStatus
        {
            get 
            {
                return WebExceptionStatus.Success;
            }
        }

        public Exception Exception
        {
            get; set;            
        }

        public string ContentType
        {
            get
            {
                return contentType;
            }
        }

        public string CharacterSet
        {
            get; set;            
        }

        public string Headers
        {
            get; set;
        }


        private Uri responseUri = null;

        public Uri ResponseUri
        {
            get { return this.responseUri; }
        }

        public TimeSpan FetchTime
        {
            get
            {
                return TimeSpan.Zero;
            }
        }

        public DateTime FetchDate
        {
            get
            {
                // A fixed Unix epoch, not the time of the fetch.
                DateTime d = new DateTime(1970, 01, 01); 
                return d;
            }
        }

        public List<HttpStatusCode> HopsList
        {
            get 
            {
                // Callers must check for null before iterating.
                return null;
            }
        }

        
        public Dictionary<string, string> VisitedUrls 
        {
            get; set;
        }

        public RedirectionIssue RedirectIssue
        {
            get; set;
        }

        public RobotsTxtBag ItsRobotsTxtBag
        {
            get; set;
        }


        public event EventHandler<RedirectEventArgs> Redirected;

        public event EventHandler CompressionNotAccepted;


        public bool Truncated { get; set; }

        public long BytesRead { get; set; }

        public long ContentLength { get; set; }
    }
}
