/*
 * Event payloads for the crawl: RedirectEventArgs describes one redirect hop with its Location and
 * timings, RedirectPageDataEventArgs wraps a PageData built from such a hop, and
 * NonCrawlableItemEventArgs reports a URL that was not explored together with the reason.
 */
using System;
using System.Net;

namespace BrameVel.Spider
{
	public class RedirectEventArgs: EventArgs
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

	public class RedirectPageDataEventArgs: EventArgs
	{
		public PageData PageData { get; private set; }

		public RedirectPageDataEventArgs(PageData pageData)
		{
			this.PageData = pageData;
		}
	}

	public class NonCrawlableItemEventArgs : EventArgs
	{
		public Uri Url { get; set; }
		public Uri ReferrerUri { get; set; }
		public QueuedUri QueuedUri { get; set; }
		public NonExploredReason NonExploredReason { get; set; }
	}
}
