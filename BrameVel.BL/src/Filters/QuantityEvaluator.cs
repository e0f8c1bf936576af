/*
 * Shared numeric comparison for quantity evaluators: it parses a page string and the row value as
 * longs and applies a comparison delegate to them.
 */
namespace BrameVel.BL.Filters {
    using Spider.DB.Entities;

    internal class QuantityEvaluator {
        protected bool IsGreaterThan(ExpressionRow exprRow, string propString) {
            return Compare(exprRow, propString, (propValue, exprRowValue) => propValue > exprRowValue);
        }

        protected bool IsEqualTo(ExpressionRow exprRow, string propString) {
            return Compare(exprRow, propString, (propValue, exprRowValue) => propValue == exprRowValue);
        }

        protected bool Compare(ExpressionRow exprRow, string propString, System.Func<long, long, bool> compareFunc) {
            // A null input, a page string that is not a whole number, and a row value that cannot
            // be parsed all give false, whichever comparison is asked for.
            if ((propString == null) || (exprRow == null)) {
                return false;
            }

            long propValue = -1;
            var success = long.TryParse(propString, out propValue);
            if (!success) {
                return false;
            }

            // Installs the shared long preparer on the row the first time it is used, so that
            // GetPreparedValue returns a boxed long or null. Example: page "10", row "7" and
            // IsGreaterThan give 10 > 7, which is true.
            if (exprRow.ValuePreparer == null) {
                exprRow.ValuePreparer = Quantity.ValuePreparer;
            }

            var exprRowValue = exprRow.GetPreparedValue();
            if (exprRowValue == null) {
                return false;
            }

            return compareFunc.Invoke(propValue, (long)exprRow.GetPreparedValue());
        }
    }
}
