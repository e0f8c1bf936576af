/*
 * Shows the URL-quality reports for one crawl session. SetStartingData stores the session, then
 * PrepareData loads its pages from the database and runs a UrlSuggestions computation.
 * LoadUIOnDataReady then builds one RepDescr per report, tying each report's result list or
 * duplicate dictionary to its tab, grid or tree, and fills the summary grid, the breakdown grid
 * and the chart. Switching tabs raises PageNodeSelected with the tab's selected page, and
 * HistographSourceChanged with that report's histogram buckets, found through the enum stored in
 * TabPage.Tag. Tab switches are cancelled while data is loading, and histogram lookups find
 * nothing until reports has been filled.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using BrameVel.BL;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;
using BrameVel.BL.Histogram;
using BrameVel.Spider.Exceptions;

namespace BrameVel.WinFormGui.Forms
{
    public partial class UrlSuggestionsForm : TabForm, IHistogramSource, IPageNodeSelector, IPageSingleSerpPreviewFeeder, IExportable
    {
        /// <summary>
        /// Assigned in SetStartingData; when it is still null, PrepareData skips the computation
        /// and only calls the base method.
        /// </summary>
        private CrawlingSession crawlSession;
        private UrlSuggestions urlSugg;
        /// <summary>
        /// Number of every page loaded for the session, not only the valid ones; it goes into the
        /// summary list and into any ComputeReportException.
        /// </summary>
        private int totItems;

        /// <summary>
        /// One descriptor per shown report, added in LoadUIOnDataReady; GetSelectedTabHistoBucket
        /// searches it by report enum.
        /// </summary>
        private readonly List<RepDescr<UrlSuggEnum>> reports = new List<RepDescr<UrlSuggEnum>>();

        public UrlSuggestionsForm()
        {
            InitializeComponent();

            // Page-list grids mark URL and title as mandatory columns; the four numeric-limit
            // grids below mark URL and count instead.
            suggGridWeirdCharacters.SetMandatoryColumns(SuggestionGridP.Column.Url, SuggestionGridP.Column.Title);
            suggGridEncodedPath.SetMandatoryColumns(SuggestionGridP.Column.Url, SuggestionGridP.Column.Title);
            suggGridEncodedFileName.SetMandatoryColumns(SuggestionGridP.Column.Url, SuggestionGridP.Column.Title);
            suggGridUpperCaseFileName.SetMandatoryColumns(SuggestionGridP.Column.Url, SuggestionGridP.Column.Title);
            suggGridQsEmptyValues.SetMandatoryColumns(SuggestionGridP.Column.Url, SuggestionGridP.Column.Title);
            suggGridQsRepeatedValues.SetMandatoryColumns(SuggestionGridP.Column.Url, SuggestionGridP.Column.Title);
            suggGridCanonicalMissing.SetMandatoryColumns(SuggestionGridP.Column.Url, SuggestionGridP.Column.Title);
            suggGridCanonicalNotMatchingPath.SetMandatoryColumns(SuggestionGridP.Column.Url, SuggestionGridP.Column.Title);
            suggGridCanonicalNotMatchingPathCasingOnly.SetMandatoryColumns(SuggestionGridP.Column.Url, SuggestionGridP.Column.Title);

            suggGridUrlTooLong.SetMandatoryColumns(SuggestionGrid.Column.Url, SuggestionGrid.Column.Count);
            suggGridUrlTooDeep.SetMandatoryColumns(SuggestionGrid.Column.Url, SuggestionGrid.Column.Count);
            suggGridQsTooManyParams.SetMandatoryColumns(SuggestionGrid.Column.Url, SuggestionGrid.Column.Count);
            suggGridTooManyTokens.SetMandatoryColumns(SuggestionGrid.Column.Url, SuggestionGrid.Column.Count);

            // These three tabs leave the tab control, and LoadUIOnDataReady builds no RepDescr for
            // their grids.
            tabControlUrl.TabPages.Remove(tabNonAsciiCharacters);            
            tabControlUrl.TabPages.Remove(tabQsEmptyValues);
            tabControlUrl.TabPages.Remove(tabQsRepeatedValues);

            // Removing the handler before adding it leaves exactly one subscription per selector.
            // Each selector's page selection is then re-raised through this form's
            // PageNodeSelected.
            RegisterPageSelectors(tabControlUrl.TabPages, x => { x.PageNodeSelected -= OnPageNodeSelected; x.PageNodeSelected += OnPageNodeSelected; });
        }

        public override void SetStartingData(object data)
        {
            // The cast fails for any object that is not a CrawlingSession. The session must be
            // stored before SetSpecializedLocalText runs, because that method reads its name and
            // domain.
            crawlSession = (CrawlingSession)data;
            SetSpecializedLocalText();
            base.SetStartingData(data);
        }

        protected override void SetSpecializedLocalText()
        {
            // The mask gets the domain as argument 0 and the UI session name as argument 1.
            string sessNameUi = ViewSessionForm.GetSessionNameForUI(crawlSession.SessionName);
            string mask = Strings.TitleUrlSuggestionsMask;
            string winTitle = string.Format(CultureInfo.CurrentCulture, mask, crawlSession.Domain, sessNameUi);
            Text = winTitle;
            base.SetSpecializedLocalText();
        }

        protected override void PrepareData()
        {
            if (crawlSession != null)
            {
                // totItems counts all loaded pages; urlSugg.ValidPages later supplies the smaller
                // base used for percentages.
                ICollection<CrawledPage> sessionCrawledPages = LoadSessionPagesFromDB(crawlSession);
                totItems = sessionCrawledPages.Count;

                urlSugg = new UrlSuggestions();

                var appState = TheApp.Instance.AppState;
                // The limits are copied from app state before Compute so the computation uses
                // them. LoadUIOnDataReady reads them back from urlSugg, so the criteria shown
                // match the ones applied.
                urlSugg.CriteriaUrlTooLongLimit = appState.UrlCriteriaUrlTooLongLimit;
                urlSugg.CriteriaUrlTooDeepLimit = appState.UrlCriteriaUrlTooDeepLimit;
                urlSugg.CriteriaUrlTooManyTokensLimit = appState.UrlCriteriaUrlTooManyTokensLimit;
                urlSugg.CriteriaQsTooManyParamsLimit = appState.UrlCriteriaQsTooManyParamsLimit;

                // Progress from the computation is forwarded to Processing_PercentageChanged.
                urlSugg.PercentageChanged += Processing_PercentageChanged;
                UseComputedProcessingEvents = true;
                try
                {
                    // Any exception from the start notification or from Compute is wrapped in
                    // ComputeReportException with the base URI and page count. The outer finally
                    // raises OnDataProcessed on both success and failure.
                    try
                    {
                        OnDataProcessing(System.EventArgs.Empty);
                        urlSugg.Compute(sessionCrawledPages);
                    }
                    catch (System.Exception ex)
                    {
                        throw new ComputeReportException(ex) { BaseUri = crawlSession.BaseUri, TotPages = totItems };
                    }
                }
                finally
                {
                    OnDataProcessed(System.EventArgs.Empty);
                }
            }

            base.PrepareData();
        }

        public override void Abort()
        {
            // urlSugg is null until PrepareData has run with a session, so only a started
            // computation is aborted.
            if (urlSugg != null)
            {
                urlSugg.Abort();
            }
            base.Abort();
        }

        private static void SetCriteriaFields(TextBox textBox, string mask, int limit)
        {
            // The limit fills the mask's first placeholder; for example a mask "Max {0}" with
            // limit 100 gives "Max 100".
            SafeGui.SetText(textBox, string.Format(CultureInfo.CurrentCulture, mask, limit));
        }

        protected override void LoadUIOnDataReady()
        {
            // Stops before urlSugg is used once the form is closed or the load was aborted.
            if (IsDisposed) { return; }
            if (Aborted) { return; }            

            // first we define the UI structure to handle all the reports
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.UrlTooLong, tabUrlTooLong, SuggestionSummaryItem.EnumAlertLevel.Warning, urlSugg.ListUrlTooLong, null)
            {
                HistoBucket = urlSugg.BucketsCollUrlLength, HistoBucketTitle = Strings.UrlSuggHistTitleLength,
                SuggGrid = suggGridUrlTooLong,
                Text = Strings.UrlSuggestionsUrlTooLong,
                CriteriaText = Strings.UrlSuggestionsCriteriaUrlTooLongLimit,
                CriteriaLimit = urlSugg.CriteriaUrlTooLongLimit
            });
            // Numeric-limit reports carry a histogram bucket collection, its title and the
            // criteria text and limit, and use a SuggestionGrid.
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.UrlTooDeep, tabUrlTooDeep, SuggestionSummaryItem.EnumAlertLevel.Warning, urlSugg.ListUrlTooDeep, null)
            {
                HistoBucket = urlSugg.BucketsCollUrlDepth, HistoBucketTitle = Strings.UrlSuggHistTitleDepth,
                SuggGrid = suggGridUrlTooDeep,
                Text = Strings.UrlSuggestionsUrlTooDeep,
                CriteriaText = Strings.UrlSuggestionsCriteriaUrlTooDeepLimit,
                CriteriaLimit = urlSugg.CriteriaUrlTooDeepLimit
            });
            // Reports without a numeric limit use a SuggestionGridP and set no HistoBucket, so
            // selecting their tab sends a null histogram source.
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.EncodedPath, tabEncodedPath, SuggestionSummaryItem.EnumAlertLevel.Warning, urlSugg.ListEncodedPath, null) 
            {
                SuggGridP = suggGridEncodedPath,
                Text = Strings.UrlSuggestionsEncodedPath
            });
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.EncodedFileName, tabEncodedFileName, SuggestionSummaryItem.EnumAlertLevel.Warning, urlSugg.ListEncodedFileName, null) 
            {
                SuggGridP = suggGridEncodedFileName,
                Text = Strings.UrlSuggestionsEncodedFileName
            });
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.UpperCaseFileName, tabUpperCaseFileName, SuggestionSummaryItem.EnumAlertLevel.Warning, urlSugg.ListUpperCaseFileName, null) 
            {
                SuggGridP = suggGridUpperCaseFileName,
                Text = Strings.UrlSuggestionsUpperCaseFileName
            });
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.QsTooManyParams, tabQsTooManyParams, SuggestionSummaryItem.EnumAlertLevel.Warning, urlSugg.ListQsTooManyParams, null)
            {
                HistoBucket = urlSugg.BucketsCollNrParams, HistoBucketTitle = Strings.UrlSuggHistTitleParams,
                SuggGrid = suggGridQsTooManyParams,
                Text = Strings.UrlSuggestionsQsTooManyParams,
                CriteriaText = Strings.UrlSuggestionsCriteriaQsTooManyParamsLimit,
                CriteriaLimit = urlSugg.CriteriaQsTooManyParamsLimit
            });
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.CanonicalMissing, tabCanonicalMissing, SuggestionSummaryItem.EnumAlertLevel.Warning, urlSugg.PagesMissingCanonical, null)     
            {
                SuggGridP = suggGridCanonicalMissing,
                Text = Strings.UrlSuggestionsCanonicalMissing
            });
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.CanonicalNotMatchingPath, tabCanonicalNotMatchingPath, SuggestionSummaryItem.EnumAlertLevel.Warning, urlSugg.CanonicalDiffCrawledUrl, null)  
            {
                SuggGridP = suggGridCanonicalNotMatchingPath,
                Text = Strings.UrlSuggestionsCanonicalNotMatchingPath
            });
            // This report is the only one marked with Error alert level; all others use Warning.
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.CanonicalNotMatchingPathCasingOnly, tabCanonicalNotMatchingPathCasingOnly, SuggestionSummaryItem.EnumAlertLevel.Error, urlSugg.CanonicalDiffCrawledUrlCasingOnly, null)
            {
                SuggGridP = suggGridCanonicalNotMatchingPathCasingOnly,
                Text = Strings.UrlSuggestionsCanonicalNotMatchingPathCasingOnly
            });
            // Duplicate reports pass null for the list and a dictionary instead, and they are
            // shown in a SuggestionTree.
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.CanonicalDuplicated, tabCanonicalDuplicated, SuggestionSummaryItem.EnumAlertLevel.Warning, null, urlSugg.DicCanonicalDupes) 
            {
                SuggTree = suggTreeCanonicalDupes, DupValueName = LocStrings.DisplayNameCanonicalPathDecoded
            });
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.CanonicalDuplicatedCI, tabCanonicalDuplicatedCI, SuggestionSummaryItem.EnumAlertLevel.Warning, null, urlSugg.DicCanonicalDupesCI)  
            {
                SuggTree = suggTreeCanonicalDupesCI, DupValueName = LocStrings.DisplayNameCanonicalPathDecoded
            });
            // The duplicate value name here is the fixed text "URL", while the canonical duplicate
            // reports use a localized display name.
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.UrlsDuplicatedCI, tabUrlsDuplicatedCI, SuggestionSummaryItem.EnumAlertLevel.Warning, null, urlSugg.DicUrlDupesCI)
            {
                SuggTree = suggTreeUrlsDupesCI, DupValueName = "URL"
            });
            reports.Add(new RepDescr<UrlSuggEnum>(UrlSuggEnum.TooManyTokens, tabTooManyTokens, SuggestionSummaryItem.EnumAlertLevel.Warning, urlSugg.ListUrlTooManyTokens, null)
            {
                HistoBucket = urlSugg.BucketsCollNrTokens, HistoBucketTitle = Strings.UrlSuggHistTitleTokens,
                SuggGrid = suggGridTooManyTokens,
                Text = Strings.UrlSuggestionsTooManyTokens,
                CriteriaText = Strings.UrlSuggestionsCriteriaUrlTooManyTokensLimit,
                CriteriaLimit = urlSugg.CriteriaUrlTooManyTokensLimit
            });

            // second we prepare the summary

            var exportContext = new DataGridViewEx.ExportContext { ReportName = ExportableMixin.CalculateExportName(this, Strings.ExportUrlSuggestions, crawlSession) };

            // ValidPages is the denominator of the summary percentages, while totItems is passed
            // as the overall page count.
            int validPages = urlSugg.ValidPages;
            List<SuggestionSummaryItem> summaryList = RepDescr<UrlSuggEnum>.GetSummaryList(reports, validPages, totItems, crawlSession);
            // The summary is bound with an export context whose report name comes from the session
            // and the export title.
            gridSummary.SortableBind(summaryList, exportContext);

            // The breakdown grid and chart reuse the static helpers of HtmlSuggestionsForm on the
            // same BreakDown data.
            HtmlSuggestionsForm.BindBreakDown(urlSugg.BreakDown, gridBreakDown);
            HtmlSuggestionsForm.GraphBreakDown(urlSugg.BreakDown, zgc);
            
            base.LoadUIOnDataReady();
        }

        public static void SetTxtCount(TextBox txtBox, SuggestionSummaryItem suggItem)
        {
            // For example, Count 5, TotValidPages 200 and Percentage 0.025 give "5 / 200 (2.5%)",
            // since the % format multiplies by 100 and keeps at most two decimals.
            string toStr = string.Format(CultureInfo.CurrentCulture, "{0} / {1} ({2:0.##%})", suggItem.Count, suggItem.TotValidPages, suggItem.Percentage);
            SafeGui.SetText(txtBox, toStr);
        }

        public static decimal GetPerc(int count, int totValidPages)
        {
            // With no valid pages the ratio is 0 rather than a division error; GetPerc(1, 4)
            // returns 0.25.
            if (totValidPages == 0) { return 0.0m; }
            return (decimal)count / (decimal)totValidPages;
        }
                
        #region Events

        private void gridSummary_CellContentClick(object sender, DataGridViewCellEventArgs e)
        { 
            // Clicks are ignored before the form is activated, on the header row (index -1), and
            // outside the link column.
            if (!IsActivated) { return; }
            if(e.RowIndex<0){return;}
            if (e.ColumnIndex != colSummaryDescription.Index) { return; }

            // Rows not bound to a SuggestionSummaryItem are ignored; otherwise the item's TabPage
            // is selected.
            var suggItem = gridSummary.Rows[e.RowIndex].DataBoundItem as SuggestionSummaryItem;
            if (suggItem == null) { return; }

            // go to given tab-page
            tabControlUrl.SelectTab(suggItem.TabPage);
        }

        private void lnkShowSummary_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Brings back the summary tab from any report tab.
            tabControlUrl.SelectTab(tabSummary);
        }

        private void tabControl_Selected(object sender, TabControlEventArgs e)
        {
            // we update the single-page preview
            var page = GetSelectedPage(e.TabPage);
            // The page comes from the first control of the tab when it is a page selector, and is
            // null otherwise.
            OnPageNodeSelected(sender, new CrawledPageEventArgs(page, null));

            // we update the histogram
            HistoBucketCollection<CrawledPage> histoBucket = GetSelectedTabHistoBucket(e.TabPage);            
            var args = new ItemEventArgs<HistoBucketCollection<CrawledPage>>(histoBucket);
            OnHistographSourceChanged(sender, args);
        }

        private void tabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Blocks switching tabs while LoadingData is true.
            e.Cancel = LoadingData;
        }

        protected void OnHistographSourceChanged(object sender, ItemEventArgs<HistoBucketCollection<CrawledPage>> e)
        {
            // Raised only when there are subscribers.
            if (HistographSourceChanged != null) { HistographSourceChanged(sender, e); }
        }
        public event System.EventHandler<ItemEventArgs<HistoBucketCollection<CrawledPage>>> HistographSourceChanged;

        private HistoBucketCollection<CrawledPage> GetSelectedTabHistoBucket(TabPage tabPage)
        {
            HistoBucketCollection<CrawledPage> histoBucket = null;
            var ruleEnum = GetSelectedSuggEnum(tabPage);
            // No matching descriptor, as for an Unknown enum, leaves the result null.
            RepDescr<UrlSuggEnum> repDescr = reports.Find(x => x.SuggEnum == ruleEnum);
            if (repDescr != null)
            {
                histoBucket = repDescr.HistoBucket;
            }
            return histoBucket;
        }

        // helper
        /// <summary>
        /// When the context is not known or no sugg value is embedded in the tag, it returns Unknown
        /// </summary>
        private static UrlSuggEnum GetSelectedSuggEnum(TabPage tabPage)
        {
            object tag = tabPage.Tag;
            // Only a Tag whose runtime type is exactly UrlSuggEnum counts; null or any other type
            // gives Unknown.
            if (tag == null || tag.GetType() != typeof(UrlSuggEnum)) { return UrlSuggEnum.Unknown; }
            return (UrlSuggEnum)tag;
        }
        
        public static void RegisterPageSelectors(TabControl.TabPageCollection tabPages, System.Action<BrameVel.WinFormGui.GuiInterfaces.IPageSelector> regAction)
        {
            foreach (var tabPage in tabPages)
            {
                var tabPg = (TabPage)tabPage;
                // Only the first child control of each page is checked, so a selector placed
                // elsewhere on the page is not registered.
                if (tabPg.Controls != null && tabPg.Controls.Count > 0)
                {
                    // A non-selector first control is skipped silently.
                    var ctrl = (Control)tabPg.Controls[0];
                    var pageSelector = ctrl as IPageSelector;
                    if (pageSelector != null)
                    {
                        regAction(pageSelector);
                    }
                }
            }
        }

        // helper
        /// <summary>
        /// When the context is not known or no CrawledPage value is embedded in the tag, it returns null
        /// </summary>        
        public static CrawledPage GetSelectedPage(TabPage tabPage)
        {
            CrawledPage crawledPage = null;
            if (tabPage.Controls != null && tabPage.Controls.Count > 0)
            {
                var ctrl = (Control)tabPage.Controls[0];
                var pageSelector = ctrl as IPageSelector;
                if (pageSelector != null)
                {
                    // The selector decides which page counts as selected; null passes through.
                    crawledPage = pageSelector.GetSelectedPage();
                }
            }
            return crawledPage;
        }

        #endregion

        #region IPageNodeSelector Members

        protected void OnPageNodeSelected(object sender, CrawledPageEventArgs e)
        {
            // Re-raises page selections coming from both the tab changes and the registered
            // selectors.
            if (PageNodeSelected != null)
            {
                PageNodeSelected(sender, e);
            }
        }
        public event System.EventHandler<CrawledPageEventArgs> PageNodeSelected;

        /// <summary>
        /// Indicates that a page has been selected from upstairs (parent form, i.e. ViewSessionForm). 
        /// This implementation doesn't do anything.
        /// </summary>
        /// <param name="page"></param>
        public void SelectNode(CrawledPage page)
        {
        }

        /// <summary>
        /// Selecting by URI is also ignored.
        /// </summary>
        public void SelectNode(System.Uri uri)
        {
        }

        #endregion

        private void gridSummary_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only link cells are recoloured: a selected link cell takes the highlight text colour
            // so it stays readable on the selection background.
            var linkColumn = gridSummary.Columns[e.ColumnIndex] as DataGridViewLinkColumn;
            if (linkColumn != null)
            {
                var linkCell = (DataGridViewLinkCell)gridSummary.Rows[e.RowIndex].Cells[e.ColumnIndex];
                linkCell.LinkColor = linkCell.Selected ? System.Drawing.SystemColors.HighlightText : linkColumn.LinkColor;
                // Keeping the visited colour equal to the current link colour stops a clicked link
                // from changing colour.
                linkCell.VisitedLinkColor = linkCell.LinkColor;
            }
        }

    }
}
