using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrameVel.BL.Links;
using BrameVel.Spider.Links;
using BrameVel.BL.Filters;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.DB;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Helpers;
using BrameVel.Spider;
using BrameVel.Spider.RobotsTxt;
using BrameVel.BL.RobotsTxtStuff;
using BrameVel.BL.CrawlingSessions;
using BrameVel.WinFormGui.FrameworkForms;

namespace BrameVel.WinFormGui.Tools
{
    /// <summary>
    /// The controller in the case of the PageLinks window
    /// </summary>
    public class PageLinksWindowController : IController
    {
        /// <summary>
        /// The wired view
        /// </summary>
        IPageLinksWindow view;

        /// <summary>
        /// Used while triggering side effects
        /// </summary>
        PageHolder pageHolder;

        /// <summary>
        /// The source of binding
        /// </summary>
        List<LinkDescriptor> list;

        /// <summary>
        /// While setting a content, it ensures that it is to be parsed once, and not again if not needed
        /// </summary>
        bool needsToBeLoaded = false;

        /// <summary>
        /// Contains a list of hosts together with their bots, in a format which allows easy querying
        /// </summary>
        public Dictionary<string, IRobotsTxt> BotsDic { get; set; }

        /// <summary>
        /// Per-URL cache of robots.txt checks, keyed by absolute URL with ordinal
        /// comparison. It is cleared on every content load, so results never outlive the page they
        /// were computed for.
        /// </summary>
        Dictionary<string, RobotsTxtBlockResult> botResDic = new Dictionary<string, RobotsTxtBlockResult>(StringComparer.Ordinal);

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="view"></param>
        public PageLinksWindowController(IPageLinksWindow view)
        {
            // The view is told its controller here, so the view can call back into this instance
            // from then on.
            this.view = view;
            view.Controller = this;
        }

        /// <summary>
        /// Fills in the tool content, but does the actual filling in only if the tool is visible.
        /// 
        /// Used in order not to get performance loss in the case of PageLinks, for example
        /// 
        /// </summary>
        /// <param name="pageHolder"></param>
        public void SetContent(PageHolder pageHolder)
        {
            // Exit if the pageHolder is already loaded
            if ((pageHolder == null && this.pageHolder == null) ||
                (pageHolder != null && this.pageHolder != null && pageHolder.Page == this.pageHolder.Page))
            {
                // Same page (by reference) or still no page: nothing to redo, and the pending load
                // flag keeps whatever state it had.
                return;
            }

            // Stored before the disposed check, so a later LoadContent still sees the newest page
            // even if this call stops early.
            this.pageHolder = pageHolder; // Keeps track of as needed when triggering side effects

            // Discontinue the process if the grid has been disposed
            if (view.IsSomethingDisposed())
            {
                return;
            }

            // Mark the content as needing to be loaded
            needsToBeLoaded = true;

            // Load content if view is visible
            if (view.IsToolVisible())
            {
                // When hidden, the load waits until LoadContent is called again with
                // needsToBeLoaded still true.
                LoadContent();
            }
        }

        /// <summary>
        /// Fills in the content of the tool
        /// </summary>
        public void LoadContent()
        {
            // If no need to load the content, exit method
            if (needsToBeLoaded == false)
            {
                // Repeated calls, such as on each show of the tool, cost nothing until SetContent
                // marks new content.
                return;
            }

            CrawledPage page = pageHolder != null ? pageHolder.Page : null;
            // With no page, an empty list is bound so the grid and the counters show zero rather
            // than stale links.
            List<LinkDescriptor> allLinks = pageHolder != null ? pageHolder.PageLinksOtherMedia : new List<LinkDescriptor>();

            // Must run before SetResults, because binding can query block results that would
            // otherwise come from the previous page.
            botResDic.Clear(); // Reset cached memory

            string pageUrl = page != null ? page.Url : null;

            view.DisplayPageURL(pageUrl);

            SetResults(allLinks);

            // Set value of control indicating whether the content is visible
            needsToBeLoaded = false;
        }

