/*
 * Compares the values a filter row selects from a page against that page's title. The factories
 * choose one ITitleEvaluator strategy: any substring, not any substring, prefix or suffix.
 * IsSatisfiedBy gathers the row's property strings, picks a case mode from the row, rejects blank
 * titles and then delegates to the stored evaluator. Each evaluator skips null values and stops at
 * the first value that decides the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.Filters
{
    public class Title : IExpressionEvaluator
    {
        ITitleEvaluator titleEvaluator;

        private enum PartBehaviour { Any, Beginning, End}

        internal static IExpressionEvaluator GetIsPartOfTitle()
        {
            return new Title(true, PartBehaviour.Any);
        }

        internal static IExpressionEvaluator GetIsNotPartOfTitle()
        {
            return new Title(false, PartBehaviour.Any);
        }

        internal static IExpressionEvaluator GetIsBeginningOfTitle()
        {
            return new Title(true, PartBehaviour.Beginning);
        }

        internal static IExpressionEvaluator GetIsEndOfTitle()
        {
            return new Title(true, PartBehaviour.End);
        }

        /// <summary>
        /// A false isPartOfTitle always selects IsNotPartOftitle, whatever partBehaviour says.
        /// </summary>
        private Title(bool isPartOfTitle, PartBehaviour partBehaviour )
        {
            if (isPartOfTitle)
                switch (partBehaviour)
                {
                    case PartBehaviour.Any:
                        titleEvaluator = new IsPartOfTitle();
                        break;
                    case PartBehaviour.Beginning:
                        titleEvaluator = new IsBeginningOfTitle();
                        break;
                    case PartBehaviour.End:
                        titleEvaluator = new IsEndOfTitle();
                        break;
                }
            else

                titleEvaluator = new IsNotPartOftitle();
        }

        public bool IsSatisfiedBy(ExpressionRow exprRow, PageHolder pageHolder)
        {
            // With no property values the result is false, even for the "not part of title"
            // evaluator.
            var actualValues = this.GetPropertyString(pageHolder, exprRow.Property);

            if (actualValues == null || actualValues.Count() == 0)
                return false;

            System.StringComparison sc;

            // CaseSensitive chooses between the ordinal-insensitive culture modes. For example,
            // value "shop" matches title "Shop Home" only when CaseSensitive is false.
            if (exprRow.CaseSensitive)
                sc = StringComparison.InvariantCulture;
            else
                sc = StringComparison.InvariantCultureIgnoreCase;
            
            var pageTitle = pageHolder.Page.Title;

            // A null, empty or whitespace-only title fails every mode, including "not part of
            // title".
            if (pageTitle == null || pageTitle.Trim().Length == 0)
                return false;

            return titleEvaluator.Evaluate(pageTitle, actualValues, sc);
        }


    }

    class IsPartOfTitle : ITitleEvaluator
    {
        /// <summary>
        /// True as soon as any non-null value occurs anywhere in the title under the given
        /// comparison.
        /// </summary>
        public bool Evaluate(string pageTitle, IEnumerable<string> actualValues, StringComparison stringComparison)
        {
            foreach (var value in actualValues)
                if (value != null)
                {
                    var valueIndex = pageTitle.IndexOf(value, stringComparison);

                    if (valueIndex != -1)
                        return true;
                }

            return false;
        }
    }

    class IsNotPartOftitle : ITitleEvaluator
    {
        /// <summary>
        /// False as soon as any non-null value occurs in the title. It returns true when none do,
        /// including when every value is null.
        /// </summary>
        public bool Evaluate(string pageTitle, IEnumerable<string> actualValues, StringComparison stringComparison)
        {
            foreach (var value in actualValues)
                if (value != null)
                {
                    var valueIndex = pageTitle.IndexOf(value, stringComparison);

                    if (valueIndex != -1)
                        return false;
                }

            return true;
        }
    }

    class IsBeginningOfTitle : ITitleEvaluator
    {
        /// <summary>
        /// For example, title "Home - Shop" with values ["Shop", "Home"] ignoring case returns true
        /// on the second value.
        /// </summary>
        public bool Evaluate(string pageTitle, IEnumerable<string> actualValues, StringComparison stringComparison)
        {
            var startsWith = false;

            foreach (var value in actualValues)
                if (value != null)
                {
                    startsWith = pageTitle.StartsWith(value, stringComparison);

                    if (startsWith)
                        return true;
                }

            return false;


        }
    }

    class IsEndOfTitle : ITitleEvaluator
    {
        /// <summary>
        /// True as soon as any non-null value is a suffix of the title. With title "Home - Shop",
        /// the value "shop" matches when case is ignored.
        /// </summary>
        public bool Evaluate(string pageTitle, IEnumerable<string> actualValues, StringComparison stringComparison)
        {
            var endsWith = false;

            foreach (var value in actualValues)
                if (value != null)
                {
                    endsWith = pageTitle.EndsWith(value, stringComparison);

                    if (endsWith)
                        return true;
                }

            return false;
        }
    }

}
