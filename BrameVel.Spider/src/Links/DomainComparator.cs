using System;

namespace BrameVel.Spider.Links
{
    /// <summary>
    /// Matches Uri domains (only the domain, query strings etc are not taken into account).
    /// This comparator allow subdomains, so all subdomains are matched to the root domain.
    /// </summary>
    public class DomainComparator : IDomainComparator
    {
        /// <summary>
        /// Matches the given 2 domains.
        /// </summary>
        /// <param name="domain1">Domain 1 that can have subdomains (do not include protocol like http://)</param>
        /// <param name="domain2">Domain 2 to be matched</param>
        /// <returns>True if domains match</returns>
        public bool Matches(string domain1, string domain2)
        {
            // Two nulls count as a match, while exactly one null never matches.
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

            string[] d1 = domain1.Split(new char[] { '.' });
            string[] d2 = domain2.Split(new char[] { '.' });

            int d1len = d1.Length;
            int d2len = d2.Length;

            StringComparison comparison = StringComparison.InvariantCultureIgnoreCase;

            bool match = true;
            bool exists;
            // Labels are compared from the right, and every label of domain2 must be present in
            // domain1. Example: "blog.site.example" vs "site.example" matches; "site.example" vs
            // "blog.site.example" fails at the third label.
            for (int i = 0; i < d2len; i++)
            {
                exists = (i < d1len);
                if (!exists)
                {
                    match = false;
                    break;
                }

                // Whole labels are compared, so "mysite.example" never matches "site.example".
                if (string.Compare(d1[d1len - i - 1], d2[d2len - i - 1], comparison) != 0)
                {
                    match = false;
                    break;
                }
            }

            return match;
        }
    }
}
