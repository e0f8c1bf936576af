/*
 * Matches pages that link to one exact URL and builds the one-row custom filter that uses this
 * match. IsSatisfiedBy walks the page's link descriptors and compares each absolute URL string
 * with the row's value. GetFilterForInLinks names a filter from a format mask and attaches a
 * single LinkedUrl/LinksToUrl row for the given URI string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Links;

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
            if (pageHolder == null || pageHolder.PageLinks == null || pageHolder.PageLinks.Count == 0)
                return false;

            string value = exprRow.Value;

            foreach (LinkDescriptor linkDesc in pageHolder.PageLinks)
            {
                if (linkDesc.Url == null)
                    continue;

                // The two prefix checks skip links whose Protocol or scheme-plus-authority part
                // does not start the wanted value before the full ordinal comparison; a null value
                // skips both checks and then cannot equal a Url string.
                if (value != null && !value.StartsWith(linkDesc.Protocol, StringComparison.InvariantCulture))
                    continue;

                if (value != null && !value.StartsWith(linkDesc.Url.GetLeftPart(UriPartial.Authority), StringComparison.InvariantCulture))
                    continue;

                if (linkDesc.Url.ToString() == value)
                    return true;
            }

            return false;
        }

        public static CustomFilter GetFilterForInLinks(string uriString)
        {
            CustomFilter customFilter = new CustomFilter();

            customFilter.Name = string.Format(CultureInfo.InvariantCulture, BLStrings.CFLinksToUrlMask, uriString);

            ICollection<ExpressionRow> exprs = new List<ExpressionRow>();

            exprs.Add(new ExpressionRow()
            {
                CustomFilter = customFilter,
                Property = QuerableProperty.LinkedUrl,
                Operator = ExpressionOperator.LinksToUrl,
                Value = uriString,
            });

            customFilter.ExpressionList = exprs;

            return customFilter;
        }
    }
}
