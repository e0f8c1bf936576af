using System;

namespace BrameVel.Spider.Links
{
    /// <summary>
    /// Matches Uri domains (only the domain, query strings etc are not taken into account).
    /// </summary>
    public class ExactDomainComparator : IDomainComparator
    {
        /// <summary>
        /// Matches the given 2 domains.
        /// </summary>
        /// <param name="domain1">Domain 1 (do not include protocol like http://)</param>
        /// <param name="domain2">Domain 2  (do not include protocol like http://)</param>
        /// <returns>True if domains match</returns>
        public bool Matches(string domain1, string domain2)
        {
            // Null handling matches DomainComparator: both null match, one null does not.
            if (domain1 == null && domain2 == null)
            {
                return true;
            }

            if (domain1 != null && domain2 == null)
            {
                return false;
            }

            if (domain1 == null && domain2 != null)
            {
                return false;
            }

            return string.Compare(domain1, domain2, StringComparison.InvariantCultureIgnoreCase) == 0;
        }
    }
}
