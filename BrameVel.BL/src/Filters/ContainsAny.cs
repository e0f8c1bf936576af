/*
 * Checks whether any of a page's strings contains at least one of the comma-separated terms in the
 * row value, using a trie built once per row.
 */
namespace BrameVel.BL.Filters {
    using System.Collections.Generic;
    using System.Linq;
    using Spider.DataStructures;
    using Spider.DB.Entities;

    internal class ContainsAny : IContainsEvaluator {
        public bool Evaluate(ExpressionRow exprRow, IEnumerable<string> actualValues) {
            var caseSensitive = exprRow.CaseSensitive;
            // The preparer is set on the row on first use, so GetPreparedValue yields the
            // Trie<bool> that the cast below expects.
            if (exprRow.ValuePreparer == null) {
                exprRow.ValuePreparer = new Contains.ContainsAnyTriePreparer(caseSensitive);
            }

            var trie = (Trie<bool>)exprRow.GetPreparedValue();
            var ignoreCase = !caseSensitive;
            foreach (var text in actualValues) {
                // Null strings are skipped; if every string is null or the sequence is empty, the
                // result is false.
                if (text == null) {
                    continue;
                }

                if (trie.AllSubstringValues(text, ignoreCase).Any(x => x)) {
                    return true;
                }
            }

            return false;
        }
    }
}
