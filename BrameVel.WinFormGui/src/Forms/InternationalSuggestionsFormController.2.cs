/*
 * Runs the international (hreflang) suggestion analysis for one stored crawl session and feeds the
 * results to a tabbed suggestions view. SetStartingData stores the session. PrepareData loads the
 * session's pages, runs IntSuggestions.Compute on them, and raises events for any robots pages and
 * any hreflang map it found. LoadUIOnDataReady then builds one report descriptor per suggestion
 * kind and binds the summary, counts and breakdown to the view. The intSugg instance created in
 * PrepareData is shared by the stop, abort and UI-loading paths, which all check it for null
 * because it exists only once PrepareData has run with a session.
 */
using ICSharpCode.TextEditor.Gui.InsightWindow;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrameVel.Core.DB.EntityStuff.StringNormalization;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.DbArchitecture;
using BrameVel.Spider.Events;
using BrameVel.Spider.Helpers;
using BrameVel.Spider.Network;
using BrameVel.BL;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.Executer;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;
using BrameVel.Spider.Exceptions;
using System.Globalization;
using BrameVel.BL.Histogram;

namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// Controller for the international suggestions tab form, exposing page-selection, robots,
    /// hreflang and count events to the panes that implement the feeder interfaces.
    /// </summary>
    public class InternationalSuggestionsFormController : TabFormController, IController,
        ICloseController, IRobotsTxtFounder, IPageNodeSelector, ICrawlSessionViewer,
        IPagePropertiesFeeder, IPlainTextViewer, IPageDomFeeder, IPageHtmlFeeder, IHrefLangFeeder,
        ILangDirectivesFeeder, IHeadingsFeeder,IPageSingleSerpPreviewFeeder, IExportable
    {
        /// <summary>
        /// Set to null by CloseForm, which LoadUIOnDataReady relies on to skip binding after the
        /// form is gone.
        /// </summary>
        private IInternationalSuggestionsFormView view;
        private CrawlingSession crawlSession;
        /// <summary>
        /// Created fresh on each PrepareData run with a session and left null otherwise; it holds
        /// the per-suggestion page lists and the breakdown counters read by BuildReportList and
        /// LoadUIOnDataReady.
        /// </summary>
        IntSuggestions intSugg;
        /// <summary>
        /// Count of edition-filtered pages fed to the analysis, used as the denominator in the
        /// summary and the filter text.
        /// </summary>
        private int totItems;
        private int totHttpRequests;

        /// <summary>
        /// Filled by BuildReportList in a fixed order; it stays empty until LoadUIOnDataReady runs
        /// with computed results.
        /// </summary>
        public List<RepDescr<InterSuggEnum>> Reports { get { return this.reports; } }
        private List<RepDescr<InterSuggEnum>> reports;

        /// <summary>
        /// Takes each suggestion grid controller from the view and sets it to show its title but
        /// not its description, then enables stopping and wires the stop request to the analysis.
        /// </summary>
        public InternationalSuggestionsFormController(IInternationalSuggestionsFormView view) : base(view)
        {
            reports = new List<RepDescr<InterSuggEnum>>();
            this.view = view;

            SuggestionGridPController c1 = this.view.GetSuggGridWithHRefLang();
            SuggestionGridPController c2 = this.view.GetSuggGridWithoutHRefLang();
            SuggestionGridPController c3 = this.view.GetSuggGridNotSelfReferringHRefLang();
            SuggestionGridPController c4 = this.view.GetSuggGridOnlyOneHRefLang();
            SuggestionGridPController c6 = this.view.GetSuggGridInconsistentHRefLang();
            SuggestionGridPController c7 = this.view.GetSuggGridNoIndexWithHRefLang();
            SuggestionGridPController c8 = this.view.GetSuggGridNonCanonicalWithHRefLang();
            SuggestionGridPController c9 = this.view.GetSuggGridMissingGenericHRefLang();
            SuggestionGridPController c10 = this.view.GetSuggGridMissingXDefaultHRefLang();
            SuggestionGridPController c11 = this.view.GetSuggGridWithUnknownLanguageCodes();
            SuggestionGridPController c12 = this.view.GetSuggGridWithUnknownCountryCodes();
            SuggestionGridPController c13 = this.view.GetSuggGridWithUnusualLanguageCountryPairs();
            SuggestionGridPController c14 = this.view.GetSuggGridHRefLangToOutOfSessionUrls();
            SuggestionGridPController c15 = this.view.GetSuggGridHRefLangToNonCrawledUrls();
            SuggestionGridPController c16 = this.view.GetSuggGridHRefLangToNonHtmlPages();
            SuggestionGridPController c17 = this.view.GetSuggGridHRefLangToNoIndexPages();
            SuggestionGridPController c18 = this.view.GetSuggGridHRefLangToNonCanonicalPages();
            SuggestionGridPController c19 = this.view.GetSuggGridHRefLangToHttpIssueUrls();
            SuggestionGridPController c20 = this.view.GetSuggGridHRefLangToNoReturnTag();
            SuggestionGridPController c21 = this.view.GetSuggGridXDefaultToCachableRedirect();
            SuggestionGridPController c22 = this.view.GetSuggGridNonMatchingLanguageDirectives();

            c1.ShowDescription = false; c1.ShowTitle = true;
            c2.ShowDescription = false; c2.ShowTitle = true;
            c3.ShowDescription = false; c3.ShowTitle = true;
            c4.ShowDescription = false; c4.ShowTitle = true;
            c6.ShowDescription = false; c6.ShowTitle = true;
            c7.ShowDescription = false; c7.ShowTitle = true;
            c8.ShowDescription = false; c8.ShowTitle = true;
            c9.ShowDescription = false; c9.ShowTitle = true;
            c10.ShowDescription = false; c10.ShowTitle = true;
            c11.ShowDescription = false; c11.ShowTitle = true;
            c12.ShowDescription = false; c12.ShowTitle = true;
            c13.ShowDescription = false; c13.ShowTitle = true;
            c14.ShowDescription = false; c14.ShowTitle = true;
            c15.ShowDescription = false; c15.ShowTitle = true;
            c16.ShowDescription = false; c16.ShowTitle = true;
            c17.ShowDescription = false; c17.ShowTitle = true;
            c18.ShowDescription = false; c18.ShowTitle = true;
            c19.ShowDescription = false; c19.ShowTitle = true;
            c20.ShowDescription = false; c20.ShowTitle = true;
            c21.ShowDescription = false; c21.ShowTitle = true;
            c22.ShowDescription = false; c22.ShowTitle = true;
            // Lets the base processing framework offer a stop action while PrepareData is
            // computing.
            CanStopProcessing = true;

            // intSugg can still be null if a stop arrives before PrepareData has created it, hence
            // the guard.
            ProcessingStopped += (s, e) =>
            {
                if (intSugg != null) intSugg.StopProcessing();
            };
        }

        public CrawlingSession CrawlSession { get { return crawlSession; } }
        /// <summary>
        /// This controller views a finished, stored session, so it exposes no live crawler and
        /// returns null.
        /// </summary>
        public BrameVel.Spider.ISiteCrawler Crawler { get { return null; } }
        CrawlingSession ICrawlSessionViewer.CrawlSession { get { return CrawlSession; } }
        ISiteCrawler ICrawlSessionViewer.Crawler { get { return Crawler; } }
        public event EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged;
        /// <summary>
        /// The delegate is copied to a local first so an unsubscribe on another thread between the
        /// null check and the loop cannot clear it.
        /// </summary>
        protected void OnSessionChanged(ItemEventArgs<CrawlingSession> e)
        {
            var tmp = SessionChanged;
            if (tmp != null)
            {
                // Each handler is started separately with BeginInvoke, so the raiser does not wait
                // and one slow handler does not hold up the others.
                foreach (EventHandler<ItemEventArgs<CrawlingSession>> h in tmp.GetInvocationList())
                    h.BeginInvoke(this, e, null, null);
            }
        }


        public event EventHandler<CrawlCountsEventArgs> CountsComputed;
        /// <summary>
        /// Same asynchronous per-handler dispatch as OnSessionChanged; LoadUIOnDataReady raises it
        /// once the counts are known.
        /// </summary>
        protected void OnCountsComputed(CrawlCountsEventArgs e)
        {

            EventHandler<CrawlCountsEventArgs> tmp = CountsComputed;
            if (tmp != null)
            {
                foreach (EventHandler<CrawlCountsEventArgs> h in tmp.GetInvocationList())
                    h.BeginInvoke(this, e, null, null);
            }
        }

        /// <summary>
        /// Uses reference identity, so the form is reused only for the exact same session object; a
        /// distinct object describing the same session returns false.
        /// </summary>
        public bool ShouldIBeActivated(object parameter)
        {
            return object.ReferenceEquals(crawlSession, parameter);
        }

        /// <summary>
        /// Asks the edition mediator from the IoC container on every read, so the answer follows
        /// the current edition rather than a cached value.
        /// </summary>
        public bool UserCanSeeDetailTabs
        {
            get
            {
                IEditionMediator mediator = IocContainer.GetEditionMediator();
                return mediator.CanUseIntSugg;
            }
        }

        /// <summary>
        /// Builds a ShowTeaser command targeting the international suggestions feature with the
        /// not-available warning turned on, then runs it through the application command
        /// dispatcher.
        /// </summary>
        public void InvokePromo()
        {
            TeaserCommandOption opt = new TeaserCommandOption() { Command = CommandType.InternationalSuggestions, ShowNotAvailableWarning = true };

            CommandEventArgs comArgs = new CommandEventArgs(CommandType.ShowTeaser, null, null, StartProjectFormController.StartMode.LoadProject,
                        null, null, null, -1, null) { TeaserOptions = opt };

             // The command is dispatched through the view's InvokeAsync rather than run directly
             // on the calling thread.
             view.InvokeAsync(() =>
             {
            	 TheApp.Instance.Commands.Invoke(comArgs);
             });
        }

        /// <summary>
        /// The cast throws InvalidCastException if data is not a CrawlingSession; a null passes
        /// through, and PrepareData then skips the analysis.
        /// </summary>
        public override void SetStartingData(object data)
        {
            this.crawlSession = (CrawlingSession)data;
            base.SetStartingData(data);
        }
        /// <summary>
        /// Loads and analyses the session pages; with no session it only calls the base
        /// implementation, leaving intSugg null.
        /// </summary>
        protected override void PrepareData()
        {
            if (crawlSession != null)
            {
                SessionData sData = LoadSessionPagesFromDB(crawlSession);
                
                // Only the edition-filtered page list is analysed, and its size becomes totItems.
                var filteredPages = sData.EditionFilteredPagesList;
                totItems = filteredPages.Count;
                totHttpRequests = sData.TotHttpRequests;
                intSugg = new IntSuggestions();
                // Progress from the analysis is routed to the shared percentage handler so the
                // view can show progress while Compute runs.
                intSugg.PercentageChanged += Processing_PercentageChanged;

                UseComputedProcessingEvents = true;
                // Multi-site mode is on only for the AllSubdomains and Internal crawl types; every
                // other crawl type runs the analysis in single-site mode.
                bool bMultiSite = crawlSession.CrawlType == EnumCrawlType.AllSubdomains || crawlSession.CrawlType == EnumCrawlType.Internal;
                try
                {
                    OnDataProcessing(EventArgs.Empty);
                    intSugg.Compute(filteredPages, null, bMultiSite);
                }
                catch (Exception ex)
                {
                    // Wraps any failure with the session base URI and the page count so the report
                    // error carries the context of the failed run.
                    ComputeReportException crEx = new ComputeReportException(ex)
                    {
                        BaseUri = crawlSession.BaseUri,
                        TotPages = totItems
                    };
                    throw crEx;
                }
                finally
                {
                    // Runs in finally so the processed notification is raised even when Compute
                    // throws, letting the processing UI end in both cases.
                    OnDataProcessed(EventArgs.Empty);
                }
                // The robots and hreflang-map events fire only after a successful Compute and only
                // when the matching collection is non-null and non-empty.
                if (intSugg.BotPages != null && intSugg.BotPages.Count != 0)
                {
                    OnRobotsTxtsFound(new CrawledPageListEventArgs( intSugg.BotPages));
                }
                if (intSugg.HRefLangDic != null && intSugg.HRefLangDic.Count != 0)
                {
                    OnHRefLangMapBuilt(new HRefLangMapEventArgs(intSugg.HRefLangDic));
                }
            }
            // Called in every case, including when there is no session.
            base.PrepareData();
        }
        /// <summary>
        /// Appends one descriptor per suggestion kind, pairing the enum key, the tab lookup, an
        /// alert level, the page list computed by intSugg, the view's grid and the display text;
        /// intSugg must already be computed, which LoadUIOnDataReady checks first. HistoBucket is
        /// set to null for every report.
        /// </summary>
        private void BuildReportList()
        {
            Func<InterSuggEnum, ITabPageAdapter> getTabWrapper = view.GetTabWrapper;
            // The two reports on whether hreflang is present at all are the only ones given the
            // Error level; the rest are Warning or Notice.
            reports.Add(new RepDescr<InterSuggEnum>(
InterSuggEnum.WithHRefLang,
getTabWrapper,
 EnumAlertLevel.Error,
intSugg.WithHRefLang)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridWithHRefLang(),
                Text = Strings.IntSuggestionsWithHRefLang,
            });

            reports.Add(new RepDescr<InterSuggEnum>(
 InterSuggEnum.WithoutHRefLang,
 getTabWrapper,
 EnumAlertLevel.Error,
intSugg.WithoutHRefLang)
            {

                HistoBucket = null,
                SuggGridP = view.GetSuggGridWithoutHRefLang(),
                Text = Strings.IntSuggestionsWithoutHRefLang,
            });

            reports.Add(new RepDescr<InterSuggEnum>(
InterSuggEnum.NotSelfReferringHRefLang,
 getTabWrapper,
 EnumAlertLevel.Warning,
intSugg.NotSelfReferringHRefLang)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridNotSelfReferringHRefLang(),
                Text = Strings.IntSuggestionsNotSelfReferringHRefLang,
            });

            reports.Add(new RepDescr<InterSuggEnum>(
 InterSuggEnum.OnlyOneHRefLang,
 getTabWrapper,
 EnumAlertLevel.Warning,
intSugg.OnlyOneHRefLang)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridOnlyOneHRefLang(),
                Text = Strings.IntSuggestionsOnlyOneHRefLang,
            });

            reports.Add(new RepDescr<InterSuggEnum>(
  InterSuggEnum.InconsistentHRefLang,
  getTabWrapper,
  EnumAlertLevel.Warning,
intSugg.InconsistentHRefLang)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridInconsistentHRefLang(),
                Text = Strings.IntSuggestionsInconsistentHRefLang,
            });

            reports.Add(new RepDescr<InterSuggEnum>(

  InterSuggEnum.NoIndexWithHRefLang,
  getTabWrapper,
  EnumAlertLevel.Warning,
intSugg.NoIndexWithHRefLang)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridNoIndexWithHRefLang(),
                Text = Strings.IntSuggestionsNoIndexWithHRefLang,
            });



            reports.Add(new RepDescr<InterSuggEnum>(

 InterSuggEnum.NonCanonicalWithHRefLang,
 getTabWrapper,
 EnumAlertLevel.Warning,
intSugg.NonCanonicalWithHRefLang)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridNonCanonicalWithHRefLang(),
                Text = Strings.IntSuggestionsNonCanonicalWithHRefLang,
            });

            // The missing generic, missing x-default, unusual language-country pair,
            // out-of-session and non-matching directive reports use the Notice level.
            reports.Add(new RepDescr<InterSuggEnum>(

 InterSuggEnum.MissingGenericHRefLang,
 getTabWrapper,
 EnumAlertLevel.Notice,
intSugg.MissingGenericHRefLang)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridMissingGenericHRefLang(),
                Text = Strings.IntSuggestionsMissingGenericHRefLang,
            });
            reports.Add(new RepDescr<InterSuggEnum>(

 InterSuggEnum.MissingXDefaultHRefLang,
 getTabWrapper,
 EnumAlertLevel.Notice,
intSugg.MissingXDefaultHRefLang)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridMissingXDefaultHRefLang(),
                Text = Strings.IntSuggestionsMissingXDefaultHRefLang,
            });
            reports.Add(new RepDescr<InterSuggEnum>(

 InterSuggEnum.WithUnknownLanguageCodes,
 getTabWrapper,
 EnumAlertLevel.Warning,
intSugg.WithUnknownLanguageCodes)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridWithUnknownLanguageCodes(),
                Text = Strings.IntSuggestionsWithUnknownLanguageCodes,
            });
            reports.Add(new RepDescr<InterSuggEnum>(

InterSuggEnum.WithUnknownCountryCodes,
getTabWrapper,
EnumAlertLevel.Warning,
intSugg.WithUnknownCountryCodes)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridWithUnknownCountryCodes(),
                Text = Strings.IntSuggestionsWithUnknownCountryCodes,
            });
            reports.Add(new RepDescr<InterSuggEnum>(

 InterSuggEnum.WithUnusualLanguageCountryPairs,
 getTabWrapper,
 EnumAlertLevel.Notice,
intSugg.WithUnusualLanguageCountryPairs)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridWithUnusualLanguageCountryPairs(),
                Text = Strings.IntSuggestionsWithUnusualLanguageCountryPairs,
            });
            reports.Add(new RepDescr<InterSuggEnum>(

 InterSuggEnum.HRefLangToOutOfSessionUrls,
 getTabWrapper,
 EnumAlertLevel.Notice,
intSugg.HRefLangToOutOfSessionUrls)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridHRefLangToOutOfSessionUrls(),
                Text = Strings.IntSuggestionsHRefLangToOutOfSessionUrls,
            });
            reports.Add(new RepDescr<InterSuggEnum>(

 InterSuggEnum.HRefLangToNonCrawledUrls,
 getTabWrapper,
 EnumAlertLevel.Warning,
intSugg.HRefLangToNonCrawledUrls)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridHRefLangToNonCrawledUrls(),
                Text = Strings.IntSuggestionsHRefLangToNonCrawledUrls,
            });
            reports.Add(new RepDescr<InterSuggEnum>(

 InterSuggEnum.HRefLangToNonHtmlPages,
 getTabWrapper,
 EnumAlertLevel.Warning,
intSugg.HRefLangToNonHtmlPages)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridHRefLangToNonHtmlPages(),
                Text = Strings.IntSuggestionsHRefLangToNonHtmlPages,
            });
            reports.Add(new RepDescr<InterSuggEnum>(

 InterSuggEnum.HRefLangToNoIndexPages,
 getTabWrapper,
 EnumAlertLevel.Warning,
intSugg.HRefLangToNoIndexPages)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridHRefLangToNoIndexPages(),
                Text = Strings.IntSuggestionsHRefLangToNoIndexPages,
            });

            reports.Add(new RepDescr<InterSuggEnum>(

 InterSuggEnum.HRefLangToNonCanonicalPages,
 getTabWrapper,
 EnumAlertLevel.Warning,
intSugg.HRefLangToNonCanonicalPages)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridHRefLangToNonCanonicalPages(),
                Text = Strings.IntSuggestionsHRefLangToNonCanonicalPages,
            });

            reports.Add(new RepDescr<InterSuggEnum>(

 InterSuggEnum.HRefLangToHttpIssueUrls,
 getTabWrapper,
 EnumAlertLevel.Warning,
intSugg.HRefLangToHttpIssueUrls)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridHRefLangToHttpIssueUrls(),
                Text = Strings.IntSuggestionsHRefLangToHttpIssueUrls,
            });

            reports.Add(new RepDescr<InterSuggEnum>(
 InterSuggEnum.HRefLangToNoReturnTag,
 getTabWrapper,
 EnumAlertLevel.Warning,
intSugg.HRefLangToNoReturnTag)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridHRefLangToNoReturnTag(),
                Text = Strings.IntSuggestionsHRefLangToNoReturnTag,
            });

            reports.Add(new RepDescr<InterSuggEnum>(
 InterSuggEnum.XDefaultToCachableRedirect,
 getTabWrapper,
 EnumAlertLevel.Warning,
intSugg.XDefaultToCachableRedirect)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridXDefaultToCachableRedirect(),
                Text = Strings.IntSuggestionsXDefaultToCachableRedirect,
            });

            reports.Add(new RepDescr<InterSuggEnum>(
 InterSuggEnum.NonMatchingLanguageDirectives,
 getTabWrapper,
 EnumAlertLevel.Notice,
intSugg.NonMatchingLanguageDirectives)
            {
                HistoBucket = null,
                SuggGridP = view.GetSuggGridNonMatchingLanguageDirectives(),
                Text = Strings.IntSuggestionsNonMatchingLanguageDirectives,
            });
        }



        /// <summary>
        /// Forwards the abort to the running analysis; before PrepareData has created intSugg there
        /// is nothing to abort.
        /// </summary>
        public void Abort()
        {
            if (intSugg != null)
                intSugg.Abort();
        }
        /// <summary>
        /// Binds the computed results to the view once data preparation has finished.
        /// </summary>
        protected override void LoadUIOnDataReady()
        {
            // Returns without calling the base when the view has been closed or disposed, so
            // nothing is bound to a dead form.
            if (view == null || view.IsFormDisposed)
            {
                return; //should not happen
            }
            // An aborted run also returns here without binding and without calling the base
            // implementation.
            if (view.Aborted)
            {
                return;
            }
            // No session means no analysis ran, so only the base UI loading is done.
            if (intSugg == null)
            {
                base.LoadUIOnDataReady();
                return;
            }
            BuildReportList();

            ExportContext ec = new ExportContext()
            {
                ReportName = this.CalculateExportName(Strings.ExportInternationalSuggestions, crawlSession)
            };
            // ValidPages is the number of pages that took part in the hreflang analysis, passed as
            // the analysed count next to totItems.
            int itemsUsedInHRefLang = intSugg.ValidPages; //itemsUsedInHRefLang
            var builder = view.GetSummaryItemBuilder();
            // Builds summary rows from the reports using the view's item builder; for example, 120
            // valid pages out of 500 total items gives 120 and 500 as the two counts behind every
            // row.
            List<ISuggestionSummaryItem> summaryList = RepDescr<InterSuggEnum>.GetSummaryList(reports, itemsUsedInHRefLang, totItems, crawlSession, builder);

            List<ISuggestionSummaryItem> gridCollection = new List<ISuggestionSummaryItem>();

            foreach (ISuggestionSummaryItem sItem in summaryList )
            {
                gridCollection.Add(sItem);
            }
            view.BindSummary(ec, summaryList);

            // The first placeholder receives the valid page count and the second the total item
            // count, so 120 and 500 fill them in that order under the current culture.
            string txtFilter = string.Format(CultureInfo.CurrentCulture, Strings.PerfSuggestionsAnalyzedXOutOfY, intSugg.ValidPages, this.totItems);
            // Items and Requests come from the values stored in PrepareData, while Pages is read
            // from the session's fetched URL count.
            this.OnCountsComputed(new CrawlCountsEventArgs() { Items = totItems, Requests = totHttpRequests, Pages = this.crawlSession.FetchedUrls, FilterText = txtFilter });
            List<BreakDownDescriptor> list = GetBreakDownList(intSugg.BreakDown);
            view.BindBreakDown(list);
            // The same breakdown counters feed both the tabular list and the graph.
            view.GraphBreakDown(intSugg.BreakDown);

            base.LoadUIOnDataReady();
        }

        /// <summary>
        /// Returns six descriptors in a fixed order: non-HTML, HTML and total item counts, then
        /// pages without hreflang, with hreflang issues and with hreflang but no issues.
        /// </summary>
        internal static List<BreakDownDescriptor> GetBreakDownList(CountersBreakDownHRefLang breakDown)
        {

            return new List<BreakDownDescriptor>() {                
                new BreakDownDescriptor() { Value = breakDown.NonHtmlItems, DescrFunc = ()=> Strings.GASuggBreakdownNonHtmlItems },
                new BreakDownDescriptor() { Value = breakDown.HtmlItems, DescrFunc = ()=> Strings.GASuggBreakdownHtmlItems },
                new BreakDownDescriptor() { Value = breakDown.TotalItems, DescrFunc = ()=> Strings.GASuggBreakdownTotalItems },

                new BreakDownDescriptor() { Value = breakDown.NoHRefLang, DescrFunc = ()=> Strings.IntSuggestionsWithoutHRefLang },
                new BreakDownDescriptor() { Value = breakDown.HRefLangWithIssues, DescrFunc = ()=> Strings.IntSuggestionsWithHRefLangWithIssues },
                new BreakDownDescriptor() { Value = breakDown.HRefLangWithoutIssues, DescrFunc = ()=> Strings.IntSuggestionsWithHRefLangWithNoIssues },


            };
        }

        /// <summary>
        /// Forwards the selection synchronously, keeping the original sender rather than
        /// substituting this controller.
        /// </summary>
        public void OnPageNodeSelected(object sender, CrawledPageEventArgs e)
        {
            EventHandler<CrawledPageEventArgs> tmp = PageNodeSelected;
            if (tmp != null) tmp(sender, e);
        }
        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;

        public void SelectNode(CrawledPage page)
        {
        }

        public void SelectNode(Uri uri)
        {
        }
        /// <summary>
        /// Relays a histogram source change synchronously with the original sender and arguments.
        /// </summary>
        public void OnHistographSourceChanged(object sender, ItemEventArgs<HistoBucketCollection<CrawledPage>> e)
        {
            EventHandler<ItemEventArgs<HistoBucketCollection<CrawledPage>>> tmp = HistographSourceChanged;
            if (tmp != null)
                tmp(sender, e);
        }
        public event EventHandler<ItemEventArgs<HistoBucketCollection<CrawledPage>>> HistographSourceChanged;
        /// <summary>
        /// Maps the tab to its suggestion kind and returns the first report with that kind's
        /// histogram bucket, or null when no report matches.
        /// </summary>
        private HistoBucketCollection<CrawledPage> GetSelectedTabHistoBucket(TabPage tabPage)
        {
            HistoBucketCollection<CrawledPage> histoBucket = null;

            InterSuggEnum selectedStep = GetSelectedSuggEnum(tabPage);

            var repItems = this.reports.Find(x => x.SuggEnum == selectedStep);
            if (repItems != null)
            {
                histoBucket = repItems.HistoBucket;
            }
            return histoBucket;
        }
        /// <summary>
        /// Reads the suggestion kind stored in the tab's Tag and falls back to Unknown when the Tag
        /// is null or of any other type.
        /// </summary>
        private static InterSuggEnum GetSelectedSuggEnum(TabPage tabPage)
        {
            var obj = tabPage.Tag;
            // The check is on the exact runtime type, so a Tag holding the integer 3 returns
            // Unknown even if 3 matches an enum value, because its type is Int32.
            if (obj == null || obj.GetType() != typeof(InterSuggEnum))
                return InterSuggEnum.Unknown;
            InterSuggEnum selectedItem = (InterSuggEnum)obj;

            return selectedItem;
        }
        public event EventHandler<CrawledPageListEventArgs> BotPageFound;
        /// <summary>
        /// Unlike the session and count events, this one and HRefLangMapBuilt call their handlers
        /// synchronously on the thread running PrepareData.
        /// </summary>
        protected void OnRobotsTxtsFound(CrawledPageListEventArgs e)
        {
            EventHandler<CrawledPageListEventArgs> tmp = BotPageFound;
            if (tmp != null) tmp(this, e);
        }

        public event EventHandler<HRefLangMapEventArgs> HRefLangMapBuilt;
        private void OnHRefLangMapBuilt(HRefLangMapEventArgs e)
        {
            EventHandler<HRefLangMapEventArgs> tmp = HRefLangMapBuilt;
            if (tmp != null) tmp(this, e);
        }

        /// <summary>
        /// Closes and disposes the view before clearing the field; clearing it is what makes a
        /// later LoadUIOnDataReady return early, and the controller disposes itself last.
        /// </summary>
        public void CloseForm()
        {
            view.CloseForm();
            view.DisposeForm();
            this.view = null;

            this.Dispose(true);
        }

        public void OnFormClosed()
        {
        }

    }
}
