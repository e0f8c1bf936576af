/*
 * Filter rule that decides whether a page is canonical. Both operators require an HTML page with
 * an OK-like status. Canonical then passes when no canonical URL is set or when it equals the page
 * URL. NonCanonical passes only when a canonical URL is set and differs from the page URL, so the
 * two never both pass for the same page.
 */
using System;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.Filters
{
	public class UrlEvaluator : IExpressionEvaluator
    {
		public bool IsSatisfiedBy(ExpressionRow exprRow, PageHolder pageHolder)
        {
			var page = pageHolder.Page;
            var canonicalUrl = page.CanonicalUrl;
            var url = page.Url;
            var isOKLikeResponse = HttpFetcher.IsOKLikeResponse(page.StatusCode);
            var isHtmlPage = page.PageType == EnumPageType.Page;

			switch (exprRow.Operator)
            {
                case ExpressionOperator.IsCanonical:
                    return isHtmlPage && isOKLikeResponse && (canonicalUrl == null || canonicalUrl == url);

                case ExpressionOperator.IsNotCanonical:
                    return isHtmlPage && isOKLikeResponse && (canonicalUrl != null && canonicalUrl != url);

                default:
                    throw new NotImplementedException();
            }
        }
    }
}
