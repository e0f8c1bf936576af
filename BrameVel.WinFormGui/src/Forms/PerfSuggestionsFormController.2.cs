/*
 * Runs performance checks over the pages of one stored crawl session and shows the results as a
 * summary, per-check grids and a histogram. SetStartingData stores the session, and PrepareData
 * loads its pages from the database. PrepareData then sets up a PerfSuggestions engine with the
 * limits from AppState and runs it, raising progress and robots-page events. LoadUIOnDataReady
 * turns the engine's results into RepDescr descriptors, binds the summary and raises the counts
 * and histogram events. perfSugg, totItems and totHttpRequests are shared between the two phases,
 * so LoadUIOnDataReady needs a completed PrepareData with a non-null session before it runs.
 */
using System;
using System.Collections.Generic;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;
using BrameVel.BL;
using BrameVel.Spider.Exceptions;
using BrameVel.WinFormGui.Resources;
using BrameVel.Spider.DB;
using BrameVel.BL.Histogram;
using BrameVel.Spider.DataStructures.Tree;

namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// The controller for one session tab. Crawler always returns null, so viewers get a session
    /// but no live crawler through this controller.
    /// </summary>
    public class PerfSuggestionsFormController : TabFormController, IController,
        BrameVel.WinFormGui.GuiInterfaces.ICloseController, IRobotsTxtFounder, IHistogramSource,
        IPageNodeSelector, IPageSingleSerpPreviewFeeder, IValidationOwner, IViewStateOwner, IPageImgsFeeder,
        IPageAssetsFeeder, ICrawlSessionViewer, IPagePropertiesFeeder, IPageDomFeeder, IPageHtmlFeeder, IExportable
    {
        #region fields

        /// <summary>
        /// Set to null by CloseForm, which is why LoadUIOnDataReady checks it before touching the
        /// form.
        /// </summary>
        private IPerfSuggestionsFormView view;
        private CrawlingSession crawlSession;
        /// <summary>
        /// Null until PrepareData runs with a session, and replaced by a new instance on each such
        /// run. Abort and the stop handler therefore check it for null first.
        /// </summary>
        private PerfSuggestions perfSugg;
        /// <summary>
        /// The number of edition-filtered pages handed to the engine. It is used in the summary, in
        /// the counts event and in the wrapped exception when computing fails.
        /// </summary>
        private int totItems;
        private int totHttpRequests;
        /// <summary>
        /// Always the same list instance. Its contents are cleared and rebuilt on every
        /// LoadUIOnDataReady.
        /// </summary>
        private List<RepDescr<PerfSuggEnum>> reports;

        #endregion

        /// <summary>
        /// Returns the live list, so callers see it emptied and refilled when the UI reloads.
        /// </summary>
        public List<RepDescr<PerfSuggEnum>> Reports
        {
            get { return reports; }
        }

        #region constructor & destructor

        /// <summary>
        /// Holds the view, sets up the meta charset grid and allows processing to be stopped.
        /// </summary>
        public PerfSuggestionsFormController(IPerfSuggestionsFormView view)
            : base(view)
        {
            reports = new List<RepDescr<PerfSuggEnum>>();
            this.view = view;

            // Only the meta charset grid gets its description and title turned on here. That grid
            // is the one BuildReportList attaches through SuggGridP.
            var gridPController = this.view.GetSuggGridMetaCharset();
            gridPController.ShowDescription = true;
            gridPController.ShowTitle = true;

            CanStopProcessing = true;
            // perfSugg is read when the event fires, not when the handler is attached. Stopping
            // before any computation is therefore a no-op.
            ProcessingStopped += (s, e) =>
            {
                if (perfSugg != null)
                    perfSugg.StopProcessing();
            };
        }

        #endregion

        #region ICrawlSessionViewer methods

        public CrawlingSession CrawlSession
        {
            get { return crawlSession; }
        }

        public Spider.ISiteCrawler Crawler
        {
            get { return null; }
        }

        /// <summary>
        /// The explicit interface members just forward to the public properties.
        /// </summary>
        CrawlingSession ICrawlSessionViewer.CrawlSession
        {
            get { return this.CrawlSession; }
        }

        Spider.ISiteCrawler ICrawlSessionViewer.Crawler
        {
            get { return this.Crawler; }
        }

        public event EventHandler<Spider.ItemEventArgs<CrawlingSession>> SessionChanged;
        /// <summary>
        /// The handler is started with BeginInvoke, so subscribers run asynchronously, off the
        /// raising thread, and the raiser does not wait for them.
        /// </summary>
        protected void OnSessionChanged(Spider.ItemEventArgs<CrawlingSession> e)
        {
            var handler = this.SessionChanged;
            if (handler != null)
                handler.BeginInvoke(this, e, null, null);
        }

        public event EventHandler<CrawlCountsEventArgs> CountsComputed;
        /// <summary>
        /// Raised asynchronously in the same way as SessionChanged. Subscribers must not assume
        /// they run on the thread that loads the UI.
        /// </summary>
        protected void OnCountsComputed(CrawlCountsEventArgs e)
        {
            var handler = this.CountsComputed;
            if (handler != null)
                handler.BeginInvoke(this, e, null, null);
        }

        /// <summary>
        /// Compares by reference identity. A different CrawlingSession object for the same crawl
        /// returns false.
        /// </summary>
        public bool ShouldIBeActivated(object parameter)
        {
            return Object.ReferenceEquals(crawlSession, parameter);
        }

        #endregion


        /// <summary>
        /// informs the rest of the application that a promo must be displayed
        /// </summary>
        public bool UserCanSeeDetailTabs
        {
            get
            {
                // Asks the edition mediator from the IoC container on every read. The answer is
                // not cached.
                IEditionMediator med = IocContainer.GetEditionMediator();
                return med.CanUsePerfSugg;
            }
        }

        /// <summary>
        /// Builds a ShowTeaser command whose teaser options name the PerfSuggestions command and
        /// ask for the not-available warning. It runs the command through the view's InvokeAsync
        /// rather than calling it directly.
        /// </summary>
        public void InvokePromo()
        {
            TeaserCommandOption teaserOptions = new TeaserCommandOption()
            {
                Command = CommandType.PerfSuggestions,
                ShowNotAvailableWarning = true
            };

            CommandEventArgs comArgs = new CommandEventArgs(CommandType.ShowTeaser, null, null, StartProjectFormController.StartMode.LoadProject, null, null, null, -1, null) { TeaserOptions = teaserOptions };
            this.view.InvokeAsync(() =>
            {
                TheApp.Instance.Commands.Invoke(comArgs);
            });
        }

        public override void SetStartingData(object data)
        {
            // The cast throws if data is not a CrawlingSession. A null data is accepted and makes
            // PrepareData skip all computation. The session is stored before the base call so that
            // it is already set when the base class continues.
            this.crawlSession = (CrawlingSession)data;
            SetSpecializedLocalText();
            base.SetStartingData(data);
        }

        public override void SetSpecializedLocalText()
        {
            base.SetSpecializedLocalText();
        }

        /// <summary>
        /// Loads the session's pages, runs every check and announces any robots pages found. It
        /// does nothing of its own when no session is set, but still calls the base.
        /// </summary>
        protected override void PrepareData()
        {
            if (crawlSession != null)
            {
                SessionData data = this.LoadSessionPagesFromDB(crawlSession);
                // Only the edition-filtered list is analyzed. Its count becomes totItems and the Y
                // in the "analyzed X out of Y" text.
                ICollection<CrawledPage> pages = data.EditionFilteredPagesList;
                totItems = pages.Count;
                totHttpRequests = data.TotHttpRequests;

                // A fresh engine on each run, so results from an earlier run never mix with new
                // ones.
                perfSugg = new PerfSuggestions();

                AppState state = TheApp.Instance.AppState;

                // The limits are copied from the current AppState at compute time. Changing a
                // setting later has no effect on these results until PrepareData runs again.
                perfSugg.CriteriaPageSizeLimit = state.PerfCriteriaMaxPageSize;
                perfSugg.CriteriaFetchTimeLimit = state.PerfCriteriaMaxDownloadTime;
                perfSugg.CriteriaTTFBLimit = state.PerfCriteriaMaxTtfb;
                perfSugg.CriteriaViewStateSizeLimit = state.PerfCriteriaMaxViewStateSize;
                perfSugg.CriteriaImgNrLimit = state.PerfCriteriaImgNrLimit;
                perfSugg.CriteriaNestedTablesLimit = state.PerfCriteriaNestedTablesLimit;
                perfSugg.CriteriaDomDepthLimit = state.PerfCriteriaDomDepthLimit;
                perfSugg.CriteriaDomElementLimit = state.PerfCriteriaDomElementLimit;
                perfSugg.CriteriaScriptsMoreThanLimit = state.PerfCriteriaScriptsMoreThanLimit;
                perfSugg.CriteriaBlockingScriptsLimit = state.PerfCriteriaBlockingScriptsLimit;
                perfSugg.CriteriaDuplicateScriptsLimit = state.PerfCriteriaDuplicateScriptsLimit;
                perfSugg.CriteriaStylesMoreThanLimit = state.PerfCriteriaStylesMoreThanLimit;
                perfSugg.CriteriaBlockingStylesLimit = state.PerfCriteriaBlockingStylesLimit;
                perfSugg.CriteriaDuplicateStylesLimit = state.PerfCriteriaDuplicateStylesLimit;

                // Attached to the new instance only, so progress from a replaced engine is not
                // reported.
                perfSugg.PercentageChanged += this.Processing_PercentageChanged;

                this.UseComputedProcessingEvents = true;
                try
                {
                    // DataProcessing is raised before Compute. The finally block raises
                    // DataProcessed afterwards, so listeners always get a closing event, even when
                    // Compute throws.
                    this.OnDataProcessing(EventArgs.Empty);

                    perfSugg.Compute(pages);
                }
                catch (Exception ex)
                {
                    // Any failure is rethrown wrapped, with the session's base URI and the page
                    // count added. totItems is already set at this point.
                    throw new ComputeReportException(ex)
                    {
                        BaseUri = this.crawlSession.BaseUri,
                        TotPages = this.totItems
                    };
                }
                finally
                {
                    this.OnDataProcessed(EventArgs.Empty);
                }

                // The event is raised only for a non-empty list, never for null or zero pages.
                if (this.perfSugg.BotPages != null && perfSugg.BotPages.Count > 0)
                {
                    this.OnRobotsTxtsFound(new CrawledPageListEventArgs(perfSugg.BotPages));
                }
            }

            base.PrepareData();
        }

        /// <summary>
        /// Appends one descriptor per check, 15 in all, in a fixed order. It reads perfSugg's
        /// results and histogram buckets, so Compute must have finished. Because it appends, the
        /// caller must clear the list first.
        /// </summary>
        private void BuildReportList()
        {
            // One method-group delegate is shared by every descriptor to get its tab page from the
            // view.
            Func<PerfSuggEnum, ITabPageAdapter> getTabWrapper = view.GetTabWrapper;

            // The third argument is the alert level. It is Warning for most checks and Info for
            // nested tables, duplicate scripts and duplicate styles.
            reports.Add(new RepDescr<PerfSuggEnum>(
                PerfSuggEnum.PagesBiggerThan,
                getTabWrapper,
                EnumAlertLevel.Warning,
                this.perfSugg.PagesBiggerThanKB,
                null
            )
            {
                HistoBucket = perfSugg.BucketsCollKB,
                CountName = BLStrings.SymbolKB,
                SuggGrid = view.GetSuggGridPageSize(),
                Text = Strings.PerfSuggestionsPagesBiggerThan,
                CriteriaText = Strings.PerfSuggestionsCriteriaPageSizeGreaterThan,
                CriteriaLimit = perfSugg.CriteriaPageSizeLimit
            });

            // The fetch-time histogram uses time buckets, and its counts are labeled in
            // milliseconds.
            reports.Add(new RepDescr<PerfSuggEnum>(
                PerfSuggEnum.FetchTimeGreaterThan,
                getTabWrapper,
                EnumAlertLevel.Warning,
                this.perfSugg.FetchTimeGreaterThan,
                null
            )
            {
                HistoBucket = perfSugg.BucketsCollTime,
                CountName = Strings.MillSecs,
                SuggGrid = view.GetSuggGridFetchTime(),
                Text = Strings.PerfSuggestionsHighFetchTimePages,
                CriteriaText = Strings.PerfSuggestionsCriteriaTTFBGreaterThan,
                CriteriaLimit = perfSugg.CriteriaFetchTimeLimit
            });

            reports.Add(new RepDescr<PerfSuggEnum>(
                PerfSuggEnum.TTFBGreaterThan,
                getTabWrapper,
                EnumAlertLevel.Warning,
                this.perfSugg.TTFBGreaterThan,
                null
            )
            {
                HistoBucket = perfSugg.BucketsCollTTFB,
                CountName = Strings.MillSecs,
                SuggGrid = view.GetSuggGridTTFB(),
                Text = Strings.PerfSuggestionsHighTTFBPages,
                CriteriaText = Strings.PerfSuggestionsCriteriaTTFBGreaterThan,
                CriteriaLimit = perfSugg.CriteriaTTFBLimit
            });

            // The meta charset check has no histogram and no criteria limit. It uses the SuggGridP
            // grid set up in the constructor instead of SuggGrid.
            reports.Add(new RepDescr<PerfSuggEnum>(
               PerfSuggEnum.MetaCharset,
               getTabWrapper,
               EnumAlertLevel.Warning,
               this.perfSugg.MetaCharset,
               null
            )
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridMetaCharset(),
                Text = Strings.PerfSuggestionsMetaCharset
            });

            // View state sizes are labeled in bytes, while page sizes above are labeled in KB.
            reports.Add(new RepDescr<PerfSuggEnum>(
                PerfSuggEnum.ViewStateSize,
                getTabWrapper,
                EnumAlertLevel.Warning,
                this.perfSugg.ViewStateBiggerThan,
                null
            )
            {
                HistoBucket = perfSugg.BucketsCollViewStateSize,
                CountName = Strings.Bytes,
                SuggGrid = view.GetSuggGridViewStateSize(),
                Text = Strings.PerfSuggestionsViewStateSize,
                CriteriaText = Strings.PerfSuggestionsCriteriaPageSizeGreaterThan,
                CriteriaLimit = perfSugg.CriteriaViewStateSizeLimit
            });

            // From this check on, no CountName is set. From nested tables on, no Text is set
            // either.
            reports.Add(new RepDescr<PerfSuggEnum>(
                PerfSuggEnum.UniqueImgsNr,
                getTabWrapper,
                EnumAlertLevel.Warning,
                this.perfSugg.MoreUniqueImgsThan,
                null
            )
            {
                HistoBucket = perfSugg.BucketsCollImgNr,
                SuggGrid = view.GetSuggGridPageImages(),
                Text = Strings.PerfSuggestionsUniqueImage,
                CriteriaText = Strings.PerfSuggestionsCriteriaImgNrLimit,
                CriteriaLimit = perfSugg.CriteriaImgNrLimit
            });

            reports.Add(new RepDescr<PerfSuggEnum>(
                PerfSuggEnum.NestedTables,
                getTabWrapper,
                EnumAlertLevel.Info,
                this.perfSugg.NestedTables,
                null
            )
            {
                HistoBucket = perfSugg.BucketsCollNestedTables,
                SuggGrid = view.GetSuggGridNestedTables(),
                CriteriaText = Strings.PerfSuggestionsCriteriaImgNrLimit,
                CriteriaLimit = perfSugg.CriteriaNestedTablesLimit
            });

            reports.Add(new RepDescr<PerfSuggEnum>(
                PerfSuggEnum.DomDepth,
                getTabWrapper,
                EnumAlertLevel.Warning,
                this.perfSugg.DomDepth,
                null
            )
            {
                HistoBucket = perfSugg.BucketsCollDomDepth,
                SuggGrid = view.GetSuggGridDomDepth(),
                CriteriaText = Strings.PerfSuggestionsCriteriaImgNrLimit,
                CriteriaLimit = perfSugg.CriteriaDomDepthLimit
            });

            reports.Add(new RepDescr<PerfSuggEnum>(
                PerfSuggEnum.DomElements,
                getTabWrapper,
                EnumAlertLevel.Warning,
                this.perfSugg.DomElements,
                null
            )
            {
                HistoBucket = perfSugg.BucketsCollDomElements,
                SuggGrid = view.GetSuggGridDomElements(),
                CriteriaText = Strings.PerfSuggestionsCriteriaImgNrLimit,
                CriteriaLimit = perfSugg.CriteriaDomElementLimit
            });

            reports.Add(new RepDescr<PerfSuggEnum>(
                PerfSuggEnum.ScriptsMoreThan,
                getTabWrapper,
                EnumAlertLevel.Warning,
                this.perfSugg.ScriptsMoreThan,
                null
            )
            {
                HistoBucket = perfSugg.BucketsCollScriptsMoreThan,
                SuggGrid = view.GetSuggGridScriptsMoreThan(),
                CriteriaText = Strings.PerfSuggestionsCriteriaImgNrLimit,
                CriteriaLimit = perfSugg.CriteriaScriptsMoreThanLimit
            });

            reports.Add(new RepDescr<PerfSuggEnum>(
                PerfSuggEnum.BlockingScripts,
                getTabWrapper,
                EnumAlertLevel.Warning,
                this.perfSugg.BlockingScripts,
                null
            )
            {
                HistoBucket = perfSugg.BucketsCollBlockingScripts,
                SuggGrid = view.GetSuggGridBlockingScripts(),
                CriteriaText = Strings.PerfSuggestionsCriteriaImgNrLimit,
                CriteriaLimit = perfSugg.CriteriaBlockingScriptsLimit
            });

            reports.Add(new RepDescr<PerfSuggEnum>(
                PerfSuggEnum.DuplicateScripts,
                getTabWrapper,
                EnumAlertLevel.Info,
                this.perfSugg.DuplicateScripts,
                null
            )
            {
                HistoBucket = perfSugg.BucketsCollDuplicateScripts,
                SuggGrid = view.GetSuggGridDuplicateScripts(),
                CriteriaText = Strings.PerfSuggestionsCriteriaImgNrLimit,
                CriteriaLimit = perfSugg.CriteriaDuplicateScriptsLimit
            });

            reports.Add(new RepDescr<PerfSuggEnum>(
                PerfSuggEnum.StylesMoreThan,
                getTabWrapper,
                EnumAlertLevel.Warning,
                this.perfSugg.StylesMoreThan,
                null
            )
            {
                HistoBucket = perfSugg.BucketsCollStylesMoreThan,
                SuggGrid = view.GetSuggGridStylesMoreThan(),
                CriteriaText = Strings.PerfSuggestionsCriteriaImgNrLimit,
                CriteriaLimit = perfSugg.CriteriaStylesMoreThanLimit
            });

            reports.Add(new RepDescr<PerfSuggEnum>(
                PerfSuggEnum.BlockingStyles,
                getTabWrapper,
                EnumAlertLevel.Warning,
                this.perfSugg.BlockingStyles,
                null
            )
            {
                HistoBucket = perfSugg.BucketsCollBlockingStyles,
                SuggGrid = view.GetSuggGridBlockingStyles(),
                CriteriaText = Strings.PerfSuggestionsCriteriaImgNrLimit,
                CriteriaLimit = perfSugg.CriteriaBlockingStylesLimit
            });

            reports.Add(new RepDescr<PerfSuggEnum>(
                PerfSuggEnum.DuplicateStyles,
                getTabWrapper,
                EnumAlertLevel.Info,
                this.perfSugg.DuplicateStyles,
                null
            )
            {
                HistoBucket = perfSugg.BucketsCollDuplicateStyles,
                SuggGrid = view.GetSuggGridDuplicateStyles(),
                CriteriaText = Strings.PerfSuggestionsCriteriaImgNrLimit,
                CriteriaLimit = perfSugg.CriteriaDuplicateStylesLimit
            });
        }

        /// <summary>
        /// Forwards to the engine. It is a no-op when no computation has been set up.
        /// </summary>
        public void Abort()
        {
            if (perfSugg != null)
                perfSugg.Abort();
        }

        /// <summary>
        /// Returns early, without calling the base, when the form is closed, disposed or aborted.
        /// The report list then keeps whatever it held before.
        /// </summary>
        protected override void LoadUIOnDataReady()
        {
            if (view == null || ((ICloseView)view).IsFormDisposed)
                return;
            if (view.Aborted)
                return;

            // Clearing first stops a second load from doubling every descriptor.
            reports.Clear();
            BuildReportList();

            var ctx = new Controls.DataGridViewExStuff.ExportContext()
            {
                ReportName = ExportableMixin.CalculateExportName(this, Strings.ExportPerfSuggestions, crawlSession)
            };

            // ValidPages can be lower than totItems. For example, 80 valid out of 100 filtered
            // pages passes 80 and 100 to the summary builder and to the "analyzed X out of Y"
            // text.
            int validPages = this.perfSugg.ValidPages;
            ISuggestionSummaryItemBuilder suggestionSummaryItemBuilder = this.view.GetSummaryItemBuilder();
            List<ISuggestionSummaryItem> list = RepDescr<PerfSuggEnum>.GetSummaryList(reports, validPages, totItems, crawlSession, suggestionSummaryItemBuilder);
            view.BindSummary(ctx, list);

            string filterText = string.Format(System.Globalization.CultureInfo.CurrentCulture, Strings.PerfSuggestionsAnalyzedXOutOfY, this.perfSugg.ValidPages, totItems);
            // Items is the filtered page count, while Pages comes from the session's FetchedUrls.
            // The two can differ.
            this.OnCountsComputed(new CrawlCountsEventArgs()
            {
                Items = totItems,
                Requests = this.totHttpRequests,
                Pages = crawlSession.FetchedUrls,
                FilterText = filterText
            });


            // The histogram always starts with the page size buckets in KB, whatever check the
            // user looks at.
            HistoBucketCollection<CrawledPage> srcdata = this.perfSugg.BucketsCollKB;
            ItemEventArgs<HistoBucketCollection<CrawledPage>> evArgs = new ItemEventArgs<HistoBucketCollection<CrawledPage>>(srcdata);
            this.OnHistographSourceChanged(this, evArgs);

            // The base runs only after the summary, counts and histogram have been sent out.
            base.LoadUIOnDataReady();
        }

        #region Events implementation

        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;
        /// <summary>
        /// Unlike the session events, this is raised synchronously on the caller's thread.
        /// </summary>
        public void OnPageNodeSelected(object sender, CrawledPageEventArgs e)
        {
            var handler = this.PageNodeSelected;
            if (handler != null)
                handler(sender, e);
        }

        /// <summary>
        /// Ignores the page. Only selection by URI has an effect in this controller.
        /// </summary>
        public void SelectNode(CrawledPage page)
        {
            /* do nothing */
        }

        /// <summary>
        /// Looks for a robots page keyed by uri.ToString() and raises PageNodeSelected only on a
        /// match. A null URI, an unknown URI or a call before computing raises nothing.
        /// </summary>
        public void SelectNode(Uri uri)
        {
            if (uri == null)
                return;

            CrawledPage robotsPage;
            if (perfSugg != null && perfSugg.BotPagesDic != null && perfSugg.BotPagesDic.TryGetValue(uri.ToString(), out robotsPage))
            {
                OnPageNodeSelected(this, new CrawledPageEventArgs(robotsPage, null));
            }
        }

        public event EventHandler<ItemEventArgs<HistoBucketCollection<CrawledPage>>> HistographSourceChanged;
        /// <summary>
        /// Raised synchronously. LoadUIOnDataReady calls it with the page size buckets.
        /// </summary>
        public void OnHistographSourceChanged(object sender, ItemEventArgs<HistoBucketCollection<CrawledPage>> e)
        {
            var handler = this.HistographSourceChanged;
            if (handler != null)
                handler(sender, e);
        }

        public event EventHandler<CrawledPageListEventArgs> BotPageFound;
        /// <summary>
        /// Raises BotPageFound with the robots pages collected by the engine.
        /// </summary>
        protected void OnRobotsTxtsFound(CrawledPageListEventArgs e)
        {
            var handler = this.BotPageFound;
            if (handler != null)
                handler(this, e);
        }

        #endregion

        #region ICloseController member

        /// <summary>
        /// Closes and disposes the form, then clears view. After this, View returns null and a late
        /// LoadUIOnDataReady returns at its null check. Dispose(true) is called last.
        /// </summary>
        public void CloseForm()
        {
            ((ICloseView)view).CloseForm();
            ((ICloseView)view).DisposeForm();

            view = null;
            this.Dispose(true);
        }

        public void OnFormClosed()
        {
        }
        #endregion

        /// <summary>
        /// A cast of the stored view. It returns null once CloseForm has run.
        /// </summary>
        public IView View
        {
            get { return (IView)view; }
        }
    }
}
