/*
 * Shows the DOM tree of the current page, loading it lazily. SetContent records the page holder
 * and marks the tree stale, then loads at once only if the tool is visible; otherwise the view
 * must call LoadContent later. LoadContent parses HTML or XML content with HtmlAgilityPack into an
 * XPathNavigator and hands it to the view together with the page's full URI. Selection commands
 * copy the node's XPath, outer HTML or inner HTML to the clipboard, or raise ShowInCode with the
 * selected item's code coordinate.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using HtmlAgilityPack;
using BrameVel.BL.Filters;
using BrameVel.Spider;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Tools {
    // Construction: Showing source by clicking a tree-node
    public class DomWindowController : IController {
        IDomWindowView view;
        /// <summary>
        /// Set by SetContent and cleared only after a successful DisplayDomTree, so a hidden tool
        /// defers parsing until LoadContent is called.
        /// </summary>
        bool needsToBeLoaded;
        PageHolder pageHolder;

        public DomWindowController(IDomWindowView view) {
            this.view = view;
            view.Controller = this;
        }

        public bool NeedsToBeLoaded() {
            return needsToBeLoaded;
        }

        /// <summary>
        /// Skips work when nothing changes: both holders null, or both pointing at the same Page
        /// object.
        /// </summary>
        public void SetContent(PageHolder pageHolder) {
            if (pageHolder == null && this.pageHolder == null)
                return;

            if (pageHolder != null && this.pageHolder != null && pageHolder.Page == this.pageHolder.Page)
                return; // optimize: no need for reload

            // Stored before the disposal check, so a later LoadContent still uses the new page.
            this.pageHolder = pageHolder;

            if (view.IsSomethingDisposed()) return;

            needsToBeLoaded = true;
            if (view.IsToolVisible())
                LoadContent();
        }

        public void LoadContent() {
            if (!needsToBeLoaded) return;

            string html = null;
            if (pageHolder != null && pageHolder.Page != null) html = pageHolder.Html;

            XPathNavigator xPathNavigator = null;
            if (html != null && pageHolder.Page != null) {

                // XML content types also go through the HTML parser, not an XML reader.
                if (HttpFetcher.IsContentTypeHtml(pageHolder.Page.ContentType) || HttpFetcher.IsContentTypeXml(pageHolder.Page.ContentType)) {
                    // ElementsFlags is HtmlAgilityPack's static table, so removing "form" changes
                    // parsing process-wide and makes form elements contain their child nodes.
                    HtmlNode.ElementsFlags.Remove("form");
                    xPathNavigator = CreateXPathNavigator4Html(html);
                }
            }

            string baseUri = null;
            if (pageHolder != null && pageHolder.Page != null) baseUri = pageHolder.Page.GetPageFullUri().ToString();

            // A null navigator, for no page or for non-markup content, is still passed on so the
            // view can show an empty tree.
            view.DisplayDomTree(baseUri, xPathNavigator);
            needsToBeLoaded = false;
        }

        /// <summary>
        /// Ignores DTDs, resolves no external entities, and returns null instead of throwing on
        /// malformed XML.
        /// </summary>
        XPathNavigator CreateXPathNavigator4Xml(string xml) {
            try {
                using (var sr = new StringReader(xml)) {
                    var xDocument = new XPathDocument(XmlReader.Create(sr, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }));
                    return xDocument.CreateNavigator(); // erlaubt sowohl XmlDom als auch XPath 
                }
            } catch (XmlException) {
                return null;
            }
        }

        /// <summary>
        /// Parses HTML and creates an XPath navigator from it
        /// </summary>
        static XPathNavigator CreateXPathNavigator4Html(string html) {
            var htmlDoc = new HtmlDocument();
            htmlDoc.OptionReadEncoding = true;
            htmlDoc.LoadHtml(html);

            return htmlDoc.CreateNavigator();
        }

        /// <summary>
        /// Creates XPath navigator via an XmlDocument
        /// </summary>
        static XPathNavigator CreateXPathNavigator2(string html) {
            // Produces a navigator over an XmlDocument converted from HTML rather than over the
            // HtmlAgilityPack tree.
            var xDoc = XmlFromHtml(html);
            return xDoc.CreateNavigator();  // erlaubt sowohl XmlDom als auch XPath   
        }

        // Creates XmlDocument from html content
        // by Hap
        static XmlDocument XmlFromHtml(string html) {
            // http://stackoverflow.com/questions/2885986/how-to-convert-html-to-xml
            var doc = new HtmlDocument();
            doc.OptionFixNestedTags = true;
            doc.OptionOutputAsXml = true;
            doc.OptionReadEncoding = true;

            var xDoc = new XmlDocument();
            xDoc.XmlResolver = null;
            doc.LoadHtml(html);

            using (var memoryStream = new MemoryStream()) {
                // An XmlException while saving or reloading is swallowed, and the XmlDocument is
                // returned possibly empty.
                using (var writer = new XmlTextWriter(memoryStream, null)) {
                    try {
                        doc.Save(writer);
                        memoryStream.Position = 0;
                        xDoc.Load(new StreamReader(memoryStream));
                    } catch (XmlException) {
                        // more info on XmlException:
                        // [XmlException]: Specified method is not supported.
                        // http://htmlagilitypack.codeplex.com/workItem/27003
                    }
                }
            }

            return xDoc;
        }

        public void DoShowInCode() {
            // Nothing is raised when no source-coordinate item is selected.
            var item = view.GetSelectedSourceCoordItem();

            if (item == null) return;

            var codeCoord = CodeCoord.GetCodeCoord(item);
            OnShowInCode(new ItemEventArgs<CodeCoord>(codeCoord));
        }

        // see http://msdn.microsoft.com/en-us/library/system.windows.forms.clipboard.setdataobject.aspx
        public void CopyXPath(System.Windows.Forms.IWin32Window owner) {
            // The three copy commands do nothing when no DOM node is selected; the text goes to
            // the clipboard through SafeClipboard with the given owner window.
            var domNode = view.GetSelectedDomNode();

            if (domNode == null) return;

            var txt = domNode.GetXPath();
            SafeClipboard.SetText(owner, txt);
        }

        public void CopyOuterHTML(System.Windows.Forms.IWin32Window owner) {
            var domNode = view.GetSelectedDomNode();

            if (domNode == null) return;

            var txt = domNode.GetOuterHtml();
            SafeClipboard.SetText(owner, txt);
        }

        public void CopyInnerHTML(System.Windows.Forms.IWin32Window owner) {
            var domNode = view.GetSelectedDomNode();

            if (domNode == null) return;

            var txt = domNode.GetInnerHtml();
            SafeClipboard.SetText(owner, txt);
        }


        #region OnShowSource

        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInCode;

        protected virtual void OnShowInCode(ItemEventArgs<CodeCoord> e) {
            var handler = ShowInCode;
            if (handler != null) handler(this, e);
        }
        #endregion

        public IView View {
            get { return view; }
        }
    }


}
