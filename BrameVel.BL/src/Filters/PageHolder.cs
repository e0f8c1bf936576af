/*
 * Wraps one crawled page and works out its content on first request, caching each result in a
 * private field so later reads reuse it. The derivation is a chain. BytesContent loads the raw
 * bytes from the buffer or the page, Html decodes them, and Dom parses that text with
 * HtmlAgilityPack. The text, heading, validation, link, image, table, script, style and coordinate
 * properties are then built from Dom, Html and Page. The caches are filled lazily and never reset,
 * so Page and Buffer must be set before the first read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BrameVel.BL.Descriptors;
using BrameVel.BL.Links;
using BrameVel.BL.Utils;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Links;
using Enc = System.Text.Encoding;
using HtmlDoc = HtmlAgilityPack.HtmlDocument;
using HtmlNode = HtmlAgilityPack.HtmlNode;

namespace BrameVel.BL.Filters
{
    public class PageHolder
    {
        /// <summary>
        /// Two shared conversion settings: the inner-text one keeps nav, header and footer content,
        /// and the plain-text one drops them. Both leave out links and images. They are public
        /// static fields, so replacing either one changes conversion for every holder.
        /// </summary>
        public static Html2TextFormatInfo
            html2InnerTextFormatInfo = new Html2TextFormatInfo()
            {
                ShowLinks = false,
                ShowImages = false,
                SkipNav = false,
                SkipFooter = false,
                SkipHeader = false
            },
            html2PlainTextFormatInfo = new Html2TextFormatInfo()
            {
                ShowLinks = false,
                ShowImages = false,
                SkipNav = true,
                SkipFooter = true,
                SkipHeader = true
            };
        /// <summary>
        /// Caches for the lazily derived values, where null means not yet computed. A derivation
        /// that yields null is therefore attempted again on the next read.
        /// </summary>
        private byte[] bytesContent;
        private string html;
        private string innerText;
        private HtmlDoc dom;
        private List<HeadingDescriptor> headingDescriptors;
        private List<LinkDescriptor> pageLinks, pageLinksOtherMedia;
        private HtmlValidationDescriptor.HtmlValidationResults validationResults;
        private ViewStateDescriptor viewStateDescriptor;
        private PageImgsHolder pageImages;
        private NestedTablesHolder nestedTables;
        private DomSummary domSummary;
        private ScriptsHolder pageScripts;
        private CssBlockHolder pageStyles;
        private HRefLangHolder hRefLangs;
        /// <summary>
        /// Nullable so that Point.Empty can still be cached as a computed result.
        /// </summary>
        private Point? bodyOpening, headClosure, bodyClosure, lastNonScriptBodyElement;

        /// <summary>
        /// The crawled page being described. A Bytes value of 0 is treated as having no content,
        /// which leaves the content-based properties null.
        /// </summary>
        public CrawledPage Page
        {
            get; set;
        }


        /// <summary>
        /// Optional source of page bytes; when set, BytesContent reads through it instead of asking
        /// the page itself.
        /// </summary>
        public PageContentsBuffer Buffer
        {
            get;set;
        }

        public byte[] BytesContent
        {
            get
            {

                // Loads only when nothing is cached yet. A page with Bytes of 0 is taken to have
                // no content, and the result stays null.
                if (this.bytesContent == null && this.Page != null && this.Page.Bytes != 0)
                {
                    if(Buffer != null)
                    {
                        this.bytesContent = Buffer.GetContentBytes(Page);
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

                // External images are decoded only when HttpFetcher.IsContentTypeSvg accepts their
                // content type, while every other page type is decoded. For other external images,
                // Html, Dom and the text helpers stay null.
                if (this.html == null && this.Page != null && this.Page.Bytes != 0 &&
                      (
                       (this.Page.ExplorationReason != EnumExplorationReason.ExternalImage) ||
                       (
                        this.Page.ExplorationReason == EnumExplorationReason.ExternalImage 
                        && HttpFetcher.IsContentTypeSvg(this.Page.ContentType)
                       ) 
                      )
                   )
                {

                    // Goes through BytesContent so the bytes are fetched and cached once, even
                    // when only Html is requested.
                    var bytes = this.BytesContent;
                    if(bytes == null)
                        return null;

                    this.html = this.Page.GetContentText(bytes);

                }

                return this.html;

            }
        }

        public HtmlDoc Dom
        {
            get
            {

                if (this.dom == null && this.Page != null && this.Page.Bytes != 0)
                {
                    var html = this.Html;
                    if(html == null)
                        return null;

                    // Cached, so every derived holder shares this single parse instead of
                    // reparsing.
                    this.dom = new HtmlDoc();


                    // Load the HTML document from the string (could load
                    // from a file too).
                    this.dom.LoadHtml(html);
                }

                return this.dom;

            }

        }

        public  string InnerText
        {
            get
            {
                if (this.innerText == null && this.Page != null && this.Page.Bytes != 0)
                {
                    var dom = this.Dom;
                    if(dom == null)
                        return null;

                    // Uses the inner-text settings, so navigation, header and footer text is kept.
                    var toText = new HtmlToText();
                    this.innerText = toText.ConvertDoc(dom, html2InnerTextFormatInfo);
                }

                return this.innerText;

            }
        }

        /// <summary>
        /// Returns the body text without nav, header and footer. It returns null when the page has
        /// no content, no parsed document or no body element.
        /// </summary>
        public string GetBodyPlainText()
        {
            string ret = null;
            if (this.Page != null && this.Page.Bytes != 0)
            {
                var dom = this.Dom;
                if (dom == null || dom.DocumentNode == null)
                    return null;

                const string xPath = "//body";

                var node = dom.DocumentNode.SelectSingleNode(xPath);
                if (node != null)
                {
                    var toText = new HtmlToText();
                    return toText.ConvertNode(node, html2PlainTextFormatInfo, -1);
                }

                return null;
            }

            return ret;
        }

        /// <summary>
        /// Returns the plain text of the first node that xPath matches, using the settings that
        /// drop nav, header and footer. It returns null when nothing matches or the page has no
        /// content.
        /// </summary>
        public string GetPlainText(string xPath)
        {
            return GetInnerText(xPath, html2PlainTextFormatInfo);
        }

        private string GetInnerText(string xPath, Html2TextFormatInfo html2TextFormatInfo)
        {
            string ret = null;
            if (this.Page != null && this.Page.Bytes != 0)
            {
                var dom = this.Dom;
                if (dom == null || dom.DocumentNode == null)
                    return null;

                var node = dom.DocumentNode.SelectSingleNode(xPath);
                if (node == null)
                    return null;

                var toText = new HtmlToText();
                return toText.ConvertNode(node, html2TextFormatInfo, -1);
            }

            return ret;
        }

        public ViewStateDescriptor ViewState
        {
            get
            {

                if (this.viewStateDescriptor == null)
                {
                    // Parse receives the whole holder, so it can reach any of the other lazy
                    // properties.
                    this.viewStateDescriptor = ViewStateDescriptor.Parse(this);
                }

                return this.viewStateDescriptor;

            }

        }

        public List<HeadingDescriptor> HeadingDescriptors
        {
            get
            {

                // Present.OccurrenceCount reads this list and treats a null or empty list as zero
                // headings.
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
                    // Requires Page to be set, since Page.Truncated is passed along with the
                    // parsed document.
                    this.validationResults = HtmlValidationDescriptor.GetParseErrors(this.Dom, this.Page.Truncated);
                }

                return this.validationResults;

            }
        }

        /// <summary>
        /// URL settings shared by the link, image and hreflang builders. Build computes them fresh
        /// on each call; they are not cached.
        /// </summary>
        private class LinksBaseParams {
            public bool MultiSubDomainExploration {
                get; set;
            }
            public Uri PageUri {
                get; set;
            }

            public Uri ResponseUri {
                get; set;
            }

            public bool CrossProtocol
            {
                get; set;
            }

            public static LinksBaseParams Build(CrawledPage page) {

                // Defaults to true when the session or its base URI is missing. Otherwise
                // LinkHelper decides from the session's base URI, which must then be an absolute
                // URI or the Uri constructor throws.
                bool multiSubDomainExploration = true;

                if (page.Session != null && !String.IsNullOrEmpty(page.Session.BaseUri)) 
                {
                    Uri baseUri = new Uri(page.Session.BaseUri);
                    multiSubDomainExploration = BrameVel.Spider.Helper.LinkHelper.MultiSubDomainExploration(baseUri);
                }

                var pageUri = page.GetPageFullUri();
                
                // The response URI is always set equal to the page URI here.
                var responseUri = pageUri;
                
                // Without a session, cross-protocol links are allowed.
                bool crossProtocol = page.Session == null ? true : page.Session.CrossProtocol;

                var tmp = new LinksBaseParams
                {
                    MultiSubDomainExploration = multiSubDomainExploration,
                    PageUri = pageUri,
                    ResponseUri = responseUri,
                    CrossProtocol=crossProtocol                    
                };

                return tmp;
            }
        }


        public HRefLangHolder HRefLangs
        {
            get
            {
                // A missing Page yields an empty holder, which is cached like a real result.
                if (this.hRefLangs == null)
                {
                    if (Page != null)
                    {
                        var linksBaseParams = LinksBaseParams.Build(Page);

                        this.hRefLangs =
                            HRefLangHolder.GetHRefLangDescriptors(
                                Dom, 
                                linksBaseParams.PageUri, 
                                linksBaseParams.MultiSubDomainExploration,
                                Page.Headers
                            );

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

                // Built with otherMedia false; the total count reported by GetPageLinks is
                // discarded. LinksToDomain reads this list.
                if (this.pageLinks == null)
                {

                    if (this.Page != null)
                    {
                        int linksCount;

                        this.pageLinks = 
                            PageHolder.GetPageLinks(
                                this, 
                                false, 
                                out linksCount
                            );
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
        /// Builds link descriptors from the holder's cached Dom with freshly built URL settings. It
        /// does not fill the link caches, so a call with a custom ILinkMatchStrategy returns an
        /// uncached list. It requires pageHolder.Page to be non-null, because Build reads
        /// Page.Session.
        /// </summary>
        public static List<LinkDescriptor> GetPageLinks(
            PageHolder pageHolder, 
            bool otherMedia, 
            out int linksCount, 
            ILinkMatchStrategy linkMatchStrategy = null
        )
        {
            // Each link's reverse path holder is produced by LinkTaxonomyProcessor.FromDomElement.
            Func<HtmlNode, RevLinkPathHolder> revXPathBuilder = LinkTaxonomyProcessor.FromDomElement;

            var linksBaseParams = LinksBaseParams.Build(pageHolder.Page);

            return LinkDescriptor.GetLinks(
                pageHolder.Dom, 
                pageHolder.Page, 
                linksBaseParams.PageUri, 
                linksBaseParams.ResponseUri, 
                linksBaseParams.MultiSubDomainExploration,
                linksBaseParams.CrossProtocol,
                out linksCount,
                otherMedia,
                revXPathBuilder,
                linkMatchStrategy
            );


        }

        public List<LinkDescriptor> PageLinksOtherMedia
        {
            get
            {

                // Same as PageLinks but with otherMedia true, and kept in its own cache.
                if (this.pageLinksOtherMedia == null)
                {

                    if (this.Page != null)
                    {
                        int linksCount;

                        this.pageLinksOtherMedia = 
                            PageHolder.GetPageLinks(
                                this, 
                                true,
                                out linksCount
                            );
                    }
                    else
                    {
                        this.pageLinksOtherMedia = new List<LinkDescriptor>();
                    }

                }

                return this.pageLinksOtherMedia;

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
                        // Images are resolved against the page URI and the subdomain setting.
                        var linksBaseParams = LinksBaseParams.Build(this.Page);

                        this.pageImages =
                            PageImgsHolder.GetPageImgDescriptors(
                                this.Dom,
                                this.Page,
                                linksBaseParams.PageUri,
                                linksBaseParams.MultiSubDomainExploration
                            );
                    }
                    else
                    {
                        this.pageImages = new PageImgsHolder();
                    }

                }

                return this.pageImages;

            }

        }

        public NestedTablesHolder NestedTables
        {
            get {

                // Unlike the link and image properties, this does not check Page and passes Dom on
                // as it is.
                if(this.nestedTables == null) {

                    this.nestedTables = NestedTablesHolder.GetNestedTables(
                        this.Dom
                    );

                }

                return this.nestedTables;

            }

        }

        public DomSummary DomSummary
        {
            get {

                if(this.domSummary == null) {

                    this.domSummary = DomSummary.GetSummary(
                        this.Dom
                    );

                }

                return this.domSummary;

            }

        }

        public ScriptsHolder PageScripts
        {
            get {

                if(this.pageScripts == null) {

                    if (this.Page != null)
                    {
                        var pageFullUri = this.Page.GetPageFullUri();

                        // Scripts are measured against a reference point. The last non-script body
                        // element is tried first, then the body opening, then the head closure,
                        // and Point.Empty counts as not found. Example: if the first two both come
                        // back as Point.Empty, the head closure is used.
                        var point = this.LastNonScriptBodyElement;
                        if(point == Point.Empty)
                            point = this.BodyOpening;

                        if(point == Point.Empty)
                            point = this.HeadClosure;

                        this.pageScripts =
                            ScriptsHolder.GetPageScriptDescriptors(
                                this.Dom,
                                pageFullUri,
                                point
                            );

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
                        var pageFullUri = this.Page.GetPageFullUri();

                        // Styles use only the body opening as their reference point, with no
                        // fallback.
                        var point = this.BodyOpening;

                        this.pageStyles = 
                            CssBlockHolder.GetPageStyleDescriptors(
                                this.Dom,
                                pageFullUri,
                                point
                            );
                    }
                    else
                    {
                        this.pageStyles = new CssBlockHolder();
                    }

                }

                return this.pageStyles;

            }

        }

        public Point BodyOpening {
            get
            {
                // Computed once. Because the field is nullable, even a Point.Empty result is
                // cached and not recomputed.
                if(this.bodyOpening == null)
                {
                    this.bodyOpening = BLDomUtils.GetBodyOpeningCoords(this.Dom);
                }

                return this.bodyOpening.Value;

            }

        }


        public Point HeadClosure
        {
            get
            {
                if(this.headClosure == null)
                {
                    // Found from the raw Html string rather than from the parsed Dom.
                    this.headClosure = BLDomUtils.GetTagClosureCoords(this.Html, "head");
                    
                }

                return this.headClosure.Value;

            }

        }


        public Point BodyClosure
        {
            get
            {
                if(this.bodyClosure == null)
                {
                    // Also read from raw Html, the same way as HeadClosure.
                    this.bodyClosure = BLDomUtils.GetTagClosureCoords(this.Html, "body");
                    
                }

                return this.bodyClosure.Value;

            }

        }


        public Point LastNonScriptBodyElement
        {
            get
            {
                if(this.lastNonScriptBodyElement == null)
                {
                    // PageScripts reads this first when choosing its reference point.
                    this.lastNonScriptBodyElement = BLDomUtils.GetLastNonScriptBodyElement(this.Dom);                    
                }

                return this.lastNonScriptBodyElement.Value;

            }

        }

    }
}
