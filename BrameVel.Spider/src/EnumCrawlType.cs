/*
 * Selects where a crawl takes its URLs: links, a sitemap, robots.txt or a list.
 */
namespace BrameVel.Spider
{
    public enum EnumCrawlType
    {
        Explore,
        BySitemap,
        ByRobotsTxt,
        ByList,
        /// <summary>
        /// An explore crawl of a WordPress site.
        /// </summary>
        WordPress,
        /// <summary>
        /// Pages restored from a recovery JSON file, or read from a raw JSON file, not crawled.
        /// </summary>
        FromRecoveryJsonFile,
        FromRawJsonFile,

        /* other names callers use for the values above */

        SingleSiteIndex = Explore,
        Sitemap = BySitemap,
        SitemapRobotTxt = ByRobotsTxt,
        UrlList = ByList,
        CrawlList = ByList,
        SitemapSubmitted = BySitemap,
        SitemapNotSubmitted = ByRobotsTxt,
        Robots = ByRobotsTxt
    }
}
