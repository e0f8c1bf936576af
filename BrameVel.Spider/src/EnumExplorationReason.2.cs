namespace BrameVel.Spider
{
    /// <summary>
    /// Records why a URL was queued; NotSet is the default value of zero.
    /// </summary>
    public enum EnumExplorationReason
    {
        /// <summary>
        /// Not set else its defaut value
        /// </summary>
        NotSet,

        /// <summary>
        /// A link estracted from page content
        /// </summary>
        LinkExploration,

        /// <summary>
        /// Sitemap unknown type
        /// </summary>
        Sitemap,

        /// <summary>
        /// An non sitemap url found in a sitemap file
        /// </summary>
        SitemapItem,

        /// <summary>
        /// A URL taken from a robots.txt file.
        /// </summary>
        RobotsTxt,

        /// <summary>
        /// A URL given in a list supplied for the crawl.
        /// </summary>
        UrlList,

        /// <summary>
        /// One of the canonical links
        /// </summary>
        Canonical,

        /// <summary>
        /// Destination URL of a redirection
        /// </summary>
        DestinationUrl,

        /// <summary>
        /// Destination URL of a redirection
        /// </summary>
        DestinationUrlCanonical,

        /// <summary>
        /// An image referenced in a document
        /// </summary>
        Image,
    }
}
