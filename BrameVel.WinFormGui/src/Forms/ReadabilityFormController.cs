/*
 * Drives the readability tab. SetStartingData stores the crawl session, and the first PrepareData
 * pass loads that session's pages from the database and reports counts. Compute checks the XPath
 * and path filter, stores the options, sets the clicked flag and runs PrepareDataMain again; that
 * second PrepareData pass reuses the cached page list to score pages through
 * ReadabilitySuggestions. LoadUIOnDataReady then binds the results to the grid, whose cell colours
 * come from GetCellBackgroundColor. Grid selection raises page and histogram events and selects a
 * help topic.
 */
namespace BrameVel.WinFormGui.Forms {
    using System;
    using BrameVel.WinFormGui.Controls;
    using System.Collections.Generic;
    using BrameVel.Spider.Events;
    using BrameVel.Spider.DB.Entities;
    using BrameVel.Spider;
    using BrameVel.Spider.DB;
    using BrameVel.Spider.Exceptions;
    using BrameVel.WinFormGui.Helpers;
    using BrameVel.WinFormGui.ObjectModel;
    using BrameVel.BL.Readability;
    using BrameVel.BL.Histogram;
    using BrameVel.WinFormGui.Resources;
    using BrameVel.WinFormGui.GuiInterfaces;
    using BrameVel.WinFormGui.Forms.Readability;
    using BrameVel.WinFormGui.Controls.DataGridViewExStuff;

    public class ReadabilityFormController : TabFormController, IController, ICloseController, IRunnable, IPageNodeSelector, ICrawlSessionViewer, IPlainTextViewer, IPageShotViewer, IHistogramSource, IHeadingsFeeder, IPageSingleSerpPreviewFeeder, IExportable {

        IReadabilityFormView view;
        CrawlingSession crawlSession;
        ReadabilitySuggestions readSugg;
        /// <summary>
        /// Pages loaded on the first pass, before Compute sets clicked. Every later computation
        /// scores this same collection without reading the database again.
        /// </summary>
        ICollection<CrawledPage> pagesList;

        int totItems;
        int totHttpRequests;
        /// <summary>
        /// Stays false until Compute passes validation, then stays true. It decides whether
        /// PrepareData loads pages or scores them, and whether LoadUIOnDataReady binds results or
        /// reports counts.
        /// </summary>
        bool clicked;

        /// <summary>
        /// Options taken from the view by the most recent successful Compute; PrepareData hands
        /// them to the new ReadabilitySuggestions.
        /// </summary>
        ReadabilityAnalisysOptions options;

        DataGridViewExController grid;
        ReadabilityBasicOptionsController readabilityBasicOptions;
        ReadabilityOptionsController readabilityOptions;

        public ReadabilitySuggestions ReadSugg {
            get {
                return readSugg;
            }
        }
        public bool Clicked {
            get {
                return clicked;
            }
        }

        /// <summary>
        /// Colour range for each score system. The six systems from flesch to smog run green to red
        /// over 0..16. The 0..100 systems run red to green. A system with no entry here gets no
        /// cell colour.
        /// </summary>
        Dictionary<EnumScoreSystem, ColorGradient> dicColors = new Dictionary<EnumScoreSystem, ColorGradient>();

