/*
 * Event argument types for redirects. RedirectEventArgs carries the raw details of one redirect
 * hop, and RedirectPageDataEventArgs wraps a PageData built from those details so listeners
 * receive it.
 */
using System;
using System.Net;

namespace BrameVel.Spider
{
    public class RedirectEventArgs : EventArgs
    {
        public Uri Url { get; set; }
        public HttpStatusCode StatusCode { get; set; }
        public string Location { get; set; }
        public Uri ReferrerUri { get; set; }
        public int Hop { get; set; }
        public string ContentType { get; set; }
        public TimeSpan FetchTime { get; set; }
        public DateTime FetchDate { get; set; }

    }

    public class RedirectPageDataEventArgs : EventArgs
    {
        public PageData PageData { get; private set; }
        public RedirectPageDataEventArgs(PageData pageData)
        {
            this.PageData = pageData;
        }
    }
}
