/*
 * Turns one crawl session into an XML sitemap export. PrepareData, run by the TabFormController
 * base, keeps the pages a sitemap can list, sorts them by path and groups them by host into
 * per-host tree models. LoadUIOnDataReady then binds the host grid and the current host's tree.
 * After that, every change of host, checked pages or option goes through CheckedPagesChanged,
 * which rebinds the preview grid with the ordered export list. DoExport builds that same ordered
 * list and passes it to the static ExportToSitemap. Load must run before the first refresh, or
 * CheckedPagesChanged has no handler and the preview stays empty.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.Links;
using BrameVel.BL;
using BrameVel.BL.XmlSitemaps;
using BrameVel.Spider.DB.Entities;

using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.EditionMediators;
using static BrameVel.WinFormGui.Forms.ViewSessionForm;
using BrameVel.WinFormGui.GuiInterfaces;

namespace BrameVel.WinFormGui.Forms
{
	public class SitemapCreateController : TabFormController, ICloseController, ICrawlSessionViewer
	{
		private int maxLevel = 0;
		private int dupes = 0;
		private ISitemapCreateView view;
		private CrawlingSession crawlSession;

		private SessionData sessionData;

		private List<CrawledPage> pagesList;
		private int totItems;
		private int totHttpRequests;

		/// <summary>
		/// Host key to that host's tree model, compared case-insensitively; filled by PrepareData
		/// and read by LoadUIOnDataReady.
		/// </summary>
		SortedDictionary<string, ModelAndDic> authDic = null;
		/// <summary>
		/// The host whose tree is shown; SelectNodeByPagePath and AuthGridRowEnter depend on it.
		/// </summary>
		ModelAndDic currModelAndDic = null;

		private SessionHeadDescriptorController sessionHeadDescriptor; 
		private XmlSitemapExportOptionsUIController sitemapOptionsUI;

		#region Model and DataSources for tree and grids

		/// <summary>
		/// Per-host bundle: Model is the tree model the view binds, and DicIndex maps a page key
		/// from SiteTreeController.GetPageKey to its tree node, so a grid row can find its node.
		/// </summary>
		public class ModelAndDic
		{
			public string Authority { get; set; }
			public object Model { get; set; }
			public Dictionary<string, ICrawlNode> DicIndex { get; set; }
			public int Pages { get; set; }
		}

		#endregion


		public int MaxLevel
		{
			get { return maxLevel; }
			set { maxLevel = value; }
		}

		public int Dupes
		{
			get { return dupes; }
			set { dupes = value; }
		}

		public SitemapCreateController(ISitemapCreateView view)
			:base(view)
		{
			this.view = view;
			sessionHeadDescriptor = view.GetSessionHeadDescriptorView().Controller;
			sitemapOptionsUI = new XmlSitemapExportOptionsUIController(view.GetXmlSitemapExportOptionsUIView());
			sitemapOptionsUI.NeedToRefreshPreview += new EventHandler(sitemapOptionsUI_NeedToRefreshPreview);
		}

		private void sitemapOptionsUI_NeedToRefreshPreview(object sender, EventArgs e)
		{
			// Some sitemap option has changed, then pages needs 'reprocessing', because sorting may have been changed
			OnCheckedPagesChanged(e);
		}

		public void Load()
		{
			// ProcessEvents works as a reentrancy guard: binding the grid can raise view events
			// that lead back here, and turning it off for the duration stops a nested rebind; the
			// finally restores it even if binding throws.
			CheckedPagesChanged += delegate(object snd, EventArgs ev)
			{
				if (!view.ProcessEvents)
					return;

				try
				{
					view.ProcessEvents = false;
					BindCheckedPages();
				}
				finally
				{
					view.ProcessEvents = true;
				}
			};
		}

		public void treeViewAdv_SelectionChanged()
		{
			CrawledPage selectedPage = view.GetSelectedPageOnTree();
			view.SelectPageOnGrid(selectedPage);
		}

		public bool ShouldIBeActivated(object parameter)
		{
			// Reference equality: a tab is reused only for the very same session object, not for
			// an equal one.
			return this.crawlSession == parameter;
		}

		public override void SetStartingData(object data)
		{
			this.crawlSession = (CrawlingSession)data;
			base.SetStartingData(data);
		}

		public override void SetSpecializedLocalText()
		{
			string text = GetSpecializedLocalText(crawlSession);

			((ITabFormView)view).TabTitle = text;
			base.SetSpecializedLocalText();
		}

		/// <summary>
		/// Static so a tab title can be built from a session without a controller; the mask
		/// receives domain, start date and display name in that order.
		/// </summary>
		public static string GetSpecializedLocalText(CrawlingSession crawlSession)
		{
			string nameEdited = ViewSessionFormController.GetSessionNameForUI(crawlSession.SessionName);
			string titleMask = Resources.Strings.TitleCreateSitemapMask;
			string specializedTitle = string.Format(System.Globalization.CultureInfo.CurrentCulture, titleMask, crawlSession.Domain, crawlSession.StartDate, nameEdited);
			return specializedTitle;
		}

		protected override void PrepareData()
		{
			if (this.crawlSession != null)
			{
				this.sessionData = this.LoadSessionPagesFromDB(this.crawlSession);
				// The pages left after the edition filter; every rule below narrows this set
				// further.
				ICollection<CrawledPage> editionFilteredPages = sessionData.EditionFilteredPagesList;
				this.OnDataProcessing(EventArgs.Empty);

				var ioBuf = new PageContentsBuffer(null);
				
				List<CrawledPage> pageDataset = new List<CrawledPage>();
				foreach (CrawledPage page in editionFilteredPages)
				{
					// A page is kept only if all of these hold: it is HTML or redirected HTML, its
					// status is not negative and its crawl is Done, it was not reached through
					// robots or CGI, it is not robots.txt, its status counts as OK, its content
					// type is HTML, and Index is not explicitly false (a null Index is kept).
					if (page.PageType != EnumPageType.Html && page.PageType != EnumPageType.RedirectedHtml)
						continue;

					if (page.StatusCode < 0 || page.EunumCrawlStatus != NonExploredReason.Crawled)
						continue;

					if (page.ExplorationReason == EnumExplorationReason.Robots
						|| page.ExplorationReason == EnumExplorationReason.Cgi)
						continue;

					// Exclude robots.txt (by-list sessions)
					if (page.Path == "/robots.txt")
						continue;


					// Exclude non-200s
					if (!HttpFetcher.IsOKLikeResponse(page.StatusCode))
						continue;

					if ((page.PageType == EnumPageType.Html || page.PageType == EnumPageType.RedirectedHtml)
						&& !HttpFetcher.IsContentTypeHtml(page.ContentType))
						continue;

					if (page.Index.HasValue && !page.Index.Value)
						continue;
				
					pageDataset.Add(page);
				}
				List<CrawledPage> pageDatasetSorted = new List<CrawledPage>(pageDataset);
				// Sorting before grouping keeps each host's list in path order; CompareTo uses the
				// current culture.
				pageDatasetSorted.Sort((x, y) => x.PathDecoded.CompareTo(y.PathDecoded));


				// Build dictionary of Authorities
				SortedDictionary<string, List<CrawledPage>> authMultiDic = new SortedDictionary<string, List<CrawledPage>>(StringComparer.InvariantCultureIgnoreCase);
				foreach (CrawledPage page in pageDatasetSorted)
				{
					// Pages with an empty UriLeftPart go into no host group, so they never appear
					// in any tree.
					string key = page.UriLeftPart;

					if (string.IsNullOrEmpty(key))
					{
					}
					else
					{
						List<CrawledPage> pgLst;
						if (!authMultiDic.ContainsKey(key))
						{
							pgLst = new List<CrawledPage>();
							authMultiDic[key] = pgLst;
						}
						else
							pgLst = authMultiDic[key];

						pgLst.Add(page);
					}
				}


				Stopwatch wx = new Stopwatch();
				wx.Start();

				authDic = new SortedDictionary<string, ModelAndDic>(StringComparer.InvariantCultureIgnoreCase);
				foreach (string auth in authMultiDic.Keys)
					authDic[auth] = view.BuildIndexTreeModel(auth, authMultiDic[auth]);

				// For a session select the session's base domain
				if (!string.IsNullOrEmpty(crawlSession.BaseUri))
				{
					// The base host always gets an entry, with an empty page list if needed, so
					// that LoadUIOnDataReady can look it up without a missing key.
					string baseAuth = new Uri(crawlSession.BaseUri).GetLeftPart(UriPartial.Authority);
					if (!authDic.ContainsKey(baseAuth))
						authDic[baseAuth] = view.BuildIndexTreeModel(baseAuth, new List<CrawledPage>());
				}

				wx.Stop();

				this.pagesList = pageDatasetSorted;
				// totItems counts all edition-filtered pages while pagesList holds only the kept
				// ones; both feed the 'X out of Y' text.
				this.totItems = editionFilteredPages.Count;
				this.totHttpRequests = sessionData.TotHttpRequests;
				this.OnDataProcessed(EventArgs.Empty);
			}

			base.PrepareData();
		}

		protected override void LoadUIOnDataReady()
		{
			if (this.view == null || this.view.IsFormDisposed)
				return;

			this.sessionHeadDescriptor.SetSessionName(crawlSession.SessionName);
			string startURL = (!string.IsNullOrEmpty(crawlSession.BaseUri)) ? crawlSession.BaseUri.ToString() : "(" + Resources.Strings.EnumCrawlTypeByList + ")";
			this.sessionHeadDescriptor.SetStartURL(startURL);

			// Sessions without a base URI, which are crawls by list, have no preferred host; then
			// the first host in sorted order is shown, or none if there are no hosts.
			string selectedAuthority = (string.IsNullOrEmpty(crawlSession.BaseUri)) ? null : new Uri(crawlSession.BaseUri).GetLeftPart(UriPartial.Authority);

			view.AuthGridSortableBind(new List<ModelAndDic>(authDic.Values), selectedAuthority);
			if (selectedAuthority != null)
				currModelAndDic = authDic[selectedAuthority];
			else if (authDic.Count != 0)
				currModelAndDic = authDic.ElementAt(0).Value;


			if (currModelAndDic != null)
			{
				Stopwatch swTestFill = new Stopwatch();
				swTestFill.Start();

				view.BindTreeToModel(currModelAndDic.Model);

				swTestFill.Stop();
			}

			// ProcessEvents is turned on before the first refresh; otherwise the handler attached
			// in Load would return without binding.
			view.ProcessEvents = true;
			OnCheckedPagesChanged(EventArgs.Empty);
			var filterInfo = string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.Strings.PerfSuggestionsAnalyzedXOutOfY, this.pagesList.Count, this.totItems);
			OnCountsComputed(new CrawlCountsEventArgs() { Items = totItems, Requests = totHttpRequests, Pages = crawlSession.FetchedUrls, FilterText = filterInfo});

			base.LoadUIOnDataReady();
		}

		public void SelectTreeNode(CrawledPage page)
		{
			if (page == null)
				return;

			string pagePath = SiteTreeController.GetPageKey(page);
			SelectNodeByPagePath(pagePath);
		}

		private void SelectNodeByPagePath(string pagePath)
		{
			Dictionary<string, ICrawlNode> dicIndex = null;
			if (currModelAndDic != null)
				dicIndex = currModelAndDic.DicIndex;

			if (dicIndex == null)
				return;

			if (!dicIndex.ContainsKey(pagePath))
				return;

			ICrawlNode node = dicIndex[pagePath];
			if (node == null)
				return;

			view.SelectNodeByPagePath(node);
		}

		/// <summary>
		/// Recomputes the export list from the current options, then shows it in the grid and its
		/// count in the label.
		/// </summary>
		private void BindCheckedPages()
		{
			XmlSitemapExportOptions smOptions = view.GetSitemapOptions();
			List<CrawledPage> smPages = GetOrderedPagesToExport(smOptions);

			view.DataGridSortableBind(smPages);
			view.SetSelectedPagesText(smPages.Count.ToString(System.Globalization.CultureInfo.CurrentCulture));
		}

		private List<CrawledPage> GetOrderedPagesToExport(XmlSitemapExportOptions smOptions)
		{
			bool orderByCrawlProg = !smOptions.OrderAlphabetically;
			bool useCanonical = smOptions.UseCanonical;
			bool skipNonCanon = smOptions.SkipNonCanonical;

			// The checked pages come from the view, with non-canonical ones left out when that
			// option is on; the same list is then ordered by crawl progress, or alphabetically if
			// that option is chosen.
			List<CrawledPage> checkedList = view.GetCheckedPages(skipNonCanon);
		
			List<CrawledPage> pages = checkedList;

			XmlSitemapExportOptions.OrderPagesToExport(orderByCrawlProg, useCanonical, pages);
	
			return pages;
		}

		private event EventHandler CheckedPagesChanged;
		public void OnCheckedPagesChanged(EventArgs e)
		{
			if (CheckedPagesChanged != null)
				CheckedPagesChanged(this, e);
		}


		public void DataGridCellEnter()
		{
			CrawledPage page = view.GetCurrentPage();
			if (page == null)
				return;

			SelectTreeNode(page);
		}



		public void DoExport()
		{
			XmlSitemapExportOptions smOptions = view.GetSitemapOptions();
			List<CrawledPage> pages = GetOrderedPagesToExport(smOptions);
			ExportToSitemap(pages, smOptions, view.GetFormAsObject(), view.GetParentWindow(), view.GetUIHelper(), sessionData);
		}

		/// <summary>
		/// Static so it can be called without this form; the steps are warn on an empty list, ask
		/// for a path, gather image data if wanted, write the file, then offer to open it.
		/// Cancelling at any step writes nothing.
		/// </summary>
		public static void ExportToSitemap(List<CrawledPage> pages, XmlSitemapExportOptions expOpt, object owner, object parentWindow, ICommonUIHelper helper, SessionData sessionData)
		{
			string titleText = Resources.Strings.MessageTitleExportToXmlSitemap;

			if (pages.Count == 0)
			{
				helper.ShowMessageBoxWarning(owner, titleText, Resources.Strings.MessageNoMuchToExport);
				return;
			}


			string path = null;

			Controls.DataGridViewExStuff.ExportParams exportParams = new Controls.DataGridViewExStuff.ExportParams()
			{
					Title = titleText,
					DefaultExt = "*.xml",
					Filter = "XML Files|*.xml",
					Filters = new string[] { "XML Files|.xml" },
					DefaultFilterIndex = 0,
					FileName = "sitemap.xml",
			};

			path = helper.ShowSaveFileDialog(exportParams, parentWindow);
			if (string.IsNullOrEmpty(path))
				return;

			Dictionary<Uri, List<BL.Descriptors.ImgDescriptor>> imgTagsByPageUri = null;
			Dictionary<Uri, List<BL.Descriptors.ImgDescriptor>> imgTagsByImageUri = null;
			Dictionary<Uri, List<LinkDescriptor>> aTagsByPageUri = null;
			Dictionary<Uri, List<LinkDescriptor>> aTagsByImageUri = null;

			if (expOpt.AddImages)
			{
				XmlSitemapData mapData = new XmlSitemapData();
				// Image and link data are collected in a cancellable long-task window; a false
				// result ends the export before any file is touched.
				if (helper.ShowLongTaskWindow(owner, mapData, () => mapData.Prepare(pages, expOpt, sessionData), true))
				{
					imgTagsByPageUri = mapData.ImgTagsByPageUri;
					imgTagsByImageUri = mapData.ImgTagsByImageUri;
					aTagsByPageUri = mapData.ATagsByPageUri;
					aTagsByImageUri = mapData.ATagsByImageUri;
				}
				else
				{
					return;
				}
			}

			bool fileWritten = false;
			try
			{
				// Any existing file at the chosen path is deleted before writing.
				if (System.IO.File.Exists(path))
					System.IO.File.Delete(path);

				// ToString("s") gives a sortable date and time, and its first 10 characters are
				// the date, e.g. 2024-05-01.
				string comment = string.Format(System.Globalization.CultureInfo.InvariantCulture, "Generated by {0} {1} - Date: {2} - Pages: {3}",
					BrameVel.WinFormGui.FrameworkForms.AboutBoxController.AssemblyTitle,
					BrameVel.WinFormGui.FrameworkForms.AboutBoxController.AssemblyVersion,
					DateTime.Today.ToString("s").Substring(0, 10),
					pages.Count);

				// The caller's options object is changed here: FilePath and Comment stay set after
				// the call.
				expOpt.FilePath = path;
				expOpt.Comment = comment;
				XmlSitemapManager.ExportPagesToXmlSitemap(pages, expOpt, imgTagsByPageUri, imgTagsByImageUri, aTagsByPageUri, aTagsByImageUri);

				fileWritten = true;
			}
			catch (IOException ex)
			{
				string msg = string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.Strings.MessageErrorOccurredMask, ex.Message);
				helper.ShowMessageBoxError(owner, titleText, msg);
			}
			catch (UnauthorizedAccessException ex)
			{
				string msg = string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.Strings.MessageErrorOccurredMask, ex.Message);
				helper.ShowMessageBoxError(owner, titleText, msg);
			}

			// The open prompt appears only after a completed write.
			if (fileWritten)
			{
				bool doIt = helper.ShowMessageBoxYesNo(owner, Resources.Strings.MessageTitleInformation, Resources.Strings.MessageBodyDoYouWantToOpenExportedData, true);
				if (doIt)
				{
					FileOpener.Start(path, helper.GetHandle(owner));
				}
			}
		}

		public void AuthGridRowEnter(int rowIndex)
		{
			ModelAndDic mnd = view.GetModel(rowIndex);

			if (mnd == null)
				return;

			// Entering the row of the current host does nothing, so the tree is not rebuilt and
			// the checked pages are not reset.
			if (currModelAndDic == mnd)
				return;

			currModelAndDic = mnd;

			view.BindTreeToModel(currModelAndDic.Model);
			OnCheckedPagesChanged(EventArgs.Empty);
		}


		#region ICrawlSessionViewer Members

		public CrawlingSession CrawlSession
		{
			get { return crawlSession; }
		}

		/// <summary>
		/// The viewer wraps a finished session, so there is no live crawler and this is always
		/// null.
		/// </summary>
		public ISiteCrawler Crawler
		{
			get 
			{
				return null;
			}
		}

		CrawlingSession ICrawlSessionViewer.CrawlSession
		{
			get { return this.CrawlSession; }
		}

		ISiteCrawler ICrawlSessionViewer.Crawler
		{
			get { return Crawler; }
		}

		public event EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged;

		public event EventHandler<CrawlCountsEventArgs> CountsComputed;

		protected void OnCountsComputed(CrawlCountsEventArgs e)
		{
			// BeginInvoke runs the handlers asynchronously on a thread-pool thread, so handlers
			// that touch controls must marshal back to the UI thread.
			if (CountsComputed != null)
				CountsComputed.BeginInvoke(this, e, null, null);
		}

		#endregion
		/// <summary>
		/// Order: close and dispose the view, drop it so LoadUIOnDataReady's null check stops later
		/// UI work, then dispose the controller.
		/// </summary>
		public void CloseForm()
		{
			view.CloseForm();
			view.DisposeForm();
			view = null;
			Dispose(true);
		}

		public void OnFormClosed()
		{
		}

		internal void RaiseVSSHelpEvent_SelectedPages()
		{
			TheApp.Instance.RaiseVSSHelpEvent("SitemapCreate_SelectedPages");
		}
	}
}
