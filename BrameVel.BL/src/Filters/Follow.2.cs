/*
 * Tests the page's nullable Follow flag. GetIsFollow matches only an explicit true and
 * GetIsNofollow only an explicit false, so a page with no Follow value satisfies neither.
 */
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.Filters
{
	public class Follow : IExpressionEvaluator
	{
		// property to check
		bool isFollow;

		public static IExpressionEvaluator GetIsFollow()
		{
			return new Follow(true);
		}

		public static IExpressionEvaluator GetIsNofollow()
		{
			return new Follow(false);
		}

		Follow(bool isFollow)
		{
			this.isFollow = isFollow;
		}

		public bool IsSatisfiedBy(ExpressionRow exprRow, PageHolder pageHolder)
		{
			var page = pageHolder.Page;
			if (!this.isFollow)
			{
				// Requires HasValue before looking at the value, so null never counts as nofollow.
				if (page.Follow.HasValue && !page.Follow.GetValueOrDefault() && page.Follow.HasValue)
					return true;

				return false;
			}
			else
			{
				if (page.Follow.HasValue && page.Follow.Value)
				{
					return true;
				}
				return false;
			}			
		}
	}
}
