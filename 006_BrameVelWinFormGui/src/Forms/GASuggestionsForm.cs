/*
 * Builds a Google Analytics and Tag Manager report for one stored crawl session. The host calls
 * SetStartingData with the session. PrepareData then loads the session's pages from the database
 * and runs BL.GASuggestions.Compute on them. LoadUIOnDataReady turns the results into a summary
 * grid, one suggestion grid per check tab, a breakdown grid with a pie chart, and a table of how
 * often each GA and GTM code was found. The fields crawlSession, gaSugg, summaryDic and totItems
 * carry state between these steps, and page selections and robots pages found are passed on to the
 * parent form as events.
 */
namespace BrameVel.WinFormGui.Forms {
    using System;
    using Util;
    using Spider.DB.Entities;
    using Local;
    using BL;
    using System.Collections.Generic;
    using System.Linq;
    using Spider;
    using System.Windows.Forms;
    using WinFormGui.Controls;
    using ZedGraph;
    using System.Drawing;
    using Constants;

    /// <summary>
    /// Report form that views a session already stored, not a running crawl, so it has no live
    /// crawler to expose.
    /// </summary>
    public class GASuggestionsForm :
        TabForm,
        WinFormGui.GuiInterfaces.IRobotsTxtFounder,
        WinFormGui.GuiInterfaces.IPageNodeSelector,
        WinFormGui.GuiInterfaces.IPagePropertiesFeeder,
        WinFormGui.GuiInterfaces.IPageDomFeeder,
        WinFormGui.GuiInterfaces.IPageHtmlFeeder,
        WinFormGui.GuiInterfaces.IPageSingleSerpPreviewFeeder,
        WinFormGui.GuiInterfaces.IPageAssetsFeeder,
        WinFormGui.GuiInterfaces.ICrawlSessionViewer,
        IExportable {
        /// <summary>
        /// Set only by SetStartingData; while it is null, PrepareData does no computing.
        /// </summary>
        CrawlingSession crawlSession;

        public CrawlingSession CrawlSession { get { return crawlSession; } }

        /// <summary>
        /// Always null, because this form reads stored pages rather than driving a crawler.
        /// </summary>
        public BrameVel.Spider.ISiteCrawler Crawler { get { return null; } }

        /// <summary>
        /// Explicit interface members that forward to the public properties above.
        /// </summary>
        BrameVel.Spider.DB.Entities.CrawlingSession WinFormGui.GuiInterfaces.ICrawlSessionViewer.CrawlSession { get { return CrawlSession; } }
        BrameVel.Spider.ISiteCrawler WinFormGui.GuiInterfaces.ICrawlSessionViewer.Crawler { get { return Crawler; } }

        public event EventHandler<BrameVel.Spider.ItemEventArgs<CrawlingSession>> SessionChanged;

        /// <summary>
        /// Uses the delegate's BeginInvoke, so handlers run asynchronously and not on the caller's
        /// thread; a handler that touches controls must marshal to the UI thread itself.
        /// </summary>
        protected void OnSessionChanged(BrameVel.Spider.ItemEventArgs<CrawlingSession> e)
        {
            if (SessionChanged != null)
                SessionChanged.BeginInvoke(this, e, null, null);
        }

        public event EventHandler<WinFormGui.GuiInterfaces.CrawlCountsEventArgs> CountsComputed;

        /// <summary>
        /// Raised asynchronously in the same way as SessionChanged, after LoadUIOnDataReady has
        /// worked out the counts.
        /// </summary>
        protected void OnCountsComputed(WinFormGui.GuiInterfaces.CrawlCountsEventArgs e)
        {
            if (CountsComputed != null)
                CountsComputed.BeginInvoke(this, e, null, null);
        }

        /// <summary>
        /// totItems counts every page loaded for the session; totHttpRequests counts only the pages
        /// whose crawl status is NonExploredReason.None. Both are set in PrepareData.
        /// </summary>
        int totItems = 0, totHttpRequests;

        /// <summary>
        /// Created fresh on each PrepareData and null before the first one, which is why the stop,
        /// abort and select handlers check it first.
        /// </summary>
        BrameVel.BL.GASuggestions gaSugg;

        /// <summary>
        /// Holds one summary item per check, keyed by its enum. SetSummary fills it, and it is read
        /// both to build the summary grid rows and to give each suggestion grid its item.
        /// </summary>
        Dictionary<GASuggEnum, SuggestionSummaryItem> summaryDic =
            new Dictionary<GASuggEnum, SuggestionSummaryItem>();

        public GASuggestionsForm() {
            InitializeComponent();
            // Url and Title are made mandatory on every suggestion grid, so these columns cannot
            // be hidden by column selection.
            suggGridMissingGACode.SetMandatoryColumns(
                SuggestionGridP.Column.Url,
                SuggestionGridP.Column.Title
            );

            suggGridRepeatedGACode.SetMandatoryColumns(
                SuggestionGridP.Column.Url,
                SuggestionGridP.Column.Title
            );

            suggGridMultipleGACode.SetMandatoryColumns(
                SuggestionGridP.Column.Url,
                SuggestionGridP.Column.Title
            );

            suggGridHavingSynchScript.SetMandatoryColumns(
                SuggestionGridP.Column.Url,
                SuggestionGridP.Column.Title
            );

            suggGridWithGACustomVars.SetMandatoryColumns(
                SuggestionGridP.Column.Url,
                SuggestionGridP.Column.Title
            );

            suggGridHavingUrchinCode.SetMandatoryColumns(
                SuggestionGridP.Column.Url,
                SuggestionGridP.Column.Title
            );

            suggGridNoGaAndNoGtm.SetMandatoryColumns(
                SuggestionGridP.Column.Url,
                SuggestionGridP.Column.Title
            );

            suggGridBothGaAndGtm.SetMandatoryColumns(
                SuggestionGridP.Column.Url,
                SuggestionGridP.Column.Title
            );

            // temporarily disabled, to simplify the report - meddles with the index of page that are being used in gridview selection
            tabControl.TabPages.Remove(tabWithGACustomVars);

            // RegisterPageSelectors calls back with each selector found under the tab pages;
            // unsubscribing before subscribing keeps OnPageNodeSelected attached only once, even
            // if the same selector is registered again.
            UrlSuggestionsForm.RegisterPageSelectors(tabControl.TabPages, x => {
                // avoid double subscribption
                x.PageNodeSelected -= OnPageNodeSelected;

                x.PageNodeSelected += OnPageNodeSelected;
            });

            // A user stop request is passed on to the running computation, if one exists.
            ProcessingStopped += (s, e) => {
                if (gaSugg != null)
                    gaSugg.StopProcessing();
            };
        }

        /// <summary>
        /// Note: this gets called after ctor
        /// </summary>
        /// <param name="data"></param>
        public override void SetStartingData(object data) {
            // data must be a non-null CrawlingSession: the cast throws for any other type, and
            // SetSpecializedLocalText reads members of the session straight away.
            this.crawlSession = (CrawlingSession)data;
            SetSpecializedLocalText();

            base.SetStartingData(data);
        }

        protected override void SetSpecializedLocalText() {
            // The window title is the localized mask filled with the session's domain and its
            // display name, formatted with the current culture.
            var sName = ViewSessionForm.GetSessionNameForUI(crawlSession.SessionName);
            var title = WinFormGui.Resources.Strings.TitleGASuggestionsMask;

            this.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, title, crawlSession.Domain, sName);

            base.SetSpecializedLocalText();
        }


