/*
 * Loads a crawled page into a DOM tree view and serves the tree's context commands. SetContent
 * records a changed page and marks it as pending. LoadContent then builds an XPath navigator from
 * the page's HTML, XML or SVG text and hands it to the view together with the page URL. This
 * happens at once when the tool is visible; otherwise it waits for a later LoadContent call, and
 * NeedsToBeLoaded reports whether one is due. The copy commands put the selected node's XPath or
 * HTML on the clipboard, and DoShowInCode raises ShowInCode with the selected item's code
 * coordinate.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using HtmlAgilityPack;
using BrameVel.BL.Filters;
using BrameVel.BL.Images;
using Toolset = BrameVel.WinFormGui.Forms.Toolset;
using Spider = BrameVel.Spider;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.ObjectModel;
namespace BrameVel.WinFormGui.Tools
{
    public class DomWindowController : IController, ICloseController
    {
        #region Attributes
        private IDomWindowView view;
        /// <summary>
        /// The current page holder; SetContent compares its Page by reference to decide whether
        /// anything changed.
        /// </summary>
        private PageHolder pageHolder;
        /// <summary>
        /// Pending flag: set when the page changes and cleared once LoadContent has displayed it,
        /// so a hidden window does no parsing.
        /// </summary>
        bool needsToBeLoaded;
        #endregion

        #region Constructor
        public DomWindowController(IDomWindowView view)
        {
            this.view = view;
            view.Controller = this;

        }
        #endregion

        #region LoadData

        public bool NeedsToBeLoaded()
        {
            return needsToBeLoaded;
        }

        /// <summary>
        /// Reacts only when the page really changes: null to non-null, non-null to null, or a
        /// different Page instance. A new holder wrapping the same Page is ignored, and the old
        /// holder stays.
        /// </summary>
        public void SetContent(PageHolder pageHolder)
        {
            if ((this.pageHolder == null && pageHolder != null) ||
                (this.pageHolder != null && pageHolder == null) ||
                (this.pageHolder != null && pageHolder != null && this.pageHolder.Page != pageHolder.Page)
                )
            {
                this.pageHolder = pageHolder;
                // The holder is already stored at this point, but the pending flag is left
                // unchanged while part of the view is disposed.
                if (view.IsSomethingDisposed())
                    return;
                needsToBeLoaded = true;
                // A hidden tool only keeps the flag set for a later LoadContent call.
                if (view.IsToolVisible()) LoadContent();
            }
        }


        /// <summary>
        /// Does nothing unless a change is pending. With no page, or a content type other than
        /// HTML, XML or SVG, the view receives a null navigator; with no page at all, the URL is
        /// null as well.
        /// </summary>
        public void LoadContent()
        {
            if (!needsToBeLoaded)
                return;

            string html = null;
            if (pageHolder != null && pageHolder.Page != null)
            {
                html = pageHolder.Html;
            }

            XPathNavigator navigator = null;
            if (html != null && pageHolder.Page != null)
            {
                // XML and SVG also go through the HTML parser, which accepts malformed markup
                // instead of failing.
                if (Spider.HttpFetcher.IsContentTypeHtml(pageHolder.Page.ContentType) ||
                    Spider.HttpFetcher.IsContentTypeXml(pageHolder.Page.ContentType) ||
                    Spider.HttpFetcher.IsContentTypeSvg(pageHolder.Page.ContentType))
                {
                    navigator = CreateXPathNavigator4Html(html);
                }
            }

            string url = null;
            if (pageHolder != null && pageHolder.Page != null)
            {
                Spider.DB.Entities.CrawledPage page = pageHolder.Page;
                url = page.Url;

                // Embedded images carry their data in the URL itself, so a valid data URI is cut
                // to its first 40 characters plus " [...]". For example, a 5000-character data URI
                // is shown as 40 characters followed by that marker.
                if (page.PageType == Spider.DB.Entities.EnumPageType.EmbeddedImage)
                {
                    DataUri dataUri = new DataUri(url);
                    if (dataUri.IsValid)
                    {
                        int limitingLength = 40;
                        if (url.Length > limitingLength)
                        {
                            url = url.Substring(0, limitingLength) + " [...]";
                        }
                    }
                }
            }
            view.DisplayDomTree(url, navigator);

            // Cleared only after the view has taken the tree, so if DisplayDomTree throws, the
            // next call tries again.
            needsToBeLoaded = false;
        }

        /// <summary>
        /// Parses strict XML with DTDs ignored and no XmlResolver, so no external resources are
        /// resolved. Malformed input returns null instead of throwing.
        /// </summary>
        private XPathNavigator CreateXPathNavigator4Xml(string xml)
        {
            try
            {
                using (StringReader stringReader = new StringReader(xml))
                {
                    XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                    using (XmlReader xmlReader = XmlReader.Create(stringReader, settings))
                    {
                        XPathDocument xPathDocument = new XPathDocument(xmlReader);
                        return xPathDocument.CreateNavigator();
                    }
                }
            }
            catch (XmlException)
            {
                return null;
            }
        }


        /// <summary>
        /// Builds the navigator directly on the HtmlAgilityPack document, so broken HTML still
        /// yields a tree rather than an XML parse error.
        /// </summary>
        static private XPathNavigator CreateXPathNavigator4Html(string html)
        {
            HtmlAgilityPack.HtmlDocument hDoc = new HtmlAgilityPack.HtmlDocument();

            // HtmlAgilityPack kann outputEncoding, aber der Input- (Load-) Encoding ist automatisch.
            hDoc.OptionReadEncoding = true;

            hDoc.LoadHtml(html);
            XPathNavigator xPathNavigator = hDoc.CreateNavigator();
            return xPathNavigator;
        }

        /// <summary>
        /// Alternative route that first converts the HTML into an XmlDocument and then navigates
        /// that document.
        /// </summary>
        static private XPathNavigator CreateXPathNavigator2(string html)
        {
            // Problem: HtmlAgility erzeugt keine sauberen XML-Links
            XmlDocument xmlDoc = XmlFromHtml(html);
            XPathNavigator xPathNavigator = xmlDoc.CreateNavigator();
            return xPathNavigator;
        }

        /// <summary>
        /// Parses the HTML with nested tags fixed and XML output enabled, writes it as XML into a
        /// memory stream, and loads that stream into an XmlDocument. An XmlException during saving
        /// or loading is caught, and the document is returned as it stands.
        /// </summary>
        static private XmlDocument XmlFromHtml(string html)
        {
            HtmlAgilityPack.HtmlDocument hDoc = new HtmlAgilityPack.HtmlDocument();
            hDoc.OptionFixNestedTags = true;
            hDoc.OptionOutputAsXml = true;
            hDoc.OptionReadEncoding = true;
            XmlDocument xmlDoc = new XmlDocument();
            hDoc.LoadHtml(html); // hier kann nicht über die Knoten iteriert werden

            using (MemoryStream ms = new MemoryStream())
            {
                using (XmlTextWriter tw = new XmlTextWriter(ms, null))
                {
                    try
                    {
                        hDoc.Save(tw);
                        // Rewinding is required because the writer leaves the stream at its end,
                        // where the reader would find nothing to load.
                        ms.Position = 0;
                        xmlDoc.Load(new StreamReader(ms));
                    }
                    catch (XmlException)
                    {
                    }

                }
            }

            return xmlDoc;
        }

        #endregion

        #region IController implementation

        /// <summary>
        /// Does nothing without a selected item; otherwise the item's source position becomes a
        /// CodeCoord that is passed to ShowInCode subscribers.
        /// </summary>
        public void DoShowInCode()
        {
            Spider.ISourceCoordItem sourceCoordItem = view.GetSelectedSourceCoordItem();
            if (sourceCoordItem == null) return;

            CodeCoord codeCoord = CodeCoord.GetCodeCoord(sourceCoordItem);
            OnShowInCode(new Spider.ItemEventArgs<CodeCoord>(codeCoord));
        }


        public event EventHandler<Spider.ItemEventArgs<CodeCoord>> ShowInCode;
        protected virtual void OnShowInCode(Spider.ItemEventArgs<CodeCoord> e)
        {
            // Copying the delegate to a local before the null check keeps a handler that
            // unsubscribes in between from causing a null call.
            EventHandler<Spider.ItemEventArgs<CodeCoord>> handler = ShowInCode;
            if (handler != null) handler(this, e);
        }


        /// <summary>
        /// All three copy commands follow one pattern: no selected node means no action; otherwise
        /// the node supplies the text for the clipboard.
        /// </summary>
        public void CopyXPath()
        {
            Controls.IDomNode domNode = view.GetSelectedDomNode();
            if (domNode == null) return;

            string xpath = domNode.GetXPath();
            view.CopyToClipboard(xpath);
        }

        public void CopyOuterHTML()
        {
            Controls.IDomNode domNode = view.GetSelectedDomNode();
            if (domNode == null) return;

            string outerHtml = domNode.GetOuterHtml();
            view.CopyToClipboard(outerHtml);
        }

        public void CopyInnerHTML()
        {
            Controls.IDomNode domNode = view.GetSelectedDomNode();
            if (domNode == null) return;

            string innerHtml = domNode.GetInnerHtml();
            view.CopyToClipboard(innerHtml);
        }


        #endregion

        #region ICloseController Members

        /// <summary>
        /// Closes and disposes the form and releases the view only when Eto is true; View returns
        /// null afterwards.
        /// </summary>
        public void CloseForm()
        {
            if (TheApp.Instance.Eto == false)
            {
            }
            else
            {
                ((ICloseView)this.view).CloseForm();
                ((ICloseView)this.view).DisposeForm();
                view = null;
            }
        }

        /// <summary>
        /// This controller holds no subscriptions, so there is nothing to release here.
        /// </summary>
        public void OnFormClosed()
        {
        }

        public IView View
        {
            get { return view; }
        }
        #endregion

        #region VSS Online Help Support

        /// <summary>
        /// Each method raises one fixed help topic key on the application.
        /// </summary>
        internal void RaiseVSSHelpEvent_PageUrl()
        {
            TheApp.Instance.RaiseVSSHelpEvent("Dom_PageUrl");
        }
        internal void RaiseVSSHelpEvent_DomContent()
        {
            TheApp.Instance.RaiseVSSHelpEvent("Dom_Tree");
        }

        #endregion
    }
}
