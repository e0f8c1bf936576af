/*
 * Tests whether a page links to a domain given in the filter row. Six static factories fix two
 * choices at construction: an exact or a non-exact domain comparator, and whether all links, only
 * followed links or only nofollow links are considered. IsSatisfiedBy then scans the page's links
 * and stops at the first matching host.
 */
using System.Linq;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Links;

namespace BrameVel.BL.Filters
{
    public class LinksToDomain : IExpressionEvaluator
    {
        /// <summary>
        /// Chosen once in the constructor and never replaced, so an instance's matching mode is
        /// fixed.
        /// </summary>
        IDomainComparator domainComparator;

        internal enum RelFollowBehaviour { All, Follow, NoFollow };
        RelFollowBehaviour relFollowBehaviour;

        internal static LinksToDomain GetLinksToDomain()
        {
            return new LinksToDomain(false, RelFollowBehaviour.All);
        }

        internal static LinksToDomain GetLinksToDomainExact()
        {
            return new LinksToDomain(true, RelFollowBehaviour.All);
        }

        internal static LinksToDomain GetLinksToDomainNoFollow()
        {
            return new LinksToDomain(false, RelFollowBehaviour.NoFollow);
        }

        internal static LinksToDomain GetLinksToDomainFollow()
        {
            return new LinksToDomain(false, RelFollowBehaviour.Follow);
        }

        internal static LinksToDomain GetLinksToDomainNoFollowExact()
        {
            return new LinksToDomain(true, RelFollowBehaviour.NoFollow);
        }

        internal static LinksToDomain GetLinksToDomainFollowExact()
        {
            return new LinksToDomain(true, RelFollowBehaviour.Follow);
        }



        /// <summary>
        /// Private, so instances come only from the factory methods above. Exact selects
        /// ExactDomainComparator and anything else selects DomainComparator.
        /// </summary>
        private LinksToDomain(bool exact, RelFollowBehaviour relFollowBehaviour)
        {
            domainComparator = exact ? domainComparator = new ExactDomainComparator() : domainComparator = new DomainComparator();

            this.relFollowBehaviour = relFollowBehaviour;
        }

        public bool IsSatisfiedBy(ExpressionRow exprRow, PageHolder pageHolder)
        {
            // A missing page, a null link list or an empty link list is never a match. That holds
            // for every rel behaviour.
            if (pageHolder == null || pageHolder.PageLinks == null || pageHolder.PageLinks.Count == 0)
               return false; 

            foreach(var linkDesc in pageHolder.PageLinks)
            {
                // All accepts every link. Follow accepts only links with NoFollow false, and
                // NoFollow only those with NoFollow true. For example, a NoFollow instance skips a
                // followed link even when its host matches.
                if (
                    (this.relFollowBehaviour == RelFollowBehaviour.All) 
                    || (this.relFollowBehaviour == RelFollowBehaviour.Follow && linkDesc.NoFollow == false) 
                    || (this.relFollowBehaviour == RelFollowBehaviour.NoFollow && linkDesc.NoFollow == true))
                {
                    // Only the host of the link URL is compared with the row value, so path and
                    // query play no part. The first accepted match ends the scan.
                    if (domainComparator.Matches(linkDesc.Url.Host, exprRow.Value))
                        return true;
                }
            }
            
            return false; 



        }
    }
}