        public ReadabilityFormController(IReadabilityFormView view)
            : base(view) {

            this.view = view;

            grid = view.GetDataGridViewExView().Controller;
            readabilityBasicOptions = view.GetReadabilityBasicOptions().Controller;
            readabilityOptions = view.GetReadabilityOptions().Controller;

            // The grid asks this controller for each cell's background through
            // GetCellBackgroundColor.
            grid.Deleg = GetCellBackgroundColor;

            CanStopProcessing = true;

            // Stopping is forwarded only when a computation object exists; before the first
            // Compute there is nothing to stop.
            ProcessingStopped += (s, e) => {
                if (readSugg != null)
                    readSugg.StopProcessing();
            };

            dicColors[EnumScoreSystem.subjectivity] = new ColorGradient(0, 100, VssColor.Red, VssColor.Green);
            dicColors[EnumScoreSystem.flesch] = new ColorGradient(0, 16, VssColor.Green, VssColor.Red);
            dicColors[EnumScoreSystem.kincaid] = new ColorGradient(0, 16, VssColor.Green, VssColor.Red);
            dicColors[EnumScoreSystem.ari] = new ColorGradient(0, 16, VssColor.Green, VssColor.Red);
            dicColors[EnumScoreSystem.gunningFog] = new ColorGradient(0, 16, VssColor.Green, VssColor.Red);
            dicColors[EnumScoreSystem.colemanLiau] = new ColorGradient(0, 16, VssColor.Green, VssColor.Red);
            dicColors[EnumScoreSystem.smog] = new ColorGradient(0, 16, VssColor.Green, VssColor.Red);
            dicColors[EnumScoreSystem.newFleshKincaid] = new ColorGradient(0, 100, VssColor.Red, VssColor.Green);
            dicColors[EnumScoreSystem.simpleMeasureOfGobbledygook] = new ColorGradient(0, 100, VssColor.Red, VssColor.Green);
            dicColors[EnumScoreSystem.gulpease] = new ColorGradient(0, 100, VssColor.Red, VssColor.Green);
            dicColors[EnumScoreSystem.franchina] = new ColorGradient(0, 100, VssColor.Red, VssColor.Green);
            dicColors[EnumScoreSystem.vacca] = new ColorGradient(0, 100, VssColor.Red, VssColor.Green);
            dicColors[EnumScoreSystem.PREst] = new ColorGradient(0, 100, VssColor.Red, VssColor.Green);
            dicColors[EnumScoreSystem.PREsm] = new ColorGradient(0, 100, VssColor.Red, VssColor.Green);
        }

        /// <summary>
        /// Tells whether we should be the current active subForm based on the passed parameter
        /// This check is meant to be carried out by the main app form against all active 
        /// sub forms
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public bool ShouldIBeActivated(object parameter) {
            // Reference comparison: only the exact session object this tab was opened with
            // activates it.
            return crawlSession == parameter;
        }

        /// <summary>
        /// BaseUri takes priority over DomainLinkedTo for the grid's preferred site. When both are
        /// empty, the view property is left as it was.
        /// </summary>
        override public void SetStartingData(object data) {

            crawlSession = (CrawlingSession)data;

            // Sets the preferred site for the grid view
            if (!String.IsNullOrEmpty(crawlSession.BaseUri)) {
                view.GridGwtPreferredSiteProperty = crawlSession.BaseUri;
            }
            else if (!String.IsNullOrEmpty(crawlSession.DomainLinkedTo)) {
                view.GridGwtPreferredSiteProperty = crawlSession.DomainLinkedTo;
            }

            base.SetStartingData(data);
        }

        protected override void PrepareData() {

            // Load pass: this runs only while clicked is false, so a computation never reloads the
            // pages.
            if (crawlSession != null && !clicked) {
                SessionData sessionPages = LoadSessionPagesFromDB(crawlSession);
                pagesList = sessionPages.EditionFilteredPagesList;
                totItems = pagesList.Count;
                totHttpRequests = sessionPages.TotHttpRequests;
            }

            if (clicked) {

                // Each computation gets a new ReadabilitySuggestions instance; results from an
                // earlier run stay reachable only through the grid binding.
                readSugg = new ReadabilitySuggestions();
                readSugg.Options = options;
                readSugg.PercentageChanged -= new EventHandler<BrameVel.BL.ProgressionEventArgs>(Processing_PercentageChanged);
                readSugg.PercentageChanged += new EventHandler<BrameVel.BL.ProgressionEventArgs>(Processing_PercentageChanged);

                UseComputedProcessingEvents = true;
                // Any failure while computing is rethrown as ComputeReportException, carrying the
                // base URI and page count. The finally block still raises OnDataProcessed, so
                // every OnDataProcessing is paired with it whether scoring succeeds or throws.
                try {
                    try {
                        OnDataProcessing(EventArgs.Empty);
                        readSugg.Compute(pagesList);
                    }
                    catch (Exception e) {
                        ComputeReportException exc = new ComputeReportException(e);
                        exc.BaseUri = crawlSession.BaseUri;
                        exc.TotPages = totItems;
                        throw exc;
                    }
                }
                finally {
                    OnDataProcessed(EventArgs.Empty);
                }

            }
            base.PrepareData();
        }