        /// <summary>
        /// Note: this must take time // must be opnly DB related being the UI is not thread safe
        /// </summary>
        protected override void PrepareData() {
            // Runs off the UI thread, so it only reads data and computes; every control is filled
            // later in LoadUIOnDataReady.
            if (this.crawlSession != null) {
                var pageList = LoadSessionPagesFromDB(crawlSession);
                totItems = pageList.Count;
                // For example, 10 loaded pages of which 7 have status None give totItems 10 and
                // totHttpRequests 7.
                totHttpRequests = pageList.Count(x => x.EunumCrawlStatus == NonExploredReason.None);

                gaSugg = new BL.GASuggestions();
                // Progress from the computation feeds the form's shared percentage handler.
                gaSugg.PercentageChanged += Processing_PercentageChanged;

                UseComputedProcessingEvents = true;
                try {
                    // OnDataProcessing is raised before Compute, and OnDataProcessed is raised in
                    // the finally block, so listeners see the end of processing even when Compute
                    // throws.
                    OnDataProcessing(EventArgs.Empty);
                    gaSugg.Compute(pageList);
                } catch (Exception ex) {
                    // Any failure is wrapped with the session's base URI and page count, so the
                    // report error carries its context.
                    throw new Spider.Exceptions.ComputeReportException(ex) { BaseUri = crawlSession.BaseUri, TotPages = totItems };
                } finally {
                    OnDataProcessed(EventArgs.Empty);
                }

                // Robots pages are announced only when the computation found at least one.
                if (gaSugg.BotPages != null && gaSugg.BotPages.Count > 0)
                    OnRobotsTxtsFound(new BrameVel.WinFormGui.Controls.CrawledPageListEventArgs(gaSugg.BotPages));
            }
            base.PrepareData();
        }

        /// <summary>
        /// in questa chiamata devo stoppare le operazioni in background
        /// </summary>
        public override void Abort()
        {
            // Background work is aborted before the base class marks the form as aborted.
            if (gaSugg != null)
                gaSugg.Abort();
            base.Abort();
        }

