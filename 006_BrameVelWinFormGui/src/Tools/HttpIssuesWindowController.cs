/*
 * Backs a window that collects crawled pages with HTTP issues and lets the user filter, inspect
 * and follow them. Batches arrive through AddIssues, which appends to one shared list, pushes each
 * page to the view and keeps running error and warning totals. BindFilteredList later rebinds the
 * view from that same list according to the error and warning toggle buttons. The selection
 * actions read the view's selected page and either raise one of three events for other parts of
 * the GUI or open a browser.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Tools
{
    /// <summary>
    /// Shows status-code text and icons through StatusCodeGuiHelper and answers the view's
    /// commands.
    /// </summary>
    public class HttpIssuesWindowController : IController
    {
        private IHttpIssuesWindowView view;
        /// <summary>
        /// Holds every page added so far. The filtered views are built from this list.
        /// </summary>
        private List<CrawledPage> list;
        /// <summary>
        /// Running totals across all AddIssues calls. They are never reset here.
        /// </summary>
        private int cntErrors;
        private int cntWarnings;

        /// <summary>
        /// Registers itself on the view and binds an empty list, so the grid has a source before
        /// the first batch arrives.
        /// </summary>
        public HttpIssuesWindowController(IHttpIssuesWindowView view)
        {
            this.view = view;
            view.Controller = this;

            list = new List<CrawledPage>();
            view.SortableBind(list);
        }

        public string GetStatusCodeText(HttpStatusCode statusCode)
        {
            return StatusCodeGuiHelper.GetStatusCodeText(statusCode);
        }

        /// <summary>
        /// Gives the bare numeric code in invariant culture, so NotFound becomes "404".
        /// </summary>
        public string GetStatusCodeTextValue(HttpStatusCode statusCode)
        {
            return ((int)statusCode).ToString(CultureInfo.InvariantCulture);
        }

        public string GetStatusCodeTextFullEx(HttpStatusCode statusCode)
        {
            return StatusCodeGuiHelper.GetStatusCodeTextFullEx(statusCode);
        }

        public Bitmap GetPageStatusCodeBitmap(CrawledPage page)
        {
            return StatusCodeGuiHelper.GetBitmap(page);
        }

        public void AddIssues(List<CrawledPage> pages)
        {
            // The new pages are appended first, so the total shown counts earlier batches as well.
            list.AddRange(pages);

            int cnt = list.Count();

            view.DisplayTotItemsCount(cnt);


            int errors = 0;
            int warnings = 0;

            foreach (CrawledPage page in pages)
            {
                view.AddIssue(page);

                // ImATeapot is counted as an error, and any other issue type is in neither count.
                IssueType errType = page.GetIssueType();
                if (errType == IssueType.Error || 
                    errType == IssueType.ImATeapot)
                {
                    errors++;
                }
                else if (errType == IssueType.Warning)
                {
                    warnings++;
                }
            }

            // A display is refreshed only when this batch changed its total. With 3 errors so far
            // and a batch of 2 errors and no warnings, DisplayCountErrors(5) is called and the
            // warnings display is left alone.
            if (errors != 0)
            {
                cntErrors += errors;
                view.DisplayCountErrors(cntErrors);
            }
            if (warnings != 0)
            {
                cntWarnings += warnings;
                view.DisplayCountWarnings(cntWarnings);
            }
        }

        public void BindFilteredList()
        {
            bool IsSelectedErrors = view.IsButtonSelectedErrors();
            bool IsSelectedWarnings = view.IsButtonSelectedWarnings();

            List<CrawledPage> filteredList;

            // With both toggles on, the stored list itself is bound, so pages of any issue type
            // appear. In the other cases only errors and warnings can pass, and with both toggles
            // off the result is an empty list.
            if (IsSelectedErrors && IsSelectedWarnings)
            {
                filteredList = list;
            }
            else
            {
                filteredList = new List<CrawledPage>();
                
                if (list != null)
                {
                    foreach (CrawledPage page in list)
                    {
                        IssueType errType = page.GetIssueType();
                    
                        if (IsSelectedErrors)
                        {
                            if (errType == IssueType.Error || errType == IssueType.ImATeapot)
                            {
                                filteredList.Add(page);
                                // Skips the warning check for a page already added as an error.
                                continue;
                            }
                        }
                        if (IsSelectedWarnings)
                        {
                            if (errType == IssueType.Warning)
                            {
                                filteredList.Add(page);
                            }
                        }
                    }
                }
            }

            view.SortableBind(filteredList);
        }

        public void DoSelectPage()
        {
            CrawledPage page = view.GetSelectedPage();
            if (page == null)
            {
                return;
            }

            OnPageIssueSelected(new CrawledPageEventArgs(page));
        }

        public void GoToReferrerUrl()
        {
            CrawledPage page = view.GetSelectedPage();
            // Passes the referrer selector and OnGoToUrl to the helper, which decides whether a
            // GoToUrl event is raised for the selected page.
            GridToolsHelper.FireGoToPropertyEvent(page,
                x => x.GetPageReferrerFullUri(),
                OnGoToUrl
                );
        }

        public void GoToLocationUrl()
        {
            CrawledPage page = view.GetSelectedPage();
            GridToolsHelper.FireGoToPropertyEvent(page,
                x => x.GetPageLocationFullUri(),
                OnGoToUrl
                );
        }

        /// <summary>
        /// Quietly does nothing when no page is selected or the page has no referrer URI.
        /// </summary>
        public void BrowseReferrerUrl(IWin32Window owner)
        {
            CrawledPage page = view.GetSelectedPage();
            if (page == null)
            {
                return;
            }

            Uri uri = page.GetPageReferrerFullUri();
            if (uri == null)
            {
                return;
            }

            BrowserLauncher.Start(uri.ToString(), owner);
        }

        public void BrowseLocationUrl(IWin32Window owner)
        {
            CrawledPage page = view.GetSelectedPage();
            if (page == null)
            {
                return;
            }

            Uri uri = page.GetPageLocationFullUri();
            if (uri == null)
            {
                return;
            }

            BrowserLauncher.Start(uri.ToString(), owner);
        }

        public void DoFindReferrerLink()
        {
            CrawledPage page = view.GetSelectedPage();
            if (page == null)
            {
                return;
            }

            OnFindReferrerLink(new ItemEventArgs<CrawledPage>(page));
        }

        #region Events - PageIssueSelected

        /// <summary>
        /// Raised by DoSelectPage only when a page is selected. Each raiser does nothing if there
        /// are no subscribers.
        /// </summary>
        public event EventHandler<CrawledPageEventArgs> PageIssueSelected;

        protected void OnPageIssueSelected(CrawledPageEventArgs e)
        {
            if (PageIssueSelected != null)
            {
                PageIssueSelected(this, e);
            }
        }

        #endregion Events - PageIssueSelected

        #region Events - GoToUrl

        public event EventHandler<ItemEventArgs<Uri>> GoToUrl;

        protected virtual void OnGoToUrl(ItemEventArgs<Uri> e)
        {
            if (GoToUrl != null)
            {
                GoToUrl(this, e);
            }
        }

        #endregion Events - GoToUrl

        #region Events - FindReferrerLink

        public event EventHandler<ItemEventArgs<CrawledPage>> FindReferrerLink;

        protected virtual void OnFindReferrerLink(ItemEventArgs<CrawledPage> e)
        {
            if (FindReferrerLink != null)
            {
                FindReferrerLink(this, e);
            }
        }

        #endregion Events - FindReferrerLink

        public IView View
        {
            get { return view; }
        }
    }
}
