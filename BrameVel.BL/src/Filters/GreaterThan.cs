/*
 * Checks whether any of the page's values is greater than the row's value.
 */
using System.Collections.Generic;

namespace BrameVel.BL.Filters
{
	class GreaterThan : QuantityEvaluator, IQuantityEvaluator
	{
		public bool Evaluate(BrameVel.Spider.DB.Entities.ExpressionRow exprRow, IEnumerable<string> actualValues)
		{
			foreach (var actualVal in actualValues)
			{
				// Null values are skipped. The first match returns true, and an empty sequence
				// gives false.
				if (actualVal != null)
					if (this.IsGreaterThan(exprRow, actualVal))
						return true;
			}
			return false;
		}
	}
}
