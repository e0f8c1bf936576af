/*
 * Evaluates status-code filter rows against a crawled page. Most operators classify the page's
 * HttpStatusCode through HttpFetcher helpers, while HttpStatusEquals compares the row's value with
 * the first string returned for the row's property. Any other operator throws
 * NotImplementedException.
 */
using System.Linq;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.Filters
{
    public class HttpStatusCodeValue : IExpressionEvaluator
    {

        public bool IsSatisfiedBy(ExpressionRow exprRow, PageHolder pageHolder)
        {
            System.Net.HttpStatusCode status = pageHolder.Page.StatusCode;

            ExpressionOperator exprOption = exprRow.Operator;

            switch (exprOption)
            {
                case ExpressionOperator.HttpSuccess:
                    return HttpFetcher.Is2xxResponse(status);
                case ExpressionOperator.HttpRedirection:
                    return HttpFetcher.Is3xxResponse(status);
                case ExpressionOperator.HttpClientError:
                    return HttpFetcher.Is4xxResponse(status);
                case ExpressionOperator.HttpServerError:
                    return HttpFetcher.Is5xxResponse(status);

                case ExpressionOperator.HttpStatusEquals:
                    {
                        // An empty or null filter value never matches. Otherwise the comparison is
                        // culture-invariant and case-sensitive, and an empty property sequence
                        // yields a null actual value, which gives false.
                        string value = exprRow.Value;

                        if (string.IsNullOrEmpty(value))
                            return false;

                        var actualValues = this.GetPropertyString(pageHolder, exprRow.Property);

                        string actual = actualValues.ToList().FirstOrDefault();

                        return string.Compare(value, actual, System.StringComparison.InvariantCulture) == 0;
                    }
                case ExpressionOperator.HttpOkLike:
                    return HttpFetcher.IsOKLikeResponse(status);
                case ExpressionOperator.HttpAnyRedirect:
                    return HttpFetcher.IsRedirect(status);
                case ExpressionOperator.HttpNotFound:
                    return HttpFetcher.IsNotFoundResponse(status);
                case ExpressionOperator.HttpError:
                    // A status whose integer value is 0 or below never counts as an error here,
                    // whatever IsOKLikeResponse returns for it.
                    return ((int)status > 0 && !HttpFetcher.IsOKLikeResponse(status));
                default:
                    throw new System.NotImplementedException();
            }
        }
    }
}
