/*
 * Computes URL statistics for crawled pages: length, folder depth, token count, query parameter
 * count, and flags for encoded, all-upper-case or unusual file names and for canonical URLs that
 * differ from the crawled one. Most page overloads just take a path or authority from the
 * CrawledPage and pass it to a string overload, which holds the logic and can be called on its
 * own. Splitting out the absolute path, extension and file name is left to MyVirtualPathUtility.
 */
using System;
using System.Web;

using BrameVel.Spider.Helper;
using BrameVel.Spider.Infrastructure;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL
{
    /// <summary>
    /// Contains extensions dedicated to provide statistic data
    /// </summary>
    public static class CrawledPageExtensions
    {
        /// <summary>
        /// gets the url length in characters
        /// </summary>
        /// <param name="page"></param>
        /// <returns></returns>
        public static int GetPageUrlLength(this CrawledPage page)
        {
            // The length is that of the Uri's ToString form, not of the stored Path.
            Uri fullUri = page.GetPageFullUri();
            return fullUri.ToString().Length;
        }

        /// <summary>
        /// Gets the URL depth ("/").
        /// </summary>
        /// <param name="page">The page.</param>
        /// <returns></returns>
        public static int GetPageUrlDepth(this CrawledPage page)
        {
            string path = page.Path;
            return GetPageUrlDepth(path);
        }

        /// <summary>
        /// Gets the URL depth ("/").
        /// </summary>
        /// <param name="pagePath">The page path.</param>
        /// <returns></returns>
        public static int GetPageUrlDepth(string pagePath)
        {
            // A null path throws ArgumentNullException; an empty path, or one not starting with
            // '/', throws ArgumentException.
            if (pagePath == null)
                throw new ArgumentNullException();

            if (pagePath.Length == 0 || pagePath[0] != '/')
                throw new ArgumentException();

            string pageAbsolutePath = MyVirtualPathUtility.GetPageAbsolutePath(pagePath);

            // Starting at -1 leaves the leading slash uncounted. An absolute path "/a/b/page.html"
            // has three slashes and gives depth 2, and "/" gives 0.
            int depth = -1;

            int i = 0;
            while (i < pageAbsolutePath.Length)
            {
                if (pageAbsolutePath[i++] == '/')
                    depth++;
            }

            return depth;
        }

        /// <summary>
        /// Gets the number of tokens that can be considered in the uri
        /// </summary>
        /// <param name="page">The page.</param>
        /// <returns></returns>
        public static int GetPageUrlTokens(this CrawledPage page)
        {
            // The decoded path is what gets tokenized; the raw path is used only to find the
            // extension.
            string authority = page.Authority;
            string pagePath = page.PathDecoded;
            string path = page.Path;
            return GetPageUrlTokens(authority, pagePath, path);
        }

        /// <summary>
        /// Gets the number of tokens that can be considered in the uri
        /// </summary>
        /// <param name="authority"></param>
        /// <param name="pagePath">The page path aleady decoded. So the '+' chars stays as '+'</param>
        /// <param name="encPath">The non decoded page path, so the '+' chars stays as '+'</param>
        /// <returns></returns>
        public static int GetPageUrlTokens(string authority, string pagePath, string encPath = null)
        {
            // Authority must be non-empty and the path must start with '/', or an argument
            // exception is thrown.
            if (authority == null)
                throw new ArgumentNullException();
            if (authority.Length == 0)
                throw new ArgumentException();

            if (pagePath == null)
                throw new ArgumentNullException();

            if (pagePath.Length == 0 || pagePath[0] != '/')
                throw new ArgumentException();

            string pageAbsolutePath = MyVirtualPathUtility.GetPageAbsolutePath(pagePath);

            string encPageAbsolutePath;
            // Without an encoded path, the decoded path stands in for it, so the extension is read
            // from the decoded text.
            if (encPath == null)
            {
                encPath = pagePath;
                encPageAbsolutePath = pageAbsolutePath;
            }
            else
            {
                encPageAbsolutePath = MyVirtualPathUtility.GetPageAbsolutePath(encPath);
            }

            // The extension comes from the encoded path, so characters that only turn into a dot
            // after decoding cannot fake one. It is then decoded so its length matches the decoded
            // URL it is cut from.
            string encExtension = MyVirtualPathUtility.GetExtension(encPageAbsolutePath);
            string url = authority + pageAbsolutePath;
            if (!string.IsNullOrEmpty(encExtension))
            {
                string extension = HttpUtility.UrlDecode(encExtension);
                url = url.Substring(0, url.Length - extension.Length);
            }

            char[] tokenDelim = new char[] {
                 '.',
                 ' ',
                 '!',
                 '#',
                 '%',
                 '‘',
                 '(',
                 ')',
                 '*',
                 '+',
                 ',',
                 '-',
                 '/',
                 ':',
                 '=',
                 '@',
                 '~'
            };

            // Empty entries are dropped, so runs of delimiters such as "--" or a trailing slash
            // add no tokens.
            string[] tokens = url.Split(tokenDelim, StringSplitOptions.RemoveEmptyEntries);

            //cuenta tambien el dominio!!
            return tokens.Length + 1;
        }

        /// <summary>
        /// Gets the count of URL parameters.
        /// </summary>
        /// <param name="page">The page.</param>
        /// <returns></returns>
        public static int GetPageUrlParametersCount(this CrawledPage page)
        {
            return GetPageUrlParametersCount(page.Path);
        }

        /// <summary>
        /// Gets the count of page URL parameters.
        /// </summary>
        /// <param name="pagePath">The page path.</param>
        /// <returns></returns>
        public static int GetPageUrlParametersCount(string pagePath)
        {
            // There are no parameters when '?' is absent or is the last character. Otherwise the
            // text from '?' is split on '&' with empty pieces dropped: "/p?a=1&&b=2" gives "?a=1"
            // and "b=2", so 2, and "/p?&" gives just "?", so 1.
            int iQuestionMarkIndex = pagePath.IndexOf('?');
            if (iQuestionMarkIndex == -1 || iQuestionMarkIndex == pagePath.Length - 1)
                return 0;
            else
            {
                return pagePath.Substring(iQuestionMarkIndex).Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries).Length;
            }
        }

        /// <summary>
        /// Determines if the file name contains encoded chars
        /// </summary>
        /// <param name="page"></param>
        /// <returns></returns>
        public static bool PageHasEncodedFileName(this CrawledPage page)
        {
            // The name is reported as encoded when decoding changes it. That happens with any
            // percent escape, and also with a '+', which UrlDecode turns into a space.
            string fileName = MyVirtualPathUtility.GetFileNameWithoutExtension(page.Path);
            if (string.IsNullOrEmpty(fileName))
                return false;
            string fileNameDecoded = HttpUtility.UrlDecode(fileName);
            return (fileNameDecoded != fileName);
        }

        /// <summary>
        /// determines if the FileName has uppercase letters
        /// </summary>
        /// <param name="page"></param>
        /// <returns></returns>
        public static bool PageHasUpperCaseFileName(this CrawledPage page)
        {
            string path = page.Path;
            return PageHasUpperCaseFileName(path);
        }

        /// <summary>
        /// determines if the string has uppercase letters
        /// </summary>
        /// <param name="pagePath"></param>
        /// <returns></returns>
        public static bool PageHasUpperCaseFileName(string pagePath)
        {
            string fileName = MyVirtualPathUtility.GetFileNameWithoutExtension(pagePath);
            if (string.IsNullOrEmpty(fileName))
                return false;
            // Returns true only when the name has at least one letter and no lower-case letter;
            // digits and symbols are ignored. "ABC-1" gives true, while "Abc" and "123" give
            // false.
            bool containsLetter = false;
            foreach (char c in fileName)
            {
                if (char.IsLetter(c))
                {
                    containsLetter = true;
                    if (char.IsLower(c))
                        return false;
                }
            }
            if (!containsLetter)
                return false;
            return true;
        }

        /// <summary>
        /// Differing under case-sensitive comparison but matching when case is ignored means only
        /// letter case differs, as with crawled "/About" against canonical "/about". A differing
        /// left part makes both calls true, so the result here is false.
        /// </summary>
        public static bool PageHasCanonicalDifferentFromCrawledUrlCasingOnly(this CrawledPage page)
        {
            bool hasCanonicalDiffStrict = page.PageHasCanonicalDifferentFromCrawledUrl(true);

            bool hasCanonicalDiffNoStrict = page.PageHasCanonicalDifferentFromCrawledUrl(false);

            return hasCanonicalDiffStrict && !hasCanonicalDiffNoStrict;
        }

        public static bool PageHasCanonicalDifferentFromCrawledUrl(this CrawledPage page, bool strictCasing = true)
        {
            // The canonical from HTTP is preferred over the one in the page. When the HTTP path is
            // empty, both path and left part switch to the page values, so the two always come
            // from the same source.
            string canonicalPath = page.HttpCanonicalPath;
            string canonicalLeftPart = page.HttpCanonicalLeftPart;

            if (string.IsNullOrEmpty(canonicalPath))
            {
                canonicalPath = page.CanonicalPath;
                canonicalLeftPart = page.CanonicalLeftPart;
            }

            // A different left part counts as different whatever strictCasing says, using
            // case-sensitive ordinal equality. A null canonical left part skips this check.
            if (canonicalLeftPart != null && canonicalLeftPart != page.UriLeftPart)
            {
                return true;
            }

            string crawledPath = page.Path;

            // With no canonical path there is nothing more to compare, so the page is treated as
            // matching.
            if (string.IsNullOrEmpty(canonicalPath))
            {
                return false;
            }

            // Contemplamos casos como estos:
            // canonical contiene &amp; en lugar de &

            int queryStartIndexOfCrawled = crawledPath.IndexOf('?');
            int queryStartIndexOfCanonical = canonicalPath.IndexOf('?');

            // A '?' at different positions, or present in only one of the paths, already means
            // they differ.
            if (queryStartIndexOfCrawled != queryStartIndexOfCanonical)
            {
                return true;
            }

            // Only the query part is rewritten, each "&amp;" becoming "&" in a single pass; the
            // text before '?' is compared as it is.
            if (queryStartIndexOfCrawled != -1)
            {
                // Casos como este:
                // crawledPath contien un HtmlDecode
                // 
                // crawledPath: /default.aspx?page=Order&view=OrderPreview&amp;step=3&amp;type=2&amp;lent_id=192810
                // canonicalPath: /default.aspx?page=Order&view=OrderPreview&amp;amp;step=3&amp;amp;type=2&amp;lent_id=192810

                if (crawledPath.IndexOf("&amp;", StringComparison.InvariantCultureIgnoreCase) != -1)
                {
                    crawledPath = crawledPath.Substring(0, queryStartIndexOfCrawled) +
                        crawledPath.Substring(queryStartIndexOfCrawled).Replace("&amp;", "&");
                }
                if (canonicalPath.IndexOf("&amp;", StringComparison.InvariantCultureIgnoreCase) != -1)
                {
                    // The crawled query index is valid for the canonical path too, because the
                    // check above made both '?' positions equal.
                    canonicalPath = canonicalPath.Substring(0, queryStartIndexOfCrawled) +
                        canonicalPath.Substring(queryStartIndexOfCrawled).Replace("&amp;", "&");
                }
            }            

            // The non-strict comparison ignores case, using the invariant culture.
            StringComparison stringComparison = 
                strictCasing ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase;

            // Any non-zero compare result counts as a difference.
            return string.Compare(crawledPath, canonicalPath, stringComparison) != 0;
        }

        public static bool PageUrlHasWeirCharacters(this CrawledPage page)
        {
            return PageUrlHasWeirdCharacters(page.Path);
        }

        public static bool PageUrlHasWeirdCharacters(string pagePath)
        { 
            string fileName = MyVirtualPathUtility.GetFileNameWithoutExtension(pagePath);
            if (string.IsNullOrEmpty(fileName))
                return false;

            // Allowed characters are ASCII letters, '-', '_' and anything char.IsDigit accepts,
            // which includes non-ASCII decimal digits. An accented letter such as 'é' makes the
            // result true, so "página" is true and "page_2" is false.
            foreach (char c in fileName)
            {
                if (!char.IsDigit(c) && c != '-' && c != '_')
                {
                    if (!char.IsLetter(c) || (c < 'a' || c > 'z') && (c < 'A' || c > 'Z'))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
