/*
 * Passes when at least one non-null page string contains the row value as a substring,
 * case-sensitively or not as the row says.
 */
namespace BrameVel.BL.Filters {
    using System;
    using System.Collections.Generic;
    using Spider.DB.Entities;

    internal class ContainsAtLeastOnce : IContainsEvaluator {
        public bool Evaluate(ExpressionRow exprRow, IEnumerable<string> actualValues) {
            // Both modes compare with the invariant culture, so results do not depend on the
            // machine's current culture.
            var comparisonType = exprRow.CaseSensitive ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase;
            foreach (var text in actualValues) {
                if (text == null) {
                    continue;
                }

                var idx = text.IndexOf(exprRow.Value, comparisonType);
                if (idx != -1) {
                    return true;
                }
            }

            return false;
        }
    }
}
