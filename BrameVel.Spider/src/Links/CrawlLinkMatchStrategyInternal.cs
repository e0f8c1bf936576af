/*
 * Crawl link filter that matches a link when LinkHelper.LinkedUriIsInternal judges it internal to
 * PageUri, under subdomain and protocol flags fixed at construction.
 */
using System;

namespace BrameVel.Spider.Links
{
    /// <summary>
    /// Link strategy for crawling internal links of website.
    /// </summary>
    public class CrawlLinkMatchStrategyInternal : ICrawlLinkMatchStrategy
    {
        /// <summary>
        /// Allows multiple subdomains
        /// </summary>
        private bool multiSubDomainCrawling;
        private bool crossProtocol;

        /// <summary>
        /// Set this to the page holding the links before calling Matches, because it is the
        /// reference URI for the internal check.
        /// </summary>
        public Uri PageUri { get; set; }

        public CrawlLinkMatchStrategyInternal(bool multiSubDomainCrawling, bool crossProtocol)
        {
            this.multiSubDomainCrawling = multiSubDomainCrawling;
            this.crossProtocol = crossProtocol;
        }

       
        public bool Matches(Uri linkUrl)
        {
            return BrameVel.Spider.Helper.LinkHelper.LinkedUriIsInternal(this.multiSubDomainCrawling, this.PageUri, linkUrl, this.crossProtocol);
        }
    }
}