        protected override void LoadUIOnDataReady()
        {
            // The form may have been closed or aborted between the background preparation and this
            // UI step; in either case nothing is bound.
            if (IsDisposed)
                return;

            if (Aborted)
                return;


            // ValidPages is the denominator for every summary row. Missing, repeated,
            // synchronous-script and Urchin code are rated Error, while multiple codes, custom
            // variables, neither GA nor GTM, and both GA and GTM are rated Warning.
            int totValidPages = this.gaSugg.ValidPages;

            // se le collezioni sono vuote il tab si colora di verde o grigio come se non esistesse proprio

            SetSummary(
                tabMissingGACode,
                GASuggEnum.MissingCode,
                gaSugg.ListMissingCode.Count, totValidPages, SuggestionSummaryItem.EnumAlertLevel.Error
            );

            SetSummary(
                tabRepeatedGACode,
                GASuggEnum.RepeatedCode,
                gaSugg.ListRepeatedCode.Count, totValidPages, SuggestionSummaryItem.EnumAlertLevel.Error
            );

            SetSummary(
                tabMultipleGACode,
                GASuggEnum.MultipleCode,
                gaSugg.ListMultipleCodes.Count, totValidPages, SuggestionSummaryItem.EnumAlertLevel.Warning
            );

            SetSummary(
                tabHavingSynchScript,
                GASuggEnum.SynchScript,
                gaSugg.ListSynchScript.Count, totValidPages, SuggestionSummaryItem.EnumAlertLevel.Error
            );

            // The custom-variables tab is removed in the constructor, but its entry is still
            // created, because SetList below reads summaryDic[CustomVars] and would throw without
            // it.
            SetSummary(
                tabWithGACustomVars,
                GASuggEnum.CustomVars,
                gaSugg.ListCustomVars.Count, totValidPages, SuggestionSummaryItem.EnumAlertLevel.Warning
            );

            SetSummary(
                tabHavingUrchinCode,
                GASuggEnum.UrchinCode,
                gaSugg.ListUrchinCode.Count, totValidPages, SuggestionSummaryItem.EnumAlertLevel.Error
            );

            SetSummary(
                tabNoGaAndNoGtm,
                GASuggEnum.NoGaAndNoGtm,
                gaSugg.ListNoGaAndNoGtm.Count, totValidPages, SuggestionSummaryItem.EnumAlertLevel.Warning
            );

            SetSummary(
                tabBothGaAndGtm,
                GASuggEnum.BothGaAndGtm,
                gaSugg.ListBothGaAndGtm.Count, totValidPages, SuggestionSummaryItem.EnumAlertLevel.Warning
            );

            // Builds one summary row per tab still present, in tab order.
            var ssi = new List<SuggestionSummaryItem>();
            // Starts at 1 to skip the summary tab at index 0. For example, 9 designed tabs minus
            // the removed one give TabCount 8, so i runs from 1 to 7 and makes 7 rows. First
            // throws if any remaining tab has no SetSummary entry.
            for (int i = 1; i < tabControl.TabCount; i++)
                ssi.Add(summaryDic.Values.First((x) => x.TabPage == tabControl.TabPages[i]));
            // The export file name comes from the GA suggestions export title and the session.
            var outmodel = new DataGridViewEx.ExportContext { ReportName = ExportableMixin.CalculateExportName(this, WinFormGui.Resources.Strings.ExportGASuggestions, crawlSession) };
            gridSummary.SortableBind(ssi, outmodel);


            // Each grid gets its page list, its summary item, a localized description, the session
            // and the total page count.
            suggGridMissingGACode.SetList(
                gaSugg.ListMissingCode,
                summaryDic[GASuggEnum.MissingCode],
                WinFormGui.Resources.Strings.GASuggestionsPagesMissingGACode,
                crawlSession, totItems
            );

            suggGridRepeatedGACode.SetList(
                gaSugg.ListRepeatedCode,
                summaryDic[GASuggEnum.RepeatedCode],
                WinFormGui.Resources.Strings.GASuggestionsPagesWithRepeatedGACode,
                crawlSession, totItems
            );

            suggGridMultipleGACode.SetList(
                gaSugg.ListMultipleCodes,
                summaryDic[GASuggEnum.MultipleCode],
                WinFormGui.Resources.Strings.GASuggestionsPagesWithMultipleGACodes,
                crawlSession, totItems
            );

            suggGridHavingSynchScript.SetList(
                gaSugg.ListSynchScript,
                summaryDic[GASuggEnum.SynchScript],
                WinFormGui.Resources.Strings.GASuggestionsPagesWithSynchronousScript,
                crawlSession, totItems
            );

            suggGridWithGACustomVars.SetList(
                gaSugg.ListCustomVars,
                summaryDic[GASuggEnum.CustomVars],
                WinFormGui.Resources.Strings.GASuggestionsPagesWithCustomVariables,
                crawlSession, totItems
            );

            suggGridHavingUrchinCode.SetList(
                gaSugg.ListUrchinCode,
                summaryDic[GASuggEnum.UrchinCode],
                WinFormGui.Resources.Strings.GASuggestionsPagesWithOldUrchinCode,
                crawlSession, totItems
            );

            suggGridNoGaAndNoGtm.SetList(
                gaSugg.ListNoGaAndNoGtm,
                summaryDic[GASuggEnum.NoGaAndNoGtm],
                WinFormGui.Resources.Strings.GASuggestionsPagesWithNoGaAndNoGtm,
                crawlSession, totItems
            );

            suggGridBothGaAndGtm.SetList(
                gaSugg.ListBothGaAndGtm,
                summaryDic[GASuggEnum.BothGaAndGtm],
                WinFormGui.Resources.Strings.GASuggestionsPagesWithBothGaAndGtm,
                crawlSession, totItems
            );


            // The breakdown is shown both as a table and as a pie chart built from the same
            // counters.
            BindBreakDown(gaSugg.BreakDown, gridBreakDown);

            GraphBreakDown(gaSugg.BreakDown, zgc);


            // dgvCodes
            var codeCounters = new List<CodeCounter>();

            #region bind GA codes

            var ccGAList = new List<CodeCounter>();
            // One row per distinct GA code, counting the entries stored under that code.
            foreach (var codeSwap in gaSugg.DicGACodes.Keys) {
                ccGAList.Add(new CodeCounter {
                    Code = codeSwap,
                    Count = gaSugg.DicGACodes[codeSwap].Count,
                    CodeType = CodeCounter.EnumCodeType.GA
                });
            }
            // Sorted by count, highest first. GA rows come before GTM rows, and each block is
            // sorted on its own: counts 3 and 5 become 5, 3.
            ccGAList.Sort((x, y) => y.Count.CompareTo(x.Count));
            codeCounters.AddRange(ccGAList);

            #endregion

            #region bind GMT codes

            var ccGMTList = new List<CodeCounter>();
            // Same as the GA block, but for GTM codes, tagged with the GTM code type.
            foreach (var codeSwap in gaSugg.DicGmtCodes.Keys) {
                ccGMTList.Add(new CodeCounter {
                    Code = codeSwap,
                    Count = gaSugg.DicGmtCodes[codeSwap].Count,
                    CodeType = CodeCounter.EnumCodeType.GTM
                });
            }
            ccGMTList.Sort((x, y) => y.Count.CompareTo(x.Count));
            codeCounters.AddRange(ccGMTList);

            #endregion

            DataGridViewEx.ExportContext outgACodesmodel = new DataGridViewEx.ExportContext { ReportName = ExportableMixin.CalculateExportName(this, WinFormGui.Resources.Strings.ExportGASuggestions, crawlSession) }; //@perf: unneeded allocation!
            dgvCodes.SortableBind(codeCounters, outgACodesmodel);



            // Shows analysed pages against all pages; with ValidPages 80 and totItems 100, the
            // localized mask is filled with 80 and 100.
            var msg = string.Format(System.Globalization.CultureInfo.CurrentCulture, WinFormGui.Resources.Strings.PerfSuggestionsAnalyzedXOutOfY, this.gaSugg.ValidPages, totItems);
            // Items and Requests come from PrepareData, while Pages is the session's fetched URL
            // count.
            OnCountsComputed(new WinFormGui.GuiInterfaces.CrawlCountsEventArgs { Items = totItems, Requests = totHttpRequests, Pages = crawlSession.FetchedUrls, FilterText = msg });

            base.LoadUIOnDataReady();
        }

