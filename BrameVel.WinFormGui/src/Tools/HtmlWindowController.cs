/*
 * Drives a viewer that shows a crawled page's source text with syntax highlighting, or an image
 * preview for image pages. It uses the same deferred loading as the other tool panels: SetContent
 * stores the page and marks it stale, and LoadContent runs when the tool is visible. LoadContent
 * chooses a highlighting syntax and takes the text from the holder. For image pages that were
 * fully fetched with an OK-like status, it also gathers the raw bytes, pixel size, weight text and
 * format name. It then pushes every field to the view in one pass, where nulls clear the old
 * values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Aga.Controls.Tree;
using BrameVel.BL.Filters;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Tools;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.BL.Images;
using BrameVel.BL.Helpers;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider;
using System.Web;
using BrameVel.Spider.Helper;
using System.Globalization;
using BrameVel.WinFormGui.Forms;

namespace BrameVel.WinFormGui.Tools
{
	public class HtmlWindowController : IController, ICloseController
	{
		private IHtmlWindowView view;

		public HtmlWindowController(IHtmlWindowView view)
		{
			this.view = view;
			view.Controller = this;
		}

        private PageHolder pageHolder;

        private bool needsToBeLoaded;

        /// <summary>
        /// Shown as the size when the page lacks either the width or the height.
        /// </summary>
        public const string UnknownSize = "?";

        /// <summary>
        /// Lets the view check whether a reload is pending before showing itself.
        /// </summary>
        public bool NeedsToBeLoaded()
        {
            return needsToBeLoaded;
        }

        public void SetContent(PageHolder pageHolder)
        {
            // Nothing happens when both holders are null or both refer to the same Page object.
            if ((pageHolder == null) && (this.pageHolder == null))
                return;
            if ((pageHolder != null) && (this.pageHolder != null) && pageHolder.Page == this.pageHolder.Page)
                return;

            this.pageHolder = pageHolder;

            if (view.IsSomethingDisposed())
                return;

            needsToBeLoaded = true;

            if (view.IsToolVisible())
                LoadContent();
        }

        public void LoadContent()
        {
            if (!needsToBeLoaded)
                return;

            string text = null;
            string url = null;
            byte[] bytes = null;
            string imageSize = null;
            string imageWeight = null;
            ImageType imageType = default(ImageType);
            string imageFormat = null;

            if (pageHolder?.Page != null)
            {
                var page = pageHolder.Page;

                url = page.Url;

                // robots.txt paths, XML content types and everything else each get their own
                // highlighting syntax.
                var syntax = GetSyntaxName(page);
                
                view.SetHighlighting(syntax);


				text = pageHolder.Html;

                // Zero-byte, truncated or non-OK image responses leave bytes, size, weight and
                // format null, so the view shows no picture or details.
                if (page.Bytes != 0
                    && !page.Truncated
                    && page.PageType == EnumPageType.Image
                    && HttpFetcher.IsOKLikeResponse(page.StatusCode))
                {
                    bytes = pageHolder.BytesContent;

                    imageSize = page.Width.HasValue && page.Height.HasValue
                        ? GetFormattedImageSizePixel(page.Width.Value, page.Height.Value)
                        : UnknownSize;

                    imageWeight = ValidationPanelController.GetPageSizeText(false, page);

					imageType = ImageTypeHelper.GetImageFormatFromContentType(page.ContentType);
                    if (imageType != ImageType.Unknown)
                    {
                        imageFormat = ImageTypeHelper.GetFormatName(imageType);
                    }
                }
            }

            // The image panel depends only on the page type, so a failed image fetch still
            // switches to it, showing empty fields.
            var isImageTabVisible = pageHolder?.Page != null && pageHolder.Page.PageType == EnumPageType.Image;
			view.SwitchPanels(isImageTabVisible);

            if (isImageTabVisible)
            {
                // For data URI pages the URL is the whole URI. For example, a 5000-character URI
                // is shown as its first 40 characters followed by " [...]".
                var dataUri = new DataUri(url);
                if (dataUri.IsValid)
                {
                    // let's trim it for GUI
                    int maxCharsInList = 40;
                    if (url.Length > maxCharsInList)
                    {
                        url = url.Substring(0, maxCharsInList) + " [...]";
                    }

					// The data URI's own content type replaces imageType unconditionally, while
					// imageFormat changes only when that type is known.
					imageType = ImageTypeHelper.GetImageFormatFromContentType(dataUri.ContentType);
					if (imageType != ImageType.Unknown)
					{
						imageFormat = ImageTypeHelper.GetFormatName(imageType);
					}
				}

            }

            // These calls also run when there is no page, so the view is cleared of the previous
            // page's content.
            view.DisplayContentUrl(url);

            view.DisplayContentText(text);

            view.DisplayImageSize(imageSize);
            view.DisplayImageWeight(imageWeight);
            view.DisplayImageFormat(imageFormat);
            view.DisplayContentImage(bytes, imageType);

            needsToBeLoaded = false;
        }

		public string GetFormattedImageSizePixel(int width, int height)
		{
			// For example, 800 and 600 give "800 x 600 px" in the current culture.
			return string.Format(CultureInfo.CurrentCulture, "{0} x {1} px", width, height);
		}

		private static string GetSyntaxName(CrawledPage page)
		{
			// The path check comes first and ignores case, so a robots.txt served with an XML
			// content type still gets the robots.txt syntax.
			if (page.Path.EndsWith("robots.txt", StringComparison.InvariantCultureIgnoreCase))
				return "robots.txt";
			else if (HttpFetcher.IsContentTypeXml(page.ContentType))
				return "Lexers-XML";
			else
				return "myHTML";
		}

		#region IController Members

		public void CloseForm()
		{
			// Closing and disposing happen only when TheApp.Instance.Eto is true; otherwise the
			// call does nothing.
			if(TheApp.Instance.Eto)
			{
				view.CloseForm();
				view.DisposeForm();
				view = null;
			}
		}

		public void OnFormClosed()
		{
			
		}

		public IView View
		{
			get { return view; }
		}
		#endregion 

		#region VSSHelp

		/// <summary>
		/// Each helper raises a help topic identified by a fixed string key.
		/// </summary>
		internal void RaiseVSSHelpEvent_PageUrl()
		{
			TheApp.Instance.RaiseVSSHelpEvent("Html_PageUrl");
		}

		internal void RaiseVSSHelpEvent_TextViewer()
		{
			TheApp.Instance.RaiseVSSHelpEvent("Html_TextViewer");
		}

		internal void RaiseVSSHelpEvent_SearchPanel()
		{
			TheApp.Instance.RaiseVSSHelpEvent("Html_SearchPanel");
		}

		internal void RaiseVSSHelpEvent_ImageViewer()
		{
			TheApp.Instance.RaiseVSSHelpEvent("Html_ImageViewer");
		}

		internal void RaiseVSSHelpEvent_ImgWeight()
		{
			TheApp.Instance.RaiseVSSHelpEvent("Html_ImgWeight");
		}

		internal void RaiseVSSHelpEvent_ImgSize()
		{
			TheApp.Instance.RaiseVSSHelpEvent("Html_ImgSize");
		}

		internal void RaiseVSSHelpEvent_ImgFormat()
		{
			TheApp.Instance.RaiseVSSHelpEvent("Html_ImgFormat");
		}

		internal void RaiseVSSHelpEvent_ImgScale()
		{
			TheApp.Instance.RaiseVSSHelpEvent("Html_ImgScale");
		}

		internal void RaiseVSSHelpEvent_ImgActual()
		{
			TheApp.Instance.RaiseVSSHelpEvent("Html_ImgActual");
		}
		#endregion
	}
}
