/*
 * Decides whether a filter rule's heading property occurs on a page, using one of three tests
 * fixed at construction: at least once, more than once, or not at all. The constructor stores the
 * chosen test as a delegate, and IsSatisfiedBy only invokes it. Every call therefore recounts the
 * page's headings through OccurrenceCount.
 */
using System;

namespace BrameVel.BL.Filters
{
    public class Present : IExpressionEvaluator
    {
        /// <summary>
        /// Only matters when isPresent is true; the not-present test always checks for a count of
        /// zero.
        /// </summary>
        enum CountBehaviour
        {
            AtLeastOnce,
            MoreThanOnce
        }
        /// <summary>
        /// Set once by the private constructor, which covers all three factory combinations.
        /// </summary>
        private Func<Spider.DB.Entities.ExpressionRow, PageHolder, bool> evaluator;

        internal static IExpressionEvaluator GetIsPresent()
        {
            return new Present(true, CountBehaviour.AtLeastOnce);
        }

        internal static IExpressionEvaluator GetIsNotPresent()
        {
            return new Present(false, CountBehaviour.AtLeastOnce);
        }

        internal static IExpressionEvaluator GetIsPresentMoreThanOnce()
        {
            return new Present(true, CountBehaviour.MoreThanOnce);
        }

        private Present(bool isPresent, CountBehaviour countBehaviour)
        {
            if (isPresent)
            {
                if (countBehaviour == CountBehaviour.AtLeastOnce)
                {
                    evaluator = (Spider.DB.Entities.ExpressionRow er, PageHolder ph) => OccurrenceCount(er, ph) > 0;
                }
                else if (countBehaviour == CountBehaviour.MoreThanOnce)
                {
                    evaluator = (Spider.DB.Entities.ExpressionRow er, PageHolder ph) => OccurrenceCount(er, ph) > 1;
                }
            }
            else
            {
                evaluator = (Spider.DB.Entities.ExpressionRow er, PageHolder ph) =>
                {
                    return OccurrenceCount(er, ph) == 0;
                };
            }
        }

        /// <summary>
        /// Skips null entries. With property Headings every heading counts; otherwise only headings
        /// whose HeadingType text equals the property name, ignoring case, are counted. Example:
        /// headings whose types print as H1, H2 and H2 give 3 for Headings and 2 for H2.
        /// </summary>
        private int OccurrenceCount(Spider.DB.Entities.ExpressionRow exprRow, PageHolder pageHolder)
        {
            int occurrenceCount = 0;

            var headings = pageHolder.HeadingDescriptors;

            // A page with no heading list, or an empty one, counts as zero, so it passes only the
            // not-present test.
            if(headings == null || headings.Count == 0)
            {
                return occurrenceCount;
            }

            foreach (var heading in headings)
            {
                if (heading != null)
                {
                    if(
                        (exprRow.Property == Spider.DB.Entities.QuerableProperty.AnyHeading) ||
                        String.Compare(heading.HeadingType.ToString(), exprRow.Property.ToString(), StringComparison.InvariantCultureIgnoreCase) == 0
                    )
                    {
                        occurrenceCount ++;
                    }
                }
            }

            return occurrenceCount;
        }

        public bool IsSatisfiedBy(Spider.DB.Entities.ExpressionRow exprRow, PageHolder pageHolder)
        {
            return evaluator(exprRow, pageHolder);
        }
    }
}
