/*
 * Text-matching filter rules for crawled page properties. Static factories choose a behaviour, and
 * the private constructor maps it to one IContainsEvaluator that the instance keeps for its
 * lifetime. IsSatisfiedBy reads the property strings through GetPropertyString and passes them,
 * with the rule, to that evaluator. Each evaluator walks the strings in order, skips nulls and
 * stops at the first decisive one, comparing in invariant culture with case handling taken from
 * the rule's CaseSensitive flag. ContainsAny instead turns the rule's comma-separated value into a
 * trie, built through the rule's value preparer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using BrameVel.Spider.DataStructures;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.Filters
{
    /// <summary>
    /// Gets the criteria for evaluating whether a property value contains a specific text.
    /// </summary>
    public class Contains : IExpressionEvaluator
    {
        /// <summary>
        /// Value preparer for ContainsAny: it splits the rule text on commas, drops empty pieces,
        /// trims each term and stores it in a trie mapped to true. For example, "Foo, bar,,Baz"
        /// yields the terms "foo", "bar" and "baz" when case-insensitive, or "Foo", "bar" and "Baz"
        /// when case-sensitive.
        /// </summary>
        internal class ContainsAnyTriePreparer : IValuePreparer
        {
            /// <summary>
            /// Indicates whether the search must take into account if the letters are uppercase or lowercase.
            /// </summary>
            private bool caseSensitive;

            public ContainsAnyTriePreparer(bool caseSensitive)
            {
                this.caseSensitive = caseSensitive;
            }


            public object Prepare(String value)
            {
                var splitted = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                var trie = new Trie<bool>();

                foreach (var split in splitted)
                {
                    var currVal = split.Trim();
                    // Terms are lower-cased in the invariant culture only when the search is
                    // case-insensitive; ContainsAny passes a matching toLower flag when it
                    // searches, so the two sides must be built from the same case setting.
                    if (!caseSensitive)
                    {
                        trie.Add(currVal.ToLowerInvariant(), true);
                    }
                    else
                    {
                        trie.Add(currVal, true);
                    }
                }

                return trie;
            }
        }


        enum ContainsBehaviour
        {
            AtLeastOnce,
            OnlyOnce,
            MoreThanOnce,
            ExactlyMatches,
            ContainsAny
        }


        /// <summary>
        /// Set once by the constructor; when contains is false the behaviour argument is ignored
        /// and DoesNotContain is always used.
        /// </summary>
        private IContainsEvaluator containsEvaluator;


        /// <summary>
        /// Gets the criteria for evaluating whether the value of a specific property contains a specific text at least once.
        /// </summary>
        /// <returns>
        /// An IExpressionEvaluator instance.
        /// </returns>
        public static IExpressionEvaluator GetContains()
        {
            return new Contains(true, ContainsBehaviour.AtLeastOnce);
        }

        /// <summary>
        /// Gets the criteria for evaluating whether the value of a specific property does not contain a specific text.
        /// </summary>
        /// <returns>
        /// An IExpressionEvaluator instance.
        /// </returns>
        public static IExpressionEvaluator GetDoesNotContain()
        {
            return new Contains(false, ContainsBehaviour.AtLeastOnce);
        }

        /// <summary>
        /// Gets the criteria for evaluating whether the value of a specific property contains a specific text only once.
        /// </summary>
        /// <returns>
        /// An IExpressionEvaluator instance.
        /// </returns>
        public static IExpressionEvaluator GetContainsOnlyOnce()
        {
            return new Contains(true, ContainsBehaviour.OnlyOnce);
        }

        /// <summary>
        /// Gets the criteria for evaluating whether the value of a specific property contains a specific text more than once.
        /// </summary>
        /// <returns>
        /// An IExpressionEvaluator instance.
        /// </returns>
        public static IExpressionEvaluator GetContainsMoreThanOnce()
        {
            return new Contains(true, ContainsBehaviour.MoreThanOnce);
        }

        /// <summary>
        /// Gets the criteria for evaluating whether a specific property matches exactly a specific text.
        /// </summary>
        /// <returns>
        /// An IExpressionEvaluator instance.
        /// </returns>
        public static IExpressionEvaluator GetExactlyMatches()
        {
            return new Contains(true, ContainsBehaviour.ExactlyMatches);
        }

        /// <summary>
        /// Gets the criteria for evaluating whether the value of a specific property contains any
        /// of several comma-separated texts.
        /// </summary>
        public static IExpressionEvaluator GetContainsAny()
        {
            return new Contains(true, ContainsBehaviour.ContainsAny);
        }



        private Contains(bool contains, ContainsBehaviour containsBehaviour)
        {
            if (contains)
            {
                switch (containsBehaviour)
                {
                    case ContainsBehaviour.AtLeastOnce:
                        containsEvaluator = new ContainsAtLeastOnce();
                        break;

                    case ContainsBehaviour.OnlyOnce:
                        containsEvaluator = new ContainsOnlyOnce();
                        break;

                    case ContainsBehaviour.MoreThanOnce:
                        containsEvaluator = new ContainsMoreThanOnce();
                        break;

                    case ContainsBehaviour.ExactlyMatches:
                        containsEvaluator = new ExactlyMatches();
                        break;

                    case ContainsBehaviour.ContainsAny:
                        containsEvaluator = new ContainsAny();
                        break;

                    // Reached only for a value cast from outside the enum, because every named
                    // behaviour is handled above.
                    default:
                        throw new ArgumentException("Invalid 'ContainsBehaviour' value");
                }
            }
            else
            {
                containsEvaluator = new DoesNotContain();
            }
        }


		public bool IsSatisfiedBy(ExpressionRow exprRow, PageHolder pageHolder)
		{
			// A rule with no value passes every page without reading the property, for every
			// behaviour including DoesNotContain, so a rule left empty never narrows the result.
			if (exprRow.Value == null)
			{
				return true;
			}
			var propStringCollection = this.GetPropertyString(pageHolder, exprRow.Property);
			return containsEvaluator.Evaluate(exprRow, propStringCollection);
		}
	}

	/// <summary>
	/// Passes on the first non-null value in which the rule text appears anywhere; for example,
	/// "blog" is found in "/Blog/post" only when the rule is case-insensitive.
	/// </summary>
	class ContainsAtLeastOnce : IContainsEvaluator
	{
		public bool Evaluate(ExpressionRow exprRow, IEnumerable<string> actualValues)
		{
			StringComparison stringComparison = exprRow.CaseSensitive
				? StringComparison.InvariantCulture
				: StringComparison.InvariantCultureIgnoreCase;
			int foundPosition;
			foreach (String actualValue in actualValues)
			{
				if (actualValue != null)
				{
					foundPosition = actualValue.IndexOf(exprRow.Value, stringComparison);
					if (foundPosition != -1)
					{
						return true;
					}
				}
			}
			return false;
		}
	}

	/// <summary>
	/// Passes when at least one value holds the rule text exactly once. Values are judged
	/// separately, so a value with two hits does not fail the rule if a later value has one; for
	/// example, "ab" against "abab" and then "xab" passes on "xab".
	/// </summary>
	class ContainsOnlyOnce : IContainsEvaluator
	{
		public bool Evaluate(ExpressionRow exprRow, IEnumerable<string> actualValues)
		{
			StringComparison stringComparison = exprRow.CaseSensitive
				? StringComparison.InvariantCulture
				: StringComparison.InvariantCultureIgnoreCase;
			int foundPosition = -1;
			int secondFoundPosition = -1;
			foreach (String actualValue in actualValues)
			{
				if (actualValue != null)
				{
					foundPosition = actualValue.IndexOf(exprRow.Value, stringComparison);
					if (foundPosition != -1)
					{
						// The second search starts one character after the first hit, so
						// overlapping matches count twice: "aa" in "aaa" is found at 0 and again
						// at 1. The length check keeps the start index inside the string.
						secondFoundPosition = foundPosition < actualValue.Length
							? actualValue.IndexOf(exprRow.Value, foundPosition + 1, stringComparison)
							: -1;
						if (secondFoundPosition == -1)
						{
							return true;
						}
					}
				}
			}
			return false;
		}
	}

	/// <summary>
	/// Passes when any single value holds the rule text at least twice, overlaps included. Hits
	/// spread over different values do not add up, so "ab" against "xab" and "yab" fails.
	/// </summary>
	class ContainsMoreThanOnce : IContainsEvaluator
	{
		public bool Evaluate(ExpressionRow exprRow, IEnumerable<string> actualValues)
		{
			StringComparison stringComparison = exprRow.CaseSensitive
				? StringComparison.InvariantCulture
				: StringComparison.InvariantCultureIgnoreCase;
			int foundPosition = -1;
			int secondFoundPosition = -1;
			foreach (String actualValue in actualValues)
			{
				if (actualValue != null)
				{
					foundPosition = actualValue.IndexOf(exprRow.Value, stringComparison);
					if (foundPosition != -1)
					{
						secondFoundPosition = foundPosition < actualValue.Length
							? actualValue.IndexOf(exprRow.Value, foundPosition + 1, stringComparison)
							: -1;
						if (secondFoundPosition != -1)
						{
							return true;
						}
					}
				}
			}
			return false;
		}
	}
	
	/// <summary>
	/// Fails as soon as any non-null value contains the rule text and passes otherwise, including
	/// when the property has no values or only null ones.
	/// </summary>
	class DoesNotContain : IContainsEvaluator
    {
		public bool Evaluate(ExpressionRow exprRow, IEnumerable<string> actualValues)
		{
			StringComparison stringComparison = exprRow.CaseSensitive
				? StringComparison.InvariantCulture
				: StringComparison.InvariantCultureIgnoreCase;
			int foundPosition;
			foreach (String actualValue in actualValues)
			{
				if (actualValue != null)
				{
					foundPosition = actualValue.IndexOf(exprRow.Value, stringComparison);
					if (foundPosition != -1)
					{
						return false;
					}
				}
			}
			return true;
		}
    }

	/// <summary>
	/// Passes when any non-null value equals the whole rule text, so partial matches never count;
	/// "Home" matches "home" only when the rule is case-insensitive.
	/// </summary>
	class ExactlyMatches : IContainsEvaluator
	{
		public bool Evaluate(ExpressionRow exprRow, IEnumerable<string> actualValues)
		{
			StringComparison stringComparison = exprRow.CaseSensitive
				? StringComparison.InvariantCulture
				: StringComparison.InvariantCultureIgnoreCase;
			foreach (String actualValue in actualValues)
			{
				if (actualValue != null)
				{
					if (String.Compare(actualValue, exprRow.Value, stringComparison) == 0)
					{
						return true;
					}
				}
			}
			return false;
		}
	}

	/// <summary>
	/// Searches each non-null value for all trie terms in one pass and passes on the first value
	/// that holds any of them.
	/// </summary>
	class ContainsAny : IContainsEvaluator
    {
		public bool Evaluate(ExpressionRow exprRow, IEnumerable<string> actualValues)
		{
			bool caseSensitive = exprRow.CaseSensitive;
			// The trie preparer is attached only on first use and captures the case flag at that
			// moment. GetPreparedValue is then expected to return the trie built from the rule's
			// value, and the cast throws if the rule already carries a different preparer.
			if (exprRow.ValuePreparer == null)
			{
				exprRow.ValuePreparer = new Contains.ContainsAnyTriePreparer(caseSensitive);
			}
			var trie = (Trie<bool>)exprRow.GetPreparedValue();
			bool toLower = !caseSensitive;
			foreach (var propValueObj in actualValues)
			{
				if (propValueObj == null)
				{
					continue;
				}
				var foundValues = trie.AllSubstringValues(propValueObj, toLower);
				// Every term maps to true, so any returned value means at least one term was found
				// in this value.
				if (foundValues.Any(x => x))
				{
					return true;
				}
			}
			return false;
		}
	}
}
