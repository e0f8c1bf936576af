/*
 * Controller for a tab that shows URL suggestion reports for one stored crawling session.
 * SetStartingData stores the session, and PrepareData loads its pages from the database, copies
 * the criteria limits from AppState into a new UrlSuggestions instance and runs Compute on those
 * pages. LoadUIOnDataReady then builds, sorts and binds the report list, summary and breakdown,
 * and raises the counts and histogram events. It reads urlSugg, which only PrepareData assigns, so
 * a session must be set and PrepareData must have run before it. CloseForm tears down the view and
 * nulls it, which later calls check for.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using log4net;
using BrameVel.BL;
using BrameVel.BL.Histogram;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using BrameVel.Spider.Exceptions;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// Shares its state through the view, crawlSession, urlSugg and the two totals. Many of the
    /// interfaces it implements are met only by raising events or by empty methods.
    /// </summary>
    public class UrlSuggestionsFormController : TabFormController, IController, ICloseController, IHistogramSource, IPageNodeSelector, IPageSingleSerpPreviewFeeder, ICrawlSessionViewer, IPagePropertiesFeeder, IPageDomFeeder, IPageHtmlFeeder, IExportable
    {
        /// <summary>
        /// Set to null by CloseForm, so LoadUIOnDataReady checks it before use.
        /// </summary>
        IUrlSuggestionsFormView view;
        /// <summary>
        /// Null until PrepareData runs with a session set, which is why Abort checks for null.
        /// </summary>
        private UrlSuggestions urlSugg;
        #region Report
        /// <summary>
        /// Returns the live list, so callers see it cleared and refilled on each LoadUIOnDataReady.
        /// </summary>
        public List<RepDescr<UrlSuggEnum>> Reports
        {
            get { return reports; }
        }

        List<RepDescr<UrlSuggEnum>> reports = new List<RepDescr<UrlSuggEnum>>();
        #endregion

        public UrlSuggestionsFormController(IUrlSuggestionsFormView view)
            : base(view)
        {
            this.view = view;
        }

        #region ICrawlSessionViewer Members
        /// <summary>
        /// Assigned only by SetStartingData; ShouldIBeActivated compares against this reference.
        /// </summary>
        private CrawlingSession crawlSession;

        public CrawlingSession CrawlSession
        {
            get { return crawlSession; }
        }

        /// <summary>
        /// Always null, so any consumer of ICrawlSessionViewer must handle a null crawler.
        /// </summary>
        public ISiteCrawler Crawler { get { return null; } }

        /// <summary>
        /// The explicit interface members just forward to the public properties above.
        /// </summary>
        CrawlingSession ICrawlSessionViewer.CrawlSession { get { return CrawlSession; } }
        ISiteCrawler ICrawlSessionViewer.Crawler { get { return Crawler; } }

        public event EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged; //not used

        /// <summary>
        /// Raised once per LoadUIOnDataReady, after the summary and breakdown are bound.
        /// </summary>
        public event EventHandler<CrawlCountsEventArgs> CountsComputed;

        protected void OnCountsComputed(CrawlCountsEventArgs e)
        {
            if (this.CountsComputed != null)
            {
                // Handlers run synchronously on the calling thread.
                this.CountsComputed(this, e);
            }
        }
        #endregion

        #region ICrawlSessionChanger Members
        /// <summary>
        /// Uses reference equality, so a different CrawlingSession object holding the same data
        /// returns false. A null parameter matches while no session has been set.
        /// </summary>
        public bool ShouldIBeActivated(object parameter)
        {
            // i'am the one that dispatched the message
            // to change my-crawlsession
            return object.ReferenceEquals(this.crawlSession, parameter);
        }
        #endregion

        #region IUrlSuggestionsFormController Members
        /// <summary>
        /// Asks the IoC container for the mediator on every read, so the answer follows the current
        /// edition and is never cached.
        /// </summary>
        public bool UserCanSeeDetailTabs
        {
            get
            {
                IEditionMediator em = IocContainer.GetEditionMediator();

                return em.CanUseUrlSugg;
            }
        }

        /// <summary>
        /// Builds a ShowTeaser command for the URL suggestions feature with the not-available
        /// warning turned on. The command runs through the view's InvokeAsync, so it executes later
        /// rather than before this method returns.
        /// </summary>
        public void InvokePromo()
        {
            TeaserCommandOption opt = new TeaserCommandOption();
            opt.Command = CommandType.UrlSuggestions;
            opt.ShowNotAvailableWarning = true;

            CommandEventArgs comArgs = new CommandEventArgs(CommandType.ShowTeaser, null, null, StartProjectFormController.StartMode.LoadProject, null, null, null, -1, null);
            comArgs.TeaserOptions = opt;
            view.InvokeAsync(delegate()
            {
                TheApp.Instance.Commands.Invoke(comArgs);
            });
        }

        /// <summary>
        /// Only forwards to the base class.
        /// </summary>
        public void OnLoad()
        {
            base.OnLoad();
        }

        /// <summary>
        /// The cast throws if data is not a CrawlingSession. A null passes through and makes
        /// PrepareData skip the computation.
        /// </summary>
        public override void SetStartingData(object data)
        {
            this.crawlSession = (CrawlingSession)data;

            base.SetStartingData(data);
        }

        public override void SetSpecializedLocalText()
        {
            // Needs SetStartingData first, because GetSpecializedLocalText dereferences the
            // session and throws on null.
            string tabText = GetSpecializedLocalText(this.crawlSession);
            this.view.TabTitle = tabText;

            base.SetSpecializedLocalText();
        }

        /// <summary>
        /// Formats the localized mask with the session domain as argument 0 and the UI session name
        /// as argument 1.
        /// </summary>
        public static string GetSpecializedLocalText(CrawlingSession crawlSession)
        {
            string sessionNameUI = ViewSessionFormController.GetSessionNameForUI(crawlSession.SessionName);
            string mask = Strings.TitleUrlSuggestionsMask;
            string res = string.Format(CultureInfo.CurrentCulture, mask, crawlSession.Domain, sessionNameUI);
            return res;
        }
        /// <summary>
        /// Count of edition-filtered pages; it is the "out of Y" total in the summary and the
        /// filter text.
        /// </summary>
        private int totItems = 0;
        private int totHttpRequests = 0;

        /// <summary>
        /// Does nothing of its own when no session is set, but still calls the base. Any exception
        /// from Compute surfaces as a ComputeReportException.
        /// </summary>
        protected override void PrepareData()
        {
            if (this.crawlSession != null)
            {
                SessionData rawData = LoadSessionPagesFromDB(crawlSession);
                ICollection<CrawledPage> pages = rawData.EditionFilteredPagesList;
                this.totItems = pages.Count;
                this.totHttpRequests = rawData.TotHttpRequests;

                this.urlSugg = new UrlSuggestions();

                // read from editon-state
                AppState appState = TheApp.Instance.AppState;
                // The limits are copied into urlSugg before Compute, so a change in AppState takes
                // effect only when PrepareData runs again.
                this.urlSugg.CriteriaUrlTooLongLimit = appState.UrlCriteriaUrlTooLongLimit;
                this.urlSugg.CriteriaUrlTooDeepLimit = appState.UrlCriteriaUrlTooDeepLimit;
                this.urlSugg.CriteriaUrlTooManyTokensLimit = appState.UrlCriteriaUrlTooManyTokensLimit;
                this.urlSugg.CriteriaQsTooManyParamsLimit = appState.UrlCriteriaQsTooManyParamsLimit;

                // The handler is attached to a fresh instance on each call, so earlier instances
                // are not subscribed again.
                this.urlSugg.PercentageChanged += Processing_PercentageChanged;

                // Set before OnDataProcessing is raised, so the base sees the flag when the
                // processing events fire.
                this.UseComputedProcessingEvents = true;
                try
                {
                    OnDataProcessing(EventArgs.Empty);
                    this.urlSugg.Compute(pages);
                }
                catch (Exception ex)
                {
                    // Wraps any failure and adds the base URI and the page count, so the report
                    // error carries its context.
                    throw new ComputeReportException(ex)
                    {
                        BaseUri = this.crawlSession.BaseUri,
                        TotPages = this.totItems
                    };
                }
                finally
                {
                    // Runs on success, on failure and after an abort, so the processed
                    // notification always pairs with the processing one.
                    OnDataProcessed(EventArgs.Empty);
                }
            }
            base.PrepareData();
        }
        /// <summary>
        /// Clears reports and fills it again, so each call holds one set. The add
        /// order is not the display order, because LoadUIOnDataReady sorts the list afterwards.
        /// </summary>
        private void BuildReportList()
        {
            reports.Clear();
            // One delegate to the view's tab lookup, shared by every report descriptor.
            Func<UrlSuggEnum, ITabPageAdapter> fetch = view.GetTabWrapper;
            // Arguments are the report id, the tab fetcher, the alert level, a list of flagged
            // pages (or null) and a duplicate dictionary (or null). List reports bind to a grid
            // through SuggGridP or SuggGrid.
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.CanonicalizedToNoIndexPages, fetch, EnumAlertLevel.Red, urlSugg.CanonicalizedToNoIndexPages, null)
            { SuggGridP = view.GetSuggGridCanonicalizedToNoIndexPages(), Text = Strings.UrlSuggestions_CanonicalizedToNoIndexPages });
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.CanonicalizedToHttpIssueUrls, fetch, EnumAlertLevel.Red, urlSugg.CanonicalizedToHttpIssueUrls, null)
            { SuggGridP = view.GetSuggGridCanonicalizedToHttpIssueUrls(), Text = Strings.UrlSuggestions_CanonicalizedToHttpIssueUrls });
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.CanonicalizedToNonHtmlPages, fetch, EnumAlertLevel.Orange, urlSugg.CanonicalizedToNonHtmlPages, null)
            { SuggGridP = view.GetSuggGridCanonicalizedToNonHtmlPages(), Text = Strings.UrlSuggestions_CanonicalizedToNonHtmlPages });
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.CanonicalizedToNonCanonicalPages, fetch, EnumAlertLevel.Red, urlSugg.CanonicalizedToNonCanonicalPages, null)
            { SuggGridP = view.GetSuggGridCanonicalizedToNonCanonicalPages(), Text = Strings.UrlSuggestions_CanonicalizedToNonCanonicalPages });
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.CanonicalizedToNonCrawledUrls, fetch, EnumAlertLevel.Red, urlSugg.CanonicalizedToNonCrawledUrls, null)
            { SuggGridP = view.GetSuggGridCanonicalizedToNonCrawledUrls(), Text = Strings.UrlSuggestions_CanonicalizedToNonCrawledUrls });
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.CanonicalizedToOutOfSessionUrls, fetch, EnumAlertLevel.Grey, urlSugg.CanonicalizedToOutOfSessionUrls, null)
            { SuggGridP = view.GetSuggGridCanonicalizedToOutOfSessionUrls(), Text = Strings.UrlSuggestions_CanonicalizedToOutOfSessionUrls });
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.CanonicalAndNoIndex, fetch, EnumAlertLevel.Orange, urlSugg.CanonicalAndNoIndex, null)
            { SuggGridP = view.GetSuggGridCanonicalAndNoIndex(), Text = Strings.UrlSuggestions_CanonicalAndNoIndex });

            // Limit-based reports (length, depth, query parameters, tokens) also carry a histogram
            // and the criteria limit that PrepareData copied in, and use SuggGrid instead of
            // SuggGridP.
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.UrlTooLong, fetch, EnumAlertLevel.Orange, urlSugg.ListUrlTooLong, null)
            { HistoBucket = urlSugg.BucketsCollUrlLength, HistoBucketTitle = Strings.UrlSuggHistTitleLength, SuggGrid = view.GetSuggGridUrlTooLong(), Text = Strings.UrlSuggestionsUrlTooLong, CriteriaText = Strings.UrlSuggestionsCriteriaUrlTooLongLimit, CriteriaLimit = urlSugg.CriteriaUrlTooLongLimit });
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.UrlTooDeep, fetch, EnumAlertLevel.Orange, urlSugg.ListUrlTooDeep, null)
            { HistoBucket = urlSugg.BucketsCollUrlDepth, HistoBucketTitle = Strings.UrlSuggHistTitleDepth, SuggGrid = view.GetSuggGridUrlTooDeep(), Text = Strings.UrlSuggestionsUrlTooDeep, CriteriaText = Strings.UrlSuggestionsCriteriaUrlTooDeepLimit, CriteriaLimit = urlSugg.CriteriaUrlTooDeepLimit });
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.EncodedPath, fetch, EnumAlertLevel.Orange, urlSugg.ListEncodedPath, null)
            { SuggGridP = view.GetSuggGridEncodedPath(), Text = Strings.UrlSuggestionsEncodedPath });
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.EncodedFileName, fetch, EnumAlertLevel.Orange, urlSugg.ListEncodedFileName, null)
            { SuggGridP = view.GetSuggGridEncodedFileName(), Text = Strings.UrlSuggestionsEncodedFileName });
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.UpperCaseFileName, fetch, EnumAlertLevel.Orange, urlSugg.ListUpperCaseFileName, null)
            { SuggGridP = view.GetSuggGridUpperCaseFileName(), Text = Strings.UrlSuggestionsUpperCaseFileName });
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.QsTooManyParams, fetch, EnumAlertLevel.Orange, urlSugg.ListQsTooManyParams, null)
            { HistoBucket = urlSugg.BucketsCollNrParams, HistoBucketTitle = Strings.UrlSuggHistTitleParams, SuggGrid = view.GetSuggGridQsTooManyParams(), Text = Strings.UrlSuggestionsQsTooManyParams, CriteriaText = Strings.UrlSuggestionsCriteriaQsTooManyParamsLimit, CriteriaLimit = urlSugg.CriteriaQsTooManyParamsLimit });
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.CanonicalMissing, fetch, EnumAlertLevel.Orange, urlSugg.PagesMissingCanonical, null)
            { SuggGridP = view.GetSuggGridCanonicalMissing(), Text = Strings.UrlSuggestionsCanonicalMissing });
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.CanonicalNotMatchingPath, fetch, EnumAlertLevel.Orange, urlSugg.CanonicalDiffCrawledUrl, null)
            { SuggGridP = view.GetSuggGridCanonicalNotMatchingPath(), Text = Strings.UrlSuggestionsCanonicalNotMatchingPath });
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.CanonicalNotMatchingPathCasingOnly, fetch, EnumAlertLevel.Red, urlSugg.CanonicalDiffCrawledUrlCasingOnly, null)
            { SuggGridP = view.GetSuggGridCanonicalNotMatchingPathCasingOnly(), Text = Strings.UrlSuggestionsCanonicalNotMatchingPathCasingOnly });
            // Duplicate reports pass a null list and a dictionary instead, and bind to a tree.
            // DupValueName labels the duplicated value; the case-insensitive URL report uses the
            // literal "URL".
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.CanonicalDuplicated, fetch, EnumAlertLevel.Orange, null, urlSugg.DicCanonicalDupes) { SuggTree = view.GetSuggTreeCanonicalDupes(), DupValueName = BrameVel.Spider.LocStrings.DisplayNameCanonicalPathDecoded });
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.CanonicalDuplicatedCI, fetch, EnumAlertLevel.Orange, null, urlSugg.DicCanonicalDupesCI) { SuggTree = view.GetSuggTreeCanonicalDupesCI(), DupValueName = BrameVel.Spider.LocStrings.DisplayNameCanonicalPathDecoded });
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.UrlsDuplicatedCI, fetch, EnumAlertLevel.Orange, null, urlSugg.DicUrlDupesCI) { SuggTree = view.GetSuggTreeUrlsDupesCI(), DupValueName = "URL" });
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.TooManyTokens, fetch, EnumAlertLevel.Orange, urlSugg.ListUrlTooManyTokens, null)
            { HistoBucket = urlSugg.BucketsCollNrTokens, HistoBucketTitle = Strings.UrlSuggHistTitleTokens, SuggGrid = view.GetSuggGridTooManyTokens(), Text = Strings.UrlSuggestionsTooManyTokens, CriteriaText = Strings.UrlSuggestionsCriteriaUrlTooManyTokensLimit, CriteriaLimit = urlSugg.CriteriaUrlTooManyTokensLimit });
        }

        /// <summary>
        /// Before PrepareData has created urlSugg, this is a no-op.
        /// </summary>
        public void Abort()
        {
            if (this.urlSugg != null)
            {
                this.urlSugg.Abort();
            }
        }

        /// <summary>
        /// Returns early, with nothing bound and no events raised, when the view is gone, disposed
        /// or aborted.
        /// </summary>
        protected override void LoadUIOnDataReady()
        {
            if (this.view == null ||
                this.view.IsFormDisposed)
            {
                return;
            }
            if (this.view.Aborted)
            {
                return;
            }

            // build the SEO report list
            BuildReportList();
            reports.Sort(view.myComp);

            // export
            ExportContext ctx = new ExportContext();
            // The export name is built from the report title and the session.
            ctx.ReportName = this.CalculateExportName(Strings.ExportUrlSuggestions, this.crawlSession);

            // summary
            int validPages = this.urlSugg.ValidPages;
            var summaryBuilder = this.view.GetSummaryItemBuilder();
            var items = RepDescr<UrlSuggEnum>.GetSummaryList(this.reports, validPages, this.totItems, this.crawlSession, summaryBuilder);

            this.view.BindSummary(ctx, items);
            // breakdown
            var breakDownList = HtmlSuggestionsFormController.GetBreakDownList(this.urlSugg.BreakDown);

            this.view.BindBreakDown(breakDownList);
            this.view.GraphBreakDown(urlSugg.BreakDown);

            // Fills the mask with ValidPages and totItems; for 80 analyzed pages out of 100
            // loaded, the arguments are 80 and 100.
            string filterText2 = string.Format(CultureInfo.CurrentCulture, Strings.PerfSuggestionsAnalyzedXOutOfY, urlSugg.ValidPages, this.totItems);
            // raise events
            this.OnCountsComputed(new CrawlCountsEventArgs()
            {
                Items = this.totItems,
                Requests = this.totHttpRequests,
                Pages = this.crawlSession.FetchedUrls,
                FilterText = filterText2

            });

            // Only the URL-length buckets are published here, as the histogram source shown first.
            var buckets = urlSugg.BucketsCollUrlLength;
            ItemEventArgs<HistoBucketCollection<CrawledPage>> args = new ItemEventArgs<HistoBucketCollection<CrawledPage>>(buckets);
            this.OnHistographSourceChanged(this, args);

            base.LoadUIOnDataReady();
        }
        #endregion
        #region IHistogramSource Members

        /// <summary>
        /// Copies the handler to a local before the null check, so an unsubscribe between the check
        /// and the call cannot leave a null to invoke.
        /// </summary>
        public void OnHistographSourceChanged(object sender, ItemEventArgs<HistoBucketCollection<CrawledPage>> e)
        {
            var h = this.HistographSourceChanged;
            if (h != null)
            {
                h(sender, e);
            }
        }
        public event EventHandler<ItemEventArgs<HistoBucketCollection<CrawledPage>>> HistographSourceChanged;

        #endregion
        #region IPageNodeSelector Members

        /// <summary>
        /// Same local-copy pattern as the histogram event.
        /// </summary>
        public void OnPageNodeSelected(object sender, CrawledPageEventArgs e)
        {
            var h = this.PageNodeSelected;
            if (h != null)
            {
                h(sender, e);
            }
        }
        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;

        #endregion
        #region IPageSingleSerpPreviewFeeder Members

        #region not used members
        /// <summary>
        /// Empty bodies, so calls through IPageSingleSerpPreviewFeeder have no effect.
        /// </summary>
        public void SelectNode(BrameVel.Spider.DB.Entities.CrawledPage page)
        {
        }

        public void SelectNode(Uri uri)
        {
        }
        #endregion
        #endregion



        #region ICloseController Members

        /// <summary>
        /// The order closes the view, disposes it, drops the reference and then disposes the
        /// controller. Afterwards View returns null and LoadUIOnDataReady returns early.
        /// </summary>
        public void CloseForm()
        {
            this.view.CloseForm();
            this.view.DisposeForm();
            this.view = null;
            this.Dispose(true);
        }

        /// <summary>
        /// Nothing to do after closing; the cleanup happens in CloseForm.
        /// </summary>
        public void OnFormClosed()
        {
        }

        #endregion

        /// <summary>
        /// Returns null once CloseForm has run.
        /// </summary>
        public IView View
        {
            get { return this.view; }
        }
    }
}
