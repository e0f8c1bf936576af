/*
 * Compares property strings with one fixed word; IsTrue fixes that word to "true" and IsFalse
 * fixes it to "false".
 */
using System;
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.Filters
{
	class BooleanEvaluator : IBooleanEvaluator
	{
		private string booleanValue;
		public BooleanEvaluator(string booleanValue)
		{
			this.booleanValue = booleanValue;
		}

		/// <summary>
		/// Returns true on the first non-null value that equals the word under invariant culture
		/// with case ignored, so "TRUE" satisfies IsTrue; an empty or all-null sequence gives
		/// false.
		/// </summary>
		public bool Evaluate(ExpressionRow exprRow, IEnumerable<string> actualValues)
		{
			foreach (String s in actualValues)
			{
				if (s != null)
				{
					if (String.Compare(s, booleanValue, StringComparison.InvariantCultureIgnoreCase) == 0)
						return true;
				}
			}
			return false;
		}
	}

	class IsTrue : BooleanEvaluator
	{
		public IsTrue() : base("true") { }
	}
	
	class IsFalse : BooleanEvaluator
    {
		public IsFalse() : base("false") { }
	}
}
