/*
 * Decides how links found while crawling relate to the site being explored, and converts between
 * the two forms of AJAX crawlable URLs. Site membership rests on a registrable-domain guess from
 * GetDomainFromHost and a subdomain guess from GetSubDomainToken. Both use the last two host
 * labels, or three when the top label is listed in countriesWithNoSLD. LinkedUriIsInternal and
 * MultiSubDomainExploration combine these guesses, and UrlIsWithinFolder limits a crawl to the
 * start URL's directory. The hashbang helpers map a "#!" fragment to an "_escaped_fragment_" query
 * parameter and back, using their own percent escaping.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;

namespace BrameVel.Spider.Helper
{
    public static class LinkHelper
    {
        public static bool LinkedUriIsInternal(bool multiSubDomainExploration, Uri linkingUri, Uri linkedUri, bool crossProtocol)
        {
            if (crossProtocol)
            {
                // Different protocol is OK
                if (!HaveSameDomain(linkingUri, linkedUri))
                {
                    return false;
                }
            }
            else
            {
                // Must be same protocol as well
                if (!HaveSameDomainAndSchema(linkingUri, linkedUri))
                {
                    return false;
                }
            }

            // Domain matches..
            if (multiSubDomainExploration)
            {
                return true;
            }

            // If it is the main site, treat subdomains as internal
            string subDomain = GetSubDomainToken(linkingUri);
            // Only the linking URI's subdomain is inspected here. The linked URI may sit on any
            // subdomain of the matched domain.
            bool isMainDomain = subDomain == null || string.Compare(subDomain, "www", StringComparison.InvariantCultureIgnoreCase) == 0;
            if (isMainDomain)
            {
                return true;
            }

            // This last check compares schemes again. So a link from a non-main subdomain across
            // http and https is external even when crossProtocol is true.
            return HaveSameAuthAndSchema(linkingUri, linkedUri);
        }

        public static bool HaveSameDomainAndSchema(Uri uri1, Uri uri2)
        {
            if (!HaveSameSchema(uri1, uri2))
            {
                return false;
            }

            return HaveSameDomain(uri1, uri2);
        }

        public static bool HaveSameDomain(Uri uri1, Uri uri2)
        {
            string uri1Domain = LinkHelper.GetDomainFromUri(uri1);
            string uri2Domain = LinkHelper.GetDomainFromUri(uri2);

            return 0 == string.Compare(uri1Domain, uri2Domain, StringComparison.InvariantCultureIgnoreCase);
        }

        public static bool HaveSameAuthAndSchema(Uri uri1, Uri uri2)
        {
            // Authority is the host plus any non-default port, so "example.com:8080" and
            // "example.com" differ.
            bool sameNetLoc = string.Compare(uri1.Authority, uri2.Authority, StringComparison.InvariantCultureIgnoreCase) == 0;
            bool sameSchema = HaveSameSchema(uri1, uri2);

            return sameNetLoc && sameSchema;
        }

        public static bool HaveSameSchema(Uri uri1, Uri uri2)
        {
            return 0 == string.Compare(uri1.Scheme, uri2.Scheme, StringComparison.InvariantCultureIgnoreCase);
        }

        public static bool MultiSubDomainExploration(Uri startUrl)
        {
            // Potentially, different pages of an ASP.NET website could have different subdomains.
            // For example, google.com uses www.google.com on www.google.com domain,
            // but then redirects you to www.google.de on .de domain.
            // But below is the most useful logic for our campaigns - if it's the main site, do multi-subdomain exploration
            // I.e. the idea is to catch www3. etc multitude of subdomains for the major players

            string subDomain = GetSubDomainToken(startUrl);
            bool isMainDomain = subDomain == null || string.Compare(subDomain, "www", StringComparison.InvariantCultureIgnoreCase) == 0;

            return isMainDomain;
        }

        /// <summary>
        /// Null in gives null out. IP addresses and other non-DNS hosts are returned unchanged,
        /// since no label splitting is applied to them.
        /// </summary>
        public static string GetDomainFromUri(Uri uri)
        {
            if (uri == null)
            {
                return null;
            }

            if (uri.HostNameType != UriHostNameType.Dns)
            {
                return uri.Host;
            }

            return GetDomainFromHost(uri.Host);
        }

        private static string[] countriesWithNoSLD = {
                                                         // Countries with NO Second-Level Domains - This is at least as true http://en.wikipedia.org/wiki/Second-level_domain#Current_implementation
                                                         "al",
                                                         "ar",
                                                         "au",
                                                         "bd",
                                                         "bn",
                                                         "br",
                                                         "bt",
                                                         "bv",
                                                         "cs",
                                                         "cy",
                                                         "dd",
                                                         "er",
                                                         "et",
                                                         "fk",
                                                         "gb",
                                                         "gh",
                                                         "gn",
                                                         "gu",
                                                         "gy",
                                                         "id",
                                                         "il",
                                                         "jm",
                                                         "kh",
                                                         "kp",
                                                         "kw",
                                                         "lb",
                                                         "lr",
                                                         "mm",
                                                         "mq",
                                                         "mt",
                                                         "mz",
                                                         "ni",
                                                         "np",
                                                         "nz",
                                                         "om",
                                                         "pa",
                                                         "pg",
                                                         "py",
                                                         "qa",
                                                         "sa",
                                                         "sb",
                                                         "sj",
                                                         "sv",
                                                         "sz",
                                                         "th",
                                                         "tz",
                                                         "uk",
                                                         "uy",
                                                         "ve",
                                                         "ws",
                                                         "ye",
                                                         "yu",
                                                         "za",
                                                         "zm",
                                                         "zw"
                                                     };

        /// <summary>
        /// Get Domain Name From Host Name
        /// </summary>
        private static string GetDomainFromHost(string host)
        {/*
                www.test.com => test.com
                www.abc.test.com => test.com*/

            if (string.IsNullOrEmpty(host))
            {
                return host;
            }

            int iLastDot = host.LastIndexOf('.', host.Length - 1);

            // A host with no dot, such as "localhost", is its own domain.
            if (iLastDot == -1)
            {
                return host;
            }

            // This is the second-to-last dot, or -1 for a two-label host. In that case the
            // Substring below starts at 0 and returns the whole host, as with "test.com".
            int iSecondDot = host.LastIndexOf('.', iLastDot - 1);

            string strSuffix = host.Substring(iLastDot + 1);

            int iDomainStart = iSecondDot;
            if (countriesWithNoSLD.Contains(strSuffix, StringComparer.InvariantCultureIgnoreCase))
            {
                if (iSecondDot - 1 < 0 || iSecondDot - 1 > host.Length)
                {
                    return host;
                }

                int iThirdPart = host.LastIndexOf('.', iSecondDot - 1);

                iDomainStart = iThirdPart;
            }

            // The result is lower-cased. The early returns above give the host with its case as it
            // came in.
            return host.Substring(iDomainStart + 1).ToLowerInvariant();
        }

        public static string GetSubDomainToken(Uri uri)
        {
            if (uri.HostNameType != UriHostNameType.Dns)
            {
                return null;
            }

            string host = uri.Host;
            string[] hostTokens = host.Split('.');
            if (hostTokens.Length <= 2)
            {
                return null;
            }

            string subDomainToken;

            string lastTokenOfHost = hostTokens[hostTokens.Length - 1];
            if (countriesWithNoSLD.Contains(lastTokenOfHost, StringComparer.InvariantCultureIgnoreCase))
            {
                if (hostTokens.Length <= 3)
                {
                    return null;
                }

                subDomainToken = hostTokens[hostTokens.Length - 4];
            }
            else
            {
                subDomainToken = hostTokens[hostTokens.Length - 3];
            }

            return subDomainToken;
        }

        public static bool UrlIsWithinFolder(Uri startUrl, Uri url)
        {
            return UrlIsWithinFolder(startUrl, url, StringComparison.InvariantCulture);
        }

        public static bool UrlIsWithinFolder(Uri startUrl, Uri url, StringComparison comp)
        {
            string startUrlLeftAuth = startUrl.GetLeftPart(UriPartial.Authority);
            string urlLeftAuth = url.GetLeftPart(UriPartial.Authority);
            if (startUrlLeftAuth != urlLeftAuth)
            {
                return false;
            }

            string startUrlDirPart = GetUrlDirPart(startUrl);
            string urlLeftFolder = url.GetLeftPart(UriPartial.Path);

            bool startUrlIsWithinFolder = urlLeftFolder.StartsWith(startUrlDirPart, comp);

            return startUrlIsWithinFolder;
        }

        /// <summary>
        /// Cuts the path just after its last slash, dropping the file name but keeping the trailing
        /// slash.
        /// </summary>
        private static string GetUrlDirPart(Uri uri)
        {
            string leftPath = uri.GetLeftPart(UriPartial.Path);
            int lastSlashIndex = leftPath.LastIndexOf('/');
            if (lastSlashIndex != -1)
            {
                return leftPath.Substring(0, lastSlashIndex + 1);  // "http://uri.com/folder/x/index.html" -> "http://uri.com/folder/x/"
            }

            return leftPath;   // "http://127.0.0.1/" ->  "http://127.0.0.1/"
        }

        #region URI "prettification": http://code.google.com/web/ajaxcrawling/docs/getting-started.html


        /// <summary>
        /// Get path + query + hashbang fragment of a Uri
        /// </summary>
        public static string GetUriPathAndQueryAndHashbangFragment(Uri uri)
        {
            // A null URI gives null. The fragment is added only when it is a hashbang, so
            // "/p?a=1#!s" keeps "#!s" while "/p#top" drops "#top".
            string pathAndQueryAndFragment = uri != null ? uri.PathAndQuery : null;

            if (uri != null && uri.Fragment.StartsWith("#!", StringComparison.InvariantCulture))
            {
                pathAndQueryAndFragment += uri.Fragment;
            }

            return pathAndQueryAndFragment;
        }

        public static Uri GetUglyCrawlableAjaxUri(Uri prettyUri)
        {
            if (prettyUri.Fragment == null || false == prettyUri.Fragment.StartsWith("#!", StringComparison.InvariantCulture))
            {
                return prettyUri;
            }

            string uriHashbangToken = prettyUri.Fragment.Substring(2);
            // Stage 1: Replace "#!" with "?_escaped_fragment_="; 
            // If you have a query string, use "&_escaped_fragment_=".
            if (uriHashbangToken.Length != 0)
            {
                // Stage 2: escape value of _escaped_fragment_
                uriHashbangToken = EscapeHashBangToken(uriHashbangToken);
            }

            // GetLeftPart(Query) keeps the scheme, authority, path and query but drops the
            // fragment, so the hashbang is not carried into the result.
            UriBuilder uriBuilder = new UriBuilder(prettyUri.GetLeftPart(UriPartial.Query));

            string query = uriBuilder.Query;
            if (string.IsNullOrEmpty(query))
            {
                query = "_escaped_fragment_=" + uriHashbangToken;
            }
            else
            {
                query = query + "&_escaped_fragment_=" + uriHashbangToken;
            }

            // UriBuilder.Query returns the query with its leading '?', and on .NET Framework the
            // setter prepends another. Stripping the '?' first avoids "??" in the result.
            if (query[0] == '?')
            {
                query = query.Substring(1);
            }

            uriBuilder.Query = query;

            Uri uglyUri = uriBuilder.Uri;  // Should be parsed by the .NET Uri class already encoded

            return uglyUri;
        }

        /// <summary>
        /// Percent-encodes as %XX, with upper-case hex, every character from 0 to 32, plus '#',
        /// '%', '&amp;', '+' and 127 to 255. All other characters, including '=' and anything above
        /// 255, are copied unchanged. For example, "a b&amp;c" becomes "a%20b%26c".
        /// </summary>
        private static string EscapeHashBangToken(string token)
        {
            // Default => What should be == Chars that should have the same meaning.  But slash '/' that was normal char 
            // in pretty uri, should become %2f in ugly url, so it's not in the default list. 
            // As well as "%".

            StringBuilder sb = new StringBuilder();
            foreach (char ch in token)
            {
                int asciiCode = (int)ch;
                // Excessive <0 and >255 comparisons are to play it extra safe because specs are potentially inconsistent
                if ((asciiCode >= 0 && asciiCode <= 32)
                    || asciiCode == '#'
                    || (asciiCode >= '%' && asciiCode <= '&')
                    || asciiCode == '+'
                    || (asciiCode >= 127 && asciiCode <= 255))
                {
                    sb.Append(String.Format("%{0:X2}", asciiCode));
                }
                else
                {
                    sb.Append(ch);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Searches Query, which includes its leading '?', so the marker is found both as the first
        /// parameter and after '&amp;'. An empty query never counts as ugly.
        /// </summary>
        public static bool IsUglyAjaxUrl(Uri uri)
        {

            if (string.IsNullOrEmpty(uri.Query))
            {
                return false;
            }

            return -1 != uri.Query.IndexOf("?_escaped_fragment_=")
                    || -1 != uri.Query.IndexOf("&_escaped_fragment_=");
         }


        public static Uri GetPrettyCrawlableAjaxUri(Uri uglyUri)
        {
            if (false == IsUglyAjaxUrl(uglyUri))
            {
                return uglyUri;
            }

            string uriQuery = uglyUri.Query;

            int escapedFragmentSubstringIndex = uriQuery.IndexOf("?_escaped_fragment_=");
            if (escapedFragmentSubstringIndex == -1)
            {
                escapedFragmentSubstringIndex = uriQuery.IndexOf("&_escaped_fragment_=");
            }

            // Both marker forms have the same length, so one offset skips either. Everything after
            // the marker, including any later parameters, becomes the token.
            string escapedUglyToken = uriQuery.Substring(escapedFragmentSubstringIndex + "?_escaped_fragment_=".Length);
            string unescapedHashBangToken = UnescapeHashBangToken(escapedUglyToken);

            if (null == unescapedHashBangToken)
            {
                return uglyUri;
            }

            // Only the parameters before the marker stay in the query. When the marker is first,
            // the query becomes empty.
            uriQuery = uriQuery.Substring(0, escapedFragmentSubstringIndex);   // Remove _escaped_fragment_ from the query
            if (!string.IsNullOrEmpty(uriQuery) && uriQuery[0] == '?')
            {
                uriQuery = uriQuery.Substring(1);
            }

            // Building from GetLeftPart(Path) drops the old query and fragment. The Fragment
            // setter adds the '#', so "!" plus the token gives "#!token".
            Uri prettyUri = new UriBuilder(uglyUri.GetLeftPart(UriPartial.Path))
            {
                Query = uriQuery,
                Fragment = "!" + unescapedHashBangToken
            }.Uri;

            return prettyUri;
        }

        /// <summary>
        /// Decodes each "%XX" as one character and copies everything else unchanged, '+' included.
        /// A '%' without two following characters, or followed by non-hex digits, makes the whole
        /// result null. So "a%2" and "a%zz" both give null, while "a%20b" gives "a b".
        /// </summary>
        private static string UnescapeHashBangToken(string escapedToken)
        {
            StringBuilder unescaped = new StringBuilder();
            for (int i = 0; i < escapedToken.Length; ++i)
            {
                char ch = escapedToken[i];

                if (ch == '%')
                {
                    // A '%' with fewer than two following chars ends here.
                    if (i + 2 >= escapedToken.Length)
                    {
                        return null;  // Parse error
                    }

                    string hexNum = escapedToken.Substring(i + 1, 2);

                    try
                    {
                        int asciiChar = Convert.ToInt32(hexNum, 16);
                        char unescapedChar = (char)asciiChar;

                        unescaped.Append(unescapedChar);

                        // Skips the two hex digits just consumed; the loop's own increment then
                        // moves past them.
                        i = i + 2;
                    }
                    catch (Exception)
                    {
                        return null; // Parse error
                    }
                }
                else
                {
                    unescaped.Append(ch);
                }
            }

            return unescaped.ToString();
        }


        #endregion
    }
}
