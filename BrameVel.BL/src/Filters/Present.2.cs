/*
 * Answers heading presence filters by counting the page's heading descriptors that match the row's
 * property. The private constructor stores one comparison lambda: count above zero, count above
 * one, or count equal to zero. The three factories choose among these, and IsSatisfiedBy just runs
 * the stored lambda.
 */
using System;
using BrameVel.BL.Descriptors;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.Filters
{
    public class Present : IExpressionEvaluator
    {
        private Func<ExpressionRow, PageHolder, bool> evaluator;

        enum CountBehaviour { AtLeastOnce, MoreThanOnce }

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

        /// <summary>
        /// When isPresent is false, countBehaviour is ignored and the check is always "no matching
        /// heading".
        /// </summary>
        private Present(bool isPresent, CountBehaviour countBehaviour)
        {
            if (isPresent)
            {
                if (countBehaviour == CountBehaviour.AtLeastOnce)
                    evaluator = (er, ph) => OccurrenceCount(er, ph) > 0;
                else if (countBehaviour == CountBehaviour.MoreThanOnce)
                    evaluator = (er, ph) => OccurrenceCount(er, ph) > 1;
            }
            else
                evaluator = (er, ph) => OccurrenceCount(er, ph) == 0;


        }

        /// <summary>
        /// Counts non-null heading descriptors that match the row property. A null or empty
        /// descriptor list counts as zero, so "not present" is satisfied and both presence checks
        /// fail.
        /// </summary>
        private int OccurrenceCount(ExpressionRow exprRow, PageHolder pageHolder)
        {
            int result = 0;

            var headingDescriptors = pageHolder.HeadingDescriptors;

            if (headingDescriptors == null || headingDescriptors.Count == 0)
                return result;

            foreach (var hd in headingDescriptors)
            {
                if (hd == null)
                    continue;

                // AnyHeading counts every descriptor. Otherwise the heading type name and the
                // property name must be equal ignoring case. For example, two descriptors of type
                // H1 give a count of 2 for property H1, which passes the more-than-once check (2 >
                // 1).
                if (exprRow.Property == QuerableProperty.AnyHeading || string.Compare(hd.HeadingType.ToString(), exprRow.Property.ToString(), StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    result += 1;
                }
            }

            return result;

        }

        public bool IsSatisfiedBy(ExpressionRow exprRow, PageHolder pageHolder)
        {
            return evaluator(exprRow, pageHolder);
        }


    }

}
