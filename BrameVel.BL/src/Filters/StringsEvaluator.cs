/*
 * Tests a page against one filter row by checking whether the row's text is a prefix or suffix of
 * the page's values for the chosen property. Each of four factory methods builds an instance for
 * one behaviour. The constructor picks the matching lambda once and stores it. IsSatisfiedBy then
 * fetches the property's strings for the page, chooses ordinal comparison with or without case,
 * and hands both to that lambda.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.Filters
{
    public class StringsEvaluator : IExpressionEvaluator
    {
        private enum StringBehaviour
        {
            StartsWith,
            EndsWith,
            DoesNotStartWith,
            DoesNotEndWith
        }

        public static IExpressionEvaluator GetStartsWith()
        {
            return new StringsEvaluator(StringBehaviour.StartsWith);
        }

        public static IExpressionEvaluator GetEndsWith()
        {
            return new StringsEvaluator(StringBehaviour.EndsWith);
        }

        public static IExpressionEvaluator GetDoesNotStartWith()
        {
            return new StringsEvaluator(StringBehaviour.DoesNotStartWith);
        }

        public static IExpressionEvaluator GetDoesNotEndWith()
        {
            return new StringsEvaluator(StringBehaviour.DoesNotEndWith);
        }

        /// <summary>
        /// Private, so the factories are the only way to get an instance; an enum value without a
        /// case throws ArgumentException.
        /// </summary>
        private StringsEvaluator(StringBehaviour stringBehaviour)
        {
            switch (stringBehaviour)
            {
                case StringBehaviour.StartsWith:
                    stringEvaluator = ((propsString, rowValue, comp) =>
                    {
                        foreach (var str in propsString)
                        {
                            if (str != null)
                            {
                                if (str.StartsWith(rowValue, comp))
                                    return true;
                            }
                        }
                        return false;
                    });
                    break;
                case StringBehaviour.EndsWith:
                    stringEvaluator = ((propsString, rowValue, comp) =>
                    {
                        foreach (var str in propsString)
                        {
                            if (str != null)
                            {
                                if (str.EndsWith(rowValue, comp))
                                    return true;
                            }
                        }
                        return false;
                    });
                    break;
                // The negative forms hold when any one non-null value fails the test, not only
                // when all do. For values "abc" and "xyz" with text "a", DoesNotStartWith is true
                // because of "xyz". An empty row text is a prefix and suffix of every string, so
                // both negative forms are then false.
                case StringBehaviour.DoesNotStartWith:
                    stringEvaluator = ((propsString, rowValue, comp) =>
                    {
                        foreach (var str in propsString)
                        {
                            if (str != null)
                            {
                                if (!str.StartsWith(rowValue, comp))
                                    return true;
                            }
                        }
                        return false;
                    });
                    break;
                case StringBehaviour.DoesNotEndWith:
                    stringEvaluator = ((propsString, rowValue, comp) =>
                    {
                        foreach (var str in propsString)
                        {
                            if (str != null)
                            {
                                if (!str.EndsWith(rowValue, comp))
                                    return true;
                            }
                        }
                        return false;
                    });
                    break;
                default:
                    throw new ArgumentException("Invalid 'StringBehaviour' value");
            }
        }

        /// <summary>
        /// Takes the page's values, the row's text and the comparison; every behaviour skips null
        /// entries in the values.
        /// </summary>
        private Func<IEnumerable<string>, string, StringComparison, bool> stringEvaluator;

        public bool IsSatisfiedBy(ExpressionRow exprRow, PageHolder pageHolder)
        {
            IEnumerable<string> propsString = this.GetPropertyString(pageHolder, exprRow.Property);
            // No values for the property, or a row without text, makes every behaviour false,
            // including the negative ones.
            if (propsString == null || propsString.Count() == 0)
                return false;
            if (exprRow.Value == null)
                return false;

            // CaseSensitive picks plain ordinal comparison; otherwise case is ignored, so "ABC"
            // then starts with "ab". Neither option is culture aware.
            var comp = exprRow.CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;

            return stringEvaluator(propsString, exprRow.Value, comp);
        }
    }
}
