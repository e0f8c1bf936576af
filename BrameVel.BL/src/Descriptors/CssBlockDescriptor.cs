/*
 * Finds a page's stylesheets, both style elements and link elements whose rel is stylesheet, and
 * records for each its source position, its resolved URL and whether that URL is internal.
 * CssBlockHolder.GetPageStyleDescriptors resolves the base URL from a base element and runs one
 * XPath over the document. For each match it builds a descriptor through GetCssBlockDescriptor,
 * numbers it and counts unique and repeated URLs. It also collects the blocks that come after the
 * body opening, comparing source coordinates with IsAfterPosition.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using HtmlAgilityPack;
using BrameVel.Spider;
using BrameVel.Spider.Helper;

namespace BrameVel.BL.Descriptors
{
    public class CssBlockDescriptor : ISourceCoordItem, ILink
    {
        public string Href { get; set; }
        public string Type { get; set; }
        public bool Inline { get; set; }
        public Uri Url { get; set; }
        public bool Internal { get; set; }
        /// <summary>
        /// Text of Url, or null when no href resolved.
        /// </summary>
        public String AbsoluteUrl { get { return Url != null ? Url.ToString() : null; } }
        /// <summary>
        /// URL-decoded path, query and fragment, only for internal links; external or missing URLs
        /// give null.
        /// </summary>
        public String InternalPath { get { return (Url != null && Internal) ? System.Web.HttpUtility.UrlDecode(LinkHelper.GetUriPathAndQueryAndHashbangFragment(Url)) : null; } }

        /// <summary>
        /// One-based position among the page's stylesheets in match order; the holder sets it, not
        /// the factory.
        /// </summary>
        public int StyleNr { get; set; }
        public int LineNumber { get; set; }
        public int LinePosition { get; set; }
        public string TagName { get { return Inline ? "style" : "link"; } }

        /// <summary>
        /// Throws ArgumentNullException on a null node. The href and type are trimmed and
        /// HTML-decoded, and a blank href leaves Url null. Relative hrefs resolve against baseUri,
        /// while the internal test is made against pageUri.
        /// </summary>
        public static CssBlockDescriptor GetCssBlockDescriptor(HtmlNode node, Uri pageUri, Uri baseUri)
        {
            if (node == null)
                throw new ArgumentNullException();
            bool isHtml = true;
            string elementName = node.Name;
            bool inline = (String.Compare(elementName, "style", StringComparison.InvariantCultureIgnoreCase) == 0);

            string href = node.GetAttributeValue("href", null);
            if (href != null)
                href = HtmlDecoder.HtmlTextToUnicode(href.Trim(), false);

            Uri absoluteLink = null;
            if (!String.IsNullOrWhiteSpace(href))
            {
                absoluteLink = AbsoluteLinkBuilder.GetAbsoluteUri(baseUri, href);
            }

            // A block with no resolved URL, such as an inline style element, counts as internal.
            bool isInternal = absoluteLink != null ? LinkHelper.LinkedUriIsInternal(isHtml, pageUri, absoluteLink, isAnalyze: true) : true;

            string type = node.GetAttributeValue("type", null);
            if (type != null)
                type = HtmlDecoder.HtmlTextToUnicode(type.Trim(), false);

            var cssDesc = new CssBlockDescriptor()
            {
                Href = href,
                Inline = inline,
                Url = absoluteLink,
                Internal = isInternal,
                Type = type,
                LineNumber = node.Line,
                LinePosition = node.LinePosition
            };
            
            return cssDesc;
        }

        public bool IsAfterPosition(Point point)
        {
            if (LineNumber == point.X)
                return LinePosition > point.Y;
            else
                return LineNumber > point.X;
        }
    }

    public class CssBlockHolder
    {
        public List<CssBlockDescriptor> CssBlocks { get; private set; }
        public int UniqueHrefNr { get; private set; }
        public List<CssBlockDescriptor> BlockingStyles { get; private set; }
        public int DuplicateHrefNr { get; private set; }

        /// <summary>
        /// A null document gives empty lists and zero counts rather than null lists.
        /// </summary>
        public static CssBlockHolder GetPageStyleDescriptors(HtmlDocument dom, Uri pageUri, Point bodyOpening)
        {
            CssBlockHolder summary = new CssBlockHolder();
            if (dom == null || dom.DocumentNode == null)
            {
                summary.CssBlocks = new List<CssBlockDescriptor>();
                summary.BlockingStyles = new List<CssBlockDescriptor>();
                return summary;
            }

            HtmlNode docNode = dom.DocumentNode;
            var headNode = docNode.SelectSingleNode("/html[1]/head[1]");

            var baseNode = PageData.SelectSingleNodeWithFallback(headNode, "base[1]", docNode);

            // When a base element is found, its URL replaces the page URL for resolving relative
            // hrefs.
            Uri baseUri = pageUri;
            if (baseNode != null)
            {
                baseUri = PageData.GetBaseUri(pageUri, baseNode);
            }

            List<CssBlockDescriptor> total = new List<CssBlockDescriptor>();
            List<CssBlockDescriptor> blocking = new List<CssBlockDescriptor>();

            // Keyed by the absolute URL text with a case-sensitive comparer; only the keys are
            // ever read.
            Dictionary<string, string> uniqueDictionary = new Dictionary<string, string>(StringComparer.InvariantCulture);
            int duplicateHrefCount = 0;


            string tag = "link";
            string attr = "rel";
            string val = "stylesheet";
            // Lower-cases rel and then compares it exactly, so rel="StyleSheet" matches but a rel
            // holding several words such as "alternate stylesheet" does not.
            string xpath = String.Format(CultureInfo.InvariantCulture, "//style|//{0}[translate(@{1},'ABCDEFGHIJKLMNOPQRSTUVWXYZ','abcdefghijklmnopqrstuvwxyz')='{2}']", tag, attr, val);
            var cssBlockNodes = dom.DocumentNode.SelectNodes(xpath);
            CssBlockDescriptor desc = null;

            // SelectNodes returns null when nothing matches, hence the null check.
            if (cssBlockNodes != null && cssBlockNodes.Count() > 0)
            {
                int styleNr = 0;
                foreach (var node in cssBlockNodes)
                {
                    desc = CssBlockDescriptor.GetCssBlockDescriptor(node, pageUri, baseUri);
                    desc.StyleNr = ++styleNr;
                    total.Add(desc);
                    // Only blocks with a URL count toward the unique and duplicate totals: three
                    // links to the same URL give UniqueHrefNr 1 and DuplicateHrefNr 2.
                    if (desc.Url != null)
                    {
                        string hrefKey = desc.Url.ToString();
                        if (uniqueDictionary.ContainsKey(hrefKey))
                        {
                            duplicateHrefCount++;
                        }
                        else
                        {
                            uniqueDictionary[hrefKey] = hrefKey;
                        }
                    }
                    // Point.Empty, which is (0,0), turns this check off. Otherwise every block
                    // starting after the body opening is listed, whether inline or linked.
                    if (bodyOpening != Point.Empty && desc.IsAfterPosition(bodyOpening))
                    {
                        blocking.Add(desc);
                    }
                }
            }
            summary.CssBlocks = total;
            summary.BlockingStyles = blocking;
            summary.UniqueHrefNr = uniqueDictionary.Count;
            summary.DuplicateHrefNr = duplicateHrefCount;
            return summary;
        }
    }
}