        /// <summary>
        /// Makes five rows in a fixed order: non-HTML, truncated, empty, HTML, total. DescrFunc
        /// holds a lambda, so the localized text is read when the description is asked for, not
        /// when the row is built.
        /// </summary>
        private static void BindBreakDown(CountersBreakDownGA breakDown, DataGridView grid) {
            var allDescriptors = new List<BreakDownDescriptor>();
            allDescriptors.Add(new BreakDownDescriptor { Value = breakDown.NonHtmlItems, DescrFunc = () => WinFormGui.Resources.Strings.GASuggBreakdownNonHtmlItems });


            allDescriptors.Add(new BreakDownDescriptor { Value = breakDown.TruncatedItems, DescrFunc = () => WinFormGui.Resources.Strings.GASuggBreakdownTruncatedItems });
            allDescriptors.Add(new BreakDownDescriptor { Value = breakDown.EmptyItems, DescrFunc = () => WinFormGui.Resources.Strings.GASuggBreakdownEmptyItems });
            allDescriptors.Add(new BreakDownDescriptor { Value = breakDown.HtmlItems, DescrFunc = () => WinFormGui.Resources.Strings.GASuggBreakdownHtmlItems });
            allDescriptors.Add(new BreakDownDescriptor { Value = breakDown.TotalItems, DescrFunc = () => WinFormGui.Resources.Strings.GASuggBreakdownTotalItems });

            grid.DataSource = allDescriptors;
        }

        /// <summary>
        /// Shared with other forms. It clears any earlier curves and graphic objects first, so
        /// calling it again replaces the chart instead of adding to it.
        /// </summary>
        internal static void GraphBreakDown(CountersBreakDownGA breakDown, ZedGraphControl zgc) {
            zgc.Visible = true;
            //clear grafico precedente
            zgc.GraphPane.CurveList.Clear();
            zgc.GraphPane.GraphObjList.Clear();

            // With zero items the chart is redrawn empty and no slices are added.
            if (breakDown.TotalItems == 0) {
                zgc.AxisChange();
                zgc.Invalidate();
                zgc.Refresh();
                return;
            }

            var gPane = zgc.GraphPane;

            // Set the titles and axis labels
            gPane.Title.IsVisible = false;
            gPane.Chart.Fill.Type = ZedGraph.FillType.None;
            gPane.Legend.IsVisible = false;

            // Only two slices are drawn, non-HTML and HTML, each given the total; truncated and
            // empty items appear only in the breakdown grid.
            HtmlSuggestionsForm.AddSlice(gPane, breakDown.NonHtmlItems, Color.Gray, Color.White, 45, 0, "Non HTML", breakDown.TotalItems);
            HtmlSuggestionsForm.AddSlice(gPane, breakDown.HtmlItems, Color.Green, Color.White, 45, .2, "HTML", breakDown.TotalItems);

            zgc.AxisChange();
            zgc.Invalidate();
            zgc.Refresh();
        }

        /// <summary>
        /// Assigning through the indexer replaces any earlier item for the same check, so a
        /// repeated load does not throw on a duplicate key.
        /// </summary>
        void SetSummary(TabPage tabPage, GASuggEnum suggEnum, int count, int totValidPages, SuggestionSummaryItem.EnumAlertLevel alertLevel) {
            SuggestionSummaryItem sItem = new SuggestionSummaryItem(tabPage, count, totValidPages, alertLevel);
            summaryDic[suggEnum] = sItem;
        }

        // Note: in generico lo userei anche per griglie non fittiziamente create e le sottoscriverei col suo IPageSelector
        private void gridSummary_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            // Clicks are ignored until the form is activated.
            if (!base.IsActivated) return; // might happen if delegated to LoadUIonDataReady

            // note: 1. this would mean 2 active selections - all 0 > better set the tab!
            if (e.RowIndex < 0) return;
            // Only the description column, which is the link column, switches tabs.
            if (e.ColumnIndex != colSummaryDescription.Index) return;


            var si = gridSummary.Rows[e.RowIndex].DataBoundItem as SuggestionSummaryItem;
            if (si == null) return;