        /// <summary>
        /// Aborts any ongoing readability computation
        /// </summary>
        public void Abort() {
            if (readSugg != null)
                readSugg.Abort();
        }

        protected override void LoadUIOnDataReady() {

            // Results can arrive after the form is closed (view is null) or the run is aborted; in
            // those cases nothing is bound or reported.
            if (view == null || view.IsFormDisposed) return;
            if (view.Aborted) return;

            if (clicked && readSugg != null) { // Binds results list to view

                ExportContext ctx = new ExportContext() {
                    ReportName = ExportableMixin.CalculateExportName(this, Strings.ExportReadabilitySuggestions, crawlSession)
                };

                // The export name comes from the session and the readability report title; it
                // travels with the bound data so later exports are named consistently.
                view.SortableBind(readSugg.OverallView, ctx);
                view.LabelMessage = Strings.ReadSuggestionsEmptyResultSet;
                view.EnableDisableComputeButton(true);
            }

            // Only the initial load reports item, request and fetched-page counts; computations do
            // not, and no filter text is attached.
            if (!clicked) {
                string filterText = null;
                BrameVel.WinFormGui.GuiInterfaces.CrawlCountsEventArgs e = new BrameVel.WinFormGui.GuiInterfaces.CrawlCountsEventArgs() { Items = totItems, Requests = totHttpRequests, Pages = crawlSession.FetchedUrls, FilterText = filterText };
                OnCountsComputed(e);
            }
            base.LoadUIOnDataReady();
        }

        protected override void OnDataLoadedInUI(EventArgs e) {

            if (view == null || view.IsFormDisposed) return;
            if (view.Aborted) return;

            base.OnDataLoadedInUI(e);

            // Posted through the synchronization context because this may run off the UI thread;
            // it re-enables the button that Compute or the DB load disabled.
            SynchronizationContextTrait.SafePost(SynchronizationContext, (_) => view.EnableDisableComputeButton(true), null);

        }

        protected override void OnDataLoadingFromDB(EventArgs e) {
            base.OnDataLoadingFromDB(e);
            // The compute button stays disabled while pages are loading, so Compute cannot start
            // before pagesList is filled.
            SynchronizationContextTrait.SafePost(SynchronizationContext, (_) => view.EnableDisableComputeButton(false), null);
        }

