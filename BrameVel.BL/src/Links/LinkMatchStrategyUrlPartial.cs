/*
 * Matches every link whose absolute URI begins with the absolute URI of the URL given at
 * construction.
 */
using System;

using BrameVel.Spider.Links;

namespace BrameVel.BL.Links
{
	/// <summary>
	/// Url-based match strategy.
	/// </summary>
	/// <example>
	/// Matching a set of URLs (allowing all those that have the AbsoluteUri prefixed with the AbsoluteUri of the UriToMatch), 
	/// given the Url "http://www.domain.com/url.html".
	/// </example>
	public class LinkMatchStrategyUrlPartial : ILinkMatchStrategy
	{
		public LinkMatchStrategyUrlPartial(Uri urlToMatch)
		{
			this.urlToMatch = urlToMatch;
		}
		Uri urlToMatch;

		public bool Matches(Uri linkUrl)
		{
			return linkUrl.AbsoluteUri.StartsWith(urlToMatch.AbsoluteUri, StringComparison.InvariantCulture);
		}
	}
}
