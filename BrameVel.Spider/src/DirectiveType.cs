/*
 * Kinds of robots.txt line; Unknown, being zero, is the default value.
 */
namespace BrameVel.Spider
{
    public enum DirectiveType
    {
        Unknown,

        Comment,
        UserAgent,
        Disallow,
        Allow,
        Sitemap,
        CrawlDelay
    }
}
