/*
 * Holds everything recorded about one crawled URL and pulls head data out of its parsed HTML.
 * ReadHeadData reads the title, the first h1, the meta tags and the base and canonical links from
 * the DOM. It combines them with the robots tags and canonical URL that HeadersParser takes from
 * the stored Headers, then settles index/follow through EvaluateIndexFollow. Node lookups search
 * inside the head element and fall back to the whole document when there is no head. The static
 * charset helpers and the static EvaluateIndexFollow are also used by other types, which pass
 * their own DOM or IIndexFollow item.
 */
using System;
using System.Collections.Generic;
using System.Net;
using BrameVel.Spider.Helper;
using BrameVel.Spider.DB;
using HtmlAgilityPack;
using System.Text;
using System.IO;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.Spider
{
    /// <summary>
    /// Implements IIndexFollow so that the static EvaluateIndexFollow can fill Index and Follow on
    /// this object the same way as on other holders.
    /// </summary>
    public class PageData : IIndexFollow
    {
        public Uri Url { get; set; }
        public HttpStatusCode StatusCode { get; set; }
        public string ContentType { get; set; }
        public string CharacterSetBom { get; set; }
        public string CharacterSetHttp { get; set; }
        public string CharacterSetMeta { get; set; }
        public string CharacterSet { get; set; }
        public string Headers { get; set; }
        public string Location { get; set; }
        public string StorePath { get; set; }

        public string Title { get; set; }
        public string MetaDescription { get; set; }
        public string MetaKeywords { get; set; }
        public string MetaRefresh { get; set; }

        public string MetaRobots { get; set; }
        public string MetaUARobots { get; set; }
        public string XRobotsTag { get; set; }
        public string XRobotsUATag { get; set; }

        public string MetaFragment { get; set; }

        public Uri BaseUri { get; set; }

        public Uri CanonicalUri { get; set; }
        public Uri HttpCanonicalUri { get; set; }
        public Uri ReferrerUri { get; set; }

        public List<Uri> LinkedPageUrlsToCrawl { get; set; }
        public List<Uri> LinkedImgUrlsToCrawl { get; set; }
        public byte[] Content { get; set; }

        public int Bytes { get; set; }
        public long BytesRead { get; set; }
        /// <summary>
        /// Both stay null until EvaluateIndexFollow assigns them, and they stay null when that
        /// method exits early for an unsupported page type or a non-OK status.
        /// </summary>
        public bool? Index { get; set; }
        public bool? Follow { get; set; }
        public List<HttpStatusCode> HopsChain { get; set; }
        public TimeSpan FetchTime { get; set; }
        public DateTime FetchDate { get; set; }
        public TimeSpan TTFB { get; set; }
        public int LinkingDepth { get; set; }
        public int CrawlingDepth { get; set; }
        public int CrawlingProgressive { get; set; }
        public int CrawlingID { get; set; }
        public RedirectionIssue RedirectIssue { get; set; }
        public bool Truncated { get; set; }
        public long ContentLength { get; set; }
        public Exception Exception { get; set; }
        public virtual EnumPageType PageType {  get;  set; }
        public string FirstH1 { get; set; }
        /// <summary>
        /// Set only when the document has at least one h1, so a page without h1 leaves the previous
        /// value, null on a fresh object.
        /// </summary>
        public int? H1Nr { get; set; }
        public EnumExplorationReason ExplorationReason { get; set; }

        public int? Width { get; set; }
        public int? Height { get; set; }
        public int? ImgBytes { get; set; }

        public PageData()
        { }

        /// <summary>
        /// Turns a robots directive list into two flags. Tokens are comma-separated, trimmed and
        /// compared case-insensitively, and unknown tokens are ignored. Example: "NoIndex, follow"
        /// gives index=false, follow=true, and "none" clears both. The value must not be null,
        /// because Split is called on it directly; callers check IsNullOrEmpty first.
        /// </summary>
        public static void ParseMetaRobots(string metaRobotsValue, out bool index, out bool follow)
        {
            // Permissive defaults, so an empty or all-unknown list allows both indexing and
            // following.
            index = true;
            follow = true;
            string[] metaRobotsValues = metaRobotsValue.Split(
                                        new char[] { ',' },
                                        StringSplitOptions.RemoveEmptyEntries);
            string lowerValue;
            foreach (string item in metaRobotsValues)
            {
                lowerValue = item.Trim().ToLowerInvariant();
                if (lowerValue == "noindex")
                {
                    index = false;
                    continue;
                }
                if (lowerValue == "nofollow")
                {
                    follow = false;
                    continue;
                }
                if (lowerValue == "none")
                {
                    index = false;
                    follow = false;
                }
            }
        }

        public void EvaluateIndexFollow()
        {
            EvaluateIndexFollow(this);
        }

        /// <summary>
        /// Sets Index and Follow only for Page or File items whose status is non-negative and
        /// OK-like; in every other case both are left as they were. The header (meta) verdict and
        /// the X-Robots verdict are computed separately and then combined.
        /// </summary>
        public static void EvaluateIndexFollow(IIndexFollow item)
        {
            if (item.PageType != EnumPageType.Page
                && item.PageType != EnumPageType.File
                )
            {
                return;
            }
            if ((int)item.StatusCode < 0)
            {
                return;
            }
            bool isOK = HttpFetcher.IsOKLikeResponse(item.StatusCode);
            if (!isOK)
            {
                return;
            }

            //header
            bool headerIndex = true;
            bool headerFollow = true;
            // The generic meta robots value counts only when neither bot-specific value is
            // present. A bot-specific meta value overrides the generic one. Note that a
            // bot-specific X-Robots tag alone is enough to make the generic meta tag be skipped.
            if (!string.IsNullOrEmpty(item.MetaRobots)
                && string.IsNullOrEmpty(item.MetaUARobots)
                && string.IsNullOrEmpty(item.XRobotsUATag)
                )
            {
                ParseMetaRobots(item.MetaRobots, out headerIndex, out headerFollow);
            }
            if (!string.IsNullOrEmpty(item.MetaUARobots))
            {
                ParseMetaRobots(item.MetaUARobots, out headerIndex, out headerFollow);
            }

            //xtag robots
            bool xtagIndex = true;
            bool xtagFollow = true;
            // Same precedence for the HTTP tags: the generic X-Robots-Tag is parsed only when no
            // bot-specific meta or header value exists, and the bot-specific header wins when
            // present.
            if (!string.IsNullOrEmpty(item.XRobotsTag)
                && string.IsNullOrEmpty(item.MetaUARobots)
                && string.IsNullOrEmpty(item.XRobotsUATag)
                )
            {
                ParseMetaRobots(item.XRobotsTag, out xtagIndex, out xtagFollow);
            }
            if (!string.IsNullOrEmpty(item.XRobotsUATag))
            {
                ParseMetaRobots(item.XRobotsUATag, out xtagIndex, out xtagFollow);
            }

            // Either source can forbid. Example: meta robots "noindex" plus X-Robots-Tag
            // "nofollow" gives Index=false and Follow=false.
            item.Index = headerIndex && xtagIndex;
            item.Follow = headerFollow && xtagFollow;
        }

        /// <summary>
        /// Fills the head-derived fields from the DOM and from this.Headers, which must already be
        /// set, because HeadersParser reads it here. responseUri is the final URL after redirects;
        /// it serves as the default base for resolving the canonical link.
        /// </summary>
        public void ReadHeadData(HtmlDocument html, BotIdentifier botIdentifier, Uri responseUri)
        {
            var root = html.DocumentNode;
            // Null when the document has no html/head path; every lookup below then searches the
            // whole document.
            HtmlNode headNode = root.SelectSingleNode("/html[1]/head[1]");
            HtmlNode titleNode = null;
            HtmlNode baseNode = null;
            HtmlNode canonicalNode = null;

            HtmlNode metaDescriptionNode = null;
            HtmlNode metaKeywordsNode = null;
            HtmlNode metaRobotsNode = null;
            HtmlNode metaUARobotsNode = null;
            HtmlNode metaRefreshNode = null;
            HtmlNode metaFragmentNode = null;

            titleNode = SelectSingleNodeWithFallback(headNode, "title[1]", root);
            baseNode = SelectSingleNodeWithFallback(headNode, "base[1]", root);
            canonicalNode = GetNodeByAttrCaseInsensitiveWithFallback(headNode, "link", "rel", "canonical", root);

            metaDescriptionNode = GetNodeByAttrCaseInsensitiveWithFallback(headNode, "meta", "name", "description", root);
            metaKeywordsNode = GetNodeByAttrCaseInsensitiveWithFallback(headNode, "meta", "name", "keywords", root);
            metaRobotsNode = GetNodeByAttrCaseInsensitiveWithFallback(headNode, "meta", "name", "robots", root);

            // The bot-specific meta tag is looked up only when a bot name is known, so
            // MetaUARobots stays null otherwise.
            if (botIdentifier != null && !string.IsNullOrEmpty(botIdentifier.BotName))
            {
                metaUARobotsNode = GetNodeByAttrCaseInsensitiveWithFallback(headNode, "meta", "name", botIdentifier.BotName, root);
            }

            metaRefreshNode = GetNodeByAttrCaseInsensitiveWithFallback(headNode, "meta", "http-equiv", "refresh", root);
            metaFragmentNode = GetNodeByAttrCaseInsensitiveWithFallback(headNode, "meta", "name", "fragment", root);

            // The trimmed inner text is HTML-decoded; an empty title is normalised to null so that
            // ToString falls back to the URL.
            Title = titleNode != null ? HtmlDecoder.HtmlTextToUnicode(titleNode.InnerText.Trim(), true) : null;
            if (this.Title == string.Empty)
            {
                this.Title = null;
            }

            // Searches the whole document, not just body, and SelectNodes returns null rather than
            // an empty collection when nothing matches.
            var h1Collection = root.SelectNodes("//h1");
            HtmlNode firstH1 = null;
            if (h1Collection != null)
            {
                firstH1 = h1Collection[0];
                this.H1Nr = h1Collection.Count;
            }

            this.FirstH1 = firstH1 != null ? HtmlDecoder.HtmlTextToUnicode(firstH1.InnerText.Trim(), true) : null;
            this.MetaDescription = metaDescriptionNode != null ? HtmlDecoder.HtmlTextToUnicode(MyGetAttributeValue(metaDescriptionNode, "content"), true) : null;
            this.MetaKeywords = metaKeywordsNode != null ? HtmlDecoder.HtmlTextToUnicode(MyGetAttributeValue(metaKeywordsNode, "content"), true) : null;
            this.MetaRobots = metaRobotsNode != null ? MyGetAttributeValue(metaRobotsNode, "content") : null;
            this.MetaUARobots = metaUARobotsNode != null ? MyGetAttributeValue(metaUARobotsNode, "content") : null;
            this.MetaRefresh = metaRefreshNode != null ? MyGetAttributeValue(metaRefreshNode, "content") : null;
            var canonicalUrl = canonicalNode != null ? MyGetAttributeValue(canonicalNode, "href") : null;
            this.MetaFragment = metaFragmentNode != null ? MyGetAttributeValue(metaFragmentNode, "content") : null;

            // Runs after the meta fields are stored, because EvaluateIndexFollow below needs both
            // the meta and the header robots values.
            HeadersParser headersParser = new HeadersParser(this.Headers, botIdentifier, responseUri);

            this.XRobotsTag = headersParser.XRobotsTag;
            this.XRobotsUATag = headersParser.XRobotsUATag;
            this.HttpCanonicalUri = headersParser.CanonicalUrl;

            this.EvaluateIndexFollow();

            // The base href, when present and resolvable, replaces the response URL. This must
            // happen before the canonical link is resolved, since a relative canonical href is
            // made absolute against BaseUri.
            this.BaseUri = responseUri;
            if (baseNode != null)
            {
                this.BaseUri = GetBaseUri(responseUri, baseNode);
            }

            this.CanonicalUri = canonicalUrl != null ? AbsoluteLinkBuilder.GetAbsoluteUri(this.BaseUri, canonicalUrl) : null;

        }

        public HtmlDocument ItsHtml { get; set; }

        /// <summary>
        /// Returns null for a missing, empty or whitespace-only attribute. It trims only when the
        /// first or last character is whitespace, so values without surrounding blanks are returned
        /// as they are.
        /// </summary>
        public static string MyGetAttributeValue(HtmlNode node, string attrName)
        {
            string attrValue = node.GetAttributeValue(attrName, null);

            if (attrValue != null)
            {
                if (attrValue.Length > 0)
                {
                    if (char.IsWhiteSpace(attrValue[0]) || char.IsWhiteSpace(attrValue[attrValue.Length - 1]))
                    {
                        attrValue = attrValue.Trim();
                    }
                }
            }

            if (attrValue == string.Empty)
            {
                attrValue = null;
            }
            return attrValue;
        }

        /// <summary>
        /// A base tag without href passes an empty string on. When the absolutizer yields null, the
        /// response URL is used, so the result is never null for a non-null responseUri.
        /// </summary>
        public static Uri GetBaseUri(Uri responseUri, HtmlNode baseNode)
        {
            string baseHRef = baseNode.GetAttributeValue("href", string.Empty);
            Uri baseUri = GetBaseUri(responseUri, baseHRef);
            return baseUri ?? responseUri;
        }

        public static Uri GetBaseUri(Uri responseUri, string baseHRef)
        {
            Uri absolutizedUri = AbsoluteLinkBuilder.GetAbsoluteUri(responseUri, baseHRef);
            return absolutizedUri;
        }


        public static HtmlNode GetNodeByAttrCaseInsensitiveWithFallback(HtmlNode pNode, string tagName, string attrName, string attrValue, HtmlNode root)
        {
            string xPathString = $"{tagName}[translate(@{attrName},'ABCDEFGHIJKLMNOPQRSTUVWXYZ','abcdefghijklmnopqrstuvwxyz')='{attrValue}']";
            HtmlNode retNode = SelectSingleNodeWithFallback(pNode, xPathString, root);
            return retNode;
        }

        /// <summary>
        /// Here the translated attribute is used as a boolean predicate, which is true for any
        /// non-empty value. It therefore finds the first tag whose attribute is present and not
        /// empty, for example meta charset="utf-8".
        /// </summary>
        private static HtmlNode GetNodeByAttrNameCaseInsensitiveWithFallback(HtmlNode pNode, string tagName, string attrName, HtmlNode root)
        {
            string xPathString = $"{tagName}[translate(@{attrName},'ABCDEFGHIJKLMNOPQRSTUVWXYZ','abcdefghijklmnopqrstuvwxyz')]";
            HtmlNode retNode = SelectSingleNodeWithFallback(pNode, xPathString, root);
            return retNode;
        }

        /// <summary>
        /// With no parent node the search moves to root, and a relative path gets a "//" prefix so
        /// that it matches at any depth. Example: "title[1]" becomes "//title[1]". Paths that
        /// already start with "/" are kept.
        /// </summary>
        public static HtmlNode SelectSingleNodeWithFallback(HtmlNode pNode, string xPath, HtmlNode root)
        {
            if (pNode == null)
            {
                pNode = root;
                if (!xPath.StartsWith("/", StringComparison.InvariantCultureIgnoreCase))
                {
                    xPath = "//" + xPath;
                }
            }

            var retNode = pNode.SelectSingleNode(xPath);
            return retNode;
        }

        /// <summary>
        /// Returns the charset declared in the HTML, or null. An http-equiv content-type tag takes
        /// priority. When that tag exists but has an unusable content value, the result is null
        /// without looking at a meta charset tag.
        /// </summary>
        public static string GetMetaCharsetValue(HtmlDocument htmlDom)
        {
            var root = htmlDom.DocumentNode;
            HtmlNode headNode = root.SelectSingleNode("/html[1]/head[1]");
            var metaHttpEquivNode = GetNodeByAttrCaseInsensitiveWithFallback(headNode, "meta", "http-equiv", "content-type", root);
            string contentTypeAttValue = metaHttpEquivNode != null ? metaHttpEquivNode.GetAttributeValue("content", null) : null;
            if (contentTypeAttValue != null)
            {
                // Expects exactly one '=': "text/html; charset=utf-8" splits into two parts and
                // gives "utf-8". No '=' or more than one gives null.
                string[] values = contentTypeAttValue.Split(new char[] { '=' });
                if (values.Length == 2)
                {
                    string htmlCharsetName = values[1].Trim();
                    return htmlCharsetName;
                }
            }
            else
            {
                var metaCharsetNode = GetNodeByAttrNameCaseInsensitiveWithFallback(headNode, "meta", "charset", root);
                string charsetAttrValue = metaCharsetNode != null ? metaCharsetNode.GetAttributeValue("charset", null) : null;
                return charsetAttrValue;
            }

            return null;
        }

        /// <summary>
        /// Encoding.GetEncoding throws on null or unknown names, so callers must handle the
        /// exception; ComputeCharset catches it.
        /// </summary>
        public static Encoding GetEncodingFromCharsetName(string metaCharset)
        {
            Encoding enc = Encoding.GetEncoding(metaCharset);
            return enc;
        }

        public override string ToString()
        {
            if (this.Title == null)
            {
                return this.Url.ToString();
            }

            return this.Title;
        }
    }
}
