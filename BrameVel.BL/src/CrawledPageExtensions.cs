/*
 * Scores a crawled page's address by length, folder depth, word-token count and query-parameter
 * count, and flags file names that are encoded, hold characters outside ASCII letters, digits, '-'
 * and '_', or are all uppercase. Each page-based extension reads a field of CrawledPage and passes
 * it to a string overload, so the rules can also be run on bare paths. The canonical checks pick a
 * canonical source first, compare address left parts, then compare paths, and the casing-only
 * check runs that comparison twice with different case rules.
 */
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Helper;
using System;
using System.Security.Cryptography;

namespace BrameVel.BL
{
    public static class CrawledPageExtensions
    {
        public static int GetPageUrlLength(this CrawledPage page)
        {
            // Length counts the whole address from GetPageFullUri, scheme and host included, not
            // just the path.
            var uri = page.GetPageFullUri();
            return uri.ToString().Length;
        }

        public static int GetPageUrlDepth(this CrawledPage page)
        {
            var path = page.Path;
            return GetPageUrlDepth(path);
        }

        public static int GetPageUrlDepth(string pagePath)
        {
            if (pagePath == null)
                throw new ArgumentNullException();

            // Paths must be rooted; an empty or relative path is rejected rather than given a
            // depth.
            if (pagePath.Length == 0 || pagePath[0] != '/')
                throw new ArgumentException();

            var absolutePath = MyVirtualPathUtility.GetPageAbsolutePath(pagePath);

            // Starts at -1 so the leading root slash is not counted: "/" gives 0 and
            // "/a/b/page.html" has three slashes, giving 2.
            var depth = -1;

            for (var i = 0; i < absolutePath.Length;)
                if (absolutePath[i++] == '/')
                    depth++;

            return depth;
        }

        public static int GetPageUrlTokens(this CrawledPage page)
        {
            var authority = page.Authority;
            var pagePath = page.PathDecoded;
            var encPath = page.Path;
            return GetPageUrlTokens(authority, pagePath, encPath);
        }

        /// <summary>
        /// Returns one more than the number of non-empty pieces left after splitting authority plus
        /// decoded path on the separators in d. For example, authority "example.com" and path
        /// "/blue-shoes" with no extension give example, com, blue and shoes, so the result is 5.
        /// </summary>
        public static int GetPageUrlTokens(string authority, string pagePath, string encPath = null) {
            if (authority == null) throw new ArgumentNullException();
            if (authority.Length == 0) throw new ArgumentException();

            if (pagePath == null) throw new ArgumentNullException();
            if (pagePath.Length == 0 || pagePath[0] != '/') throw new ArgumentException();

            var pathWithoutQuery = MyVirtualPathUtility.GetPageAbsolutePath(pagePath);
            string encPathWithoutQuery;
            // With no encoded path given, the decoded path stands in for it, so the extension is
            // taken from the same string.
            if (encPath == null)
            {
                encPath = pagePath;
                encPathWithoutQuery = pathWithoutQuery;
            }
            else
                encPathWithoutQuery = MyVirtualPathUtility.GetPageAbsolutePath(encPath);
            // The extension is found on the encoded path so that an encoded dot cannot create a
            // false extension.
            var encExtension = MyVirtualPathUtility.GetExtension(encPathWithoutQuery);

            var pageAbsoluteUri = authority + pathWithoutQuery;

            if (!string.IsNullOrEmpty(encExtension))
            {
                // The extension is decoded before trimming because pageAbsoluteUri is built from
                // the decoded path, so the trimmed length must match the decoded text.
                var extension = System.Web.HttpUtility.UrlDecode(encExtension);
                pageAbsoluteUri = pageAbsoluteUri.Substring(0, pageAbsoluteUri.Length - extension.Length);
            }

            char[] d = { '.', ' ', '!', '#', '%', '‘', '(', ')', '*', '+', ',', '-', '/', ':', '=', '@', '~' };
            var tokens = pageAbsoluteUri.Split(d, StringSplitOptions.RemoveEmptyEntries);

            return tokens.Length + 1;
        }

        public static int GetPageUrlParametersCount(this CrawledPage page)
        {
            var path = page.Path;
            return GetPageUrlParametersCount(path);
        }

        public static int GetPageUrlParametersCount(string pagePath)
        {
            // Counts non-empty '&' segments from the first '?' onward: "/p?a=1&b=2" gives 2, and a
            // trailing "?" or no '?' gives 0. A null path throws NullReferenceException.
            var paramIndex = pagePath.IndexOf('?');
            if (paramIndex == -1 || paramIndex == pagePath.Length - 1)
                return 0;
            else
                return pagePath.Substring(paramIndex).Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries).Length;
        }

