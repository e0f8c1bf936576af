/*
 * Matches every link that the base domain strategy would reject for the same construction URL, by
 * negating its result, so links outside that domain pass.
 */
using System;

using BrameVel.Spider.Links;

namespace BrameVel.BL.Links
{
	/// <summary>
	/// Domain-based match strategy.
	/// </summary>
	/// <example>
	/// Excluding the domain, given the Url "http://www.domain.com/url.html".
	/// </example>
	public class LinkMatchStrategyExcludeDomain : LinkMatchStrategyDomain, ILinkMatchStrategy
	{
		public LinkMatchStrategyExcludeDomain(Uri urlToMatch)
			: base(urlToMatch) { }

		public override bool Matches(Uri linkUrl)
		{
			return !base.Matches(linkUrl);
		}
	}
}
