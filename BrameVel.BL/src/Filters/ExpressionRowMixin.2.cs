/*
 * Evaluates a filter row against a crawled page by passing it to the evaluator registered for the
 * row's operator. A static table maps each ExpressionOperator to an IExpressionEvaluator and is
 * built once by the field initializer. Some operators share one instance: a UrlEvaluator serves
 * both regex operators, and an HttpStatusCodeValue serves all nine status and redirect operators.
 * For those, the row passed to IsSatisfiedBy is the only input that tells the cases apart.
 * IsSatisfiedBy looks up the row's operator and delegates to the evaluator it finds, or throws
 * when none is registered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.Filters
{
	public static class ExpressionRowMixin
	{
		/// <summary>
		/// Filled during type initialization, before any call to IsSatisfiedBy. In this class it is
		/// only read afterwards, which is why the lookups take no lock.
		/// </summary>
		static Dictionary<ExpressionOperator, IExpressionEvaluator> evaluatorsCache = InitEvaluatorsCache();

		/// <summary>
		/// Dictionary.Add throws on a duplicate key. Registering an operator twice would therefore
		/// fail the type initializer, and every later use of ExpressionRowMixin would throw
		/// TypeInitializationException.
		/// </summary>
		static Dictionary<ExpressionOperator, IExpressionEvaluator> InitEvaluatorsCache()
		{
			var cache = new Dictionary<ExpressionOperator, IExpressionEvaluator>();

			// Contains
			cache.Add(ExpressionOperator.ContainsCaseSensitive, Contains.GetContains());
			cache.Add(ExpressionOperator.ContainsMoreThanOnceCaseSensitive, Contains.GetContainsMoreThanOnce());
			cache.Add(ExpressionOperator.ContainsOnlyOnceCaseSensitive, Contains.GetContainsOnlyOnce());
			cache.Add(ExpressionOperator.ContainsAnyCaseSensitive, Contains.GetContainsAny());
			cache.Add(ExpressionOperator.DoesNotContainsCaseSensitive, Contains.GetDoesNotContain());
			cache.Add(ExpressionOperator.ExactlyMatchesCaseSensitive, Contains.GetExactlyMatches());

			// is not empty
			cache.Add(ExpressionOperator.IsNotEmpty, new IsNullOrEmpty());

			// Qantity			
			cache.Add(ExpressionOperator.EqualTo, Quantity.GetEqualTo());
			cache.Add(ExpressionOperator.NotEqualTo, Quantity.GetNotEqualTo());
			cache.Add(ExpressionOperator.GreaterThan, Quantity.GetGreaterThan());
			cache.Add(ExpressionOperator.LowerThan, Quantity.GetLowerThan());
			
			// Follow No Follow
			cache.Add(ExpressionOperator.Follow, Follow.GetIsFollow());
			cache.Add(ExpressionOperator.NoFollow, Follow.GetIsNofollow());

			// Index NoIndex
			cache.Add(ExpressionOperator.Index, Index.GetIsIndex());
			cache.Add(ExpressionOperator.NoIndex, Index.GetIsNoIndex());
			
			// IsPresent
			cache.Add(ExpressionOperator.IsNotPresent, Present.GetIsNotPresent());							
			cache.Add(ExpressionOperator.IsPresent, Present.GetIsPresent());							
			cache.Add(ExpressionOperator.IsPresentMoreThanOnce, Present.GetIsPresentMoreThanOnce());							

			// Starts with
			cache.Add(ExpressionOperator.StartsWithCaseSensitive, StringsEvaluator.GetStartsWith());
			cache.Add(ExpressionOperator.DoesNotStartWithCaseSensitive, StringsEvaluator.GetDoesNotStartWith());
			cache.Add(ExpressionOperator.EndsWithCaseSensitive, StringsEvaluator.GetEndsWith());
			cache.Add(ExpressionOperator.DoesNotEndWithCaseSensitive, StringsEvaluator.GetDoesNotEndWith());

			// Regex
			var urlEvaluator = new UrlEvaluator();
			cache.Add(ExpressionOperator.ContainsCaseSensitiveExpr, urlEvaluator);
			cache.Add(ExpressionOperator.DoesNotContainCaseSensitiveExpr, urlEvaluator);

			// title
			cache.Add(ExpressionOperator.IsPartOfTitle, Title.GetIsPartOfTitle());
			cache.Add(ExpressionOperator.IsNotPartOfTitle, Title.GetIsNotPartOfTitle());
			cache.Add(ExpressionOperator.IsBeginningOfTitle, Title.GetIsBeginningOfTitle());
			cache.Add(ExpressionOperator.IsEndOfTitle, Title.GetIsEndOfTitle());

			// links to domain
			cache.Add(ExpressionOperator.LinksToDomain, LinksToDomain.GetLinksToDomain());
			cache.Add(ExpressionOperator.LinksToDomainExact, LinksToDomain.GetLinksToDomainExact());
			cache.Add(ExpressionOperator.LinksToDomainNoFollow, LinksToDomain.GetLinksToDomainNoFollow());
			cache.Add(ExpressionOperator.LinksToDomainNoFollowExact, LinksToDomain.GetLinksToDomainNoFollowExact());
			cache.Add(ExpressionOperator.LinksToDomainFollow, LinksToDomain.GetLinksToDomainFollow());
			cache.Add(ExpressionOperator.LinksToDomainFollowExact, LinksToDomain.GetLinksToDomainFollowExact());			

			// links to external domain
			cache.Add(ExpressionOperator.LinksToExternalDomain, LinksToExternalDomain.GetLinksToExternalDomain());
			cache.Add(ExpressionOperator.LinksToExternalDomainFollow, LinksToExternalDomain.GetLinksToExternalDomainFollow());
			cache.Add(ExpressionOperator.LinksToExternalDomainNoFollow, LinksToExternalDomain.GetLinksToExternalDomainNoFollow());

			// links to url
			cache.Add(ExpressionOperator.LinksToUrl, LinksToUrl.GetLinksToUrl());

			// StatusCode
			var httpStatusCodeValue = new HttpStatusCodeValue();
			cache.Add(ExpressionOperator.StatusCodeIs, httpStatusCodeValue);
			cache.Add(ExpressionOperator.StatusCodeClassIs, httpStatusCodeValue);
			cache.Add(ExpressionOperator.StatusCodeIsNot, httpStatusCodeValue);
			cache.Add(ExpressionOperator.StatusCodeClassIsNot, httpStatusCodeValue);
			cache.Add(ExpressionOperator.IsRedirect, httpStatusCodeValue);
			cache.Add(ExpressionOperator.IsNotRedirect, httpStatusCodeValue);
			cache.Add(ExpressionOperator.IsRedirectLoop, httpStatusCodeValue);
			cache.Add(ExpressionOperator.IsStatusOk, httpStatusCodeValue);
			cache.Add(ExpressionOperator.IsNotStatusOk, httpStatusCodeValue);


			return cache;
		}

		/// <summary>
		/// Extension method, so a filter can be tested as row.IsSatisfiedBy(pageHolder).
		/// </summary>
		public static bool IsSatisfiedBy(this ExpressionRow @this, PageHolder pageHolder)
		{
			IExpressionEvaluator evaluator = null;
			// An operator with no entry in the table, even one that ExpressionOperatorBag
			// classifies, ends in NotImplementedException with the operator's name as the message.
			if (!evaluatorsCache.TryGetValue(@this.Operator, out evaluator))
			{
				throw new NotImplementedException(@this.Operator.ToString());
			}

			// The row goes to the evaluator as well as the page, so shared evaluators can read its
			// operator and operands.
			return evaluator.IsSatisfiedBy(@this, pageHolder);
		}
	}
}