        /// <summary>
        /// Called when the list of results becomes available
        /// </summary>
        /// <param name="resultList"></param>
        private void SetResults(List<LinkDescriptor> resultList)
        {
            int totalLinksCount = resultList != null ? resultList.Count : 0;

            int countInternals = 0, countExternals = 0;
            if (resultList != null && resultList.Count != 0)
            {
                countInternals = resultList.Count(x => x.Internal);
                // Every link is either internal or external, so externals are the remainder; with
                // 10 links and 3 internal, 7 are external.
                countExternals = resultList.Count - countInternals;
            }

            // Set the list for being bound to the grid
            list = resultList;
            BindFilteredList();

            // Display list count stats
            view.DisplayTotItemsCount(totalLinksCount);
            view.DisplayCountInternals(countInternals);
            view.DisplayCountExternals(countExternals);
        }

        /// <summary>
        /// Returns the cached robots.txt helper object, if any 
        /// </summary>
        /// <param name="authority"></param>
        /// <returns>
        /// Object of type IRobotsTxt
        /// </returns>
        private IRobotsTxt GetCachedRobotsTxt(string authority)
        {
            IRobotsTxt robotsTxt;
            this.BotsDic.TryGetValue(authority, out robotsTxt);

            return robotsTxt;
        }

        /// <summary>
        /// Binds the list according to filter rules and search phrase, if any 
        /// </summary>
        public void BindFilteredList()
        {
            bool internals = view.IsButtonSelectedInternal();
            bool externals = view.IsButtonSelectedExternal();

            List<LinkDescriptor> result;
            // With both buttons on, the list passes through unfiltered; with neither on, the
            // result is an empty list.
            if (!(internals && externals))
            {
                result = new List<LinkDescriptor>();
                if (list != null)
                {
                    foreach (LinkDescriptor item in list)
                    {
                        bool isInternal = item.Internal;
                        if (internals && isInternal)
                        {
                            result.Add(item);
                        }
                        else if (externals && !isInternal)
                        {
                            result.Add(item);
                        }
                    }
                }
            }
            else
            {
                // No filtering needed, so simply take the reference
                result = list;                
            }

            // A null list can reach the view here when both filters are on and no results were
            // set.
            view.SortableBind(result);
        }

        /// <summary>
        /// Goto selected Url
        /// </summary>
        public void DoGoToUrl()
        {
            LinkDescriptor currItem = view.GetCurrentRowItem();

            GridToolsHelper.FireGoToPropertyEvent(
                currItem,
                x => x.Url,
                OnGoToUrl);
        }

        /// <summary>
        /// Calls the object browser for browsing the selected url
        /// </summary>
        /// <param name="owner"></param>
        public void BrowseUrl(IWin32Window owner)
        {
            // Returns without effect when no page is shown, even if a row is selected.
            if (pageHolder == null || pageHolder.Page == null) return;

            LinkDescriptor currItem = view.GetCurrentRowItem();
            if (currItem == null) return;

            Uri uri = currItem.Url;

            BrowserLauncher.Start(uri.ToString(), owner);
        }

        /// <summary>
        /// Issues a request for scrolling the code tab so that the selected link is visible
        /// </summary>
        public void DoShowInCode()
        {
            if (pageHolder == null || pageHolder.Page == null) return;

            LinkDescriptor currItem = view.GetCurrentRowItem();

            if (currItem == null) return;

            CodeCoord codeCoord = CodeCoord.GetCodeCoord(currItem);

            OnShowInCode(new ItemEventArgs<CodeCoord>(codeCoord));
        }

        /// <summary>
        /// Issues a request for scrolling the DOM so that the selected link is visible
        /// </summary>
        public void DoShowInDom()
        {
            if (pageHolder == null || pageHolder.Page == null) return;

            LinkDescriptor currItem = view.GetCurrentRowItem();

            if (currItem == null) return;

            CodeCoord codeCoord = CodeCoord.GetCodeCoord(currItem);

            OnShowInDom(new ItemEventArgs<CodeCoord>(codeCoord));
        }

