/*
 * Drives the links pane, which holds the link descriptors of one crawled page. It shows the page
 * URL with total, internal and external counts, and binds the rows that the view's Internal and
 * External toggle buttons allow. SetContent marks the list stale, and LoadContent, run at once if
 * the pane is visible, clears the robots.txt verdict cache and rebinds. Row actions read the
 * selection from the view and raise GoToUrl, ShowInCode, ShowInDom or ShowInRobotsTxt for other
 * panes to handle. Toolbar commands hand the page's session to the application's command
 * dispatcher to list the pages and links that point at this URL. BotsDic, keyed by URL authority,
 * must be set before robots.txt checks run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrameVel.BL.Filters;
using BrameVel.BL.Links;
using BrameVel.BL.RobotsTxtStuff;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Links;
using static BrameVel.Spider.RobotsTxt;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Tools
{
    public class PageLinksWindowController : Forms.IController, ICloseController
    {
        IPageLinksWindow view;

        /// <summary>
        /// Sets view.Controller back to this instance so the view can route user actions here; the
        /// view must not be null.
        /// </summary>
        public PageLinksWindowController(IPageLinksWindow view)
        {
            this.view = view;
            this.view.Controller = this;
        }

        public Dictionary<string, IRobotsTxt> BotsDic { get; set; }
        PageHolder pageHolder;
        List<LinkDescriptor> list;
        bool needsToBeLoaded;

        /// <summary>
        /// Returns early when old and new holders are both null, or when both wrap the same
        /// CrawledPage instance (a reference compare). A null holder after a non-null one still
        /// passes and later shows an empty pane.
        /// </summary>
        public void SetContent(PageHolder pageHolder)
        {
            if (pageHolder == null && this.pageHolder == null)
                return;
            if (pageHolder != null && this.pageHolder != null)
                if (ReferenceEquals(pageHolder.Page, this.pageHolder.Page))
                    return;

            // Stored even when the view is disposed; only the reload flag and the loading are
            // skipped then.
            this.pageHolder = pageHolder;

            if (view.IsSomethingDisposed())
                return;

            // Stays true while the pane is hidden, so the next LoadContent call does the deferred
            // work exactly once.
            needsToBeLoaded = true;

            if (view.IsToolVisible())
                LoadContent();
        }

        public void LoadContent()
        {
            if (!needsToBeLoaded)
                return;

            CrawledPage mainItem = pageHolder != null ? pageHolder.Page : null;
            // With a holder present, PageLinksOtherMedia is used as is, so a null value reaches
            // SetResults, which then shows zero counts.
            List<LinkDescriptor> otherMedia = pageHolder != null ? pageHolder.PageLinksOtherMedia : new List<LinkDescriptor>();

            // Clearing on every load makes verdicts be recomputed against the current BotsDic,
            // instead of reusing ones cached while an earlier page was shown.
            botResDic.Clear();

            // With no page loaded the view receives null for the URL.
            string url = mainItem != null ? mainItem.Url : null;
            view.DisplayPageURL(url);
            SetResults(otherMedia);
            needsToBeLoaded = false;
        }

        /// <summary>
        /// The counts cover the whole list, not just the toggled rows. External is total minus
        /// internal, so 12 links of which 9 are Internal show 12, 9 and 3. A null or empty list
        /// shows 0, 0 and 0.
        /// </summary>
        void SetResults(List<LinkDescriptor> resultList)
        {
            var cntTot = resultList != null ? resultList.Count : 0;
            int cntIntern = 0;
            int cntExtern = 0;
            if (resultList != null && resultList.Count != 0)
            {
                cntIntern = resultList.Count(x => x.Internal);
                cntExtern = resultList.Count - cntIntern;
            }
            list = resultList;
            BindFilteredList();
            view.DisplayTotItemsCount(cntTot);
            view.DisplayCountInternals(cntIntern);
            view.DisplayCountExternals(cntExtern);
        }

        IRobotsTxt GetCachedRobotsTxt(string authority)
        {
            IRobotsTxt res;
            // An unknown authority leaves res at its default, so the caller gets null and treats
            // the link as allowed.
            BotsDic.TryGetValue(authority, out res);
            return res;
        }

        /// <summary>
        /// The toggles are read on every call, so calling it again after a toggle changes refilters
        /// without reloading. With both toggles on, the stored list instance itself is bound.
        /// Otherwise a new list keeps only the matching links in their original order, and with
        /// both off it is empty.
        /// </summary>
        public void BindFilteredList()
        {
            bool showInt = view.IsButtonSelectedInternal();
            bool showExt = view.IsButtonSelectedExternal();

            List<LinkDescriptor> resultsFiltered;
            if (showInt && showExt)
                resultsFiltered = list;
            else
            {
                resultsFiltered = new List<LinkDescriptor>();
                if (list != null)
                    foreach (var link in list)
                    {
                        bool internalLink = link.Internal;
                        if(showInt && internalLink)
                            resultsFiltered.Add(link);
                        else if (showExt && !internalLink)
                            resultsFiltered.Add(link);
                    }
            }
            view.SortableBind(resultsFiltered);
        }

        public void DoGoToUrl()
        {
            LinkDescriptor current = view.GetCurrentRowItem();
            // The selected row, possibly null, goes to GridToolsHelper together with x.Url as the
            // value to report through OnGoToUrl.
            GridToolsHelper.FireGoToPropertyEvent(current, x => x.Url, OnGoToUrl);
        }

        public void BrowseUrl(IntPtr handle)
        {
            // Row actions here first require a loaded page, so a leftover grid selection is
            // ignored once the holder is cleared.
            if (pageHolder == null || pageHolder.Page == null)
                return;
            LinkDescriptor current = view.GetCurrentRowItem();
            if (current == null)
                return;
            var uri = current.Url;
            BrowserLauncher.Start(uri.ToString(), handle);
        }

        public void DoShowInCode()
        {
            if (pageHolder == null || pageHolder.Page == null)
                return;
            LinkDescriptor current = view.GetCurrentRowItem();
            if (current == null)
                return;
            CodeCoord codeCoord = CodeCoord.GetCodeCoord(current);
            OnShowInCode(new ItemEventArgs<CodeCoord>(codeCoord));
        }
        public void DoShowInDom()
        {
            if (pageHolder == null || pageHolder.Page == null)
                return;
            LinkDescriptor current = view.GetCurrentRowItem();
            if (current == null)
                return;
            CodeCoord codeCoord = CodeCoord.GetCodeCoord(current);
            OnShowInDom(new ItemEventArgs<CodeCoord>(codeCoord));
        }

        /// <summary>
        /// Verdict cache keyed by absolute URL, compared under ordinal
        /// rules; filled on demand and emptied by LoadContent.
        /// </summary>
        Dictionary<string, RobotsTxtBlockResult> botResDic = new Dictionary<string, RobotsTxtBlockResult>(StringComparer.Ordinal);

        #region Context menu

        public event EventHandler<ItemEventArgs<Uri>> GoToUrl;
        protected virtual void OnGoToUrl(ItemEventArgs<Uri> e)
        {
            var handler = GoToUrl;
            if (handler != null)
                handler(this, e);
        }

        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInCode;

        protected virtual void OnShowInCode(ItemEventArgs<CodeCoord> e)
        {
            var handler = ShowInCode;
            if (handler != null)
                handler(this, e);
        }
        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInDom;

        protected virtual void OnShowInDom(ItemEventArgs<CodeCoord> e)
        {
            var handler = ShowInDom;
            if (handler != null)
                handler(this, e);
        }

        public event EventHandler<ItemEventArgs<PathDirectiveItem>> ShowInRobotsTxt;

        protected virtual void OnShowInRobotsTxt(ItemEventArgs<PathDirectiveItem> e)
        {
            var handler = ShowInRobotsTxt;
            if (handler != null)
                handler(this, e);
        }

        public void DoShowBlockingRobotsTxt()
        {
            LinkDescriptor item = view.GetCurrentRowItem();
            if (item == null)
                return;
            // Raises GoToUrl with the host's root robots.txt address first, then ShowInRobotsTxt
            // with the matching directive when one exists.
            GridToolsHelper.FireGoToPropertyEvent(item, GetBlockingRobotsTxtUri, OnGoToUrl);

            bool allowed;
            var pdItem = GetBlockingPathDirectiveItem(BotsDic, item, out allowed);
            if (pdItem != null)
                OnShowInRobotsTxt(new ItemEventArgs<PathDirectiveItem>(pdItem));
        }
        /// <summary>
        /// The first query for an absolute URL computes and stores the verdict. Later queries
        /// within the same load return the same RobotsTxtBlockResult object. A link without
        /// AbsoluteUrl returns null and is not cached.
        /// </summary>
        RobotsTxtBlockResult GetBlockingPathDirectiveItem(Dictionary<string, IRobotsTxt> dictionary, LinkDescriptor link)
        {
            string absoluteUrl = link.AbsoluteUrl;
            if (absoluteUrl == null)
                return null;
            RobotsTxtBlockResult res;
            if (!botResDic.TryGetValue(absoluteUrl, out res))
            {
                bool allowed;
                var item = GetBlockingPathDirectiveItem(BotsDic, link, out allowed);
                res = new RobotsTxtBlockResult
                {
                    AbsoluteUrl = link.AbsoluteUrl,
                    Allowed = allowed,
                    BlockingDirective = item,
                };
                botResDic[absoluteUrl] = res;
            }
            return res;
        }

        PathDirectiveItem GetBlockingPathDirectiveItem(Dictionary<string, IRobotsTxt> dictionary, LinkDescriptor link, out bool allowed)
        {
            // Starting at true makes every early return report the link as allowed with no
            // directive. Only internal links whose authority has cached rules reach IsUrlAllowed,
            // which fills match as its out argument.
            allowed = true;
            if (!link.Internal)
                return null;
            // Scheme, host and any non-default port, with no path; this must equal a BotsDic key
            // exactly to find rules.
            var authority = link.Url.GetLeftPart(UriPartial.Authority);
            var robots = GetCachedRobotsTxt(authority);
            if (robots == null)
                return null;

            PathDirectiveItem match = null;
            allowed = robots.IsUrlAllowed(link.Url, out match, null);
            return match;
        }

        Uri GetBlockingRobotsTxtUri(LinkDescriptor linkDescriptor)
        {
            return new Uri(linkDescriptor.Url.GetLeftPart(UriPartial.Authority) + "/robots.txt");
        }

        /// <summary>
        /// True only when the rules disallow the URL and a directive matched, so external links and
        /// hosts with no cached rules never get the menu entry.
        /// </summary>
        public bool ShouldAddShowBlockingRobotsTxtMenuItem(LinkDescriptor link)
        {
            bool allowed;
            var item = GetBlockingPathDirectiveItem(BotsDic, link, out allowed);
            return !allowed && item != null;
        }

        public RobotsTxtBlockResult GetBlockingPathDirectiveItem(LinkDescriptor link)
        {
            var matchDirectiveItem = GetBlockingPathDirectiveItem(BotsDic, link);
            return matchDirectiveItem;
        }
        #endregion

        #region Toolbar

        /// <summary>
        /// Needs a loaded page that has a session. When LinkDescriptor.InLinksCanBeEnabled rejects
        /// the session, a message box is shown and no command is sent. Otherwise a filter built
        /// from the page URL goes with the session to the LoadProjectPages command. The help event
        /// name is taken from the running method, giving "PageLinks_FindPagesLinkingToURL".
        /// </summary>
        public void FindPagesLinkingToURL() 
        {
            if (pageHolder == null || pageHolder.Page == null)
                return;
            var session = pageHolder.Page.Session;
            if (session == null)
                return;
            if (!LinkDescriptor.InLinksCanBeEnabled(session))
            {
                string message = Strings.MessageBodyCannotInspectInlinkOfRunningSession;
                view.ShowMessageBox(message);
                return;
            }
            var url = pageHolder.Page.Url;
            CustomFilter filter = LinksToUrl.GetFilterForInLinks(url);
            TheApp.Instance.Commands.Invoke(CommandType.LoadProjectPages, session, null, StartProjectFormController.StartMode.LoadProject, null, null, null, -1, filter);
            TheApp.Instance.RaiseVSSHelpEvent("PageLinks_" + System.Reflection.MethodBase.GetCurrentMethod().Name);
        }
        /// <summary>
        /// Same guards as FindPagesLinkingToURL. Instead of a page filter, this sends a
        /// LinksInspection command carrying LinkFinderParams that match the page's full URI with
        /// EnumMatchType.MatchBoth. The help event comes out as "PageLinks_FindAllLinksToURL".
        /// </summary>
        public void FindAllLinksToURL()
        {
            if (pageHolder == null || pageHolder.Page == null)
                return;
            var session = pageHolder.Page.Session;
            if (session == null)
                return;
            if (!LinkDescriptor.InLinksCanBeEnabled(session))
            {
                string message = Strings.MessageBodyCannotInspectInlinkOfRunningSession;
                view.ShowMessageBox(message);
                return;
            }

            var urlToMatch = pageHolder.Page.GetPageFullUri();
            LinkFinderParams so = new LinkFinderParams
            {
                UrlToMatch = urlToMatch,
                MatchType = EnumMatchType.MatchBoth
            };
            CommandEventArgs args = new CommandEventArgs(CommandType.LinksInspection, pageHolder.Page.Session, null, StartProjectFormController.StartMode.LoadProject, null, null, null, -1, null)
            {
                LinkFinderOptions = so
            };
            TheApp.Instance.Commands.Invoke(args);
            TheApp.Instance.RaiseVSSHelpEvent("PageLinks_" + System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        #endregion

        #region ICloseController
        public void CloseForm()
        {
            // Only when TheApp.Instance.Eto is set does anything happen. The view is then closed
            // and disposed through ICloseView, which it must implement, and the reference is
            // dropped, so View returns null afterwards.
            if (!TheApp.Instance.Eto)
            {
               
            }
            else
            {
                ((ICloseView)view).CloseForm();
                ((ICloseView)view).DisposeForm();
                view = null;
            }
        }

        public void OnFormClosed()
        {
        }

        public Forms.IView View
        {
            get { return (Forms.IView)view; }
        }
        #endregion

        /// <summary>
        /// Each of these helpers raises a help event with a fixed name made of "PageLinks_" plus
        /// the control it stands for.
        /// </summary>
        internal void RaiseVSSHelpEvent_BtnInternal()
        {
            TheApp.Instance.RaiseVSSHelpEvent("PageLinks_BtnInternal");
        }

        internal void RaiseVSSHelpEvent_BtnExternal()
        {
            TheApp.Instance.RaiseVSSHelpEvent("PageLinks_BtnExternal");
        }

        internal void RaiseVSSHelpEvent_LinksFound()
        {
            TheApp.Instance.RaiseVSSHelpEvent("PageLinks_LinksFound");
        }

        internal void RaiseVSSHelpEvent_PageUrl()
        {
            TheApp.Instance.RaiseVSSHelpEvent("PageLinks_PageUrl");
        }
    }
}
