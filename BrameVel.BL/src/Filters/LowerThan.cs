/*
 * Passes when any non-null actual value compares below the expression row's value, using the
 * inherited Compare with a less-than check.
 */
using System.Collections.Generic;

namespace BrameVel.BL.Filters
{
	class LowerThan : QuantityEvaluator, IQuantityEvaluator
	{
		public bool Evaluate(BrameVel.Spider.DB.Entities.ExpressionRow exprRow, IEnumerable<string> actualValues)
		{
			foreach (var actualVal in actualValues)
			{
				if (actualVal != null)
					if (this.Compare(exprRow, actualVal, (propValue, exprRowValue) => propValue < exprRowValue))
						return true;
			}
			// An empty sequence or one holding only nulls yields false.
			return false;
		}
	}
}
