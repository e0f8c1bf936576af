/*
 * Fills a grid with pages that were not crawled and turns actions on the selected row into events
 * for other windows. Pages passed to AddItems are kept in a list that is bound to the view, and
 * each one is also added to the view. The selection commands read the view's selected page and
 * raise the matching event. For pages filtered out by robots.txt, the controller looks up the
 * robots.txt object stored in BotsDic under the page's UriLeftPart to find the blocking directive,
 * and caches the answer per full page URL. CloseForm tears the view down only when the app's Eto
 * flag is set, and after that AddItems ignores new pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Forms;
using BrameVel.Spider.IDumper;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.DB;
using BrameVel.Interfaces.CrawlOverride;
using BrameVel.Spider.Events;
using BrameVel.Spider.UrlCheckResults;
using BrameVel.Spider.SessionParameters;
using BrameVel.Spider.Folder;
using BrameVel.Spider;
using BrameVel.Spider.RobotsTxt;
using BrameVel.BL.RobotsTxtStuff;
using static BrameVel.WinFormGui.Helpers.GridToolsHelper;

namespace BrameVel.WinFormGui.Tools
{
    public class NonCrawledWindowController : IController, ICloseController
    {
        private INonCrawledWindowView view;
        public NonCrawledWindowController(INonCrawledWindowView view)
        {
            this.view = view;
            view.Controller = this;
            this.list = new List<CrawledPage>();
            this.view.SortableBind(list);
        }

        /// <summary>
        /// Keyed by a page's UriLeftPart. It must be set before GetBlockingPathDirectiveItem runs
        /// for a page that has no cached result, because the lookup uses it directly.
        /// </summary>
        public Dictionary<string, IRobotsTxt> BotsDic { get; set; }
        /// <summary>
        /// Keyed by the full page URL with ordinal comparison, so URLs that differ only in case get
        /// separate entries. Results are cached even when no blocking directive was found, and
        /// nothing in this class removes entries or clears them when BotsDic changes.
        /// </summary>
        private Dictionary<string, RobotsTxtBlockResult> botResDic = new Dictionary<string, RobotsTxtBlockResult>(StringComparer.Ordinal);

        #region Simple methods
        public string GetStatusCodeTextFullEx(System.Net.HttpStatusCode statusCode)
        {
            return StatusCodeGuiHelper.GetStatusCodeTextFullEx(statusCode);
        }

        public System.Drawing.Bitmap GetPageStatusCodeBitmap(CrawledPage page)
        {
            return StatusCodeGuiHelper.GetBitmap(page);
        }

        public string GetPageCrawlStatus(CrawledPage page)
        {
            return page.CrawlStatus;
        }
        #endregion

        #region List methods

        private List<CrawledPage> list;

        #endregion

        #region GUI die stuff

        public void AddItems(List<CrawledPage> pages)
        {
            if (view == null)
                return;
            list.AddRange(pages);
            // The count covers every batch added so far, not just this one: adding 3 pages and
            // then 2 displays 5.
            int count = list.Count();
            foreach (var page in pages)
            {
                view.AddItem(page);
            }
            view.DisplayTotItemsFound(count);
        }

        #endregion

        public void DoSelectPage()
        {
            var page = view.GetSelectedPage();
            if (page == null)
                return;
            OnNonCrawledPageSelected(new CrawledPageEventArgs(page, null));
        }

        public void GoToReferrerUrl()
        {
            var page = view.GetSelectedPage();
            GridToolsHelper.FireGoToPropertyEvent(page, x => x.GetPageReferrerFullUri(),OnGoToUrl);
        }

        public void DoFindReferrerLink()
        {
            var page = view.GetSelectedPage();
            if (page == null)
                return;
            OnFindReferrerLink(new ItemEventArgs<CrawledPage>(page));
        }

        public void DoShowBlockingRobotsTxt()
        {
            var page = view.GetSelectedPage();
            if (page == null)
                return;

            // The robots.txt URL is opened first. A page that was not filtered by robots.txt still
            // opens that URL, but it yields no directive, so ShowInRobotsTxt is not raised.
            GridToolsHelper.FireGoToPropertyEvent(page, x => GetBlockingRobotsTxtUri(x), OnGoToUrl);
            var res = GetBlockingPathDirectiveItem(page); 
            var blockingDirective = res?.BlockingDirective;
            if (blockingDirective != null)
                OnShowInRobotsTxt(new ItemEventArgs<PathDirectiveItem>(blockingDirective));
        }

        private Uri GetBlockingRobotsTxtUri(CrawledPage page)
        {
            // Plain string concatenation of the page's left part and "/robots.txt".
            return new Uri(page.UriLeftPart + "/" + "robots.txt");
        }

        public RobotsTxtBlockResult GetBlockingPathDirectiveItem(CrawledPage page)
        {
            var builtInRobotsTxtUrl = page.GetPageFullUri().ToString();
            string key = builtInRobotsTxtUrl;
            if (key == null)
                return null;
            // On a miss, the result is computed once and stored. Later calls for the same URL
            // return the stored object without consulting BotsDic again.
            if (!botResDic.TryGetValue(key, out RobotsTxtBlockResult val))
            {
                var blockingDirective = GetBlockingPathDirectiveItem(BotsDic, page, out bool allowed);
                val = new RobotsTxtBlockResult
                {
                    AbsoluteUrl = builtInRobotsTxtUrl,
                    Allowed = allowed,
                    BlockingDirective = blockingDirective

                };
                botResDic[key] = val;
            }
            return val;
        }

        // will NOT add robots.txt host if not already existent
        private static PathDirectiveItem GetBlockingPathDirectiveItem(Dictionary<string, IRobotsTxt> botsDic, CrawledPage page, out bool allowed)
        {
            // this should not happen but better to test here
            allowed = true;
            // Because allowed is set to true beforehand, both early returns report the page as
            // allowed with a null directive.
            if (page.EunumCrawlStatus != EunumCrawlStatus.FILTERED_OUT_BY_ROBOTS_TXT)
                return null;
            var host = page.UriLeftPart;
            IRobotsTxt robot;
            botsDic.TryGetValue(host, out robot);
            if (robot == null)
                return null;


            PathDirectiveItem di;
            var uri = page.GetPageFullUri();
            // IsUrlAllowed returns the allow decision and fills di with the directive that decided
            // it. That directive is what the caller shows in the robots.txt window.
            allowed = robot.IsUrlAllowed(uri, out di, null);
            return di;
        }

        #region Events

        public event EventHandler<CrawledPageEventArgs> NonCrawledPageSelected;
        protected void OnNonCrawledPageSelected(CrawledPageEventArgs e)
        {
            // Copying the delegate to a local first means a handler that unsubscribes between the
            // null check and the call cannot cause a null invocation. The same pattern is used by
            // the other raisers.
            var handler = NonCrawledPageSelected;
            if (handler != null)
                handler(this, e);
        }

        public event EventHandler<ItemEventArgs<System.Uri>> GoToUrl;
        protected virtual void OnGoToUrl(ItemEventArgs<System.Uri> e)
        {
            var handler = GoToUrl;
            if (handler != null)
                handler(this, e);
        }

        public event EventHandler<ItemEventArgs<CrawledPage>> FindReferrerLink;
        protected virtual void OnFindReferrerLink(ItemEventArgs<CrawledPage> e)
        {
            var handler = FindReferrerLink;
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
        #endregion

        public void CloseForm()
        {
            // When the Eto flag is false, the method does nothing and the view stays attached.
            if (!ObjectModel.TheApp.Instance.Eto)
                return;
            view.CloseForm();
            view.DisposeForm();
            // Clearing the field is what makes AddItems return early after close.
            view = null;
        }

        public void OnFormClosed()
        {
        }

        public Forms.IView View
        {
            get { return view; }
        }
    }
}
