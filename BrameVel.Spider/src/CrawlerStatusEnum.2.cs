/*
 * Four crawler states; Crawling is 0 and so the default value.
 */
namespace BrameVel.Spider
{
    public enum CrawlerStatusEnum
    {
        Crawling,
        Paused,
        Stopped,
        Completed
    }
}
