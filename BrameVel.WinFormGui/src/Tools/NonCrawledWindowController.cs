/*
 * Keeps a grid of pages that were not crawled and answers the view's requests about them. The
 * constructor binds one list to the view. AddItems appends to that list and reports the running
 * total, and the Do methods read the selected row and raise events for the host to handle.
 * Robots.txt checks go through GetBlockingPathDirectiveItem, which caches one result per full page
 * URL. BotsDic must be set before a page blocked by robots.txt is looked up. CloseForm detaches
 * the view, and after that AddItems ignores new pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Tools
{
	public class NonCrawledWindowController : IController, GuiInterfaces.ICloseController {
		INonCrawledWindowView view;
		List<CrawledPage> list;

		/// <summary>
		/// The list is bound to the view once here, so AddItems appends to the same instance the
		/// view already shows.
		/// </summary>
		public NonCrawledWindowController(INonCrawledWindowView view){
			this.view = view;
			this.view.Controller = this;
			
			list = new List<CrawledPage>();
			this.view.SortableBind(list);
		}

		public Dictionary<string, Spider.IRobotsTxt> BotsDic { get; set; }

		/// <summary>
		/// Keyed by full page URL with ordinal comparison, so URLs that differ only in letter case
		/// get separate entries. Entries are never removed.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, BL.RobotsTxtStuff.RobotsTxtBlockResult> botResDic = new Dictionary<string, BL.RobotsTxtStuff.RobotsTxtBlockResult>(StringComparer.Ordinal);

		public string GetStatusCodeTextFullEx(System.Net.HttpStatusCode statusCode){
			return StatusCodeGuiHelper.GetStatusCodeTextFullEx(statusCode);
		}

		public System.Drawing.Bitmap GetPageStatusCodeBitmap(CrawledPage page) {
			return StatusCodeGuiHelper.GetBitmap(page);
		}

		public string GetPageCrawlStatus(CrawledPage page) {
			return page.CrawlStatus;
		}

		/// <summary>
		/// Returns at once when the view is null after CloseForm, so those pages are dropped and
		/// not kept in the list either.
		/// </summary>
		public void AddItems(List<CrawledPage> pages) {
			if (view == null)
				return;

			list.AddRange(pages);
			// This is the total of every page added so far, not the batch size: batches of 3 and
			// then 2 display 3 and then 5.
			int totCount = list.Count();
			foreach (CrawledPage item in pages){
				view.AddItem(item);
			}
			view.DisplayTotItemsFound(totCount);
		}


		//Gridview/BindingManager events
		public void DoSelectPage(){
			CrawledPage page = view.GetSelectedPage();
			if (page == null)
				return;
			OnNonCrawledPageSelected(new CrawledPageEventArgs(page, null));
		}

		public void GoToReferrerUrl() {
			CrawledPage page = view.GetSelectedPage();
			GridToolsHelper.FireGoToPropertyEvent<CrawledPage>(page, x => x.GetPageReferrerFullUri(), OnGoToUrl);
		}

		
		public void DoFindReferrerLink(){
			CrawledPage page = view.GetSelectedPage();
			if (page == null)
				return;
			OnFindReferrerLink(new Spider.ItemEventArgs<CrawledPage>(page));
		}
		
		public void DoShowBlockingRobotsTxt(){
			CrawledPage page = view.GetSelectedPage();
			if (page == null)
				return;

			// The robots.txt URL is raised before the directive lookup, so it opens even when no
			// blocking directive is found.
			GridToolsHelper.FireGoToPropertyEvent<CrawledPage>(page, x => GetBlockingRobotsTxtUri(x), OnGoToUrl);

			BL.RobotsTxtStuff.RobotsTxtBlockResult blockRes = GetBlockingPathDirectiveItem(page);
			Spider.RobotsTxt.PathDirectiveItem item = blockRes?.BlockingDirective;
			if (item != null)
				OnShowInRobotsTxt(new Spider.ItemEventArgs<Spider.RobotsTxt.PathDirectiveItem>(item));
		}

		private Uri GetBlockingRobotsTxtUri(CrawledPage page) {
			return new Uri(page.UriLeftPart + "/robots.txt");
		}


		public BL.RobotsTxtStuff.RobotsTxtBlockResult GetBlockingPathDirectiveItem(CrawledPage page){
			string absoluteUrl = page.GetPageFullUri().ToString();
			string key = absoluteUrl;
			if (key == null)
				return null;

			// Each URL is computed once. Results that are allowed or have no directive are cached
			// too, so a later change to BotsDic does not alter an answer already stored.
			if (!botResDic.TryGetValue(key, out BL.RobotsTxtStuff.RobotsTxtBlockResult res)){
				Spider.RobotsTxt.PathDirectiveItem blockingDirective = GetBlockingPathDirectiveItem(BotsDic, page, out bool allowed);
				res = new BL.RobotsTxtStuff.RobotsTxtBlockResult {
					AbsoluteUrl = absoluteUrl,
					Allowed = allowed,
					BlockingDirective = blockingDirective
				};
				botResDic[key] = res;
			}
			return res;
		}

		private static Spider.RobotsTxt.PathDirectiveItem GetBlockingPathDirectiveItem(System.Collections.Generic.Dictionary<string, Spider.IRobotsTxt> botsDic, CrawledPage page, out bool allowed){
			// Allowed stays true and no directive is returned for pages not marked
			// BlockedByRobotsTxt, or whose host has no entry.
			allowed = true;
			if (page.EunumCrawlStatus != Spider.NonExploredReason.BlockedByRobotsTxt)
				return null;
			
			string baseUrl = page.UriLeftPart;
			// Hosts are matched by the page's UriLeftPart against the keys of BotsDic, so BotsDic
			// must be assigned before a blocked page is looked up.
			botsDic.TryGetValue(baseUrl, out Spider.IRobotsTxt bot);
			if (bot == null)
				return null;

			Spider.RobotsTxt.PathDirectiveItem item = null;
			// The matching directive comes back through the out parameter and is returned as the
			// result.
			allowed = bot.IsUrlAllowed(page.GetPageFullUri(), out item, null);
			return item;
		}



		//Events
		public event EventHandler<CrawledPageEventArgs> NonCrawledPageSelected;
		protected void OnNonCrawledPageSelected(CrawledPageEventArgs e){
			// The delegate is copied to a local first, so a handler removed between the check and
			// the call cannot cause a null call.
			EventHandler<CrawledPageEventArgs> handler = NonCrawledPageSelected;
			if (handler != null)
				handler(this, e);
		}

		public event EventHandler<Spider.ItemEventArgs<Uri>> GoToUrl;
		protected virtual void OnGoToUrl(Spider.ItemEventArgs<Uri> e){
			EventHandler<Spider.ItemEventArgs<Uri>> handler = GoToUrl;
			if (handler != null)
				handler(this, e);
		}

		public event EventHandler<Spider.ItemEventArgs<CrawledPage>> FindReferrerLink;
		protected virtual void OnFindReferrerLink(Spider.ItemEventArgs<CrawledPage> e){
			EventHandler<Spider.ItemEventArgs<CrawledPage>> handler = FindReferrerLink;
			if (handler != null)
				handler(this, e);
		}

		public event EventHandler<Spider.ItemEventArgs<Spider.RobotsTxt.PathDirectiveItem>> ShowInRobotsTxt;
		protected virtual void OnShowInRobotsTxt(Spider.ItemEventArgs<Spider.RobotsTxt.PathDirectiveItem> e){
			EventHandler<Spider.ItemEventArgs<Spider.RobotsTxt.PathDirectiveItem>> handler = ShowInRobotsTxt;
			if (handler != null)
				handler(this, e);
		}




		//Views
		#region close form
		public void CloseForm() {
			// Without the Eto flag the view is left open and stays attached.
			if (!TheApp.Instance.Eto)
				return;
			((GuiInterfaces.ICloseView)view).CloseForm();
			((GuiInterfaces.ICloseView)view).DisposeForm();
			// After this, AddItems does nothing and View returns null.
			view = null;
		}
		public void OnFormClosed(){
		}
		#endregion
		public IView View {
			get {
				return view;
			}
		}



		//Helper events
		internal void RaiseVSSHelpEvent_ItemsFound() {
			// Raises the named help event through the application instance.
			TheApp.Instance.RaiseVSSHelpEvent("NonCrawled_ItemsFound");
		}
	}
}
