/*
 * Builds filter evaluators that test whether any string gathered for a row's property equals
 * "true" or "false", ignoring case. The two static factories pick a behaviour. The private
 * constructor maps that behaviour to an IsTrue or IsFalse evaluator. IsSatisfiedBy passes the
 * property strings to that evaluator.
 */
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;


namespace BrameVel.BL.Filters
{
    public class Boolean : IExpressionEvaluator
    {
        IBooleanEvaluator booleanEvaluator;

        enum BooleanBehaviour { IsTrue, IsFalse }

        public static IExpressionEvaluator GetIsTrue()
        {
            return new Boolean(BooleanBehaviour.IsTrue);
        }

        public static IExpressionEvaluator GetIsFalse()
        {
            return new Boolean(BooleanBehaviour.IsFalse);
        }

        /// <summary>
        /// Only the two factories call this private constructor, and each passes a defined enum
        /// member, so the evaluator field is set once here before any call to IsSatisfiedBy.
        /// </summary>
        Boolean(BooleanBehaviour booleanBehaviour)
        {
            switch (booleanBehaviour)
            {
                case BooleanBehaviour.IsTrue:
                    this.booleanEvaluator = new IsTrue();
                    break;
                case BooleanBehaviour.IsFalse:
                    this.booleanEvaluator = new IsFalse();
                    break;
                default:
                    throw new System.ArgumentException("Invalid 'BooleanEvaluator' value "); 

            }
        }

        public bool IsSatisfiedBy(ExpressionRow exprRow, PageHolder pageHolder)
        {
            IEnumerable<string> actualValues = this.GetPropertyString(pageHolder, exprRow.Property);

            return this.booleanEvaluator.Evaluate(exprRow, actualValues);
        }
    }

    class BooleanEvaluator : IBooleanEvaluator
    {
        string booleanValue;

        public BooleanEvaluator(string booleanValue)
        {
            this.booleanValue = booleanValue;
        }

        /// <summary>
        /// Returns true at the first non-null value that equals the stored word, ignoring case;
        /// e.g. values {null, "True"} checked against "true" give true. Null entries are skipped,
        /// and an empty sequence gives false. The row argument is not read here.
        /// </summary>
        public bool Evaluate(ExpressionRow exprRow, IEnumerable<string> actualValues)
        {
            foreach (string actual in actualValues)
            {
                if (actual == null)
                    continue;

                if (string.Compare(actual, this.booleanValue, System.StringComparison.InvariantCultureIgnoreCase) == 0)
                    return true;
            }
            return false;
        }
    }

    class IsTrue : BooleanEvaluator
    {
        public IsTrue()
            : base("true")
        {

        }
    }

    class IsFalse : BooleanEvaluator
    {
        public IsFalse()
            : base("false")
        {

        }
    }
}
