using System.Collections.Concurrent;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Links;

namespace BrameVel.Spider
{
    /// <summary>
    /// Fetches one queued URL and parses it into page data, following the crawl settings.
    /// </summary>
    public interface ISiteDataGatherer
    {
        /// <summary>
        /// Fetches the URL only; ParsePageData then fills in the parsed fields.
        /// </summary>
        PageData FetchUrl(QueuedUri queuedUri);

        void ParsePageData(PageData pageData, QueuedUri queuedUri);

        /// <summary>
        /// Indique si la compression est acceptée par le navigateur client
        /// </summary>
        bool UseCompression { get; set; }

        /// <summary>
        /// When true, subdomains of the site are crawled too.
        /// </summary>
        bool MultiSubDomainCrawling { get; set; }

        /// <summary>
        /// Id of the crawl session the fetched data belongs to.
        /// </summary>
        int CrawlingID { get; set; }

        /// <summary>
        /// Raised when a fetch is redirected, with the page data involved.
        /// </summary>
        event System.EventHandler<RedirectPageDataEventArgs> Redirect;

        /// <summary>
        /// Shared set of visited URLs used to avoid fetching the same URL twice.
        /// </summary>
        ConcurrentDictionary<string, string> VisitedUrls { get; set; }

        RobotsTxtBag ItsRobotsTxtBag { get; set; }

        CrawlingSessionParameters CrawlParams { get; set; }

        /// <summary>
        /// Builds the strategy that decides which found links are followed.
        /// </summary>
        ICrawlLinkMatchStrategyBuilder LinkMatchStrategyBuilder { get; set; }

        /// <summary>
        ///  the extension of files to skip during crawling ex: ".css"
        /// </summary>
        string[] ExtensionsToSkip { get; set; }

        /// <summary>
        /// Query parameter names ignored when comparing and queueing URLs.
        /// </summary>
        string[] ParamsToSkip { get; set; }
    }
}
