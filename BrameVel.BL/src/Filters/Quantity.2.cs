/*
 * Builds numeric comparison evaluators, each holding one IQuantityEvaluator strategy chosen by its
 * factory, and runs it on the page's strings for the row's property. The static LongValuePreparer
 * is the shared way to turn a row's text value into a long for those strategies.
 */
namespace BrameVel.BL.Filters {
    using System;
    using Spider.DB.Entities;

    public class Quantity : IExpressionEvaluator {
        /// <summary>
        /// A single static instance is shared by all rows; it keeps no state, since Prepare depends
        /// only on its argument.
        /// </summary>
        public static readonly IValuePreparer ValuePreparer = new LongValuePreparer();

        private IQuantityEvaluator quantityEvaluator;

        private enum QuantityBehaviour {
            Equal,
            NotEqual,
            Greater,
            Lower
        }

        internal static IExpressionEvaluator GetEqualTo() {
            return new Quantity(QuantityBehaviour.Equal);
        }

        internal static IExpressionEvaluator GetNotEqualTo() {
            return new Quantity(QuantityBehaviour.NotEqual);
        }

        internal static IExpressionEvaluator GetGreaterThan() {
            return new Quantity(QuantityBehaviour.Greater);
        }

        internal static IExpressionEvaluator GetLowerThan() {
            return new Quantity(QuantityBehaviour.Lower);
        }

        private Quantity(QuantityBehaviour quantityBehaviour) {
            switch (quantityBehaviour) {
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

            default:
                // Only an enum value outside the four declared members can reach this branch.
                throw new ArgumentException("Invalid 'QuantityBehaviour' value ");
            }
        }

        /// <summary>
        /// Unlike Contains, a row with a null value is not passed up front; the comparison strategy
        /// receives it and decides the outcome.
        /// </summary>
        public bool IsSatisfiedBy(ExpressionRow exprRow, PageHolder pageHolder) {
            var propStr = this.GetPropertyString(pageHolder, exprRow.Property);
            var result = quantityEvaluator.Evaluate(exprRow, propStr);

            return result;
        }

        /// <summary>
        /// Parses the row value with long.TryParse under the current culture and returns the boxed
        /// long, or null on failure, so callers must check for null before unboxing.
        /// </summary>
        private class LongValuePreparer : IValuePreparer {
            public object Prepare(string value) {
                var result = 0L;
                var success = long.TryParse(value, out result);
                // Example: "12" gives 12L, while "1.5", "" or a number beyond the range of long
                // all give null.
                if (!success) {
                    return null;
                }

                return result;
            }
        }
    }
}
