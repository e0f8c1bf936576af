using System;

namespace BrameVel.Spider.Links
{
    /// <summary>
    /// Builds <see cref="ICrawlLinkMatchStrategyBuilder"/> based on given uri, by simple domain comparison.
    /// </summary>
    public class CrawlLinkMatchStrategyDomainBuilder : ICrawlLinkMatchStrategyBuilder
    {
        private Uri domainLinkedTo;

        /// <summary>
        /// Initializes a new <see cref="CrawlLinkMatchStrategyDomainBuilder"/> instance. 
        /// </summary>
        /// <param name="domainLinkedTo">Domain used to match links.</param>
        public CrawlLinkMatchStrategyDomainBuilder(Uri domainLinkedTo)
        {
            this.domainLinkedTo = domainLinkedTo;
        }

        /// <summary>
        /// Builds the match strategy.
        /// </summary>
        /// <returns><see cref="CrawlLinkMatchStrategyDomain"/></returns>
        public ICrawlLinkMatchStrategy Build()
        {
            // Each Build returns a new strategy, so every strategy has its own host cache and
            // PageUri.
            return new CrawlLinkMatchStrategyDomain(this.domainLinkedTo);
        }
    }
}
