namespace BrameVel.Spider
{
    /// <summary>
    /// Common directive code in robots.txt file.
    /// Ex: User-Agent, Disallow, Allow, Comment, Sitemap, Crawl-delay...
    /// </summary>
    public enum DirectiveType
    {
        /// <summary>
        /// Zero marks a robots.txt line whose directive was not recognised.
        /// </summary>
        Unknown = 0,
        Comment,
        UserAgent,
        Disallow,
        Allow,
        Sitemap,
        CrawlDelay
    }
}
