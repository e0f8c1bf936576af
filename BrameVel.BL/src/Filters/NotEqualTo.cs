/*
 * Passes when some non-null page string does not compare as equal to the row value. Because the
 * helper also returns false when parsing fails, a non-numeric string such as "abc" passes, while
 * ["5"] against value "5" fails.
 */
namespace BrameVel.BL.Filters {
    using System.Collections.Generic;
    using Spider.DB.Entities;

    internal class NotEqualTo : QuantityEvaluator, IQuantityEvaluator {
        public bool Evaluate(ExpressionRow exprRow, IEnumerable<string> actualValues) {
            foreach (var propString in actualValues) {
                if ((propString != null) && !IsEqualTo(exprRow, propString)) {
                    return true;
                }
            }

            return false;
        }
    }
}
