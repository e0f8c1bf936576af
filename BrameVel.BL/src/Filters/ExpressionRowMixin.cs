/*
 * Routes a filter row to the object that can test it. A table is built once, when the type is
 * first used, and it maps each operator to a shared evaluator instance. IsSatisfiedBy takes the
 * row's operator, finds its evaluator and hands over both the row and the page. The evaluator
 * returns the answer. Because one instance serves every row and page, the evaluators must not keep
 * state between calls.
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
		/// Runs in the static initializer. Any exception here, such as a duplicate key, leaves the
		/// whole type unusable.
		/// </summary>
		private static Dictionary<ExpressionOperator, IExpressionEvaluator> evaluatorsCache = InitEvaluatorsCache();

		/// <summary>
		/// Dictionary.Add throws on a repeated key, so each operator may be registered only once.
		/// An operator left out here makes IsSatisfiedBy throw for every row that uses it.
		/// </summary>
		private static Dictionary<ExpressionOperator, IExpressionEvaluator> InitEvaluatorsCache()
		{
			Dictionary<ExpressionOperator, IExpressionEvaluator> d = new Dictionary<ExpressionOperator, IExpressionEvaluator>();
			d.Add(ExpressionOperator.Contains, Contains.GetContains());
			d.Add(ExpressionOperator.ContainsMoreThanOnce, Contains.GetContainsMoreThanOnce());
			d.Add(ExpressionOperator.ContainsOnlyOnce, Contains.GetContainsOnlyOnce());
			d.Add(ExpressionOperator.ContainsAny, Contains.GetContainsAny());
			d.Add(ExpressionOperator.DoesNotContain, Contains.GetDoesNotContain());
			d.Add(ExpressionOperator.ExactlyMatches, Contains.GetExactlyMatches());
			d.Add(ExpressionOperator.IsNullOrEmpty, new IsNullOrEmpty());
			d.Add(ExpressionOperator.EqualTo, Quantity.GetEqualTo());
			d.Add(ExpressionOperator.NotEqualTo, Quantity.GetNotEqualTo());
			d.Add(ExpressionOperator.GreaterThan, Quantity.GetGreaterThan());
			d.Add(ExpressionOperator.LowerThan, Quantity.GetLowerThan());
			d.Add(ExpressionOperator.IsFollow, Follow.GetIsFollow());
			d.Add(ExpressionOperator.IsNofollow, Follow.GetIsNofollow());
			d.Add(ExpressionOperator.IsIndex, Index.GetIsIndex());
			d.Add(ExpressionOperator.IsNoindex, Index.GetIsNoIndex());
			d.Add(ExpressionOperator.IsNotPresent, Present.GetIsNotPresent());
			d.Add(ExpressionOperator.IsPresent, Present.GetIsPresent());
			d.Add(ExpressionOperator.IsPresentMoreThanOnce, Present.GetIsPresentMoreThanOnce());
			d.Add(ExpressionOperator.StartsWith, StringsEvaluator.GetStartsWith());
			d.Add(ExpressionOperator.DoesNotStartWith, StringsEvaluator.GetDoesNotStartWith());
			d.Add(ExpressionOperator.EndsWith, StringsEvaluator.GetEndsWith());
			d.Add(ExpressionOperator.DoesNotEndWith, StringsEvaluator.GetDoesNotEndWith());
			// One instance is registered for both canonical operators. Any difference in behaviour
			// must therefore come from the row it is given, not from its own fields.
			var urlEvaluator = new UrlEvaluator();
			d.Add(ExpressionOperator.IsCanonical, urlEvaluator);
			d.Add(ExpressionOperator.IsNotCanonical, urlEvaluator);
			d.Add(ExpressionOperator.IsPartOfTitle, Title.GetIsPartOfTitle());
			d.Add(ExpressionOperator.IsNotPartOfTitle, Title.GetIsNotPartOfTitle());
			d.Add(ExpressionOperator.IsBeginningOfTitle, Title.GetIsBeginningOfTitle());
			d.Add(ExpressionOperator.IsEndOfTitle, Title.GetIsEndOfTitle());
			d.Add(ExpressionOperator.LinksToDomain, LinksToDomain.GetLinksToDomain());
			d.Add(ExpressionOperator.LinksToDomainExact, LinksToDomain.GetLinksToDomainExact());
			d.Add(ExpressionOperator.LinksToDomainNoFollow, LinksToDomain.GetLinksToDomainNoFollow());
			d.Add(ExpressionOperator.LinksToDomainNoFollowExact, LinksToDomain.GetLinksToDomainNoFollowExact());
			d.Add(ExpressionOperator.LinksToDomainFollow, LinksToDomain.GetLinksToDomainFollow());
			d.Add(ExpressionOperator.LinksToDomainFollowExact, LinksToDomain.GetLinksToDomainFollowExact());
			d.Add(ExpressionOperator.LinksToExternalDomain, LinksToExternalDomain.GetLinksToExternalDomain());
			d.Add(ExpressionOperator.LinksToExternalDomainFollow, LinksToExternalDomain.GetLinksToExternalDomainFollow());
			d.Add(ExpressionOperator.LinksToExternalDomainNoFollow, LinksToExternalDomain.GetLinksToExternalDomainNoFollow());
			d.Add(ExpressionOperator.LinksToURL, LinksToUrl.GetLinksToUrl());
			// All status and redirect operators share this single object. It can only tell them
			// apart through the operator on the row it receives.
			var httpStatusCodeValue = new HttpStatusCodeValue();
			d.Add(ExpressionOperator.Is4xx, httpStatusCodeValue);
			d.Add(ExpressionOperator.Is3xx, httpStatusCodeValue);
			d.Add(ExpressionOperator.Is2xx, httpStatusCodeValue);
			d.Add(ExpressionOperator.Is5xx, httpStatusCodeValue);
			d.Add(ExpressionOperator.IsOK, httpStatusCodeValue);
			d.Add(ExpressionOperator.IsRedirect, httpStatusCodeValue);
			d.Add(ExpressionOperator.IsNotFound, httpStatusCodeValue);
			d.Add(ExpressionOperator.IsNotOK, httpStatusCodeValue);
			d.Add(ExpressionOperator.IsHttpStatusValue, httpStatusCodeValue);
			return d;
		}

		/// <summary>
		/// Extension method, so callers write row.IsSatisfiedBy(page). The result is whatever the
		/// matching evaluator returns for this row and page.
		/// </summary>
		public static bool IsSatisfiedBy(this ExpressionRow @this, PageHolder pageHolder)
		{
			IExpressionEvaluator evaluator;
			// Operators missing from the table are rejected with an exception that carries the
			// operator's name. They do not quietly evaluate to false.
			if (!evaluatorsCache.TryGetValue(@this.Operator, out evaluator))
			{
				throw new NotImplementedException(@this.Operator.ToString());
			}

			// Passes the whole row, so the evaluator can read its operator, property, value and
			// case flag.
			return evaluator.IsSatisfiedBy(@this, pageHolder);
		}
	}
}
