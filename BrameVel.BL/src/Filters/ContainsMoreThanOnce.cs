/*
 * Passes when a single page string holds the row value at least twice without overlap; matches in
 * different strings are never added together.
 */
namespace BrameVel.BL.Filters {
    using System;
    using System.Collections.Generic;
    using Spider.DB.Entities;

    internal class ContainsMoreThanOnce : IContainsEvaluator {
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

                // The second search starts where the first match ends, so overlapping matches do
                // not count. Example: "aaa" with value "aa" finds index 0, searches again from 2,
                // finds nothing, and the string does not pass.
                idx1 = text.IndexOf(exprRow.Value, Math.Min(idx0 + exprRow.Value.Length, text.Length), comparisonType);
                if (idx1 != -1) {
                    return true;
                }
            }

            return false;
        }
    }
}
