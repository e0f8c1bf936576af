/*
 * Drives the panel listing a crawled page's alternate-language tags. SetContent records the
 * selected page and marks it stale, and LoadContent does the actual load, straight away when the
 * tool is visible and otherwise later. LoadContent looks the page up in HRefLangDic, keeps its tag
 * list and shows which generic languages are missing. BindFilteredList then binds the subset that
 * matches the view's issue filter. Row commands act on the view's current row and report through
 * events. The robots.txt checks read BotsDic by authority and remember each result per absolute
 * URL in botResDic.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrameVel.BL.Descriptors;
using BrameVel.WinFormGui.ObjectModel;
using WeifenLuo.WinFormsUI.Docking;
using Aga.Controls.Tree;
using System.Web;
using BrameVel.Spider;
using BrameVel.BL.Filters;
using BrameVel.WinFormGui.Controls;
using BrameVel.BL.Images;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Tools;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Resources;
using BrameVel.BL.Helpers;
using BrameVel.Spider.DB.Entities;
using System.Globalization;
using System.Linq;
using static BrameVel.BL.IntSuggestions;
using BrameVel.Spider.Helper;
using BrameVel.BL.RobotsTxtStuff;
using static BrameVel.Spider.RobotsTxt;

namespace BrameVel.WinFormGui.Tools
{
	public class HRefLangWindowController : IController, ICloseController
	{
		private IHRefLangWindowView view;

		public HRefLangWindowController(IHRefLangWindowView view)
		{
			this.view = view;
			// Registering with the view lets the view's events call back into this controller.
			view.Controller = this;
		}

		/// <summary>
		/// All shows the whole list; every other member maps in MatchFilter to one boolean flag on
		/// HRefLangDescriptor.
		/// </summary>
		public enum HrefLangTagIssueFilterEnum
		{
			[HrefLangTagIssueFilterEnumLocalizedDescription(HrefLangTagIssueFilterEnum.All)]
			All,
			[HrefLangTagIssueFilterEnumLocalizedDescription(HrefLangTagIssueFilterEnum.WithUnknownLanguageCodes)]
			WithUnknownLanguageCodes,
			[HrefLangTagIssueFilterEnumLocalizedDescription(HrefLangTagIssueFilterEnum.WithUnknownCountryCodes)]
			WithUnknownCountryCodes,
			[HrefLangTagIssueFilterEnumLocalizedDescription(HrefLangTagIssueFilterEnum.WithUnusualLanguageCountryPairs)]
			WithUnusualLanguageCountryPairs,
			[HrefLangTagIssueFilterEnumLocalizedDescription(HrefLangTagIssueFilterEnum.HRefLangToOutOfSessionUrls)]
			HRefLangToOutOfSessionUrls,
			[HrefLangTagIssueFilterEnumLocalizedDescription(HrefLangTagIssueFilterEnum.HRefLangToNonCrawledUrls)]
			HRefLangToNonCrawledUrls,
			[HrefLangTagIssueFilterEnumLocalizedDescription(HrefLangTagIssueFilterEnum.HRefLangToNonHtmlPages)]
			HRefLangToNonHtmlPages,
			[HrefLangTagIssueFilterEnumLocalizedDescription(HrefLangTagIssueFilterEnum.HRefLangToNoIndexPages)]
			HRefLangToNoIndexPages,
			[HrefLangTagIssueFilterEnumLocalizedDescription(HrefLangTagIssueFilterEnum.HRefLangToNonCanonicalPages)]
			HRefLangToNonCanonicalPages,
			[HrefLangTagIssueFilterEnumLocalizedDescription(HrefLangTagIssueFilterEnum.HRefLangToHttpIssueUrls)]
			HRefLangToHttpIssueUrls,
			[HrefLangTagIssueFilterEnumLocalizedDescription(HrefLangTagIssueFilterEnum.HRefLangToNoReturnTag)]
			HRefLangToNoReturnTag,
			[HrefLangTagIssueFilterEnumLocalizedDescription(HrefLangTagIssueFilterEnum.XDefaultToCachableRedirect)]
			XDefaultToCachableRedirect,
		}

		public class HrefLangTagIssueFilterEnumLocalizedDescriptionAttribute : LocalizedDescriptionAttribute
		{
			/// <summary>
			/// The resource key is "HrefLangTagIssueFilter" plus the member name, so
			/// WithUnknownCountryCodes reads "HrefLangTagIssueFilterWithUnknownCountryCodes" from
			/// Strings, and renaming a member changes its key.
			/// </summary>
			public HrefLangTagIssueFilterEnumLocalizedDescriptionAttribute(HrefLangTagIssueFilterEnum filter)
				: base("HrefLangTagIssueFilter" + filter.ToString(), typeof(Strings))
			{ }
		}

		public Dictionary<string, IRobotsTxt> BotsDic { get; set; }

		private PageHolder pageHolder;

		/// <summary>
		/// Unfiltered tags of the current page; BindFilteredList derives the shown rows from it.
		/// </summary>
		private List<HRefLangDescriptor> list;

		/// <summary>
		/// Set when the page changes and cleared only after a complete load, so a hidden tool can
		/// catch up when it is shown.
		/// </summary>
		private bool needsToBeLoaded;

		public Dictionary<Uri, PageWrapper> HRefLangDic { get; set; }

		public void SetContent(PageHolder pageHolder)
		{
			// Nothing happens when both holders are null or both refer to the same Page object, so
			// selecting the same page again does not reload it.
			if ((pageHolder == null) && (this.pageHolder == null))
				return;
			if ((pageHolder != null) && (this.pageHolder != null) && pageHolder.Page == this.pageHolder.Page)
				return;

			this.pageHolder = pageHolder;

			// The holder is still stored when the view is disposed, but no load is scheduled.
			if (view.IsSomethingDisposed())
				return;

			needsToBeLoaded = true;

			// A hidden tool defers the work; a later LoadContent call finds needsToBeLoaded set
			// and does it then.
			if (view.IsToolVisible())
				LoadContent();
		}

		public void LoadContent()
		{
			if (!needsToBeLoaded)
				return;

			var content = pageHolder?.Page;
			List<string> missingList = null;
			List<HRefLangDescriptor> valueList;
			// If any lookup step fails, the list stays empty and missingList stays null, which
			// blanks the missing-language label instead of showing the "none" text.
			if (pageHolder?.Page != null
				&& HRefLangDic != null
				&& HRefLangDic.TryGetValue(pageHolder.Page.GetPageFullUri(), out PageWrapper pageWrapper)
				&& pageWrapper.HRefLangs != null && pageWrapper.HRefLangs.List != null)
			{
				valueList = pageWrapper.HRefLangs.List;
				missingList = pageWrapper.HRefLangs.GenericHRefLangMissing;
				// x-default is put first, ahead of the generic languages.
				if (pageWrapper.HRefLangs.MissingXDefaultHRefLang)
					missingList.Insert(0, "x-default");
			}
			else
			{
				valueList = new List<HRefLangDescriptor>();
			}

			SetResults(valueList);

			if (missingList != null)
			{
				// For example, ["x-default", "en"] becomes "2: x-default, en", and an empty list
				// shows Strings.HRefLangTagViewerNone.
				var text = missingList.Count != 0
					? string.Format(CultureInfo.CurrentCulture, "{0}: {1}"
					, missingList.Count, string.Join(", ", missingList))
					: Strings.HRefLangTagViewerNone;

				view.DisplayGenLangMissing(text);
			}
			else
			{
				view.DisplayGenLangMissing(string.Empty);
			}

			var url = content?.Url ?? string.Empty;
			view.DisplayPageUrl(url);

			// Cleared last, so an exception above leaves the flag set and the next call tries
			// again.
			needsToBeLoaded = false;
		}

		private void SetResults(List<HRefLangDescriptor> resultList)
		{
			list = resultList;
			BindFilteredList();
		}

		public void BindFilteredList()
		{
			// The filter is read from the view on every call, so the view calls this method again
			// when the user changes the filter.
			var filterIssue = view.GetFilterIssue();

			List<HRefLangDescriptor> dataSource;
			if (filterIssue == HrefLangTagIssueFilterEnum.All)
			{
				// All binds the stored list itself rather than a copy.
				dataSource = list;
				if (dataSource == null)
					dataSource = new List<HRefLangDescriptor>();
			}
			else
			{
				dataSource = new List<HRefLangDescriptor>();
				if (list != null)
				{
					foreach (HRefLangDescriptor descr in list)
					{
						if (MatchFilter(descr, filterIssue))
							dataSource.Add(descr);
					}
				}
			}

			view.SortableBind(dataSource);

			// dataSource is never null at this point, so the count text depends only on list. For
			// example, 3 matches out of 10 tags fill XOutOfYItemsMask with 3 and 10.
			if (dataSource != null && list != null)
			{
				var text = string.Format(CultureInfo.CurrentCulture, Strings.XOutOfYItemsMask, dataSource.Count, list.Count);
				view.DisplayShownItemsNumber(text);
			}
			else
			{
				view.DisplayShownItemsNumber(string.Empty);
			}
		}

		private static bool MatchFilter(HRefLangDescriptor descr, HrefLangTagIssueFilterEnum filterIssue)
		{
			switch (filterIssue)
			{
				case HrefLangTagIssueFilterEnum.All:
					return true;
				case HrefLangTagIssueFilterEnum.WithUnknownLanguageCodes:
					return descr.HasUnknownLanguageCode;
				case HrefLangTagIssueFilterEnum.WithUnknownCountryCodes:
					return descr.HasUnknownCountryCode;
				case HrefLangTagIssueFilterEnum.WithUnusualLanguageCountryPairs:
					return descr.HasUnusualLanguageCountryPair;
				case HrefLangTagIssueFilterEnum.HRefLangToOutOfSessionUrls:
					return descr.PointsToOutOfSessionUrls;
				case HrefLangTagIssueFilterEnum.HRefLangToNonCrawledUrls:
					return descr.PointsToNonCrawledUrls;
				case HrefLangTagIssueFilterEnum.HRefLangToNonHtmlPages:
					return descr.PointsToNonHtmlPages;
				case HrefLangTagIssueFilterEnum.HRefLangToNoIndexPages:
					return descr.PointsToNoIndexPages;
				case HrefLangTagIssueFilterEnum.HRefLangToNonCanonicalPages:
					return descr.PointsToNonCanonicalPages;
				case HrefLangTagIssueFilterEnum.HRefLangToHttpIssueUrls:
					return descr.PointsToHttpIssueUrls;
				case HrefLangTagIssueFilterEnum.HRefLangToNoReturnTag:
					return descr.PointsToNoReturnTag;
				case HrefLangTagIssueFilterEnum.XDefaultToCachableRedirect:
					return descr.XDefaultPointsToCachableRedirect;
				// An enum member not handled above matches nothing until a case is added here.
				default:
					return false;
			}
		}

		private IRobotsTxt GetCachedRobotsTxt(string authority)
		{
			BotsDic.TryGetValue(authority, out var robotsTxt);
			return robotsTxt;
		}

		/// <summary>
		/// Cached robots.txt verdicts keyed by absolute URL with ordinal
		/// comparison. Entries stay for the controller's lifetime, even when the page changes.
		/// </summary>
		private Dictionary<string, RobotsTxtBlockResult> botResDic = new Dictionary<string, RobotsTxtBlockResult>(StringComparer.Ordinal);

		public RobotsTxtBlockResult GetBlockingPathDirectiveItem(HRefLangDescriptor link)
		{
			string url = link.AbsoluteUrl;
			// A tag without an absolute URL returns null and is not cached.
			if (url == null)
				return null;

			// Only the first call for a URL runs the robots.txt check; later calls return the same
			// result object.
			if (!botResDic.TryGetValue(url, out var result))
			{
				var bpdi = GetBlockingPathDirectiveItem(link, out bool allowed);
				result = new RobotsTxtBlockResult()
				{
					AbsoluteUrl = link.AbsoluteUrl,
					Allowed = allowed,
					BlockingDirective = bpdi,
				};
				botResDic[url] = result;
			}
			return result;
		}

		private PathDirectiveItem GetBlockingPathDirectiveItem(HRefLangDescriptor link, out bool allowed)
		{
			// Defaults to allowed, so external links and hosts without a cached robots.txt report
			// allowed with no directive.
			allowed = true;

			if (!link.Internal)
				return null;

			var authority = link.Url.GetLeftPart(UriPartial.Authority);

			var robotsTxt = GetCachedRobotsTxt(authority);
			if (robotsTxt == null)
				return null;

			PathDirectiveItem foundDirective = null;
			// IsUrlAllowed fills foundDirective (out) with the rule that decided the result.
			allowed = robotsTxt.IsUrlAllowed(link.Url, out foundDirective, null);

			return foundDirective;
		}

		private Uri GetBlockingRobotsTxtUri(HRefLangDescriptor linkDescriptor)
		{
			return new Uri(linkDescriptor.Url.GetLeftPart(UriPartial.Authority) + "/robots.txt");
		}

		public void DoBrowseUrl(IntPtr handle)
		{
			if (pageHolder == null || pageHolder.Page == null)
				return;

			var currentItem = view.GetCurrentRowItem();
			if (currentItem == null)
				return;

			var url = currentItem.Url;
			BrowserLauncher.Start(url.ToString(), handle);
		}

		public void DoShowInCode()
		{
			if (pageHolder == null || pageHolder.Page == null)
				return;

			var currentItem = view.GetCurrentRowItem();
			if (currentItem == null)
				return;

			// Code and DOM views both receive the same coordinate, derived from the row's
			// descriptor.
			var coord = CodeCoord.GetCodeCoord(currentItem);
			OnShowInCode(new ItemEventArgs<CodeCoord>(coord));
		}

		public void DoShowInDom()
		{
			if (pageHolder == null || pageHolder.Page == null)
				return;

			var currentItem = view.GetCurrentRowItem();
			if (currentItem == null)
				return;

			var coord = CodeCoord.GetCodeCoord(currentItem);
			OnShowInDom(new ItemEventArgs<CodeCoord>(coord));
		}

		public void DoShowBlockingRobotsTxt()
		{
			if (pageHolder == null || pageHolder.Page == null)
				return;

			var currentItem = view.GetCurrentRowItem();
			if (currentItem == null)
				return;

			// This first navigates to the host's robots.txt through GoToUrl. If a directive
			// matched, it then raises ShowInRobotsTxt to point at it. This path calls the private
			// check directly, without botResDic.
			GridToolsHelper.FireGoToPropertyEvent(currentItem, x => GetBlockingRobotsTxtUri(x), OnGoToUrl);

			var bpdi = GetBlockingPathDirectiveItem(currentItem, out _);
			if (bpdi != null)
				OnShowInRobotsTxt(new ItemEventArgs<PathDirectiveItem>(bpdi));
		}

		public event EventHandler<ItemEventArgs<Uri>> GoToUrl;

		protected virtual void OnGoToUrl(ItemEventArgs<Uri> e)
		{
			// Copying the handler to a local keeps an unsubscribe between the null check and the
			// call from causing a null reference.
			EventHandler<ItemEventArgs<Uri>> handler = GoToUrl;
			if (handler != null) handler(this, e);
		}

		public event EventHandler<ItemEventArgs<CodeCoord>> ShowInCode;

		protected virtual void OnShowInCode(ItemEventArgs<CodeCoord> e)
		{
			var handler = ShowInCode;
			if (handler != null) handler(this, e);
		}

		public event EventHandler<ItemEventArgs<CodeCoord>> ShowInDom;

		protected virtual void OnShowInDom(ItemEventArgs<CodeCoord> e)
		{
			var handler = ShowInDom;
			if (handler != null) handler(this, e);
		}

		public event EventHandler<ItemEventArgs<PathDirectiveItem>> ShowInRobotsTxt;

		protected virtual void OnShowInRobotsTxt(ItemEventArgs<PathDirectiveItem> e)
		{
			var handler = ShowInRobotsTxt;
			if (handler != null) handler(this, e);
		}

		#region IController Members

		public void CloseForm()
		{
			// Closing and disposing happen only when TheApp.Instance.Eto is true; otherwise the
			// call does nothing.
			if (TheApp.Instance.Eto)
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
		internal void RaiseVSSHelpEvent_ShowWhat()
		{
			TheApp.Instance.RaiseVSSHelpEvent("HRefLang_ShowWhat");
		}

		internal void RaiseVSSHelpEvent_Shown()
		{
			TheApp.Instance.RaiseVSSHelpEvent("HRefLang_Shown");
		}

		internal void RaiseVSSHelpEvent_GenLangMissing()
		{
			TheApp.Instance.RaiseVSSHelpEvent("HRefLang_GenLangMissing");
		}


		internal void RaiseVSSHelpEvent_PageUrl()
		{
			TheApp.Instance.RaiseVSSHelpEvent("HRefLang_PageUrl");
		}

		#endregion
	}

}
