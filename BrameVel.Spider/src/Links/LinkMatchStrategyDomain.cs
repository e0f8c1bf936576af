using System;
using System.Collections.Generic;

namespace BrameVel.Spider.Links
{
    /// <summary>
    /// Link matcher: external links only, by domain match.
    /// </summary>
    public class LinkMatchStrategyDomain : ILinkMatchStrategy
    {
        /// <summary>
        /// Absolute domain component comparator.
        /// </summary>
        private IDomainComparator domainComparator;

        /// <summary>
        /// Host to match in tested links.
        /// </summary>
        private string hostToMatch;

        /// <summary>
        /// Host results are memoised per instance, case-insensitively, so each distinct host is
        /// compared once; the cache grows with every new host seen.
        /// </summary>
        private Dictionary<string, bool> cache = new Dictionary<string, bool>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="urlToMatch">Any URL/URI that will be used to retrieve the host/domain to match with the tested links.</param>
        public LinkMatchStrategyDomain(Uri urlToMatch)
        {
            this.domainComparator = new DomainComparator();

            // Only the host is kept, so scheme, port and path of the reference URL never affect
            // matching.
            this.hostToMatch = urlToMatch.Host;
        }

        /// <summary>
        /// Matches given link.
        /// </summary>
        /// <param name="linkUrl">Link to match.</param>
        /// <returns>True if link matches</returns>
        public virtual bool Matches(Uri linkUrl)
        {
            string hostToTest = linkUrl.Host;

            bool matched;

            // A cached false is as valid as a cached true; TryGetValue separates "not seen" from
            // "seen and not matched".
            if (!this.cache.TryGetValue(hostToTest, out matched))
            {
                // The tested host goes first because DomainComparator lets that argument carry
                // extra subdomain labels.
                matched = domainComparator.Matches(hostToTest, hostToMatch);
                this.cache[hostToTest] = matched;
            }

            return matched;
        }
    }
}
