/*
 * Collects crawled pages that have HTTP issues, keeps running error and warning totals, and drives
 * an IHttpIssuesWindowView that displays them. Pages arrive in batches through AddIssues, which
 * appends them to the shared list, pushes each row to the view and updates the counters.
 * BindFilteredList later rebinds the view from that same list, based on the errors and warnings
 * toggle buttons. Every row action starts from the view's selected page and then either acts
 * directly (clipboard, browser) or raises an event or application command. Once CloseForm has
 * cleared the view, AddIssues ignores further batches.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using BrameVel.BL.Filters;
using BrameVel.BL.Links;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using BrameVel.Spider.Links;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Tools
{
    public class HttpIssuesWindowController : Forms.IController, GuiInterfaces.ICloseController
    {
        /// <summary>
        /// Every page received since construction, in arrival order; nothing here removes entries,
        /// so the total count and every filter always cover the whole history.
        /// </summary>
        private List<CrawledPage> list;
        /// <summary>
        /// Running totals that only grow, added to batch by batch in AddIssues, so they stay in
        /// step with list.
        /// </summary>
        private int cntErrors;
        private int cntWarnings; 

        /// <summary>
        /// Raised by DoSelectPage with the selected page and a null second argument.
        /// </summary>
        public event EventHandler<CrawledPageEventArgs> PageIssueSelected;
        protected void OnPageIssueSelected(CrawledPageEventArgs e)
        {
            var handler = PageIssueSelected;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler<Spider.ItemEventArgs<Uri>> GoToUrl;

        protected virtual void OnGoToUrl(Spider.ItemEventArgs<Uri> e)
        {
            var handler = GoToUrl;
            if (handler != null)
            {
                handler(this, e);
            }
        }


        /// <summary>
        /// Raised by DoFindReferrerLink; the lookup itself is left to subscribers, which receive
        /// the selected page.
        /// </summary>
        public event EventHandler<Spider.ItemEventArgs<CrawledPage>> FindReferrerLink;

        protected virtual void OnFindReferrerLink(Spider.ItemEventArgs<CrawledPage> e)
        {
            var handler = FindReferrerLink;
            if (handler != null)
            {
                handler(this, e);
            }
        }


        /// <summary>
        /// Builds the menu in a fixed order and skips entries whose data is empty. For example, an
        /// HtmlPage with a Location but no ReferrerPath, in a session where in-links are enabled,
        /// gets CopyUrl, BrowseUrl, GoToLocation, BrowseLocation, FindPagesLinkingToURL and
        /// FindAllLinksToURL.
        /// </summary>
        public List<ContextMenuItem> ChoseMenuItemsForPage(CrawledPage page) 
        {
            List<ContextMenuItem> mnu = new List<ContextMenuItem>();

            mnu.Add(ContextMenuItem.CopyUrl);
            mnu.Add(ContextMenuItem.BrowseUrl);
            if(!string.IsNullOrEmpty(page.ReferrerPath))
                mnu.Add(ContextMenuItem.GoToReferrer);
            if (!string.IsNullOrEmpty(page.Location))
                mnu.Add(ContextMenuItem.GoToLocation);
            if (!string.IsNullOrEmpty(page.ReferrerPath))
                mnu.Add(ContextMenuItem.BrowseReferrer);
            if (!string.IsNullOrEmpty(page.Location))
                mnu.Add(ContextMenuItem.BrowseLocation);
            // The in-link entries need both session support and a page type of HtmlPage or
            // ImageFileSource; DoFindPagesLinkingToURL and DoFindAllLinksToURL repeat the session
            // check themselves.
            if (LinkDescriptor.InLinksCanBeEnabled(page.Session) && (page.PageType == EnumPageType.HtmlPage || page.PageType == EnumPageType.ImageFileSource))
            {
                mnu.Add(ContextMenuItem.FindPagesLinkingToURL);
                mnu.Add(ContextMenuItem.FindAllLinksToURL);
            }
            if (!string.IsNullOrEmpty(page.ReferrerPath) && (page.PageType == EnumPageType.HtmlPage || page.PageType == EnumPageType.ImageFileSource))
                mnu.Add(ContextMenuItem.FindReferrerLink);


            return mnu;
        }


        /// <summary>
        /// Member order matches the order in which ChoseMenuItemsForPage adds the items.
        /// </summary>
        public enum ContextMenuItem
        {
            CopyUrl,
            BrowseUrl,
            GoToReferrer,
            GoToLocation,
            BrowseReferrer,
            BrowseLocation,

            FindPagesLinkingToURL,
            FindAllLinksToURL,
            FindReferrerLink
            
        }


        /// <summary>
        /// Wires the view back to this controller and binds it to the still-empty list, so the grid
        /// starts on the same list instance that AddIssues later appends to.
        /// </summary>
        public HttpIssuesWindowController(IHttpIssuesWindowView view)
        {
            this.view = view;
            ((Forms.IView)this.view).Controller = this;

            list = new List<CrawledPage>();
            view.SortableBind(this.list);
        }

        public string GetStatusCodeText(HttpStatusCode statusCode)
        {
            return StatusCodeGuiHelper.GetStatusCodeText(statusCode);
        }

        public string GetStatusCodeTextFullEx(HttpStatusCode statusCode)
        {
            return StatusCodeGuiHelper.GetStatusCodeTextFullEx(statusCode);
        }

        public Bitmap GetPageStatusCodeBitmap(CrawledPage page)
        {
            return StatusCodeGuiHelper.GetBitmap(page);
        }

        /// <summary>
        /// Appends the batch, updates the total from the whole list, then classifies only the new
        /// pages. An issue type that is neither error, teapot nor warning is shown and counted in
        /// the total, but adds to neither counter.
        /// </summary>
        public void AddIssues(List<CrawledPage> pages)
        {
            if (view == null)
                return;

            list.AddRange(pages);

            int cnt = list.Count();
            view.DisplayTotItemsCount(cnt);

            int errors = 0;
            int warnings = 0;
            
            foreach (var page in pages)
            {
                view.AddIssue(page);
                var issueType = StatusCodeGuiHelper.GetIssueType(page);
                // ImATeapot pages count as errors here and in BindFilteredList, so both places
                // must change together.
                if (issueType == IssueType.Error || issueType == IssueType.ImATeapot)
                    errors++;
                else if (issueType == IssueType.Warning)
                    warnings++;
            }

            // The view's counters are refreshed only when the batch changed them; a batch of zero
            // errors leaves the error display as it was.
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

        /// <summary>
        /// Rebuilds the bound list from the toggle states: errors only, warnings only, both, or
        /// neither, which binds an empty list.
        /// </summary>
        public void BindFilteredList()
        {
            bool selectedErrs = view.IsButtonSelectedErrors();
            bool selectedWarnings = view.IsButtonSelectedWarnings();
            List<CrawledPage> filteredList;
            // With both toggles on, the view is bound to list itself rather than to a copy.
            if (selectedErrs && selectedWarnings)
                filteredList = list;
            else
            {
                filteredList = new List<CrawledPage>();
                if (list != null)
                {
                    foreach (var page in list)
                    {
                        var issueType = StatusCodeGuiHelper.GetIssueType(page);
                        if (selectedErrs && (issueType == IssueType.Error || issueType == IssueType.ImATeapot))
                            filteredList.Add(page);
                        else if (selectedWarnings && issueType == IssueType.Warning)
                            filteredList.Add(page);
                    }
                }
            }

            view.SortableBind(filteredList);
        }

        public void DoSelectPage()
        {
            var page = view.GetSelectedPage();
            if (page == null)
                return;

            OnPageIssueSelected(new CrawledPageEventArgs(page, null));
        }

        public void CopyURL()
        {
            var page = view.GetSelectedPage();
            if (page == null)
                return;

            Uri url = page.GetPageFullUri();

            view.CopyToClipboard(url.ToString());
        }

        public void BrowseURL(IntPtr handle)
        {
            var page = view.GetSelectedPage();
            if (page == null)
                return;

            Uri url = page.GetPageFullUri();

            BrowserLauncher.Start(url.ToString(), handle);

        }

        public void GoToReferrerUrl()
        {
            var page = view.GetSelectedPage();
            // The selector and OnGoToUrl are handed to GridToolsHelper; unlike BrowseReferrerUrl,
            // this method does no null check of its own.
            GridToolsHelper.FireGoToPropertyEvent(page, x => x.GetPageReferrerFullUri(), OnGoToUrl);
        }

        public void GoToLocationUrl()
        {
            var page = view.GetSelectedPage();
            GridToolsHelper.FireGoToPropertyEvent(page, x => x.GetPageLocationFullUri(), OnGoToUrl);
        }


        public void BrowseReferrerUrl(IntPtr handle)
        {
            var page = view.GetSelectedPage();
            if (page == null)
                return;

            Uri url = page.GetPageReferrerFullUri();
            // A page without a referrer can yield a null Uri, so the browser is not started in
            // that case.
            if (url == null)
                return;

            BrowserLauncher.Start(url.ToString(), handle);
        }

        public void BrowseLocationUrl(IntPtr handle)
        {
            var page = view.GetSelectedPage();
            if (page == null)
                return;

            Uri url = page.GetPageLocationFullUri();
            if (url == null)
                return;

            BrowserLauncher.Start(url.ToString(), handle);
        }


        public void DoFindPagesLinkingToURL()
        {
            CrawledPage page = view.GetSelectedPage();
            if (page == null)
                return;
            CrawlingSession session = page.Session;
            if (session == null)
                return;

            if (!LinkDescriptor.InLinksCanBeEnabled(session))
                return;

            // The in-links filter is built from the stored Url string, while DoFindAllLinksToURL
            // matches the full absolute Uri.
            string pageUrl = page.Url;

            CustomFilter filter = LinksToUrl.GetFilterForInLinks(pageUrl);

            TheApp.Instance.Commands.Invoke(CommandType.ShowPagesOnUrl, session, null, StartProjectFormController.StartMode.LoadProject, null, null, null, -1, filter);
        }

        public void DoFindAllLinksToURL() 
        {
            var page = view.GetSelectedPage();
            if (page == null)
                return;
            var session = page.Session;
            if (session == null)
                return;

            if (!LinkDescriptor.InLinksCanBeEnabled(session))
                return;

            Uri pageUrl = page.GetPageFullUri();

            // Exact matching means only links resolving to this exact URL are listed.
            var options = new LinkFinderParams() { UrlToMatch = pageUrl, MatchType = EnumMatchType.ExactMatch };
            CommandEventArgs args = new CommandEventArgs(CommandType.LinksInspection, session, null, StartProjectFormController.StartMode.LoadProject) { LinkFinderOptions = options };
            TheApp.Instance.Commands.Invoke(args);
        }



        public void DoFindReferrerLink()
        {
            var page = view.GetSelectedPage();
            if (page == null)
                return;

            OnFindReferrerLink(new BrameVel.Spider.ItemEventArgs<CrawledPage>(page));
        }




        private IHttpIssuesWindowView view;
        public Forms.IView View
        {
            get { return (Forms.IView)this.view; }
        }

        #region Help events
        internal void RaiseVSSHelpEvent_BtnErrors()
        {
            TheApp.Instance.RaiseVSSHelpEvent("ErrorsAndCo_tsBtnErrors");
        }

        internal void RaiseVSSHelpEvent_BtnWarnings()
        {
            TheApp.Instance.RaiseVSSHelpEvent("ErrorsAndCo_tsBtnWarnings");
        }

        internal void RaiseVSSHelpEvent_IssuesFound()
        {
            TheApp.Instance.RaiseVSSHelpEvent("ErrorsAndCo_IssuesFound");
        }
        #endregion

        public void CloseForm()
        {
            // Only in Eto mode is the view closed, disposed and dropped; otherwise this call does
            // nothing and the view stays attached.
            if (TheApp.Instance.Eto)
            {
                ((GuiInterfaces.ICloseView)view).CloseForm();
                ((GuiInterfaces.ICloseView)view).DisposeForm();
                // With view null, AddIssues returns at once for any later batch.
                view = null;
            }
        }

        public void OnFormClosed()
        {
        }
    }
}
