/*
 * Passes as soon as one page string holds the row value exactly once, counting only
 * non-overlapping matches, even if other strings hold it several times.
 */
namespace BrameVel.BL.Filters {
    using System;
    using System.Collections.Generic;
    using Spider.DB.Entities;

    internal class ContainsOnlyOnce : IContainsEvaluator {
        public bool Evaluate(ExpressionRow exprRow, IEnumerable<string> actualValues) {
            var comparisonType = exprRow.CaseSensitive ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase;
            int idx0 = -1;
            int idx1 = -1;
            foreach (var text in actualValues) {
                if (text == null) {
                    continue;
                }

                idx0 = text.IndexOf(exprRow.Value, comparisonType);
                if (idx0 == -1) {
                    continue;
                }

                // The search restarts after the end of the first match. Example: "aaa" with value
                // "aa" matches at 0, finds nothing from index 2, and so counts as holding it once,
                // although a second overlapping match starts at 1.
                idx1 = text.IndexOf(exprRow.Value, Math.Min(idx0 + exprRow.Value.Length, text.Length), comparisonType);
                if (idx1 == -1) {
                    return true;
                }
            }

            return false;
        }
    }
}
