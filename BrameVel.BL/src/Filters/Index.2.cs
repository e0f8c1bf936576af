/*
 * Tests the page's nullable Index flag. GetIsIndex matches only an explicit true and GetIsNoIndex
 * only an explicit false, so a page with no Index value satisfies neither.
 */
using System;
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.Filters
{
	public class Index : IExpressionEvaluator
	{
		// property to check
		bool isIndex;

		public static IExpressionEvaluator GetIsIndex()
		{
			return new Index(true);
		}

		public static IExpressionEvaluator GetIsNoIndex()
		{
			return new Index(false);
		}

		Index(bool isIndex)
		{
			this.isIndex = isIndex;
		}

		public bool IsSatisfiedBy(ExpressionRow exprRow, PageHolder pageHolder)
		{
			var page = pageHolder.Page;
			if (!this.isIndex)
			{
				// Requires HasValue before looking at the value, so null never counts as noindex.
				if (page.Index.HasValue && !page.Index.GetValueOrDefault() && page.Index.HasValue)
					return true;

				return false;
			}
			else
			{
				if (page.Index.HasValue && page.Index.Value)
				{
					return true;
				}
				return false;
			}
		}
	}
}
