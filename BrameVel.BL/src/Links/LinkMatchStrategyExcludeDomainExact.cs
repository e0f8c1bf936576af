/*
 * Inverts the exact-domain strategy: a link matches only when the exact comparator rejects its
 * host against the construction URL's host, so links on other hosts pass.
 */
using System;

using BrameVel.Spider.Links;

namespace BrameVel.BL.Links
{
	/// <summary>
	/// Domain-based match strategy.
	/// </summary>
	/// <example>
	/// Excluding exactly the domain, given the Url "http://www.domain.com/url.html".
	/// </example>
	public class LinkMatchStrategyExcludeDomainExact : LinkMatchStrategyDomainExact, ILinkMatchStrategy
	{
		public LinkMatchStrategyExcludeDomainExact(Uri urlToMatch)
			: base(urlToMatch) { }

		public override bool Matches(Uri linkUrl)
		{
			return !base.Matches(linkUrl);
		}
	}
}
