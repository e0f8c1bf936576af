/*
 * Filter rule that passes a page when any string of the chosen property is null or empty; a rule
 * with no value passes every page without reading the property.
 */
using System;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.Filters
{
    /// <summary>
    /// Gets the criteria for evaluating if the value of a specific property is empty.
    /// </summary>
    public class IsNullOrEmpty : IExpressionEvaluator
    {
		public bool IsSatisfiedBy(ExpressionRow exprRow, PageHolder pageHolder)
        {
            if (exprRow.Value == null)
            {
                return true;
            }
            var propStringCollection = this.GetPropertyString(pageHolder, exprRow.Property);
            // An empty property list yields false, because only an actual null or empty string
            // among the values counts.
            foreach (var propString in propStringCollection)
            {
                if (String.IsNullOrEmpty(propString))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
