/*
 * Passes when any non-null page string parses as a whole number equal to the row's numeric value,
 * using the shared comparison helper.
 */
namespace BrameVel.BL.Filters {
    using System.Collections.Generic;
    using Spider.DB.Entities;

    internal class EqualTo : QuantityEvaluator, IQuantityEvaluator {
        public bool Evaluate(ExpressionRow exprRow, IEnumerable<string> actualValues) {
            foreach (var propString in actualValues) {
                if ((propString != null) && IsEqualTo(exprRow, propString)) {
                    return true;
                }
            }

            return false;
        }
    }
}
