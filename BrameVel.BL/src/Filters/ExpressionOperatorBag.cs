/*
 * Sorts every filter operator into one of two kinds, Binary (takes a value) or Unary, and keeps one shared
 * descriptor object per operator value. GetOrCreate is the only way to get an instance. It looks
 * the operator up in a static cache first. On a miss it builds the descriptor, picks the kind from
 * a fixed list of cases and stores the result. Later calls for the same operator therefore return
 * the same object, so two results can be compared by reference.
 */
using System;
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.Filters
{
    public sealed class ExpressionOperatorBag
    {
        /// <summary>
        /// Set only inside GetOrCreate, before the object goes into the cache, so a cached bag
        /// never changes kind afterwards.
        /// </summary>
        public ExpressionOperatorType Type { get; private set; }

        /// <summary>
        /// The constructor is private, so a caller cannot build a bag without a kind or outside the
        /// cache.
        /// </summary>
        private ExpressionOperatorBag()
        {

        }

        /// <summary>
        /// Returns the cached bag for this operator or builds one; for example, Contains always
        /// yields the same bag, whose Type is Binary.
        /// </summary>
        public static ExpressionOperatorBag GetOrCreate(ExpressionOperator expressionOperator)
        {
            ExpressionOperatorBag bag = null;

            lock (bagsCache)
            if (bagsCache.TryGetValue(expressionOperator, out bag))
            {
                return bag;
            }
            else
            {
                bag = new ExpressionOperatorBag();

                // Every operator must appear in exactly one of the two groups below, and a new
                // operator needs a case here, or this method throws for it.
                switch (expressionOperator)
                {
                    case ExpressionOperator.Contains:
                    case ExpressionOperator.DoesNotContain:
                    case ExpressionOperator.ExactlyMatches:
                    case ExpressionOperator.ContainsMoreThanOnce:
                    case ExpressionOperator.ContainsOnlyOnce:
                    case ExpressionOperator.ContainsAny:
                    case ExpressionOperator.StartsWith:
                    case ExpressionOperator.DoesNotStartWith:
                    case ExpressionOperator.EndsWith:
                    case ExpressionOperator.DoesNotEndWith:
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
                    case ExpressionOperator.LinksToURL:
                    case ExpressionOperator.IsHttpStatusValue:
                        bag.Type = ExpressionOperatorType.Binary;
                        break;

                    case ExpressionOperator.IsFollow:
                    case ExpressionOperator.IsNofollow:
                    case ExpressionOperator.IsIndex:
                    case ExpressionOperator.IsNoindex:
                    case ExpressionOperator.IsCanonical:
                    case ExpressionOperator.IsNotCanonical:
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
                    case ExpressionOperator.Is4xx:
                    case ExpressionOperator.Is3xx:
                    case ExpressionOperator.Is2xx:
                    case ExpressionOperator.Is5xx:
                    case ExpressionOperator.IsRedirect:
                    case ExpressionOperator.IsNotFound:
                    case ExpressionOperator.IsNotOK:
                    case ExpressionOperator.IsOK:
                    case ExpressionOperator.IsNullOrEmpty:
                        bag.Type = ExpressionOperatorType.Unary;
                        break;

                    // The throw happens before the cache is written, so an unknown operator is
                    // never stored and every later call for it throws again.
                    default:
                        throw new InvalidOperationException("Not valid ExpressionOperator value");
                }

                bagsCache.Add(expressionOperator, bag);
                return bag;
            }
        }

        /// <summary>
        /// Static and shared by every caller. It is filled one operator at a time as GetOrCreate
        /// sees new values.
        /// </summary>
        private static Dictionary<ExpressionOperator, ExpressionOperatorBag> bagsCache = new Dictionary<ExpressionOperator, ExpressionOperatorBag>();
    }
}
