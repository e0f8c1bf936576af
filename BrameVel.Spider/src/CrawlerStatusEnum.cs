/* enum that indicates the status of the crawler */

namespace BrameVel.Spider
{
    /// <summary>
    /// ISiteCrawler reports this through CrawlerStatus, next to its Stop, Pause and Resume
    /// commands.
    /// </summary>
    public enum CrawlerStatusEnum
    {
        Crawling,
        Paused,
        Stopped,
        Completed,
        /// <summary>
        /// Before CrawlSite has run.
        /// </summary>
        NotStarted,

        /* other names callers use for the values above */

        Running = Crawling
    }
}
