/*
 * Numeric filter rules that compare a page property with a whole number given in the rule.
 * Factories choose equal, not equal, greater or lower, and IsSatisfiedBy fetches the property
 * strings and hands them to the matching evaluator. All evaluators go through
 * QuantityEvaluator.Compare, which parses each property string as a long and installs a shared
 * preparer that parses the rule value into a long through the rule's prepared-value mechanism.
 */
using System;
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.Filters
{
    /// <summary>
    /// Gets the criteria for evaluating whether the value of a specific property is equal, lower or greater than a specific number.
    /// </summary>
    public class Quantity : IExpressionEvaluator
    {
        /// <summary>
        /// One shared, stateless preparer instance is reused by every rule; it returns a boxed
        /// long, or null when the rule text is not a valid 64-bit integer.
        /// </summary>
        public static readonly IValuePreparer ValuePreparer = new LongValuePreparer();

		class LongValuePreparer : IValuePreparer
		{
			/// <summary>
			/// For example, "42" gives 42, while "4.2", "abc", null or a number beyond the long
			/// range give null, which makes every Compare call return false.
			/// </summary>
			public object Prepare(String value)
			{
				long number = 0;
				if (!Int64.TryParse(value, out number))
				{
					return null;
				}

				return number;
			}
		}

        enum QuantityBehaviour
        {
            Equal,
            NotEqual,
            Greater,
            Lower
        }


        /// <summary>
        /// Set once by the constructor and never changed afterwards.
        /// </summary>
        private IQuantityEvaluator quantityEvaluator;


        /// <summary>
        /// Gets the criteria for evaluating whether the value of a specific property is equal to a specific number.
        /// </summary>
        /// <returns>
        /// An IExpressionEvaluator instance.
        /// </returns>
        internal static IExpressionEvaluator GetEqualTo()
        {
            return new Quantity(QuantityBehaviour.Equal);
        }

        /// <summary>
        /// Gets the criteria for evaluating whether the value of a specific property is not equal to a specific number.
        /// </summary>
        /// <returns>
        /// An IExpressionEvaluator instance.
        /// </returns>
        internal static IExpressionEvaluator GetNotEqualTo()
        {
            return new Quantity(QuantityBehaviour.NotEqual);
        }

        /// <summary>
        /// Gets the criteria for evaluating whether the value of a specific property is greater than a specific number.
        /// </summary>
        /// <returns>
        /// An IExpressionEvaluator instance.
        /// </returns>
        internal static IExpressionEvaluator GetGreaterThan()
        {
            return new Quantity(QuantityBehaviour.Greater);
        }

        /// <summary>
        /// Gets the criteria for evaluating whether the value of a specific property is lower than a specific number.
        /// </summary>
        /// <returns>
        /// An IExpressionEvaluator instance.
        /// </returns>
        internal static IExpressionEvaluator GetLowerThan()
        {
            return new Quantity(QuantityBehaviour.Lower);
        }


        private Quantity(QuantityBehaviour quantityBehaviour)
        {
            switch (quantityBehaviour)
            {
                case QuantityBehaviour.Equal:
                    quantityEvaluator = new EqualTo();
                    break;

                case QuantityBehaviour.NotEqual:
                    quantityEvaluator = new NotEqualTo();
                    break;

                case QuantityBehaviour.Greater:
                    quantityEvaluator = new GreaterThan();
                    break;

                case QuantityBehaviour.Lower:
                    quantityEvaluator = new LowerThan();
                    break;

                // Reached only for a value cast from outside the enum, because every named
                // behaviour is handled above.
                default:
                    throw new ArgumentException("Invalid 'QuantityBehaviour' value ");
            }
        }



		public bool IsSatisfiedBy(ExpressionRow exprRow, PageHolder pageHolder)
		{
			// With no property strings, every evaluator returns false.
			var propStringCollection = this.GetPropertyString(pageHolder, exprRow.Property);
			return quantityEvaluator.Evaluate(exprRow, propStringCollection);
		}
    }

	/// <summary>
	/// Shared base for the numeric evaluators; it offers greater-than and equal-to, and
	/// LowerThan calls Compare directly.
	/// </summary>
	class QuantityEvaluator
	{
		protected bool IsGreaterThan(ExpressionRow exprRow, String propString)
		{
			return Compare(exprRow, propString, (propValue, exprRowValue) => propValue > exprRowValue);
		}

		protected bool IsEqualTo(ExpressionRow exprRow, String propString)
		{
			return Compare(exprRow, propString, (propValue, exprRowValue) => propValue == exprRowValue);
		}

		/// <summary>
		/// Returns false when the property text or the rule is missing, when the property text is
		/// not a whole number, or when the rule value cannot be parsed. Otherwise it applies
		/// compareFunc with the property value first and the rule value second; for example,
		/// property "12" against rule "10" under IsGreaterThan evaluates 12 &gt; 10 and returns
		/// true.
		/// </summary>
		protected bool Compare(ExpressionRow exprRow, String propString, Func<long, long, bool> compareFunc)
		{
			long propStringLong = -1;
			if (propString == null || exprRow == null)
			{
				return false;
			}
			if (!Int64.TryParse(propString, out propStringLong))
			{
				return false;
			}
			// The Quantity preparer is installed only when the rule has none, so a rule that
			// already carries another preparer keeps it, and that preparer's result must still be
			// a long for the cast below to work.
			if (exprRow.ValuePreparer == null)
			{
				exprRow.ValuePreparer = Quantity.ValuePreparer;
			}

			var currPrepared = exprRow.GetPreparedValue();
			if (currPrepared == null)
			{
				return false;
			}

			return compareFunc(propStringLong, (long)exprRow.GetPreparedValue());
		}
	}

	class EqualTo : QuantityEvaluator, IQuantityEvaluator
    {
		/// <summary>
		/// Passes on the first non-null value that parses to exactly the rule's number; for
		/// example, "05" equals a rule of 5 because both parse to the same long.
		/// </summary>
		public bool Evaluate(ExpressionRow exprRow, IEnumerable<string> actualValues)
		{
			foreach (String actualValue in actualValues)
			{
				if (actualValue != null)
				{
					if (IsEqualTo(exprRow, actualValue))
					{
						return true;
					}
				}
			}
			return false;
		}
    }

	class NotEqualTo : QuantityEvaluator, IQuantityEvaluator
    {
		/// <summary>
		/// Passes on the first non-null value that is not equal to the rule's number; for example,
		/// values "5" and "7" against rule 5 pass on "7".
		/// </summary>
		public bool Evaluate(ExpressionRow exprRow, IEnumerable<string> actualValues)
		{
			foreach (String actualValue in actualValues)
			{
				if (actualValue != null)
				{
					if (!IsEqualTo(exprRow, actualValue))
					{
						return true;
					}
				}
			}
			return false;
		}
    }

	class GreaterThan : QuantityEvaluator, IQuantityEvaluator
    {
		/// <summary>
		/// Passes on the first non-null value strictly greater than the rule's number, so a value
		/// equal to the rule does not pass.
		/// </summary>
		public bool Evaluate(ExpressionRow exprRow, IEnumerable<string> actualValues)
		{
			foreach (String actualValue in actualValues)
			{
				if (actualValue != null)
				{
					if (IsGreaterThan(exprRow, actualValue))
					{
						return true;
					}
				}
			}
			return false;
		}
    }

	class LowerThan : QuantityEvaluator, IQuantityEvaluator
    {
		/// <summary>
		/// Lower-than is computed as strictly lower after both values parse; for example, "3" against
		/// rule 10 is lower, so the rule passes on that value.
		/// </summary>
		public bool Evaluate(ExpressionRow exprRow, IEnumerable<string> actualValues)
		{
			foreach (String actualValue in actualValues)
			{
				if (actualValue != null)
				{
					if (Compare(exprRow, actualValue, (propValue, exprRowValue) => propValue < exprRowValue))
					{
						return true;
					}
				}
			}
			return false;
		}
	}
}
