/*
 * Records why a URL entered the crawl; NotSet, being zero, is the default for an unassigned
 * reason.
 */
namespace BrameVel.Spider
{
    public enum EnumExplorationReason
    {
        NotSet,
        LinkExploration,
        Sitemap,
        SitemapItem,
        RobotsTxt,
        UrlList,
        Canonical,
        DestinationUrl,
        DestinationUrlCanonical,
        Image,
        ExternalLink,
        ExternalImage
    }
}
