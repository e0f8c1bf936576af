/*
 * Classifies a crawled page as canonical or non-canonical by comparing its stored canonical URL
 * with its own URL, counting only HTML pages with an OK-like status.
 */
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.Filters
{
    public class UrlEvaluator : IExpressionEvaluator
    {
        public bool IsSatisfiedBy(ExpressionRow exprRow, PageHolder pageHolder)
        {
            CrawledPage page = pageHolder.Page;

            string canonicalUrl = page.CanonicalUrl;

            string url = page.Url;

            bool statusCodeOK = HttpFetcher.IsOKLikeResponse(page.StatusCode);

            bool isHtml = page.PageType == EnumPageType.HTML;

            switch (exprRow.Operator)
            {
                case ExpressionOperator.UrlIsCanonical:
                    // A page with no canonical URL counts as canonical. The string comparison is
                    // ordinal and case-sensitive, so URLs that differ only in case are
                    // non-canonical.
                    return isHtml && statusCodeOK && (canonicalUrl == null || canonicalUrl == url);

                case ExpressionOperator.NonCanonicalUrl:
                    return isHtml && statusCodeOK && (canonicalUrl != null && canonicalUrl != url);

                default:
                    throw new System.NotImplementedException(); 
            }
        }
    }
}
