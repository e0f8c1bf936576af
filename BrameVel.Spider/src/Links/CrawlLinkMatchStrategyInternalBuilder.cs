namespace BrameVel.Spider.Links
{
    /// <summary>
    /// Builds <see cref="ICrawlLinkMatchStrategyBuilder"/> based on given configuration.
    /// </summary>
    public class CrawlLinkMatchStrategyInternalBuilder : ICrawlLinkMatchStrategyBuilder
    {
        private bool multiSubDomainCrawling;
        private bool crossProtocol;

        /// <summary>
        /// Initializes a new <see cref="CrawlLinkMatchStrategyInternalBuilder"/> instance. 
        /// </summary>
        /// <param name="multiSubDomainCrawling">Allows multiple subdomains</param>
        /// <param name="crossProtocol">Allows cross-protocol links</param>
        public CrawlLinkMatchStrategyInternalBuilder(bool multiSubDomainCrawling, bool crossProtocol)
        {
            this.multiSubDomainCrawling = multiSubDomainCrawling;
            this.crossProtocol = crossProtocol;
        }

        /// <summary>
        /// Builds the match strategy.
        /// </summary>
        /// <returns>ICrawlLinkMatchStrategy</returns>
        public ICrawlLinkMatchStrategy Build()
        {
            // A new instance per Build keeps PageUri from being shared, because it is set anew for
            // each page.
            return new CrawlLinkMatchStrategyInternal(this.multiSubDomainCrawling, this.crossProtocol);
        }
    }
}
