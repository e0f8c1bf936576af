/*
 * Loads one crawl session's pages from the database, runs the URL checks over them, and turns the
 * results into report tabs, a summary, a breakdown and histograms in the view. SetStartingData
 * stores the session. PrepareData then loads the pages, copies the check limits from the
 * application state and runs the computation. Last, LoadUIOnDataReady builds and sorts the report
 * descriptors, binds them and raises the counts and histogram events. The session, the computed
 * UrlSuggestions and the two totals are fields that these steps share, so the steps must run in
 * that order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

using BrameVel.BL;
using BrameVel.BL.Histogram;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Persistence;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Properties;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// Controller for the URL-suggestions tab. It serves as the histogram source, crawl-session
    /// viewer and export target for the view it drives.
    /// </summary>
    public class UrlSuggestionsFormController : TabFormController, IController, ICloseController, IHistogramSource, IPageNodeSelector, IPageSingleSerpPreviewFeeder, ICrawlSessionViewer, IPagePropertiesFeeder, IPageDomFeeder, IPageHtmlFeeder, IExportable
    {
        /// <summary>
        /// One descriptor per URL check, appended by BuildReportList and then sorted by the view's
        /// comparer; the summary list is built from it.
        /// </summary>
        List<RepDescr<UrlSuggEnum>> reports = new List<RepDescr<UrlSuggEnum>>();
        public List<RepDescr<UrlSuggEnum>> Reports
        {
            get { return reports; }
        }

        /// <summary>
        /// Set by the constructor and cleared by CloseForm; LoadUIOnDataReady checks it for null so
        /// late data loads after closing do nothing.
        /// </summary>
        IUrlSuggestionsFormView view;
        CrawlingSession crawlSession;
        /// <summary>
        /// Created in PrepareData; stays null until then, which is why Abort checks it.
        /// </summary>
        UrlSuggestions urlSugg;
        /// <summary>
        /// Count of edition-filtered pages loaded for the session; used as the denominator for the
        /// summary and the "analyzed X out of Y" text.
        /// </summary>
        int totItems;
        /// <summary>
        /// HTTP request total from the loaded session data, passed on only through the counts
        /// event.
        /// </summary>
        int totHttpRequests;

        #region Constructor
        public UrlSuggestionsFormController(IUrlSuggestionsFormView view)
            : base(view)
        {
            this.view = view;
        }
        #endregion

        ///<inheritdoc cref="TabFormController.CrawlSession"/>
        public CrawlingSession CrawlSession
        {
            get
            {
                return crawlSession;
            }
        }

        /// <inheritdoc/>
        public Spider.ISiteCrawler Crawler
        {
            // Always null: this tab views a stored session and holds no crawler.
            get
            {
                return null;
            }
        }
        /// <summary>
        /// Explicit interface members that forward to the public properties, so both routes return
        /// the same values.
        /// </summary>
        CrawlingSession ICrawlSessionViewer.CrawlSession
        {
            get
            {
                return CrawlSession;
            }
        }
        Spider.ISiteCrawler ICrawlSessionViewer.Crawler
        {
            get
            {
                return Crawler;
            }
        }

        public event EventHandler<Spider.ItemEventArgs<Spider.DB.Entities.CrawlingSession>> SessionChanged;

        public event EventHandler<CrawlCountsEventArgs> CountsComputed;
        /// <summary>
        /// The handler is copied to a local before the null check, so a concurrent unsubscribe
        /// cannot null it between test and call. Handlers run synchronously on the calling
        /// thread.
        /// </summary>
        protected void OnCountsComputed(CrawlCountsEventArgs e)
        {
            EventHandler<CrawlCountsEventArgs> handler = CountsComputed;
            if (handler != null)
                handler(this, e);
        }

        #region IToolTabController
        /// <summary>
        /// Reference comparison: the tab is activated only for the very same CrawlingSession
        /// instance, not for an equal session loaded separately.
        /// </summary>
        public bool ShouldIBeActivated(Object parameter)
        {
            return crawlSession == parameter;
        }

        /// <summary>
        /// Asked of the edition mediator on every read, so the answer follows the current edition
        /// rather than the one at construction.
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
        /// Builds a ShowTeaser command that targets UrlSuggestions and asks for the not-available
        /// warning. It is dispatched through view.InvokeAsync, so the caller does not wait for it.
        /// </summary>
        public void InvokePromo()
        {
            TeaserCommandOption op = new TeaserCommandOption() 
            { 
                Command = CommandType.UrlSuggestions,
                ShowNotAvailableWarning = true
            };
            CommandEventArgs comArgs =
                            new CommandEventArgs(CommandType.ShowTeaser,
                                null, null,
                                StartProjectFormController.StartMode.LoadProject, null, null,
                                null, -1, null)
                            {
                                TeaserOptions = op
                            };
            view.InvokeAsync(() => TheApp.Instance.Commands.Invoke(comArgs));
        }
        #endregion


        #region Load event
        public void OnLoad()
        {
            base.OnLoad();
        }

        /// <summary>
        /// The cast throws for data that is not a CrawlingSession. Null passes and leaves
        /// crawlSession null, in which case PrepareData skips the computation.
        /// </summary>
        public override void SetStartingData(object data)
        {
            crawlSession = (CrawlingSession)data;
            base.SetStartingData(data);
        }

        public override void SetSpecializedLocalText()
        {
            // Uses the static formatter below so other code can compute the same title without a
            // controller instance.
            string ses = GetSpecializedLocalText(crawlSession);
            view.TabTitle = ses;
            base.SetSpecializedLocalText();
        }

        /// <summary>
        /// Fills the localized mask with the session domain as argument 0 and the UI session name
        /// as argument 1. A null session throws when its name is read.
        /// </summary>
        public static string GetSpecializedLocalText(Spider.DB.Entities.CrawlingSession crawlSession)
        {
            string sessionName =
                    ViewSessionFormController.GetSessionNameForUI(crawlSession.SessionName);

            string mask = Strings.TitleUrlSuggestionsMask;
            return String.Format(System.Globalization.CultureInfo.CurrentCulture, mask, crawlSession.Domain, sessionName);
        }

        protected override void PrepareData()
        {
            if (crawlSession != null)
            {
                SessionData sessionsData = LoadSessionPagesFromDB(crawlSession);
                // Only pages allowed by the current edition are checked, so totItems counts the
                // filtered list, not every crawled page.
                ICollection<CrawledPage> pages = sessionsData.EditionFilteredPagesList;
                totItems = pages.Count;
                totHttpRequests = sessionsData.TotHttpRequests;
                this.urlSugg = new UrlSuggestions();
                AppState appState = TheApp.Instance.AppState;
                // The four limits are copied before Compute so the checks use the current
                // settings; the report descriptors later read the same values back as their
                // criteria limits.
                urlSugg.CriteriaUrlTooLongLimit = appState.UrlCriteriaUrlTooLongLimit;
                urlSugg.CriteriaUrlTooDeepLimit = appState.UrlCriteriaUrlTooDeepLimit;
                urlSugg.CriteriaUrlTooManyTokensLimit = appState.UrlCriteriaUrlTooManyTokensLimit;
                urlSugg.CriteriaQsTooManyParamsLimit = appState.UrlCriteriaQsTooManyParamsLimit;
                // Progress from the computation is forwarded through this controller's percentage
                // handler.
                urlSugg.PercentageChanged += 
                    this.Processing_PercentageChanged;
                UseComputedProcessingEvents = true;
                try
                {
                    // OnDataProcessing is raised before Compute. The finally block raises
                    // OnDataProcessed even when Compute throws, so listeners always get a matching
                    // end event.
                    OnDataProcessing(EventArgs.Empty);
                    urlSugg.Compute(pages);
                }
                catch (Exception ex)
                {
                    // The failure is rethrown as a ComputeReportException that carries the base
                    // URI and page count alongside the caught exception, so the report error
                    // records which crawl failed.
                    Spider.Exceptions.ComputeReportException xx = new Spider.Exceptions.ComputeReportException(ex);
                    xx.BaseUri = crawlSession.BaseUri;
                    xx.TotPages = totItems;
                    throw xx;
                }
                finally
                {
                    OnDataProcessed(EventArgs.Empty);
                }
            }
            // Runs whether or not a session was set.
            base.PrepareData();
        }

        /// <summary>
        /// Each descriptor pairs a check with the view's tab factory, an alert level and its data.
        /// List-based checks show a grid. Duplicate checks pass a null list and a dictionary and
        /// show a tree. The four limit-based checks (length, depth, query parameters, tokens) also
        /// carry a histogram bucket collection and their criteria limit. Insertion order does not
        /// decide display order, because LoadUIOnDataReady sorts the list afterwards. The method
        /// appends without clearing.
        /// </summary>
        private void BuildReportList()
        {
            // One delegate over view.GetTabWrapper is shared by every descriptor to create its
            // tab.
            Func<UrlSuggEnum, ITabPageAdapter> f = view.GetTabWrapper;
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.CanonicalizedToNoIndexPages, f, EnumAlertLevel.Info,
                         urlSugg.CanonicalizedToNoIndexPages, null)
                            {
                                SuggGridP = view.GetSuggGridCanonicalizedToNoIndexPages(),
                                Text = Strings.UrlSuggestions_CanonicalizedToNoIndexPages
                            });

            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.CanonicalizedToHttpIssueUrls, f, EnumAlertLevel.Info,
                         urlSugg.CanonicalizedToHttpIssueUrls, null)
                            {
                                SuggGridP = view.GetSuggGridCanonicalizedToHttpIssueUrls(),
                                Text = Strings.UrlSuggestions_CanonicalizedToHttpIssueUrls
                            });

            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.CanonicalizedToNonHtmlPages, f, EnumAlertLevel.Warning,
                         urlSugg.CanonicalizedToNonHtmlPages, null)
                            {
                                SuggGridP = view.GetSuggGridCanonicalizedToNonHtmlPages(),
                                Text = Strings.UrlSuggestions_CanonicalizedToNonHtmlPages
                            });

            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.CanonicalizedToNonCanonicalPages, f, EnumAlertLevel.Info,
                         urlSugg.CanonicalizedToNonCanonicalPages, null)
                            {
                                SuggGridP = view.GetSuggGridCanonicalizedToNonCanonicalPages(),
                                Text = Strings.UrlSuggestions_CanonicalizedToNonCanonicalPages
                            });

            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.CanonicalizedToNonCrawledUrls, f, EnumAlertLevel.Info,
                         urlSugg.CanonicalizedToNonCrawledUrls, null)
                            {
                                SuggGridP = view.GetSuggGridCanonicalizedToNonCrawledUrls(),
                                Text = Strings.UrlSuggestions_CanonicalizedToNonCrawledUrls
                            });

            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.CanonicalizedToOutOfSessionUrls, f, EnumAlertLevel.Alert,
                         urlSugg.CanonicalizedToOutOfSessionUrls, null)
                            {
                                SuggGridP = view.GetSuggGridCanonicalizedToOutOfSessionUrls(),
                                Text = Strings.UrlSuggestions_CanonicalizedToOutOfSessionUrls
                            });

            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.CanonicalAndNoIndex, f, EnumAlertLevel.Warning,
                        urlSugg.CanonicalAndNoIndex, null)
                            {
                                SuggGridP = view.GetSuggGridCanonicalAndNoIndex(),
                                Text = Strings.UrlSuggestions_CanonicalAndNoIndex
                            });


            // Histogram titles are lambdas, so the localized string is read when the chart asks
            // for it, not when the descriptor is built.
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.UrlTooLong, f, EnumAlertLevel.Warning,
                        urlSugg.ListUrlTooLong, null)
                            {
                                HistoBucket = urlSugg.BucketsCollUrlLength,
                                HistoBucketTitle = () => Strings.UrlSuggHistTitleLength,
                                SuggGrid = view.GetSuggGridUrlTooLong(),
                                Text = Strings.UrlSuggestionsUrlTooLong,
                                CriteriaText = Strings.UrlSuggestionsCriteriaUrlTooLongLimit,
                                CriteriaLimit = urlSugg.CriteriaUrlTooLongLimit
                            });

            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.UrlTooDeep, f, EnumAlertLevel.Warning,
                        urlSugg.ListUrlTooDeep, null)
                            {
                                HistoBucket = urlSugg.BucketsCollUrlDepth,
                                HistoBucketTitle = () => Strings.UrlSuggHistTitleDepth,
                                SuggGrid = view.GetSuggGridUrlTooDeep(),
                                Text = Strings.UrlSuggestionsUrlTooDeep,
                                CriteriaText = Strings.UrlSuggestionsCriteriaUrlTooDeepLimit,
                                CriteriaLimit = urlSugg.CriteriaUrlTooDeepLimit
                            });

            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.EncodedPath, f, EnumAlertLevel.Warning,
                        urlSugg.ListEncodedPath, null)
                            {
                                SuggGridP = view.GetSuggGridEncodedPath(),
                                Text = Strings.UrlSuggestionsEncodedPath
                            });

            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.EncodedFileName, f, EnumAlertLevel.Warning,
                        urlSugg.ListEncodedFileName, null)
                            {
                                SuggGridP = view.GetSuggGridEncodedFileName(),
                                Text = Strings.UrlSuggestionsEncodedFileName
                            });

            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.UpperCaseFileName, f, EnumAlertLevel.Warning,
                        urlSugg.ListUpperCaseFileName, null)
                            {
                                SuggGridP = view.GetSuggGridUpperCaseFileName(),
                                Text = Strings.UrlSuggestionsUpperCaseFileName
                            });

            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.QsTooManyParams, f, EnumAlertLevel.Warning,
                        urlSugg.ListQsTooManyParams, null)
                            {
                                HistoBucket = urlSugg.BucketsCollNrParams,
                                HistoBucketTitle = () => Strings.UrlSuggHistTitleParams,
                                SuggGrid = view.GetSuggGridQsTooManyParams(),
                                Text = Strings.UrlSuggestionsQsTooManyParams,
                                CriteriaText = Strings.UrlSuggestionsCriteriaQsTooManyParamsLimit,
                                CriteriaLimit = urlSugg.CriteriaQsTooManyParamsLimit
                            });

            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.CanonicalMissing, f, EnumAlertLevel.Warning,
                        urlSugg.PagesMissingCanonical, null)
                            {
                                SuggGridP = view.GetSuggGridCanonicalMissing(),
                                Text = Strings.UrlSuggestionsCanonicalMissing
                            });

            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.CanonicalNotMatchingPath, f, EnumAlertLevel.Alert,
                        urlSugg.CanonicalDiffCrawledUrl, null)
                            {
                                SuggGridP = view.GetSuggGridCanonicalNotMatchingPath(),
                                Text = Strings.UrlSuggestionsCanonicalNotMatchingPath
                            });

            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.CanonicalNotMatchingPathCasingOnly, f, EnumAlertLevel.Info,
                        urlSugg.CanonicalDiffCrawledUrlCasingOnly, null)
                            {
                                SuggGridP = view.GetSuggGridCanonicalNotMatchingPathCasingOnly(),
                                Text = Strings.UrlSuggestionsCanonicalNotMatchingPathCasingOnly
                            });

            // Duplicate reports have no flat list: the dictionary groups pages under the shared
            // canonical value, and DupValueName labels the two tree levels.
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.CanonicalDuplicated, f, EnumAlertLevel.Alert,
                        null, urlSugg.DicCanonicalDupes)
                            {
                                SuggTree = view.GetSuggTreeCanonicalDupes(),
                                DupValueName = () => LocStrings.DisplayNameCanonicalPathDecoded + " / " + LocStrings.ColumnName_PageURL
                            });

            // Same layout as the report above, over the dictionary that groups canonicals without
            // regard to letter case.
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.CanonicalDuplicatedCI, f, EnumAlertLevel.Alert,
                        null, urlSugg.DicCanonicalDupesCI)
                            {
                                SuggTree = view.GetSuggTreeCanonicalDupesCI(),
                                DupValueName = () => LocStrings.DisplayNameCanonicalPathDecoded + " / " + LocStrings.ColumnName_PageURL
                            });

            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.UrlsDuplicatedCI, f, EnumAlertLevel.Warning,
                        null, urlSugg.DicUrlDupesCI)
                            {
                                SuggTree = view.GetSuggTreeUrlsDupesCI(),
                                DupValueName = () => LocStrings.ColumnName_URL + " / " + LocStrings.ColumnName_PageURL
                            });


            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.TooManyTokens, f, EnumAlertLevel.Warning,
                        urlSugg.ListUrlTooManyTokens, null)
                            {
                                HistoBucket = urlSugg.BucketsCollNrTokens,
                                HistoBucketTitle = () => Strings.UrlSuggHistTitleTokens,
                                SuggGrid = view.GetSuggGridTooManyTokens(),
                                Text = Strings.UrlSuggestionsTooManyTokens,
                                CriteriaText = Strings.UrlSuggestionsCriteriaUrlTooManyTokensLimit,
                                CriteriaLimit = urlSugg.CriteriaUrlTooManyTokensLimit
                            });
        }

        /// <summary>
        /// A no-op before PrepareData has created the computation; otherwise it asks the running
        /// computation to stop.
        /// </summary>
        public void Abort()
        {
            if (urlSugg != null)
                urlSugg.Abort();
        }

        protected override void LoadUIOnDataReady()
        {
            // If the form was closed or disposed while data was loading, it returns without
            // binding and without calling the base method.
            if (view == null || view.IsFormDisposed)
                return;
            // An aborted computation leaves partial results, so nothing is bound.
            if (view.Aborted)
                return;
            // Checked only in debug builds; in release a null session would fail at the first use
            // below.
            Debug.Assert(crawlSession != null);
            BuildReportList();
            // Sorting with the view's comparer makes the tab and summary order the view's choice
            // rather than the order of BuildReportList.
            reports.Sort(view.myComp);
            // The export name is derived from the localized report title and the session.
            ExportContext ex = new ExportContext()
            {
                ReportName = ExportableMixin.CalculateExportName(this, 
                            global::BrameVel.WinFormGui.Resources.Strings.ExportUrlSuggestions,
                            crawlSession
                            )
            };

            int validPages = urlSugg.ValidPages;
            ISuggestionSummaryItemBuilder summaryBuilder = view.GetSummaryItemBuilder();
            // The summary compares each report against validPages, the pages the checks could
            // analyze, and totItems, the pages loaded.
            List<ISuggestionSummaryItem> l =
                    RepDescr<UrlSuggEnum>.GetSummaryList(reports,
                                                         validPages,
                                                         totItems,
                                                         crawlSession,
                                                         summaryBuilder);
            view.BindSummary(ex, l);

            // Reuses the HTML-suggestions converter, so the breakdown grid and graph here share
            // that controller's descriptor format.
            List<BreakDownDescriptor> breakDownColl = HtmlSuggestionsFormController.GetBreakDownList(urlSugg.BreakDown);
            view.BindBreakDown(breakDownColl);
            view.GraphBreakDown(urlSugg.BreakDown);
            // With 180 valid pages out of 200 loaded, the mask is filled with 180 and 200 in that
            // order.
            string text = String.Format(System.Globalization.CultureInfo.CurrentCulture,
                    Strings.PerfSuggestionsAnalyzedXOutOfY, urlSugg.ValidPages, totItems);
            // Items is the loaded page count, Requests the session's HTTP total and Pages the
            // session's fetched-URL count. These three can differ, so each is passed separately.
            OnCountsComputed(new CrawlCountsEventArgs() { Items = totItems, Requests = totHttpRequests, Pages = crawlSession.FetchedUrls, FilterText = text });
            // The histogram initially shows URL length; other report tabs can raise the event
            // again with their own bucket collection.
            HistoBucketCollection<CrawledPage> lastbc = urlSugg.BucketsCollUrlLength;
            ItemEventArgs<HistoBucketCollection<CrawledPage>> hea = new ItemEventArgs<HistoBucketCollection<CrawledPage>>(lastbc);
            OnHistographSourceChanged(this, hea);
            base.LoadUIOnDataReady();
        }
        #endregion

        #region HTML and url selection interface implementation
        /// <summary>
        /// Like the counts event, this one runs handlers synchronously on the caller's thread.
        /// </summary>
        public void OnHistographSourceChanged(object sender, ItemEventArgs<HistoBucketCollection<CrawledPage>> e)
        {
            EventHandler<ItemEventArgs<HistoBucketCollection<CrawledPage>>> localReady = HistographSourceChanged;
            if (localReady != null)
                localReady(sender, e);
        }
        public event EventHandler<ItemEventArgs<HistoBucketCollection<CrawledPage>>> HistographSourceChanged;
        /// <summary>
        /// Raised synchronously, passing on the sender and page event as given.
        /// </summary>
        public void OnPageNodeSelected(object sender, CrawledPageEventArgs e)
        {
            EventHandler<CrawledPageEventArgs> localReady = PageNodeSelected;
            if (localReady != null)
                localReady(sender, e);
        }
        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;
        public void SelectNode(CrawledPage page)
        {
        }
        public void SelectNode(Uri uri)
        {
        }
        #endregion

        #region view cleanup
        /// <summary>
        /// The view is closed, then disposed, then set to null before the controller disposes
        /// itself. After this, LoadUIOnDataReady sees a null view and returns early, and calls that
        /// use view directly would throw.
        /// </summary>
        public void CloseForm()
        {
            view.CloseForm();/// closes the ISiteView (that effectively closes the corresponding form), ...
            view.DisposeForm();/// but, if the view is a modeless form, disposes it too.
            view = null;
            Dispose(true);
        }

        public void OnFormClosed()
        {
        }
        #endregion

        #region IView casting
        /// <summary>
        /// Obtains the <see cref="IView"/> that represents the user interface for the controller
        /// </summary>
        public IView View
        {
            // The cast throws if the view passed to the constructor does not also implement IView;
            // it also returns null after CloseForm.
            get { return (IView)view; }
        }
        #endregion

        /// <summary>
        /// The help key is the command name, an underscore and the enum name. For example,
        /// UrlTooLong gives "UrlSuggestions_UrlTooLong". Unknown stands for the summary tab and
        /// gives "UrlSuggestions_Summary".
        /// </summary>
        internal void RaiseVSSHelpEvent_Tab(UrlSuggEnum sugg)
        {
            string helpTopic = sugg.ToString();
            if (sugg == UrlSuggEnum.Unknown)
                helpTopic = "Summary";/// help topic for the main summary
            TheApp.Instance.RaiseVSSHelpEvent(CommandType.UrlSuggestions + "_" + helpTopic);
        }

    }
}
