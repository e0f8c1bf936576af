/*
 * Tests whether values taken from a page, such as its headings, appear in that page's own title.
 * The factory methods choose a strategy once: anywhere in the title, at its start, at its end, or
 * nowhere in it. IsSatisfiedBy collects the row's property values and stops early when there are
 * none or the title is blank. Otherwise it passes the title and values to the chosen strategy. The
 * row's case flag picks an invariant case-sensitive or case-insensitive comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.Filters
{
    public class Title : IExpressionEvaluator
    {
        /// <summary>
        /// Chosen once in the constructor and never changed, so one shared instance can serve every
        /// row.
        /// </summary>
        private ITitleEvaluator titleEvaluator;

        private enum PartBehaviour
        {
            Any,
            Beginning,
            End
        }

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
        /// When isPartOfTitle is false, partBehaviour is ignored and the negated "anywhere" check
        /// is always used.
        /// </summary>
        private Title(bool isPartOfTitle, PartBehaviour partBehaviour)
        {
            if (isPartOfTitle)
            {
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
            }
            else
            {
                titleEvaluator = new IsNotPartOftitle();
            }
        }

        public bool IsSatisfiedBy(ExpressionRow exprRow, PageHolder pageHolder)
        {
            // The values come from the row's property on this page. For H1, for example, there is
            // one string per h1 heading.
            IEnumerable<string> actualValues = this.GetPropertyString(pageHolder, exprRow.Property);

            // No values means no match, even for IsNotPartOfTitle.
            if (actualValues == null || actualValues.Count() == 0)
            {
                return false;
            }

            // For example, title "Blue Widgets" and value "blue widgets" match only when
            // CaseSensitive is false.
            StringComparison stringComparison = exprRow.CaseSensitive ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase;

            string title = pageHolder.Page.Title;
            // A missing or whitespace-only title fails every title operator, including the negated
            // one.
            if (title == null || title.Trim().Length == 0)
            {
                return false;
            }

            // For example, with title "Blue Widgets | Shop" and the value "Blue Widgets",
            // IsBeginningOfTitle and IsPartOfTitle return true, while IsEndOfTitle and
            // IsNotPartOfTitle return false.
            return titleEvaluator.Evaluate(title, actualValues, stringComparison);
        }
    }

    class IsPartOfTitle : ITitleEvaluator
    {
        public bool Evaluate(string pageTitle, IEnumerable<string> actualValues, StringComparison stringComparison)
        {
            foreach (string cmpVal in actualValues)
            {
                if (cmpVal != null)
                {
                    // Returns on the first value found anywhere in the title; null values are
                    // skipped. An empty string is found at index 0, so it always matches.
                    int titleIndex = pageTitle.IndexOf(cmpVal, stringComparison);
                    if (titleIndex != -1)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }

    class IsNotPartOftitle : ITitleEvaluator
    {
        public bool Evaluate(string pageTitle, IEnumerable<string> actualValues, StringComparison stringComparison)
        {
            // Fails as soon as any non-null value occurs in the title. If every value is null, the
            // result is true.
            foreach (string cmpVal in actualValues)
            {
                if (cmpVal != null)
                {
                    int titleIndex = pageTitle.IndexOf(cmpVal, stringComparison);
                    if (titleIndex != -1)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }

    class IsBeginningOfTitle : ITitleEvaluator
    {
        public bool Evaluate(string pageTitle, IEnumerable<string> actualValues, StringComparison stringComparison)
        {
            bool c = false;
            foreach (string cmpVal in actualValues)
            {
                if (cmpVal != null)
                {
                    // Any single value that starts the title is enough. An empty string matches,
                    // since every string starts with it.
                    c = pageTitle.StartsWith(cmpVal, stringComparison);
                    if (c)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }

    class IsEndOfTitle : ITitleEvaluator
    {
        public bool Evaluate(string pageTitle, IEnumerable<string> actualValues, StringComparison stringComparison)
        {
            bool c = false;
            foreach (string cmpVal in actualValues)
            {
                if (cmpVal != null)
                {
                    c = pageTitle.EndsWith(cmpVal, stringComparison);
                    if (c)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
