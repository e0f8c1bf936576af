/*
 * Lists a page's scripts and CSS blocks in a sortable tool view, and answers per-row questions:
 * whether an item is in the page's blocking set, and whether a link is disallowed by a cached
 * robots.txt. SetContent records a new page and binds it at once only while the tool is visible.
 * Otherwise the needsToBeLoaded flag holds the work until LoadContent runs. Robots.txt lookups
 * read BotsDic, which must be assigned first, and each absolute URL's outcome is memoized in
 * botResDic. Row actions read the view's current row and raise events for other components to
 * handle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrameVel.BL;
using BrameVel.BL.Descriptors;
using BrameVel.BL.Filters;
using BrameVel.BL.RobotsTxtStuff;
using BrameVel.Spider;
using BrameVel.Spider.RobotsTxt;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Localization;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.GuiInterfaces;

namespace BrameVel.WinFormGui.Tools
{
    public class PageCssJsWindowController : IController, ICloseController
    {
        /// <summary>
        /// Set to null by CloseForm in Eto mode, after which View returns null.
        /// </summary>
        private IPageCssJsWindowView view;
        private PageHolder pageHolder;
        private List<ScriptDescriptor> scriptsList;
        private List<CssBlockDescriptor> stylesList;
        /// <summary>
        /// Set when the shown page changes and cleared once the lists are bound, so a hidden tool
        /// can defer binding.
        /// </summary>
        private bool needsToBeLoaded;

        public PageCssJsWindowController(IPageCssJsWindowView view)
        {
            this.view = view;
            // Registers back with the view so the view can call into this controller.
            view.Controller = this;
        }

       

        /// <summary>
        /// Robots.txt data per site, keyed by the string Uri.GetLeftPart(UriPartial.Authority)
        /// returns: scheme and authority with no path. GetCachedRobotsTxt calls TryGetValue on it
        /// directly, so it must be set before any robots lookup.
        /// </summary>
        public Dictionary<string, IRobotsTxt> BotsDic { get; set; }



        public void SetContent(PageHolder pageHolder)
        {
            // Nothing changes when the old and new holders are both null, or when both hold the
            // same Page as compared by ==; the current binding and the needsToBeLoaded state are
            // kept.
            if ((pageHolder == null && this.pageHolder == null)
                || (pageHolder != null && this.pageHolder != null
                    && pageHolder.Page == this.pageHolder.Page))
            {

                return;
            }
            this.pageHolder = pageHolder;
            needsToBeLoaded = true;
            // When the tool is hidden, only the flag is set, and LoadContent binds later when the
            // tool is shown.
            if (view.IsToolVisible())
            {
                LoadContent();
            }
        }

        public void LoadContent()
        {
            // Lets repeated calls, such as each time the tool is shown, rebind only after
            // SetContent marked a change.
            if (!needsToBeLoaded)
            {
                return;
            }
            if (pageHolder != null)
            {
                Page page = pageHolder.Page;
            }
            SetResults();
            needsToBeLoaded = false;
        }

      

        private void SetResults()
        {
            // A missing holder, container or list yields an empty list, so the view is cleared
            // rather than left showing the previous page's rows.
            scriptsList = pageHolder != null && pageHolder.PageScripts != null
                          && pageHolder.PageScripts.Scripts != null
                ? pageHolder.PageScripts.Scripts
                : new List<ScriptDescriptor>();
            stylesList = pageHolder != null && pageHolder.PageStyles != null
                         && pageHolder.PageStyles.CssBlocks != null
                ? pageHolder.PageStyles.CssBlocks
                : new List<CssBlockDescriptor>();
            view.SortableBindScripts(scriptsList);
            view.SortableBindStyles(stylesList);
        }


        public bool IsBlockingScript(ScriptDescriptor script)
        {
            // Dereferences pageHolder, so callers need a page to be set. A missing container or
            // blocking list means not blocking, and Contains relies on the descriptor's equality.
            if (pageHolder.PageScripts == null
                || pageHolder.PageScripts.BlockingScripts == null)
            {
                return false;
            }
            return pageHolder.PageScripts.BlockingScripts.Contains(script);
        }


        public bool IsBlockingStyle(CssBlockDescriptor style)
        {
            // Same rule as IsBlockingScript, applied to the page's blocking styles.
            if (pageHolder.PageStyles == null
                || pageHolder.PageStyles.BlockingStyles == null)
            {
                return false;
            }
            return pageHolder.PageStyles.BlockingStyles.Contains(style);
        }


        public bool HasPage()
        {
            // True only when both the holder and its Page exist; the row actions below apply the
            // same test.
            if (pageHolder == null)
            {
                return false;
            }
            if (pageHolder.Page == null)
            {
                return false;
            }
            return true;
        }

        private IRobotsTxt GetCachedRobotsTxt(string authority)
        {
            IRobotsTxt res;
            // TryGetValue leaves res null when the site has no cached robots.txt.
            BotsDic.TryGetValue(authority, out res);
            return res;
        }

        public RobotsTxtBlockResult GetBlockingPathDirectiveItem(ILink link)
        {
            string absoluteUrl = link.AbsoluteUrl;
            // A link without an absolute URL gets null, and nothing is cached for it.
            if (absoluteUrl == null)
            {
                return null;
            }
            RobotsTxtBlockResult result;
            // Each URL is evaluated once; the stored result, including an allowed result with no
            // directive, is returned on later calls.
            if (!botResDic.TryGetValue(absoluteUrl, out result))
            {
                bool allowed;
                PathDirectiveItem item
                    = GetBlockingPathDirectiveItem(BotsDic, link, out allowed);
                result = new RobotsTxtBlockResult
                {
                    AbsoluteUrl = link.AbsoluteUrl,
                    Allowed = allowed,
                    BlockingDirective = item
                };
                botResDic[absoluteUrl] = result;
            }
            return result;
        }



        /// <summary>
        /// Ordinal comparison makes the cache key an exact, case-sensitive URL match.
        /// </summary>
        private readonly Dictionary<string, RobotsTxtBlockResult> botResDic
            = new Dictionary<string, RobotsTxtBlockResult>(StringComparer.Ordinal);

        private PathDirectiveItem GetBlockingPathDirectiveItem(
            Dictionary<string, IRobotsTxt> dictionary,
            ILink link, out bool allowed)
        {
            // Defaults to allowed, so external links, links without a Url and sites with no cached
            // robots.txt all report allowed with no directive.
            allowed = true;
            if (!link.Internal)
            {
                return null;
            }
            Uri uri = link.Url;
            if (uri == null)
            {
                return null;
            }
            // The lookup key has the same scheme-plus-authority form as the BotsDic keys.
            string authority = uri.GetLeftPart(UriPartial.Authority);
            IRobotsTxt robotsTxt = GetCachedRobotsTxt(authority);
            if (robotsTxt == null)
            {
                return null;
            }
            PathDirectiveItem item = null;
            // IsUrlAllowed returns the allowance and outputs the matching directive; item stays
            // null when no directive matched.
            allowed = robotsTxt.IsUrlAllowed(link.Url, out item, null);
            return item;
        }



        private static Uri GetBlockingRobotsTxtUri(Uri uri)
        {
            // Builds the site-root robots.txt address: scheme and authority, then "/robots.txt",
            // dropping the link's path and query.
            return new Uri(uri.GetLeftPart(UriPartial.Authority)
                + "/robots.txt");
        }



        public void DoShowInCode()
        {
            // Without a page or a selected row coordinate, no event is raised.
            if (pageHolder == null || pageHolder.Page == null)
            {
                return;
            }
            ISourceCoordItem currSourceInfo = view.GetCurrentRowCoord();
            if (currSourceInfo == null)
            {
                return;
            }
            // Converts the row's source coordinates into the CodeCoord form that the event
            // handlers take.
            CodeCoord hit = CodeCoord.GetCodeCoord(currSourceInfo);
            OnShowInCode(new ItemEventArgs<CodeCoord>(hit));
        }



        public void DoShowInDom()
        {
            if (pageHolder == null || pageHolder.Page == null)
            {
                return;
            }
            // Same row checks as DoShowInCode; only the raised event differs.
            ISourceCoordItem currSourceInfo = view.GetCurrentRowCoord();
            if (currSourceInfo == null)
            {
                return;
            }
            CodeCoord hit = CodeCoord.GetCodeCoord(currSourceInfo);
            OnShowInDom(new ItemEventArgs<CodeCoord>(hit));
        }



        public void DoShowBlockingRobotsTxt()
        {
            if (pageHolder == null || pageHolder.Page == null)
            {
                return;
            }
            ILink currentRowLink = view.GetCurrentRowLink();
            if (currentRowLink == null)
            {
                return;
            }
            // Raises GoToUrl toward the row link's site robots.txt first. Then, when a directive
            // matches, raises ShowInRobotsTxt with it. This lookup does not go through the
            // botResDic cache.
            GridToolsHelper.FireGoToPropertyEvent(currentRowLink,
                x => GetBlockingRobotsTxtUri(x.Url),
                OnGoToUrl);
            bool allowed;
            PathDirectiveItem item = GetBlockingPathDirectiveItem(BotsDic,
                currentRowLink, out allowed);
            if (item != null)
            {
                OnShowInRobotsTxt(new ItemEventArgs<PathDirectiveItem>(item));
            }
        }



        public event EventHandler<ItemEventArgs<Uri>> GoToUrl;
        protected virtual void OnGoToUrl(ItemEventArgs<Uri> e)
        {
            // Copying the delegate to a local means an unsubscribe between the null check and the
            // call cannot leave a null handler. The other raisers below follow the same pattern.
            EventHandler<ItemEventArgs<Uri>> handler = GoToUrl;
            if (handler != null)
            {
                handler(this, e);
            }
        }



        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInCode;
        protected virtual void OnShowInCode(ItemEventArgs<CodeCoord> e)
        {
            EventHandler<ItemEventArgs<CodeCoord>> handler = ShowInCode;
            if (handler != null)
            {
                handler(this, e);
            }
        }



        public event EventHandler<ItemEventArgs<CodeCoord>> ShowInDom;
        protected virtual void OnShowInDom(ItemEventArgs<CodeCoord> e)
        {
            EventHandler<ItemEventArgs<CodeCoord>> handler = ShowInDom;
            if (handler != null)
            {
                handler(this, e);
            }
        }



        public event EventHandler<ItemEventArgs<PathDirectiveItem>> ShowInRobotsTxt;
        protected virtual void OnShowInRobotsTxt(ItemEventArgs<PathDirectiveItem> e)
        {
            EventHandler<ItemEventArgs<PathDirectiveItem>> handler = ShowInRobotsTxt;
            if (handler != null)
            {
                handler(this, e);
            }
        }


        //==================================================================

        public void CloseForm()
        {
            // Outside Eto mode this call does nothing, and the view stays attached.
            if (!TheApp.Instance.Eto)
            {
                return;
            }
            // Closes, then disposes the form, before dropping the reference.
            view.CloseForm();
            view.DisposeForm();
            view = null;
        }


        public void OnFormClosed()
        {
        }
        //==================================================================

        public IView View
        {
            get { return view; }
        }
        //==================================================================




    }
}
