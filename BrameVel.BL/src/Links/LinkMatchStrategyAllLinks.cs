/*
 * Accepts every link. The constructor's URL is ignored, and Matches returns true for any argument,
 * including null.
 */
using System;

using BrameVel.Spider.Links;

namespace BrameVel.BL.Links
{
	/// <summary>
	/// No strategy, allows all links to pass. 
	/// </summary>
	public class LinkMatchStrategyAllLinks : ILinkMatchStrategy
	{
		public LinkMatchStrategyAllLinks(Uri urlToMatch) { }
		public bool Matches(Uri linkUrl)
		{
			return true;
		}
	}
}
