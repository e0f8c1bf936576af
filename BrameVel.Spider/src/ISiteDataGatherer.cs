/*
 * Fetches one queued URI into PageData with FetchUrl, then ParsePageData reads that page data
 * together with the same QueuedUri, so the first call's result feeds the second. It shares the
 * visited, visiting and queued collections, the robots.txt bag, the session parameters and the
 * link-match builder through settable properties.
 */
namespace BrameVel.Spider
{
    using BrameVel.Spider.DataStructures;
    using Links;
    using System;
    using System.Collections.Concurrent;

    public interface ISiteDataGatherer
    {
        PageData FetchUrl(QueuedUri queuedUri);

        void ParsePageData(PageData pageData, QueuedUri queuedUri);

        bool UseCompression { get; set; }

        bool MultiSubDomainCrawling { get; set; }

        int CrawlingID { get; set; }

        event EventHandler<RedirectPageDataEventArgs> Redirect;

        event EventHandler<NonCrawlableItemEventArgs> NonCrawlableItem;

        /// <summary>
        /// ConcurrentDictionary lets these be read and updated from several threads at once.
        /// </summary>
        ConcurrentDictionary<string, string> VisitedUrls { get; set; }

        ConcurrentDictionary<string, string> VisitingUrls { get; set; }

        QueueFastContains QueuedUrls { get; set; }

        RobotsTxtBag ItsRobotsTxtBag { get; set; }

        CrawlingSessionParameters CrawlParams { get; set; }

        ICrawlLinkMatchStrategyBuilder LinkMatchStrategyBuilder { get; set; }

        string[] ExtensionsToSkip { get; set; }

        string[] ParamsToSkip { get; set; }
    }
}
