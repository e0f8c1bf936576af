/*
 * Builds text-matching filter evaluators and runs them against one page. Each public factory picks
 * a pair of flags, and the private constructor turns that pair into one IContainsEvaluator
 * strategy, which is kept for the object's lifetime. IsSatisfiedBy fetches the page's strings for
 * the row's property and hands them to that strategy. The nested ContainsAnyTriePreparer turns a
 * comma-separated row value into a trie, which the ContainsAny strategy installs on the row.
 */
namespace BrameVel.BL.Filters {
    using System;
    using Spider.DataStructures;
    using Spider.DB.Entities;

    public class Contains : IExpressionEvaluator {
        private IContainsEvaluator containsEvaluator;

        private enum ContainsBehaviour {
            AtLeastOnce,
            OnlyOnce,
            MoreThanOnce,
            ExactlyMatches,
            ContainsAny
        }

        public static IExpressionEvaluator GetContains() {
            return new Contains(true, ContainsBehaviour.AtLeastOnce);
        }

        public static IExpressionEvaluator GetDoesNotContain() {
            return new Contains(false, ContainsBehaviour.AtLeastOnce);
        }

        public static IExpressionEvaluator GetContainsOnlyOnce() {
            return new Contains(true, ContainsBehaviour.OnlyOnce);
        }

        public static IExpressionEvaluator GetContainsMoreThanOnce() {
            return new Contains(true, ContainsBehaviour.MoreThanOnce);
        }

        public static IExpressionEvaluator GetExactlyMatches() {
            return new Contains(true, ContainsBehaviour.ExactlyMatches);
        }

        public static IExpressionEvaluator GetContainsAny() {
            return new Contains(true, ContainsBehaviour.ContainsAny);
        }

        /// <summary>
        /// The contains flag takes priority: when it is false, the behaviour is ignored and the
        /// result is always a DoesNotContain strategy.
        /// </summary>
        private Contains(bool contains, ContainsBehaviour containsBehaviour) {
            if (contains) {
                switch (containsBehaviour) {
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

                default:
                    // Only an enum value outside the five declared members can reach this branch.
                    throw new ArgumentException("Invalid 'ContainsBehaviour' value");
                }
            } else {
                containsEvaluator = new DoesNotContain();
            }
        }

        public bool IsSatisfiedBy(ExpressionRow exprRow, PageHolder pageHolder) {
            // A row with no value puts no constraint on the page, so it passes whatever strategy
            // is set and the property is never read.
            if (exprRow.Value == null) {
                return true;
            }

            var propStrings = this.GetPropertyString(pageHolder, exprRow.Property);
            var result = containsEvaluator.Evaluate(exprRow, propStrings);

            return result;
        }

        /// <summary>
        /// Prepares a ContainsAny row value once, so each page check does a trie lookup instead of
        /// re-splitting the string.
        /// </summary>
        internal class ContainsAnyTriePreparer : IValuePreparer {
            private bool caseSensitive;

            public ContainsAnyTriePreparer(bool caseSensitive) {
                this.caseSensitive = caseSensitive;
            }

            public object Prepare(string value) {
                // Example: "Foo, bar,,baz" gives the entries "Foo", " bar" and "baz"; the empty
                // entry between the two commas is dropped, and each entry is then trimmed.
                var strings = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                var trie = new Trie<bool>();
                foreach (var item in strings) {
                    var str = item.Trim();

                    // For case-insensitive rows the terms are stored lower-cased with the
                    // invariant culture, so the lookup must also ignore case for them to match.
                    if (!caseSensitive) {
                        trie.Add(str.ToLowerInvariant(), true);
                    } else {
                        trie.Add(str, true);
                    }
                }

                return trie;
            }
        }
    }
}
