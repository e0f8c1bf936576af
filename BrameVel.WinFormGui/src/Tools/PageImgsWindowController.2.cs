/*
 * Acts as the controller for a window that lists the images found on one page. SetContent stores a
 * new PageHolder and marks the content as stale. LoadContent then binds the page's image list to
 * the view, either at once if the tool is visible or later when it is called again. Row actions
 * take the row selected in the view and raise events so other parts of the program can jump to the
 * code, the DOM, a URL or a robots.txt rule. Robots.txt checks look up a parsed robots object per
 * host in BotsDic, and results are cached per absolute URL in botResDic.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrameVel.Spider.PageAnalysis;
using BrameVel.Spider;
using BrameVel.Spider.Descriptors;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Initialization;
using BrameVel.WinFormGui.Forms;
using BrameVel.BL.Descriptors;
using BrameVel.WinFormGui.OMWrappers;
using BrameVel.BL.Filters;
using BrameVel.BL;
using BrameVel.Spider.RobotsTxt;
using BrameVel.Core.Services.Descriptors;
using BrameVel.WinFormGui.Stuff;
using BrameVel.WinFormGui.Helpers.DecisionStuff;
using BrameVel.WinFormGui.UserControlsAndToolPanels.PropsPagesControls;
using BrameVel.WinFormGui.MainWindowsAndDialogs;
using BrameVel.WinFormGui.Export.ToExcel;
using BrameVel.WinFormGui.ErrorHandling;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.Spider.Stuff;
using BrameVel.BL.RobotsTxtStuff;
using BrameVel.WinFormGui.Services;


namespace BrameVel.WinFormGui.Tools {
	public class PageImgsWindowController : Forms.IController, ICloseController {


		/// <summary>
		/// Gives the view a back-reference so its UI events can call into this controller.
		/// </summary>
		public PageImgsWindowController(IPageImgsWindowView view){
			this.view = view;
			view.Controller = this;
		}



		private IPageImgsWindowView view;
		private PageHolder pageHolder;


		public Dictionary<string, IRobotsTxt> BotsDic { get; set; }

		public void SetContent(PageHolder pageHolder) {

			// Nothing changes when both holders are null or both refer to the same Page, compared
			// with ==, so reselecting the same page does not rebind.
			if(pageHolder == null && this.pageHolder == null || pageHolder != null && this.pageHolder != null && pageHolder.Page == this.pageHolder.Page) {
				return;
			}

			this.pageHolder = pageHolder;

			// A disposed view still gets the new holder stored, but no reload is flagged.
			if(view.IsSomethingDisposed()){
				return;
			}

			// Loading is deferred; the flag lets LoadContent run later, once the tool is shown.
			needsToBeLoaded = true;

			if(view.IsToolVisible()){
				LoadContent();
			}

		}

		private List<ImgDescriptor> list;
		private bool needsToBeLoaded;

		public void LoadContent(){

			// Only the first call after a content change rebinds, so repeated calls are cheap.
			if(!needsToBeLoaded){
				return;
			}

			if(pageHolder != null){
				BaseDescriptor page = pageHolder.Page;
			}

			// A null holder, image set or image list binds an empty list, which clears the grid.
			List<ImgDescriptor> results = pageHolder != null && pageHolder.PageImages != null && pageHolder.PageImages.Imgs != null ? 
				pageHolder.PageImages.Imgs : new List<ImgDescriptor>();

			SetResults(results);

			needsToBeLoaded = false;

		}

		private void SetResults(List<ImgDescriptor> resultList) {
			list = resultList;
			BindFilteredList();
		}


		public string GetEmbeddedImageTruncatedText(ImgDescriptor link) {

			if(link == null || link.Src == null) {
				return String.Empty;
			}

			// Example: a 50-character Src returns its first 40 characters plus " [...]", 46 in
			// all; a 40-character Src is returned unchanged.
			int maxLength = 40;
			if(link.Src.Length <= maxLength) {
				return link.Src;
			}
			return link.Src.Substring(0, maxLength) + " [...]";
		}


		private IRobotsTxt GetCachedRobotsTxt(string authority) {

			IRobotsTxt bot;
			// On a miss TryGetValue leaves bot null, which callers treat as "no robots rules for
			// this host".
			BotsDic.TryGetValue(authority, out bot);
			return bot;

		}

		public void BindFilteredList() {
			var list = this.list;
			view.SortableBind(list);
		}



		public void BrowseUrl(IntPtr handle) {

			// GetCurrentRowItem returns null while no page is loaded, so nothing is opened then.
			var link = GetCurrentRowItem();
			if (link == null) {
				return;
			}

			if (link.Url == null) {
				return;
			}

			var url = link.Url;
			Helpers.BrowserLauncher.Start(url.ToString(), handle);

		}

		public void DoShowInCode() {

			var item = GetCurrentRowItem();
			if (item == null) {
				return;
			}

			CodeCoord cc = CodeCoord.GetCodeCoord(item);
			OnShowInCode(new ItemEventArgs<CodeCoord>(cc));

		}

		public void DoShowInDom() {

			var item = GetCurrentRowItem();
			if (item == null) {
				return;
			}

			CodeCoord cc = CodeCoord.GetCodeCoord(item);
			OnShowInDom(new ItemEventArgs<CodeCoord>(cc));

		}

		public ImgDescriptor GetCurrentRowItem() {

			if (pageHolder == null || pageHolder.Page == null) {
				return null;
			}

			var link = view.GetCurrentRowItemInView();
			if(link == null) {
				return null;
			}

			return link;

		}



		public void DoShowBlockingRobotsTxt() {

			var link = view.GetCurrentRowItemInView();
			if (link == null) {
				return;
			}

			// First raises GoToUrl with the robots.txt URI of the link's host, then separately
			// looks up the blocking rule to show.
			Helpers.GridToolsHelper.FireGoToPropertyEvent(link, x => GetBlockingRobotsTxtUri(x), OnGoToUrl);


			bool allowed;
			var pathDirItem = GetBlockingPathDirectiveItem(BotsDic, link, out allowed);
			if(pathDirItem != null) {
				OnShowInRobotsTxt(new ItemEventArgs<PathDirectiveItem>(pathDirItem));
			}
	
		}


		/// <summary>
		/// The first call for an absolute URL computes and stores the result; later calls with the
		/// same URL, compared ordinally, return the stored one without consulting BotsDic again.
		/// </summary>
		private RobotsTxtBlockResult GetBlockingPathDirectiveItem(Dictionary<string, IRobotsTxt> dictionary, ImgDescriptor link) {

			var url = link.AbsoluteUrl;
			if (url == null) {
				return null;
			}

			RobotsTxtBlockResult res;
			if (!botResDic.TryGetValue(url, out res)) {

				bool allowed;
				var pathDirItem = GetBlockingPathDirectiveItem(BotsDic, link, out allowed);

				res = new RobotsTxtBlockResult() {
					AbsoluteUrl = link.AbsoluteUrl,
					Allowed = allowed,
					BlockingDirective = pathDirItem
				};

				botResDic[url] = res;

			}

			return res;
		}

		private Dictionary<string, RobotsTxtBlockResult> botResDic = new Dictionary<string, RobotsTxtBlockResult>(StringComparer.Ordinal);


		private PathDirectiveItem GetBlockingPathDirectiveItem(Dictionary<string, IRobotsTxt> dictionary, ImgDescriptor link, out bool allowed) {

			// Defaults to allowed, so external, embedded and URL-less links, and hosts with no
			// robots entry, count as allowed with no directive.
			allowed = true;

			if (!link.Internal) {
				return null;
			}

			if (link.Embedded) {
				return null;
			}


			if (link.Url == null) {
				return null;
			}

			var authority = link.Url.GetLeftPart(System.UriPartial.Authority);

			
			var bot = GetCachedRobotsTxt(authority);
			if (bot == null) {
				return null;
			}


			PathDirectiveItem pathDirItem = null;
			// The directive set through the out parameter is returned so callers can show which
			// rule decided the result.
			allowed = bot.IsUrlAllowed(link.Url, out pathDirItem, null);

			return pathDirItem;
		}

		private Uri GetBlockingRobotsTxtUri(ImgDescriptor linkDescriptor) {
			return new Uri(linkDescriptor.Url.GetLeftPart(System.UriPartial.Authority) + "/robots.txt");
		}

		public RobotsTxtBlockResult GetBlockingPathDirectiveItem(ImgDescriptor link) {
			var pair = GetBlockingPathDirectiveItem(BotsDic, link);
			return pair;
		}



		public event EventHandler<ItemEventArgs<Uri>> GoToUrl;
		protected virtual void OnGoToUrl(ItemEventArgs<Uri> e) {
			// Copying to a local means a handler removed between the check and the call cannot
			// cause a null invocation.
			EventHandler<ItemEventArgs<Uri>> handler = GoToUrl;
			if(handler != null) {
				handler(this, e);
			}
		}

		public event EventHandler<ItemEventArgs<CodeCoord>> ShowInCode;
		protected virtual void OnShowInCode(ItemEventArgs<CodeCoord> e) {
			EventHandler<ItemEventArgs<CodeCoord>> handler = ShowInCode;
			if(handler != null) {
				handler(this, e);
			}
		}

		public event EventHandler<ItemEventArgs<CodeCoord>> ShowInDom;
		protected virtual void OnShowInDom(ItemEventArgs<CodeCoord> e) {
			EventHandler<ItemEventArgs<CodeCoord>> handler = ShowInDom;
			if(handler != null) {
				handler(this, e);
			}
		}

		public event EventHandler<ItemEventArgs<PathDirectiveItem>> ShowInRobotsTxt;
		protected virtual void OnShowInRobotsTxt(ItemEventArgs<PathDirectiveItem> e) {
			EventHandler<ItemEventArgs<PathDirectiveItem>> handler = ShowInRobotsTxt;
			if(handler != null) {
				handler(this, e);
			}
		}

		public bool ShouldAddShowBlockingRobotsTxtMenuItem(ImgDescriptor link) {

			bool allowed;
			var pathDirItem = GetBlockingPathDirectiveItem(BotsDic, link, out allowed);
			// The menu item appears only when the URL is blocked and a directive names the rule.
			return !allowed && pathDirItem != null;
		}


		public void CloseForm() {

			// Unless the Eto flag is set, this returns without closing anything and the view is
			// kept.
			if (!TheApp.Instance.Eto) {
				return;
			}

			view.CloseForm();
			view.DisposeForm();
			view = null;
		}

		public void OnFormClosed() {
		}

		public IView View {
			// The view must also implement IView, or the cast throws InvalidCastException.
			get { return (IView)view; }
		}

	}
}