            // Each summary item holds its own TabPage, so the click goes straight to that check's
            // tab.
            tabControl.SelectTab(si.TabPage);
        }

        // Note: in generico lo userei anche per links graphics e sottoscriverei col suo IPageSelector
        private void lnkShowSummary_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // Brings the user back to the summary tab from any check tab.
            tabControl.SelectTab(tabSummary);
        }

        /// <summary>
        /// cells will me marked in blue at mouse down at next select
        /// they will be selected at mouse up at next select
        /// </summary>
        private void tabControl_Selected(object sender, TabControlEventArgs e) {
            /// Note: there will be 2 awkwardly selected row; one being the selected tabpage, the other being the one clicked on the tab pages
            /// (being the action of Selected happening on mouse down - the cell being selected on mouse up)
            /// Forcing a select on DoubleClick would have no sense

            var pg = UrlSuggestionsForm.GetSelectedPage(e.TabPage);
            // Tells the parent which page is selected in the newly shown tab; if that tab has no
            // selection, the page passed on is whatever GetSelectedPage returns for it.
            OnPageNodeSelected(sender, new WinFormGui.Controls.CrawledPageEventArgs(pg, null));
        }

        private void tabControl_Selecting(object sender, TabControlCancelEventArgs e) {
            // Tab changes are blocked while data is loading, because the grids are being rebound
            // then.
            e.Cancel = LoadingData; // do not change tab while refreshing
        }

        /// <summary>
        /// Raised synchronously on the caller's thread, unlike SessionChanged and CountsComputed.
        /// </summary>
        protected void OnPageNodeSelected(object sender, BrameVel.WinFormGui.Controls.CrawledPageEventArgs e) {
            if (PageNodeSelected != null)
                PageNodeSelected(sender, e);
        }

        /// <summary>
        /// Callable by the parent-form
        /// </summary>
        public event EventHandler<BrameVel.WinFormGui.Controls.CrawledPageEventArgs> PageNodeSelected;

        /// <summary>
        /// The external selection order should trigger the event; but is only possible for DataBoundItems
        /// An alternative would be looping tabs and selecting a page
        /// </summary>
        /// <param name="page"></param>
        public void SelectNode(CrawledPage page) {
            // cannot be implemented - pages are not cloned on DBBoundItems
        }

        /// <summary>
        /// Only robots pages collected by the computation can be selected by URI, looked up by
        /// uri.ToString(). A URI not found, or a call made before Compute, does nothing.
        /// </summary>
        public void SelectNode(Uri uri) {
            if (uri == null) return;

            CrawledPage cPage;
            // Each part is checked for null because gaSugg and its dictionary may not exist yet.
            if (gaSugg != null && gaSugg.BotPagesDic != null && gaSugg.BotPagesDic.TryGetValue(uri.ToString(), out cPage)) {
                OnPageNodeSelected(this, new BrameVel.WinFormGui.Controls.CrawledPageEventArgs(cPage, null));
            }
        }

        public event EventHandler<CrawledPageListEventArgs> BotPageFound;

        /// <summary>
        /// Raised synchronously, and only from PrepareData when robots pages were found.
        /// </summary>
        protected void OnRobotsTxtsFound(CrawledPageListEventArgs e) {
            if (BotPageFound != null)
                BotPageFound(this, e);
        }

        /// <summary>
        /// Gives selected link cells the highlight text color so they stay readable on the
        /// selection background, and sets the visited color to the link color so clicked links look
        /// the same.
        /// </summary>
        private void gridSummary_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            // http://msdn.microsoft.com/en-us/library/ms216524.aspx#Y666
            var colLink = gridSummary.Columns[e.ColumnIndex] as DataGridViewLinkColumn;
            if (colLink != null) {
                // The cast is safe only because the column was found to be a link column just
                // above.
                var linkCell = (DataGridViewLinkCell)gridSummary.Rows[e.RowIndex].Cells[e.ColumnIndex];

                if (linkCell.Selected) linkCell.LinkColor = SystemColors.HighlightText;
                else linkCell.LinkColor = colLink.LinkColor;

                linkCell.VisitedLinkColor = linkCell.LinkColor;
            }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer's component container before the base class disposes the form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout. The order of tabControl.Controls.Add sets the tab indexes,
        /// and the summary loop in LoadUIOnDataReady depends on tabSummary being index 0.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GASuggestionsForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabSummary = new System.Windows.Forms.TabPage();
            this.zgc = new ZedGraph.ZedGraphControl();
            this.label1 = new System.Windows.Forms.Label();
            this.dgvCodes = new BrameVel.WinFormGui.Controls.DataGridViewEx();
            this.colCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCodeType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblReports = new System.Windows.Forms.Label();
            this.lblBreakdown = new System.Windows.Forms.Label();
            this.gridSummary = new BrameVel.WinFormGui.Controls.DataGridViewEx();
            this.colSummaryDescription = new System.Windows.Forms.DataGridViewLinkColumn();
            this.colSummaryCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTotValidPages = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPercentage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBitmap = new System.Windows.Forms.DataGridViewImageColumn();
            this.gridBreakDown = new BrameVel.WinFormGui.Controls.DataGridViewEx();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabMissingGACode = new System.Windows.Forms.TabPage();
            this.suggGridMissingGACode = new BrameVel.WinFormGui.Controls.SuggestionGridP();
            this.tabRepeatedGACode = new System.Windows.Forms.TabPage();
            this.suggGridRepeatedGACode = new BrameVel.WinFormGui.Controls.SuggestionGridP();
            this.tabMultipleGACode = new System.Windows.Forms.TabPage();
            this.suggGridMultipleGACode = new BrameVel.WinFormGui.Controls.SuggestionGridP();
            this.tabHavingSynchScript = new System.Windows.Forms.TabPage();
            this.suggGridHavingSynchScript = new BrameVel.WinFormGui.Controls.SuggestionGridP();
            this.tabHavingUrchinCode = new System.Windows.Forms.TabPage();
            this.suggGridHavingUrchinCode = new BrameVel.WinFormGui.Controls.SuggestionGridP();
            this.tabWithGACustomVars = new System.Windows.Forms.TabPage();
            this.suggGridWithGACustomVars = new BrameVel.WinFormGui.Controls.SuggestionGridP();
            this.tabNoGaAndNoGtm = new System.Windows.Forms.TabPage();
            this.suggGridNoGaAndNoGtm = new BrameVel.WinFormGui.Controls.SuggestionGridP();
            this.tabBothGaAndGtm = new System.Windows.Forms.TabPage();
            this.suggGridBothGaAndGtm = new BrameVel.WinFormGui.Controls.SuggestionGridP();
            this.lnkShowSummary = new System.Windows.Forms.LinkLabel();
            this.tabControl.SuspendLayout();
            this.tabSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCodes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridBreakDown)).BeginInit();
            this.tabMissingGACode.SuspendLayout();
            this.tabRepeatedGACode.SuspendLayout();
            this.tabMultipleGACode.SuspendLayout();
            this.tabHavingSynchScript.SuspendLayout();
            this.tabHavingUrchinCode.SuspendLayout();
            this.tabWithGACustomVars.SuspendLayout();
            this.tabNoGaAndNoGtm.SuspendLayout();
            this.tabBothGaAndGtm.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.tabSummary);
            this.tabControl.Controls.Add(this.tabMissingGACode);
            this.tabControl.Controls.Add(this.tabRepeatedGACode);
            this.tabControl.Controls.Add(this.tabMultipleGACode);
            this.tabControl.Controls.Add(this.tabHavingSynchScript);
            this.tabControl.Controls.Add(this.tabHavingUrchinCode);
            this.tabControl.Controls.Add(this.tabWithGACustomVars);
            this.tabControl.Controls.Add(this.tabNoGaAndNoGtm);
            this.tabControl.Controls.Add(this.tabBothGaAndGtm);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl_Selecting);
            this.tabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl_Selected);
            // 
            // tabSummary
            // 
            resources.ApplyResources(this.tabSummary, "tabSummary");
            this.tabSummary.Controls.Add(this.zgc);
            this.tabSummary.Controls.Add(this.label1);
            this.tabSummary.Controls.Add(this.dgvCodes);
            this.tabSummary.Controls.Add(this.lblReports);
            this.tabSummary.Controls.Add(this.lblBreakdown);
            this.tabSummary.Controls.Add(this.gridSummary);
            this.tabSummary.Controls.Add(this.gridBreakDown);
            this.tabSummary.Name = "tabSummary";
            this.tabSummary.UseVisualStyleBackColor = true;
            // 
            // zgc
            // 
            resources.ApplyResources(this.zgc, "zgc");
            this.zgc.Name = "zgc";
            this.zgc.ScrollGrace = 0D;
            this.zgc.ScrollMaxX = 0D;
            this.zgc.ScrollMaxY = 0D;
            this.zgc.ScrollMaxY2 = 0D;
            this.zgc.ScrollMinX = 0D;
            this.zgc.ScrollMinY = 0D;
            this.zgc.ScrollMinY2 = 0D;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // dgvCodes
            // 
            this.dgvCodes.AllowUserToAddRows = false;
            this.dgvCodes.AllowUserToDeleteRows = false;
            this.dgvCodes.AllowUserToResizeRows = false;
            this.dgvCodes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCodes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCode,
            this.colCount,
            this.colCodeType});
            this.dgvCodes.EnableColumnsSelection = false;
            resources.ApplyResources(this.dgvCodes, "dgvCodes");
            this.dgvCodes.MandatoryColumns = null;
            this.dgvCodes.MultiSelect = false;
            this.dgvCodes.Name = "dgvCodes";
            this.dgvCodes.ReadOnly = true;
            this.dgvCodes.RowContextMenu = null;
            this.dgvCodes.ShowRowNumbers = true;
            // 
            // colCode
            // 
            this.colCode.DataPropertyName = "Code";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colCode.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.colCode, "colCode");
            this.colCode.Name = "colCode";
            this.colCode.ReadOnly = true;
            // 
            // colCount
            // 
            this.colCount.DataPropertyName = "Count";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colCount.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.colCount, "colCount");
            this.colCount.Name = "colCount";
            this.colCount.ReadOnly = true;
            // 
            // colCodeType
            // 
            this.colCodeType.DataPropertyName = "CodeType";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colCodeType.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.colCodeType, "colCodeType");
            this.colCodeType.Name = "colCodeType";
            this.colCodeType.ReadOnly = true;
            // 
            // lblReports
            // 
            resources.ApplyResources(this.lblReports, "lblReports");
            this.lblReports.Name = "lblReports";
            // 
            // lblBreakdown
            // 
            resources.ApplyResources(this.lblBreakdown, "lblBreakdown");
            this.lblBreakdown.Name = "lblBreakdown";
            // 
            // gridSummary
            // 
            this.gridSummary.AllowUserToAddRows = false;
            this.gridSummary.AllowUserToDeleteRows = false;
            this.gridSummary.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridSummary.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSummaryDescription,
            this.colSummaryCount,
            this.colTotValidPages,
            this.colPercentage,
            this.colBitmap});
            this.gridSummary.EnableColumnsSelection = false;
            resources.ApplyResources(this.gridSummary, "gridSummary");
            this.gridSummary.MandatoryColumns = null;
            this.gridSummary.MultiSelect = false;
            this.gridSummary.Name = "gridSummary";
            this.gridSummary.ReadOnly = true;
            this.gridSummary.RowContextMenu = null;
            this.gridSummary.ShowRowNumbers = true;
            this.gridSummary.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridSummary_CellContentClick);
            this.gridSummary.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridSummary_CellFormatting);
            // 
            // colSummaryDescription
            // 
            this.colSummaryDescription.DataPropertyName = "Description";
            resources.ApplyResources(this.colSummaryDescription, "colSummaryDescription");
            this.colSummaryDescription.Name = "colSummaryDescription";
            this.colSummaryDescription.ReadOnly = true;
            this.colSummaryDescription.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colSummaryDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colSummaryCount
            // 
            this.colSummaryCount.DataPropertyName = "Count";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colSummaryCount.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.colSummaryCount, "colSummaryCount");
            this.colSummaryCount.Name = "colSummaryCount";
            this.colSummaryCount.ReadOnly = true;
            // 
            // colTotValidPages
            // 
            this.colTotValidPages.DataPropertyName = "TotValidPages";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colTotValidPages.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.colTotValidPages, "colTotValidPages");
            this.colTotValidPages.Name = "colTotValidPages";
            this.colTotValidPages.ReadOnly = true;
            // 
            // colPercentage
            // 
            this.colPercentage.DataPropertyName = "Percentage";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Format = "0.##%";
            dataGridViewCellStyle6.NullValue = null;
            this.colPercentage.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.colPercentage, "colPercentage");
            this.colPercentage.Name = "colPercentage";
            this.colPercentage.ReadOnly = true;
            // 
            // colBitmap
            // 
            this.colBitmap.DataPropertyName = "Bitmap";
            resources.ApplyResources(this.colBitmap, "colBitmap");
            this.colBitmap.Name = "colBitmap";
            this.colBitmap.ReadOnly = true;
            // 
            // gridBreakDown
            // 
            this.gridBreakDown.AllowUserToAddRows = false;
            this.gridBreakDown.AllowUserToDeleteRows = false;
            this.gridBreakDown.AllowUserToResizeRows = false;
            resources.ApplyResources(this.gridBreakDown, "gridBreakDown");
            this.gridBreakDown.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridBreakDown.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colValue,
            this.colDescription});
            this.gridBreakDown.EnableColumnsSelection = true;
            this.gridBreakDown.MandatoryColumns = null;
            this.gridBreakDown.MultiSelect = false;
            this.gridBreakDown.Name = "gridBreakDown";
            this.gridBreakDown.ReadOnly = true;
            this.gridBreakDown.RowContextMenu = null;
            this.gridBreakDown.RowHeadersVisible = false;
            this.gridBreakDown.ShowRowNumbers = false;
            // 
            // colValue
            // 
            this.colValue.DataPropertyName = "Value";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colValue.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.colValue, "colValue");
            this.colValue.Name = "colValue";
            this.colValue.ReadOnly = true;
            // 
            // colDescription
            // 
            this.colDescription.DataPropertyName = "Description";
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.Name = "colDescription";
            this.colDescription.ReadOnly = true;
            // 
            // tabMissingGACode
            // 
            this.tabMissingGACode.Controls.Add(this.suggGridMissingGACode);
            resources.ApplyResources(this.tabMissingGACode, "tabMissingGACode");
            this.tabMissingGACode.Name = "tabMissingGACode";
            this.tabMissingGACode.UseVisualStyleBackColor = true;
            // 
            // suggGridMissingGACode
            // 
            resources.ApplyResources(this.suggGridMissingGACode, "suggGridMissingGACode");
            this.suggGridMissingGACode.Name = "suggGridMissingGACode";
            this.suggGridMissingGACode.ShowDescription = true;
            this.suggGridMissingGACode.ShowTitle = true;
            // 
            // tabRepeatedGACode
            // 
            this.tabRepeatedGACode.Controls.Add(this.suggGridRepeatedGACode);
            resources.ApplyResources(this.tabRepeatedGACode, "tabRepeatedGACode");
            this.tabRepeatedGACode.Name = "tabRepeatedGACode";
            this.tabRepeatedGACode.UseVisualStyleBackColor = true;
            // 
            // suggGridRepeatedGACode
            // 
            resources.ApplyResources(this.suggGridRepeatedGACode, "suggGridRepeatedGACode");
            this.suggGridRepeatedGACode.Name = "suggGridRepeatedGACode";
            this.suggGridRepeatedGACode.ShowDescription = true;
            this.suggGridRepeatedGACode.ShowTitle = true;
            // 
            // tabMultipleGACode
            // 
            this.tabMultipleGACode.Controls.Add(this.suggGridMultipleGACode);
            resources.ApplyResources(this.tabMultipleGACode, "tabMultipleGACode");
            this.tabMultipleGACode.Name = "tabMultipleGACode";
            this.tabMultipleGACode.UseVisualStyleBackColor = true;
            // 
            // suggGridMultipleGACode
            // 
            resources.ApplyResources(this.suggGridMultipleGACode, "suggGridMultipleGACode");
            this.suggGridMultipleGACode.Name = "suggGridMultipleGACode";
            this.suggGridMultipleGACode.ShowDescription = true;
            this.suggGridMultipleGACode.ShowTitle = true;
            // 
            // tabHavingSynchScript
            // 
            this.tabHavingSynchScript.Controls.Add(this.suggGridHavingSynchScript);
            resources.ApplyResources(this.tabHavingSynchScript, "tabHavingSynchScript");
            this.tabHavingSynchScript.Name = "tabHavingSynchScript";
            this.tabHavingSynchScript.UseVisualStyleBackColor = true;
            // 
            // suggGridHavingSynchScript
            // 
            resources.ApplyResources(this.suggGridHavingSynchScript, "suggGridHavingSynchScript");
            this.suggGridHavingSynchScript.Name = "suggGridHavingSynchScript";
            this.suggGridHavingSynchScript.ShowDescription = true;
            this.suggGridHavingSynchScript.ShowTitle = true;
            // 
            // tabHavingUrchinCode
            // 
            this.tabHavingUrchinCode.Controls.Add(this.suggGridHavingUrchinCode);
            resources.ApplyResources(this.tabHavingUrchinCode, "tabHavingUrchinCode");
            this.tabHavingUrchinCode.Name = "tabHavingUrchinCode";
            this.tabHavingUrchinCode.UseVisualStyleBackColor = true;
            // 
            // suggGridHavingUrchinCode
            // 
            resources.ApplyResources(this.suggGridHavingUrchinCode, "suggGridHavingUrchinCode");
            this.suggGridHavingUrchinCode.Name = "suggGridHavingUrchinCode";
            this.suggGridHavingUrchinCode.ShowDescription = true;
            this.suggGridHavingUrchinCode.ShowTitle = true;
            // 
            // tabWithGACustomVars
            // 
            this.tabWithGACustomVars.Controls.Add(this.suggGridWithGACustomVars);
            resources.ApplyResources(this.tabWithGACustomVars, "tabWithGACustomVars");
            this.tabWithGACustomVars.Name = "tabWithGACustomVars";
            this.tabWithGACustomVars.UseVisualStyleBackColor = true;
            // 
            // suggGridWithGACustomVars
            // 
            resources.ApplyResources(this.suggGridWithGACustomVars, "suggGridWithGACustomVars");
            this.suggGridWithGACustomVars.Name = "suggGridWithGACustomVars";
            this.suggGridWithGACustomVars.ShowDescription = true;
            this.suggGridWithGACustomVars.ShowTitle = true;
            // 
            // tabNoGaAndNoGtm
            // 
            this.tabNoGaAndNoGtm.Controls.Add(this.suggGridNoGaAndNoGtm);
            resources.ApplyResources(this.tabNoGaAndNoGtm, "tabNoGaAndNoGtm");
            this.tabNoGaAndNoGtm.Name = "tabNoGaAndNoGtm";
            this.tabNoGaAndNoGtm.UseVisualStyleBackColor = true;
            // 
            // suggGridNoGaAndNoGtm
            // 
            resources.ApplyResources(this.suggGridNoGaAndNoGtm, "suggGridNoGaAndNoGtm");
            this.suggGridNoGaAndNoGtm.Name = "suggGridNoGaAndNoGtm";
            this.suggGridNoGaAndNoGtm.ShowDescription = true;
            this.suggGridNoGaAndNoGtm.ShowTitle = true;
            // 
            // tabBothGaAndGtm
            // 
            this.tabBothGaAndGtm.Controls.Add(this.suggGridBothGaAndGtm);
            resources.ApplyResources(this.tabBothGaAndGtm, "tabBothGaAndGtm");
            this.tabBothGaAndGtm.Name = "tabBothGaAndGtm";
            this.tabBothGaAndGtm.UseVisualStyleBackColor = true;
            // 
            // suggGridBothGaAndGtm
            // 
            resources.ApplyResources(this.suggGridBothGaAndGtm, "suggGridBothGaAndGtm");
            this.suggGridBothGaAndGtm.Name = "suggGridBothGaAndGtm";
            this.suggGridBothGaAndGtm.ShowDescription = true;
            this.suggGridBothGaAndGtm.ShowTitle = true;
            // 
            // lnkShowSummary
            // 
            resources.ApplyResources(this.lnkShowSummary, "lnkShowSummary");
            this.lnkShowSummary.Name = "lnkShowSummary";
            this.lnkShowSummary.TabStop = true;
            this.lnkShowSummary.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkShowSummary_LinkClicked);
            // 
            // GASuggestionsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CanStopProcessing = true;
            this.Controls.Add(this.lnkShowSummary);
            this.Controls.Add(this.tabControl);
            this.Name = "GASuggestionsForm";
            this.Controls.SetChildIndex(this.tabControl, 0);
            this.Controls.SetChildIndex(this.lnkShowSummary, 0);
            this.tabControl.ResumeLayout(false);
            this.tabSummary.ResumeLayout(false);
            this.tabSummary.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCodes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridBreakDown)).EndInit();
            this.tabMissingGACode.ResumeLayout(false);
            this.tabRepeatedGACode.ResumeLayout(false);
            this.tabMultipleGACode.ResumeLayout(false);
            this.tabHavingSynchScript.ResumeLayout(false);
            this.tabHavingUrchinCode.ResumeLayout(false);
            this.tabWithGACustomVars.ResumeLayout(false);
            this.tabNoGaAndNoGtm.ResumeLayout(false);
            this.tabBothGaAndGtm.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabSummary;
        private System.Windows.Forms.TabPage tabMissingGACode;
        private System.Windows.Forms.TabPage tabRepeatedGACode;
        private System.Windows.Forms.TabPage tabMultipleGACode;
        private System.Windows.Forms.TabPage tabHavingSynchScript;
        /// <summary>
        /// Created here, but taken out of tabControl in the constructor, so it never appears at
        /// runtime.
        /// </summary>
        private System.Windows.Forms.TabPage tabWithGACustomVars;
        private System.Windows.Forms.TabPage tabHavingUrchinCode;
        private System.Windows.Forms.LinkLabel lnkShowSummary;
        private System.Windows.Forms.Label lblReports;
        private System.Windows.Forms.Label lblBreakdown;
        private BrameVel.WinFormGui.Controls.DataGridViewEx gridSummary;
        private BrameVel.WinFormGui.Controls.DataGridViewEx gridBreakDown;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
        private BrameVel.WinFormGui.Controls.SuggestionGridP suggGridMissingGACode;
        private BrameVel.WinFormGui.Controls.SuggestionGridP suggGridRepeatedGACode;
        private BrameVel.WinFormGui.Controls.SuggestionGridP suggGridMultipleGACode;
        private BrameVel.WinFormGui.Controls.SuggestionGridP suggGridHavingSynchScript;
        private BrameVel.WinFormGui.Controls.SuggestionGridP suggGridWithGACustomVars;
        private BrameVel.WinFormGui.Controls.SuggestionGridP suggGridHavingUrchinCode;
        private System.Windows.Forms.Label label1;
        private BrameVel.WinFormGui.Controls.DataGridViewEx dgvCodes;
        private ZedGraph.ZedGraphControl zgc;
        /// <summary>
        /// The link column that gridSummary_CellContentClick and gridSummary_CellFormatting both
        /// check by index or type.
        /// </summary>
        private System.Windows.Forms.DataGridViewLinkColumn colSummaryDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSummaryCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTotValidPages;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPercentage;
        private System.Windows.Forms.DataGridViewImageColumn colBitmap;
        private System.Windows.Forms.TabPage tabNoGaAndNoGtm;
        private System.Windows.Forms.TabPage tabBothGaAndGtm;
        private BrameVel.WinFormGui.Controls.SuggestionGridP suggGridNoGaAndNoGtm;
        private BrameVel.WinFormGui.Controls.SuggestionGridP suggGridBothGaAndGtm;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCodeType;

        #endregion
    }
}
