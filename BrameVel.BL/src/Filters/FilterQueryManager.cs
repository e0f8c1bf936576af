/*
 * Runs custom filters over crawled pages. For each page, GetFilteredPages takes the string that
 * each row's property names from GetPropertyString and tests it with RowMatches. It then combines
 * the row results with AND, stopping at the first failure, or with OR. RowMatches branches on the
 * operator: text operators run ordinal substring, prefix, suffix or equality tests, and robots
 * operators parse the meta robots value through PageData.ParseMetaRobots. GetValidOps returns the
 * operator lists, kept in static arrays, that each property allows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider;

namespace BrameVel.BL.Filters
{
    public static class FilterQueryManager
    {
        /// <summary>
        /// Listed properties get the shared static array itself, so a caller that writes into it
        /// changes the list for every later caller. Any other property gets a fresh array of every
        /// operator value.
        /// </summary>
        public static ExpressionOperator[] GetValidOps(QuerableProperty property)
        {
            switch (property)
            {
                case QuerableProperty.Title:
                    return titleOps;
                case QuerableProperty.Path:
                    return pathOps;
                case QuerableProperty.RobotsDirective:
                    return robotsOps;
                case QuerableProperty.Html:
                    return htmlOps;
                case QuerableProperty.Authority:
                    return authOps;
                default:
                    return (ExpressionOperator[])Enum.GetValues(typeof(ExpressionOperator));
            }
        }

        /// <summary>
        /// Returns a new list holding the matching pages in their input order. The input list and
        /// the filter are not modified.
        /// </summary>
        public static List<CrawledPage> GetFilteredPages(List<CrawledPage> pagesList, CustomFilter filter)
        {
            ICollection<ExpressionRow> rows = filter.ExpressionList;
            bool and = filter.IsAnd;
            var ret = new List<CrawledPage>();
            foreach (var page in pagesList)
            {
                // With an empty row list, OR keeps no page and AND keeps every page, because
                // orResult starts false and andResult starts true.
                bool orResult = false;
                bool andResult = true;
                foreach (var row in rows)
                {
                    string propString = GetPropertyString(page, row.Property);
                    // A null property string fails the row without calling RowMatches. This covers
                    // non-HTML content for Html rows and missing fields. As a result, the null
                    // branches inside RowMatches are never reached from here, such as
                    // DoesNotContain returning true.
                    bool rowResult = propString != null && FilterQueryManager.RowMatches(row, propString);
                    orResult = orResult || rowResult;
                    andResult = andResult && rowResult;
                    // Under AND, the first failing row already settles the page, so later rows are
                    // skipped, including costly Html decodes. Under OR there is no early exit, and
                    // every row runs even after a match.
                    if(and && !rowResult)
                    {
                        break;
                    }
                }
                if (and)
                {
                    if(andResult)
                    {
                        ret.Add(page);
                    }
                }
                else
                {
                    if(orResult)
                    {
                        ret.Add(page);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Tests one row against one property string. It throws for operator values it does not
        /// handle.
        /// </summary>
        public static bool RowMatches(ExpressionRow exprRow, string propString)
        {
            // CaseSensitive chooses between Ordinal and OrdinalIgnoreCase for every text operator
            // below. No culture rules are applied.
            StringComparison comparison = exprRow.CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            switch(exprRow.Operator)
            {
                case ExpressionOperator.Contains:
                    {
                        if(propString == null)
                        {
                            return false;
                        }
                        // A null Value counts as present in any non-null string.
                        if(exprRow.Value == null)
                        {
                            return true;
                        }
                        // IndexOf returns 0 for an empty Value, so an empty value matches every
                        // string.
                        int tempIdx = propString.IndexOf(exprRow.Value, comparison);
                        return tempIdx != -1;
                    }
                case ExpressionOperator.ContainsMoreThanOnce:
                    {
                        if(propString == null)
                        {
                            return false;
                        }
                        if(exprRow.Value == null)
                        {
                            return true;
                        }
                        int firstIdx = propString.IndexOf(exprRow.Value, comparison);
                        if(firstIdx == -1)
                        {
                            return false;
                        }
                        // The second search begins just past the first match, so overlapping
                        // occurrences are not counted. For example, "aa" in "aaa" is found at 0,
                        // the search then starts at 2, and it finds nothing, so the result is
                        // false.
                        int secondIdx = propString.IndexOf(exprRow.Value, firstIdx + exprRow.Value.Length, comparison);
                        return secondIdx != -1;
                    }
                case ExpressionOperator.ContainsOnlyOnce:
                    {
                        if (propString == null)
                        {
                            return false;
                        }
                        if (exprRow.Value == null)
                        {
                            // Unlike Contains and ContainsMoreThanOnce, a null Value fails here.
                            return false;
                        }
                        int firstIdx = propString.IndexOf(exprRow.Value, comparison);
                        if (firstIdx == -1)
                        {
                            return false;
                        }
                        int secondIdx = propString.IndexOf(exprRow.Value, firstIdx + exprRow.Value.Length, comparison);
                        // Overlaps are ignored in the same way, so "aa" in "aaa" passes as
                        // occurring only once.
                        return secondIdx == -1;
                    }
                case ExpressionOperator.DoesNotContain:
                    {
                        if (propString == null)
                        {
                            return true;
                        }
                        if (exprRow.Value == null)
                        {
                            // A null Value fails, which mirrors Contains treating null as always
                            // present.
                            return false;
                        }
                        int tempIdx = propString.IndexOf(exprRow.Value, comparison);
                        return tempIdx == -1;
                    }
                case ExpressionOperator.EndsWith:
                    {
                        if (propString == null)
                        {
                            return false;
                        }
                        if (exprRow.Value == null)
                        {
                            return false;
                        }
                        return propString.EndsWith(exprRow.Value, comparison);
                    }
                case ExpressionOperator.DoesNotEndWith:
                    {
                        if (propString == null)
                        {
                            return true;
                        }
                        if (exprRow.Value == null)
                        {
                            // A null Value passes the negative suffix and prefix tests, while the
                            // positive forms fail for it. Null therefore satisfies both
                            // DoesNotEndWith and DoesNotStartWith, but neither EndsWith nor
                            // StartsWith.
                            return true;
                        }
                        return !propString.EndsWith(exprRow.Value, comparison);
                    }
                case ExpressionOperator.StartsWith:
                    {
                        if (propString == null)
                        {
                            return false;
                        }
                        if (exprRow.Value == null)
                        {
                            return false;
                        }
                        return propString.StartsWith(exprRow.Value, comparison);
                    }
                case ExpressionOperator.DoesNotStartWith:
                    {
                        if (propString == null)
                        {
                            return true;
                        }
                        if (exprRow.Value == null)
                        {
                            return true;
                        }
                        return !propString.StartsWith(exprRow.Value, comparison);
                    }
                case ExpressionOperator.ExactlyMatches:
                    {
                        if (propString == null)
                        {
                            return false;
                        }
                        if (exprRow.Value == null)
                        {
                            return false;
                        }
                        // String.Compare returns 0 only when the strings are equal under the
                        // chosen comparison. For example, "Home" and "home" match when
                        // CaseSensitive is false.
                        return 0 == String.Compare(propString, exprRow.Value, comparison);
                    }
                // The robots operators ignore Value and CaseSensitive and pass the raw property
                // string to the helpers below.
                case ExpressionOperator.IsFollow:
                    {
                        return FilterQueryManager.IsMetaFollow(propString);
                    }
                case ExpressionOperator.IsNofollow:
                    {
                        return FilterQueryManager.IsMetaNoFollow(propString);
                    }
                case ExpressionOperator.IsIndex:
                    {
                        return FilterQueryManager.IsMetaIndex(propString);
                    }
                case ExpressionOperator.IsNoindex:
                    {
                        return FilterQueryManager.IsMetaNoIndex(propString);
                    }
                default:
                    // This case is reached by any operator value not handled above, and the
                    // exception names the row parameter.
                    throw new ArgumentOutOfRangeException("exprRow");
            }
        }

        /// <summary>
        /// Operator lists for each property, returned by GetValidOps. Title offers no prefix or
        /// suffix tests, and only Html offers the occurrence-count tests.
        /// </summary>
        private static ExpressionOperator[] titleOps = new ExpressionOperator[]
        {
            ExpressionOperator.Contains, ExpressionOperator.DoesNotContain, ExpressionOperator.ExactlyMatches
        };
        private static ExpressionOperator[] pathOps = new ExpressionOperator[]
        {
            ExpressionOperator.Contains, ExpressionOperator.DoesNotContain, ExpressionOperator.ExactlyMatches,
            ExpressionOperator.StartsWith, ExpressionOperator.DoesNotStartWith, ExpressionOperator.EndsWith,
            ExpressionOperator.DoesNotEndWith
        };
        private static ExpressionOperator[] htmlOps = new ExpressionOperator[]
        {
            ExpressionOperator.Contains, ExpressionOperator.DoesNotContain, 
            ExpressionOperator.ContainsMoreThanOnce, ExpressionOperator.ContainsOnlyOnce
        };
        private static ExpressionOperator[] robotsOps = new ExpressionOperator[]
        {
            ExpressionOperator.IsFollow, ExpressionOperator.IsNofollow, 
            ExpressionOperator.IsIndex, ExpressionOperator.IsNoindex
        };
        private static ExpressionOperator[] authOps = new ExpressionOperator[]
        {
            ExpressionOperator.Contains,
            ExpressionOperator.DoesNotContain,
            ExpressionOperator.StartsWith,
            ExpressionOperator.DoesNotStartWith
        };



        /// <summary>
        /// An empty or missing robots value counts as follow, so such pages pass. Otherwise the
        /// result is the follow flag parsed from the value.
        /// </summary>
        private static bool IsMetaFollow(string metaRobots)
        {
            if (String.IsNullOrEmpty(metaRobots))
            {
                return true;
            }

            bool noIndex, follow;
            PageData.ParseMetaRobots(metaRobots, out noIndex, out follow);
            return follow;
        }

        /// <summary>
        /// An empty or missing value is not nofollow. Otherwise the result is the negation of the
        /// parsed follow flag.
        /// </summary>
        private static bool IsMetaNoFollow(string metaRobots)
        {
            if (String.IsNullOrEmpty(metaRobots))
            {
                return false;
            }

            bool noIndex, follow;
            PageData.ParseMetaRobots(metaRobots, out noIndex, out follow);
            return !follow;
        }

        /// <summary>
        /// An empty or missing value counts as index, so such pages pass.
        /// </summary>
        private static bool IsMetaIndex(string metaRobots)
        {
            if (String.IsNullOrEmpty(metaRobots))
            {
                return true;
            }

            bool noIndex, follow;
            PageData.ParseMetaRobots(metaRobots, out noIndex, out follow);
            return noIndex;
        }

        /// <summary>
        /// An empty or missing value is not noindex, so such pages fail.
        /// </summary>
        private static bool IsMetaNoIndex(string metaRobots)
        {
            if (String.IsNullOrEmpty(metaRobots))
            {
                return false;
            }

            bool noIndex, follow;
            PageData.ParseMetaRobots(metaRobots, out noIndex, out follow);
            return !noIndex;
        }



        /// <summary>
        /// Maps a property to the page string it tests. Unknown properties give null, and
        /// GetFilteredPages treats null as a failed row.
        /// </summary>
        private static string GetPropertyString(CrawledPage page, QuerableProperty property)
        {
            switch (property)
            {
                case QuerableProperty.Authority:
                    return page.Authority;
                case QuerableProperty.Html:
                    // Content that is not HTML yields null, so Html rows fail on it without its
                    // text being decoded.
                    if(!HttpFetcher.IsContentTypeHtml(page.ContentType))
                    {
                        return null;
                    }
                    // Content is decoded on every call, so each Html row decodes the page again;
                    // no stored content gives null.
                    string decodedString = page.GetContentText();
                    return decodedString;
                case QuerableProperty.RobotsDirective:
                    return page.MetaRobots;
                case QuerableProperty.Path:
                    return page.Path;
                case QuerableProperty.Title:
                    return page.Title;
                default:
                    return null;
            }
        }
    }
}
