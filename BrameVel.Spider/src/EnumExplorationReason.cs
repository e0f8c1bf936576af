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
        ExternalImage,
        /// <summary>
        /// A URL found as a CGI script path.
        /// </summary>
        Cgi,

        /* other names callers use for the values above */

        Robots = RobotsTxt
    }
}
