/*
 * Matches a link when an exact domain comparator accepts the link's host against the host of the
 * URL given at construction. Matches is virtual so that subclasses can invert it.
 */
using System;

using BrameVel.Spider.Links;

namespace BrameVel.BL.Links
{
	/// <summary>
	/// Domain-based match strategy.
	/// </summary>
	/// <example>
	/// Matching exactly the domain, given the Url "http://www.domain.com/url.html".
	/// </example>
	public class LinkMatchStrategyDomainExact : ILinkMatchStrategy
	{
		public LinkMatchStrategyDomainExact(Uri urlToMatch)
		{
			this.domainComparator = new ExactDomainComparator();
			// Only the host is kept; the scheme, port and path of the given URL play no part in
			// matching.
			this.hostToMatch = urlToMatch.Host;
		}
		IDomainComparator domainComparator;
		string hostToMatch;

		public virtual bool Matches(Uri linkUrl)
		{
			return domainComparator.Matches(linkUrl.Host, hostToMatch);
		}
	}
}
