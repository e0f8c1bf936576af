/*
 * Drives a window that lists crawled pages with HTTP issues. Pages arrive in batches through
 * AddIssues and are appended to one list that the view is bound to, while running error and
 * warning totals are kept and displayed. BindFilteredList rebinds the view to a subset chosen by
 * the view's error and warning toggles. Menu actions read the view's selected page, then copy or
 * open its URLs, raise events for other parts of the GUI, or invoke application commands for
 * in-link searches. CloseForm can drop the view reference, after which AddIssues does nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrameVel.BL.Links;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Links;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Helpers.HelperForms;
using BrameVel.WinFormGui.Interfaces;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.BL.Filters;
using BrameVel.Spider.Events;
using Url = System.Uri;
using BrameVel.Spider;

namespace BrameVel.WinFormGui.Tools
{
    public class HttpIssuesWindowController  : Forms.IController, GuiInterfaces.ICloseController
    {
        /// <summary>
        /// The actions ChoseMenuItemsForPage can offer, one for each action method below.
        /// </summary>
        public enum ContextMenuItem {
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

        #region Fields
        private IHttpIssuesWindowView view;
        /// <summary>
        /// Every page ever passed to AddIssues, in arrival order; nothing here removes pages from
        /// it.
        /// </summary>
        private List<CrawledPage> list;
        /// <summary>
        /// Running totals across all AddIssues calls; ImATeapot pages count as errors.
        /// </summary>
        int cntErrors;
        int cntWarnings;
        #endregion

        #region Constructor

        /// <summary>
        /// Binds the same list instance that AddIssues later appends to, so the view starts empty
        /// and shows that list until BindFilteredList rebinds it.
        /// </summary>
        public HttpIssuesWindowController(IHttpIssuesWindowView view) {
            this.view = view;
            this.view.Controller = this;
            list = new List<CrawledPage>();
            view.SortableBind(list);
            
        }

        #endregion

        #region Methods

        public string GetStatusCodeText(System.Net.HttpStatusCode statusCode) {
            return StatusCodeGuiHelper.GetStatusCodeText(statusCode);
        }

        public string GetStatusCodeTextFullEx (System.Net.HttpStatusCode statusCode) {
            return StatusCodeGuiHelper.GetStatusCodeTextFullEx(statusCode);
        }

        public Bitmap GetPageStatusCodeBitmap(CrawledPage page) {
            return StatusCodeGuiHelper.GetBitmap(page);
        }

        /// <summary>
        /// Each page is added to the view one by one as well as to the list. A counter is
        /// redisplayed only when the batch adds to it: with 3 errors so far and a batch of 2 errors
        /// and no warnings, 5 errors are shown and the warnings display is left as it was.
        /// </summary>
        public void AddIssues(List<CrawledPage> pages) {
            if (view == null) return;
            list.AddRange(pages);
            int totItemsCount = list.Count();
            view.DisplayTotItemsCount(totItemsCount);
            int errorsCount = 0;
            int warningsCount = 0;

            foreach (var page in pages) {
                view.AddIssue(page);
                IssueType t = StatusCodeGuiHelper.GetIssueType(page);
                if (t == IssueType.Error || t == IssueType.ImATeapot) {
                    errorsCount++;
                } else if (t == IssueType.Warning) {
                    warningsCount++;
                }
            }
            if (errorsCount != 0) {
                cntErrors += errorsCount;
                view.DisplayCountErrors(cntErrors);
            }
            if (warningsCount != 0) {
                cntWarnings += warningsCount;
                view.DisplayCountWarnings(cntWarnings);
            }
            
        }

        /// <summary>
        /// With both toggles on, the full list itself is bound; otherwise a new list is built,
        /// which is empty when neither toggle is on. Pages whose issue type is neither error,
        /// teapot nor warning appear only in the unfiltered case.
        /// </summary>
        public void BindFilteredList() {
            bool selectedErrors = view.IsButtonSelectedErrors();
            bool selectedWarnings = view.IsButtonSelectedWarnings();
            List<CrawledPage> filtered;
            if (selectedErrors && selectedWarnings) {
                filtered = list;
            } else {
                filtered = new List<CrawledPage>();
                if (list != null) {
                    IssueType t;
                    foreach (var page in list) {
                        t = StatusCodeGuiHelper.GetIssueType(page);
                        if (selectedErrors) {
                            if (t == IssueType.Error || t == IssueType.ImATeapot) {
                                filtered.Add(page);
                                // A page already added as an error skips the warning test.
                                continue;
                            }
                        }
                        if (selectedWarnings) {
                            if (t == IssueType.Warning) {
                                filtered.Add(page);
                            }
                        }
                    }
                }
            }
            view.SortableBind(filtered);
        }

        public void DoSelectPage() {
            CrawledPage page = view.GetSelectedPage();
            if (page == null) return;
            // Other windows learn of the selection only through this event; nothing is raised
            // without a selection.
            this.OnPageIssueSelected(new CrawledPageEventArgs(page));
        }

        public void CopyURL() {
            CrawledPage page = view.GetSelectedPage();
            if (page == null) return;
            Url url = page.GetPageFullUri();
            view.CopyToClipboard(url.ToString());
        }

        
        /// <summary>
        /// The handle is passed to BrowserLauncher unchanged.
        /// </summary>
        public void BrowseURL(IntPtr handle) {
            CrawledPage page = view.GetSelectedPage();
            if (page == null) return;
            Url url = page.GetPageFullUri();
            BrowserLauncher.Start(url.ToString(), handle);
        }

        /// <summary>
        /// The selected page, which may be null, and a selector for its referrer Uri go to
        /// GridToolsHelper, which is given OnGoToUrl to raise GoToUrl.
        /// </summary>
        public void GoToReferrerUrl() {
            CrawledPage page = view.GetSelectedPage();
            GridToolsHelper.FireGoToPropertyEvent<CrawledPage>(page, (x) => { return x.GetPageReferrerFullUri(); }, OnGoToUrl);
        }

        public void GoToLocationUrl() {
            CrawledPage page = view.GetSelectedPage();
            GridToolsHelper.FireGoToPropertyEvent<CrawledPage>(page, (x) => { return x.GetPageLocationFullUri(); }, OnGoToUrl);
        }

        /// <summary>
        /// Unlike GoToReferrerUrl, this returns quietly when the page has no referrer Uri.
        /// </summary>
        public void BrowseReferrerUrl(IntPtr handle) {
            CrawledPage page = view.GetSelectedPage();
            if (page == null) return;
            Url url = page.GetPageReferrerFullUri();
            if (url == null) return;
            BrowserLauncher.Start(url.ToString(), handle);
        }

        public void BrowseLocationUrl(IntPtr handle) {
            CrawledPage page = view.GetSelectedPage();
            if (page == null) return;
            Url url = page.GetPageLocationFullUri();
            if (url == null) return;
            BrowserLauncher.Start(url.ToString(), handle);
        }

        /// <summary>
        /// Needs a session with in-links enabled. The filter is built from the page's Url string,
        /// not its full Uri, and the filtered-results command is opened in LoadProject mode.
        /// </summary>
        public void DoFindPagesLinkingToURL() {
            CrawledPage _page = view.GetSelectedPage();
            if (_page == null) return;
            if (_page.Session == null) return;
            if (LinkDescriptor.InLinksCanBeEnabled(_page.Session) == false) return;
            string url = _page.Url;
            CustomFilter filter = LinksToUrl.GetFilterForInLinks(url);
            TheApp.Instance.Commands.Invoke(CommandType.FilteredResults, _page.Session, null, StartProjectFormController.StartMode.LoadProject, null, null, null, -1, filter);
        }

        /// <summary>
        /// Searches links whose target matches the page's full Uri as a pattern; the session is
        /// passed to the LinksInspection command as its data.
        /// </summary>
        public void DoFindAllLinksToURL() {
            CrawledPage _page = view.GetSelectedPage();
            if (_page == null) return;
            if (_page.Session == null) return;
            if (LinkDescriptor.InLinksCanBeEnabled(_page.Session) == false) return;
            Url url = _page.GetPageFullUri();
            LinkFinderParams p = new LinkFinderParams() {
                UrlToMatch = url,
                MatchType = EnumMatchType.MatchesWithPattern
            };
            CommandEventArgs args = new CommandEventArgs(CommandType.LinksInspection, data: _page.Session) {
                LinkFinderOptions = p
            };
            TheApp.Instance.Commands.Invoke(args);
        }

        /// <summary>
        /// The search itself is left to FindReferrerLink subscribers.
        /// </summary>
        public void DoFindReferrerLink() {
            CrawledPage _page = view.GetSelectedPage();
            if (_page == null) return;
            this.OnFindReferrerLink(new ItemEventArgs<CrawledPage>(_page));
        }

        #endregion

        #region Events

        public event EventHandler<CrawledPageEventArgs> PageIssueSelected;
        protected void OnPageIssueSelected(CrawledPageEventArgs e) {
            // Copying the delegate first means an unsubscribe after the null check cannot leave a
            // null to call.
            EventHandler<CrawledPageEventArgs> handler = PageIssueSelected;
            if (handler != null) handler(this, e);
        }

        public event EventHandler<ItemEventArgs<Url>> GoToUrl;
        protected virtual void OnGoToUrl(ItemEventArgs<Url> e) {
            EventHandler<ItemEventArgs<Url>> handler = GoToUrl;
            if (handler != null) handler(this, e);
        }

        public event EventHandler<ItemEventArgs<CrawledPage>> FindReferrerLink;
        protected virtual void OnFindReferrerLink(ItemEventArgs<CrawledPage> e) {
            EventHandler<ItemEventArgs<CrawledPage>> handler = FindReferrerLink;
            if (handler != null) handler(this, e);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Copy and Browse are always offered. Referrer and location items need a non-empty
        /// ReferrerPath or Location; in-link searches need in-links enabled for the session and a
        /// page type of HtmlPage or Other. For example, an HTML page with a referrer, no location
        /// and in-links disabled gets CopyUrl, BrowseUrl, GoToReferrer, BrowseReferrer,
        /// FindReferrerLink, in that order. The page is used without a null check.
        /// </summary>
        public List<ContextMenuItem> ChoseMenuItemsForPage(CrawledPage page) {
            List<ContextMenuItem> menuItems = new List<ContextMenuItem>();

            menuItems.Add(ContextMenuItem.CopyUrl);
            menuItems.Add(ContextMenuItem.BrowseUrl);


            if (string.IsNullOrEmpty(page.ReferrerPath) == false) {
                menuItems.Add(ContextMenuItem.GoToReferrer);
            }

            if (string.IsNullOrEmpty(page.Location) == false) {
                menuItems.Add(ContextMenuItem.GoToLocation);
            }

            if (string.IsNullOrEmpty(page.ReferrerPath) == false) {
                menuItems.Add(ContextMenuItem.BrowseReferrer);
            }

            if (string.IsNullOrEmpty(page.Location) == false) {
                menuItems.Add(ContextMenuItem.BrowseLocation);
            }

            

            if (LinkDescriptor.InLinksCanBeEnabled(page.Session)) {
                if (page.PageType == EnumPageType.HtmlPage || page.PageType == EnumPageType.Other) {
                    menuItems.Add(ContextMenuItem.FindPagesLinkingToURL);
                    menuItems.Add(ContextMenuItem.FindAllLinksToURL);
                }
            }

            if (string.IsNullOrEmpty(page.ReferrerPath) == false) {
                if (page.PageType == EnumPageType.HtmlPage || page.PageType == EnumPageType.Other) {
                    menuItems.Add(ContextMenuItem.FindReferrerLink);
                }
            }

            return menuItems;
        }
        #endregion

        #region ICloseController Members

        /// <summary>
        /// Returns at once unless TheApp.Instance.Eto is true; otherwise the form is closed and
        /// disposed before the reference is cleared.
        /// </summary>
        public void CloseForm() {
            if (TheApp.Instance.Eto == false) return;
            view.CloseForm();
            view.DisposeForm();
            view = null;
        }

        /// <summary>
        /// Part of ICloseController; closing the form triggers no work here.
        /// </summary>
        public void OnFormClosed() {

        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns null once CloseForm has cleared the view.
        /// </summary>
        public Forms.IView View {
            get { return view; }
        }

        #endregion
    }

}
