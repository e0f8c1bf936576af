/*
 * Shows the selected crawled page's source text with syntax highlighting, or for image pages an
 * image preview with pixel dimensions and a size text. It follows the same deferred-load pattern
 * as the other tool controllers: SetContent stores a new page and loads only when the tool is
 * visible, NeedsToBeLoaded exposes the stale flag, and LoadContent fills every view field before
 * clearing it.
 */
using System;
using System.Globalization;
using BrameVel.BL.Downloading;
using BrameVel.BL.Filters;
using BrameVel.BL.ObjectModel;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Tools
{
    public class HtmlWindowController : IController, ICloseController
    {
        /// <summary>
        /// Shown as the image size when the page lacks a width or a height.
        /// </summary>
        public const string UnknownSize = "?";
        private IHtmlWindowView view;
        private PageHolder pageHolder;
        private bool needsToBeLoaded;

        public HtmlWindowController(IHtmlWindowView view)
        {
            this.view = view;
            view.Controller = this;
        }

        public bool NeedsToBeLoaded()
        {
            return needsToBeLoaded;
        }
        public void SetContent(PageHolder pageHolder)
        {
            if ((pageHolder == null && this.pageHolder == null) || (pageHolder != null && this.pageHolder != null && pageHolder.Page == this.pageHolder.Page))
            {
                return;
            }

            this.pageHolder = pageHolder;

            if (view.IsSomethingDisposed())
            {
                return;
            }

            needsToBeLoaded = true;
            if (view.IsToolVisible())
            {
                LoadContent();
            }
        }

        public void LoadContent()
        {
            if (!needsToBeLoaded)
            {
                return;
            }

            string textContent = null;
            string absoluteUrl = null;
            byte[] bytes = null;
            string imageSize = null;
            string imageWeight = null;

            CrawledPage page = null;

            if (pageHolder != null && pageHolder.Page != null)
            {
                page = pageHolder.Page;
                absoluteUrl = page.Url;
                var syntaxName = GetSyntaxName(page);
                view.SetHighlighting(syntaxName);

                textContent = pageHolder.Html;
                // Image bytes, size and weight are only filled for a non-empty, non-truncated
                // image with an OK-like status; otherwise the view receives null for all three.
                if (page.Bytes != 0 && !page.Truncated && page.PageType == EnumPageType.Image && HttpFetcher.IsOKLikeResponse(page.StatusCode))
                {
                    bytes = pageHolder.BytesContent;
                    imageSize = (page.Width.HasValue && page.Height.HasValue) ? GetFormattedImageSizePixel(page.Width.Value, page.Height.Value) : UnknownSize;
                    imageWeight = Controls.ValidationPanelController.GetPageSizeText(false, page);
                }
            }

            // Chosen by page type alone, so an image page with an error status still switches to
            // the image panel, just with no bytes.
            var isImageView = pageHolder != null && pageHolder.Page != null && pageHolder.Page.PageType == EnumPageType.Image;
            view.SwitchPanels(isImageView);
            if (isImageView)
            {
                // Long data: URLs are shortened for display; a 100-character data URI shows its
                // first 40 characters followed by " [...]".
                if (absoluteUrl.StartsWith("data:", StringComparison.InvariantCultureIgnoreCase))
                {
                    var preview = 40;
                    if (absoluteUrl.Length > preview)
                    {
                        absoluteUrl = absoluteUrl.Substring(0, preview) + " [...]";
                    }
                }
            }
            view.DisplayContentUrl(absoluteUrl);

            view.DisplayContentText(textContent);
            view.DisplayImageSize(imageSize);
            view.DisplayImageWeight(imageWeight);
            view.DisplayContentImage(bytes);

            needsToBeLoaded = false;
        }

        public string GetFormattedImageSizePixel(int width, int height)
        {
            return string.Format(CultureInfo.CurrentCulture, "{0} x {1} px", width, height);
        }

        /// <summary>
        /// The robots.txt path check comes first, so a robots.txt served with an XML content type
        /// still gets robots.txt highlighting; anything that matches neither check uses "myHTML".
        /// </summary>
        static string GetSyntaxName(CrawledPage page)
        {
            if (page.Path.EndsWith("robots.txt", StringComparison.InvariantCultureIgnoreCase))
            {
                return "robots.txt";
            }

            if (HttpFetcher.IsContentTypeXml(page.ContentType))
            {
                return "XML";
            }

            return "myHTML";
        }

        /// <summary>
        /// Closes and disposes the view only when TheApp.Instance.Eto is true; the view is then
        /// null, so View returns null.
        /// </summary>
        public void CloseForm()
        {
            if (!TheApp.Instance.Eto)
                return;

            view.CloseForm();
            view.DisposeForm();
            view = null;
        }

        public void OnFormClosed()
        {
        }

        public IView View
        {
            get { return view; }
        }
    }
}
