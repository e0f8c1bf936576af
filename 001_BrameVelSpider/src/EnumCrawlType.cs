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
        ByList
    }
}
