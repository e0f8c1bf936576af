/*
 * Parses a URI's query into a case-insensitive name/value collection and normalizes it into a key.
 * GetUriKey strips session-id parameters, campaign tags and caller-given parameters, sorts by name
 * and joins the rest back onto the path. Two addresses that differ only in those parameters or in
 * their order therefore share one key. For example, /p?utm_source=x&b=2&a=1 gives "/p?a=1&b=2".
 */
using System;
using System.Collections.Specialized;

namespace BrameVel.Spider
{
    [Serializable]
    public class QueryStringCollection : NameValueCollection
    {
        /// <summary>
        /// Splits on "&amp;amp;" as well as "&amp;", so an HTML-escaped query still separates. A
        /// parameter without "=" gets a null value, and only the text between the first and second
        /// "=" is kept, so "x=a=b" stores "a". Repeated names accumulate their values.
        /// </summary>
        public QueryStringCollection(Uri uri)
            : base(StringComparer.InvariantCultureIgnoreCase)
        {
            string urlQueryString = uri.Query;

            if (urlQueryString.Length == 0)
                return;
            if (urlQueryString[0] == '?')
                urlQueryString = urlQueryString.Substring(1);
            if (urlQueryString.Length == 0)
                return;

            string[] queryParameters = urlQueryString.Split(new[] { "&amp;", "&" }, StringSplitOptions.RemoveEmptyEntries);
            NameValueCollection mergedCollection = new NameValueCollection(queryParameters.Length);
            foreach (string queryParameter in queryParameters)
            {
                string[] keyValue = queryParameter.Split("=".ToCharArray());
                string key = keyValue[0];
                string value = keyValue.Length == 1 ? null : keyValue[1];
                mergedCollection.Add(key, value);
            }
            Add(mergedCollection);
        }

        /// <summary>
        /// this[key] joins multiple values with commas, so after sorting "?b=2&amp;a=1&amp;a=3"
        /// becomes "?a=1,3&amp;b=2", with one combined value per name.
        /// </summary>
        public void Sort()
        {
            var sortedCollection = new NameValueCollection();
            var queryStringKeys = this.AllKeys;
            Array.Sort(queryStringKeys);
            foreach (var key in queryStringKeys)
                sortedCollection.Add(key, this[key]);
            this.Clear();
            this.Add(sortedCollection);
        }
        /// <summary>
        /// Returns an empty string for no parameters; a name holding a null value is written bare,
        /// without "=".
        /// </summary>
        public override string ToString()
        {
            if (this.Count == 0)
                return string.Empty;

            var query = new System.Text.StringBuilder("?");

            var pars = new System.Collections.Generic.List<string>(this.Keys.Count);
            foreach (var key in this.AllKeys)
            {
                var values = this.GetValues(key);
                if (values == null)
                    pars.Add(key);
                else
                {
                    var vals = new string[values.Length];
                    for (var i = 0; i < vals.Length; i++)
                        vals[i] = (key + "=" + values[i]);
                    pars.Add(string.Join("&", vals));
                }
            }

            query.Append(string.Join("&", pars.ToArray()));

            return query.ToString();

        }
        static string[] sessionIds = { "jsessionid", "session_id", "sessionid", "sid" };
        /// <summary>
        /// Hands out a copy, so callers cannot change the shared array that RemoveSessionIds uses.
        /// </summary>
        public static string[] DefaultSessionIds
        {
            get
            {
                return (string[])sessionIds.Clone();
            }
        }
        public void RemoveSessionIds()
        {
            this.RemoveTags(sessionIds);
        }
        static string[] urlTags = { "utm_source", "utm_medium", "utm_term", "utm_content", "utm_campaign" };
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
        /// <summary>
        /// Removal follows the collection's case-insensitive comparer, so "SID" is removed along
        /// with "sid". The "amp;" variant covers names left with that prefix by an escaped query.
        /// </summary>
        private void RemoveTags(string[] pars)
        {
            foreach (var tag in pars)
            {
                Remove(tag);
                Remove("amp;" + tag);
            }
        }


        /// <summary>
        /// The key has no scheme or host, so the same path and normalized query on two hosts give
        /// the same key; a URI with no remaining parameters gives just the path.
        /// </summary>
        public static string GetUriKey(Uri uri, string[] paramsToSkip)
        {
            var pars = GetNormalizedQueryParameters(uri, paramsToSkip);
            return string.Concat(uri.AbsolutePath + pars);
        }
        public static string GetNormalizedQueryParameters(Uri uri, string[] paramsToSkip)
        {
            QueryStringCollection fragmentedQueryParameters = new QueryStringCollection(uri);
            fragmentedQueryParameters.RemoveSessionIds();
            fragmentedQueryParameters.RemoveGoogleAnalyticsTags();
            fragmentedQueryParameters.RemoveTags(paramsToSkip);
            fragmentedQueryParameters.Sort();
            return fragmentedQueryParameters.ToString();

        }
    }
}