        public void Compute() {

            // Validation order matters: XPath first, then path filter. Either failure returns
            // before options or clicked change, so a later PrepareData still uses the previous
            // state.
            string xp = view.XPathText.Trim();

            // 1) Xpath Matcher
            if (!readabilityBasicOptions.ValidateXPath(xp)) {
                readabilityBasicOptions.XPathErrorProvider(Strings.MessageInvalidXPath);
                return;
            }

            // 2) Path-Filter
            PathFilterSyntaxType pfSyntax = view.SelectedSyntaxType;
            string pfText = view.PathFilterText.Trim();
            string valErrorMessage = readabilityOptions.ValidatePathFilter(pfText, pfSyntax);

            // A non-null message means the filter is invalid. The middle options panel is opened
            // first so the focused path filter box is visible.
            if (valErrorMessage != null) {
                // Open panel-middle if not already visible
                if (!view.PanelMiddleVisible) {
                    view.SwitchOptionsVisibility();
                }
                view.ShowErrorMessageBox(valErrorMessage);
                view.PathFilterFocus();
                return;
            }

            string textLg = view.SelectedTextLanguage;
            // Snapshot of every option at click time; later edits in the view do not affect this
            // run.
            options = new ReadabilityAnalisysOptions() {

                XPath = xp,
                PathFilter = pfText,
                PathFilterSyntax = pfSyntax,
                TextLanguage = textLg,
                SkipNonCanonicalUrls = view.SkipNonCanonicalChecked,
                SkipNoIndexPages = view.SkipNoIndexChecked,
                SkipEmptyElements = view.SkipEmptyElementsChecked,
                SkipLessThanWords = view.SkipLessWordsThanChecked,
                SkipLessThanSentences = view.SkipLessSentencesThanChecked,
                MinThresholdWords = view.SkipLessWordsThan,
                MinThresholdSentences = view.SkipLessSentencesThan

            };

            // clicked must be set before PrepareDataMain so PrepareData takes the scoring branch
            // rather than the load branch.
            view.EnableDisableComputeButton(false);
            clicked = true;
            PrepareDataMain();
        }

        /// <summary>
        /// Fills the view's option controls from the passed options
        /// </summary>
        public void SetOptions(ReadabilityAnalisysOptions opt) {
            view.XPathText = opt.XPath;
            view.PathFilterText = opt.PathFilter;
            view.SelectedSyntaxType = opt.PathFilterSyntax;
            view.SelectedTextLanguage = opt.TextLanguage;
            view.SkipNonCanonicalChecked = opt.SkipNonCanonicalUrls;
            view.SkipNoIndexChecked = opt.SkipNoIndexPages;
            view.SkipEmptyElementsChecked = opt.SkipEmptyElements;
            view.SkipLessWordsThanChecked = opt.SkipLessThanWords;
            view.SkipLessSentencesThanChecked = opt.SkipLessThanSentences;
            view.SkipLessWordsThan = opt.MinThresholdWords;
            view.SkipLessSentencesThan = opt.MinThresholdSentences;
        }

        /// <summary>
        /// Three independent steps: announce the selected row's page, feed the histogram for the
        /// entered column, and raise the column's help topic ("Readability_" plus the column name).
        /// </summary>
        public void CellEnter(int colIdx, object sender) {

            ReadabilityItem content = view.GetSelectedItem();

            if (content != null) {
                CrawledPage pg = content.Page;
                ReadabilityPageItemEventArgs e = new ReadabilityPageItemEventArgs(pg, content);
                OnPageNodeSelected(e);
            }


            HistoBucketCollection<CrawledPage> bucketColl = view.GetSelectedColumnHistoBucket(colIdx);
            if (bucketColl != null) {
                ItemEventArgs<HistoBucketCollection<CrawledPage>> eh = new ItemEventArgs<HistoBucketCollection<CrawledPage>>(bucketColl);
                OnHistographSourceChanged(sender, eh);
            }


            string columnName = view.GetColumnName(colIdx);
            if (!String.IsNullOrEmpty(columnName)) {
                TheApp.Instance.RaiseVSSHelpEvent("Readability_" + columnName);
            }

        }

        /// <summary>
        /// Returns null when no row is selected; CopyURL and BrowseURL then do nothing.
        /// </summary>
        CrawledPage GetSelectedPage() {
            ReadabilityItem x = view.GetSelectedItem();
            if (x == null) return null;
            return x.Page;
        }

