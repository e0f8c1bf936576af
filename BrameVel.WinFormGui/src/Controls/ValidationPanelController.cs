/*
 * Drives a panel that lists validation issues for the selected page, filtered by the view's error,
 * warning and information toggles. SetContent keeps the panel as it is for the page it shows;
 * for another page it resets the panel and then takes one of two paths. HTML pages bind results
 * already stored on the PageHolder. XML sitemaps are validated on a background thread, and their
 * issues arrive one by one through events into AddIssue. Both paths share the issue list, the
 * filter flags and the current sitemap URI, and issues from an earlier sitemap are dropped by URI.
 * DoShowInCode and DoShowInDom turn the selected row into a location event.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using BrameVel.BL;
using BrameVel.BL.Filters;
using BrameVel.BL.Helpers;
using BrameVel.BL.XmlSitemaps;
using BrameVel.Spider;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using System.Threading;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Controls {
    public class ValidationPanelController {

        readonly IValidationPanelView view;
        PageHolder pageHolder;
        /// <summary>
        /// This is set for every page that SetContent accepts. AddIssue compares incoming sitemap
        /// issues against it to discard those from a previously selected sitemap.
        /// </summary>
        Uri sitemapUri;
        readonly object instanceLocker = new object();

        /// <summary>
        /// This list holds every issue regardless of filter. BindFilteredList derives the grid
        /// contents from it, and AddIssue appends to it while locking on it.
        /// </summary>
        List<ValidationDescriptor> list;

        /// <summary>
        /// These are copies of the view's toggle states, refreshed by BindFilteredList. AddIssue
        /// reads them on the validator thread instead of asking the view.
        /// </summary>
        bool addErrors;
        bool addWarnings;
        bool addInfo;

        XmlValidatorHelper xmlValidatorHelper;
        /// <summary>
        /// This culture is captured on the UI thread and refreshed on every language change, so
        /// AddIssue can apply it on the worker thread.
        /// </summary>
        System.Globalization.CultureInfo uiCulture;

        public ValidationPanelController(IValidationPanelView view) {
            this.view = view;
            addErrors = this.view.IsBtnErrorsStateChecked();
            addWarnings = this.view.IsBtnWarningsStateChecked();
            addInfo = this.view.IsBtnInfosStateChecked();
            list = new List<ValidationDescriptor>();
            xmlValidatorHelper = new XmlValidatorHelper();
            uiCulture = System.Globalization.CultureInfo.CurrentUICulture;
            // The app-wide event keeps this controller reachable until UnRegisterEvents removes
            // the handler.
            TheApp.Instance.LanguageChanged += new EventHandler(Instance_LanguageChanged);
        }

        void Instance_LanguageChanged(object sender, EventArgs e) {
            uiCulture = System.Globalization.CultureInfo.CurrentUICulture;
        }

        public void UnRegisterEvents() {
            // A new delegate for the same instance and method compares equal, so this removes the
            // handler added in the constructor.
            TheApp.Instance.LanguageChanged -= new EventHandler(Instance_LanguageChanged);
        }

        public Uri SitemapUri {
            get {
                return sitemapUri;
            }
        }

        public void BindFilteredList() {
            addErrors = view.IsBtnErrorsStateChecked();
            addWarnings = view.IsBtnWarningsStateChecked();
            addInfo = view.IsBtnInfosStateChecked();

            List<BrameVel.BL.ValidationDescriptor> dataSource;
            // With all three toggles on, a copy of the whole master list is bound, taken under its
            // lock as AddIssue may still be appending to it. Otherwise a filtered copy is built; for
            // example, with errors and warnings on but information off, every information issue is
            // dropped.
            if (addErrors && addWarnings && addInfo) lock (list) dataSource = new List<BrameVel.BL.ValidationDescriptor>(list);
            else {
                dataSource = new List<BrameVel.BL.ValidationDescriptor>();
                List<BrameVel.BL.ValidationDescriptor> source = list;
                if (source != null) {
                    lock (source) {
                        foreach (BrameVel.BL.ValidationDescriptor desc in source) {
                            if (addErrors && desc.Severity == ValidationDescriptor.SeverityType.Error) dataSource.Add(desc);
                            else if (addWarnings && desc.Severity == ValidationDescriptor.SeverityType.Warning) dataSource.Add(desc);
                            else if (addInfo && desc.Severity == ValidationDescriptor.SeverityType.Information) dataSource.Add(desc);
                        }
                    }
                }
            }
            view.SortableBind(dataSource);
        }

        public void SetContent(PageHolder pageHolder) {
            // This returns when both the new and the current holder are null, or when both exist
            // and refer to the same Page, so the panel keeps what it shows for that page.
            if (!(pageHolder != null || this.pageHolder != null) || pageHolder != null && this.pageHolder != null && pageHolder.Page == this.pageHolder.Page ) return;
            // Otherwise the panel is emptied and disabled, so every path below starts from a blank,
            // disabled state.
            list = new List<BrameVel.BL.ValidationDescriptor>();
            view.SortableBind(list);
            view.ResetUIState();
            view.EnableIt(false);
            view.ShowHideSitemapControls(false);

            if ( view.IsSomethingDisposed() ) return;

            this.pageHolder = pageHolder;
            CrawledPage page = this.pageHolder == null ? null : this.pageHolder.Page;

            // The URI is kept for every page, not only sitemaps, and is null when no page is
            // selected.
            sitemapUri = page == null ? null : page.GetPageFullUri();

            if (page == null) return;

            bool bIsSitemap = CrawledPage.IsSitemap(page);
            string strPageSize = GetPageSizeText(bIsSitemap, page);
            view.SetPageSize(strPageSize);
            // Sitemaps enable the panel and are validated in the background, so their issues fill
            // in after this method returns.
            if (bIsSitemap) {
                view.ShowHideSitemapControls(true);
                view.EnableIt(true);
                DoSitemapValidation();
            }
            else if (page.PageType == EnumPageType.Crawled || page.PageType == EnumPageType.External ) {
                // Each of these checks leaves the panel disabled. Only pages with an OK-like,
                // non-redirect HTML response and a non-empty body get their issues shown.
                if ((int)page.StatusCode < 0) return; // no response
                if (!(HttpFetcher.IsOKLikeResponse(page.StatusCode))) return;
                if (!HttpFetcher.IsContentTypeHtml(page.ContentType)) return;
                if (HttpFetcher.IsRedirect(page.StatusCode)) return;
                if (page.Bytes == 0) return;
                view.EnableIt( true );

                // HTML results come precomputed on the holder. Their ParseErrors list becomes the
                // master list that later filtering works from, and the submitted count passed
                // below is always zero.
                BrameVel.BL.HtmlValidationDescriptor.HtmlValidationResults res = pageHolder.ValidationResults;
                list = res.ParseErrors;
                view.SortableBind(list);
                int currErrsCount = res.ErrorsCount;
                int currWrnsCount = res.WarningsCount;
                int currInfosCount = res.InfosCount;
                int currSubmitted = 0;
                int currBoundedCount = list.Count;
                int currErrsAndWarnsCount = currErrsCount + currWrnsCount;
                string pageType = CrawledPage.GetPageTypeText(page.PageType);
                view.PopulateStrip(currBoundedCount, currErrsAndWarnsCount, currErrsCount, currWrnsCount, currInfosCount, currSubmitted, pageType);
            }
        }

        public void DoSitemapValidation() {
            // The handlers are detached from the old validator before it is stopped and replaced,
            // so issues it still raises are not added to the new list.
            xmlValidatorHelper.ValidationIssue -= new EventHandler<ItemEventArgs<ValidationDescriptor>>(xmlValidatorHelper_ValidationIssue);
            xmlValidatorHelper.ValidationCompleted -= new EventHandler<BrameVel.Spider.ItemEventArgs<Uri>>(xmlValidatorHelper_ValidationCompleted);
            xmlValidatorHelper.Stop();
            lock (instanceLocker) {
                xmlValidatorHelper = new XmlValidatorHelper();
            }
            xmlValidatorHelper.ValidationIssue += new EventHandler<ItemEventArgs<ValidationDescriptor>>(xmlValidatorHelper_ValidationIssue);
            xmlValidatorHelper.ValidationCompleted += new EventHandler<ItemEventArgs<Uri>>(xmlValidatorHelper_ValidationCompleted);

            CrawledPage page = this.pageHolder == null ? null : this.pageHolder.Page;
            string xml = this.pageHolder == null ? null : this.pageHolder.Html;

            // The thread runs in the background, so it never keeps the process alive. It carries
            // the caller's cultures, so culture-dependent formatting on it matches the UI thread.
            XmlValidatorHelper helper = xmlValidatorHelper;
            Uri uri = sitemapUri;
            Thread th = new Thread(() => helper.Validate(xml, page, uri));
            th.IsBackground = true;
            th.CurrentCulture = System.Globalization.CultureInfo.CurrentCulture;
            th.CurrentUICulture = System.Globalization.CultureInfo.CurrentUICulture;
            th.Start();
        }

        /// <summary>
        /// Completion triggers nothing here, because AddIssue already refreshes the strip for each
        /// issue.
        /// </summary>
        void xmlValidatorHelper_ValidationCompleted(object sender, BrameVel.Spider.ItemEventArgs<Uri> e) {

        }

        void xmlValidatorHelper_ValidationIssue(object sender, ItemEventArgs<BrameVel.BL.ValidationDescriptor> e) {
            AddIssue(e.Item);
        }

        void AddIssue(BrameVel.BL.ValidationDescriptor valDescr) {
            BrameVel.BL.XmlSitemaps.SitemapValidationDescriptor sitemapValidationDescriptor = valDescr as BrameVel.BL.XmlSitemaps.SitemapValidationDescriptor;
            // Issues tagged with a different sitemap's URI belong to an earlier selection and are
            // discarded. Issues that are not sitemap issues pass through.
            if (sitemapValidationDescriptor != null && sitemapValidationDescriptor.SitemapUri != sitemapUri) return;
            // A disabled panel, as SetContent leaves it after a page change, accepts no more
            // issues.
            if (!view.IsEnabled) return;

            int currBoundedCount;
            int currErrsAndWarnsCount;
            int currErrsCount;
            int currWrnsCount;
            int currInfoCount;
            int currSubmitted;

            // Every issue is kept in the list, even one filtered out of the grid, so a later
            // BindFilteredList can show it. The totals come from the validator's counters, not
            // from the list.
            lock (list) {
                list.Add(valDescr);
                currBoundedCount = xmlValidatorHelper.CntRows;
                currErrsCount = xmlValidatorHelper.CntErrors;
                currWrnsCount = xmlValidatorHelper.CntWarnings;
                currInfoCount = xmlValidatorHelper.CntInfo;
                currSubmitted = xmlValidatorHelper.CntLocs;
                currErrsAndWarnsCount = currErrsCount + currWrnsCount;
            }

            
            using (new CultureUIIsland(uiCulture)) {
                // An issue gets a grid row immediately only if its severity toggle is on. The
                // strip below is updated either way.
                if ((addErrors && valDescr.Severity == ValidationDescriptor.SeverityType.Error) ||
                (addWarnings && valDescr.Severity == ValidationDescriptor.SeverityType.Warning) ||
                (addInfo && valDescr.Severity == ValidationDescriptor.SeverityType.Information)) {
                    view.SafeRowAdd(valDescr);
                }

                string pageType = CrawledPage.GetPageTypeText( EnumPageType.XmlSitemap );
                view.PopulateStrip(currBoundedCount, currErrsAndWarnsCount, currErrsCount, currWrnsCount, currInfoCount, currSubmitted, pageType);
            }
        }

        /// <summary>
        /// Any severity value not listed falls through to the error text.
        /// </summary>
        public string GetIssueString(ValidationDescriptor.SeverityType severity) {
            switch (severity) {
                case ValidationDescriptor.SeverityType.Information:
                    return BLStrings.SeverityTypeInformation;
                case ValidationDescriptor.SeverityType.Warning:
                    return BLStrings.SeverityTypeWarning;
                case ValidationDescriptor.SeverityType.Error:
                default:
                    return BLStrings.SeverityTypeError;
            }
        }

        /// <summary>
        /// This is the same mapping as GetIssueString, so any unlisted value is treated as an
        /// error.
        /// </summary>
        public BrameVel.WinFormGui.Helpers.IssueType GetIssueType(ValidationDescriptor.SeverityType severity) {
            switch (severity) {
                case ValidationDescriptor.SeverityType.Information:
                    return Helpers.IssueType.Info;
                case ValidationDescriptor.SeverityType.Warning:
                    return BrameVel.WinFormGui.Helpers.IssueType.Warning;
                case ValidationDescriptor.SeverityType.Error:
                default:
                    return BrameVel.WinFormGui.Helpers.IssueType.Error;
            }
        }

        /// <summary>
        /// Example: a truncated sitemap shows "&gt; 50" plus the MB symbol whatever its byte count,
        /// and any other truncated page shows "&gt; " before its own size. Zero bytes or a null
        /// page give an empty string.
        /// </summary>
        public static string GetPageSizeText(bool isSitemap, CrawledPage page) {
            string pgSizeText = string.Empty;
            if (page != null) {
                if (isSitemap && page.Truncated) {
                    pgSizeText = string.Format(CultureInfo.CurrentCulture, "> 50 {0}", BLStrings.SymbolMB);
                } else if (page.Truncated) {
                    pgSizeText = "> " + SizeHelper.GetBeatifiedSizeText(page.Bytes);
                } else if (page.Bytes == 0)
                    pgSizeText = string.Empty;
                else {
                    pgSizeText = SizeHelper.GetBeatifiedSizeText(page.Bytes);
                }
            } 
            return pgSizeText;
        }

        public void DoShowInCode() {
            if (pageHolder == null || pageHolder.Page == null) return;
            BrameVel.BL.ValidationDescriptor currValidDescr = view.GetCurrentRowItem();
            if (currValidDescr == null) return;
            string tagName = null;
            var newItemMaybe = currValidDescr as HtmlValidationDescriptor;
            if (newItemMaybe != null) tagName = newItemMaybe.TagName;
            // The position is reduced by one, so a reported position of 5 goes out as 4. Only HTML
            // issues carry a tag name.
            CodeCoord coord = new CodeCoord(currValidDescr.FirstOccurrenceLineNumber, currValidDescr.FirstOccurrenceLinePosition - 1, tagName);
            OnShowInCode(new ItemEventArgs<CodeCoord>(coord));
        }

        public void DoShowInDom() {
            if (pageHolder == null || pageHolder.Page == null) return;
            BrameVel.BL.ValidationDescriptor currValidDescr = view.GetCurrentRowItem();
            if (currValidDescr == null) return;
            // These are the same coordinates as in DoShowInCode, but never with a tag name.
            CodeCoord coord = new CodeCoord(currValidDescr.FirstOccurrenceLineNumber, currValidDescr.FirstOccurrenceLinePosition - 1, null);
            OnShowInDom(new ItemEventArgs<CodeCoord>(coord));
        }

        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInCode;
        protected virtual void OnShowInCode(ItemEventArgs<CodeCoord> e) {
            EventHandler<ItemEventArgs<CodeCoord>> handler = ShowInCode;
            if (handler != null) handler(this, e);
        }

        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInDom;
        protected virtual void OnShowInDom(ItemEventArgs<CodeCoord> e) {
            EventHandler<ItemEventArgs<CodeCoord>> handler = ShowInDom;
            if (handler != null) handler(this, e);
        }

    }
}
