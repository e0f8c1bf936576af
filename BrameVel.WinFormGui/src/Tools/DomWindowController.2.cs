/*
 * Holds the page for the DOM tree tool and builds its tree lazily. SetContent records a new page
 * and marks it as needing a load, and it loads at once only when the tool is visible; otherwise a
 * later LoadContent call does the work, and only once per change. LoadContent parses HTML or XML
 * content with HtmlAgilityPack into an XPathNavigator and gives it to the view along with a
 * display name. The remaining public commands act on the node selected in the view: they copy its
 * XPath or its outer or inner HTML, or raise ShowInCode with its code coordinates.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.XPath;

using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.BL.Filters;
namespace BrameVel.WinFormGui.Tools {
    using BrameVel.WinFormGui.GuiInterfaces;
    /// <summary>
    /// Control logic on the DOM xml tree
    /// </summary>
    public class DomWindowController : IController, ICloseController {
        #region fiels
        IDomWindowView view;
        /// <summary>
        /// The page currently assigned; it can be null, and LoadContent then shows an empty tree.
        /// </summary>
        PageHolder pageHolder;
        /// <summary>
        /// Set by SetContent and cleared by LoadContent, so a hidden tool parses a page only when
        /// it is actually shown.
        /// </summary>
        Boolean needsToBeLoaded;
        #endregion

        #region ctor
        public DomWindowController (IDomWindowView view) {
            this.view = view; view.Controller = this;
        }
        #endregion

        public bool NeedsToBeLoaded() {
            return this.needsToBeLoaded;
        }

        /// <summary>
        /// Does nothing when both the old and new holders are null or when both refer to the same
        /// Page. The holder is stored before the disposal check, so a later LoadContent still sees
        /// the latest page.
        /// </summary>
        public void SetContent (PageHolder pageHolder) {
            if(pageHolder == null && this.pageHolder == null) { return; }
            if(pageHolder != null && this.pageHolder != null && pageHolder.Page == this.pageHolder.Page) {
                return;
            }
            
            this.pageHolder = pageHolder;
            if(view.IsSomethingDisposed()) {
                return; // the app is exiting
            }

            // Set even when pageHolder is null, so the next load clears the tree.
            this.needsToBeLoaded = true;

            if(this.view.IsToolVisible()) {
                this.LoadContent();
            }
        }

        /// <summary>
        /// Returns at once if nothing changed since the last load, so repeated calls while the tool
        /// stays visible cost nothing.
        /// </summary>
        public void LoadContent () {
            if(!this.needsToBeLoaded) {
                return;
            }
            
            String html = null;
            if(this.pageHolder != null && pageHolder.Page != null) {
                html = this.pageHolder.Html;
            }
            XPathNavigator xPathNavigator = null;
            // Only HTML or XML content types get a navigator, and both go through the HTML parser;
            // any other type shows a name with no tree.
            if(html != null && pageHolder.Page != null) {
                var page = pageHolder.Page;
                bool contentTypeHtml = HttpFetcher.IsContentTypeHtml(page.ContentType);
                bool contentTypeXml = HttpFetcher.IsContentTypeXml(page.ContentType);
                if(contentTypeHtml || contentTypeXml) {
                    xPathNavigator = CreateXPathNavigator4Html(html);
                }
            }

            String name = null;
            if(this.pageHolder != null && pageHolder.Page != null) {
                var page = pageHolder.Page;
                name = page.Url;
                bool isData = (page.PageType == EnumPageType.Data);
                // Long data: URLs are cut for display: for a Data page with a 100-character
                // "data:..." URL, the first 40 characters are kept and " [...]" is appended.
                if (isData && name.StartsWith("data:", StringComparison.InvariantCultureIgnoreCase)) {
                    int maxLen = 40;
                    if(name.Length > maxLen) { name = name.Substring(0, maxLen) + " [...]"; }
                }
            }
            view.DisplayDomTree(name, xPathNavigator);
            // Cleared only after the view has been given the tree, so an exception thrown while
            // parsing leaves the load pending.
            this.needsToBeLoaded = false;
        }

        XPathNavigator CreateXPathNavigator4Xml (String xml) {
            try {
                using(var sreader = new StringReader(xml))
                {
                    var xpathDoc = new XPathDocument(sreader);
                    return xpathDoc.CreateNavigator();
                }
            } catch(XmlException ) {
                return null;
            }
		}
		
		static XPathNavigator CreateXPathNavigator4Html (String html) {
			var doc = new HtmlAgilityPack.HtmlDocument();
			doc.OptionReadEncoding = true;
			doc.LoadHtml(html);
			var nav = doc.CreateNavigator();
			return nav;
		}

        static XPathNavigator CreateXPathNavigator2 (String html) {
			var xmldoc = XmlFromHtml(html);
     
            var nav = xmldoc.CreateNavigator();
			return nav;
		}

		static XmlDocument XmlFromHtml (String html) {
			HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
			doc.OptionFixNestedTags = true;
            doc.OptionOutputAsXml = true;
			doc.OptionReadEncoding = true;
			var outputDoc = new XmlDocument();
			doc.LoadHtml(html);
			using(var mem = new MemoryStream())
			using(var xw = new XmlTextWriter(mem, null as Encoding)) {
                try {
					doc.Save(xw);
					mem.Position = 0;
					outputDoc.Load(new StreamReader(mem));
				} catch(XmlException) {
				}
			}
			return outputDoc;
		}

        #region public interface
        /// <summary>
        /// Does nothing when the view has no selected source item, for example when no tree was
        /// built.
        /// </summary>
        public void DoShowInCode () {
            var nav = this.view.GetSelectedSourceCoordItem();
            if(nav == null) {
                // no navigator, eventually no XHTML
                return;
            }
            var lc = CodeCoord.GetCodeCoord(nav);
            this.OnShowInCode(new ItemEventArgs<CodeCoord>(lc));
        }

        /// <summary>
        /// Each copy command returns silently when no DOM node is selected.
        /// </summary>
        public void CopyXPath () {
            var node = this.view.GetSelectedDomNode();
            if(node == null) { return; }
            var xpath = node.GetXPath();
            this.view.CopyToClipboard(xpath);
        }

        public void CopyOuterHTML () {
            var node = this.view.GetSelectedDomNode();
            if(node == null) { return; }
            var s = node.GetOuterHtml();
            this.view.CopyToClipboard(s);
        }

        public void CopyInnerHTML () {
            var node = this.view.GetSelectedDomNode();
            if(node == null) { return; }
            var s = node.GetInnerHtml();
            this.view.CopyToClipboard(s);
        }        
        #endregion

        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInCode;

		protected virtual void OnShowInCode (ItemEventArgs<CodeCoord>  e) {
            if(this.ShowInCode != null) {
                this.ShowInCode(this, e);
            }
        }
        #region IController Members

        /// <summary>
        /// Does nothing unless TheApp.Instance.Eto is true; otherwise it closes and disposes the
        /// view and drops the reference.
        /// </summary>
        public void CloseForm () {
            if(!TheApp.Instance.Eto) {
                return;
            }
            this.view.CloseForm();
            this.view.DisposeForm();
            this.view = null;
        }

        public void OnFormClosed () {
        }

        public IView View {
            get { return this.view; }
        }
    }
    #endregion
}
