/*
 * Drives a tab that shows HTML suggestion reports (titles, meta descriptions, H1 headings) for one
 * crawl session. SetStartingData stores the session, PrepareData loads its pages and runs an
 * HtmlSuggestions computation with limits from the application state, and LoadUIOnDataReady then
 * builds one report descriptor per check and binds the summary, breakdown, criteria labels and
 * histogram into the view. The view's pixel-width and line-fitting measures are passed to the
 * computation and to three suggestion trees, so length checks depend on the view's rendering.
 * CloseForm clears the view reference, which later UI loading checks before doing anything.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Windows.Forms;
using BrameVel.BL;
using BrameVel.Spider.ComponentModel;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.DB;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.DataSets;
using BrameVel.WinFormGui.Delegates;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;
using BrameVel.WinFormGui.Resources;
using BrameVel.Spider;
using BrameVel.Spider.WebQuery;
using BrameVel.Spider.Exceptions;
using BrameVel.Spider.Extensions;
using BrameVel.BL.Histogram;
using BrameVel.Spider.Events;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using System.Globalization;
using BrameVel.WinFormGui.GuiInterfaces.GraphKinds;


namespace BrameVel.WinFormGui.Forms
{
    public class HtmlSuggestionsFormController : TabFormController, IController, ICloseController, IHistogramSource, IPageNodeSelector,
        IPageSingleSerpPreviewFeeder, IHeadingsFeeder, ICrawlSessionViewer, IPagePropertiesFeeder, IPageDomFeeder, IPageHtmlFeeder, IExportable
    {

        /// <summary>
        /// Cleared by CloseForm; LoadUIOnDataReady returns early when it is null.
        /// </summary>
        private IHtmlSuggestionsFormView view;
        /// <summary>
        /// Set by SetStartingData; PrepareData does nothing new while it is null.
        /// </summary>
        private CrawlingSession crawlSession;
        /// <summary>
        /// Replaced by a fresh instance on each PrepareData, so its results, criteria and event
        /// subscription belong to the latest run only.
        /// </summary>
        private HtmlSuggestions htmlSugg;
        /// <summary>
        /// Count of edition-filtered pages passed to the computation, later shown against
        /// ValidPages.
        /// </summary>
        private int totItems;
        private int totHttpRequests;
        /// <summary>
        /// Rebuilt by BuildReportList after each computation; it reads htmlSugg, so it is empty or
        /// stale before data is ready.
        /// </summary>
        private List<RepDescr<HtmlSuggEnum>> reports = new List<RepDescr<HtmlSuggEnum>>();


        public HtmlSuggestions HtmlSugg
        {
            get { return htmlSugg; }
        }


        public List<RepDescr<HtmlSuggEnum>> Reports
        {
            get { return reports; }
        }


        public HtmlSuggestionsFormController(IHtmlSuggestionsFormView view)
            : base(view)
        {
            this.view = view;

            // The wide-titles and too-many-words trees measure pixel width through the view, while
            // the truncated-descriptions tree counts the lines a text fills.
            SuggestionTreeController stc1 = this.view.GetSuggTreeWideTitles();
            SuggestionTreeController stc2 = this.view.GetSuggTreeTooManyWords();
            SuggestionTreeController stc3 = this.view.GetSuggTreeTruncatedDescrs();
            stc1.PixelMeasurer = this.GetPixelsWidth;
            stc2.PixelMeasurer = this.GetPixelsWidth;
            stc3.FittingLinesMeasurer = this.GetDescrFittingLines;

            SuggestionGridPController sc1 = this.view.GetSuggGridMissingTitle();
            SuggestionGridPController sc2 = this.view.GetSuggGridMissingDescr();
            SuggestionGridPController sc3 = this.view.GetSuggGridMissingH1();
            // The missing-title grid shows the description and not the title, the
            // missing-description grid does the reverse, and the missing-H1 grid shows both.
            sc1.ShowDescription = true;
            sc1.ShowTitle = false;
            sc2.ShowDescription = false;
            sc2.ShowTitle = true;
            sc3.ShowDescription = true;
            sc3.ShowTitle = true;
        }



        public CrawlingSession CrawlSession
        {
            get { return crawlSession; }
        }

        
        public BrameVel.Spider.ISiteCrawler Crawler
        {
            // This controller exposes no crawler, so consumers through ICrawlSessionViewer get
            // null here.
            get { return null; }
        }

        /// <summary>
        /// Explicit interface members forward to the public properties so both access paths return
        /// the same values.
        /// </summary>
        BrameVel.Spider.DB.Entities.CrawlingSession ICrawlSessionViewer.CrawlSession
        {
            get { return this.CrawlSession; }
        }

        BrameVel.Spider.ISiteCrawler ICrawlSessionViewer.Crawler
        {
            get { return this.Crawler; }
        }

        public event EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged;

        public event EventHandler<CrawlCountsEventArgs> CountsComputed;
        
        /// <summary>
        /// Delegate BeginInvoke runs the handlers asynchronously on a thread-pool thread, so
        /// handlers cannot assume they are on the UI thread and the caller does not wait for them.
        /// </summary>
        protected void OnCountsComputed(CrawlCountsEventArgs e)
        {
            EventHandler<CrawlCountsEventArgs> handler = CountsComputed;
            if (handler != null)
                handler.BeginInvoke(this, e, null, null);
        }



        /// <summary>
        /// Each descriptor pairs a report key, the view's tab lookup, an alert level and the data
        /// from htmlSugg: page lists for grid reports, dictionaries passed as dicMisspelled for
        /// tree reports. It must run after Compute, because every entry reads computed results.
        /// </summary>
        private void BuildReportList()
        {
            // Clearing first keeps repeated loads from adding a second copy of each report.
            reports.Clear();
            Func<HtmlSuggEnum, ITabPageAdapter> ftwa = view.GetTabWrapper;
            reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.MissingTitle, ftwa, EnumAlertLevel.Problem, htmlSugg.PagesMissingTitle)
            {
                SuggGridP = view.GetSuggGridMissingTitle(),
                Text = Strings.HtmlSuggestionsPagesMissingTitleTag
            });

            reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.MissingDescr, ftwa, EnumAlertLevel.Problem, htmlSugg.PagesMissingDescr)
            {
                SuggGridP = view.GetSuggGridMissingDescr(),
                Text = Strings.HtmlSuggestionsPagesMissingMetaDescriptionTag
            });

            reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.TitleDupes, ftwa, EnumAlertLevel.Suggestion, dicMisspelled: htmlSugg.DicTitleDupes)
            {
                SuggTree = view.GetSuggTreeTitleDupes(),
                DupValueName = LocStrings.DisplayNameTitle
            });

            // The "Can" variants of duplicate checks are raised as Problem, while the plain
            // duplicate checks stay at Suggestion.
            reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.TitleDupesCan, ftwa, EnumAlertLevel.Problem, dicMisspelled: htmlSugg.DicTitleDupesCan)
            {
                SuggTree = view.GetSuggTreeTitleDupesCan(),
                DupValueName = LocStrings.DisplayNameTitle
            });

            // Short and long titles share the same character-length bucket collection, so both
            // reports show one histogram.
            reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.ShortTitles, ftwa, EnumAlertLevel.Suggestion, dicMisspelled: htmlSugg.DicShortTitles)
            {
                HistoBucket = htmlSugg.BucketsCollTitleChars,
                HistoBucketTitle = Strings.HtmlSuggTitleLength,
                SuggTree = view.GetSuggTreeShortTitles(),
                DupValueName = LocStrings.DisplayNameTitle
            });

            reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.LongTitles, ftwa, EnumAlertLevel.Suggestion, dicMisspelled: htmlSugg.DicLongTitles)
            {
                HistoBucket = htmlSugg.BucketsCollTitleChars,
                HistoBucketTitle = Strings.HtmlSuggTitleLength,
                SuggTree = view.GetSuggTreeLongTitles(),
                DupValueName = LocStrings.DisplayNameTitle
            });

            reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.NonInfoTitles, ftwa, EnumAlertLevel.Problem, dicMisspelled: htmlSugg.DicTitleNonInformative)
            {
                SuggTree = view.GetSuggTreeNonInfoTitles(),
                DupValueName = LocStrings.DisplayNameTitle
            });

            reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.DescrDupes, ftwa, EnumAlertLevel.Suggestion, dicMisspelled: htmlSugg.DicDescrDupes)
            {
                SuggTree = view.GetSuggTreeDescrDupes(),
                DupValueName = LocStrings.DisplayNameMetaDescription
            });

            reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.DescrDupesCan, ftwa, EnumAlertLevel.Problem, dicMisspelled: htmlSugg.DicDescrDupesCan)
            {
                SuggTree = view.GetSuggTreeDescrDupesCan(),
                DupValueName = LocStrings.DisplayNameMetaDescription
            });

            reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.ShortDescrs, ftwa, EnumAlertLevel.Suggestion, dicMisspelled: htmlSugg.DicShortDescrs)
            {
                HistoBucket = htmlSugg.BucketsCollDescriptionChars,
                HistoBucketTitle = Strings.HtmlSuggDescriptionsLength,
                SuggTree = view.GetSuggTreeShortDescrs(),
                DupValueName = LocStrings.DisplayNameMetaDescription
            });

            reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.LongDescrs, ftwa, EnumAlertLevel.Suggestion, dicMisspelled: htmlSugg.DicLongDescrs)
            {
                HistoBucket = htmlSugg.BucketsCollDescriptionChars,
                HistoBucketTitle = Strings.HtmlSuggDescriptionsLength,
                SuggTree = view.GetSuggTreeLongDescrs(),
                DupValueName = LocStrings.DisplayNameMetaDescription
            });

            reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.TruncatedTitles, ftwa, EnumAlertLevel.Suggestion, dicMisspelled: htmlSugg.DicWideTitles)
            {
                HistoBucket = htmlSugg.BucketsCollTitlePixels,
                HistoBucketTitle = Strings.HtmlSuggTitleWidth,
                SuggTree = view.GetSuggTreeWideTitles(),
                DupValueName = LocStrings.DisplayNameTitle
            });

            reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.TooManyWords, ftwa, EnumAlertLevel.Suggestion, dicMisspelled: htmlSugg.DicTitleTooManyWords)
            {
                HistoBucket = htmlSugg.BucketsCollTitleWords,
                HistoBucketTitle = Strings.HtmlSuggTitleWords,
                SuggTree = view.GetSuggTreeTooManyWords(),
                DupValueName = LocStrings.DisplayNameTitle
            });

            reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.TruncatedDescrs, ftwa, EnumAlertLevel.Suggestion, dicMisspelled: htmlSugg.DicTruncatedDescrs)
            {
                HistoBucket = htmlSugg.BucketsCollDescriptionLines,
                HistoBucketTitle = Strings.HtmlSuggDescriptionLines,
                SuggTree = view.GetSuggTreeTruncatedDescrs(),
                DupValueName = LocStrings.DisplayNameMetaDescription
            });

            reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.MissingFirstH1, ftwa, EnumAlertLevel.Problem, htmlSugg.PagesMissing1stH1)
            {
                SuggGridP = view.GetSuggGridMissingH1(),
                Text = Strings.HtmlSuggestionsPagesMissingH1Tag
            });

            // This report uses SuggGrid and not SuggGridP, and adds a criteria text with a limit
            // of 1 H1 per page.
            reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.MultipleH1, ftwa, EnumAlertLevel.Suggestion, htmlSugg.PagesWithMultipleH1)
            {
                HistoBucket = htmlSugg.BucketsCollMultipleH1,
                HistoBucketTitle = LocStrings.DescriptionH1Nr,
                SuggGrid = view.GetSuggGridMultipleH1(),
                Text = Strings.HtmlSuggestionsPagesWithMultipleH1Tags,
				CriteriaText = Strings.HtmlSuggestionsCriteriaMultipleH1Tags,
                CriteriaLimit = 1
            });
            
            reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.FirstH1Dupes, ftwa, EnumAlertLevel.Suggestion, dicMisspelled: htmlSugg.Dic1stH1Dupes)
            {
                SuggTree = view.GetSuggTreeFirstH1Dupes(),
                DupValueName = LocStrings.DisplayNameFirstH1
            });

            reports.Add(new RepDescr<HtmlSuggEnum>(HtmlSuggEnum.FirstH1DupesCan, ftwa, EnumAlertLevel.Problem, dicMisspelled: htmlSugg.Dic1stH1DupesCan)
            {
                SuggTree = view.GetSuggTreeFirstH1DupesCan(),
                DupValueName = LocStrings.DisplayNameFirstH1
            });
        }



        public bool ShouldIBeActivated(object parameter)
        {
            // Reference equality is used, so only this exact session object matches; a different
            // instance for the same session does not.
            return object.ReferenceEquals(this.crawlSession, parameter);
        }


        public override void SetStartingData(object data)
        {
            // The cast throws if data is not a CrawlingSession; the session must be stored before
            // the base call, which may depend on it.
            this.crawlSession = (CrawlingSession)data;
            base.SetStartingData(data);
        }


        public override void SetSpecializedLocalText()
        {
            String txt = (String)GetSpecializedLocalText(crawlSession);
            this.view.TabTitle = txt;

            base.SetSpecializedLocalText();
        }

        /// <summary>
        /// The title mask receives the domain as argument 0 and the UI session name as argument 1.
        /// </summary>
        public static string GetSpecializedLocalText(CrawlingSession crawlSession)
        {
            String name = ViewSessionFormController.GetSessionNameForUI(crawlSession.SessionName);
            string mask = Strings.TitleHtmlSuggestionsMask;
            string txt = String.Format(CultureInfo.CurrentCulture, mask, crawlSession.Domain, name);
            return txt;
        }

        protected override void PrepareData()
        {
            if (this.crawlSession != null)
            {
                // Only the edition-filtered pages are analysed; the total HTTP request count comes
                // from the same session data.
                SessionData sessionData = LoadSessionPagesFromDB(this.crawlSession);
                ICollection<CrawledPage> edPagesList = sessionData.EditionFilteredPagesList;

                this.totItems = edPagesList.Count;
                this.totHttpRequests = sessionData.TotHttpRequests;
                this.htmlSugg = new HtmlSuggestions();
                this.htmlSugg.PixelMeasurer = this.GetPixelsWidth;
                this.htmlSugg.FittingLinesMeasurer = this.GetDescrFittingLines;
                var appState = TheApp.Instance.AppState;
                // Length, width and word limits are copied from the application state before
                // Compute, so changes to settings apply only on the next PrepareData.
                this.htmlSugg.CriteriaTitleMinChars = appState.HtmlCriteriaTitleMinChars;
                this.htmlSugg.CriteriaDescriptionMinChars = appState.HtmlCriteriaDescriptionMinChars;
                this.htmlSugg.CriteriaTitleMaxChars = appState.HtmlCriteriaTitleMaxChars;
                this.htmlSugg.CriteriaDescriptionMaxChars = appState.HtmlCriteriaDescriptionMaxChars;
                this.htmlSugg.CriteriaTitleMaxPixels = appState.HtmlCriteriaTitleMaxPixels;
                this.htmlSugg.CriteriaTitleMaxWords = appState.HtmlCriteriaTitleMaxWords;
                // Progress from the computation is forwarded through Processing_PercentageChanged;
                // the subscription is on the new instance created above.
                this.htmlSugg.PercentageChanged += Processing_PercentageChanged;
                this.UseComputedProcessingEvents = true;

                try
                {
                    OnDataProcessing(EventArgs.Empty);
                    htmlSugg.Compute(edPagesList);
                }
                catch (Exception err)
                {
                    // Any failure is wrapped with the session base URI and page count;
                    // base.PrepareData is then skipped because the exception propagates.
                    throw new ComputeReportException(err)
                    { 
                        BaseUri = crawlSession.BaseUri,
                        TotPages = this.totItems
                    };
                }
                finally
                {
                    // Runs on success and on failure, so every processing start is paired with a
                    // processed notification.
                    OnDataProcessed(EventArgs.Empty);
                }
            }
            base.PrepareData();
        }


        public void Abort()
        {
            // htmlSugg is null until PrepareData has run, so aborting before then has no effect.
            if (htmlSugg != null)
            {
                htmlSugg.Abort();
            }
        }


        private int GetPixelsWidth(string text)
        {
            return this.view.GetPixelsWidth(text);
        }


        private int GetDescrFittingLines(string text)
        {
            return this.view.GetDescrFittingLines(text);
        }


        /// <summary>
        /// Runs after PrepareData; returns without touching the view if it was closed, disposed or
        /// aborted in the meantime.
        /// </summary>
        protected override void LoadUIOnDataReady()
        {
            if(view == null || view.IsFormDisposed)
                return;

            if (view.Aborted)
                return;

            BuildReportList();

            // Sorting before building the summary makes the summary rows follow the view's
            // comparer order.
            reports.Sort(view.myComp);

            var expContext = new ExportContext
            {
                ReportName = ExportableMixin.CalculateExportName(this, BrameVel.WinFormGui.Resources.Strings.ExportHtmlSuggestions, CrawlSession)
            };

            int validPages = htmlSugg.ValidPages;
            ISuggestionSummaryItemBuilder builder = view.GetSummaryItemBuilder();

            // Summary items are derived from the sorted reports, using valid pages and total items
            // as the two page counts.
            List<ISuggestionSummaryItem> lst = Helpers.RepDescr<HtmlSuggEnum>.GetSummaryList(reports, validPages, totItems, crawlSession, builder);
            view.BindSummary(expContext, lst);

            List<BreakDownDescriptor> bdList = GetBreakDownList(htmlSugg.BreakDown);
            view.BindBreakDown(bdList);
            view.GraphBreakDown(htmlSugg.BreakDown);

            // Each criteria label formats the limit actually used in the computation; for example
            // a title minimum of 30 characters is passed as 30 into the min-chars mask.
            SetCriteriaFields(view.GetSuggTreeShortTitles(), Strings.HtmlSuggestionsCriteriaMinChars, (int)htmlSugg.CriteriaTitleMinChars);
            SetCriteriaFields(view.GetSuggTreeShortDescrs(), Strings.HtmlSuggestionsCriteriaMinChars, (int)htmlSugg.CriteriaDescriptionMinChars);
            SetCriteriaFields(view.GetSuggTreeLongTitles(), Strings.HtmlSuggestionsCriteriaMaxChars, (int)htmlSugg.CriteriaTitleMaxChars);
            SetCriteriaFields(view.GetSuggTreeLongDescrs(), Strings.HtmlSuggestionsCriteriaMaxChars, (int)htmlSugg.CriteriaDescriptionMaxChars);
            SetCriteriaFields(view.GetSuggTreeWideTitles(), Strings.HtmlSuggestionsCriteriaMaxPixels, (int)htmlSugg.CriteriaTitleMaxPixels);
            SetCriteriaFields(view.GetSuggTreeTooManyWords(), Strings.HtmlSuggestionsCriteriaMaxWords, (int)htmlSugg.CriteriaTitleMaxWords);
            SetCriteriaFields(view.GetSuggTreeTruncatedDescrs(), Strings.HtmlSuggestionsCriteriaMaxLines, (int)htmlSugg.CriteriaDescrMaxLines);
            
            // The mask gets ValidPages as argument 0 and totItems as argument 1; with 80 valid
            // pages out of 100 items those are 80 and 100.
            string filterText = String.Format(CultureInfo.CurrentCulture, Strings.PerfSuggestionsAnalyzedXOutOfY, htmlSugg.ValidPages, totItems);
            // Items, requests and fetched URLs are raised together with the filter text through
            // the asynchronous CountsComputed event.
            OnCountsComputed(new CrawlCountsEventArgs(){ Items = totItems, Requests = totHttpRequests, Pages = crawlSession.FetchedUrls, FilterText = filterText });

            // The histogram starts on the title pixel-width buckets.
            var cr = htmlSugg.BucketsCollTitlePixels;
            var args = new ItemEventArgs<HistoBucketCollection<CrawledPage>>(cr);
            OnHistographSourceChanged(this, args);

            base.LoadUIOnDataReady();
        }


        private static void SetCriteriaFields(SuggestionTreeController suggestionTree, string mask, int limit)
        {
            suggestionTree.SetCriteriaFields(String.Format(CultureInfo.CurrentCulture, mask, limit));
        }


        /// <summary>
        /// The lambdas read the resource strings only when DescrFunc is called, so the text follows
        /// the culture in force at display time; the rows keep this order, with the total last.
        /// </summary>
        internal static List<BreakDownDescriptor> GetBreakDownList(CountersBreakDown breakDown)
        {
            var lst = new List<BreakDownDescriptor>
            {
                new BreakDownDescriptor { Value = breakDown.NonHtmlItems, DescrFunc = () => BrameVel.WinFormGui.Resources.Strings.HtmlSuggBreakdownNonHtmlItems },
                new BreakDownDescriptor { Value = breakDown.NoIndexItems, DescrFunc = () => BrameVel.WinFormGui.Resources.Strings.HtmlSuggBreakdownNoIndexItems },
                new BreakDownDescriptor { Value = breakDown.CanonicalItems, DescrFunc = () => BrameVel.WinFormGui.Resources.Strings.HtmlSuggBreakdownCanonicalItems },
                new BreakDownDescriptor { Value = breakDown.NonCanonicalItems, DescrFunc = () => BrameVel.WinFormGui.Resources.Strings.HtmlSuggBreakdownNonCanonicalItems },
                new BreakDownDescriptor { Value = breakDown.HtmlItems, DescrFunc = () => BrameVel.WinFormGui.Resources.Strings.HtmlSuggBreakdownHtmlItems },
                new BreakDownDescriptor { Value = breakDown.TotalItems, DescrFunc = () => BrameVel.WinFormGui.Resources.Strings.HtmlSuggBreakdownTotalItems },
            };
            return lst;
        }


        public event EventHandler<ItemEventArgs<HistoBucketCollection<CrawledPage>>> HistographSourceChanged;


        /// <summary>
        /// Unlike CountsComputed, handlers run synchronously on the caller's thread, and the given
        /// sender is passed through unchanged.
        /// </summary>
        public void OnHistographSourceChanged(object sender, ItemEventArgs<HistoBucketCollection<CrawledPage>> e)
        {
            var handler = this.HistographSourceChanged;
            if (handler != null)
                handler(sender, e);
        }

        #region IPageNodeSelector

        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;

        public void OnPageNodeSelected(object sender, CrawledPageEventArgs e)
        {
            var handler = this.PageNodeSelected;
            if (handler != null)
                handler(sender, e);
        }
        

        public void SelectNode(CrawledPage page)
        {
        }
        
        public void SelectNode(Uri uri)
        {
        }

        #endregion


        /// <summary>
        /// The view is closed and disposed before the field is nulled, so later UI loading sees
        /// null and returns instead of using a disposed form.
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


        public IView View
        {
            get { return view; }
        }
    }
}
