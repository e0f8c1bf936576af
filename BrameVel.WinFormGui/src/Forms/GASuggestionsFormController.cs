/*
 * Loads a crawl session's pages, runs an analytics and tag-manager snippet analysis over them
 * during background processing, and then fills the tab's summary, breakdown, chart and tracking-ID
 * list. SetStartingData must come first, because PrepareData reads crawlSession to load the pages.
 * PrepareData creates and computes the GASuggestions instance held in gaSugg, with progress and
 * start/end processing events. LoadUIOnDataReady then turns gaSugg's page lists, counters and code
 * dictionaries into report descriptors and bound view data. Stop and abort requests are forwarded
 * to gaSugg once it exists, and CodeCounter carries one tracking ID with its page count for the
 * codes grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrameVel.BL;
using BrameVel.Spider.DB;
using System.Windows.Forms;
using BrameVel.Spider;
using BrameVel.WinFormGui.ObjectModel;
using System.Collections;
using BrameVel.Spider.Folder;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Resources;
using BrameVel.Spider.Exceptions;
using BrameVel.Spider.Events;
using BrameVel.WinFormGui.Controls;
using System.Globalization;

namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// Controller for one tab showing one stored crawl session; besides report building, it raises
    /// page-selection, robots-page and count events for the surrounding UI.
    /// </summary>
    public class GASuggestionsFormController : TabFormController, ICloseController, IRobotsTxtFounder, IPageNodeSelector,
        IPageSingleSerpPreviewFeeder, IPageAssetsFeeder, ICrawlSessionViewer, IPagePropertiesFeeder, IPageDomFeeder,
        IPageHtmlFeeder, IExportable
    {
        private IGASuggestionsFormView view;
        private CrawlingSession crawlSession;
        /// <summary>
        /// Created anew by each PrepareData run and null before it, which is why the stop handler,
        /// Abort and SelectNode check it first.
        /// </summary>
        private GASuggestions gaSugg;
        /// <summary>
        /// Number of edition-filtered pages loaded; the denominator for the summary and the
        /// analyzed-out-of text.
        /// </summary>
        private int totItems;
        private int totHttpRequests;
        /// <summary>
        /// Report descriptors appended by BuildReportList and handed to RepDescr.GetSummaryList to
        /// build the summary rows.
        /// </summary>
        private List<RepDescr<GASuggEnum>> reports = new List<RepDescr<GASuggEnum>>();

        public GASuggestionsFormController(IGASuggestionsFormView view) : base(view)
        {
            this.view = view;
            this.CanStopProcessing = true;
            // Stopping may be requested before PrepareData has created gaSugg, so the null check
            // keeps an early stop from throwing.
            this.ProcessingStopped += (s, e) =>
                {
                    if (this.gaSugg != null)
                        this.gaSugg.StopProcessing();
                };
        }

        /// <summary>
        /// Pairs each report kind with its alert level, the page list computed in gaSugg, its grid
        /// in the view and its caption, appending them in this order; gaSugg must already be
        /// computed, or reading its lists throws.
        /// </summary>
        public void BuildReportList()
        {
            // The method group is turned into one delegate shared by every descriptor below.
            Func<GASuggEnum, ITabPageAdapter> vGetWrapFunc = view.GetTabWrapper;
            reports.Add(new RepDescr<GASuggEnum>(GASuggEnum.WithGACode, vGetWrapFunc, EnumAlertLevel.Warning, gaSugg.ListWithCode)
                {
                    SuggGridP = view.GetSuggGridWithGACode(),
                    Text = Strings.GASuggestionsPagesWithGACode
                });
            reports.Add(new RepDescr<GASuggEnum>(GASuggEnum.WithoutGACode, vGetWrapFunc, EnumAlertLevel.Error,
                gaSugg.ListMissingCode)
                {
                    SuggGridP = view.GetSuggGridMissingGACode(),
                    Text = Strings.GASuggestionsPagesMissingGACode
                });
            reports.Add(new RepDescr<GASuggEnum>(GASuggEnum.RepeatedCode, vGetWrapFunc, EnumAlertLevel.Kudos,
                gaSugg.ListRepeatedCode)
                {
                    SuggGridP = view.GetSuggGridRepeatedGACode(),
                    Text = Strings.GASuggestionsPagesWithRepeatedGACode
                });
            reports.Add(new RepDescr<GASuggEnum>(GASuggEnum.MultipleCode, vGetWrapFunc, EnumAlertLevel.Error,
                gaSugg.ListMultipleCodes)
                {
                    SuggGridP = view.GetSuggGridMultipleGACode(),
                    Text = Strings.GASuggestionsPagesWithMultipleGACodes
                });
            reports.Add(new RepDescr<GASuggEnum>(GASuggEnum.GlobalSiteTagCode, vGetWrapFunc, EnumAlertLevel.Warning,
                gaSugg.ListGlobalSiteTagCode)
                {
                    SuggGridP = view.GetSuggGridGlobalSiteTagCode(),
                    Text = Strings.GASuggestionsPagesWithGlobalSiteTagCode
                });
            reports.Add(new RepDescr<GASuggEnum>(GASuggEnum.OldAnalyticsJsCode, vGetWrapFunc, EnumAlertLevel.Kudos,
                gaSugg.ListOldAnalyticsJsCode)
                {
                    SuggGridP = view.GetSuggGridOldAnalyticsJsCode(),
                    Text = Strings.GASuggestionsPagesWithOldAnalyticsJsCode
                });
            reports.Add(new RepDescr<GASuggEnum>(GASuggEnum.OldGaJsCode, vGetWrapFunc, EnumAlertLevel.Kudos,
                gaSugg.ListOldGaJsCode)
                {
                    SuggGridP = view.GetSuggGridOldGaJsCode(),
                    Text = Strings.GASuggestionsPagesWithOldGaJsCode
                });
            reports.Add(new RepDescr<GASuggEnum>(GASuggEnum.SynchScript, vGetWrapFunc, EnumAlertLevel.Kudos,
                gaSugg.ListSynchScript)
                {
                    SuggGridP = view.GetSuggGridHavingSynchScript(),
                    Text = Strings.GASuggestionsPagesWithSynchronousScript
                });
            reports.Add(new RepDescr<GASuggEnum>(GASuggEnum.UrchinCode, vGetWrapFunc, EnumAlertLevel.Kudos,
                gaSugg.ListUrchinCode)
                {
                    SuggGridP = view.GetSuggGridHavingUrchinCode(),
                    Text = Strings.GASuggestionsPagesWithOldUrchinCode
                });

            // The next four entries cover the tag-manager results and the combinations of
            // analytics and tag-manager code.
            reports.Add(new RepDescr<GASuggEnum>(GASuggEnum.WithGtmCode, vGetWrapFunc, EnumAlertLevel.Warning,
                gaSugg.ListWithGtm)
            {
                SuggGridP = view.GetSuggGridWithGtmCode(),
                Text = Strings.GASuggestionsPagesWithGtm
            });

            reports.Add(new RepDescr<GASuggEnum>(GASuggEnum.WithoutGtmCode, vGetWrapFunc, EnumAlertLevel.Error,
                gaSugg.ListWithoutGtm)
            {
                SuggGridP = view.GetSuggGridWithoutGtmCode(),
                Text = Strings.GASuggestionsPagesWithoutGtm
            });

            reports.Add(new RepDescr<GASuggEnum>(GASuggEnum.NoGaAndNoGtm, vGetWrapFunc, EnumAlertLevel.Kudos,
                gaSugg.ListNoGaAndNoGtm)
            {
                SuggGridP = view.GetSuggGridNoGaAndNoGtm(),
                Text = Strings.GASuggestionsPagesWithNoGaAndNoGtm
            });

            reports.Add(new RepDescr<GASuggEnum>(GASuggEnum.BothGaAndGtm, vGetWrapFunc, EnumAlertLevel.Error,
                gaSugg.ListBothGaAndGtm)
            {
                SuggGridP = view.GetSuggGridBothGaAndGtm(),
                Text = Strings.GASuggestionsPagesWithBothGaAndGtm
            });
        }

        #region ICrawlSessionViewer Members

        public CrawlingSession CrawlSession
        {
            get { return crawlSession; }
        }

        public ISiteCrawler Crawler
        {
            // Always null: this controller views a stored session and holds no crawler.
            get { return null; }
        }

        /// <summary>
        /// Explicit interface members just forward to the public ones above.
        /// </summary>
        CrawlingSession ICrawlSessionViewer.CrawlSession
        {
            get { return this.CrawlSession; }
        }

        ISiteCrawler ICrawlSessionViewer.Crawler
        {
            get { return this.Crawler; }
        }

        public event EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged;
        /// <summary>
        /// This declaration hides the base class's event of the same name, so handlers subscribed
        /// through the base type are not reached by OnCountsComputed.
        /// </summary>
        public new event EventHandler<CrawlCountsEventArgs> CountsComputed;

        /// <summary>
        /// Runs the handlers synchronously on the caller's thread and returns when all have run.
        /// </summary>
        protected void OnCountsComputed(CrawlCountsEventArgs e)
        {
            var handler = this.CountsComputed;
            if (handler != null)
                handler(this, e);
        }

        public bool ShouldIBeActivated(object parameter)
        {
            // The parameter is typed object, so == compares references: the tab activates only for
            // the very same session instance.
            return this.crawlSession == parameter;
        }

        #endregion

        public override void SetStartingData(object data)
        {
            // The cast throws for any other type; a null passes, and PrepareData then skips the
            // analysis.
            crawlSession = (CrawlingSession) data;
            base.SetStartingData(data);
        }

        public override void SetSpecializedLocalText()
        {
            string s = GetSpecializedLocalText(crawlSession);
            this.view.TabTitle = s;
            base.SetSpecializedLocalText();
        }

        /// <summary>
        /// Static so a title can be built without a controller; the mask gets the session's domain
        /// as argument 0 and its UI name as argument 1.
        /// </summary>
        public static string GetSpecializedLocalText(CrawlingSession crawlSession)
        {
            string domain = ViewSessionFormController.GetSessionNameForUI(crawlSession.SessionName);
            string res = Strings.TitleGASuggestionsMask;
            string text = String.Format(CultureInfo.CurrentCulture, res, crawlSession.Domain,
                domain);
            return text;
        }

        /// <summary>
        /// Nothing is computed when no session was set, but base.PrepareData always runs.
        /// </summary>
        protected override void PrepareData()
        {
            if (crawlSession != null)
            {
                SessionData loadSessionPagesFromDb = LoadSessionPagesFromDB(crawlSession);
                ICollection<CrawledPage> pageList = loadSessionPagesFromDb.EditionFilteredPagesList;
                this.totItems = pageList.Count;
                this.totHttpRequests = loadSessionPagesFromDb.TotHttpRequests;
                this.gaSugg = new GASuggestions();
                // Forwards gaSugg's progress to the tab's processing events, which the next line
                // switches on.
                this.gaSugg.PercentageChanged += this.Processing_PercentageChanged;
                this.UseComputedProcessingEvents = true;
                try
                {
                    try
                    {
                        // OnDataProcessing fires before Compute, and OnDataProcessed sits in the
                        // finally block, so the processing state always ends, even when Compute
                        // throws.
                        this.OnDataProcessing(EventArgs.Empty);
                        this.gaSugg.Compute(pageList);
                    }
                    catch (Exception exc)
                    {
                        // Wraps the failure with the session's base URI and page count, so whoever
                        // handles it can report which crawl failed.
                        ComputeReportException exception = new ComputeReportException(exc);
                        exception.BaseUri = crawlSession.BaseUri;
                        exception.TotPages = this.totItems;
                        throw exception;
                    }
                }

                finally
                {
                    this.OnDataProcessed(EventArgs.Empty);
                }
                // Raises BotPageFound only when the analysis collected at least one robots page.
                if (this.gaSugg.BotPages != null && this.gaSugg.BotPages.Count != 0)
                    this.OnRobotsTxtsFound(new CrawledPageListEventArgs(this.gaSugg.BotPages));
            }
            base.PrepareData();
        }

        /// <summary>
        /// Separate from the stop handler; does nothing before PrepareData has created gaSugg.
        /// </summary>
        public void Abort()
        {
            if (this.gaSugg != null)
                this.gaSugg.Abort();
        }

        protected override void LoadUIOnDataReady()
        {
            // Returns without calling the base method when the view is gone, disposed or aborted,
            // so nothing binds to a dead form.
            if (this.view == null || this.view.IsFormDisposed)
                return;
            if (this.view.Aborted)
                return;
            this.BuildReportList();
            // Export name for the summary grid; a second context with the same name is built below
            // for the codes grid.
            var vseoContext = new ExportContext{
                ReportName = ExportableMixin.CalculateExportName(
              this,
              Strings.ExportGASuggestions,
              this.crawlSession)
          };
            // Pages the analysis could use, e.g. 80 valid out of totItems 100, feed the summary
            // percentages.
            int totValidPages = gaSugg.ValidPages;
            ISuggestionSummaryItemBuilder vBuilder = view.GetSummaryItemBuilder();
            List<ISuggestionSummaryItem> summaryList = RepDescr<GASuggEnum>.GetSummaryList(reports,
                totValidPages, this.totItems, crawlSession, vBuilder);
            view.BindSummary(vseoContext, summaryList);
            List<BreakDownDescriptor> breakDownList = GetBreakDownList(this.gaSugg.BreakDown);
            this.view.BindBreakDown(breakDownList);
            this.view.GraphBreakDown(this.gaSugg.BreakDown);

            // Lists analytics IDs first and tag-manager IDs after them, each group sorted by page
            // count descending, so the two kinds never interleave. For example, analytics {A:5,
            // B:9} and tag-manager {G:12} give B 9, A 5, G 12. List.Sort is unstable, so IDs with
            // equal counts may appear in any order.
            List<CodeCounter> lCodes = new List<CodeCounter>();
            List<CodeCounter> lCodesGa = new List<CodeCounter>();
            foreach (string codeGa in gaSugg.DicGACodes.Keys)
            {
                lCodesGa.Add(new CodeCounter{ Code = codeGa, Count = gaSugg.DicGACodes[codeGa].Count, CodeType = CodeCounter.EnumCodeType.GA});
            }

            lCodesGa.Sort((x, y) => y.Count.CompareTo(x.Count));
            lCodes.AddRange(lCodesGa);

            List<CodeCounter> lCodesGtm = new List<CodeCounter>();
            foreach (string codeGtm in gaSugg.DicGmtCodes.Keys)
            {
                lCodesGtm.Add(new CodeCounter { Code = codeGtm, Count = gaSugg.DicGmtCodes[codeGtm].Count, CodeType = CodeCounter.EnumCodeType.GTM });
            }

            lCodesGtm.Sort((x, y) => y.Count.CompareTo(x.Count));
            lCodes.AddRange(lCodesGtm);

            var ctxt = new ExportContext
            {
                ReportName = ExportableMixin.CalculateExportName(
                    this,
                    Strings.ExportGASuggestions,
                    this.crawlSession)
            };
            view.BindCodes(lCodes, ctxt);

            // Argument 0 is the valid page count and argument 1 the total item count.
            string text = String.Format(CultureInfo.CurrentCulture,
                Strings.PerfSuggestionsAnalyzedXOutOfY, gaSugg.ValidPages,
                totItems);

            // Items counts loaded pages, while Pages takes the session's fetched URL count, so the
            // two can differ.
            OnCountsComputed(new CrawlCountsEventArgs
            {
                Items = totItems,
                Requests = totHttpRequests,
                Pages = crawlSession.FetchedUrls,
                FilterText = text
            });
            base.LoadUIOnDataReady();
        }

        /// <summary>
        /// Five rows in fixed order, ending with the total; each description is a lambda, so the
        /// resource string is read when displayed and follows the UI culture at that moment.
        /// </summary>
        internal static List<BreakDownDescriptor> GetBreakDownList(CountersBreakDownGA breakDown)
        {
            List<BreakDownDescriptor> breakdown = new List<BreakDownDescriptor>();
            breakdown.Add(new BreakDownDescriptor
            {
                Value = breakDown.NonHtmlItems,
                DescrFunc = () =>
                    Strings.GASuggBreakdownNonHtmlItems
            });
            breakdown.Add(new BreakDownDescriptor
            {
                Value = breakDown.TruncatedItems,
                DescrFunc = () =>
                    Strings.GASuggBreakdownTruncatedItems
            });
            breakdown.Add(new BreakDownDescriptor
            {
                Value = breakDown.EmptyItems,
                DescrFunc = () => Strings.GASuggBreakdownEmptyItems
            });
            breakdown.Add(new BreakDownDescriptor
            {
                Value = breakDown.HtmlItems,
                DescrFunc = () => Strings.GASuggBreakdownHtmlItems
            });
            breakdown.Add(new BreakDownDescriptor
            {
                Value = breakDown.TotalItems,
                DescrFunc = () => Strings.GASuggBreakdownTotalItems
            });
            return breakdown;
        }

        #region IPageNodeSelector Members

        public void OnPageNodeSelected(object sender, CrawledPageEventArgs e)
        {
            // Copying the handler to a local keeps an unsubscribe between the check and the call
            // from leaving a null delegate.
            var handler = this.PageNodeSelected;
            if (handler != null)
                handler(sender, e);
        }

        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;

        public void SelectNode(CrawledPage page)
        {
        }

        /// <summary>
        /// Looks up the URI's string form among the robots pages found by the analysis and raises
        /// PageNodeSelected only on a match; a null URI, no analysis yet or an unknown URI does
        /// nothing.
        /// </summary>
        public void SelectNode(Uri uri)
        {
            if (uri == null)
                return;
            CrawledPage page;
            if (gaSugg != null && gaSugg.BotPagesDic != null && gaSugg.BotPagesDic.TryGetValue(uri.ToString(), out page))
            {
                this.OnPageNodeSelected(this, new CrawledPageEventArgs(page, null));
            }
        }

        #endregion

        #region IRobotsTxtFounder Members

        public event EventHandler<CrawledPageListEventArgs> BotPageFound;

        /// <summary>
        /// Raised synchronously on the caller's thread, like CountsComputed.
        /// </summary>
        protected void OnRobotsTxtsFound(CrawledPageListEventArgs e)
        {
            var handler = this.BotPageFound;
            if (handler != null)
                handler(this, e);
        }

        #endregion

        /// <summary>
        /// Closes, then disposes the view before clearing the reference; once view is null, a later
        /// LoadUIOnDataReady returns early.
        /// </summary>
        public void CloseForm()
        {
            this.view.CloseForm();
            this.view.DisposeForm();
            this.view = null;
            this.Dispose(true);
        }

        public void OnFormClosed()
        {

        }

        public IView View
        {
            get { return this.view; }
        }

        /// <summary>
        /// Builds the help key from the command name and the tab, e.g. GASuggEnum.WithGtmCode gives
        /// "GASuggestions_WithGtmCode", and Unknown maps to the summary tab.
        /// </summary>
        internal void RaiseVSSHelpEvent_Tab(GASuggEnum sugg)
        {
            string tabDescr = sugg.ToString();
            if (sugg == GASuggEnum.Unknown)
                tabDescr = "Summary";
            TheApp.Instance.RaiseVSSHelpEvent(CommandType.GASuggestions.ToString() + "_" + tabDescr);
        }
    }

    /// <summary>
    /// One row of the codes grid: a tracking ID, the number of pages carrying it and which kind of
    /// snippet it belongs to.
    /// </summary>
    public class CodeCounter
    {
        public string Code { get; set; }

        public int Count { get; set; }

        public EnumCodeType CodeType { get; set; }
        
        public enum EnumCodeType
        {
            GA,
            GTM
        }
    }
}
