/*
 * Runs the configured speed checks over one crawl session's pages and hands the results to the
 * tab's view. SetStartingData stores the session; PrepareData then loads the session's pages,
 * copies every threshold from the application state into a new PerfSuggestions, and runs Compute,
 * wrapping any failure with session details. LoadUIOnDataReady reads that same perfSugg, totItems
 * and totHttpRequests to build the report list, bind the summary and raise the counts and
 * histogram events, so it only works after a successful PrepareData. Stop and abort requests are
 * forwarded to perfSugg once it exists.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL;
using BrameVel.Spider;
using BrameVel.Spider.Events;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.DB;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.ObjectModel;
using System.Linq;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.Spider.Exceptions;
using BrameVel.Spider.Folder;
using BrameVel.BL.Histogram;
using BrameVel.WinFormGui.Persistence;
using System.Globalization;

namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// This class decouples our Presentation (= the UI) from our Presentation Logic 
    /// (= the Controller), respecting the MVP (Model-View-Presenter) design pattern.
    /// </summary>
    public class PerfSuggestionsFormController : TabFormController, IController, ICloseController, IRobotsTxtFounder, IHistogramSource, IPageNodeSelector, IPageSingleSerpPreviewFeeder, IValidationOwner, IViewStateOwner, IPageImgsFeeder, IPageAssetsFeeder, ICrawlSessionViewer, IPagePropertiesFeeder, IPageDomFeeder, IPageHtmlFeeder, IExportable
    {
        #region Fields & Properties
        /// <summary>
        /// Filled by BuildReportList during LoadUIOnDataReady with one descriptor per check,
        /// fifteen in all, in the order they are added; GetSummaryList reads them in that order.
        /// </summary>
        public List<RepDescr<PerfSuggEnum>> Reports { get { return reports; } }
        private List<RepDescr<PerfSuggEnum>> reports = new List<RepDescr<PerfSuggEnum>>();
        #endregion

        #region Construction
        /// <summary>
        /// Sets the meta-charset grid to show description and title, the grid that report uses as
        /// SuggGridP.
        /// </summary>
        public PerfSuggestionsFormController(IPerfSuggestionsFormView view)
            : base(view)
        {
            this.view = view;
            var c = this.view.GetSuggGridMetaCharset();
            c.ShowDescription = true;
            c.ShowTitle = true;

            CanStopProcessing = true;
            // perfSugg is null until PrepareData runs, so a stop before then does nothing.
            this.ProcessingStopped += (s, e) =>
                {
                    if (perfSugg != null) perfSugg.StopProcessing();
                };
        }
        #endregion

        #region Member variables
        /// <summary>
        /// Set to null by CloseForm, which is why LoadUIOnDataReady checks it before use.
        /// </summary>
        private IPerfSuggestionsFormView view;
        private CrawlingSession crawlSession;
        private PerfSuggestions perfSugg;
        /// <summary>
        /// Count of the edition-filtered pages from the last PrepareData; the denominator of the
        /// summary and the counts text.
        /// </summary>
        private int totItems;
        private int totHttpRequests;
        #endregion

        #region Members from IPageNodeSelector
        public CrawlingSession CrawlSession { get { return crawlSession; } }
        /// <summary>
        /// Always null: this controller exposes only the stored session, never a crawler.
        /// </summary>
        public Spider.ISiteCrawler Crawler { get { return null; } }

        CrawlingSession ICrawlSessionViewer.CrawlSession { get { return CrawlSession; } }
        Spider.ISiteCrawler ICrawlSessionViewer.Crawler { get { return Crawler;} }

        public event EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged;
        protected void OnSessionChanged(ItemEventArgs<CrawlingSession> e)
        {
            EventHandler<ItemEventArgs<CrawlingSession>> handler = SessionChanged;
            // Raised asynchronously through BeginInvoke, so handlers run on a thread-pool thread
            // and must marshal to the UI thread themselves.
            if (handler != null) handler.BeginInvoke(this, e, null, null);
        }

        public event EventHandler<CrawlCountsEventArgs> CountsComputed;
        protected void OnCountsComputed(CrawlCountsEventArgs e)
        {
            EventHandler<CrawlCountsEventArgs> handler = CountsComputed;
            // Also raised asynchronously, unlike the page-selection, histogram and robots events
            // below, which run on the caller's thread.
            if (handler != null) handler.BeginInvoke(this, e, null, null);
        }
        #endregion

        #region ICrawlSessionViewer impl
        public bool ShouldIBeActivated(object parameter)
        {
            // Reference comparison: true only for the very session instance passed to
            // SetStartingData, or for a null parameter when no session was set.
            return this.crawlSession == parameter;
        }
        #endregion

        #region Helpers
        public bool UserCanSeeDetailTabs
        {
            get
            {
                // Asked again on every read, so a change of edition is seen without rebuilding the
                // controller.
                var m = IocContainer.GetEditionMediator();
                return m.CanUsePerfSugg;
            }
        }

        public void InvokePromo()
        {
            var option = new TeaserCommandOption
            {
                Command = CommandType.PerfSuggestions,
                ShowNotAvailableWarning = true,
            };
            // Wraps the teaser options in a ShowTeaser command; the command is run through
            // view.InvokeAsync, not inline on the calling thread.
            var comArgs = new CommandEventArgs(CommandType.ShowTeaser, null, null, StartProjectFormController.StartMode.LoadProject,
                                             null, null, null, -1, null)
                              {
                                  TeaserOptions = option
                              };
            view.InvokeAsync(() => TheApp.Instance.Commands.Invoke(comArgs));
        }

        #endregion

        #region Specializations
        public override void SetStartingData(object data)
        {
            // Throws InvalidCastException if data is not a CrawlingSession; a null leaves
            // crawlSession null, and PrepareData then computes nothing.
            crawlSession = (CrawlingSession)data;
            SetSpecializedLocalText();
            base.SetStartingData(data);
        }

        public override void SetSpecializedLocalText()
        {
            base.SetSpecializedLocalText();
        }
        #endregion

        #region Data Processing & UI Loading
        /// <summary>
        /// Loads the pages, applies the thresholds and runs the computation; every path ends in
        /// base.PrepareData, but an exception from Compute propagates after OnDataProcessed has
        /// fired.
        /// </summary>
        protected override void PrepareData()
        {
            if (crawlSession != null)
            {
                var sd = LoadSessionPagesFromDB(crawlSession);
                // Only the edition-filtered pages are checked, and totItems counts those, not
                // every fetched URL.
                var items = sd.EditionFilteredPagesList;
                totItems = items.Count;
                totHttpRequests = sd.TotHttpRequests;
                // A fresh instance on every run; Abort and the stop handler always target the
                // latest one.
                perfSugg = new PerfSuggestions();

                // Thresholds are assigned before Compute, so this run uses the settings current at
                // this moment; later edits to the application state apply only to the next
                // PrepareData.
                var appState = TheApp.Instance.AppState;
                perfSugg.CriteriaPageSizeLimit = appState.PerfCriteriaMaxPageSize;
                perfSugg.CriteriaFetchTimeLimit = appState.PerfCriteriaMaxDownloadTime;
                perfSugg.CriteriaTTFBLimit = appState.PerfCriteriaMaxTtfb;
                perfSugg.CriteriaViewStateSizeLimit = appState.PerfCriteriaMaxViewStateSize;
                perfSugg.CriteriaImgNrLimit = appState.PerfCriteriaImgNrLimit;

                perfSugg.CriteriaNestedTablesLimit = appState.PerfCriteriaNestedTablesLimit;
                perfSugg.CriteriaDomDepthLimit = appState.PerfCriteriaDomDepthLimit;
                perfSugg.CriteriaDomElementLimit = appState.PerfCriteriaDomElementLimit;
                perfSugg.CriteriaScriptsMoreThanLimit = appState.PerfCriteriaScriptsMoreThanLimit;
                perfSugg.CriteriaBlockingScriptsLimit = appState.PerfCriteriaBlockingScriptsLimit;
                perfSugg.CriteriaDuplicateScriptsLimit = appState.PerfCriteriaDuplicateScriptsLimit;
                perfSugg.CriteriaStylesMoreThanLimit = appState.PerfCriteriaStylesMoreThanLimit;
                perfSugg.CriteriaBlockingStylesLimit = appState.PerfCriteriaBlockingStylesLimit;
                perfSugg.CriteriaDuplicateStylesLimit = appState.PerfCriteriaDuplicateStylesLimit;

                // Progress from Compute reaches the base class through
                // Processing_PercentageChanged.
                perfSugg.PercentageChanged += Processing_PercentageChanged;
                UseComputedProcessingEvents = true;
                try
                {
                    // Any exception is rethrown as a ComputeReportException carrying the base URI
                    // and page count, so whoever catches it can tell which session failed and how
                    // large it was.
                    try
                    {
                        OnDataProcessing(EventArgs.Empty);
                        perfSugg.Compute(items);
                    }
                    catch (Exception ex)
                    {
                        var exc = new ComputeReportException(ex);
                        exc.BaseUri = crawlSession.BaseUri;
                        exc.TotPages = totItems;
                        throw exc;
                    }
                }
                finally
                {
                    // In finally so the end-of-processing notice fires even when Compute throws.
                    OnDataProcessed(EventArgs.Empty);
                }
                // Reached only after a successful Compute; the event is skipped when no pages were
                // collected.
                if (perfSugg.BotPages != null && perfSugg.BotPages.Count != 0)
                    OnRobotsTxtsFound(new CrawledPageListEventArgs(perfSugg.BotPages));
            }
            base.PrepareData();
        }

        /// <summary>
        /// Each descriptor pairs a check with its tab adapter, alert level, the matching result
        /// from perfSugg, its histogram buckets, its grid and its threshold, so perfSugg must hold
        /// computed results before this runs.
        /// </summary>
        private void BuildReportList()
        {
            // Method-group conversion: each descriptor asks the view for its tab by the check's
            // enum value.
            Func<PerfSuggEnum, ITabPageAdapter> adapter = view.GetTabWrapper;

            // CountName is a delegate, so the unit label is read when it is shown, not when the
            // list is built.
            reports.Add(new RepDescr<PerfSuggEnum>(PerfSuggEnum.PagesBiggerThan, adapter, EnumAlertLevel.FIRST, perfSugg.PagesBiggerThanKB)
            {
                HistoBucket = perfSugg.BucketsCollKB,
                CountName = () => BLStrings.SymbolKB,
                SuggGrid = view.GetSuggGridPageSize(),
                Text = Resources.Strings.PerfSuggestionsPagesBiggerThan,
                CriteriaText = Resources.Strings.PerfSuggestionsCriteriaPageSizeGreaterThan,
                CriteriaLimit = perfSugg.CriteriaPageSizeLimit
            });

            reports.Add(new RepDescr<PerfSuggEnum>(PerfSuggEnum.FetchTimeGreaterThan, adapter, EnumAlertLevel.FIRST, perfSugg.FetchTimeGreaterThan)
            {
                HistoBucket = perfSugg.BucketsCollTime,
                CountName = () => Resources.Strings.MillSecs,
                SuggGrid = view.GetSuggGridFetchTime(),
                Text = Resources.Strings.PerfSuggestionsHighFetchTimePages,
                CriteriaText = Resources.Strings.PerfSuggestionsCriteriaTTFBGreaterThan,
                CriteriaLimit = perfSugg.CriteriaFetchTimeLimit
            });

            reports.Add(new RepDescr<PerfSuggEnum>(PerfSuggEnum.TTFBGreaterThan, adapter, EnumAlertLevel.FIRST, perfSugg.TTFBGreaterThan)
            {
                HistoBucket = perfSugg.BucketsCollTTFB,
                CountName = () => Resources.Strings.MillSecs,
                SuggGrid = view.GetSuggGridTTFB(),
                Text = Resources.Strings.PerfSuggestionsHighTTFBPages,
                CriteriaText = Resources.Strings.PerfSuggestionsCriteriaTTFBGreaterThan,
                CriteriaLimit = perfSugg.CriteriaTTFBLimit
            });

            // The one check without a histogram or threshold; it uses SuggGridP and the grid
            // configured in the constructor.
            reports.Add(new RepDescr<PerfSuggEnum>(PerfSuggEnum.MetaCharset, adapter, EnumAlertLevel.FIRST, perfSugg.MetaCharset)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridMetaCharset(),
                Text = Resources.Strings.PerfSuggestionsMetaCharset
            });

            reports.Add(new RepDescr<PerfSuggEnum>(PerfSuggEnum.ViewStateSize, adapter, EnumAlertLevel.FIRST, perfSugg.ViewStateBiggerThan)
            {
                HistoBucket = perfSugg.BucketsCollViewStateSize,
                CountName = () => Resources.Strings.Bytes,
                SuggGrid = view.GetSuggGridViewStateSize(),
                Text = Resources.Strings.PerfSuggestionsViewStateSize,
                CriteriaText = Resources.Strings.PerfSuggestionsCriteriaPageSizeGreaterThan,
                CriteriaLimit = perfSugg.CriteriaViewStateSizeLimit
            });

            reports.Add(new RepDescr<PerfSuggEnum>(PerfSuggEnum.UniqueImgsNr, adapter, EnumAlertLevel.FIRST, perfSugg.MoreUniqueImgsThan)
            {
                HistoBucket = perfSugg.BucketsCollImgNr,
                SuggGrid = view.GetSuggGridPageImages(),
                Text = Resources.Strings.PerfSuggestionsUniqueImage,
                CriteriaText = Resources.Strings.PerfSuggestionsCriteriaImgNrLimit,
                CriteriaLimit = perfSugg.CriteriaImgNrLimit
            });

            // Nested tables, duplicate scripts and duplicate styles are given
            // EnumAlertLevel.THIRD; every other check uses FIRST.
            reports.Add(new RepDescr<PerfSuggEnum>(PerfSuggEnum.NestedTables, adapter, EnumAlertLevel.THIRD, perfSugg.NestedTables)
            {
                HistoBucket = perfSugg.BucketsCollNestedTables,
                SuggGrid = view.GetSuggGridNestedTables(),
                CriteriaText = Resources.Strings.PerfSuggestionsCriteriaImgNrLimit,
                CriteriaLimit = perfSugg.CriteriaNestedTablesLimit
            });

            reports.Add(new RepDescr<PerfSuggEnum>(PerfSuggEnum.DomDepth, adapter, EnumAlertLevel.FIRST, perfSugg.DomDepth)
            {
                HistoBucket = perfSugg.BucketsCollDomDepth,
                SuggGrid = view.GetSuggGridDomDepth(),
                CriteriaText = Resources.Strings.PerfSuggestionsCriteriaImgNrLimit,
                CriteriaLimit = perfSugg.CriteriaDomDepthLimit
            });

            reports.Add(new RepDescr<PerfSuggEnum>(PerfSuggEnum.DomElements, adapter, EnumAlertLevel.FIRST, perfSugg.DomElements)
            {
                HistoBucket = perfSugg.BucketsCollDomElements,
                SuggGrid = view.GetSuggGridDomElements(),
                CriteriaText = Resources.Strings.PerfSuggestionsCriteriaImgNrLimit,
                CriteriaLimit = perfSugg.CriteriaDomElementLimit
            });

            reports.Add(new RepDescr<PerfSuggEnum>(PerfSuggEnum.ScriptsMoreThan, adapter, EnumAlertLevel.FIRST, perfSugg.ScriptsMoreThan)
            {
                HistoBucket = perfSugg.BucketsCollScriptsMoreThan,
                SuggGrid = view.GetSuggGridScriptsMoreThan(),
                CriteriaText = Resources.Strings.PerfSuggestionsCriteriaImgNrLimit,
                CriteriaLimit = perfSugg.CriteriaScriptsMoreThanLimit
            });

            reports.Add(new RepDescr<PerfSuggEnum>(PerfSuggEnum.BlockingScripts, adapter, EnumAlertLevel.FIRST, perfSugg.BlockingScripts)
            {
                HistoBucket = perfSugg.BucketsCollBlockingScripts,
                SuggGrid = view.GetSuggGridBlockingScripts(),
                CriteriaText = Resources.Strings.PerfSuggestionsCriteriaImgNrLimit,
                CriteriaLimit = perfSugg.CriteriaBlockingScriptsLimit
            });

            reports.Add(new RepDescr<PerfSuggEnum>(PerfSuggEnum.DuplicateScripts, adapter, EnumAlertLevel.THIRD, perfSugg.DuplicateScripts)
            {
                HistoBucket = perfSugg.BucketsCollDuplicateScripts,
                SuggGrid = view.GetSuggGridDuplicateScripts(),
                CriteriaText = Resources.Strings.PerfSuggestionsCriteriaImgNrLimit,
                CriteriaLimit = perfSugg.CriteriaDuplicateScriptsLimit
            });

            reports.Add(new RepDescr<PerfSuggEnum>(PerfSuggEnum.StylesMoreThan, adapter, EnumAlertLevel.FIRST, perfSugg.StylesMoreThan)
            {
                HistoBucket = perfSugg.BucketsCollStylesMoreThan,
                SuggGrid = view.GetSuggGridStylesMoreThan(),
                CriteriaText = Resources.Strings.PerfSuggestionsCriteriaImgNrLimit,
                CriteriaLimit = perfSugg.CriteriaStylesMoreThanLimit
            });

            reports.Add(new RepDescr<PerfSuggEnum>(PerfSuggEnum.BlockingStyles, adapter, EnumAlertLevel.FIRST, perfSugg.BlockingStyles)
            {
                HistoBucket = perfSugg.BucketsCollBlockingStyles,
                SuggGrid = view.GetSuggGridBlockingStyles(),
                CriteriaText = Resources.Strings.PerfSuggestionsCriteriaImgNrLimit,
                CriteriaLimit = perfSugg.CriteriaBlockingStylesLimit
            });

            reports.Add(new RepDescr<PerfSuggEnum>(PerfSuggEnum.DuplicateStyles, adapter, EnumAlertLevel.THIRD, perfSugg.DuplicateStyles)
            {
                HistoBucket = perfSugg.BucketsCollDuplicateStyles,
                SuggGrid = view.GetSuggGridDuplicateStyles(),
                CriteriaText = Resources.Strings.PerfSuggestionsCriteriaImgNrLimit,
                CriteriaLimit = perfSugg.CriteriaDuplicateStylesLimit
            });
        }

        /// <summary>
        /// Does nothing before PrepareData has created perfSugg.
        /// </summary>
        public void Abort()
        {
            if (perfSugg != null)
                perfSugg.Abort();
        }

        /// <summary>
        /// Runs after data is ready; returns early if the form is closing, disposed or aborted, and
        /// the reports are built only past these checks.
        /// </summary>
        protected override void LoadUIOnDataReady()
        {
            // Close pending...
            if (view == null || view.IsFormDisposed) return;

            // Gui could be stopped...
            if (view.Aborted) return;

            reports.Clear();
            BuildReportList();

            var ctx = new Controls.DataGridViewExStuff.ExportContext
            {
                ReportName = this.CalculateExportName(Resources.Strings.ExportPerfSuggestions, crawlSession)
            };

            var vp = perfSugg.ValidPages;
            var builder = view.GetSummaryItemBuilder();
            // Builds the summary rows from the reports, the number of pages that passed analysis
            // (ValidPages) and the total checked.
            var summaryItems = RepDescr<PerfSuggEnum>.GetSummaryList(reports, vp, totItems, crawlSession, builder);

            view.BindSummary(ctx, summaryItems);

            // Notify counting
            var filterText = String.Format(CultureInfo.CurrentCulture, BrameVel.WinFormGui.Resources.Strings.PerfSuggestionsAnalyzedXOutOfY, perfSugg.ValidPages, totItems);
            // The counts event carries the checked items, the HTTP requests, the session's fetched
            // URLs and a localized text formatted from ValidPages and totItems.
            this.OnCountsComputed(new CrawlCountsEventArgs { Items = totItems, Requests = totHttpRequests, Pages = crawlSession.FetchedUrls, FilterText = filterText });

            // The histogram starts on the page-size buckets in KB, the first report's data.
            var h = perfSugg.BucketsCollKB;
            ItemEventArgs<HistoBucketCollection<CrawledPage>> itemEventArgs = new ItemEventArgs<HistoBucketCollection<CrawledPage>>(h);
            this.OnHistographSourceChanged(this, itemEventArgs);

            // Base call to notify
            base.LoadUIOnDataReady();
        }

        /// <summary>
        /// Raised synchronously on the caller's thread.
        /// </summary>
        public void OnPageNodeSelected(object sender, CrawledPageEventArgs e)
        {
            var handler = PageNodeSelected;
            if (handler != null) handler(sender, e);
        }

        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;
        #endregion


        #region IIPageNodeSelector

        public void SelectNode(CrawledPage page)
        {
        }

        /// <summary>
        /// Looks the page up by the URI's string form in BotPagesDic; a null URI, no computed data
        /// or no match raises nothing.
        /// </summary>
        public void SelectNode(Uri uri)
        {
            if (uri == null) return;

            CrawledPage page;
            if (perfSugg != null && perfSugg.BotPagesDic != null &&
                perfSugg.BotPagesDic.TryGetValue(uri.ToString(), out page))
            {
                OnPageNodeSelected(this, new CrawledPageEventArgs(page, null));
                return;
            }
        }
        #endregion

        #region Histo

        /// <summary>
        /// Raised synchronously with the given sender; LoadUIOnDataReady passes this controller.
        /// </summary>
        public void OnHistographSourceChanged(object sender, ItemEventArgs<HistoBucketCollection<CrawledPage>> e)
        {
            var handler = HistographSourceChanged;
            if (handler != null)
                handler(sender, e);
        }
        public event EventHandler<ItemEventArgs<HistoBucketCollection<CrawledPage>>> HistographSourceChanged;

        #endregion Histo

        public event EventHandler<CrawledPageListEventArgs> BotPageFound;
        /// <summary>
        /// Called from PrepareData, so handlers run on whatever thread runs PrepareData.
        /// </summary>
        protected void OnRobotsTxtsFound(CrawledPageListEventArgs e)
        {
            var handler = BotPageFound;
            if (handler != null) handler(this, e);
        }

        #region ICloseController Members

        /// <summary>
        /// Closes and disposes the form before clearing the reference, then disposes the
        /// controller; afterwards View returns null and LoadUIOnDataReady returns at its first
        /// check.
        /// </summary>
        public void CloseForm()
        {
            this.view.CloseForm();
            this.view.DisposeForm();
            this.view = null;
            Dispose(true); // shallow disposal
        }

        public void OnFormClosed()
        {
        }

        #endregion

        #region IController Members

        /// <summary>
        /// Null once CloseForm has run.
        /// </summary>
        public IView View { get { return view; } }

        #endregion

        internal void RaiseVSSHelpEvent_Tab(PerfSuggEnum sugg)
        {
            // Builds the help key from the check's enum name, with Unknown standing for the
            // summary: DomDepth gives "PerfSuggestions_DomDepth" and Unknown gives
            // "PerfSuggestions_Summary".
            var perfName = sugg.ToString();
            if (sugg == PerfSuggEnum.Unknown) perfName = "Summary";

            TheApp.Instance.RaiseVSSHelpEvent(CommandType.PerfSuggestions.ToString() + "_" + perfName);
        }
    }
}
