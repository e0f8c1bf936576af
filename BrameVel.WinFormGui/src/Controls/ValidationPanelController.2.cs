/*
 * Drives a validation panel for the selected crawled page. SetContent resets the view, then either
 * binds HTML validation results already held by the page holder or, for a sitemap, starts XML
 * validation on a background thread. Issues from that thread reach AddIssue, which appends them to
 * the shared list under its lock, refreshes the count strip from the validator's counters and adds
 * a grid row when the issue's severity is switched on. BindFilteredList rebuilds the grid from the
 * same list using the severity toggles. The show-in-code and show-in-DOM actions turn the selected
 * row into a coordinate and raise events for the host.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using BrameVel.BL;
using BrameVel.BL.Filters;
using BrameVel.BL.Helpers;
using BrameVel.BL.XmlSitemaps;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Controls
{
    public class ValidationPanelController
    {
        private IValidationPanelView view;
        /// <summary>
        /// Holder of the page now shown; SetContent compares its Page with the new one to decide
        /// whether anything changed.
        /// </summary>
        private PageHolder pageHolder;
        /// <summary>
        /// Full URI of the shown page. AddIssue drops sitemap issues whose SitemapUri differs, so
        /// issues from a validator started for an earlier page are not added.
        /// </summary>
        private Uri sitemapUri;
        /// <summary>
        /// Guards only the replacement of xmlValidatorHelper in DoSitemapValidation.
        /// </summary>
        private readonly object instanceLocker = new object();
        /// <summary>
        /// Issues for the current page. SetContent replaces it with a new list rather than clearing
        /// it, and both BindFilteredList and AddIssue lock on the list object itself.
        /// </summary>
        private List<ValidationDescriptor> list;
        /// <summary>
        /// Severity toggles cached from the view; AddIssue uses them to decide whether a new issue
        /// gets a grid row, and BindFilteredList reads them again from the view.
        /// </summary>
        private bool addErrors;
        private bool addWarnings;
        private bool addInfo;
        /// <summary>
        /// Validator for the sitemap being checked; every DoSitemapValidation call replaces it with
        /// a new instance.
        /// </summary>
        private XmlValidatorHelper xmlValidatorHelper;
        /// <summary>
        /// Culture that AddIssue applies through CultureUIIsland while it updates the view, so
        /// strip texts follow a language change made after validation started.
        /// </summary>
        private CultureInfo uiCulture;

        /// <summary>
        /// Takes the initial toggle states from the view and subscribes to the application's
        /// language change. UnRegisterEvents detaches that handler, which otherwise keeps a
        /// reference to this controller from TheApp.Instance.
        /// </summary>
        public ValidationPanelController(IValidationPanelView view)
        {
            this.view = view;
            this.addErrors = this.view.IsBtnErrorsStateChecked();
            this.addWarnings = this.view.IsBtnWarningsStateChecked();
            this.addInfo = this.view.IsBtnInfosStateChecked();
            this.list = new List<ValidationDescriptor>();
            this.xmlValidatorHelper = new XmlValidatorHelper();
            this.uiCulture = CultureInfo.CurrentUICulture;
            TheApp.Instance.LanguageChanged += Instance_LanguageChanged;
        }

        private void Instance_LanguageChanged(object sender, EventArgs e)
        {
            this.uiCulture = CultureInfo.CurrentUICulture;
        }

        public void UnRegisterEvents()
        {
            TheApp.Instance.LanguageChanged -= Instance_LanguageChanged;
        }

        /// <summary>
        /// Set by SetContent from the page's full URI, or to null when the holder or its page is
        /// null.
        /// </summary>
        public Uri SitemapUri
        {
            get
            {
                return this.sitemapUri;
            }
        }

        /// <summary>
        /// Re-reads the three toggles and binds a new list holding only the matching issues, so the
        /// grid is never bound to the shared list here. Example: with only Errors checked and a
        /// list of 2 errors, 3 warnings and 1 info, the grid gets the 2 errors.
        /// </summary>
        public void BindFilteredList()
        {
            this.addErrors = this.view.IsBtnErrorsStateChecked();
            this.addWarnings = this.view.IsBtnWarningsStateChecked();
            this.addInfo = this.view.IsBtnInfosStateChecked();
            List<ValidationDescriptor> sortableTable;
            // With every severity shown, a copy of the full list is bound, taken under its lock
            // as AddIssue may still be appending to it.
            if (this.addErrors && this.addWarnings && this.addInfo)
            {
                lock (this.list)
                {
                    sortableTable = new List<ValidationDescriptor>(this.list);
                }
            }
            else
            {
                sortableTable = new List<ValidationDescriptor>();
                if (this.list != null)
                {
                    lock (this.list)
                    {
                        foreach (ValidationDescriptor item in this.list)
                        {
                            if (this.addErrors && item.Severity == ValidationDescriptor.SeverityType.Error)
                            {
                                sortableTable.Add(item);
                            }
                            else if (this.addWarnings && item.Severity == ValidationDescriptor.SeverityType.Warning)
                            {
                                sortableTable.Add(item);
                            }
                            else if (this.addInfo && item.Severity == ValidationDescriptor.SeverityType.Info)
                            {
                                sortableTable.Add(item);
                            }
                        }
                    }
                }
            }

            this.view.SortableBind(sortableTable);
        }

        /// <summary>
        /// For a new page the grid is cleared and controls disabled first, so a page that cannot
        /// be validated leaves an empty, disabled panel.
        /// </summary>
        public void SetContent(PageHolder pageHolder)
        {
            // Selecting the same page again, or null twice, keeps the stored holder and sitemap
            // URI, and what the panel shows, and skips revalidation.
            if (pageHolder == null && this.pageHolder == null || pageHolder != null && this.pageHolder != null && pageHolder.Page == this.pageHolder.Page)
            {
                return;
            }
            // some ui-staff anyway
            this.list = new List<ValidationDescriptor>();
            this.view.SortableBind(this.list);
            this.view.ResetUIState();
            this.view.EnableIt(false);
            this.view.ShowHideSitemapControls(false);

            // With the view's controls already disposed nothing more is touched, and the previous
            // holder and sitemap URI stay stored.
            if (this.view.IsSomethingDisposed())
            {
                return;
            }

            // The holder is stored even when its Page is null, so a later holder whose Page is
            // also null counts as unchanged at the first check.
            this.pageHolder = pageHolder;
            CrawledPage page = this.pageHolder != null ? this.pageHolder.Page : null;
            this.sitemapUri = page != null ? page.GetPageFullUri() : null;
            if (page == null)
            {
                return;
            }

            // Sitemaps are validated live here; other pages only show results already attached to
            // their holder.
            bool isSitemap = CrawledPage.IsSitemap(page);
            string content = ValidationPanelController.GetPageSizeText(isSitemap, page);
            this.view.SetPageSize(content);
            if (isSitemap)
            {
                this.view.ShowHideSitemapControls(true);
                // Since each bit of controls below are initially disabled
                // they have to be
                // resetted back to enable state...
                this.view.EnableIt(true);
                // Runs only after the panel is enabled, because AddIssue drops every issue that
                // arrives while the view is disabled.
                this.DoSitemapValidation();
            }
            else
            {
                string contentType = page.ContentType;
                // Each check below returns with the panel left empty and disabled: pages other
                // than HTML or ASP.NET, negative status codes, responses that are not OK-like,
                // non-HTML content types, redirects and empty bodies.
                if (page.PageType != EnumPageType.AspNet && page.PageType != EnumPageType.Html)
                {
                    return;
                }

                if (page.StatusCode < 0)
                {
                    return;
                }

                if (!HttpFetcher.IsOKLikeResponse(page.StatusCode))
                {
                    return;
                }

                if (!HttpFetcher.IsContentTypeHtml(contentType))
                {
                    return;
                }

                if (HttpFetcher.IsRedirect(page.StatusCode))
                {
                    return;
                }

                if (page.Bytes == 0)
                {
                    return;
                }

                // Since each bit of controls below are initially disabled
                // they have to be
                // resetted back to enable state...
                this.view.EnableIt(true);
                // No validation runs for HTML pages. The parse error list from the holder becomes
                // the controller's list, so BindFilteredList later filters those same items.
                HtmlValidationDescriptor.HtmlValidationResults results = pageHolder.ValidationResults;
                List<ValidationDescriptor> errors = results.ParseErrors;
                this.list = errors;
                this.view.SortableBind(this.list);
                int cntErrors = results.ErrorsCount;
                int cntWarnings = results.WarningsCount;
                int cntInfo = results.InfosCount;
                // The local link count applies only to sitemaps, so HTML pages always show zero.
                int cntLocalLinks = 0;
                // The total is the number of items in the bound list, while the severity counts
                // come from the results object.
                int cntTotal = this.list.Count;
                int cntErrorsAndWarnings = cntErrors + cntWarnings;
                string pageTypeText = CrawledPage.GetPageTypeText(page.PageType);
                this.view.PopulateStrip(cntTotal, cntErrorsAndWarnings, cntErrors, cntWarnings, cntInfo, cntLocalLinks, pageTypeText);
            }
        }

        /// <summary>
        /// Detaches the old validator's handlers and stops it before creating a new one, so its
        /// events no longer reach this controller. The new helper, XML text, page and URI are
        /// copied into locals, so the thread works on values fixed at start even if SetContent
        /// changes the fields later.
        /// </summary>
        public void DoSitemapValidation()
        {
            this.xmlValidatorHelper.ValidationIssue -= this.xmlValidatorHelper_ValidationIssue;
            this.xmlValidatorHelper.ValidationCompleted -= this.xmlValidatorHelper_ValidationCompleted;
            this.xmlValidatorHelper.Stop();
            lock (this.instanceLocker)
            {
                this.xmlValidatorHelper = new XmlValidatorHelper();
            }

            this.xmlValidatorHelper.ValidationIssue += this.xmlValidatorHelper_ValidationIssue;
            this.xmlValidatorHelper.ValidationCompleted += this.xmlValidatorHelper_ValidationCompleted;
            CrawledPage page = this.pageHolder != null ? this.pageHolder.Page : null;
            string xml = this.pageHolder != null ? this.pageHolder.Html : null;
            XmlValidatorHelper helper = this.xmlValidatorHelper;
            Uri uri = this.sitemapUri;
            // Validation runs on a background thread, which does not keep the process alive on
            // exit. It takes the caller's culture and UI culture, so texts built on it match the
            // UI.
            Thread thread = new Thread(() =>
            {
                helper.Validate(xml, page, uri);
            });
            thread.IsBackground = true;
            thread.CurrentCulture = System.Globalization.CultureInfo.CurrentCulture;
            thread.CurrentUICulture = System.Globalization.CultureInfo.CurrentUICulture;
            thread.Start();
        }

        /// <summary>
        /// Nothing is done on completion, since AddIssue already refreshes the strip after each
        /// issue.
        /// </summary>
        private void xmlValidatorHelper_ValidationCompleted(object sender, ItemEventArgs<Uri> e)
        {
        }

        private void xmlValidatorHelper_ValidationIssue(object sender, ItemEventArgs<ValidationDescriptor> e)
        {
            this.AddIssue(e.Item);
        }

        /// <summary>
        /// Called for each issue the validator reports, on the validation thread. Issues for
        /// another sitemap URI, and any issue arriving while the panel is disabled, are dropped
        /// before the list is touched.
        /// </summary>
        private void AddIssue(ValidationDescriptor valDescr)
        {
            SitemapValidationDescriptor sitemap = valDescr as SitemapValidationDescriptor;
            if (sitemap != null && sitemap.SitemapUri != this.sitemapUri)
            {
                return;
            }

            if (!this.view.IsEnabled)
            {
                return;
            }

            int cntTotal;
            int cntErrorsAndWarnings;
            int cntErrors;
            int cntWarnings;
            int cntInfo;
            int cntLocalLinks;
            // The counters are read from the validator, not from list.Count, under the same lock
            // as the append, so the strip shows the counts as of this issue.
            lock (this.list)
            {
                this.list.Add(valDescr);
                cntTotal = this.xmlValidatorHelper.CntRows;
                cntErrors = this.xmlValidatorHelper.CntErrors;
                cntWarnings = this.xmlValidatorHelper.CntWarnings;
                cntInfo = this.xmlValidatorHelper.CntInfo;
                cntLocalLinks = this.xmlValidatorHelper.CntLocs;
                cntErrorsAndWarnings = cntErrors + cntWarnings;
            }

            using (CultureUIIsland island = new CultureUIIsland(this.uiCulture))
            {
                // Only issues of a checked severity get a grid row now; the rest stay in the list
                // and appear once BindFilteredList runs with that severity enabled.
                if (this.addErrors && valDescr.Severity == ValidationDescriptor.SeverityType.Error || (this.addWarnings && valDescr.Severity == ValidationDescriptor.SeverityType.Warning || this.addInfo && valDescr.Severity == ValidationDescriptor.SeverityType.Info))
                {
                    this.view.SafeRowAdd(valDescr);
                }

                // The strip is refreshed for every accepted issue, including those with no row.
                string pageTypeText = CrawledPage.GetPageTypeText(EnumPageType.XmlSitemap);
                this.view.PopulateStrip(cntTotal, cntErrorsAndWarnings, cntErrors, cntWarnings, cntInfo, cntLocalLinks, pageTypeText);
            }
        }

        /// <summary>
        /// Every value other than Info or Warning, undefined values included, maps to the error
        /// text.
        /// </summary>
        public string GetIssueString(ValidationDescriptor.SeverityType severity)
        {
            ValidationDescriptor.SeverityType key = severity;
            switch (key)
            {
                case ValidationDescriptor.SeverityType.Info:
                    return BLStrings.SeverityTypeInformation;
                case ValidationDescriptor.SeverityType.Warning:
                    return BLStrings.SeverityTypeWarning;
                case ValidationDescriptor.SeverityType.Error:
                default:
                    return BLStrings.SeverityTypeError;
            }
        }

        /// <summary>
        /// Uses the same mapping as GetIssueString, with Error as the fallback for every other
        /// value.
        /// </summary>
        public IssueType GetIssueType(ValidationDescriptor.SeverityType severity)
        {
            ValidationDescriptor.SeverityType key = severity;
            switch (key)
            {
                case ValidationDescriptor.SeverityType.Info:
                    return IssueType.Info;
                case ValidationDescriptor.SeverityType.Warning:
                    return IssueType.Warning;
                case ValidationDescriptor.SeverityType.Error:
                default:
                    return IssueType.Error;
            }
        }

        /// <summary>
        /// Example: a truncated sitemap shows "&gt; 10 MB" whatever its byte count; a truncated
        /// HTML page shows "&gt; " plus its formatted size; an untruncated page of zero bytes, or a
        /// null page, gives empty text.
        /// </summary>
        public static string GetPageSizeText(bool isSitemap, CrawledPage page)
        {
            string content = string.Empty;
            if (page != null)
            {
                if (isSitemap && page.Truncated)
                {
                    content = "> 10 MB";
                }
                else if (page.Truncated)
                {
                    content = "> " + SizeHelper.GetBeatifiedSizeText(page.Bytes);
                }
                else if (page.Bytes == 0)
                {
                    content = string.Empty;
                }
                else
                {
                    content = SizeHelper.GetBeatifiedSizeText(page.Bytes);
                }
            }

            return content;
        }

        /// <summary>
        /// Does nothing without a current page or a selected row. The position passed on is the
        /// reported line position minus one, so 5 becomes 4, and HTML issues also carry their tag
        /// name.
        /// </summary>
        public void DoShowInCode()
        {
            if (this.pageHolder == null || this.pageHolder.Page == null)
            {
                return;
            }

            ValidationDescriptor valDescr = this.view.GetCurrentRowItem();
            if (valDescr == null)
            {
                return;
            }

            string tagName = null;
            HtmlValidationDescriptor hValDescr = valDescr as HtmlValidationDescriptor;
            if (hValDescr != null)
            {
                tagName = hValDescr.TagName;
            }

            CodeCoord coord = new CodeCoord(valDescr.FirstOccurrenceLineNumber, valDescr.FirstOccurrenceLinePosition - 1, tagName);
            this.OnShowInCode(new ItemEventArgs<CodeCoord>(coord));
        }

        /// <summary>
        /// Builds the coordinate the same way as DoShowInCode, but never passes a tag name.
        /// </summary>
        public void DoShowInDom()
        {
            if (this.pageHolder == null || this.pageHolder.Page == null)
            {
                return;
            }

            ValidationDescriptor valDescr = this.view.GetCurrentRowItem();
            if (valDescr == null)
            {
                return;
            }

            CodeCoord coord = new CodeCoord(valDescr.FirstOccurrenceLineNumber, valDescr.FirstOccurrenceLinePosition - 1, null);
            this.OnShowInDom(new ItemEventArgs<CodeCoord>(coord));
        }

        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInCode;

        /// <summary>
        /// The null check skips raising the event when no handler is attached.
        /// </summary>
        protected virtual void OnShowInCode(ItemEventArgs<CodeCoord> e)
        {
            if (this.ShowInCode != null)
            {
                this.ShowInCode(this, e);
            }
        }

        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInDom;

        protected virtual void OnShowInDom(ItemEventArgs<CodeCoord> e)
        {
            if (this.ShowInDom != null)
            {
                this.ShowInDom(this, e);
            }
        }
    }
}
