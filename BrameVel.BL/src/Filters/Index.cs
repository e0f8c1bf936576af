/*
 * Decides whether a page's index directive is on (IsIndex) or off (IsNoIndex), based on a flag
 * fixed at construction.
 */
using System;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.Filters
{
    public class Index : IExpressionEvaluator
    {
        private bool isIndex;

        public static IExpressionEvaluator GetIsIndex()
        {
            return new Index(true);
        }

        public static IExpressionEvaluator GetIsNoIndex()
        {
            return new Index(false);
        }

        private Index(bool isIndex)
        {
            this.isIndex = isIndex;
        }

        public bool IsSatisfiedBy(ExpressionRow exprRow, PageHolder pageHolder)
        {
            CrawledPage crawledPage = pageHolder.Page;

            // A page whose Index has no value satisfies neither IsIndex nor IsNoIndex; only a
            // recorded true or false can match.
            if (!isIndex)
            {
                return crawledPage.Index.HasValue && (false == crawledPage.Index.Value);
            }
            else
            {
                return crawledPage.Index.HasValue && crawledPage.Index.Value;
            }
        }
    }
}