        /// <summary>
        /// Opens the robots.txt of the link's host, then raises ShowInRobotsTxt for the matching
        /// directive only if one was found.
        /// </summary>
        public void DoShowBlockingRobotsTxt()
        {
            LinkDescriptor currItem = view.GetCurrentRowItem();
            if (currItem == null) return;

            GridToolsHelper.FireGoToPropertyEvent(currItem, // Execute command to go to the URL of robots.txt
                x => GetBlockingRobotsTxtUri(x),
                OnGoToUrl);

            bool allowed;
            PathDirectiveItem item = GetBlockingPathDirectiveItem(BotsDic, currItem, out allowed);
            if (item != null)
            {
                this.OnShowInRobotsTxt(new ItemEventArgs<PathDirectiveItem>(item));
            }
        }

        /// <summary>
        /// Cached wrapper: a URL is checked against robots.txt once per loaded page, then served
        /// from botResDic.
        /// </summary>
        private RobotsTxtBlockResult GetBlockingPathDirectiveItem(Dictionary<string, IRobotsTxt> dictionary, LinkDescriptor link)
        {
            string key = link.AbsoluteUrl;
            if (key == null) // Cannot complete an attempt if given url was incomplete
            {
                // Null is returned rather than a result, so callers must treat a null result as
                // unknown, not as allowed.
                return null;
            }

            RobotsTxtBlockResult robotsTxtBlockResult;
            if (!botResDic.TryGetValue(key, out robotsTxtBlockResult))
            {
                bool allowed;
                PathDirectiveItem item = GetBlockingPathDirectiveItem(BotsDic, link, out allowed);
                robotsTxtBlockResult = new RobotsTxtBlockResult()
                {
                    AbsoluteUrl = link.AbsoluteUrl,
                    Allowed = allowed,
                    BlockingDirective = item                    
                };

                // Allowed results are cached too, so repeated rows for the same URL skip the
                // robots.txt lookup.
                botResDic[key] = robotsTxtBlockResult;
            }

            return robotsTxtBlockResult;
        }

        private PathDirectiveItem GetBlockingPathDirectiveItem(Dictionary<string, IRobotsTxt> dictionary, LinkDescriptor link, out bool allowed)
        {
            // Defaults to allowed, so external links and hosts without cached robots.txt are never
            // reported as blocked.
            allowed = true;
            if (!link.Internal)
            {
                return null;
            }
                       
            string authority = link.Url.GetLeftPart(UriPartial.Authority);
            IRobotsTxt robotsTxt = GetCachedRobotsTxt(authority);
            if (robotsTxt == null)
            {
                return null;
            }

            PathDirectiveItem pathDirectiveItem = null;
            allowed = robotsTxt.IsUrlAllowed(link.Url, out pathDirectiveItem, null);

            return pathDirectiveItem;
        }

        private Uri GetBlockingRobotsTxtUri(LinkDescriptor linkDescriptor)
        {
            return new Uri(linkDescriptor.Url.GetLeftPart(UriPartial.Authority) + "/robots.txt");
        }

        /// <summary>
        /// Called by the PageLinksWindow, so as to find out before finalizing
        /// the process of setting the context menu, whether to add the "show blocking robots.txt" sub menu
        /// </summary>
        /// <param name="link">
        /// </param>
        /// <returns>
        /// True if so
        /// </returns>
        public bool ShouldAddShowBlockingRobotsTxtMenuItem(LinkDescriptor link)
        {
            bool allowed;
            PathDirectiveItem item = GetBlockingPathDirectiveItem(BotsDic, link, out allowed);
                        
            // Both are required: a directive may match and allow the URL, and a block with no
            // directive gives nothing to show.
            return !allowed && item != null;
        }

        /// <summary>
        /// Gets a RobotsTxtBlockResult instance specifying whether the given url is blocked by robots.txt
        /// </summary>
        /// <param name="link">
        /// The LinkDescriptor representing the url being checked
        /// </param>
        /// <returns>
        /// RobotsTxtBlockResult instance specifying whether the URL is blocked by a directive in a robot.txt, and if so by which one
        /// </returns>
        public RobotsTxtBlockResult GetBlockingPathDirectiveItem(LinkDescriptor link)
        {
            return this.GetBlockingPathDirectiveItem(this.BotsDic, link);
        }

