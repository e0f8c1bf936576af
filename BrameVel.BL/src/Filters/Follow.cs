/*
 * Decides whether a page's follow directive is on (IsFollow) or off (IsNofollow), based on a flag
 * fixed at construction.
 */
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.Filters
{
    public class Follow : IExpressionEvaluator
    {
        private bool isFollow;

        public static IExpressionEvaluator GetIsFollow()
        {
            return new Follow(true);
        }

        public static IExpressionEvaluator GetIsNofollow()
        {
            return new Follow(false);
        }

        private Follow(bool isFollow)
        {
            this.isFollow = isFollow;
        }

        public bool IsSatisfiedBy(ExpressionRow exprRow, PageHolder pageHolder)
        {
            CrawledPage crawledPage = pageHolder.Page;

            // Follow is nullable. When it has no value, neither operator is satisfied, so a page
            // with no recorded directive matches neither rule.
            if (!isFollow)
            {
                return crawledPage.Follow.HasValue && (false == crawledPage.Follow.Value);
            }
            else
            {
                return crawledPage.Follow.HasValue && crawledPage.Follow.Value;
            }
        }
    }
}
