/*
 * Passes when some non-null page string equals the row value as a whole string, not as a
 * substring, under the invariant culture with optional case-insensitivity.
 */
namespace BrameVel.BL.Filters {
    using System;
    using System.Collections.Generic;
    using Spider.DB.Entities;

    internal class ExactlyMatches : IContainsEvaluator {
        public bool Evaluate(ExpressionRow exprRow, IEnumerable<string> actualValues) {
            var comparisonType = exprRow.CaseSensitive ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase;
            foreach (var text in actualValues) {
                if (text == null) {
                    continue;
                }

                var compare = string.Compare(text, exprRow.Value, comparisonType);
                // Only the zero result counts; the sign of a non-zero result, which gives the sort
                // order, is not used.
                if (compare == 0) {
                    return true;
                }
            }

            return false;
        }
    }
}
