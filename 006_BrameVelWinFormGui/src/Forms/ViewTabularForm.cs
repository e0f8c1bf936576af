/*
 * Shows a crawl session's pages in a read-only, sortable grid, either all of them or a subset
 * narrowed by a custom filter. SetStartingData takes a CrawlingSessionHolder and sets the title.
 * PrepareData then loads the pages through LoadSessionPagesFromDB when the holder carries none,
 * runs the custom filter if there is one, counts requests, and raises events for error pages,
 * non-crawlable pages and robots.txt entries. LoadUIOnDataReady binds the list and fills the
 * session header. While rows are added, a page-key-to-row map is built, and SelectNode uses it to
 * move the selection when another view asks for a page. Cell formatting turns status codes into
 * text and icons, and the context menu and buttons offer navigation, screenshots, an in-links
 * search and Excel, CSV or sitemap export.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.Net;
using System.Drawing;

using BrameVel.BL.XmlSitemaps;
using BrameVel.BL;
using BrameVel.BL.Filters;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.Tools;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Properties;
using BrameVel.WinFormGui.GuiInterfaces;


using BrameVel.BL.Filters.Columns;
#endregion

namespace BrameVel.WinFormGui.Forms {
	/// <summary>
	/// Summary description for ViewTabularForm.
	/// </summary>
	public class ViewTabularForm : TabForm, IPageNodeSelector,
		INonCrawlableOwner, IIssueOwner, IPageNodesFinder, IRobotsTxtFounder, IPageLinksFeeder, IPageImgsFeeder, IPageAssetsFeeder, IHeadingsFeeder, 
		IPageSingleSerpPreviewFeeder, IValidationOwner,
		IViewStateOwner, ICrawlSessionViewer, IPagePropertiesFeeder, IPageDomFeeder, IPageHtmlFeeder, IPageShotViewer, IExportable {

		/// <summary>
		/// Actually used for showing empty image in grid cells
		/// </summary>
		private static readonly Image emptyImage = new Bitmap(16,16); 
		
		/// <summary>
		/// Icon drawn in Index or Follow column when value is true
		/// </summary>
		private static readonly Image iconNeutralOK = ImgResources._112_Tick_Grey_16x16_72;

		/// <summary>
		/// Icon drawn in Index or Follow column when value is false
		/// </summary>
		private static Image noEntryImage = ImgResources.no_entry_16;

		#region Private properties

		/// <summary>
		/// Set by SetStartingData from the holder. Most methods read its properties without a null
		/// check, so SetStartingData must run before the title or the UI is built.
		/// </summary>
		private CrawlingSession crawlSession;
		
		/// <summary>
		/// Pages bound to the grid. It starts as the holder's list. When that list is null,
		/// PrepareData loads it and, if a custom filter is set, replaces it with the filtered
		/// result.
		/// </summary>
		private ICollection<CrawledPage> pagesList;

		/// <summary>
		/// Dictionary "Page's Path" -> "DataGridView's Row"
		/// </summary>
		private Dictionary<string, DataGridViewRow> pageRows = new Dictionary<string, DataGridViewRow>(StringComparer.InvariantCulture);

		/// <summary>
		/// Shown in the filter box and used as the export report name. It comes from the holder and
		/// is overwritten by the custom filter's name when that filter runs.
		/// </summary>
		private string filterText;

		/// <summary>
		/// Page count before any filtering. It is the denominator of the subset percentage shown in
		/// the header.
		/// </summary>
		private int totItems = 0;
		/// <summary>
		/// Pages whose EunumCrawlStatus is NonExploredReason.None. When pages are loaded here, this
		/// count is taken before the custom filter runs.
		/// </summary>
		private int totHttpRequests = 0;

		/// <summary>
		/// true if pages are filtered by CustonFilter or GWT filter
		/// </summary>
		private bool isSubset;

		/// <summary>
		/// Only applied when the holder brought no page list of its own.
		/// </summary>
		private CustomFilter customFilter;
		#endregion Private properties

		/// <summary>
		/// Holder passed to SetStartingData. PrepareData writes the total count, the filtered list
		/// and the filter name back into it.
		/// </summary>
		private CrawlingSessionHolder csh;
		/// <summary>
		/// Created only when a custom filter runs. Abort and ProcessingStopped use it to stop
		/// filtering early.
		/// </summary>
		private BrameVel.BL.Filters.CustomFilterTrait cfManager;


		#region Construct and destruct
		
		public ViewTabularForm() {

            InitializeComponent();       

			// Without this, binding a CrawledPage list would add a column for every public
			// property next to the designer columns.
			dataGrid.AutoGenerateColumns = false;

			dataGrid.MandatoryColumns = new List<DataGridViewColumn>() {
				this.colUrl, 
				this.colTitle, 
				this.colStatusCode
			};

			// Unsubscribed in Dispose. Otherwise the application-wide instance would keep a
			// reference to this closed form.
			TheApp.Instance.EditionChanged += this.Instance_EditionChanged;

			InitGridCustomizationHelper();

			this.dataGrid.Sorted += this.dataGrid_Sorted;
			// Prevents a row from appearing selected right after the list is bound.
			this.dataGrid.DataBindingComplete += delegate(object sender, DataGridViewBindingCompleteEventArgs e) {
				dataGrid.ClearSelection();
			};
			this.dataGrid.CellFormatting += this.dataGrid_CellFormatting;
			// RowsAdded fills pageRows, the lookup that SelectNode depends on.
			this.dataGrid.RowsAdded += this.dataGrid_RowsAdded;

			//register export ToolTips

			this.toolTip.SetToolTip(this.btnExportToExcel, Strings.ExportToExcel);
			this.toolTip.SetToolTip(this.btnExportToCvs, Strings.ExportToCSV);
			this.toolTip.SetToolTip(this.btnExportToSitemap, Strings.ExportToSitemap);

			// Gives the grid each page's full URI.
			dataGrid.UrlProvider = new DataGridViewUrlProvider<CrawledPage>(x => x.GetPageFullUri());
		}

		/// <summary>
		/// On an edition change, the saved customization is reset and then re-applied, but only if
		/// the new edition still allows saving it.
		/// </summary>
		private void Instance_EditionChanged(object sender, EventArgs eventArgs) {
			GridCustomizationHelper.Reset(this.dataGrid);
			InitGridCustomizationHelper();
		}

		private void InitGridCustomizationHelper() {
			var em = IocContainer.GetEditionMediator();
			if (em.CanSaveGridsCustomizations) {
				GridCustomizationHelper.Init(this, this.dataGrid, "ViewTabularFormGrid");
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				TheApp.Instance.EditionChanged -= this.Instance_EditionChanged;
			}
			if (disposing && components != null) {
				components.Dispose();
				components = null;
			}
			base.Dispose(disposing);
		}

		#endregion Construct and destruct

		#region Public properties

		public CrawlingSession CrawlSession {
			get { return this.crawlSession; }
		}

		/// <summary>
		/// No crawler is attached to this view, so this always returns null.
		/// </summary>
		public ISiteCrawler Crawler {
			get { return null; }
		}
		
		#endregion Public properties

		#region IncrawlSessionViewer Members

		CrawlingSession ICrawlSessionViewer.CrawlSession {
			get { return CrawlSession; }
		}

		ISiteCrawler ICrawlSessionViewer.Crawler {
			get { return Crawler; }
		}

		/// <summary>
		/// Do nothing: there is no navigation in this form
		/// </summary>
		public event EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged;
		/// <summary>
		/// Delegate BeginInvoke runs the handlers asynchronously on a thread-pool thread, so
		/// handlers must not touch controls directly.
		/// </summary>
		protected void OnSessionChanged(ItemEventArgs<CrawlingSession> e) {
			if (SessionChanged != null) {
				SessionChanged.BeginInvoke(this, e, null, null);
			}
		}

		public event EventHandler<CrawlCountsEventArgs> CountsComputed;
		/// <summary>
		/// Raised asynchronously from LoadUIOnDataReady, the same way as SessionChanged.
		/// </summary>
		protected void OnCountsComputed(CrawlCountsEventArgs e) {
			if (CountsComputed != null) {
				CountsComputed.BeginInvoke(this, e, null, null);
			}
		}
		#endregion IncrawlSessionViewer Members


		/// <summary>
		/// Visits rows e.RowIndex through e.RowIndex + e.RowCount - 1: with RowIndex 10 and
		/// RowCount 3 it visits rows 10, 11 and 12. Rows with no CrawledPage are skipped, and a
		/// later row with the same key overwrites an earlier one.
		/// </summary>
		private void dataGrid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e) {

			for (int i = e.RowIndex; i < e.RowCount + e.RowIndex ; i++) {

				var row = this.dataGrid.Rows[i];

				var page = row.DataBoundItem as CrawledPage;
				if (page != null) {
					string key = SiteTree.GetPageKey(page);
					this.pageRows[key] = row;
				}
			}
		}

		/// <summary>
		/// data must be a CrawlingSessionHolder, or the cast throws. Every field is copied from it
		/// before SetSpecializedLocalText runs, because the title reads crawlSession and csh.
		/// </summary>
		public override void SetStartingData(object data) {

			csh = (CrawlingSessionHolder)data;
			crawlSession = csh.CrawlingSession;

			// The grid's preferred site is left at its designer value of null when the session has
			// no base URI.
			if (!String.IsNullOrEmpty(crawlSession.BaseUri)) {
				dataGrid.GwtPreferredSiteProperty = crawlSession.BaseUri;
			}

			// find if form is a filtered view
			filterText = csh.FilterText;
			pagesList = csh.CrawledPages;
			totItems = csh.TotPages;
			customFilter = csh.CustomFilter;

			SetSpecializedLocalText();

			base.SetStartingData(data);
		}


		/// <summary>
		/// Init form text
		/// </summary>
		protected override void SetSpecializedLocalText() {

			// The title mask receives the domain, the start date and the display name, in that
			// order.
			string displayedName = ViewSessionForm.GetSessionNameForUI(crawlSession.SessionName);

			string tabTextMask = Strings.TitleTabularViewMask;
			string tabText = String.Format(CultureInfo.CurrentCulture, tabTextMask, crawlSession.Domain, crawlSession.StartDate, displayedName);

			// A holder that already carries a page list is a subset, so the title is extended with
			// its count and percentage.
			if (((CrawlingSessionHolder)this.csh).CrawledPages != null) {
				tabText = ExtendTitle(((CrawlingSessionHolder)this.csh), tabText);
			}

			this.Text = tabText;

			base.SetSpecializedLocalText();
		}

		/// <summary>
		/// Also sets isSubset, which LoadUIOnDataReady uses to pick the header text. The percent
		/// format multiplies by 100, so if GetPerc returns 0.125 the fragment reads "12.5%".
		/// </summary>
		private string ExtendTitle(CrawlingSessionHolder csh, string title) {
			this.isSubset = true;
			const string subSetFragment = " - subset: {0} ({1:0.##%}) {2}";
			decimal perc = UrlSuggestionsForm.GetPerc(csh.CrawledPages.Count, csh.TotPages);
			var subSetFragmentText = String.Format(CultureInfo.CurrentCulture, subSetFragment, csh.CrawledPages.Count,
				perc, csh.FilterText);
			title += subSetFragmentText;
			return title;
		}

		protected override void PrepareData() {

			// Loop database for crawledpages
			if (this.crawlSession != null) {

				// Pages are loaded only when the holder brought none. In that case totItems covers
				// every page of the session.
				if (pagesList == null) {
					pagesList = LoadSessionPagesFromDB(crawlSession);
					totItems = pagesList.Count;
					totHttpRequests = pagesList.Count(x => x.EunumCrawlStatus == NonExploredReason.None);

					if (customFilter != null) {

						// Stores the unfiltered total in the holder, so ExtendTitle computes the
						// percentage against all pages.
						csh.TotPages = pagesList.Count;

						// tell the statusbar to do something
						UseComputedProcessingEvents = true;
						CanStopProcessing = true;
						OnDataProcessing(EventArgs.Empty);
						this.cfManager = new CustomFilterTrait(customFilter);
						this.cfManager.PercentageChanged += this.Processing_PercentageChanged;
						var pcb = new PageContentsBuffer(null);
						this.ProcessingStopped += (s, e) => this.cfManager.StopProcessing();
						pagesList = cfManager.GetFilteredPages(pagesList, pcb);

						OnDataProcessed(EventArgs.Empty);

						// The holder keeps the filtered list and the filter name, so later readers
						// see the subset.
						csh.CrawledPages = pagesList;
						csh.FilterText = customFilter.Name;
						filterText = customFilter.Name;
						// The title is extended only when filtering was not aborted. An aborted
						// run still keeps whatever list GetFilteredPages returned.
						if (!this.cfManager.Aborted) {
							var txt = this.Text;
							txt = ExtendTitle(csh, txt);
							SafeGui.SetText(this, txt);
						}
					}
				}
				else {
					// A list supplied by the holder is used as it is, and only the request count
					// is computed from it.
					totHttpRequests = pagesList.Count(x => x.EunumCrawlStatus == NonExploredReason.None);
				}


				List<CrawledPage> issueList = new List<CrawledPage>();
				List<CrawledPage> nonCrawlableList = new List<CrawledPage>();
				List<CrawledPage> ri = new List<CrawledPage>();

				foreach(CrawledPage crawledPage in pagesList) {
					// Exact, case-sensitive match on the path, so other spellings of the
					// robots.txt path do not count.
					if (crawledPage.Path == "/robots.txt") {
						ri.Add(crawledPage);
					}

					// Responses that are not OK-like are split by sign: non-negative codes become
					// issues, and negative codes, which the grid shows as blank, become
					// non-crawlable pages.
					if (!HttpFetcher.IsOKLikeResponse(crawledPage.StatusCode)) {
						if ((int)crawledPage.StatusCode >= 0) {
							issueList.Add(crawledPage);
						}
						else {
							nonCrawlableList.Add(crawledPage);
						}
					}
				}

				// Each event is raised only when its list is not empty.
				if (issueList.Count != 0) {
					this.OnIssuesFound(new CrawledPageListEventArgs(issueList));
				}
				if (nonCrawlableList.Count != 0) {
					this.OnNonCrawlablesFound(new CrawledPageListEventArgs(nonCrawlableList));
				}
				if (ri.Count != 0) {
					this.OnRobotsTxtsFound(new CrawledPageListEventArgs(ri));
				}
			}

			base.PrepareData();
		}

		/// <summary>
		/// AKA Stop
		/// </summary>
		public override void Abort() {
			if (this.cfManager != null) {
				this.cfManager.Abort();
			}
			base.Abort();
		}

		protected override void LoadUIOnDataReady() {
			// The form may have been closed while the data was being prepared.
			if (IsDisposed) {
				return;
			}

			// The report name uses the filter text, or the default tabular-view name when there is
			// no filter text.
			var exp = new DataGridViewEx.ExportContext { ReportName = ExportableMixin.CalculateExportName(this, String.IsNullOrWhiteSpace(filterText) ? Strings.ExportTabularView : filterText, crawlSession) };

			// Binding raises RowsAdded, and that fills pageRows.
			dataGrid.SortableBind(this.pagesList, exp);

			sessionHeadDescriptor.SetSessionName(crawlSession.SessionName);

			// A session without a base URI shows the "by list" crawl-type label in parentheses.
			string baseUriText = !String.IsNullOrEmpty(crawlSession.BaseUri) ? crawlSession.BaseUri.ToString() : "(" + Strings.EnumCrawlTypeByList + ")";
			sessionHeadDescriptor.SetStartURL(baseUriText);

			sessionHeadDescriptor.SetTotItems(this.totItems);
			sessionHeadDescriptor.SetHttpRequests(this.totHttpRequests);
			sessionHeadDescriptor.SetVisitedPages(crawlSession.FetchedUrls);

			sessionHeadDescriptor.SetSessionStart(crawlSession.StartDate);
			sessionHeadDescriptor.SetSessionEnd(crawlSession.EndDate);
			sessionHeadDescriptor.SetEndReason(crawlSession.CompletionReason);

			string value;
			// With 25 of 200 pages and a filter named X, this reads "25 (12.5%) - X", provided
			// GetPerc returns 0.125.
			if (this.isSubset) {
				const string subSetTextMask = "{0} ({1:0.##%}) - {2}";
				decimal perc = UrlSuggestionsForm.GetPerc(pagesList.Count, totItems);
				var subSetFragmentText = String.Format(CultureInfo.CurrentCulture, subSetTextMask, pagesList.Count,
					perc, filterText);
				value = subSetFragmentText;
			}
			else {
				value = filterText;
			}
			sessionHeadDescriptor.SetFilter(value);

			// The filter label and box are hidden when there is no filter text.
			bool visible = !String.IsNullOrEmpty(value);

			SafeGui.SetVisible(lblFilter, visible);
			SafeGui.SetVisible(txtFilter, visible);

			SafeGui.SetText(txtFilter, value);

			this.OnCountsComputed(new CrawlCountsEventArgs {
				Items = totItems,
				Requests = this.totHttpRequests,
				Pages = crawlSession.FetchedUrls,
                FilterText = value
			});

			base.LoadUIOnDataReady();
		}


		private void dataGrid_Sorted(object sender, EventArgs e) {
			dataGrid.ClearSelection();
		}

		/// <summary>
		/// StatusCode is bound to three columns, and each column renders it in its own way here.
		/// Every data row also gets a text color at the end.
		/// </summary>
		private void dataGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {

			// Text from the helper. Negative codes show as blank.
			if (e.ColumnIndex == this.colStatusCode.Index && e.Value != null) {
				var sc = (HttpStatusCode)e.Value;
				if ((int)sc >= 0) {
					e.Value = StatusCodeGuiHelper.GetStatusCodeText(sc);
				}
				else {
					e.Value = string.Empty;
				}
				e.FormattingApplied = true;
			}
			else if (e.ColumnIndex == this.colStatusCodeInt.Index && e.Value != null) {
				var sc = (HttpStatusCode)e.Value;
				if ((int)sc >= 0) {
					e.Value = ((int)sc).ToString(CultureInfo.InvariantCulture);
				}
				else {
					e.Value = string.Empty;
				}
				e.FormattingApplied = true;
			}
			else if (e.ColumnIndex == this.colIcon.Index && e.Value != null) {
				var sc = (HttpStatusCode)e.Value;
				var row = this.dataGrid.Rows[e.RowIndex];
				var crawledPage = row.DataBoundItem as CrawledPage;
				var cell = row.Cells[this.colIcon.Index] as DataGridViewImageCell;
				cell.ToolTipText = StatusCodeGuiHelper.GetStatusCodeTextFullEx(sc);
				e.Value = StatusCodeGuiHelper.GetBitmap(crawledPage);
				if ((int)sc < 0) {
					cell.ToolTipText = crawledPage.CrawlStatus;
				}
				e.FormattingApplied = true;
			}
			else if (e.ColumnIndex == this.colIndex.Index || e.ColumnIndex == this.colFollow.Index) {
				var row = dataGrid.Rows[e.RowIndex];
				var crawledPage = row.DataBoundItem as CrawledPage;
				if (crawledPage != null) {
					var data = e.ColumnIndex == this.colIndex.Index ? crawledPage.Index : crawledPage.Follow;

					if (!data.HasValue) {
						e.Value = emptyImage;
					}
					else {
						var value = data.Value;
						var img = value ? iconNeutralOK : noEntryImage;
						e.Value = img;
					}
					e.FormattingApplied = true;
				}

			}
			// Row -1 is the header row. Transparent from GetTextColor means the default color is
			// kept.
			if (e.RowIndex != -1) {
				var row = dataGrid.Rows[e.RowIndex];
				var crawledPage = row.DataBoundItem as CrawledPage;
				if (crawledPage != null) {
					var color = SiteTree.GetTextColor(crawledPage);
					if (color != Color.Transparent) {
						e.CellStyle.ForeColor = color;
					}
				}
			}
			
		}

		/// <summary>
		/// Raised on every cell change, even within the same row, and also when
		/// SelectNodeByPagePath sets CurrentCell.
		/// </summary>
		private void dataGrid_CellEnter(object sender, DataGridViewCellEventArgs e) {
			CrawledPage page = GetSelectedPage();
			if (page == null)
				return;
			this.OnPageNodeSelected(new CrawledPageEventArgs(page, null));
		}

		/// <summary>
		/// Returns null when there is no current row or it is not bound to a CrawledPage.
		/// </summary>
		private CrawledPage GetSelectedPage() {
			if (dataGrid.CurrentRow == null) {
				return null;
			}
			return dataGrid.CurrentRow.DataBoundItem as CrawledPage;
		}


		#region IPageNodeSelector Members

		public void SelectNode(CrawledPage page) {
			if (page == null)
				return;

			SelectNodeByPagePath(page);
		}

		public void SelectNode(Uri uri) {
			if (uri == null) {
				return;
			}

			SelectNodeByPagePath(uri.GetLeftPart(UriPartial.Authority) + uri.PathAndQuery);
		}

		/// <summary>
		/// Does nothing when the key is absent, for example a page outside the filtered subset. The
		/// first visible cell becomes current, because setting CurrentCell to a hidden cell throws.
		/// If no cell is visible, the row is selected but the current cell stays where it was.
		/// </summary>
		private void SelectNodeByPagePath(string pagePath) {

			DataGridViewRow row;
			if (this.pageRows.TryGetValue(pagePath, out row)) {
				dataGrid.ClearSelection();
				row.Selected = true;
				var visible = false;
				var cells = row.Cells;
				int i = 0;
				while (!visible && i < cells.Count) {
					visible = row.Cells[i].Visible;
					if (!visible) {
						i++;
					}
				}
				if (visible) {
					dataGrid.CurrentCell = row.Cells[i];
				}
			}
		}

		private void SelectNodeByPagePath(CrawledPage page) {
			if (page == null) {
				return;
			}

			string pagePath = SiteTree.GetPageKey(page);
			this.SelectNodeByPagePath(pagePath);
		}
		
		#endregion IPageNodeSelector Members

		public event EventHandler<CrawledPageEventArgs> PageNodeSelected;

		/// <summary>
		/// Raised synchronously, unlike SessionChanged and CountsComputed.
		/// </summary>
		protected void OnPageNodeSelected(CrawledPageEventArgs e) {
			if (PageNodeSelected != null) {
				PageNodeSelected(this, e);
			}
		}

		public event EventHandler<CrawledPageListEventArgs> IssuesFound;

		protected void OnIssuesFound(CrawledPageListEventArgs e) {
			if (this.IssuesFound != null) {
				this.IssuesFound(this, e);
			}
		}

		public event EventHandler<CrawledPageListEventArgs> NonCrawlablesFound;

		protected void OnNonCrawlablesFound(CrawledPageListEventArgs e) {
			if (this.NonCrawlablesFound != null) {
				this.NonCrawlablesFound(this, e);
			}
		}

		/// <summary>
		/// Raised by OnRobotsTxtsFound.
		/// </summary>
		public event EventHandler<CrawledPageListEventArgs> BotPageFound;

		protected void OnRobotsTxtsFound(CrawledPageListEventArgs e) {
			if (this.BotPageFound != null) {
				this.BotPageFound(this, e);
			}
		}

		#region Finder in page

		/// <summary>
		/// The dialog searches pagesList. A cancel leaves res null, and no event is raised.
		/// </summary>
		private void btnFind_Click(object sender, EventArgs e) {
			ICollection<CrawledPage> res = null;
			SearchPageCriteria searchCriteria = null;

			using (var dialog = new FindPageDialog()) {
				dialog.InitialList = pagesList;
				if (dialog.ShowDialog(FindForm()) == DialogResult.OK) {
					res = dialog.ResultList;
					searchCriteria = dialog.SearchCriteria;
				}
			}

			if (res == null) {
				return;
			}
			this.OnPageNodesFound(new CrawledPagesFoundEventArgs(res, searchCriteria));
		}

		public event EventHandler<CrawledPagesFoundEventArgs> PageNodesFound;

		private void OnPageNodesFound(CrawledPagesFoundEventArgs e) {
			if (PageNodesFound != null) {
				PageNodesFound(this, e);
			}
		}

		#endregion Finder in page

		/// <summary>
		/// The referrer row is selected only if that page is present in this grid.
		/// </summary>
		private void miGoToReferrer_Click(object sender, EventArgs e) {
			CrawledPage page = GetSelectedPage();

			if (page == null) {
				return;
			}

			Uri pageReferrerUri = page.GetPageReferrerFullUri();
			SelectNode(pageReferrerUri);
		}

		private void miCopyFullUrl_Click(object sender, EventArgs e) {
			CrawledPage page = GetSelectedPage();

			if (page == null) {
				return;
			}

			Uri pageUri = page.GetPageFullUri();
			SafeClipboard.SetText(this, pageUri.ToString());
		}

		private void miBrowseUrl_Click(object sender, EventArgs e) {
			CrawledPage page = GetSelectedPage();

			if (page == null) {
				return;
			}

			Uri pageUri = page.GetPageFullUri();
			BrowserLauncher.Start(pageUri.ToString(), this);
		}

		/// <summary>
		/// Opens the screenshot dialog modally for the selected page's full URI.
		/// </summary>
		private void miTakeScreenshot_Click(object sender, EventArgs e) {
			CrawledPage page = GetSelectedPage();

			if (page == null) {
				return;
			}

			Uri pageUri = page.GetPageFullUri();

			using (var dialog = new ShotTakerDialog()) {
				dialog.SetUri(pageUri);
				dialog.ShowDialog(this);
			}
		}

		private void miScreenshotHistory_Click(object sender, EventArgs e) {

			CrawledPage page = GetSelectedPage();

			if (page == null) {
				return;
			}

			TheApp.Instance.Commands.Invoke(CommandType.ScreenshotsByPage, null, page, StartProjectForm.StartMode.LoadProject, null, null, null, -1, null);
		}


		/// <summary>
		/// Does nothing unless a page is selected, a session exists and in-links are enabled for
		/// that session. It then builds an in-links filter from the page URL and invokes the
		/// ListPages command with it.
		/// </summary>
		private void miFindInlinks_Click(object sender, EventArgs e) {

			CrawledPage page = GetSelectedPage();

			if (page == null) {
				return;
			}

			if (this.CrawlSession == null) {
				return;
			}

			if (!PageLinksWindow.InLinksCanBeEnabled(this.CrawlSession)) {
				return;
			}

			var src = page.Url;
			var customFilter = LinksToUrl.GetFilterForInLinks(src);

			TheApp.Instance.Commands.Invoke(CommandType.ListPages, this.CrawlSession, null, StartProjectForm.StartMode.LoadProject, null, null, null, -1, customFilter);
		}

		/// <summary>
		/// The referrer item appears only when ReferrerPath is set. The screenshot items appear
		/// only for OK-like HTML responses, and Find in-links only when the page's session allows
		/// it.
		/// </summary>
		private List<ToolStripItem> ChoseMenuItemsForPage(CrawledPage page) {
			var res = new List<ToolStripItem>();

			if (!String.IsNullOrEmpty(page.ReferrerPath)) {
				res.Add(this.miGoToReferrer);
			}

			res.Add(this.miCopyFullUrl);
			res.Add(this.miBrowseUrl);

			if (HttpFetcher.IsOKLikeResponse(page.StatusCode) && HttpFetcher.IsContentTypeHtml(page.ContentType)) {
				res.Add(this.miTakeScreenshot);
				res.Add(this.miScreenshotHistory);
			}

			if (PageLinksWindow.InLinksCanBeEnabled(page.Session)) {
				res.Add(miFindInlinks);
			}

			return res;
		}

		private void dataGrid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e) {
			// Negative indexes mean header cells, which get no menu.
			if (e.ColumnIndex < 0 || e.RowIndex < 0) {
				return;
			}

			if (e.Button == MouseButtons.Right) {
				this.SetCellContextMenu(e, dataGrid, this.contextMenuStrip);
			}

		}

		/// <summary>
		/// Sets the current cell first, so a right-click also moves the selection and raises
		/// CellEnter. e.X and e.Y are relative to the cell, so they are added to the cell rectangle
		/// to place the menu at the mouse.
		/// </summary>
		protected void SetCellContextMenu(DataGridViewCellMouseEventArgs e, DataGridView grid, ContextMenuStrip contextMenu) {
			grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

			if (!grid.Columns[e.ColumnIndex].IsDataBound) {
				return;
			}

			var cp = grid.Rows[e.RowIndex].DataBoundItem as CrawledPage;
			if (cp == null)
				return;

			var items = ChoseMenuItemsForPage(cp);

			SiteTree.SetMenuItemsVisibility(contextMenu, items);
			var rect = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
			contextMenu.Show(grid, rect.Left + e.X, rect.Top + e.Y);
		}

		private void btnExportToExcel_Click(object sender, EventArgs e) {
			dataGrid.ExportToExcel();
		}

		private void btnExportToCvs_Click(object sender, EventArgs e) {
			dataGrid.ExportToCsv();
		}

		/// <summary>
		/// The options dialog is shown with the skip-non-200 and skip-noindex choices. A cancel
		/// leaves options null and nothing is exported.
		/// </summary>
		private void btnExportToSitemap_Click(object sender, EventArgs e) {
			XmlSitemapExportOptions options = null;
			using (var dialog = new SitemapOptionsDialog()) {
				dialog.ShowSkipNon200Option(true);
				dialog.ShowSkipNoIndexOption(true);
				if (dialog.ShowDialog(this) == DialogResult.OK) {
					options = dialog.GetSitemapOptions();
				}
			}

			if (options == null) {
				return;
			}

			// Numeric ordering is used whenever alphabetical ordering is off.
			var numberAscending = !options.OrderAlphabetically;

			var list = new List<CrawledPage>();
			foreach (var e1 in this.pagesList) {
				// A page is skipped only when it has a canonical path that differs from its
				// crawled URL.
				if (options.SkipNonCanonical && !String.IsNullOrEmpty(e1.CanonicalPath) && e1.PageHasCanonicalDifferentFromCrawledUrl(false)) {
					continue;
				}
				if (options.SkipNon200 && !HttpFetcher.IsOKLikeResponse(e1.StatusCode)) {
					continue;
				}

				if (options.SkipNoIndex) {
					// Under SkipNoIndex, a page with no Index value counts as not indexable and is
					// skipped.
					var index = e1.Index.HasValue && e1.Index.Value;
					if (!index) {
						continue;
					}
				}

				list.Add(e1);
			}

			// The remaining pages are ordered before they are written.
			XmlSitemapExportOptions.OrderPagesToExport(numberAscending, options.UseCanonical, list);

			SitemapCreate.ExportToSitemap(list, options, this);
		}

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;
		private DataGridViewEx dataGrid;
		private System.Windows.Forms.Button btnFind;
		private SessionHeadDescriptor sessionHeadDescriptor;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem miGoToReferrer;
		private System.Windows.Forms.ToolStripMenuItem miCopyFullUrl;
		private System.Windows.Forms.ToolStripMenuItem miBrowseUrl;
		private System.Windows.Forms.ToolStripMenuItem miTakeScreenshot;
		private System.Windows.Forms.ToolStripMenuItem miScreenshotHistory;
		private System.Windows.Forms.Button btnExportToExcel;
		private System.Windows.Forms.Button btnExportToCvs;
		private System.Windows.Forms.ToolTip toolTip;
		private Legend legend;
		private System.Windows.Forms.TextBox txtFilter;
		private System.Windows.Forms.Label lblFilter;
		private System.Windows.Forms.ToolStripMenuItem miFindInlinks;
		private System.Windows.Forms.Button btnExportToSitemap;
		private System.Windows.Forms.DataGridViewImageColumn colIcon;
		private System.Windows.Forms.DataGridViewTextBoxColumn colCrawlingDepth;
		private System.Windows.Forms.DataGridViewTextBoxColumn colCrawlingProgressive;
		private System.Windows.Forms.DataGridViewTextBoxColumn colUriLeftPart;
		private System.Windows.Forms.DataGridViewTextBoxColumn colAuthority;
		private System.Windows.Forms.DataGridViewTextBoxColumn colPath;
		private System.Windows.Forms.DataGridViewTextBoxColumn colPathDecoded;
		private System.Windows.Forms.DataGridViewTextBoxColumn colUrl;
		private System.Windows.Forms.DataGridViewTextBoxColumn colStatusCodeInt;
		private System.Windows.Forms.DataGridViewTextBoxColumn colStatusCode;
		private System.Windows.Forms.DataGridViewTextBoxColumn colCrawlStatus;
		private System.Windows.Forms.DataGridViewTextBoxColumn colTitle;
		private System.Windows.Forms.DataGridViewTextBoxColumn colContentType;
		private System.Windows.Forms.DataGridViewTextBoxColumn colCharacterSet;
		private System.Windows.Forms.DataGridViewTextBoxColumn colCanonicalUrl;
		private System.Windows.Forms.DataGridViewTextBoxColumn colCanonicalPath;
		private System.Windows.Forms.DataGridViewTextBoxColumn colCanonicalPathDecoded;
		private System.Windows.Forms.DataGridViewTextBoxColumn colLocation;
		private System.Windows.Forms.DataGridViewTextBoxColumn colLocationDecoded;
		private System.Windows.Forms.DataGridViewTextBoxColumn colMetaDescription;
		private System.Windows.Forms.DataGridViewTextBoxColumn colMetaRobots;
		private System.Windows.Forms.DataGridViewTextBoxColumn colMetaUARobots;
		private System.Windows.Forms.DataGridViewTextBoxColumn colXRobotsTag;
		private System.Windows.Forms.DataGridViewTextBoxColumn colXRobotsUATag;
		private System.Windows.Forms.DataGridViewImageColumn colIndex;
		private System.Windows.Forms.DataGridViewImageColumn colFollow;
		private System.Windows.Forms.DataGridViewTextBoxColumn colMetaKeywords;
		private System.Windows.Forms.DataGridViewTextBoxColumn colMetaRefresh;
		private System.Windows.Forms.DataGridViewTextBoxColumn colReferrerPath;
		private System.Windows.Forms.DataGridViewTextBoxColumn colReferrerPathDecoded;
		private System.Windows.Forms.DataGridViewTextBoxColumn colTTFB;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFetchTime;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFetchDate;
		private System.Windows.Forms.DataGridViewTextBoxColumn colContentLength;
		private System.Windows.Forms.DataGridViewCheckBoxColumn colTruncated;
		private System.Windows.Forms.DataGridViewTextBoxColumn colBytes;

		/// <summary>
		/// Each column's DataPropertyName names the CrawledPage property it binds to. colIcon,
		/// colStatusCodeInt and colStatusCode all bind StatusCode and are told apart in
		/// dataGrid_CellFormatting.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewTabularForm));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
			this.dataGrid = new DataGridViewEx();
			this.btnFind = new System.Windows.Forms.Button();
			this.sessionHeadDescriptor = new SessionHeadDescriptor();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.miGoToReferrer = new System.Windows.Forms.ToolStripMenuItem();
			this.miCopyFullUrl = new System.Windows.Forms.ToolStripMenuItem();
			this.miBrowseUrl = new System.Windows.Forms.ToolStripMenuItem();
			this.miTakeScreenshot = new System.Windows.Forms.ToolStripMenuItem();
			this.miScreenshotHistory = new System.Windows.Forms.ToolStripMenuItem();
			this.miFindInlinks = new System.Windows.Forms.ToolStripMenuItem();
			this.btnExportToExcel = new System.Windows.Forms.Button();
			this.btnExportToCvs = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.legend = new Legend();
			this.txtFilter = new System.Windows.Forms.TextBox();
			this.lblFilter = new System.Windows.Forms.Label();
			this.btnExportToSitemap = new System.Windows.Forms.Button();
			this.colIcon = new System.Windows.Forms.DataGridViewImageColumn();
			this.colCrawlingDepth = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colCrawlingProgressive = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colUriLeftPart = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colAuthority = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colPathDecoded = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colStatusCodeInt = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colStatusCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colCrawlStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colContentType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colCharacterSet = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colCanonicalUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colCanonicalPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colCanonicalPathDecoded = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colLocation = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colLocationDecoded = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colMetaDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colMetaRobots = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colMetaUARobots = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colXRobotsTag = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colXRobotsUATag = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colIndex = new System.Windows.Forms.DataGridViewImageColumn();
			this.colFollow = new System.Windows.Forms.DataGridViewImageColumn();
			this.colMetaKeywords = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colMetaRefresh = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colReferrerPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colReferrerPathDecoded = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTTFB = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFetchTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFetchDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colContentLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTruncated = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.colBytes = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
			this.contextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGrid
			// 
			this.dataGrid.AllowUserToAddRows = false;
			this.dataGrid.AllowUserToDeleteRows = false;
			this.dataGrid.AllowUserToOrderColumns = true;
			this.dataGrid.AllowUserToResizeRows = false;
			resources.ApplyResources(this.dataGrid, "dataGrid");
			this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.colIcon,
				this.colCrawlingDepth,
				this.colCrawlingProgressive,
				this.colUriLeftPart,
				this.colAuthority,
				this.colPath,
				this.colPathDecoded,
				this.colUrl,
				this.colStatusCodeInt,
				this.colStatusCode,
				this.colCrawlStatus,
				this.colTitle,
				this.colContentType,
				this.colCharacterSet,
				this.colCanonicalUrl,
				this.colCanonicalPath,
				this.colCanonicalPathDecoded,
				this.colLocation,
				this.colLocationDecoded,
				this.colMetaDescription,
				this.colMetaRobots,
				this.colMetaUARobots,
				this.colXRobotsTag,
				this.colXRobotsUATag,
				this.colIndex,
				this.colFollow,
				this.colMetaKeywords,
				this.colMetaRefresh,
				this.colReferrerPath,
				this.colReferrerPathDecoded,
				this.colTTFB,
				this.colFetchTime,
				this.colFetchDate,
				this.colContentLength,
				this.colTruncated,
				this.colBytes});
			this.dataGrid.EnableColumnsSelection = true;
			this.dataGrid.GwtPreferredSiteProperty = null;
			this.dataGrid.MandatoryColumns = null;
			this.dataGrid.MultiSelect = false;
			this.dataGrid.Name = "dataGrid";
			this.dataGrid.ReadOnly = true;
			this.dataGrid.RowContextMenu = null;
			this.dataGrid.ShowRowNumbers = true;
			this.dataGrid.UrlProvider = null;
			this.dataGrid.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_CellEnter);
			this.dataGrid.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGrid_CellMouseDown);
			// 
			// btnFind
			// 
			this.btnFind.Image = Properties.Resources.FindHS;
			resources.ApplyResources(this.btnFind, "btnFind");
			this.btnFind.Name = "btnFind";
			this.btnFind.UseVisualStyleBackColor = true;
			this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
			// 
			// sessionHeadDescriptor
			// 
			resources.ApplyResources(this.sessionHeadDescriptor, "sessionHeadDescriptor");
			this.sessionHeadDescriptor.Name = "sessionHeadDescriptor";
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.miGoToReferrer,
				this.miCopyFullUrl,
				this.miBrowseUrl,
				this.miTakeScreenshot,
				this.miScreenshotHistory,
				this.miFindInlinks});
			this.contextMenuStrip.Name = "contextMenuStrip";
			resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
			// 
			// miGoToReferrer
			// 
			this.miGoToReferrer.Name = "miGoToReferrer";
			resources.ApplyResources(this.miGoToReferrer, "miGoToReferrer");
			this.miGoToReferrer.Click += new System.EventHandler(this.miGoToReferrer_Click);
			// 
			// miCopyFullUrl
			// 
			this.miCopyFullUrl.Name = "miCopyFullUrl";
			resources.ApplyResources(this.miCopyFullUrl, "miCopyFullUrl");
			this.miCopyFullUrl.Click += new System.EventHandler(this.miCopyFullUrl_Click);
			// 
			// miBrowseUrl
			// 
			this.miBrowseUrl.Name = "miBrowseUrl";
			resources.ApplyResources(this.miBrowseUrl, "miBrowseUrl");
			this.miBrowseUrl.Click += new System.EventHandler(this.miBrowseUrl_Click);
			// 
			// miTakeScreenshot
			// 
			resources.ApplyResources(this.miTakeScreenshot, "miTakeScreenshot");
			this.miTakeScreenshot.Name = "miTakeScreenshot";
			this.miTakeScreenshot.Click += new System.EventHandler(this.miTakeScreenshot_Click);
			// 
			// miScreenshotHistory
			// 
			this.miScreenshotHistory.Name = "miScreenshotHistory";
			resources.ApplyResources(this.miScreenshotHistory, "miScreenshotHistory");
			this.miScreenshotHistory.Click += new System.EventHandler(this.miScreenshotHistory_Click);
			// 
			// miFindInlinks
			// 
			this.miFindInlinks.Name = "miFindInlinks";
			resources.ApplyResources(this.miFindInlinks, "miFindInlinks");
			this.miFindInlinks.Click += new System.EventHandler(this.miFindInlinks_Click);
			// 
			// btnExportToExcel
			// 
			resources.ApplyResources(this.btnExportToExcel, "btnExportToExcel");
			this.btnExportToExcel.Image = Properties.Resources.Export2Excel;
			this.btnExportToExcel.Name = "btnExportToExcel";
			this.btnExportToExcel.UseVisualStyleBackColor = true;
			this.btnExportToExcel.Click += new System.EventHandler(this.btnExportToExcel_Click);
			// 
			// btnExportToCvs
			// 
			resources.ApplyResources(this.btnExportToCvs, "btnExportToCvs");
			this.btnExportToCvs.Image = Properties.Resources.Export2CSV;
			this.btnExportToCvs.Name = "btnExportToCvs";
			this.btnExportToCvs.UseVisualStyleBackColor = true;
			this.btnExportToCvs.Click += new System.EventHandler(this.btnExportToCvs_Click);
			// 
			// legend
			// 
			resources.ApplyResources(this.legend, "legend");
			this.legend.Name = "legend";
			// 
			// txtFilter
			// 
			resources.ApplyResources(this.txtFilter, "txtFilter");
			this.txtFilter.Name = "txtFilter";
			this.txtFilter.ReadOnly = true;
			// 
			// lblFilter
			// 
			resources.ApplyResources(this.lblFilter, "lblFilter");
			this.lblFilter.Name = "lblFilter";
			// 
			// btnExportToSitemap
			// 
			resources.ApplyResources(this.btnExportToSitemap, "btnExportToSitemap");
			this.btnExportToSitemap.Image = Properties.Resources.SitemapBase;
			this.btnExportToSitemap.Name = "btnExportToSitemap";
			this.btnExportToSitemap.UseVisualStyleBackColor = true;
			this.btnExportToSitemap.Click += new System.EventHandler(this.btnExportToSitemap_Click);
			// 
			// colIcon
			// 
			this.colIcon.DataPropertyName = "StatusCode";
			resources.ApplyResources(this.colIcon, "colIcon");
			this.colIcon.Name = "colIcon";
			this.colIcon.ReadOnly = true;
			// 
			// colCrawlingDepth
			// 
			this.colCrawlingDepth.DataPropertyName = "CrawlingDepth";
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colCrawlingDepth.DefaultCellStyle = dataGridViewCellStyle1;
			resources.ApplyResources(this.colCrawlingDepth, "colCrawlingDepth");
			this.colCrawlingDepth.Name = "colCrawlingDepth";
			this.colCrawlingDepth.ReadOnly = true;
			// 
			// colCrawlingProgressive
			// 
			this.colCrawlingProgressive.DataPropertyName = "CrawlingProgressive";
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colCrawlingProgressive.DefaultCellStyle = dataGridViewCellStyle2;
			resources.ApplyResources(this.colCrawlingProgressive, "colCrawlingProgressive");
			this.colCrawlingProgressive.Name = "colCrawlingProgressive";
			this.colCrawlingProgressive.ReadOnly = true;
			// 
			// colUriLeftPart
			// 
			this.colUriLeftPart.DataPropertyName = "UriLeftPart";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colUriLeftPart.DefaultCellStyle = dataGridViewCellStyle3;
			resources.ApplyResources(this.colUriLeftPart, "colUriLeftPart");
			this.colUriLeftPart.Name = "colUriLeftPart";
			this.colUriLeftPart.ReadOnly = true;
			// 
			// colAuthority
			// 
			this.colAuthority.DataPropertyName = "Authority";
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colAuthority.DefaultCellStyle = dataGridViewCellStyle4;
			resources.ApplyResources(this.colAuthority, "colAuthority");
			this.colAuthority.Name = "colAuthority";
			this.colAuthority.ReadOnly = true;
			// 
			// colPath
			// 
			this.colPath.DataPropertyName = "Path";
			resources.ApplyResources(this.colPath, "colPath");
			this.colPath.Name = "colPath";
			this.colPath.ReadOnly = true;
			// 
			// colPathDecoded
			// 
			this.colPathDecoded.DataPropertyName = "PathDecodedBeautified";
			resources.ApplyResources(this.colPathDecoded, "colPathDecoded");
			this.colPathDecoded.Name = "colPathDecoded";
			this.colPathDecoded.ReadOnly = true;
			// 
			// colUrl
			// 
			this.colUrl.DataPropertyName = "Url";
			resources.ApplyResources(this.colUrl, "colUrl");
			this.colUrl.Name = "colUrl";
			this.colUrl.ReadOnly = true;
			// 
			// colStatusCodeInt
			// 
			this.colStatusCodeInt.DataPropertyName = "StatusCode";
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colStatusCodeInt.DefaultCellStyle = dataGridViewCellStyle5;
			resources.ApplyResources(this.colStatusCodeInt, "colStatusCodeInt");
			this.colStatusCodeInt.Name = "colStatusCodeInt";
			this.colStatusCodeInt.ReadOnly = true;
			// 
			// colStatusCode
			// 
			this.colStatusCode.DataPropertyName = "StatusCode";
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colStatusCode.DefaultCellStyle = dataGridViewCellStyle6;
			resources.ApplyResources(this.colStatusCode, "colStatusCode");
			this.colStatusCode.Name = "colStatusCode";
			this.colStatusCode.ReadOnly = true;
			// 
			// colCrawlStatus
			// 
			this.colCrawlStatus.DataPropertyName = "CrawlStatus";
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colCrawlStatus.DefaultCellStyle = dataGridViewCellStyle7;
			resources.ApplyResources(this.colCrawlStatus, "colCrawlStatus");
			this.colCrawlStatus.Name = "colCrawlStatus";
			this.colCrawlStatus.ReadOnly = true;
			// 
			// colTitle
			// 
			this.colTitle.DataPropertyName = "Title";
			resources.ApplyResources(this.colTitle, "colTitle");
			this.colTitle.Name = "colTitle";
			this.colTitle.ReadOnly = true;
			// 
			// colContentType
			// 
			this.colContentType.DataPropertyName = "ContentType";
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colContentType.DefaultCellStyle = dataGridViewCellStyle8;
			resources.ApplyResources(this.colContentType, "colContentType");
			this.colContentType.Name = "colContentType";
			this.colContentType.ReadOnly = true;
			// 
			// colCharacterSet
			// 
			this.colCharacterSet.DataPropertyName = "CharacterSet";
			dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colCharacterSet.DefaultCellStyle = dataGridViewCellStyle9;
			resources.ApplyResources(this.colCharacterSet, "colCharacterSet");
			this.colCharacterSet.Name = "colCharacterSet";
			this.colCharacterSet.ReadOnly = true;
			// 
			// colCanonicalUrl
			// 
			this.colCanonicalUrl.DataPropertyName = "CanonicalUrl";
			resources.ApplyResources(this.colCanonicalUrl, "colCanonicalUrl");
			this.colCanonicalUrl.Name = "colCanonicalUrl";
			this.colCanonicalUrl.ReadOnly = true;
			// 
			// colCanonicalPath
			// 
			this.colCanonicalPath.DataPropertyName = "CanonicalPath";
			resources.ApplyResources(this.colCanonicalPath, "colCanonicalPath");
			this.colCanonicalPath.Name = "colCanonicalPath";
			this.colCanonicalPath.ReadOnly = true;
			// 
			// colCanonicalPathDecoded
			// 
			this.colCanonicalPathDecoded.DataPropertyName = "CanonicalPathDecoded";
			resources.ApplyResources(this.colCanonicalPathDecoded, "colCanonicalPathDecoded");
			this.colCanonicalPathDecoded.Name = "colCanonicalPathDecoded";
			this.colCanonicalPathDecoded.ReadOnly = true;
			// 
			// colLocation
			// 
			this.colLocation.DataPropertyName = "Location";
			resources.ApplyResources(this.colLocation, "colLocation");
			this.colLocation.Name = "colLocation";
			this.colLocation.ReadOnly = true;
			// 
			// colLocationDecoded
			// 
			this.colLocationDecoded.DataPropertyName = "LocationDecoded";
			resources.ApplyResources(this.colLocationDecoded, "colLocationDecoded");
			this.colLocationDecoded.Name = "colLocationDecoded";
			this.colLocationDecoded.ReadOnly = true;
			// 
			// colMetaDescription
			// 
			this.colMetaDescription.DataPropertyName = "MetaDescription";
			resources.ApplyResources(this.colMetaDescription, "colMetaDescription");
			this.colMetaDescription.Name = "colMetaDescription";
			this.colMetaDescription.ReadOnly = true;
			// 
			// colMetaRobots
			// 
			this.colMetaRobots.DataPropertyName = "MetaRobots";
			dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colMetaRobots.DefaultCellStyle = dataGridViewCellStyle10;
			resources.ApplyResources(this.colMetaRobots, "colMetaRobots");
			this.colMetaRobots.Name = "colMetaRobots";
			this.colMetaRobots.ReadOnly = true;
			// 
			// colMetaUARobots
			// 
			this.colMetaUARobots.DataPropertyName = "MetaUARobots";
			resources.ApplyResources(this.colMetaUARobots, "colMetaUARobots");
			this.colMetaUARobots.Name = "colMetaUARobots";
			this.colMetaUARobots.ReadOnly = true;
			// 
			// colXRobotsTag
			// 
			this.colXRobotsTag.DataPropertyName = "XRobotsTag";
			resources.ApplyResources(this.colXRobotsTag, "colXRobotsTag");
			this.colXRobotsTag.Name = "colXRobotsTag";
			this.colXRobotsTag.ReadOnly = true;
			// 
			// colXRobotsUATag
			// 
			this.colXRobotsUATag.DataPropertyName = "XRobotsUATag";
			resources.ApplyResources(this.colXRobotsUATag, "colXRobotsUATag");
			this.colXRobotsUATag.Name = "colXRobotsUATag";
			this.colXRobotsUATag.ReadOnly = true;
			// 
			// colIndex
			// 
			this.colIndex.DataPropertyName = "Index";
			resources.ApplyResources(this.colIndex, "colIndex");
			this.colIndex.Name = "colIndex";
			this.colIndex.ReadOnly = true;
			// 
			// colFollow
			// 
			this.colFollow.DataPropertyName = "Follow";
			resources.ApplyResources(this.colFollow, "colFollow");
			this.colFollow.Name = "colFollow";
			this.colFollow.ReadOnly = true;
			// 
			// colMetaKeywords
			// 
			this.colMetaKeywords.DataPropertyName = "MetaKeywords";
			resources.ApplyResources(this.colMetaKeywords, "colMetaKeywords");
			this.colMetaKeywords.Name = "colMetaKeywords";
			this.colMetaKeywords.ReadOnly = true;
			// 
			// colMetaRefresh
			// 
			this.colMetaRefresh.DataPropertyName = "MetaRefresh";
			resources.ApplyResources(this.colMetaRefresh, "colMetaRefresh");
			this.colMetaRefresh.Name = "colMetaRefresh";
			this.colMetaRefresh.ReadOnly = true;
			// 
			// colReferrerPath
			// 
			this.colReferrerPath.DataPropertyName = "ReferrerPath";
			resources.ApplyResources(this.colReferrerPath, "colReferrerPath");
			this.colReferrerPath.Name = "colReferrerPath";
			this.colReferrerPath.ReadOnly = true;
			// 
			// colReferrerPathDecoded
			// 
			this.colReferrerPathDecoded.DataPropertyName = "ReferrerPathDecoded";
			resources.ApplyResources(this.colReferrerPathDecoded, "colReferrerPathDecoded");
			this.colReferrerPathDecoded.Name = "colReferrerPathDecoded";
			this.colReferrerPathDecoded.ReadOnly = true;
			// 
			// colTTFB
			// 
			this.colTTFB.DataPropertyName = "TTFBms";
			dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colTTFB.DefaultCellStyle = dataGridViewCellStyle11;
			resources.ApplyResources(this.colTTFB, "colTTFB");
			this.colTTFB.Name = "colTTFB";
			this.colTTFB.ReadOnly = true;
			// 
			// colFetchTime
			// 
			this.colFetchTime.DataPropertyName = "FetchTimeMS";
			dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colFetchTime.DefaultCellStyle = dataGridViewCellStyle12;
			resources.ApplyResources(this.colFetchTime, "colFetchTime");
			this.colFetchTime.Name = "colFetchTime";
			this.colFetchTime.ReadOnly = true;
			// 
			// colFetchDate
			// 
			this.colFetchDate.DataPropertyName = "FetchDate";
			dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colFetchDate.DefaultCellStyle = dataGridViewCellStyle13;
			resources.ApplyResources(this.colFetchDate, "colFetchDate");
			this.colFetchDate.Name = "colFetchDate";
			this.colFetchDate.ReadOnly = true;
			// 
			// colContentLength
			// 
			this.colContentLength.DataPropertyName = "ContentLength";
			dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colContentLength.DefaultCellStyle = dataGridViewCellStyle14;
			resources.ApplyResources(this.colContentLength, "colContentLength");
			this.colContentLength.Name = "colContentLength";
			this.colContentLength.ReadOnly = true;
			// 
			// colTruncated
			// 
			this.colTruncated.DataPropertyName = "Truncated";
			resources.ApplyResources(this.colTruncated, "colTruncated");
			this.colTruncated.Name = "colTruncated";
			this.colTruncated.ReadOnly = true;
			// 
			// colBytes
			// 
			this.colBytes.DataPropertyName = "Bytes";
			dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colBytes.DefaultCellStyle = dataGridViewCellStyle15;
			resources.ApplyResources(this.colBytes, "colBytes");
			this.colBytes.Name = "colBytes";
			this.colBytes.ReadOnly = true;
			// 
			// ViewTabularForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnExportToSitemap);
			this.Controls.Add(this.txtFilter);
			this.Controls.Add(this.lblFilter);
			this.Controls.Add(this.legend);
			this.Controls.Add(this.btnExportToCvs);
			this.Controls.Add(this.btnExportToExcel);
			this.Controls.Add(this.sessionHeadDescriptor);
			this.Controls.Add(this.btnFind);
			this.Controls.Add(this.dataGrid);
			this.Name = "ViewTabularForm";
			this.Controls.SetChildIndex(this.dataGrid, 0);
			this.Controls.SetChildIndex(this.btnFind, 0);
			this.Controls.SetChildIndex(this.sessionHeadDescriptor, 0);
			this.Controls.SetChildIndex(this.btnExportToExcel, 0);
			this.Controls.SetChildIndex(this.btnExportToCvs, 0);
			this.Controls.SetChildIndex(this.legend, 0);
			this.Controls.SetChildIndex(this.lblFilter, 0);
			this.Controls.SetChildIndex(this.txtFilter, 0);
			this.Controls.SetChildIndex(this.btnExportToSitemap, 0);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
			this.contextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

	}
}