        protected void OnHistographSourceChanged(object sender, ItemEventArgs<HistoBucketCollection<CrawledPage>> e) {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot cause a null invocation.
            EventHandler<ItemEventArgs<HistoBucketCollection<CrawledPage>>> h = HistographSourceChanged;
            if (h != null)
                h(sender, e);
        }
        public event EventHandler<ItemEventArgs<HistoBucketCollection<CrawledPage>>> HistographSourceChanged;

        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;
        protected void OnPageNodeSelected(BrameVel.Spider.Events.CrawledPageEventArgs e) {
            EventHandler<BrameVel.Spider.Events.CrawledPageEventArgs> handler = PageNodeSelected;
            if (handler != null) handler(this, e);
        }
        /// <summary>
        /// Selection requests from other views are ignored by this tab.
        /// </summary>
        public void SelectNode(CrawledPage page) {
            //doNothing
        }
        public void SelectNode(Uri uri) {
            //doNothing
        }

        #region IPlainTextViewer, IHeadingsFeeder

        public CrawlingSession CrawlSession {
            get {
                return crawlSession;
            }
        }
        /// <summary>
        /// This tab views a stored session only, so it exposes no crawler.
        /// </summary>
        public BrameVel.Spider.ISiteCrawler Crawler {
            get {
                return null;
            }
        }
        CrawlingSession ICrawlSessionViewer.CrawlSession {
            get {
                return this.CrawlSession;
            }
        }
        ISiteCrawler ICrawlSessionViewer.Crawler {
            get {
                return this.Crawler;
            }
        }
        public event System.EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged;
        public event System.EventHandler<BrameVel.WinFormGui.GuiInterfaces.CrawlCountsEventArgs> CountsComputed;
        protected void OnCountsComputed(BrameVel.WinFormGui.GuiInterfaces.CrawlCountsEventArgs e) {
            EventHandler<BrameVel.WinFormGui.GuiInterfaces.CrawlCountsEventArgs> handler = CountsComputed;
            // BeginInvoke runs the handlers asynchronously, so LoadUIOnDataReady does not wait for
            // count consumers.
            if (handler != null) handler.BeginInvoke(this, e, null, null);
        }
        #endregion

        #region ICommands

        public void SetLinkOptionsText() {
            // The link text follows the middle panel's current visibility, so call this after each
            // visibility switch.
            view.LinkOptionsText = view.PanelMiddleVisible ? Strings.CrawlFormHideCrawlOptions : Strings.CrawlFormShowCrawlOptions;
        }

        public void CopyURL() {
            CrawledPage x = GetSelectedPage();
            if (x == null)
                return;

            Uri fullUri = x.GetPageFullUri();
            view.CopyToClipboard(fullUri.ToString());
        }

        public void BrowseURL(IntPtr handle) {
            CrawledPage x = GetSelectedPage();
            if (x == null)
                return;

            Uri fullUri = x.GetPageFullUri();
            // Passes the handle so that the browser can be instructed to run under a certain Z-Order position
            BrowserLauncher.Start(fullUri.ToString(), handle);
        }
        #endregion

        #region ICloseController Members

        public bool CanClose {
            get { return grid.CanClose; }
        }

        public bool AfterUserInteractionCanIBeClosed() {
            return grid.AfterUserInteractionCanIBeClosed();
        }

        /// <summary>
        /// The view is set to null after disposal, so late data callbacks hit the null guards in
        /// LoadUIOnDataReady and OnDataLoadedInUI instead of a disposed form.
        /// </summary>
        public void CloseForm() {
            view.CloseForm();
            view.DisposeForm();
            view = null;

            Dispose(true);
        }

        public void OnFormClosed() {
        }

        #endregion

        #region Help Invokers

        /// <summary>
        /// Each help invoker raises a fixed topic key; the keys share the "Readability_" prefix
        /// used by CellEnter for column topics.
        /// </summary>
        internal void RaiseVSSHelpEvent_Language() {
            TheApp.Instance.RaiseVSSHelpEvent("Readability_Language");
        }

        internal void RaiseVSSHelpEvent_XPath() {
            TheApp.Instance.RaiseVSSHelpEvent("Readability_XPath");
        }

