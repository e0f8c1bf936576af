/*
 * Four ways a crawl finds its URLs; Explore is 0 and the default.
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
