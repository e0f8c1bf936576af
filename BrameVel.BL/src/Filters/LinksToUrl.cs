/*
 * Filter rule that passes a page when one of its links points exactly at the URL given in the
 * rule's value. It also provides a helper that builds a one-row custom filter for that test. The
 * evaluator walks the page's links, skips any whose protocol or scheme-and-authority is not a
 * prefix of the target, and then compares the full URL strings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.Filters
{
    public class LinksToUrl : IExpressionEvaluator
    {
        internal static IExpressionEvaluator GetLinksToUrl()
        {
            return new LinksToUrl();
        }

		public bool IsSatisfiedBy(ExpressionRow exprRow, PageHolder pageHolder)
        {
            // A null holder, or a page with no extracted links, fails at once.
            if (pageHolder == null || pageHolder.PageLinks == null || pageHolder.PageLinks.Count == 0)
            {
                return false;
            }

            string expression = exprRow.Value;

            foreach (var linkDescriptor in pageHolder.PageLinks)
            {
                if (linkDescriptor.Url == null)
                {
                    continue;
                }
                if (expression != null && !expression.StartsWith(linkDescriptor.Protocol, StringComparison.InvariantCulture))
                {
                    continue;
                }
                if (expression != null &&
                    !expression.StartsWith(linkDescriptor.Url.GetLeftPart(UriPartial.Authority), StringComparison.InvariantCulture))
                {
                    continue;
                }
                // The final test is an exact string equality against the link's Uri.ToString, so a
                // link that differs only by a trailing slash does not match, and a null rule value
                // never matches.
                if (linkDescriptor.Url.ToString() == expression) return true;
            }

            return false;
        }

        /// <summary>
        /// Builds a filter named from the localized mask, holding a single InLinks/LinkTo row whose
        /// value is the given URL; the row refers back to the filter that contains it.
        /// </summary>
        public static CustomFilter GetFilterForInLinks(string uriString)
        {
            CustomFilter customFilter = new CustomFilter();
            customFilter.Name = String.Format(CultureInfo.InvariantCulture, BLStrings.CFLinksToUrlMask, uriString);
            List<ExpressionRow> expressionRowList = new List<ExpressionRow>();
            expressionRowList.Add(new ExpressionRow()
            {
                CustomFilter = customFilter,
                Property = QuerableProperty.PageLinks,
                Operator = ExpressionOperator.LinksToURL,
                Value = uriString
			});
            customFilter.ExpressionList = expressionRowList;

            return customFilter;
        }


    }
}
