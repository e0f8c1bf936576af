/*
 * Wraps one crawled page and derives analyses of it on first access, caching each result in a
 * private field so later reads reuse it. Data flows in one chain: raw bytes (from the shared
 * buffer or the page itself) are decoded to HTML text, parsed into an HtmlAgilityPack document,
 * and every descriptor property (links, images, scripts, styles, headings, validation, tables,
 * hreflang) is built from that document. Position properties return line/column pairs with
 * Point.Empty meaning "not found". Most properties fall back to an empty holder or list when no
 * page is attached.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using HtmlAgilityPack;
using BrameVel.BL.Descriptors;
using BrameVel.BL.Links;
using BrameVel.BL.Utils;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Helper;
using BrameVel.Spider.Links;

namespace BrameVel.BL.Filters
{
    public class PageHolder
    {
        /// <summary>
        /// Each backing field stays null until its property is first read; a null result from a
        /// failed load is not cached, so the load is retried on the next read.
        /// </summary>
        private byte[] bytesContent;
        private string html;
        private string innerText;
        private HtmlDocument dom;
        private List<HeadingDescriptor> headingDescriptors;
        private List<LinkDescriptor> pageLinks;
        private List<LinkDescriptor> pageLinksOtherMedia;
        private HtmlValidationDescriptor.HtmlValidationResults validationResults;
        private ViewStateDescriptor viewStateDescriptor;
        private PageImgsHolder pageImages;
        private NestedTablesHolder nestedTables;
        private DomSummary domSummary;
        private ScriptsHolder pageScripts;
        private CssBlockHolder pageStyles;
        private HRefLangHolder hRefLangs;
        /// <summary>
        /// Nullable so that "not yet computed" (null) differs from "computed but not found"
        /// (Point.Empty); the Empty result is cached like any other.
        /// </summary>
        private Point? bodyOpening;
        private Point? headClosure;
        private Point? bodyClosure;
        private Point? lastNonScriptBodyElement;

        /// <summary>
        /// Converts the whole document without skipping nav, header or footer blocks, and with link
        /// and image output turned off.
        /// </summary>
        public static Html2TextFormatInfo html2InnerTextFormatInfo =
            new Html2TextFormatInfo()
            {
                ShowLinks = false,
                ShowImages = false,
                SkipNav = false,
                SkipFooter = false,
                SkipHeader = false
            };

        /// <summary>
        /// Same as the inner-text settings but drops nav, footer and header blocks, leaving the
        /// main content for plain-text extraction.
        /// </summary>
        public static Html2TextFormatInfo html2PlainTextFormatInfo =
            new Html2TextFormatInfo()
            {
                ShowLinks = false,
                ShowImages = false,
                SkipNav = true,
                SkipFooter = true,
                SkipHeader = true
            };

        public CrawledPage Page { get; set; }

        public PageContentsBuffer Buffer { get; set; }

        public byte[] BytesContent
        {
            get
            {
                // Pages recorded with zero bytes are never loaded, so this returns null for them;
                // the buffer is preferred over the page's own loader when one is set.
                if (this.bytesContent == null && this.Page != null && this.Page.Bytes != 0)
                {
                    if (this.Buffer != null)
                    {
                        this.bytesContent = this.Buffer.GetContentBytes(this.Page);
                    }
                    else
                    {
                        this.bytesContent = this.Page.GetContentBytes();
                    }
                }

                return this.bytesContent;
            }
        }

        public string Html
        {
            get
            {
                // Pages typed as other media are never decoded to text, so Html, Dom and every
                // DOM-based analysis see null for them.
                if (this.html == null && this.Page != null &&
                    this.Page.Bytes != 0 && this.Page.PageType != EnumPageType.OtherMedia)
                {
                    var content = this.BytesContent;
                    if (content == null)
                    {
                        return null;
                    }

                    this.html = Page.GetContentText(content);
                }

                return this.html;
            }
        }

        public HtmlDocument Dom
        {
            get
            {
                // Returns null without caching when Html is null, so later reads attempt the parse
                // again.
                if (this.dom == null && this.Page != null && this.Page.Bytes != 0)
                {
                    var html = this.Html;
                    if (html == null)
                    {
                        return null;
                    }

                    this.dom = new HtmlDocument();
                    this.dom.LoadHtml(html);
                }

                return this.dom;
            }
        }

        public string InnerText
        {
            get
            {
                if (this.innerText == null && this.Page != null && this.Page.Bytes != 0)
                {
                    var dom = this.Dom;
                    if (dom == null)
                    {
                        return null;
                    }

                    var conv = new HtmlToText();
                    // Uses the inner-text settings, so nav, header and footer text is kept, unlike
                    // GetBodyPlainText.
                    this.innerText = conv.ConvertDoc(dom, html2InnerTextFormatInfo);
                }

                return this.innerText;
            }
        }

        /// <summary>
        /// Returns null when there is no content, no DOM, or no body element; otherwise converts
        /// only the body subtree with the plain-text settings.
        /// </summary>
        public string GetBodyPlainText()
        {
            string result = null;
            if (this.Page != null && this.Page.Bytes != 0)
            {
                var dom = this.Dom;
                if (dom == null || dom.DocumentNode == null)
                {
                    return null;
                }

                string xPath = "//body";
                var root = dom.DocumentNode.SelectSingleNode(xPath);
                if (root != null)
                {
                    var conv = new HtmlToText();
                    return conv.ConvertNode(root, html2PlainTextFormatInfo, -1);
                }

                return null;
            }

            return result;
        }

        /// <summary>
        /// Shortcut for GetInnerText with the plain-text settings; returns null if the XPath
        /// matches nothing.
        /// </summary>
        public string GetPlainText(string xPath)
        {
            return this.GetInnerText(xPath, html2PlainTextFormatInfo);
        }

        public string GetInnerText(string xPath, Html2TextFormatInfo html2TextFormatInfo)
        {
            string result = null;
            if (this.Page != null && this.Page.Bytes != 0)
            {
                var dom = this.Dom;
                if (dom == null || dom.DocumentNode == null)
                {
                    return null;
                }

                // Only the first node matching the XPath is converted; later matches are ignored.
                var root = dom.DocumentNode.SelectSingleNode(xPath);
                if (root == null)
                {
                    return null;
                }

                var conv = new HtmlToText();
                return conv.ConvertNode(root, html2TextFormatInfo, -1);
            }

            return result;
        }

        public ViewStateDescriptor ViewState
        {
            get
            {
                if (this.viewStateDescriptor == null)
                {
                    // The parser receives the whole holder rather than just the DOM, so it can
                    // read any of the cached members.
                    this.viewStateDescriptor = ViewStateDescriptor.Parse(this);
                }

                return this.viewStateDescriptor;
            }
        }

        public List<HeadingDescriptor> HeadingDescriptors
        {
            get
            {
                if (this.headingDescriptors == null)
                {
                    this.headingDescriptors = HeadingDescriptor.GetHeadingDescriptors(this.Dom);
                }

                return this.headingDescriptors;
            }
        }

        public HtmlValidationDescriptor.HtmlValidationResults ValidationResults
        {
            get
            {
                if (this.validationResults == null)
                {
                    this.validationResults = HtmlValidationDescriptor.GetParseErrors(this.Dom, this.Page.Truncated);
                }

                return this.validationResults;
            }
        }

        public PageImgsHolder PageImages
        {
            get
            {
                if (this.pageImages == null)
                {
                    if (this.Page != null)
                    {
                        // The link settings are rebuilt on every first access by each property;
                        // they come from the page's session base URI and the page's full URI.
                        var linksBaseArgs = LinksBaseParams.Build(this.Page);
                        this.pageImages = PageImgsHolder.GetPageImgDescriptors(this.Dom, this.Page, linksBaseArgs.PageUri, linksBaseArgs.MultiSubDomainExploration);
                    }
                    else
                    {
                        this.pageImages = new PageImgsHolder();
                    }
                }

                return this.pageImages;
            }
        }

        public HRefLangHolder HRefLangs
        {
            get
            {
                if (this.hRefLangs == null)
                {
                    if (this.Page != null)
                    {
                        var linksBaseArgs = LinksBaseParams.Build(this.Page);
                        // Unlike images, hreflang entries also take the response headers, so
                        // alternate-language links declared there are included.
                        this.hRefLangs = HRefLangHolder.GetHRefLangDescriptors(this.Dom, linksBaseArgs.PageUri,
                            linksBaseArgs.MultiSubDomainExploration, this.Page.Headers);
                    }
                    else
                    {
                        this.hRefLangs = new HRefLangHolder();
                    }
                }

                return this.hRefLangs;
            }
        }

        public List<LinkDescriptor> PageLinks
        {
            get
            {
                if (this.pageLinks == null)
                {
                    if (this.Page != null)
                    {
                        int linksCount;
                        this.pageLinks = GetPageLinks(this, false, out linksCount);
                    }
                    else
                    {
                        this.pageLinks = new List<LinkDescriptor>();
                    }
                }

                return this.pageLinks;
            }
        }

        /// <summary>
        /// Static so callers can run link extraction with their own flag and match strategy without
        /// touching the cached lists; otherMedia selects the media-link set and linksCount receives
        /// the count reported by LinkDescriptor.GetLinks.
        /// </summary>
        public static List<LinkDescriptor> GetPageLinks(PageHolder pageHolder,
            bool otherMedia, out int linksCount,
            ILinkMatchStrategy linkMatchStrategy = null)
        {
            // Each anchor node is mapped to its taxonomy path through this processor while links
            // are collected.
            Func<HtmlNode, RevLinkPathHolder> xpathProcessor = LinkTaxonomyProcessor.FromDomElement;
            var linksBaseParams = LinksBaseParams.Build(pageHolder.Page);
            return LinkDescriptor.GetLinks(pageHolder.Dom,
                pageHolder.Page,
                linksBaseParams.PageUri,
                linksBaseParams.ResponseUri,
                linksBaseParams.MultiSubDomainExploration,
                linksBaseParams.CrossProtocol,
                out linksCount,
                otherMedia,
                xpathProcessor,
                linkMatchStrategy);
        }

        /// <summary>
        /// Cached separately from PageLinks because the same extraction runs with otherMedia set to
        /// true.
        /// </summary>
        public List<LinkDescriptor> PageLinksOtherMedia
        {
            get
            {
                if (this.pageLinksOtherMedia == null)
                {
                    if (this.Page != null)
                    {
                        int linksCount;
                        this.pageLinksOtherMedia = GetPageLinks(this, true, out linksCount);
                    }
                    else
                    {
                        this.pageLinksOtherMedia = new List<LinkDescriptor>();
                    }
                }

                return this.pageLinksOtherMedia;
            }
        }

        public NestedTablesHolder NestedTables
        {
            get
            {
                if (this.nestedTables == null)
                {
                    this.nestedTables = NestedTablesHolder.GetNestedTables(this.Dom);
                }

                return this.nestedTables;
            }
        }

        public DomSummary DomSummary
        {
            get
            {
                if (this.domSummary == null)
                {
                    this.domSummary = DomSummary.GetSummary(this.Dom);
                }

                return this.domSummary;
            }
        }

        public ScriptsHolder PageScripts
        {
            get
            {
                if (this.pageScripts == null)
                {
                    if (this.Page != null)
                    {
                        // Scripts are located relative to a cut-off position: the last non-script
                        // body child, else the body opening, else the closing head tag. For
                        // example, with no body element the first two are Point.Empty and the
                        // position of "</head>" is used; if that is missing too, Point.Empty is
                        // passed on.
                        var baseUri = this.Page.GetPageFullUri();

                        var linkEndPoint = this.LastNonScriptBodyElement;
                        if (linkEndPoint == Point.Empty)
                        {
                            linkEndPoint = this.BodyOpening;
                        }

                        if (linkEndPoint == Point.Empty)
                        {
                            linkEndPoint = this.HeadClosure;
                        }

                        this.pageScripts = ScriptsHolder.GetPageScriptDescriptors(
                            this.Dom, baseUri, linkEndPoint);
                    }
                    else
                    {
                        this.pageScripts = new ScriptsHolder();
                    }
                }

                return this.pageScripts;
            }
        }

        public CssBlockHolder PageStyles
        {
            get
            {
                if (this.pageStyles == null)
                {
                    if (this.Page != null)
                    {
                        var baseUri = this.Page.GetPageFullUri();
                        // Styles use the body opening as their cut-off, so with no body element
                        // Point.Empty is passed.
                        this.pageStyles = CssBlockHolder.GetPageStyleDescriptors(
                            this.Dom, baseUri, this.BodyOpening);
                    }
                    else
                    {
                        this.pageStyles = new CssBlockHolder();
                    }
                }

                return this.pageStyles;
            }
        }

        /// <summary>
        /// X holds the parser's line number and Y the column of the body element.
        /// </summary>
        public Point BodyOpening
        {
            get
            {
                if (this.bodyOpening == null)
                {
                    this.bodyOpening = GetBodyOpeningCoords(this.Dom);
                }

                return this.bodyOpening.Value;
            }
        }

        public Point HeadClosure
        {
            get
            {
                if (this.headClosure == null)
                {
                    // Found by scanning raw HTML text rather than the DOM, so a closing tag inside
                    // a comment or script string also counts.
                    this.headClosure = GetTagClosureCoords(this.Html, "head");
                }

                return this.headClosure.Value;
            }
        }

        public Point BodyClosure
        {
            get
            {
                if (this.bodyClosure == null)
                {
                    this.bodyClosure = GetTagClosureCoords(this.Html, "body");
                }

                return this.bodyClosure.Value;
            }
        }

        public Point LastNonScriptBodyElement
        {
            get
            {
                if (this.lastNonScriptBodyElement == null)
                {
                    this.lastNonScriptBodyElement = GetLastNonScriptBodyElement(this.Dom);
                }

                return this.lastNonScriptBodyElement.Value;
            }
        }

        /// <summary>
        /// Returns Point.Empty when there is no DOM or no body element.
        /// </summary>
        private static Point GetBodyOpeningCoords(HtmlDocument dom)
        {
            if (dom == null || dom.DocumentNode == null)
            {
                return Point.Empty;
            }

            var document = dom.DocumentNode;
            var bodyElem = document.SelectSingleNode("//body");
            if (bodyElem != null)
            {
                return new Point(bodyElem.Line, bodyElem.LinePosition);
            }

            return Point.Empty;
        }

        /// <summary>
        /// Scans line by line for the first case-insensitive "&lt;/tag&gt;" and returns 1-based
        /// line (X) and column (Y). For example, in "&lt;html&gt;\n&lt;HEAD&gt;&lt;/HEAD&gt;" the
        /// match is on the second line at index 6, giving X = 2, Y = 7. Returns Point.Empty for
        /// null or empty HTML or when no closing tag exists.
        /// </summary>
        private static Point GetTagClosureCoords(string html, string tagName)
        {
            if (string.IsNullOrEmpty(html))
            {
                return Point.Empty;
            }

            var tagEnd = string.Format(CultureInfo.InvariantCulture, "</{0}>", tagName);
            using (var reader = new StringReader(html))
            {
                string line;
                int lineNumber = 0;
                while ((line = reader.ReadLine()) != null)
                {
                    int pos = line.IndexOf(tagEnd, StringComparison.InvariantCultureIgnoreCase);
                    if (pos >= 0)
                    {
                        return new Point() { X = lineNumber + 1, Y = pos + 1 };
                    }

                    lineNumber++;
                }
            }

            return Point.Empty;
        }

        private static Point GetLastNonScriptBodyElement(HtmlDocument dom)
        {
            if (dom == null || dom.DocumentNode == null)
            {
                return Point.Empty;
            }

            var document = dom.DocumentNode;
            // Takes every direct child of body, drops script elements and whitespace-only text
            // nodes, and keeps the last one left. For body children "<div>", "\n", "<script>" this
            // selects the div.
            var xpath = "(//body/child::node())[not(self::script)][not(self::text()[not(normalize-space())])][last()]";
            var bodyElem = document.SelectSingleNode(xpath);
            if (bodyElem != null)
            {
                return new Point(bodyElem.Line, bodyElem.LinePosition);
            }

            return Point.Empty;
        }

        /// <summary>
        /// Bundles the URIs and exploration flags that link-based descriptors share, all derived
        /// from a crawled page and its session.
        /// </summary>
        private class LinksBaseParams
        {
            public bool MultiSubDomainExploration { get; set; }
            public Uri PageUri { get; set; }
            public Uri ResponseUri { get; set; }
            public bool CrossProtocol { get; set; }

            public static LinksBaseParams Build(CrawledPage page)
            {
                // Defaults to true when the session has no base URI; otherwise LinkHelper decides
                // from that URI.
                bool multiSubDomainExploration = true;
                Uri uri;
                if (!string.IsNullOrEmpty(page.Session.BaseUri))
                {
                    uri = new Uri(page.Session.BaseUri);
                    multiSubDomainExploration = LinkHelper.MultiSubDomainExploration(uri);
                }

                Uri pageUri = page.GetPageFullUri();
                // The response URI is set to the page URI itself.
                Uri responseUri = pageUri;
                var crossProtocol = page.Session.CrossProtocol;
                return new LinksBaseParams()
                {
                    MultiSubDomainExploration = multiSubDomainExploration,
                    PageUri = pageUri,
                    ResponseUri = responseUri,
                    CrossProtocol = crossProtocol
                };
            }
        }
    }
}
