/*
 * Shows the links of one crawled page in a tool window, filtered by whether each link is internal
 * or external, and turns grid actions into events or application commands. SetContent records the
 * page and loads it only when the tool is visible; otherwise LoadContent runs later, guarded by
 * the needsToBeLoaded flag. Robots.txt checks for internal links look up the parsed file for the
 * link's authority in BotsDic and cache the verdict per absolute URL in botResDic, which is
 * cleared on each load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrameVel.BL.Filters;
using BrameVel.BL.Links;
using BrameVel.BL.RobotsTxtStuff;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Links;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Tools
{
	public class PageLinksWindowController : IController, ICloseController
	{
		private IPageLinksWindow view;
		private PageHolder pageHolder;
		private List<LinkDescriptor> list;
		/// <summary>
		/// Set when a different page arrives and cleared after loading, so repeated LoadContent
		/// calls for the same page do nothing.
		/// </summary>
		private bool needsToBeLoaded;
		/// <summary>
		/// Caches robots.txt verdicts by absolute URL with ordinal, case-sensitive keys.
		/// </summary>
		private readonly Dictionary<string, RobotsTxtBlockResult> botResDic = new Dictionary<string, RobotsTxtBlockResult>(StringComparer.Ordinal);

		public PageLinksWindowController(IPageLinksWindow view)
		{
			this.view = view;
			view.Controller = this;
		}

		/// <summary>
		/// Parsed robots.txt files keyed by authority (scheme, host and port), matching the keys
		/// that GetBlockingPathDirectiveItem builds with GetLeftPart.
		/// </summary>
		public Dictionary<string, IRobotsTxt> BotsDic { get; set; }

		public void SetContent(PageHolder pageHolder)
		{
			// Skips the work when the page is unchanged, including null replacing null.
			if ((pageHolder == null && this.pageHolder == null)
			|| (pageHolder != null && this.pageHolder != null && pageHolder.Page == this.pageHolder.Page))
				return;
			this.pageHolder = pageHolder;
			// The page is stored first, so a window whose controls are already disposed still
			// keeps the current page.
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
			CrawledPage page = pageHolder?.Page;
			// A null holder gives an empty list, so the view is cleared and the counts show zero.
			List<LinkDescriptor> list = pageHolder != null ? pageHolder.PageLinksOtherMedia : new List<LinkDescriptor>();
			// Verdicts belong to the previous page's links, so they are dropped before the new
			// list is bound.
			botResDic.Clear();
			string url = page?.Url;
			view.DisplayPageURL(url);
			SetResults(list);
			needsToBeLoaded = false;
		}

		private void SetResults(List<LinkDescriptor> resultList)
		{
			int totItems = resultList?.Count ?? 0;
			int countInternals = 0, countExternals = 0;
			if (resultList != null && resultList.Count > 0)
			{
				countInternals = resultList.Count(x => x.Internal);
				// Every link that is not internal counts as external; for example 10 links with 7
				// internal give 3 external.
				countExternals = resultList.Count - countInternals;
			}
			list = resultList;
			BindFilteredList();
			view.DisplayTotItemsCount(totItems);
			view.DisplayCountInternals(countInternals);
			view.DisplayCountExternals(countExternals);
		}

		private IRobotsTxt GetCachedRobotsTxt(string authority)
		{
			BotsDic.TryGetValue(authority, out IRobotsTxt result);
			return result;
		}

		/// <summary>
		/// Called again when the filter buttons change, so it always starts from the unfiltered
		/// list.
		/// </summary>
		public void BindFilteredList()
		{
			bool filterInternal = view.IsButtonSelectedInternal();
			bool filterExternal = view.IsButtonSelectedExternal();
			List<LinkDescriptor> filteredList;
			// With both buttons on, the stored list is bound as is, which may be null; with both
			// off, the result is an empty list.
			if (filterInternal && filterExternal)
				filteredList = list;
			else
			{
				filteredList = new List<LinkDescriptor>();
				if (list != null)
					foreach (LinkDescriptor li in list)
					{
						bool isInternal = li.Internal;
						if (filterInternal && isInternal)
							filteredList.Add(li);
						else if (filterExternal && !isInternal)
							filteredList.Add(li);
					}
			}
			view.SortableBind(filteredList);
		}

		public void DoGoToUrl()
		{
			LinkDescriptor li = view.GetCurrentRowItem();
			GridToolsHelper.FireGoToPropertyEvent(li, x => x.Url, OnGoToUrl);
		}

		/// <summary>
		/// Opens the selected link in the browser, using the window handle passed to the launcher.
		/// </summary>
		public void BrowseUrl(IntPtr handle)
		{
			if (pageHolder == null || pageHolder.Page == null)
				return;
			LinkDescriptor li = view.GetCurrentRowItem();
			if (li == null)
				return;
			Uri url = li.Url;
			BrowserLauncher.Start(url.ToString(), handle);
		}

		public void DoShowInCode()
		{
			if (pageHolder == null || pageHolder.Page == null)
				return;
			LinkDescriptor li = view.GetCurrentRowItem();
			if (li == null)
				return;
			// The code coordinate comes from the link itself, so the code and DOM views can locate
			// where the link appears in the page source.
			CodeCoord coord = CodeCoord.GetCodeCoord(li);
			OnShowInCode(new ItemEventArgs<CodeCoord>(coord));
		}

		public void DoShowInDom()
		{
			if (pageHolder == null || pageHolder.Page == null)
				return;
			LinkDescriptor li = view.GetCurrentRowItem();
			if (li == null)
				return;
			CodeCoord coord = CodeCoord.GetCodeCoord(li);
			OnShowInDom(new ItemEventArgs<CodeCoord>(coord));
		}

		public void DoShowBlockingRobotsTxt()
		{
			LinkDescriptor link = view.GetCurrentRowItem();
			if (link == null)
				return;
			// First asks to navigate to the robots.txt address of the link's authority, then
			// separately raises ShowInRobotsTxt when a blocking directive is found.
			GridToolsHelper.FireGoToPropertyEvent(link, x => GetBlockingRobotsTxtUri(x), OnGoToUrl);
			BrameVel.Spider.RobotsTxt.PathDirectiveItem bpdi = GetBlockingPathDirectiveItem(BotsDic, link, out bool res);
			if (bpdi == null)
				return;
			OnShowInRobotsTxt(new ItemEventArgs<BrameVel.Spider.RobotsTxt.PathDirectiveItem>(bpdi));
		}

		private RobotsTxtBlockResult GetBlockingPathDirectiveItem(Dictionary<string, IRobotsTxt> dictionary, LinkDescriptor link)
		{
			string udir = link.AbsoluteUrl;
			if (udir == null)
				return null;
			// Cache hit returns the stored verdict without consulting the robots.txt again.
			if (botResDic.TryGetValue(udir, out RobotsTxtBlockResult res))
				return res;
			BrameVel.Spider.RobotsTxt.PathDirectiveItem bpdi = GetBlockingPathDirectiveItem(BotsDic, link, out bool allowed);
			res = new RobotsTxtBlockResult { AbsoluteUrl = link.AbsoluteUrl, Allowed = allowed, BlockingDirective = bpdi };
			botResDic[udir] = res;
			return res;
		}

		private BrameVel.Spider.RobotsTxt.PathDirectiveItem GetBlockingPathDirectiveItem(Dictionary<string, IRobotsTxt> dictionary, LinkDescriptor link, out bool allowed)
		{
			allowed = true;
			// External links are never checked and count as allowed.
			if (!link.Internal)
				return null;
			// GetLeftPart keeps only the scheme, host and any non-default port, so all links on
			// one site share one robots.txt entry.
			string auth = link.Url.GetLeftPart(UriPartial.Authority);
			IRobotsTxt robItem = GetCachedRobotsTxt(auth);
			if (robItem == null)
				return null;
			BrameVel.Spider.RobotsTxt.PathDirectiveItem bpdi=null;
			// The out argument receives the matching directive, which can be set even when the URL
			// is allowed.
			allowed = robItem.IsUrlAllowed(link.Url, out bpdi, null);
			return bpdi;
		}

		private Uri GetBlockingRobotsTxtUri(LinkDescriptor linkDescriptor)
		{
			return new Uri(linkDescriptor.Url.GetLeftPart(UriPartial.Authority) + @"/robots.txt");
		}

		/// <summary>
		/// The menu item is offered only when the URL is disallowed and a concrete directive caused
		/// it.
		/// </summary>
		public bool ShouldAddShowBlockingRobotsTxtMenuItem(LinkDescriptor link)
		{
			BrameVel.Spider.RobotsTxt.PathDirectiveItem bpdi = GetBlockingPathDirectiveItem(BotsDic, link, out bool allowed);
			return !allowed && bpdi != null;
		}

		/// <summary>
		/// Public entry point that goes through the per-URL cache; returns null when the link has
		/// no absolute URL.
		/// </summary>
		public RobotsTxtBlockResult GetBlockingPathDirectiveItem(LinkDescriptor link)
		{
			RobotsTxtBlockResult result = GetBlockingPathDirectiveItem(BotsDic, link);
			if (result == null)
				return null;
			return result;
		}

		public void FindPagesLinkingToURL()
		{
			if (pageHolder == null || pageHolder.Page == null)
				return;
			CrawlingSession session = pageHolder.Page.Session;
			if (session == null)
				return;
			// In-links cannot be inspected for a session that does not allow it yet, so the user
			// is told and nothing is loaded.
			if (!LinkDescriptor.InLinksCanBeEnabled(session))
			{
				string msgtxt = Strings.MessageBodyCannotInspectInlinkOfRunningSession;
				view.ShowMessageBox(msgtxt);
				return;
			}
			string url = pageHolder.Page.Url;
			// Builds a filter that selects pages linking to this page's URL and opens it as a
			// filtered site view of the same session.
			CustomFilter filterLate = LinksToUrl.GetFilterForInLinks(url);
			TheApp.Instance.Commands.Invoke(CommandType.LoadFilteredSiteView, session, null, StartProjectFormController.StartMode.LoadProject, null, null, null, -1, filterLate);
		}

		public void FindAllLinksToURL()
		{
			if (pageHolder == null || pageHolder.Page == null)
				return;
			CrawlingSession session = pageHolder.Page.Session;
			if (session == null)
				return;
			if (!LinkDescriptor.InLinksCanBeEnabled(session))
			{
				string msgtxt = Strings.MessageBodyCannotInspectInlinkOfRunningSession;
				view.ShowMessageBox(msgtxt);
				return;
			}
			// Uses the page's full URI as an exact match for the links inspection command.
			Uri uri = pageHolder.Page.GetPageFullUri();
			LinkFinderParams lfp = new LinkFinderParams { UrlToMatch = uri, MatchType = EnumMatchType.Match };
			CommandEventArgs ea = new CommandEventArgs(CommandType.LinksInspection, pageHolder.Page.Session) { LinkFinderOptions = lfp };
			TheApp.Instance.Commands.Invoke(ea);
		}

		public event EventHandler<ItemEventArgs<Uri>> GoToUrl;
		/// <summary>
		/// Copies the delegate before invoking so a concurrent unsubscribe cannot null it between
		/// check and call.
		/// </summary>
		protected virtual void OnGoToUrl(ItemEventArgs<Uri> e)
		{
			EventHandler<ItemEventArgs<Uri>> handler = GoToUrl;
			handler?.Invoke(this, e);
		}

		public event EventHandler<ItemEventArgs<CodeCoord>> ShowInCode;
		protected virtual void OnShowInCode(ItemEventArgs<CodeCoord> e)
		{
			EventHandler<ItemEventArgs<CodeCoord>> handler = ShowInCode;
			handler?.Invoke(this, e);
		}

		public event EventHandler<ItemEventArgs<CodeCoord>> ShowInDom;
		protected virtual void OnShowInDom(ItemEventArgs<CodeCoord> e)
		{
			EventHandler<ItemEventArgs<CodeCoord>> handler = ShowInDom;
			handler?.Invoke(this, e);
		}

		public event EventHandler<ItemEventArgs<BrameVel.Spider.RobotsTxt.PathDirectiveItem>> ShowInRobotsTxt;
		protected virtual void OnShowInRobotsTxt(ItemEventArgs<BrameVel.Spider.RobotsTxt.PathDirectiveItem> e)
		{
			EventHandler<ItemEventArgs<BrameVel.Spider.RobotsTxt.PathDirectiveItem>> handler = ShowInRobotsTxt;
			handler?.Invoke(this, e);
		}

		public void CloseForm()
		{
			// Closing happens only when the application's Eto flag is set; afterwards the view
			// reference is released, so later calls that use view would fail.
			if (!TheApp.Instance.Eto)
				return;
			view.CloseForm();
			view.DisposeForm();
			view = null;
		}

		public void OnFormClosed()
		{
		}

		public IView View => view;
	}
}
