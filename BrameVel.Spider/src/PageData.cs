/*
 * Holds what the crawler records about one URL and reads its head data from a parsed HtmlDocument.
 * ReadHeadData finds the title, base, canonical and meta nodes, looking in the head element first
 * and across the whole document when there is no head. It then merges the meta robots values with
 * the X-Robots headers parsed from Headers and sets Index and Follow through EvaluateIndexFollow.
 * Headers must be filled before ReadHeadData runs, and the base address is settled before the
 * canonical link is resolved against it. The static helpers also serve PageFetcher, which reads
 * the declared meta charset through GetMetaCharsetValue.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using HtmlAgilityPack;
using System.Globalization;
using BrameVel.Spider.Helper;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.Spider
{
    public class PageData : IIndexFollow
    {
        public Uri Url { get; set; }

        public System.Net.HttpStatusCode StatusCode { get; set; }

        public String ContentType { get; set; }

        public String CharacterSetBom { get; set; }

        public String CharacterSetHttp { get; set; }

        public String CharacterSetMeta { get; set; }

        public String CharacterSet { get; set; }

        public String Headers { get; set; }

        public String Location { get; set; }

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

        public Int32 Bytes { get; set; }

        public Int64 BytesRead { get; set; }

        /// <summary>
        /// Stays null until EvaluateIndexFollow sets it, which happens only for Page or NA types
        /// with an OK-like status.
        /// </summary>
        public Boolean? Index { get; set; }

        public Boolean? Follow { get; set; }

        public List<System.Net.HttpStatusCode> HopsChain { get; set; }

        public TimeSpan FetchTime { get; set; }

        public DateTime FetchDate { get; set; }

        public TimeSpan TTFB { get; set; }

        public Int32 LinkingDepth { get; set; }

        public Int32 CrawlingDepth { get; set; }

        public Int32 CrawlingProgressive { get; set; }

        public Int32 CrawlingID { get; set; }

        public RedirectionIssue RedirectIssue { get; set; }

        public Boolean Truncated { get; set; }

        public Int64 ContentLength { get; set; }

        public Exception Exception { get; set; }

        public virtual EnumPageType PageType { get; set; }

        public String FirstH1 { get; set; }

        /// <summary>
        /// Stays null when ReadHeadData finds no h1 element.
        /// </summary>
        public Int32? H1Nr { get; set; }

        public EnumExplorationReason ExplorationReason { get; set; }

        public Int32? Width { get; set; }

        public Int32? Height { get; set; }

        public Int32? ImgBytes { get; set; }

        public String UrlInspection { get; set; }

        public String IndexingAPI { get; set; }

        public PageData()
        {

        }

        /// <summary>
        /// Splits a directive list on commas, then trims and lowercases each token. "noindex"
        /// clears index, "nofollow" clears follow and "none" clears both. Any other token, such as
        /// "all" or "max-snippet:50", leaves the default of true. Example: " NoIndex , follow"
        /// gives index false and follow true. A whitespace-only piece survives RemoveEmptyEntries
        /// but trims to a token that matches nothing. Callers in this class pass only non-empty
        /// strings.
        /// </summary>
        public static void ParseMetaRobots(string metaRobotsValue, out bool index, out bool follow)
        {
            index = true;
            follow = true;

            string[] metaRobotsValueArr = metaRobotsValue.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string metaRobotsValueArrChunk in metaRobotsValueArr)
            {
                string metaRobot = metaRobotsValueArrChunk.Trim().ToLowerInvariant();
                if (metaRobot == "noindex") index = false;
                else if (metaRobot == "nofollow") follow = false;
                else if (metaRobot == "none")
                {
                    index = false;
                    follow = false;
                }
            }
        }

        /// <summary>
        /// ReadHeadData calls this after it copies in the X-Robots headers, because the evaluation
        /// reads them.
        /// </summary>
        public void EvaluateIndexFollow()
        {
            EvaluateIndexFollow(this);
        }

        /// <summary>
        /// Sets Index and Follow by ANDing a meta result with a header result, each defaulting to
        /// true. Other page types, negative status codes and non-OK-like statuses return early and
        /// leave both properties as they were.
        /// </summary>
        public static void EvaluateIndexFollow(IIndexFollow item)
        {
            if (item.PageType != EnumPageType.Page && item.PageType != EnumPageType.NA) return;

            if (item.StatusCode < 0)
            {
                // Sintomo di errore di lettura o simili, es "The read operation failed, see inner exception".
                return;
            }

            if (!HttpFetcher.IsOKLikeResponse(item.StatusCode)) return;

            bool uaIdleMetaRobotsIndex = true;
            bool uaIdleMetaRobotsFollow = true;
            // Generic meta robots counts only when there is no bot-specific directive in either
            // the meta or the header. Example: MetaRobots "noindex" with MetaUARobots "index"
            // gives meta index true.
            if (!string.IsNullOrEmpty(item.MetaRobots) && string.IsNullOrEmpty(item.MetaUARobots) && string.IsNullOrEmpty(item.XRobotsUATag))
            {
                ParseMetaRobots(item.MetaRobots, out uaIdleMetaRobotsIndex, out uaIdleMetaRobotsFollow);
            }

            if (!string.IsNullOrEmpty(item.MetaUARobots))
            {
                ParseMetaRobots(item.MetaUARobots, out uaIdleMetaRobotsIndex, out uaIdleMetaRobotsFollow);
            }

            bool uaIdleXRobotsIndex = true;
            bool uaIdleXRobotsFollow = true;
            // The generic header follows the same rule, so it is skipped whenever MetaUARobots is
            // set, even when XRobotsUATag is empty.
            if (!string.IsNullOrEmpty(item.XRobotsTag) && string.IsNullOrEmpty(item.MetaUARobots) && string.IsNullOrEmpty(item.XRobotsUATag))
            {
                ParseMetaRobots(item.XRobotsTag, out uaIdleXRobotsIndex, out uaIdleXRobotsFollow);
            }

            if (!string.IsNullOrEmpty(item.XRobotsUATag))
                ParseMetaRobots(item.XRobotsUATag, out uaIdleXRobotsIndex, out uaIdleXRobotsFollow);

            // Either source is enough to block: meta "nofollow" with header "noindex" yields Index
            // false and Follow false.
            item.Index = uaIdleMetaRobotsIndex && uaIdleXRobotsIndex;
            item.Follow = uaIdleMetaRobotsFollow && uaIdleXRobotsFollow;
        }

        public void ReadHeadData(HtmlDocument html, BotIdentifier botIdentifier, Uri responseUri)
        {
            HtmlNode docNode = html.DocumentNode;
            // This is null when the document has no html/head pair, and each lookup below then
            // searches the whole document.
            HtmlNode headNode = docNode.SelectSingleNode("/html[1]/head[1]");

            HtmlNode titleNode = null;
            HtmlNode baseNode = null;
            HtmlNode canonicalNode = null;
            HtmlNode metaDescriptionNode = null;
            HtmlNode metaKeywordsNode = null;
            HtmlNode metaRobotsNode = null;
            HtmlNode metaUARobotsNode = null;
            HtmlNode metaRefreshNode = null;
            HtmlNode metaFragmentNode = null;

            titleNode = SelectSingleNodeWithFallback(headNode, "title[1]", docNode);
            baseNode = SelectSingleNodeWithFallback(headNode, "base[1]", docNode);
            canonicalNode = GetNodeByAttrCaseInsensitiveWithFallback(headNode, "link", "rel", "canonical", docNode);
            metaDescriptionNode = GetNodeByAttrCaseInsensitiveWithFallback(headNode, "meta", "name", "description", docNode);
            metaKeywordsNode = GetNodeByAttrCaseInsensitiveWithFallback(headNode, "meta", "name", "keywords", docNode);
            metaRobotsNode = GetNodeByAttrCaseInsensitiveWithFallback(headNode, "meta", "name", "robots", docNode);
            // A bot-specific meta is looked up only when a bot name is known; the name is compared
            // with the lowercased name attribute.
            if (botIdentifier != null && !string.IsNullOrEmpty(botIdentifier.BotName))
                metaUARobotsNode = GetNodeByAttrCaseInsensitiveWithFallback(headNode, "meta", "name", botIdentifier.BotName, docNode);
            metaRefreshNode = GetNodeByAttrCaseInsensitiveWithFallback(headNode, "meta", "http-equiv", "refresh", docNode);
            metaFragmentNode = GetNodeByAttrCaseInsensitiveWithFallback(headNode, "meta", "name", "fragment", docNode);

            Title = titleNode != null ? HtmlDecoder.HtmlTextToUnicode(titleNode.InnerText.Trim(), true) : null;
            // A title that trims and decodes to nothing is stored as null, the same as a missing
            // title.
            if (Title == String.Empty) Title = null;

            // Counts h1 elements anywhere in the document, not only in the body.
            HtmlNodeCollection h1Nodes = docNode.SelectNodes("//h1");
            HtmlNode firstH1Node = null;
            if (h1Nodes != null)
            {
                firstH1Node = h1Nodes[0];
                H1Nr = h1Nodes.Count;
            }

            FirstH1 = firstH1Node != null ? HtmlDecoder.HtmlTextToUnicode(firstH1Node.InnerText.Trim(), true) : null;

            // Description and keywords are HTML-decoded, while robots, refresh and fragment are
            // kept as raw trimmed attribute text.
            MetaDescription = metaDescriptionNode != null ? HtmlDecoder.HtmlTextToUnicode(MyGetAttributeValue(metaDescriptionNode, "content"), true) : null;
            MetaKeywords = metaKeywordsNode != null ? HtmlDecoder.HtmlTextToUnicode(MyGetAttributeValue(metaKeywordsNode, "content"), true) : null;
            MetaRobots = metaRobotsNode != null ? MyGetAttributeValue(metaRobotsNode, "content") : null;
            MetaUARobots = metaUARobotsNode != null ? MyGetAttributeValue(metaUARobotsNode, "content") : null;
            MetaRefresh = metaRefreshNode != null ? MyGetAttributeValue(metaRefreshNode, "content") : null;
            string canonical = canonicalNode != null ? MyGetAttributeValue(canonicalNode, "href") : null;
            MetaFragment = metaFragmentNode != null ? MyGetAttributeValue(metaFragmentNode, "content") : null;


            // Headers must already hold the response headers; the X-Robots values and the HTTP
            // canonical address come from them.
            HeadersParser headersParser = new HeadersParser(Headers, botIdentifier, responseUri);

            XRobotsTag = headersParser.XRobotsTag;
            XRobotsUATag = headersParser.XRobotsUATag;
            HttpCanonicalUri = headersParser.CanonicalUrl;

            // This must follow the X-Robots assignments above, or the header directives would be
            // ignored.
            EvaluateIndexFollow();

            // The response address is the default base; a base tag replaces it, and GetBaseUri
            // falls back to the response address when the href cannot be resolved.
            BaseUri = responseUri;
            if (baseNode != null)
            {
                BaseUri = GetBaseUri(responseUri, baseNode);
            }

            // A relative canonical href is resolved against BaseUri, so this step has to come
            // after the base is settled.
            CanonicalUri = canonical != null ? AbsoluteLinkBuilder.GetAbsoluteUri(BaseUri, canonical) : null;
        }

        public HtmlDocument ItsHtml { get; set; }

        /// <summary>
        /// Returns the attribute value trimmed, or null when the attribute is missing, empty or
        /// whitespace-only. Trim runs only when the first or last character is whitespace. Example:
        /// "  text " gives "text", and "   " trims to an empty string, which becomes null.
        /// </summary>
        public static String MyGetAttributeValue(HtmlNode node, String attrName)
        {
            String attrValue = node.GetAttributeValue(attrName, null);
            if (attrValue != null && attrValue.Length > 0 && (char.IsWhiteSpace(attrValue[0]) || char.IsWhiteSpace(attrValue[attrValue.Length - 1]))) // Candidato x prestazione leggermente migliore
            {
                attrValue = attrValue.Trim();
            }
            if (attrValue == String.Empty)
            {
                attrValue = null;
            }
            return attrValue;
        }

        /// <summary>
        /// A missing href is read as an empty string. If resolving it returns null, the response
        /// address is kept, so the result is null only when responseUri is null.
        /// </summary>
        public static Uri GetBaseUri(Uri responseUri, HtmlNode baseNode)
        {
            string baseHRef = baseNode.GetAttributeValue("href", string.Empty);
            Uri baseUri = GetBaseUri(responseUri, baseHRef);
            return baseUri ?? responseUri;
        }

        /// <summary>
        /// May return null; the overload above replaces that with the response address.
        /// </summary>
        public static Uri GetBaseUri(Uri responseUri, string baseHRef)
        {
            return AbsoluteLinkBuilder.GetAbsoluteUri(responseUri, baseHRef);
        }

        public static HtmlNode GetNodeByAttrCaseInsensitiveWithFallback(HtmlNode pNode, string tagName, string attrName, string attrValue, HtmlNode root)
        {
            string xPathString = string.Format(CultureInfo.InvariantCulture, @"{0}[translate(@{1},'ABCDEFGHIJKLMNOPQRSTUVWXYZ','abcdefghijklmnopqrstuvwxyz')='{2}']", tagName, attrName, attrValue);

            return SelectSingleNodeWithFallback(pNode, xPathString, root);
        }

        /// <summary>
        /// The predicate is the translated string itself, which XPath treats as true only when it
        /// is non-empty. This selects the first tagName element whose attrName attribute is present
        /// and non-empty.
        /// </summary>
        static HtmlNode GetNodeByAttrNameCaseInsensitiveWithFallback(HtmlNode pNode, string tagName, string attrName, HtmlNode root)
        {
            string xPathString = string.Format(CultureInfo.InvariantCulture, @"{0}[translate(@{1},'ABCDEFGHIJKLMNOPQRSTUVWXYZ','abcdefghijklmnopqrstuvwxyz')]", tagName, attrName);

            return SelectSingleNodeWithFallback(pNode, xPathString, root);
        }

        /// <summary>
        /// When there is no head node, the search moves to root and relative paths get a "//"
        /// prefix. For example, "title[1]" becomes "//title[1]" and matches a title anywhere in the
        /// document. Paths starting with "/" are used unchanged.
        /// </summary>
        public static HtmlNode SelectSingleNodeWithFallback(HtmlNode pNode, string xPath, HtmlNode root)
        {
            if (pNode == null)
            {
                pNode = root;
                if (!xPath.StartsWith("/", StringComparison.InvariantCultureIgnoreCase))
                    xPath = @"//" + xPath;
            }

            return pNode.SelectSingleNode(xPath);
        }

        /// <summary>
        /// Splits the content of the http-equiv content-type meta on '=' and needs exactly two
        /// parts. Example: "text/html; charset=UTF-8" gives "UTF-8". A content with no '=' or with
        /// more than one '=' returns null without trying the charset attribute.
        /// </summary>
        public static string GetMetaCharsetValue(HtmlDocument htmlDom)
        {
            HtmlNode docNode = htmlDom.DocumentNode;
            HtmlNode headNode = docNode.SelectSingleNode("/html[1]/head[1]");
            HtmlNode charsetNode = GetNodeByAttrCaseInsensitiveWithFallback(headNode, "meta", "http-equiv", "content-type", docNode);
            string charsetContent = charsetNode != null ? charsetNode.GetAttributeValue("content", null) : null;
            if (charsetContent != null)
            {
                string[] charsetParts = charsetContent.Split(new char[] { '=' });
                if (charsetParts.Length == 2)
                {
                    return charsetParts[1].Trim();
                }
            }
            else
            {
                // There's something of wrongly formatted on source html -  perhaps too many attributes in the meta that triggers character charset declaration.
                //      eg:<meta charset="utf-8" http-equiv="Content-Type" content="text/html; 
                HtmlNode charsetAltNode = GetNodeByAttrNameCaseInsensitiveWithFallback(headNode, "meta", "charset", docNode);
                // This runs only when the content-type meta is absent or has no content attribute;
                // the raw charset attribute, possibly null, is returned.
                return charsetAltNode != null ? charsetAltNode.GetAttributeValue("charset", null) : null;
            }

            return null;
        }

        /// <summary>
        /// Encoding.GetEncoding throws ArgumentException for an unknown name; ComputeCharset
        /// catches it around its call.
        /// </summary>
        public static Encoding GetEncodingFromCharsetName(string metaCharset)
        {
            return Encoding.GetEncoding(metaCharset);
        }

        public override string ToString()
        {
            // Uses the URL when there is no title; if Url is also null, this throws.
            if (Title == null)
                return Url.ToString();
            else
                return Title;
        }
    }
}