        /// <summary>
        /// Generates a request for finding pages linking to the current URL
        /// </summary>
        public void FindPagesLinkingToURL(IWin32Window owner)
        {
            if (pageHolder == null || pageHolder.Page == null)
            {
                return;
            }

            CrawlingSession session = pageHolder.Page.Session;
            if (session == null)
            {
                return;
            }

            // Check that the session is not running
            if (!LinkDescriptor.InLinksCanBeEnabled(session))
            {
                // In-link inspection is refused while the crawling session is still running.
                string message = Resources.Strings.MessageBodyCannotInspectInlinkOfRunningSession;
                TheApp.Instance.ShowMessageBox(() =>
                    MessageBox.Show(owner,
                                    message,
                                    Resources.Strings.MessageTitleWarning,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning));
                return;
            }

            // Get URL of selected page
            string currUrl = pageHolder.Page.Url;

            // Opens the pages report on the same session, filtered to pages that link to the
            // current URL.
            CustomFilter customFilter = LinksToUrl.GetFilterForInLinks(currUrl);            
            TheApp.Instance.Commands.Invoke(CommandType.PagesReport, session, null, StartProjectForm.StartMode.LoadProject, null, null, null, -1, customFilter);
        }

        /// <summary>
        /// Shows all links to a given URL
        /// </summary>
        /// <param name="owner"></param>
        public void FindAllLinksToURL(IWin32Window owner)
        {
            if (pageHolder == null || pageHolder.Page == null)
            {
                return;
            }

            CrawlingSession session = pageHolder.Page.Session;
            if (session == null)
            {
                return;
            }

            // Check that the session is not running
            if (!LinkDescriptor.InLinksCanBeEnabled(session))
            {
                string message = Resources.Strings.MessageBodyCannotInspectInlinkOfRunningSession;
                TheApp.Instance.ShowMessageBox(() =>
                    MessageBox.Show(owner,
                                    message,
                                    Resources.Strings.MessageTitleWarning,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning));
                return;
            }

            // Get URL of selected page
            Uri currUri = pageHolder.Page.GetPageFullUri();

            // The links inspection matches the full page URI exactly.
            LinkFinderParams findParams = new LinkFinderParams() { UrlToMatch = currUri, MatchType = EnumMatchType.MatchBoth };

            CommandEventArgs commandArgs = new CommandEventArgs(CommandType.LinksInspection, pageHolder.Page.Session) 
            { 
                LinkFinderOptions = findParams
            };

            TheApp.Instance.Commands.Invoke(commandArgs);
        }
        


        /// <summary>
        /// Event being fired at the time of requesting that a URL be opened somewhere
        /// </summary>
        public event EventHandler<ItemEventArgs<Uri>> GoToUrl;

        /// <summary>
        /// Fires the GoToUrl event
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnGoToUrl(ItemEventArgs<Uri> e)
        {
            // Copying the delegate first avoids a race where the last handler unsubscribes between
            // the null check and the call.
            EventHandler<ItemEventArgs<Uri>> ev = GoToUrl;
            if (ev != null)
            {
                ev(this, e);
            }
        }

        /// <summary>
        /// Event being fired at the time of a request of scrolling the code tab so that the
        /// selected link is visible
        /// </summary>
        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInCode;

        /// <summary>
        /// Fires the ShowInCode event
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnShowInCode(ItemEventArgs<CodeCoord> e)
        {
            var ev = ShowInCode;
            if (ev != null)
            {
                ev(this, e);
            }
        }

        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInDom;

        /// <summary>
        /// Event being fired at the time of a request of scrolling the dom so that
        /// selected link is visible
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnShowInDom(ItemEventArgs<CodeCoord> e)
        {
            var ev = ShowInDom;
            if (ev != null)
            {
                ev(this, e);
            }
        }


        public event EventHandler<ItemEventArgs<PathDirectiveItem>> ShowInRobotsTxt;

        protected virtual void OnShowInRobotsTxt(ItemEventArgs<PathDirectiveItem> e)
        {
            var ev = ShowInRobotsTxt;
            if (ev != null)
            {
                ev(this, e);
            }
        }

        #region IController Members

        public IView View
        {
            get { return view; }
        }

        #endregion
    }
}
