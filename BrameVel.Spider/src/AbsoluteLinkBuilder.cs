/*
 * Turns the links found in pages and headers into absolute URLs. A link is taken as it stands in
 * an attribute (so "&amp;" still escaped) and resolved against the page's base URL. Anything that
 * cannot become a URL gives null rather than an exception.
 */
using System;
using System.Web;

namespace BrameVel.Spider
{
    public static class AbsoluteLinkBuilder
    {
        /// <summary>
        /// For example "../b?x=1&amp;amp;y=2" against "http://h/a/c" gives "http://h/b?x=1&amp;y=2".
        /// An absolute href stands on its own; a null or blank href gives null.
        /// </summary>
        public static Uri GetAbsoluteUri(Uri baseUri, string href)
        {
            if (string.IsNullOrWhiteSpace(href))
                return null;
            return TryCreateUri(baseUri, HttpUtility.HtmlDecode(href.Trim()));
        }

        /// <summary>
        /// With no base, only an absolute address is accepted. A rooted path such as "/a" is not
        /// taken for a local file (as Mono would), but resolved against the base.
        /// </summary>
        public static Uri TryCreateUri(Uri baseUri, string s)
        {
            if (s == null)
                return null;
            Uri result;
            if (Uri.TryCreate(s, UriKind.Absolute, out result) && (result.Scheme != Uri.UriSchemeFile || s.StartsWith("file:", StringComparison.OrdinalIgnoreCase)))
                return result;
            if (baseUri != null && baseUri.IsAbsoluteUri && Uri.TryCreate(baseUri, s, out result))
                return result;
            return null;
        }
    }
}
