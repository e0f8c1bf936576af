using System;

namespace BrameVel.Spider.Links
{
    /// <summary>
    /// Link strategy for crawling. All links from base domain (and all subdomains) are considered internal. 
    /// External links are always links to a page on another URL domain.
    /// </summary>
    public class CrawlLinkMatchStrategyDomain : LinkMatchStrategyDomain, ICrawlLinkMatchStrategy
    {
        public CrawlLinkMatchStrategyDomain(Uri urlToMatch):base(urlToMatch)
        { 
        }

        public Uri PageUri { get; set; }

        public override bool Matches(Uri linkUrl)
        {
            // PageUri must be set before Matches; when the page itself is on the matched domain,
            // every link on it is treated as not matching.
            if(base.Matches(PageUri))
            {
                return false;
            }

            // Only for pages outside the domain are their links tested, so this keeps external
            // pages that link into the domain.
            return base.Matches(linkUrl);
        }
    }
}
