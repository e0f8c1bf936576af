/*
 * Filter rule that passes a page when any string value of the chosen property equals "true" or
 * "false", ignoring case. The two static factories choose the behaviour, and the private
 * constructor maps it to an IsTrue or IsFalse evaluator. IsSatisfiedBy reads the property strings
 * through GetPropertyString and hands the comparison to that evaluator.
 */
using System;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.Filters
{
    /// <summary>
    /// Gets the criteria for evaluating if a specific property value is True or False.
    /// </summary>
    public class Boolean : IExpressionEvaluator
    {
        enum BooleanBehaviour
        {
            IsTrue,
            IsFalse
        }

        /// <summary>
        /// Set once by the constructor and never changed, so each instance tests for only one of
        /// the two words.
        /// </summary>
        private IBooleanEvaluator booleanEvaluator;

        /// <summary>
        /// Gets the criteria for evaluating whether a specific property values is True.
        /// </summary>
        /// <returns>
        /// An IExpressionEvaluator instance.
        /// </returns>
        public static IExpressionEvaluator GetIsTrue()
        {
            return new Boolean(BooleanBehaviour.IsTrue);
        }

        /// <summary>
        /// Gets the criteria for evaluating whether a specific property values is False.
        /// </summary>
        /// <returns>
        /// An IExpressionEvaluator instance.
        /// </returns>
        public static IExpressionEvaluator GetIsFalse()
        {
            return new Boolean(BooleanBehaviour.IsFalse);
        }

        
		private Boolean(BooleanBehaviour booleanBehaviour)
		{
			switch (booleanBehaviour)
			{
				case BooleanBehaviour.IsTrue:
					booleanEvaluator = new IsTrue();
					break;

				case BooleanBehaviour.IsFalse:
					booleanEvaluator = new IsFalse();
					break;

				// Reached only for a value cast from outside the enum, because both named
				// behaviours are handled above.
				default:
					throw new ArgumentException("Invalid 'BooleanEvaluator' value ");
			}
		}


		public bool IsSatisfiedBy(ExpressionRow exprRow, PageHolder pageHolder)
		{
			// A property with no string values yields false, because the evaluator needs at least
			// one matching value.
			var propStringCollection = this.GetPropertyString(pageHolder, exprRow.Property);
			return booleanEvaluator.Evaluate(exprRow, propStringCollection);
		}
    }
}
