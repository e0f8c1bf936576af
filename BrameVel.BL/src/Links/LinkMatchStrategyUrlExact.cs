/*
 * Matches a link only when it equals the URL given at construction under Uri's equality operator,
 * which compares values, not references.
 */
using System;

using BrameVel.Spider.Links;

namespace BrameVel.BL.Links
{
	/// <summary>
	/// Url-based match strategy.
	/// </summary>
	/// <example>
	/// Matching a single URL, given the Url "http://www.domain.com/url.html".
	/// </example>
	public class LinkMatchStrategyUrlExact : ILinkMatchStrategy
	{
		public LinkMatchStrategyUrlExact(Uri urlToMatch)
		{
			this.urlToMatch = urlToMatch;
		}
		Uri urlToMatch;

		public bool Matches(Uri linkUrl)
		{
			return linkUrl == urlToMatch;
		}
	}
}
