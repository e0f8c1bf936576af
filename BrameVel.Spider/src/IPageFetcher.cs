/*
 * Describes a fetcher that loads one page URI and exposes the result: bytes, parsed DOM, status,
 * headers, response URI, timing, redirect hops and any exception. Redirects and non-crawlable
 * items are raised as events. The visited, visiting and queued URL collections and the robots.txt
 * bag are settable, so a caller can assign the instances it already uses.
 */
namespace BrameVel.Spider
{
    using DataStructures;
    using HtmlAgilityPack;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Net;
    using BrameVel.Spider.DataStructures;

    public interface IPageFetcher
    {
        byte[] Content { get; }

        HtmlDocument HtmlDom { get; }

        HttpStatusCode StatusCode { get; }

        Exception Exception { get; }

        string ContentType { get; }
        
        string CharacterSetBom { get; set; }

        string CharacterSetHttp { get; set; }

        string CharacterSetMeta { get; set; }

        string CharacterSet { get; }

        string Headers { get; }

        Uri ResponseUri { get; }

        TimeSpan FetchTime { get; }

        DateTime FetchDate { get; }

        TimeSpan TTFB { get; }

        List<HttpStatusCode> HopsList { get; }

        RedirectionIssue RedirectIssue { get; }

        /// <summary>
        /// Returns nothing, so every outcome, including a failure held in Exception, is read back
        /// through the properties.
        /// </summary>
        void Load(Uri pageUri);

        event EventHandler<RedirectEventArgs> Redirected;

        event EventHandler<NonCrawlableItemEventArgs> NonCrawlableItem;

        event EventHandler CompressionNotAccepted;

        /// <summary>
        /// ConcurrentDictionary lets these be read and updated from several threads at once.
        /// </summary>
        ConcurrentDictionary<string, string> VisitedUrls { get; set; }

        ConcurrentDictionary<string, string> VisitingUrls { get; set; }

        QueueFastContains QueuedUrls { get; set; }

        RobotsTxtBag ItsRobotsTxtBag { get; set; }

        // some extra information regarding the download.

        bool Truncated { get; set; }

        /// <summary>
        /// Kept next to BytesRead and Truncated, so the declared length and the bytes actually read
        /// are both recorded.
        /// </summary>
        long ContentLength { get; set; }

        long BytesRead { get; set; }
    }
}
