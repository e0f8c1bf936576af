/*
 * Decides whether a crawled page's preview is shown and feeds its title, meta description and a
 * readable address to the view. It registers itself as the view's controller and can open the
 * page's full address in a browser.
 */
using System;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Controls {
	public class SerpItemController : IController {
		private ISerpItemView view;
		private CrawledPage page;

		public SerpItemController(ISerpItemView view) {
			this.view = view;
			view.Controller = this;
		}

		/// <summary>
		/// The field starts null, so a first call with null returns at once without touching the
		/// view, and the same page reference never refreshes it.
		/// </summary>
		public void SetContent(CrawledPage page) {
			if(page == this.page)
				return;
			this.page = page;
			view.SetVisible(page != null);

			if(page != null) {

				// The preview stays visible only for a 2xx status, an HTML content type, Index
				// exactly true and a Category or Content page type; any failed check hides it, so
				// status 301 or 404 hides it.
				int statusCode = (int)page.StatusCode;
				if(statusCode < 200 || statusCode >= 300) {
					view.SetVisible(false);
				} else if(!HttpFetcher.IsContentTypeHtml(page.ContentType)) {
					view.SetVisible(false);
				} else if(page.Index != true) {
					view.SetVisible(false);
				} else if(page.PageType != Spider.DB.Entities.EnumPageType.Category && page.PageType != Spider.DB.Entities.EnumPageType.Content) {
					view.SetVisible(false);
				} else {
					view.SetVisible(true);
				}
			}

			string title = page == null ? string.Empty : page.Title;
			string metaDescription = page == null ? string.Empty : page.MetaDescription;
			string pageUrl = GetPagePath(page);
			// Decoding turns escapes back into readable characters, so %20 in the path shows as a
			// space.
			pageUrl = System.Web.HttpUtility.UrlDecode(pageUrl);
			view.SetContent(title, metaDescription, pageUrl);
		}

		static string GetPagePath(CrawledPage page) {
			if(page == null)
				return string.Empty;
			Uri pageUri = page.GetPageFullUri();
			if(pageUri == null)
				return string.Empty;
			string pageUrl = pageUri.ToString(); //Not OriginalString because we need properly escaped Uri here
			// Only a plain http prefix is dropped, ignoring case; https addresses keep their
			// scheme.
			string prefix = "http://";
			if(pageUrl.StartsWith(prefix, StringComparison.InvariantCultureIgnoreCase))
				pageUrl = pageUrl.Substring(prefix.Length);
			return pageUrl;
		}

		/// <summary>
		/// Does nothing when no page is set or the page has no full URI.
		/// </summary>
		public void LinkClicked(IntPtr handle) {
			if (page == null) return;
			Uri pageUri = page.GetPageFullUri();
			if (pageUri == null) return;
			BrowserLauncher.Start(pageUri.ToString(), handle);
		}

		#region IController Members
		public IView View {
			get { return view; }
		}
		#endregion
	}
}
