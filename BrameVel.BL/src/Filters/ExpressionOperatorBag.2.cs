/*
 * Sorts each ExpressionOperator into unary or n-ary and hands out one shared ExpressionOperatorBag
 * per operator value. GetOrCreate checks the static cache under a lock. On a miss it builds a bag,
 * sets its Type from the switch and stores it, so later calls for the same operator get the same
 * instance. An operator the switch does not list throws and is never cached.
 */
using System;
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.Filters
{
	/// <summary>
	/// we need a singleton instance per ExpressionOperator value
	/// </summary>
	public sealed class ExpressionOperatorBag
	{
		/// <summary>
		/// One instance per operator, built on first request and reused afterwards. Every access
		/// to the dictionary is made under a lock on it.
		/// </summary>
		static Dictionary<ExpressionOperator, ExpressionOperatorBag> bagsCache = new Dictionary<ExpressionOperator, ExpressionOperatorBag>();

		/// <summary>
		/// Private so that bags can only be made through GetOrCreate, which is what keeps one
		/// instance per operator.
		/// </summary>
		private ExpressionOperatorBag()
		{

		}
		
		/// <summary>
		/// Set exactly once inside GetOrCreate, before the bag is added to the cache, so a bag read
		/// from the cache always has its Type assigned.
		/// </summary>
		public ExpressionOperatorType Type { get; private set; }

		public static ExpressionOperatorBag GetOrCreate(ExpressionOperator expressionOperator)
		{
			// The lock covers both the lookup and the Add. Without it, two threads could both miss
			// for the same operator, and the second Dictionary.Add would throw on the duplicate
			// key.
			lock (bagsCache)
			{
			ExpressionOperatorBag bag = null;
			if (bagsCache.TryGetValue(expressionOperator, out bag))
			{
				return bag;
			}

			bag = new ExpressionOperatorBag();

			// Every listed operator falls into one of two groups. The first group becomes
			// UnaryOperator and the second NAryOperator.
			switch (expressionOperator)
			{
				case ExpressionOperator.ContainsCaseSensitive:
				case ExpressionOperator.DoesNotContainsCaseSensitive:
				case ExpressionOperator.ExactlyMatchesCaseSensitive:
				case ExpressionOperator.ContainsMoreThanOnceCaseSensitive:
				case ExpressionOperator.ContainsOnlyOnceCaseSensitive:
				case ExpressionOperator.ContainsAnyCaseSensitive:
				case ExpressionOperator.StartsWithCaseSensitive:
				case ExpressionOperator.DoesNotStartWithCaseSensitive:
				case ExpressionOperator.EndsWithCaseSensitive:
				case ExpressionOperator.DoesNotEndWithCaseSensitive:
				case ExpressionOperator.GreaterThan:
				case ExpressionOperator.LowerThan:
				case ExpressionOperator.EqualTo:
				case ExpressionOperator.NotEqualTo:
				case ExpressionOperator.LinksToDomain:
				case ExpressionOperator.LinksToDomainExact:
				case ExpressionOperator.LinksToDomainNoFollow:
				case ExpressionOperator.LinksToDomainNoFollowExact:
				case ExpressionOperator.LinksToDomainFollow:
				case ExpressionOperator.LinksToDomainFollowExact:
				case ExpressionOperator.LinksToUrl:
				case ExpressionOperator.IsRedirect:
					bag.Type = ExpressionOperatorType.UnaryOperator;
					break;
				case ExpressionOperator.Follow:
				case ExpressionOperator.NoFollow:
				case ExpressionOperator.Index:
				case ExpressionOperator.NoIndex:
				case ExpressionOperator.ContainsCaseSensitiveExpr:
				case ExpressionOperator.DoesNotContainCaseSensitiveExpr:
				case ExpressionOperator.IsPresent:
				case ExpressionOperator.IsPresentMoreThanOnce:
				case ExpressionOperator.IsNotPresent:
				case ExpressionOperator.IsPartOfTitle:
				case ExpressionOperator.IsNotPartOfTitle:
				case ExpressionOperator.IsBeginningOfTitle:
				case ExpressionOperator.IsEndOfTitle:
				case ExpressionOperator.LinksToExternalDomain:
				case ExpressionOperator.LinksToExternalDomainFollow:
				case ExpressionOperator.LinksToExternalDomainNoFollow:
				case ExpressionOperator.StatusCodeIs:
				case ExpressionOperator.StatusCodeClassIs:
				case ExpressionOperator.StatusCodeIsNot:
				case ExpressionOperator.StatusCodeClassIsNot:
				case ExpressionOperator.IsNotRedirect:
				case ExpressionOperator.IsRedirectLoop:
				case ExpressionOperator.IsStatusOk:
				case ExpressionOperator.IsNotStatusOk:
				case ExpressionOperator.IsNotEmpty:
					bag.Type = ExpressionOperatorType.NAryOperator;
					break;
				// Throws before the Add below, so an unlisted operator leaves the cache unchanged
				// and fails again on every later call.
				default:
					throw new InvalidOperationException("Not valid ExpressionOperator value");
			}

			// Only reached for classified operators, and only after a miss under the lock, so Add
			// cannot meet an existing key.
			bagsCache.Add(expressionOperator, bag);
			return bag;
			}
		}
	}
}
