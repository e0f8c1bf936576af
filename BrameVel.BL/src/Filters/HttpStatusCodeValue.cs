/*
 * Filter rule that classifies a page by its HTTP status code. The range and class operators pass
 * the page's stored status to HttpFetcher helpers. EqualTo instead compares the rule's text with
 * the first string of the chosen property. Any other operator throws NotImplementedException, so
 * each new status operator needs its own case here.
 */
using System;
using System.Linq;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider;

namespace BrameVel.BL.Filters
{
    public class HttpStatusCodeValue : IExpressionEvaluator
    {
        public bool IsSatisfiedBy(ExpressionRow exprRow, PageHolder pageHolder)
        {
            var statusCode = pageHolder.Page.StatusCode;

            switch (exprRow.Operator)
            {
                case ExpressionOperator.Is2xx:
                    return HttpFetcher.Is2xxResponse(statusCode);

                case ExpressionOperator.Is3xx:
                    return HttpFetcher.Is3xxResponse(statusCode);

                case ExpressionOperator.Is4xx:
                    return HttpFetcher.Is4xxResponse(statusCode);

                case ExpressionOperator.Is5xx:
                    return HttpFetcher.Is5xxResponse(statusCode);

                case ExpressionOperator.IsHttpStatusValue:
                    string statusCodeString = exprRow.Value;
                    // A missing or empty expected code never matches, and in that case the
                    // property is not read at all.
                    if (string.IsNullOrEmpty(statusCodeString)) return false;

                    // Only the first property string counts. If there is none, FirstOrDefault
                    // gives null, and comparing a non-empty string with null is never 0, so the
                    // rule fails.
                    var realPropVals = this.GetPropertyString(pageHolder, exprRow.Property);
                    var firstStatusCode = realPropVals.ToList().FirstOrDefault();

                    // The comparison is culture-invariant and case-sensitive, so "404" matches
                    // only "404" exactly and not " 404".
                    return string.Compare(statusCodeString, firstStatusCode, StringComparison.InvariantCulture) == 0;

                case ExpressionOperator.IsOK:
                    return HttpFetcher.IsOKLikeResponse(statusCode);

                case ExpressionOperator.IsRedirect:
                    return HttpFetcher.IsRedirect(statusCode);

                case ExpressionOperator.IsNotFound:
                    return HttpFetcher.IsNotFoundResponse(statusCode);

                case ExpressionOperator.IsNotOK:
                    // A page counts as an error only when a positive status was recorded and that
                    // status is not OK-like, so a status of 0 never counts as an error.
                    return (int)statusCode > 0 && !HttpFetcher.IsOKLikeResponse(statusCode);

                default:
                    throw new NotImplementedException();
            }
        }
    }
}
