/*
 * Loads the pages of one saved crawl session, runs an hreflang and language-annotation analysis
 * over them, and turns the results into one report per issue plus a summary, counts and a
 * breakdown chart on the view. SetStartingData stores the session. PrepareData loads the pages,
 * runs IntSuggestions.Compute and raises the robots.txt and hreflang-map events. LoadUIOnDataReady
 * then reads the same IntSuggestions instance to build and bind the reports, so it relies on
 * PrepareData having filled intSugg first. Editions that may not use the feature get a teaser
 * command through InvokePromo instead.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using BrameVel.Spider.Exceptions;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.BL.Histogram;
using BrameVel.BL;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.BL.PageHolderStuff;
using System.Globalization;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// Acts as the screen's controller and as an event source for the surrounding panes: selected
    /// page, robots.txt pages, the hreflang map, session changes and crawl counts.
    /// </summary>
    public class InternationalSuggestionsFormController : TabFormController, IController, ICloseController, IRobotsTxtFounder, IPageNodeSelector, ICrawlSessionViewer, IPagePropertiesFeeder, IPlainTextViewer, IPageDomFeeder, IPageHtmlFeeder, IHrefLangFeeder, ILangDirectivesFeeder, IHeadingsFeeder, IPageSingleSerpPreviewFeeder, IExportable
    {
        #region Constructor

        /// <summary>
        /// Only sets how the 21 suggestion grids display, with a title and no description;
        /// BuildReportList attaches the grids to their reports later through SuggGridP.
        /// </summary>
        public InternationalSuggestionsFormController(IInternationalSuggestionsFormView view) : base(view)
        {
            this.view = view;

            var gridSuggWithHRefLang = this.view.GetSuggGridWithHRefLang();
            var gridSuggWithoutHRefLang = this.view.GetSuggGridWithoutHRefLang();
            var gridSuggNotSelfReferringHRefLang = this.view.GetSuggGridNotSelfReferringHRefLang();
            var gridSuggOnlyOneHRefLang = this.view.GetSuggGridOnlyOneHRefLang();
            var gridSuggInconsistentHRefLang = this.view.GetSuggGridInconsistentHRefLang();
            var gridSuggNoIndexWithHRefLang = this.view.GetSuggGridNoIndexWithHRefLang();
            var gridSuggNonCanonicalWithHRefLang = this.view.GetSuggGridNonCanonicalWithHRefLang();
            var gridSuggMissingGenericHRefLang = this.view.GetSuggGridMissingGenericHRefLang();
            var gridSuggMissingXDefaultHRefLang = this.view.GetSuggGridMissingXDefaultHRefLang();
            var gridSuggWithUnknownLanguageCodes = this.view.GetSuggGridWithUnknownLanguageCodes();
            var gridSuggWithUnknownCountryCodes = this.view.GetSuggGridWithUnknownCountryCodes();
            var gridSuggWithUnusualLanguageCountryPairs = this.view.GetSuggGridWithUnusualLanguageCountryPairs();
            var gridSuggHRefLangToOutOfSessionUrls = this.view.GetSuggGridHRefLangToOutOfSessionUrls();
            var gridSuggHRefLangToNonCrawledUrls = this.view.GetSuggGridHRefLangToNonCrawledUrls();
            var gridSuggHRefLangToNonHtmlPages = this.view.GetSuggGridHRefLangToNonHtmlPages();
            var gridSuggHRefLangToNoIndexPages = this.view.GetSuggGridHRefLangToNoIndexPages();
            var gridSuggHRefLangToNonCanonicalPages = this.view.GetSuggGridHRefLangToNonCanonicalPages();
            var gridSuggHRefLangToHttpIssueUrls = this.view.GetSuggGridHRefLangToHttpIssueUrls();
            var gridSuggHRefLangToNoReturnTag = this.view.GetSuggGridHRefLangToNoReturnTag();
            var gridSuggXDefaultToCachableRedirect = this.view.GetSuggGridXDefaultToCachableRedirect();
            var gridSuggNonMatchingLanguageDirectives = this.view.GetSuggGridNonMatchingLanguageDirectives();

            gridSuggWithHRefLang.ShowDescription = false;
            gridSuggWithHRefLang.ShowTitle = true;

            gridSuggWithoutHRefLang.ShowDescription = false;
            gridSuggWithoutHRefLang.ShowTitle = true;

            gridSuggNotSelfReferringHRefLang.ShowDescription = false;
            gridSuggNotSelfReferringHRefLang.ShowTitle = true;

            gridSuggOnlyOneHRefLang.ShowDescription = false;
            gridSuggOnlyOneHRefLang.ShowTitle = true;

            gridSuggInconsistentHRefLang.ShowDescription = false;
            gridSuggInconsistentHRefLang.ShowTitle = true;

            gridSuggNoIndexWithHRefLang.ShowDescription = false;
            gridSuggNoIndexWithHRefLang.ShowTitle = true;

            gridSuggNonCanonicalWithHRefLang.ShowDescription = false;
            gridSuggNonCanonicalWithHRefLang.ShowTitle = true;

            gridSuggMissingGenericHRefLang.ShowDescription = false;
            gridSuggMissingGenericHRefLang.ShowTitle = true;

            gridSuggMissingXDefaultHRefLang.ShowDescription = false;
            gridSuggMissingXDefaultHRefLang.ShowTitle = true;

            gridSuggWithUnknownLanguageCodes.ShowDescription = false;
            gridSuggWithUnknownLanguageCodes.ShowTitle = true;

            gridSuggWithUnknownCountryCodes.ShowDescription = false;
            gridSuggWithUnknownCountryCodes.ShowTitle = true;

            gridSuggWithUnusualLanguageCountryPairs.ShowDescription = false;
            gridSuggWithUnusualLanguageCountryPairs.ShowTitle = true;

            gridSuggHRefLangToOutOfSessionUrls.ShowDescription = false;
            gridSuggHRefLangToOutOfSessionUrls.ShowTitle = true;

            gridSuggHRefLangToNonCrawledUrls.ShowDescription = false;
            gridSuggHRefLangToNonCrawledUrls.ShowTitle = true;

            gridSuggHRefLangToNonHtmlPages.ShowDescription = false;
            gridSuggHRefLangToNonHtmlPages.ShowTitle = true;

            gridSuggHRefLangToNoIndexPages.ShowDescription = false;
            gridSuggHRefLangToNoIndexPages.ShowTitle = true;

            gridSuggHRefLangToNonCanonicalPages.ShowDescription = false;
            gridSuggHRefLangToNonCanonicalPages.ShowTitle = true;

            gridSuggHRefLangToHttpIssueUrls.ShowDescription = false;
            gridSuggHRefLangToHttpIssueUrls.ShowTitle = true;

            gridSuggHRefLangToNoReturnTag.ShowDescription = false;
            gridSuggHRefLangToNoReturnTag.ShowTitle = true;

            gridSuggXDefaultToCachableRedirect.ShowDescription = false;
            gridSuggXDefaultToCachableRedirect.ShowTitle = true;

            gridSuggNonMatchingLanguageDirectives.ShowDescription = false;
            gridSuggNonMatchingLanguageDirectives.ShowTitle = true;

            // Stopping is allowed at any time, but the handler only reaches the analysis once
            // PrepareData has created intSugg; before that a stop request does nothing.
            CanStopProcessing = true;
            ProcessingStopped += (s, e) =>
            {
                if (intSugg != null) intSugg.StopProcessing();
            };
        }

        #endregion

        #region Properties

        private IInternationalSuggestionsFormView view;

        /// <summary>
        /// Exposes the live list, so callers see entries as soon as BuildReportList appends them.
        /// </summary>
        public List<RepDescr<InterSuggEnum>> Reports
        {
            get { return reports; }
        }
        /// <summary>
        /// Starts empty and is filled by BuildReportList on each LoadUIOnDataReady call, which only
        /// appends and never clears it.
        /// </summary>
        private List<RepDescr<InterSuggEnum>> reports = new List<RepDescr<InterSuggEnum>>();
        private CrawlingSession crawlSession;

        #region Fetchers

        public CrawlingSession CrawlSession
        {
            get { return crawlSession; }
        }
        /// <summary>
        /// Always null, because this screen shows a stored session rather than a running crawl.
        /// </summary>
        public ISiteCrawler Crawler
        {
            get { return null; }
        }

        CrawlingSession ICrawlSessionViewer.CrawlSession
        {
            get { return CrawlSession; }
        }
        ISiteCrawler ICrawlSessionViewer.Crawler
        {
            get { return Crawler; }
        }

        /// <summary>
        /// Uses the delegate's BeginInvoke, so handlers run asynchronously on a thread-pool thread
        /// and must marshal to the UI thread themselves; OnCountsComputed behaves the same way.
        /// </summary>
        protected void OnSessionChanged(ItemEventArgs<CrawlingSession> e)
        {
            var ev = SessionChanged;
            if (ev != null) ev.BeginInvoke(this, e, null, null);

        }
        public event EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged;

        public event EventHandler<CrawlCountsEventArgs> CountsComputed;
        protected void OnCountsComputed(CrawlCountsEventArgs e)
        {
            var ev = CountsComputed;
            if (ev != null)
                foreach (EventHandler<CrawlCountsEventArgs> h in ev.GetInvocationList()) h.BeginInvoke(this, e, null, null);
        }

        /// <summary>
        /// The comparison between a CrawlingSession and an object is a reference comparison, so the
        /// screen is reused only for the very same session instance, not for an equal one.
        /// </summary>
        public bool ShouldIBeActivated(object parameter)
        {
            return crawlSession == parameter;
        }

        #endregion

        /// <summary>
        /// Asks the edition mediator from the container on every read, so the answer follows the
        /// current edition and is not cached.
        /// </summary>
        public bool UserCanSeeDetailTabs
        {
            get
            {
                IEditionMediator em = IocContainer.GetEditionMediator();
                return em.CanUseIntSugg;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds a ShowTeaser command aimed at the international suggestions feature with the
        /// not-available warning turned on, and runs it through the view's InvokeAsync so the
        /// command executes on the view's thread.
        /// </summary>
        public void InvokePromo()
        {
            var teasOptions = new TeaserCommandOption()
            {
                Command = CommandType.InternationalSuggestions,
                ShowNotAvailableWarning = true,
            };
            CommandEventArgs comArgs = new CommandEventArgs(CommandType.ShowTeaser, null, null, StartProjectFormController.StartMode.LoadProject, null, null, null, -1, null)
            {
                TeaserOptions = teasOptions
            };

            view.InvokeAsync(() => TheApp.Instance.Commands.Invoke(comArgs));
        }

        public override void SetStartingData(object data)
        {
            // The cast throws if data is any other non-null type; a null session is stored as is,
            // and PrepareData then skips the analysis.
            crawlSession = (CrawlingSession)data;
            base.SetStartingData(data);
        }

        protected override void PrepareData()
        {
            // With no session nothing is computed, intSugg stays null and only the base
            // preparation runs.
            if (crawlSession != null)
            {
                // totItems counts only the edition-filtered pages, so it can be smaller than the
                // session's fetched URL count reported later.
                var sessionData = LoadSessionPagesFromDB(crawlSession);
                var items = sessionData.EditionFilteredPagesList;
                totItems = items.Count;
                totHttpRequests = sessionData.TotHttpRequests;

                // A fresh analyzer on each call; its PercentageChanged events drive the screen's
                // progress reporting.
                intSugg = new IntSuggestions();
                AppState appState = TheApp.Instance.AppState;
                intSugg.PercentageChanged += Processing_PercentageChanged;
                UseComputedProcessingEvents = true;
                // Pages restored from a recovery or raw JSON file are flagged to Compute so it can
                // handle them differently from pages read from a normal crawl.
                bool pagesAreFromJsonFile = (crawlSession.CrawlType == EnumCrawlType.FromRecoveryJsonFile ||
                    crawlSession.CrawlType == EnumCrawlType.FromRawJsonFile);
                // Any failure is rethrown as ComputeReportException carrying the base URI and page
                // count, while the finally block still raises OnDataProcessed so the processing
                // state always ends, even on error.
                try
                {
                    OnDataProcessing(EventArgs.Empty);
                    // The second argument is passed as null.
                    intSugg.Compute(items, null, pagesAreFromJsonFile);
                }
                catch (Exception exc)
                {
                    var reportException = new ComputeReportException(exc);
                    reportException.BaseUri = crawlSession.BaseUri;
                    reportException.TotPages = totItems;
                    throw reportException;
                }
                finally
                {
                    OnDataProcessed(EventArgs.Empty);
                }

                // The robots.txt and hreflang-map events fire only for non-empty results, so
                // listeners never receive an empty list or map.
                if (intSugg.BotPages != null && intSugg.BotPages.Count != 0) 
                    OnRobotsTxtsFound(new CrawledPageListEventArgs(intSugg.BotPages));
                if (intSugg.HRefLangDic != null && intSugg.HRefLangDic.Count != 0) 
                    OnHRefLangMapBuilt(new HRefLangMapEventArgs(intSugg.HRefLangDic));
            }
            // Runs whether or not a session was set.
            base.PrepareData();

        }

        /// <summary>
        /// Appends one RepDescr per issue in a fixed order, which is the order later handed to
        /// GetSummaryList. Each entry pairs the issue enum, a tab finder, an alert level, the
        /// analyzer's page list and the grid for that issue.
        /// </summary>
        private void BuildReportList()
        {
            // Wraps view.GetTabWrapper so each report can find its own tab from its enum value.
            var findTabPage = new Func<InterSuggEnum, ITabPageAdapter>(view.GetTabWrapper);

            // The two plain with/without hreflang reports are marked OK; further down, the entries
            // that describe issues use Warning or NoInfo.
            reports.Add(new RepDescr<InterSuggEnum>(InterSuggEnum.WithHRefLang, findTabPage, EnumAlertLevel.OK, intSugg.WithHRefLang, null)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridWithHRefLang(),
                Text = Strings.IntSuggestionsWithHRefLang
            });

            reports.Add(new RepDescr<InterSuggEnum>(InterSuggEnum.WithoutHRefLang, findTabPage, EnumAlertLevel.OK, intSugg.WithoutHRefLang, null)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridWithoutHRefLang(),
                Text = Strings.IntSuggestionsWithoutHRefLang
            });

            reports.Add(new RepDescr<InterSuggEnum>(InterSuggEnum.NotSelfReferringHRefLang, findTabPage, EnumAlertLevel.Warning, intSugg.NotSelfReferringHRefLang, null)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridNotSelfReferringHRefLang(),
                Text = Strings.IntSuggestionsNotSelfReferringHRefLang
            });

            reports.Add(new RepDescr<InterSuggEnum>(InterSuggEnum.OnlyOneHRefLang, findTabPage, EnumAlertLevel.Warning, intSugg.OnlyOneHRefLang, null)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridOnlyOneHRefLang(),
                Text = Strings.IntSuggestionsOnlyOneHRefLang
            });

            reports.Add(new RepDescr<InterSuggEnum>(InterSuggEnum.InconsistentHRefLang, findTabPage, EnumAlertLevel.Warning, intSugg.InconsistentHRefLang, null)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridInconsistentHRefLang(),
                Text = Strings.IntSuggestionsInconsistentHRefLang
            });

            reports.Add(new RepDescr<InterSuggEnum>(InterSuggEnum.NoIndexWithHRefLang, findTabPage, EnumAlertLevel.Warning, intSugg.NoIndexWithHRefLang, null)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridNoIndexWithHRefLang(),
                Text = Strings.IntSuggestionsNoIndexWithHRefLang
            });

            reports.Add(new RepDescr<InterSuggEnum>(InterSuggEnum.NonCanonicalWithHRefLang, findTabPage, EnumAlertLevel.Warning, intSugg.NonCanonicalWithHRefLang, null)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridNonCanonicalWithHRefLang(),
                Text = Strings.IntSuggestionsNonCanonicalWithHRefLang
            });

            reports.Add(new RepDescr<InterSuggEnum>(InterSuggEnum.MissingGenericHRefLang, findTabPage, EnumAlertLevel.NoInfo, intSugg.MissingGenericHRefLang, null)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridMissingGenericHRefLang(),
                Text = Strings.IntSuggestionsMissingGenericHRefLang
            });

            reports.Add(new RepDescr<InterSuggEnum>(InterSuggEnum.MissingXDefaultHRefLang, findTabPage, EnumAlertLevel.NoInfo, intSugg.MissingXDefaultHRefLang, null)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridMissingXDefaultHRefLang(),
                Text = Strings.IntSuggestionsMissingXDefaultHRefLang
            });

            reports.Add(new RepDescr<InterSuggEnum>(InterSuggEnum.WithUnknownLanguageCodes, findTabPage, EnumAlertLevel.Warning, intSugg.WithUnknownLanguageCodes, null)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridWithUnknownLanguageCodes(),
                Text = Strings.IntSuggestionsWithUnknownLanguageCodes
            });

            reports.Add(new RepDescr<InterSuggEnum>(InterSuggEnum.WithUnknownCountryCodes, findTabPage, EnumAlertLevel.Warning, intSugg.WithUnknownCountryCodes, null)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridWithUnknownCountryCodes(),
                Text = Strings.IntSuggestionsWithUnknownCountryCodes
            });

            reports.Add(new RepDescr<InterSuggEnum>(InterSuggEnum.WithUnusualLanguageCountryPairs, findTabPage, EnumAlertLevel.NoInfo, intSugg.WithUnusualLanguageCountryPairs, null)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridWithUnusualLanguageCountryPairs(),
                Text = Strings.IntSuggestionsWithUnusualLanguageCountryPairs
            });

            reports.Add(new RepDescr<InterSuggEnum>(InterSuggEnum.HRefLangToOutOfSessionUrls, findTabPage, EnumAlertLevel.NoInfo, intSugg.HRefLangToOutOfSessionUrls, null)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridHRefLangToOutOfSessionUrls(),
                Text = Strings.IntSuggestionsHRefLangToOutOfSessionUrls
            });

            reports.Add(new RepDescr<InterSuggEnum>(InterSuggEnum.HRefLangToNonCrawledUrls, findTabPage, EnumAlertLevel.Warning, intSugg.HRefLangToNonCrawledUrls, null)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridHRefLangToNonCrawledUrls(),
                Text = Strings.IntSuggestionsHRefLangToNonCrawledUrls
            });

            reports.Add(new RepDescr<InterSuggEnum>(InterSuggEnum.HRefLangToNonHtmlPages, findTabPage, EnumAlertLevel.NoInfo, intSugg.HRefLangToNonHtmlPages, null)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridHRefLangToNonHtmlPages(),
                Text = Strings.IntSuggestionsHRefLangToNonHtmlPages
            });

            reports.Add(new RepDescr<InterSuggEnum>(InterSuggEnum.HRefLangToNoIndexPages, findTabPage, EnumAlertLevel.Warning, intSugg.HRefLangToNoIndexPages, null)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridHRefLangToNoIndexPages(),
                Text = Strings.IntSuggestionsHRefLangToNoIndexPages
            });

            reports.Add(new RepDescr<InterSuggEnum>(InterSuggEnum.HRefLangToNonCanonicalPages, findTabPage, EnumAlertLevel.Warning, intSugg.HRefLangToNonCanonicalPages, null)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridHRefLangToNonCanonicalPages(),
                Text = Strings.IntSuggestionsHRefLangToNonCanonicalPages
            });

            reports.Add(new RepDescr<InterSuggEnum>(InterSuggEnum.HRefLangToHttpIssueUrls, findTabPage, EnumAlertLevel.Warning, intSugg.HRefLangToHttpIssueUrls, null)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridHRefLangToHttpIssueUrls(),
                Text = Strings.IntSuggestionsHRefLangToHttpIssueUrls
            });

            reports.Add(new RepDescr<InterSuggEnum>(InterSuggEnum.HRefLangToNoReturnTag, findTabPage, EnumAlertLevel.Warning, intSugg.HRefLangToNoReturnTag, null)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridHRefLangToNoReturnTag(),
                Text = Strings.IntSuggestionsHRefLangToNoReturnTag
            });

            reports.Add(new RepDescr<InterSuggEnum>(InterSuggEnum.XDefaultToCachableRedirect, findTabPage, EnumAlertLevel.Warning, intSugg.XDefaultToCachableRedirect, null)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridXDefaultToCachableRedirect(),
                Text = Strings.IntSuggestionsXDefaultToCachableRedirect
            });

            reports.Add(new RepDescr<InterSuggEnum>(InterSuggEnum.NonMatchingLanguageDirectives, findTabPage, EnumAlertLevel.NoInfo, intSugg.NonMatchingLanguageDirectives, null)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridNonMatchingLanguageDirectives(),
                Text = Strings.IntSuggestionsNonMatchingLanguageDirectives
            });
        }

        /// <summary>
        /// Separate from the stop handler set in the constructor; like it, this does nothing until
        /// PrepareData has created the analyzer.
        /// </summary>
        public void Abort()
        {
            if (intSugg != null) intSugg.Abort();
        }

        protected override void LoadUIOnDataReady()
        {
            // Returns before touching intSugg or building reports when the form is gone or
            // processing was aborted; CloseForm sets view to null, which also ends here.
            if (view == null || view.IsFormDisposed) return;
            if (view.Aborted) return;
            if (intSugg == null) return;

            BuildReportList();

            var exportContext = new ExportContext() { ReportName = ExportableMixin.CalculateExportName(this, Strings.ExportInternationalSuggestions, crawlSession) };
            int validPages = intSugg.ValidPages;

            var sumBuilder = view.GetSummaryItemBuilder();
            // The summary is built from the report list together with validPages and totItems, so
            // BuildReportList has to run first.
            var sumList = RepDescr<InterSuggEnum>.GetSummaryList(reports, validPages, totItems, crawlSession, sumBuilder);

            var res = new List<ISuggestionSummaryItem>();
            foreach (var sumItem in sumList) res.Add(sumItem);
            view.BindSummary(exportContext, sumList);

            // The resource format takes the analyzed and total counts; for example, with 80 valid
            // pages out of 100 loaded, the first placeholder receives 80 and the second 100.
            var filterText = string.Format(CultureInfo.CurrentCulture, Strings.PerfSuggestionsAnalyzedXOutOfY, intSugg.ValidPages, totItems);
            // Items is the edition-filtered page count, Requests the session's HTTP request total,
            // and Pages the session's fetched URL count.
            OnCountsComputed(new CrawlCountsEventArgs
            {
                Items = totItems,
                Requests = totHttpRequests,
                Pages = crawlSession.FetchedUrls,
                FilterText = filterText
            }
                );
            // The same breakdown counters feed both the tabular list and the chart.
            var breakDownTabs = GetBreakDownList(intSugg.BreakDown);

            view.BindBreakDown(breakDownTabs);
            view.GraphBreakDown(intSugg.BreakDown);

            base.LoadUIOnDataReady();
        }

        /// <summary>
        /// Returns six fixed entries in this order: non-HTML, HTML, total, pages without hreflang,
        /// hreflang with issues and hreflang without issues. Each label is read through a lambda,
        /// so the resource string is fetched when the descriptor is shown and follows the UI
        /// culture at that moment. It is static and internal so it can be used without a controller
        /// instance.
        /// </summary>
        internal static List<BreakDownDescriptor> GetBreakDownList(CountersBreakDownHRefLang breakDown)
        {


            var breakDownTabs = new List<BreakDownDescriptor>();
            breakDownTabs.Add(new BreakDownDescriptor { Value = breakDown.NonHtmlItems, DescrFunc = () => Strings.GASuggBreakdownNonHtmlItems });
            breakDownTabs.Add(new BreakDownDescriptor { Value = breakDown.HtmlItems, DescrFunc = () => Strings.GASuggBreakdownHtmlItems });
            breakDownTabs.Add(new BreakDownDescriptor { Value = breakDown.TotalItems, DescrFunc = () => Strings.GASuggBreakdownTotalItems });
            breakDownTabs.Add(new BreakDownDescriptor { Value = breakDown.NoHRefLang, DescrFunc = () => Strings.IntSuggestionsWithoutHRefLang });
            breakDownTabs.Add(new BreakDownDescriptor { Value = breakDown.HRefLangWithIssues, DescrFunc = () => Strings.IntSuggestionsWithHRefLangWithIssues });
            breakDownTabs.Add(new BreakDownDescriptor { Value = breakDown.HRefLangWithoutIssues, DescrFunc = () => Strings.IntSuggestionsWithHRefLangWithNoIssues });
            return breakDownTabs;
        }

        /// <summary>
        /// Unlike OnSessionChanged, this forwards synchronously on the caller's thread and keeps
        /// the original sender.
        /// </summary>
        public void OnPageNodeSelected(object sender, CrawledPageEventArgs e)
        {
            var ev = PageNodeSelected;
            if (ev != null) ev.Invoke(sender, e);
        }
        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;

        /// <summary>
        /// Both overloads deliberately do nothing on this screen.
        /// </summary>
        public void SelectNode(CrawledPage page)
        {
            // action currently forbidden in frmInternationalSuggestions
        }

        public void SelectNode(Uri uri)
        {
            // action currently forbidden in frmInternationalSuggestions
        }


        /// <summary>
        /// Forwards synchronously with the caller's sender; nothing in this controller raises it
        /// itself.
        /// </summary>
        public void OnHistographSourceChanged(object sender, ItemEventArgs<HistoBucketCollection<CrawledPage>> e)
        {
            var ev = HistographSourceChanged;
            if (ev != null) ev.Invoke(sender, e);

        }
        public event EventHandler<ItemEventArgs<HistoBucketCollection<CrawledPage>>> HistographSourceChanged;

        /// <summary>
        /// Maps the tab's tag to an issue and returns that report's histogram. It returns null when
        /// the tag is not an issue or no report matches, and as things stand also when a report
        /// matches, since every HistoBucket is null.
        /// </summary>
        HistoBucketCollection<CrawledPage> GetSelectedTabHistoBucket(TabPage tabPage)
        {
            HistoBucketCollection<CrawledPage> histo = null;
            InterSuggEnum interSugg = GetSelectedSuggEnum(tabPage);
            var rep = reports.Find(x => x.SuggEnum == interSugg);
            if (rep != null) histo = rep.HistoBucket;

            return histo;
        }

        /// <summary>
        /// The tag must be a boxed InterSuggEnum of exactly that type; null or any other tag type
        /// yields Unknown, the value RaiseVSSHelpEvent_Tab treats as the summary.
        /// </summary>
        static InterSuggEnum GetSelectedSuggEnum(TabPage tabPage)
        {
            var tag = tabPage.Tag;
            if (tag == null || tag.GetType() != typeof(InterSuggEnum)) return InterSuggEnum.Unknown;
            else return (InterSuggEnum)tag;
        }

        /// <summary>
        /// Raised from PrepareData only when the analyzer found a non-empty list of robots.txt
        /// pages.
        /// </summary>
        protected void OnRobotsTxtsFound(CrawledPageListEventArgs e)
        {
            var ev = BotPageFound;
            if (ev != null) ev.Invoke(this, e);
        }
        public event EventHandler<CrawledPageListEventArgs> BotPageFound;

        public event EventHandler<HRefLangMapEventArgs> HRefLangMapBuilt;
        /// <summary>
        /// Raised synchronously from PrepareData, only for a non-empty map.
        /// </summary>
        private void OnHRefLangMapBuilt(HRefLangMapEventArgs e)
        {
            var ev = HRefLangMapBuilt;
            if (ev != null) ev.Invoke(this, e);
        }

        #region IClosable

        /// <summary>
        /// called directly by the controller child class
        /// DOES NOT AUTO-CALL OnFormClosed
        /// </summary>
        public void CloseForm()
        {
            // The order matters: the view is closed and disposed before its reference is dropped,
            // and the controller is disposed last. Once view is null, later LoadUIOnDataReady
            // calls return at the null check.
            view.CloseForm();
            view.DisposeForm();
            view = null;
            Dispose(true);
        }

        /// <summary>
        /// Implements ICloseController
        /// </summary>
        public void OnFormClosed()
        {
        }

        #endregion ICloseController

        /// <summary>
        /// Null until PrepareData runs. It is shared by the stop handler, Abort, BuildReportList
        /// and LoadUIOnDataReady.
        /// </summary>
        private IntSuggestions intSugg;
        private int totItems;
        /// <summary>
        /// Copied from the loaded session data in PrepareData and reported through CountsComputed.
        /// </summary>
        private int totHttpRequests;

        /// <summary>
        /// Builds the help key from the command name and the issue's enum name. For example,
        /// HRefLangToNoReturnTag gives InternationalSuggestions_HRefLangToNoReturnTag, and Unknown
        /// gives InternationalSuggestions_Summary.
        /// </summary>
        internal void RaiseVSSHelpEvent_Tab(InterSuggEnum sugg)
        {
            string helpKeyword = sugg.ToString();
            if (sugg == InterSuggEnum.Unknown) helpKeyword = "Summary";    // special case
            TheApp.Instance.RaiseVSSHelpEvent(CommandType.InternationalSuggestions.ToString() + "_" + helpKeyword);
        }

        #endregion
    }

    /// <summary>
    /// Carries the analyzer's map from URI to page wrapper to listeners of HRefLangMapBuilt.
    /// </summary>
    public class HRefLangMapEventArgs : EventArgs
    {
        public Dictionary<Uri, IntSuggestions.PageWrapper> HRefLangDic
        {
            get;
            // Set only through the constructor, which stores the dictionary it receives; in
            // PrepareData that is the analyzer's own HRefLangDic.
            private set;
        }

        public HRefLangMapEventArgs(Dictionary<Uri, IntSuggestions.PageWrapper> map)
        {
            HRefLangDic = map;
        }
    }

}
