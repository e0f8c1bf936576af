/*
 * Binds a crawled page's scripts and CSS blocks to the view, loading them lazily. SetContent
 * records the holder and marks it stale, and LoadContent binds only while that flag is set, so a
 * hidden tool waits until it is shown. Robots.txt checks pick a parsed robots.txt from BotsDic by
 * URL authority, so BotsDic must be assigned before any check runs. The Do* actions read the
 * view's current row and raise events carrying a code coordinate, a robots.txt URI or a matching
 * directive.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL.Filters;
using BrameVel.BL.RobotsTxtStuff;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using static BrameVel.Spider.RobotsTxt;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.BL.Descriptors;
using BrameVel.WinFormGui.GuiInterfaces;

namespace BrameVel.WinFormGui.Tools
{
	public class PageCssJsWindowController : IController, ICloseController
	{
		private IPageCssJsWindowView view;

		private PageHolder pageHolder;
		private List<ScriptDescriptor> scriptsList;
		private List<CssBlockDescriptor> stylesList;
		private bool needsToBeLoaded;
		/// <summary>
		/// Per-URL robots.txt results, keyed by absolute URL and filled lazily by the public
		/// GetBlockingPathDirectiveItem. Nothing in this class removes entries.
		/// </summary>
		private Dictionary<string, RobotsTxtBlockResult> botResDic = new Dictionary<string, RobotsTxtBlockResult>(StringComparer.Ordinal);

		public PageCssJsWindowController(IPageCssJsWindowView view)
		{
			this.view = view;
			view.Controller = this;
		}

		public Dictionary<string, IRobotsTxt> BotsDic
		{
			get;
			set;
		}

		public void SetContent(PageHolder pageHolder)
		{
			// Returns early when both holders are null, or when both are non-null and wrap the
			// same Page, so reselecting a page keeps the bound grids.
			if (pageHolder == null && this.pageHolder == null || pageHolder != null && this.pageHolder != null && pageHolder.Page == this.pageHolder.Page)
				return;

			this.pageHolder = pageHolder;

			needsToBeLoaded = true;
			// If the tool is hidden, needsToBeLoaded stays true and the binding waits for a later
			// LoadContent call.
			if (view.IsToolVisible())
				LoadContent();
		}

		public void LoadContent()
		{
			// After a load, repeated calls do nothing until SetContent marks new content.
			if (!needsToBeLoaded)
				return;

			var page = pageHolder?.Page;

			SetResults();

			needsToBeLoaded = false;
		}

		private void SetResults()
		{
			// A missing holder or list binds an empty list, so the view always gets a non-null
			// list and a null holder clears both grids.
			scriptsList = pageHolder != null && pageHolder.PageScripts != null && pageHolder.PageScripts.Scripts != null
				? pageHolder.PageScripts.Scripts
				: new List<ScriptDescriptor>();

			stylesList = pageHolder != null && pageHolder.PageStyles != null && pageHolder.PageStyles.CssBlocks != null
				? pageHolder.PageStyles.CssBlocks
				: new List<CssBlockDescriptor>();

			view.SortableBindScripts(scriptsList);
			view.SortableBindStyles(stylesList);
		}

		public bool IsBlockingScript(ScriptDescriptor script)
		{
			if (pageHolder.PageScripts == null || pageHolder.PageScripts.BlockingScripts == null) return false;

			return pageHolder.PageScripts.BlockingScripts.Contains(script);
		}

		public bool IsBlockingStyle(CssBlockDescriptor style)
		{
			if (pageHolder.PageStyles == null || pageHolder.PageStyles.BlockingStyles == null) return false;

			return pageHolder.PageStyles.BlockingStyles.Contains(style);
		}

		public bool HasPage()
		{
			if (pageHolder == null)
				return false;

			if (pageHolder.Page == null)
				return false;

			return true;
		}

		private IRobotsTxt GetCachedRobotsTxt(string authority)
		{
			// TryGetValue leaves cachedBot null when the authority has no entry, and callers treat
			// that as "allowed, no directive".
			BotsDic.TryGetValue(authority, out var cachedBot);

			return cachedBot;
		}
		
		public RobotsTxtBlockResult GetBlockingPathDirectiveItem(ILink link)
		{
			var url = link.AbsoluteUrl;
			if (url == null)
				return null;

			// Only the first lookup for a URL runs the robots.txt check, so two rows sharing an
			// absolute URL compute it once.
			if (!botResDic.TryGetValue(url, out var result))
			{
				var directive = GetBlockingPathDirectiveItem(BotsDic, link, out bool allowed);

				result = new RobotsTxtBlockResult
				{
					AbsoluteUrl = link.AbsoluteUrl,
					Allowed = allowed,
					BlockingDirective = directive
				};
				botResDic[url] = result;
			}
			return result;
		}

		private PathDirectiveItem GetBlockingPathDirectiveItem(Dictionary<string, IRobotsTxt> dictionary, ILink link, out bool allowed)
		{
			// Defaults to allowed, so external links, links without a Url and hosts with no cached
			// robots.txt all report allowed with a null directive.
			allowed = true;

			if (!link.Internal)
				return null;

			if (link.Url == null)
				return null;

			// Scheme, host and any non-default port, with no trailing slash. This must match the
			// key format of BotsDic.
			var authority = link.Url.GetLeftPart(UriPartial.Authority);
			
			var cachedBot = GetCachedRobotsTxt(authority);

			if (cachedBot == null)
				return null;

			PathDirectiveItem bl = null;
			// bl is passed out, so the check can hand back the directive that decided the
			// result.
			allowed = cachedBot.IsUrlAllowed(link.Url, out bl, null);
			return bl;
		}

		private static Uri GetBlockingRobotsTxtUri(Uri uri)
		{
			return new Uri(uri.GetLeftPart(UriPartial.Authority) + "/robots.txt");
		}

		public void DoShowInCode()
		{
			if (pageHolder == null || pageHolder.Page == null) return;

			var coordItem = view.GetCurrentRowCoord();
			if (coordItem == null) return;

			var cc = CodeCoord.GetCodeCoord(coordItem);
			OnShowInCode(new ItemEventArgs<CodeCoord>(cc));
		}

		public void DoShowInDom()
		{
			if (pageHolder == null || pageHolder.Page == null) return;

			var coordItem = view.GetCurrentRowCoord();
			if (coordItem == null) return;

			var cc = CodeCoord.GetCodeCoord(coordItem);
			OnShowInDom(new ItemEventArgs<CodeCoord>(cc));
		}

		public void DoShowBlockingRobotsTxt()
		{
			if (pageHolder == null || pageHolder.Page == null) return;

			var link = view.GetCurrentRowLink();
			if (link == null) return;

			// Raises GoToUrl with the host's robots.txt URI, then recomputes the directive without
			// the cache. ShowInRobotsTxt fires only when a directive matched.
			GridToolsHelper.FireGoToPropertyEvent(link, publicLink => GetBlockingRobotsTxtUri(publicLink.Url), OnGoToUrl);

			var blockingItem = GetBlockingPathDirectiveItem(BotsDic, link, out bool allowed);

			if (blockingItem != null)
				OnShowInRobotsTxt(new ItemEventArgs<PathDirectiveItem>(blockingItem));
		}

		public event EventHandler<ItemEventArgs<Uri>> GoToUrl;
		protected virtual void OnGoToUrl(ItemEventArgs<Uri> e)
		{
			// Copying the delegate first means a subscriber detaching between the null check and
			// the call cannot cause a null invoke.
			var handler = GoToUrl;
			handler?.Invoke(this, e);
		}

		public event EventHandler<ItemEventArgs<CodeCoord>> ShowInCode;
		protected virtual void OnShowInCode(ItemEventArgs<CodeCoord> e)
		{
			var handler = ShowInCode;
			handler?.Invoke(this, e);
		}

		public event EventHandler<ItemEventArgs<CodeCoord>> ShowInDom;
		protected virtual void OnShowInDom(ItemEventArgs<CodeCoord> e)
		{
			var handler = ShowInDom;
			handler?.Invoke(this, e);
		}

		public event EventHandler<ItemEventArgs<PathDirectiveItem>> ShowInRobotsTxt;
		protected virtual void OnShowInRobotsTxt(ItemEventArgs<PathDirectiveItem> e)
		{
			var handler = ShowInRobotsTxt;
			handler?.Invoke(this, e);
		}
		public void CloseForm()
		{
			// Does nothing unless TheApp.Instance.Eto is set. Once it runs, view is null and View
			// returns null.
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
