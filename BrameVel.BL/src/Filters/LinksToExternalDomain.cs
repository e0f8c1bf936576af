/*
 * Filter rule that passes a page when it links to a host outside the crawl session's domain,
 * optionally counting only followed links or only nofollow links. Three internal factories fix the
 * rel behaviour. IsSatisfiedBy compares each link's host with the session domain through
 * DomainComparator and stops at the first external link of the wanted kind.
 */
using System.Linq;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Links;

namespace BrameVel.BL.Filters
{
    /// <summary>
    /// Gets the criteria for evaluating the presence of links to external domains.
    /// </summary>
	public class LinksToExternalDomain : IExpressionEvaluator
    {
        internal static IExpressionEvaluator GetLinksToExternalDomain()
		{
			return new LinksToExternalDomain(LinksToDomain.RelFollowBehaviour.All);
        }

        internal static IExpressionEvaluator GetLinksToExternalDomainFollow()
        {
            return new LinksToExternalDomain(LinksToDomain.RelFollowBehaviour.Follow);
        }
        internal static IExpressionEvaluator GetLinksToExternalDomainNoFollow()
        {
            return new LinksToExternalDomain(LinksToDomain.RelFollowBehaviour.NoFollow);
        }

        private IDomainComparator domainComparator = new DomainComparator();

        /// <summary>
        /// Decides which external links count: All ignores the nofollow flag, Follow needs the flag
        /// clear, and NoFollow needs it set.
        /// </summary>
        private LinksToDomain.RelFollowBehaviour relFollowBehaviour;

        private LinksToExternalDomain(LinksToDomain.RelFollowBehaviour relFollowBehaviour)
        {
            this.relFollowBehaviour = relFollowBehaviour;
        }


		public bool IsSatisfiedBy(ExpressionRow exprRow, PageHolder pageHolder)
		{
			string currentDomain = null;
			if (pageHolder != null && pageHolder.Page != null && pageHolder.Page.Session != null)
			{
				currentDomain = pageHolder.Page.Session.Domain;
			}
			// Without a session domain there is nothing to compare against, so the page fails even
			// if it has links.
			if (currentDomain == null)
			{
				return false;
			}

			// A page with no extracted links fails.
			if (pageHolder == null || pageHolder.PageLinks == null || pageHolder.PageLinks.Count == 0)
			{
				return false;
			}

			foreach (var linkDescriptor in pageHolder.PageLinks)
			{
				if (!domainComparator.Matches(linkDescriptor.Url.Host, currentDomain))
				{
					// A link of the wrong kind does not end the search; for example, under Follow
					// a nofollow link to another domain is skipped and the next link is checked.
					if (relFollowBehaviour == LinksToDomain.RelFollowBehaviour.All)
						return true;
					if (relFollowBehaviour == LinksToDomain.RelFollowBehaviour.Follow
						&& !linkDescriptor.NoFollow)
						return true;
					if (relFollowBehaviour == LinksToDomain.RelFollowBehaviour.NoFollow
						&& linkDescriptor.NoFollow)
						return true;
				}
			}

			return false;
		}
    }
}
