/*
 * Passes when any of the page's strings for the property is null or empty, and also when the row
 * has no value.
 */
namespace BrameVel.BL.Filters {
    using Spider.DB.Entities;

    public class IsNullOrEmpty : IExpressionEvaluator {
        public bool IsSatisfiedBy(ExpressionRow exprRow, PageHolder pageHolder) {
            if (exprRow.Value == null) {
                return true;
            }

            var propStrings = this.GetPropertyString(pageHolder, exprRow.Property);
            // An empty sequence of strings fails, so a property with no values at all is not
            // treated as empty.
            foreach (var propString in propStrings) {
                if (string.IsNullOrEmpty(propString)) {
                    return true;
                }
            }

            return false;
        }
    }
}
