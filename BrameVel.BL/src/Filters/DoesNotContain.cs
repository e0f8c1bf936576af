/*
 * Passes only when no non-null page string contains the row value; an empty sequence, or one
 * holding only nulls, passes.
 */
namespace BrameVel.BL.Filters {
    using System;
    using System.Collections.Generic;
    using Spider.DB.Entities;

    internal class DoesNotContain : IContainsEvaluator {
        public bool Evaluate(ExpressionRow exprRow, IEnumerable<string> actualValues) {
            var comparisonType = exprRow.CaseSensitive ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase;
            int idx;
            foreach (var text in actualValues) {
                if (text == null) {
                    continue;
                }

                idx = text.IndexOf(exprRow.Value, comparisonType);
                // One string containing the value is enough to fail the whole page.
                if (idx != -1) {
                    return false;
                }
            }

            return true;
        }
    }
}