        internal void RaiseVSSHelpEvent_BtnCompute() {
            TheApp.Instance.RaiseVSSHelpEvent("Readability_BtnCompute");
        }

        internal void RaiseVSSHelpEvent_ShowHideOptions() {
            TheApp.Instance.RaiseVSSHelpEvent("Readability_ShowHideOptions");
        }

        internal void RaiseVSSHelpEvent_PathFilter() {
            TheApp.Instance.RaiseVSSHelpEvent("Readability_PathFilter");
        }

        internal void RaiseVSSHelpEvent_PathFilterSyntaxType() {
            TheApp.Instance.RaiseVSSHelpEvent("Readability_PathFilterSyntaxType");
        }

        internal void RaiseVSSHelpEvent_SkipNoIndex() {
            TheApp.Instance.RaiseVSSHelpEvent("Readability_SkipNoIndex");
        }

        internal void RaiseVSSHelpEvent_SkipNonCanonical() {
            TheApp.Instance.RaiseVSSHelpEvent("Readability_SkipNonCanonical");
        }

        internal void RaiseVSSHelpEvent_SkipEmptyElements() {
            TheApp.Instance.RaiseVSSHelpEvent("Readability_SkipEmptyElements");
        }

        internal void RaiseVSSHelpEvent_Colorize() {
            TheApp.Instance.RaiseVSSHelpEvent("Readability_Colorize");
        }

        internal void RaiseVSSHelpEvent_SkipLessWordsThan() {
            TheApp.Instance.RaiseVSSHelpEvent("Readability_SkipLessWordsThan");
        }

        internal void RaiseVSSHelpEvent_SkipLessSentencesThan() {
            TheApp.Instance.RaiseVSSHelpEvent("Readability_SkipLessSentencesThan");
        }

        #endregion

        /// <summary>
        /// A null result means the cell keeps its default colour. When colorize is off, nothing
        /// else is checked.
        /// </summary>
        public VssColor GetCellBackgroundColor(bool colorize, bool colDetectedLanguage, string selectedTextLanguage, object tag, object val, ref string languageName) {

            if (!colorize) return null;

            VssColor ret = null;

            // A null tag marks a non-score column. Only the detected-language column is coloured;
            // every other untagged column returns null.
            if (tag == null) { // Special case
                if (colDetectedLanguage) {
                    string s = val as string;
                    if (!String.IsNullOrEmpty(s)) {

                        BL.HRefLangStuff.HrefLangAttributeParser langP = new BL.HRefLangStuff.HrefLangAttributeParser(s);

                        if (langP.LanguageName != null) {
                            // languageName is changed only when the parser yields a name;
                            // otherwise the caller's value is kept.
                            languageName = langP.LanguageName;
                        }

                        string reqLanguage = selectedTextLanguage;
                        // The cell turns red when the chosen language is anything other than "xx"
                        // and the parsed two-letter code differs, ignoring case. For example,
                        // chosen "en" with code "it" gives red, while chosen "en" with code "EN"
                        // gives null.
                        if (reqLanguage != "xx" && string.Compare(langP.LanguageCode2Letters, reqLanguage, StringComparison.InvariantCultureIgnoreCase) != 0) {
                            ret = VssColor.Red;
                        }

                    }
                }
                return ret;
            }

            // ... or Standard Readability Score
            if (!(tag is EnumScoreSystem)) return null;

            // Score columns carry their EnumScoreSystem as the tag; tags of any other type get no
            // colour.
            EnumScoreSystem scoreSystem = (EnumScoreSystem)tag;

            if (!dicColors.ContainsKey(scoreSystem)) return null;

            ColorGradient cg = dicColors[scoreSystem];

            // The value must be a boxed double for this cast. For kincaid, a score of 8 lies
            // midway along the green-to-red 0..16 range; a gulpease score of 50 lies midway along
            // red-to-green 0..100.
            ret = cg.GetColor((double)val);

            return ret;
        }

    }
}