        public static bool PageHasEncodedFileName(this CrawledPage page)
        {
            var encFileName = MyVirtualPathUtility.GetFileNameWithoutExtension(page.Path);
            if (string.IsNullOrEmpty(encFileName))
                return false;

            // UrlDecode also turns '+' into a space, so a name holding '+' counts as encoded as
            // well as one holding percent escapes.
            var fileName = System.Web.HttpUtility.UrlDecode(encFileName);
            return fileName != encFileName;
        }

        public static bool PageUrlHasWeirCharacters(this CrawledPage page)
        {
            var path = page.Path;
            return PageUrlHasWeirdCharacters(path);
        }

        public static bool PageUrlHasWeirdCharacters(string pagePath)
        {
            var fileName = MyVirtualPathUtility.GetFileNameWithoutExtension(pagePath);
            if (string.IsNullOrEmpty(fileName))
                return false;

            foreach (var c in fileName)
            {
                if (char.IsDigit(c))
                {
                    continue;
                }
                else if (c == '-' || c == '_')
                {
                    continue;
                }
                else if (char.IsLetter(c))
                {
                    // Letters outside ASCII a-z and A-Z fall through to return true, so "café" is
                    // flagged.
                    if ((c >= 'a' && c <= 'z') || ((c >= 'A' && c <= 'Z')))
                    {
                        continue;
                    }
                }

                return true;
            }

            return false;
        }

        public static bool PageHasUpperCaseFileName(this CrawledPage page)
        {
            var path = page.Path;
            return PageHasUpperCaseFileName(path);
        }

        public static bool PageHasUpperCaseFileName(string pagePath)
        {
            // Returns true only when the name has at least one letter and no lowercase letter.
            // "ABC-1" gives true, "Abc" gives false, and "123" gives false because it has no
            // letters.
            var fileName = MyVirtualPathUtility.GetFileNameWithoutExtension(pagePath);
            if (string.IsNullOrEmpty(fileName))
                return false;

            var containsCharacters = false;
            foreach (var c in fileName)
            {
                if(char.IsLetter(c))
                {
                    containsCharacters = true;

                    if (char.IsLower(c))
                        return false;
                }
            }

            if (!containsCharacters)
                return false;

            return true;
        }


        public static bool PageHasCanonicalDifferentFromCrawledUrlCasingOnly(this CrawledPage page)
        {
            var caseSensitive = page.PageHasCanonicalDifferentFromCrawledUrl(true);
            var casingInsensitive = page.PageHasCanonicalDifferentFromCrawledUrl(false);
            // True only when the paths differ under the strict comparison but match when case is
            // ignored, for example "/Page" against "/page".
            return caseSensitive && !casingInsensitive;
        }

        public static bool PageHasCanonicalDifferentFromCrawledUrl(this CrawledPage page, bool strictCasing = true)
        {
            // A canonical taken from the HTTP header wins, and the page's own canonical is used
            // only when the header path is empty.
            var canonical = page.HttpCanonicalPath;
            string canonicalUri = page.HttpCanonicalLeftPart;
            if (string.IsNullOrEmpty(canonical))
            {
                canonical = page.CanonicalPath;
                canonicalUri = page.CanonicalLeftPart;
            }

            // A differing scheme or host is reported before any path check, using an exact string
            // comparison.
            if (canonicalUri != null && canonicalUri != page.UriLeftPart)
                return true;
            var path = page.Path;

            if (string.IsNullOrEmpty(canonical))
                return false;

            var pathQueryIndex = path.IndexOf('?');
            var canonicalQueryIndex = canonical.IndexOf('?');
            // A '?' at different positions, or present in only one address, already proves the two
            // differ. Equal positions also let the canonical be cut at pathQueryIndex.
            if (pathQueryIndex != canonicalQueryIndex)
                return true;

            if (pathQueryIndex != -1)
            {
                // "&amp;" is turned into "&" only in the query part, so a page and canonical that
                // differ only in how the ampersand is escaped still compare equal.
                if (path.IndexOf("&amp;", StringComparison.InvariantCultureIgnoreCase) != -1)
                    path = path.Substring(0, pathQueryIndex) + path.Substring(pathQueryIndex).Replace("&amp;", "&");
                if (canonical.IndexOf("&amp;", StringComparison.InvariantCultureIgnoreCase) != -1)
                    canonical = canonical.Substring(0, pathQueryIndex) + canonical.Substring(pathQueryIndex).Replace("&amp;", "&");
            }

            // Strict mode compares with the invariant culture and keeps case. The relaxed mode
            // ignores case using the invariant culture.
            var stringComparison = strictCasing ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase;
            return string.Compare(path, canonical, stringComparison) != 0;
        }
    }
}
