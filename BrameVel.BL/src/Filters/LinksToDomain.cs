/*
 * Tests whether any link on a page points to the domain given as the rule's value, optionally
 * keeping only follow or only nofollow links. Six factories pair an exact or loose domain
 * comparator with a rel-follow filter. IsSatisfiedBy walks the page's links and stops at the first
 * one that passes both.
 */
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Links;

namespace BrameVel.BL.Filters
{
    public class LinksToDomain : IExpressionEvaluator
    {
        internal enum RelFollowBehaviour
        {
            All,
            Follow,
            NoFollow
        }

        IDomainComparator domainComparator;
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

        private LinksToDomain(bool exact, RelFollowBehaviour relFollowBehaviour)
        {
            // The cast gives the conditional operator a common type; exact picks
            // ExactDomainComparator, otherwise DomainComparator is used.
            domainComparator = exact ? new ExactDomainComparator() : (IDomainComparator) new DomainComparator();
            this.relFollowBehaviour = relFollowBehaviour;
        }

        public bool IsSatisfiedBy(ExpressionRow exprRow, PageHolder pageHolder)
        {
            // No holder or no links means no match, so the rule fails instead of throwing.
            if (pageHolder == null || pageHolder.PageLinks == null || pageHolder.PageLinks.Count == 0)
            {
                return false;
            }


            foreach (var link in pageHolder.PageLinks)
            {
                // All accepts every link, Follow keeps links without NoFollow, and NoFollow keeps
                // only links with it. Only the host of each link's URL is compared with the rule
                // value.
                if (relFollowBehaviour == RelFollowBehaviour.All ||
                (relFollowBehaviour == RelFollowBehaviour.Follow && !link.NoFollow) ||
                (relFollowBehaviour == RelFollowBehaviour.NoFollow && link.NoFollow))
                {
                    if (domainComparator.Matches(link.Url.Host, exprRow.Value))
                    {
                        return true;
                    }
                }

            }

            return false;

        }
    }
}
