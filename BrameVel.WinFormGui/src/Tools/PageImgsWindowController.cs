/*
 * Feeds a grid view with the image descriptors of one crawled page and answers the view's row
 * actions. SetContent records the page and marks the list stale, and LoadContent runs at once if
 * the pane is visible, or later when the view calls it, then binds the page's image list
 * unfiltered, each image the tab stored with its resource. Row commands read the selected row back
 * from the view and do one of three things: launch a browser, raise events that other panes handle
 * (code, DOM, robots.txt, URL), or open the optimisation dialog. Robots.txt checks look up the
 * host's rules in BotsDic and store each verdict per absolute URL in botResDic.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrameVel.BL.Descriptors;
using BrameVel.BL.Filters;
using BrameVel.BL.Images;
using BrameVel.BL.RobotsTxtStuff;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using static BrameVel.Spider.RobotsTxt;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Tools
{
    public class PageImgsWindowController : Forms.IController, ICloseController
    {
        IPageImgsWindowView view;

        /// <summary>
        /// Sets view.Controller back to this instance so the view can route user actions here; the
        /// view must not be null.
        /// </summary>
        public PageImgsWindowController(IPageImgsWindowView view)
        {
            this.view = view;
            this.view.Controller = this;
        }

        /// <summary>
        /// Keys are URL authorities as produced by Uri.GetLeftPart(UriPartial.Authority), values
        /// the parsed robots.txt of that host. It must be set before any robots.txt check reaches
        /// an internal, non-embedded image, because GetCachedRobotsTxt reads it without a null
        /// test.
        /// </summary>
        public Dictionary<string, IRobotsTxt> BotsDic { get; set; }
        /// <summary>
        /// The tab's stored page for an address; LoadContent gives each image whose address was
        /// stored as an image its resource (what Optimize image opens), as the images inspection
        /// does.
        /// </summary>
        public Func<Uri, CrawledPage> FindPage { get; set; }
        PageHolder pageHolder;
        List<ImgDescriptor> list;
        /// <summary>
        /// Set by SetContent and cleared by LoadContent, so a hidden pane defers the work until it
        /// is shown and repeated LoadContent calls for the same page do nothing.
        /// </summary>
        bool needsToBeLoaded;

        /// <summary>
        /// Returns early when old and new holders are both null, or when both wrap the same
        /// CrawledPage instance (a reference compare, not a URL compare). A null holder after a
        /// non-null one still goes through and later binds an empty list.
        /// </summary>
        public void SetContent(PageHolder pageHolder)
        {
            if (pageHolder == null && this.pageHolder == null)
                return;
            if (pageHolder != null && this.pageHolder != null)
                if (ReferenceEquals(pageHolder.Page, this.pageHolder.Page))
                    return;

            // The holder is stored even when the view is already disposed; only the reload flag
            // and the loading are skipped then.
            this.pageHolder = pageHolder;

            if (view.IsSomethingDisposed())
                return;

            needsToBeLoaded = true;

            if (view.IsToolVisible())
                LoadContent();
        }

        /// <summary>
        /// Without a holder, or with a holder whose PageImages or Imgs is null, an empty list is
        /// bound, so the grid clears instead of keeping the previous page's rows.
        /// </summary>
        public void LoadContent()
        {
            if (!needsToBeLoaded)
                return;

            CrawledPage mainItem = pageHolder != null ? pageHolder.Page : null;
            List<ImgDescriptor> imgswithoutInternals = pageHolder != null && pageHolder.PageImages != null && pageHolder.PageImages.Imgs != null ? pageHolder.PageImages.Imgs : new List<ImgDescriptor>();
            foreach (ImgDescriptor img in imgswithoutInternals)
            {
                CrawledPage imgPage = img.Url != null && FindPage != null ? FindPage(img.Url) : null;
                if (imgPage != null && imgPage.PageType == EnumPageType.Image)
                    img.ImgResource = new ImageResource(img.Url, imgPage);
            }

            SetResults(imgswithoutInternals);
            needsToBeLoaded = false;
        }

        void SetResults(List<ImgDescriptor> resultList)
        {
            list = resultList;
            BindFilteredList();
        }

        Dictionary<string, RobotsTxtBlockResult> botResDic = new Dictionary<string, RobotsTxtBlockResult>(StringComparer.Ordinal);

        /// <summary>
        /// Returns Src unchanged when it has at most 40 characters. Longer values keep the first 40
        /// characters plus " [...]", so a 100-character Src becomes 46 characters. A null
        /// descriptor or Src yields an empty string.
        /// </summary>
        public string GetEmbeddedImageTruncatedText(ImgDescriptor link)
        {
            if (link == null || link.Src == null)
                return string.Empty;
            int truncLen = 40;
            if (link.Src.Length <= truncLen)
                return link.Src;
            return link.Src.Substring(0, truncLen) + " [...]";
        }

        IRobotsTxt GetCachedRobotsTxt(string authority)
        {
            IRobotsTxt res;
            // An unknown authority leaves res at its default, so the caller gets null and treats
            // the image as allowed.
            BotsDic.TryGetValue(authority, out res);
            return res;
        }

        /// <summary>
        /// The image pane has no internal/external toggle, so the whole list is bound as it stands.
        /// </summary>
        public void BindFilteredList()
        {
            var resultsFiltered = list;
            view.SortableBind(resultsFiltered);          
        }

        public void BrowseUrl(IntPtr handle)
        {
            ImgDescriptor current = GetCurrentRowItem();
            if (current == null)
                return;
            if (current.Url == null)
                return;
            var uri = current.Url;
            BrowserLauncher.Start(uri.ToString(), handle);
        }

        public void DoShowInCode()
        {
            ImgDescriptor current = GetCurrentRowItem();
            if (current == null)
                return;
            CodeCoord codeCoord = CodeCoord.GetCodeCoord(current);
            OnShowInCode(new ItemEventArgs<CodeCoord>(codeCoord));
        }
        public void DoShowInDom()
        {
            ImgDescriptor current = GetCurrentRowItem();
            if (current == null)
                return;
            CodeCoord codeCoord = CodeCoord.GetCodeCoord(current);
            OnShowInDom(new ItemEventArgs<CodeCoord>(codeCoord));
        }
        /// <summary>
        /// Returns null whenever no page is loaded, even if the grid still shows a selection, so
        /// the row actions that use it do nothing then.
        /// </summary>
        public ImgDescriptor GetCurrentRowItem()
        {
            if (pageHolder == null || pageHolder.Page == null)
                return null;
            var item = view.GetCurrentRowItemInView();
            return item;
        }

        #region Context menu

        public enum ContextMenuItem
        {
            BrowseUrl,
            ShowInCode,
            ShowInDOM,
            ShowBlockingRobotsTxt,
            OptimizeImage_Sep,
            OptimizeImage,
        }

        public event EventHandler<ItemEventArgs<Uri>> GoToUrl;
        /// <summary>
        /// The delegate is copied to a local first so an unsubscribe between the null test and the
        /// call cannot turn it null.
        /// </summary>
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

        /// <summary>
        /// True only when the host's rules disallow the URL and a matching directive was found.
        /// External, embedded and URL-less images, and hosts with no cached rules, always leave
        /// allowed true.
        /// </summary>
        bool ShouldAddShowBlockingRobotsTxtMenuItem(ImgDescriptor link)
        {
            bool allowed;
            var item = GetBlockingPathDirectiveItem(BotsDic, link, out allowed);
            return !allowed && item != null;
        }

        /// <summary>
        /// First raises GoToUrl with the root robots.txt address of the row's host, then raises
        /// ShowInRobotsTxt with the matching directive when there is one.
        /// </summary>
        public void DoShowBlockingRobotsTxt()
        {
            var item = view.GetCurrentRowItemInView();
            if (item == null)
                return;
            GridToolsHelper.FireGoToPropertyEvent(item, x => GetBlockingRobotsTxtUri(x), OnGoToUrl);

            bool allowed;
            var pdItem = GetBlockingPathDirectiveItem(BotsDic, item, out allowed);
            if (pdItem != null)
                OnShowInRobotsTxt(new ItemEventArgs<PathDirectiveItem>(pdItem));
        }

        public void DoOptimizeImage()
        {
            var item = view.GetCurrentRowItemInView();
            if (item == null)
                return;
            ImageResource imgResource = item.ImgResource;
            DoOptimizeImage(imgResource);
        }

        /// <summary>
        /// The dialog opens only for a non-null resource whose CanAttemptOptimization is true;
        /// otherwise the call is ignored.
        /// </summary>
        void DoOptimizeImage(ImageResource imgResource)
        {
            if (imgResource == null)
                return;
            if (!imgResource.CanAttemptOptimization)
                return;

            view.ShowImageOptimizeDialog(imgResource);
        }
        #endregion

        /// <summary>
        /// The first query for an absolute URL computes the verdict and stores it in botResDic.
        /// Later queries return that same RobotsTxtBlockResult without consulting the rules again,
        /// so a later change to BotsDic is not seen for that URL. A descriptor without AbsoluteUrl
        /// returns null and nothing is cached.
        /// </summary>
        RobotsTxtBlockResult GetBlockingPathDirectiveItem(Dictionary<string, IRobotsTxt> dictionary, ImgDescriptor link)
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

        PathDirectiveItem GetBlockingPathDirectiveItem(Dictionary<string, IRobotsTxt> dictionary, ImgDescriptor link, out bool allowed)
        {
            // Starting at true makes every early return report the image as allowed with no
            // directive. Only internal, non-embedded images with a Url and cached rules reach
            // IsUrlAllowed, which fills match as its out argument.
            allowed = true;
            if (!link.Internal)
                return null;
            if (link.Embedded)
                return null;
            if (link.Url == null)
                return null;
            // Scheme, host and any non-default port, with no path; this string must equal a
            // BotsDic key exactly to find rules.
            var authority = link.Url.GetLeftPart(UriPartial.Authority);
            var robots = GetCachedRobotsTxt(authority);
            if (robots == null)
                return null;

            PathDirectiveItem match = null;
            allowed = robots.IsUrlAllowed(link.Url, out match, null);
            return match;
        }

        Uri GetBlockingRobotsTxtUri(ImgDescriptor linkDescriptor)
        {
            // Appends "/robots.txt" to the authority, so the address always points at the site
            // root whatever the image's path.
            return new Uri(linkDescriptor.Url.GetLeftPart(UriPartial.Authority) + "/robots.txt");
        }

        public RobotsTxtBlockResult GetBlockingPathDirectiveItem(ImgDescriptor link)
        {
            var matchDirectiveItem = GetBlockingPathDirectiveItem(BotsDic, link);
            return matchDirectiveItem;
        }

        /// <summary>
        /// BrowseUrl and OptimizeImage (enabled by CanAttemptOptimization) are offered only for
        /// rows with a Url, ShowInCode and ShowInDOM always, and ShowBlockingRobotsTxt only when a
        /// blocking directive exists; the menu shows them in its own order.
        /// </summary>
        public List<MenuItemExch<ContextMenuItem>> ChoseMenuItemsForCell(ImgDescriptor img)
        {
            var menuItems = new List<MenuItemExch<ContextMenuItem>>();
            if (img.Url != null)
            {
                menuItems.Add(new MenuItemExch<ContextMenuItem>(ContextMenuItem.BrowseUrl, true));
                menuItems.Add(new MenuItemExch<ContextMenuItem>(ContextMenuItem.OptimizeImage_Sep, true));
                menuItems.Add(new MenuItemExch<ContextMenuItem>(ContextMenuItem.OptimizeImage, img.CanAttemptOptimization));
            }
            menuItems.Add(new MenuItemExch<ContextMenuItem>(ContextMenuItem.ShowInCode, true));
            menuItems.Add(new MenuItemExch<ContextMenuItem>(ContextMenuItem.ShowInDOM, true));
            if (ShouldAddShowBlockingRobotsTxtMenuItem(img))
                menuItems.Add(new MenuItemExch<ContextMenuItem>(ContextMenuItem.ShowBlockingRobotsTxt, true));
            return menuItems;
        }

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

    }
}
