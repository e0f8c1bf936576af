/*
 * Parses a URI's query string into a case-insensitive name/value collection and writes it back in
 * a canonical form, so that URLs that differ only in parameter order, session ids or analytics
 * tags give the same key. GetNormalizedQueryParameters runs the steps in order: parse in the
 * constructor, strip session ids, tracking tags and caller-given names through RemoveTags, sort
 * the keys, then rebuild the text with ToString. GetUriKey puts the absolute path in front of that
 * text. The two static name lists are shared by all instances and are handed out only as copies.
 */
using System.Collections.Specialized;
using System;
using System.Collections.Generic;
using System.Text;

namespace BrameVel.Spider
{
    [Serializable]
    public class QueryStringCollection : NameValueCollection
    {
        /// <summary>
        /// The base comparer makes every lookup and Remove ignore case, so removing "sid" also
        /// drops "SID".
        /// </summary>
        public QueryStringCollection(Uri uri)
          : base(StringComparer.InvariantCultureIgnoreCase)
        {
            string qs = uri.Query;
            if (qs.Length == 0)
            {
                return;
            }

            if (qs[0] == '?')
            {
                qs = qs.Substring(1);
            }

            if (qs.Length == 0)
            {
                return;
            }

            // Splitting on "&amp;" as well handles addresses copied from escaped XML. Stray "amp;"
            // prefixes that remain are handled in RemoveTags. Empty segments, for example from
            // "a=1&&b=2", are dropped.
            string[] queryParameters = qs.Split(new string[] { "&amp;", "&" }, StringSplitOptions.RemoveEmptyEntries);
            NameValueCollection tmpKeyValues = new NameValueCollection(queryParameters.Length);

            foreach (string queryParameter in queryParameters)
            {
                // Splitting at the first "=" only keeps any later "=" inside the value: "t=a=b"
                // gives key "t" and value "a=b", while "flag" with no "=" gives a null value.
                var queryExploded = queryParameter.Split("=".ToCharArray(), 2);
                string key = queryExploded[0];
                string currentValue = queryExploded.Length == 1 ? null : queryExploded[1];
                tmpKeyValues.Add(key, currentValue);
            }

            Add(tmpKeyValues);
        }

        /// <summary>
        /// Keys are ordered by Array.Sort's default string comparison. this[key] joins a key's
        /// values with commas, so "a=1&amp;a=2" is stored back as one value and then prints as
        /// "a=1,2".
        /// </summary>
        public void Sort()
        {
            var tmpKeyValues = new NameValueCollection();
            string[] keys = AllKeys;
            Array.Sort(keys);

            foreach (var key in keys)
            {
                tmpKeyValues.Add(key, this[key]);
            }

            Clear();
            Add(tmpKeyValues);
        }

        /// <summary>
        /// An empty collection gives "" with no "?". A key whose value is null prints bare, so
        /// "flag" keeps its form without "="; keys and values are written back as parsed, with no
        /// further escaping.
        /// </summary>
        public override string ToString()
        {
            if (this.Count == 0)
            {
                return string.Empty;
            }
            var builder = new StringBuilder("?");
            var items = new List<string>(this.Keys.Count);
            foreach (string a in this.AllKeys)
            {
                var values = this.GetValues(a);
                if (values == null)
                {
                    items.Add(a);
                }
                else
                {
                    var pares = new string[values.Length];
                    for (int i = 0; i < pares.Length; i++)
                    {
                        pares[i] = a + "=" + values[i];
                    }
                    items.Add(string.Join("&", pares));
                }
            }
            builder.Append(string.Join("&", items.ToArray()));
            return builder.ToString();
        }

        static string[] sessionIds = new string[] {
                    "jsessionid",
                    "session_id",
                    "sessionid",
                    "sid"
                };

        /// <summary>
        /// Returns a copy so that callers cannot change the shared list that RemoveSessionIds uses.
        /// </summary>
        public static string[] DefaultSessionIds
        {
            get
            {
                return (string[])sessionIds.Clone(); ;
            }
        }

        public void RemoveSessionIds()
        {
            RemoveTags(sessionIds);
        }

        static string[] urlTags = new string[] {
                    "utm_source",
                    "utm_medium",
                    "utm_term",
                    "utm_content",
                    "utm_campaign"
                };

        public static string[] DefaultUrlTags
        {
            get
            {
                return (string[])urlTags.Clone();
            }
        }

        public void RemoveGoogleAnalyticsTags()
        {
            RemoveTags(urlTags);
        }

        private void RemoveTags(string[] pars)
        {
            foreach (var par in pars)
            {
                this.Remove(par);
                this.Remove("amp;" + par);
            }
        }

        public static string GetUriKey(Uri uri, string[] paramsToSkip)
        {
            string query = GetNormalizedQueryParameters(uri, paramsToSkip);
            string uriKey = uri.AbsolutePath + "" +
                            query;

            return uriKey;
        }

        /// <summary>
        /// Example: "?b=2&amp;SID=9&amp;utm_source=x&amp;a=1" yields "?a=1&amp;b=2", and a query
        /// that ends up empty yields "". paramsToSkip must be non-null; an empty array removes
        /// nothing beyond the default lists.
        /// </summary>
        public static string GetNormalizedQueryParameters(Uri uri, string[] paramsToSkip)
        {
            QueryStringCollection query = new QueryStringCollection(uri);
            query.RemoveSessionIds();
            query.RemoveGoogleAnalyticsTags();
            query.RemoveTags(paramsToSkip);
            query.Sort();

            return query.ToString();
        }
    }
}
