/*
 * Builds a tree model of crawled pages inside an ISiteTreeView, either grouped by authority in
 * crawl order or split into nested folder nodes by URL path. The controller stores the page list
 * and session from SetPagesList, walks the pages once, and records each node under a string key so
 * later selection and lookup calls can find it. The view calls back into the controller for
 * selection changes, right-clicks and menu commands. The controller pushes results out through
 * events: progress percentages, the selected page or folder, buffered issue lists and search
 * results. SetPagesList must run before either load method, and the key dictionary is only
 * published once a load runs to its end.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Folder;
using BrameVel.Spider;
using System.Resources;
using System.Web;
using StructureMap;
using BrameVel.Spider.Events;
using BrameVel.Spider.Links;
using BrameVel.BL;
using BrameVel.BL.SearchStuff;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.FrameworkForms;
using System.Threading;
using BrameVel.BL.Links;
using BrameVel.BL.Filters;

namespace BrameVel.WinFormGui.Controls
{
    /// <summary>
    /// Duplicate count, deepest level and the abort flag only ever grow or get set here; nothing in
    /// the class clears them, so a second load on the same instance keeps adding to the first, and
    /// after Abort every later load returns early.
    /// </summary>
    public  class SiteTreeController
    {
        /// <summary>
        /// Joined with "_ContextMenu" to form the help id raised whenever a context menu opens.
        /// </summary>
        public string HelpPrefix { get; set; }

        //Lock used to lock the on instance level
        private readonly object instanceLock = new object();

        /// <summary>
        /// The link runs both ways: the constructor also sets the view's Controller to this
        /// instance.
        /// </summary>
        private ISiteTreeView view;

        /// <summary>
        /// Set together with crawlSession by SetPagesList; both load methods return right after
        /// clearing the tree while this is null.
        /// </summary>
        ICollection<CrawledPage> pagesList;
        /// <summary>
        /// Only the folder link search reads this session; the page actions take the session from
        /// the page itself.
        /// </summary>
        CrawlingSession crawlSession;
        /// <summary>
        /// Deepest level seen. In crawl view it is crawl depth plus one; in index view it is the
        /// number of path segments.
        /// </summary>
        int maxLevel = 0;
        /// <summary>
        /// Counts pages skipped because their key was already in the dictionary during a load.
        /// </summary>
        int dupes = 0;
        /// <summary>
        /// Pages with a non-OK, non-negative status, held until FireIssueLists hands them out and
        /// clears them.
        /// </summary>
        List<CrawledPage> issues = new List<CrawledPage>();
        /// <summary>
        /// Pages whose status code is negative, buffered the same way as issues.
        /// </summary>
        List<CrawledPage> nonCrawlable = new List<CrawledPage>();
        List<CrawledPage> botPages = new List<CrawledPage>();
        /// <summary>
        /// Minimum gap between throttled flushes in OnPageAdded.
        /// </summary>
        double minFireTimeMilliseconds = 1000;
        /// <summary>
        /// Starts at the default DateTime, so the first throttled check always finds a large gap
        /// and fires at once.
        /// </summary>
        DateTime lastFired;

        /// <summary>
        /// Maps authority strings and page keys (authority plus path) to nodes; folder nodes of the
        /// index view are kept only in a local dictionary.
        /// </summary>
        Dictionary<string, ICrawlNode> dicCrawl;
        /// <summary>
        /// Checked before each page; once true, a load returns without publishing its dictionary or
        /// calling LoadCompleted.
        /// </summary>
        bool aborted;

        public SiteTreeController(ISiteTreeView view)
        {
            this.view = view;
            this.view.Controller = this; 
        }

        /// <summary>
        /// Must be called before LoadAsCrawlView or LoadAsIndexView.
        /// </summary>
        public void SetPagesList(ICollection<CrawledPage> pagesList, CrawlingSession session)
        {
            this.pagesList = pagesList;
            this.crawlSession = session;
        }

      
        public ICollection<CrawledPage> PagesList
        {
            get { return pagesList; }
        }

        /// <summary>
        /// Replacing this changes what SelectNode, GetPage and DoGoToReferrer can find.
        /// </summary>
        public Dictionary<string, ICrawlNode> DicCrawl
        {
            get { return dicCrawl; }
            set { dicCrawl = value; }
        }

        public int Dupes
        {
            get { return dupes; }
            set { dupes = value; }
        }

        public int MaxLevel
        {
            get { return maxLevel; }
            set { maxLevel = value; }
        }

        /** Site - Internal Folders - Files **/
        public void LoadAsCrawlView()
        {
            // A fresh model is created and bound first, so the tree is emptied even when there is
            // nothing to load.
            view.CreateNewModel();
            view.BindModelInUI();
            if (pagesList == null)
                return;
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            // Kept local and assigned to the field only after the loop, so lookups during a load
            // see the previous dictionary or null. The comparer is case-sensitive.
            Dictionary<string, ICrawlNode> dicCrawl =
                new Dictionary<string, ICrawlNode>(StringComparer.InvariantCulture);

            // This will be the module used to launch percentage events
            // and because evaluation time can be long we'll use this
            // "progressive" solution.
            var progressiveLauncher = new ProgressiveLauncher(pagesList.Count);

            foreach (var page in pagesList)
            {
                // Leaves the tree half filled and the field dictionary untouched.
                if (aborted)
                    return;
                // A non-null result means a new progress step was reached and is raised as an
                // event.
                ProgressionEventArgs eventArgs1 = progressiveLauncher.Evaluate();
                if (eventArgs1 != null)
                {
                    OnPercentageChanged(eventArgs1);
                }

                string pageKey = GetPageKey(page);
                // The first page with a given key wins; later ones are only counted.
                if (dicCrawl.ContainsKey(pageKey))
                {
                    dupes++;
                    continue;
                }
                string authority = page.UriLeftPart;
                ICrawlNode authorityNode;
                if (!dicCrawl.ContainsKey(authority))
                {
                    authorityNode = view.AddAuthorityNodeToModel(authority);
                    dicCrawl[authority] = authorityNode;
                }
                else
                    authorityNode = dicCrawl[authority];
                // The view gets the dictionary and key, so registering the new page node is left
                // to it.
                view.AppendCrawledPageTreeNodeAdv(authorityNode, page, dicCrawl, pageKey);

                // Depth 0 gives level 1, depth 2 gives level 3.
                if (page.CrawlingDepth + 1 > maxLevel)
                    maxLevel = page.CrawlingDepth + 1;
            }

            // This loop never calls OnPageAdded, so only pages already buffered by other
            // OnPageAdded calls are flushed here.
            FireIssueLists();

            stopWatch.Stop();
            this.dicCrawl = dicCrawl;
            // A last evaluation so listeners can get the closing percentage.
            ProgressionEventArgs eventArgs2 = progressiveLauncher.Evaluate();
            if (eventArgs2 != null)
            {
                OnPercentageChanged(eventArgs2);
            }
            view.LoadCompleted();
        }

        public event EventHandler<ProgressionEventArgs> PercentageChanged;
        protected virtual void OnPercentageChanged(ProgressionEventArgs e)
        {
            // The handler is copied first so a listener removed between the null check and the
            // call cannot cause a null call.
            EventHandler<ProgressionEventArgs> handler = PercentageChanged;
            if (handler != null) handler(this, e);
        }

        public void BindModelInUI()
        {
            view.BindModelInUI();
        }

        internal static string GetPageKey(CrawledPage page)
        {
            return page.UriLeftPart + page.Path;
        }

        public void AppendCrawledPage(List<CrawledPage> pages)
        {
            view.AppendCrawledPage(pages);
        }

        public static string GetRefKey(CrawledPage page)
        {
            string refPath = page.ReferrerPath;
            if (page.ReferrerLeftPart == null)
            {
                return String.IsNullOrEmpty(refPath) ? null
                    : page.UriLeftPart + refPath;
            }
            else
            {
                if (page.UriLeftPart != page.ReferrerLeftPart)
                {
                    return null;
                }
                return page.ReferrerLeftPart + refPath;
            }
        }

        public void Abort()
        {
            // A plain flag read once per page by the load loops; the current page still finishes.
            aborted = true;
        }

        /** Folders each folder of Level - NOT CONSIDERING ANY EXTERNAL SITE FOR NOW - **/
        public void LoadAsIndexView()
        {
            view.CreateNewModel();
            view.BindModelInUI();
            if (pagesList == null)
                return;
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            Dictionary<string, ICrawlNode> dicCrawl =
                new Dictionary<string, ICrawlNode>(StringComparer.InvariantCulture);
            // Folder nodes keyed like pages (authority plus "/a/b"). Keeping them apart from
            // dicCrawl lets a folder "/a" and a page "/a" each get their own node.
            Dictionary<string, ICrawlNode> dicFolders =
                new Dictionary<string, ICrawlNode>(StringComparer.InvariantCulture);

            // Path separator used to split paths into folder segments.
            char[] slash = new char[] { '/' };

            // This will be the module used to launch percentage events
            // and because evaluation time can be long we'll use this
            // "progressive" solution.
            var progressiveLauncher = new ProgressiveLauncher(pagesList.Count);

            foreach (var page in pagesList)
            {
                if (aborted)
                    return;

                ProgressionEventArgs eventArgs1 = progressiveLauncher.Evaluate();
                if (eventArgs1 != null)
                {
                    OnPercentageChanged(eventArgs1);
                }

                string pageKey = GetPageKey(page);

                if (dicCrawl.ContainsKey(pageKey))
                {
                    dupes++;
                    continue;
                }
                string authority = page.UriLeftPart;
                ICrawlNode authorityNode;
                if (!dicCrawl.ContainsKey(authority))
                {
                    authorityNode = view.AddAuthorityNodeToModel(authority);
                    dicCrawl[authority] = authorityNode;
                    // The authority node also acts as the root folder: it gets a FolderDescriptor
                    // with no parent, named after the authority.
                    dicFolders[authority] = authorityNode;

                    FolderDescriptor folder = new FolderDescriptor(authority, null);
                    folder.Name = authority;
                    authorityNode.Folder = folder;
                }
                else
                    authorityNode = dicCrawl[authority];

                // Every page is added once to its authority's folder totals, whatever its depth.
                FolderDescriptor folderLocal = authorityNode.Folder;
                folderLocal.AddPageData(page);

                string path = page.Path;
                string realPath;
                // Dropping the leading slash keeps Split from giving an empty first piece: "/a/b"
                // becomes "a/b" and then ["a","b"].
                if (path.Length > 0 && path[0] == '/')
                    realPath = path.Substring(1);
                else
                    realPath = path;
                // The query is cut off before splitting so slashes inside it create no folders.
                // "/a/b?x=1/2" gives realPath "a/b" and query "?x=1/2", which is put back onto the
                // last piece.
                int qmIndex = realPath.IndexOf('?');
                string query = String.Empty;
                if (qmIndex != -1)
                {
                    query = realPath.Substring(qmIndex);
                    realPath = realPath.Substring(0, qmIndex);
                }

                // A trailing slash yields an empty last piece: "a/" splits to ["a",""], whose
                // accumulated key is "/a/".
                string[] pieces = realPath.Split(slash);
                int pieceNo = pieces.Length;
                string accumKey = string.Empty;
                string parentKey = string.Empty;
                // Each pass extends accumKey by one segment. parentKey keeps the previous prefix,
                // which is the parent folder's key.
                for (int pieceIndex = 0; pieceIndex < pieceNo; pieceIndex++)
                {
                    parentKey = accumKey;

                    string piece = pieces[pieceIndex];
                    if ((qmIndex != -1) && (pieceIndex == (pieceNo - 1)))
                        piece += query;
                    accumKey += @"/" + piece;

                    string pieceKeyAuthority = authority + accumKey;

                    // An intermediate segment whose folder already exists only adds this page to
                    // that folder's totals. The last segment always gets a new node, so a page
                    // "/a" loaded after folder "/a" still appears.
                    if ((pieceIndex < (pieceNo - 1)) && (dicFolders.ContainsKey(pieceKeyAuthority)))
                    {
                        ICrawlNode folderNode = dicFolders[pieceKeyAuthority];
                        FolderDescriptor folderInner = folderNode.Folder;
                        folderInner.AddPageData(page);
                        continue;
                    }

                    // Only the segment whose accumulated key equals the original path becomes a
                    // page node. Every other segment becomes a folder node shown under its
                    // URL-decoded prefix, for example "/caf%C3%A9" shown as "/café".
                    CrawledPage pageToUse = accumKey == path ? page : null;
                    string pieceName = pageToUse == null ? HttpUtility.UrlDecode(accumKey) : null;
                    ICrawlNode node = view.CreateNode(pageToUse, page, accumKey, pieceName);

                    if (pageToUse != null)
                    {
                        // The key here equals GetPageKey(page), so selection by page finds it.
                        // Only this view feeds OnPageAdded, which drives the throttled issue
                        // lists.
                        dicCrawl[pieceKeyAuthority] = node;
                        OnPageAdded(page);
                    }
                    else
                    {
                        // Registered so later pages sharing this prefix reuse the folder instead
                        // of creating another.
                        dicFolders[pieceKeyAuthority] = node;
                    }
                    ICrawlNode parentNode = null;
                    // First-level segments, and any segment whose parent folder is not registered,
                    // hang directly under the authority node.
                    if (String.IsNullOrEmpty(parentKey) ||
                        (!dicFolders.TryGetValue(authority + parentKey, out parentNode)))
                    {
                        parentNode = authorityNode;
                    }
                    view.AddNodeToNode(parentNode, node);

                    // A page adds its count and bytes to its parent folder directly. A new folder
                    // instead gets its own descriptor chained to the parent and starts with this
                    // page's data.
                    folderLocal = parentNode.Folder;
                    if (pageToUse != null)
                    {
                        folderLocal.LocalPagesNr++;
                        folderLocal.LocalBytesSize += page.Bytes;
                    }
                    else
                    {
                        FolderDescriptor folderInner = new FolderDescriptor(pieceKeyAuthority, folderLocal);
                        folderInner.Name = piece;
                        folderInner.AddPageData(page);
                        node.Folder = folderInner;
                    }
                }
                // Counts all pieces, including an empty one after a trailing slash: "/a/b/" gives
                // 3.
                if (pieceNo > maxLevel)
                    maxLevel = pieceNo;
            }

            FireIssueLists();

            stopWatch.Stop();
            // Published only when the loop ran to its end, as in crawl view.
            this.dicCrawl = dicCrawl;
            ProgressionEventArgs eventArgs2 = progressiveLauncher.Evaluate();
            if (eventArgs2 != null)
            {
                OnPercentageChanged(eventArgs2);
            }
            view.LoadCompleted();
        }

        public void SafeTreeResume(double? percentage = null)
        {
            // Passes through the optional percentage for the view to use on resume.
            view.SafeTreeResume(percentage);
        }

        public void SafeTreeSuspend()
        {
            view.SafeTreeSuspend();
        }

        /// <summary>
        /// Picks the tree image index. robots.txt is tested before the status, so it always gets 7.
        /// 5xx and 4xx give 4, except 418, which gives 10. 3xx gives 5. 2xx gives 8 for XML or
        /// sitemaps, 11 for images and 1 otherwise. Anything below 200, negative codes included,
        /// gives 9, and a null page gives 0.
        /// </summary>
        public static int GetPageImageIndex(CrawledPage page)
        {
            if (page == null)
                return 0;
            if (page.Path == "/robots.txt")
                return 7;
            int i = (int)page.StatusCode;
            if (i >= 500)
            {
                return 4;
            }
            if (i >= 400)
            {
                if (i == 418)
                {
                    return 10;
                }
                return 4;
            }
            else if (i >= 300)
            {
                return 5;
            }
            else if (i >= 200)
            {
                if ((HttpFetcher.IsContentTypeXml(page.ContentType)) || (CrawledPage.IsSitemap(page)))
                    return 8;
                if (HttpFetcher.IsContentTypeImg(page.ContentType))
                    return 11;
                return 1;
            }
            else if (i < 0)
            {
                return 9;
            }
            else
                return 9;
        }

        /// <summary>
        /// Raised even with nothing selected, passing null page and folder so listeners can clear
        /// their display.
        /// </summary>
        public void DoTreeViewSelectionChanged()
        {
            ICrawlNode node = view.GetSelectedNode();
            CrawledPage page = null;
            FolderDescriptor folder = null;
            if (node != null)
            {
                page = node.Page;
                folder = node.Folder;
            }
            // A folder node normally has a null Page, and an authority node carries its root
            // folder.
            this.OnPageNodeSelected(new CrawledPageEventArgs(page, folder));
        }

        public string GetNodeText(CrawledPage page)
        {
            return page.PathDecodedBeautified;
        }

        /// <summary>
        /// Does nothing when no node is selected or the selected node has no page.
        /// </summary>
        public void DoCopyFullUrl()
        {
            CrawledPage page = GetSelectedPage();
            if (page == null)
                return;
            Uri absoluteUri = page.GetPageFullUri();
            view.CopyToClipboard(absoluteUri.ToString());
        }

        public void DoTakeScreenshot()
        {
            CrawledPage page = GetSelectedPage();
            if (page == null)
                return;
            Uri absoluteUri = page.GetPageFullUri();
            view.ShowShotTakerDialog(absoluteUri);
        }

        /// <summary>
        /// Opens the screenshot list for this page without a session argument.
        /// </summary>
        public void DoScreenshotHistory()
        {
            CrawledPage page = GetSelectedPage();
            if (page == null)
                return;

            TheApp.Instance.Commands.Invoke(
                CommandType.ScreenshotsByPage, null, page, StartProjectFormController.StartMode.LoadProject, null, null, null, -1, null);
        }

        /// <summary>
        /// The window handle is passed to the launcher together with the page URL.
        /// </summary>
        public void DoBrowseUrl(IntPtr handle)
        {
            CrawledPage page = GetSelectedPage();
            if (page == null)
                return;
            Uri absoluteUri = page.GetPageFullUri();
            BrowserLauncher.Start(absoluteUri.ToString(), handle);
        }

        /// <summary>
        /// Selection happens only if the referrer's key is in the published dictionary; otherwise
        /// nothing changes.
        /// </summary>
        public void DoGoToReferrer()
        {
            CrawledPage page = GetSelectedPage();
            if (page == null)
                return;
            Uri absoluteUri = page.GetPageReferrerFullUri();
            SelectNode(absoluteUri);
        }

        public void DoGoToLocationUrl()
        {
            CrawledPage page = GetSelectedPage();
            if (page == null)
                return;
            // Null when the page has no redirect location, in which case nothing is selected.
            Uri absoluteUri = page.GetPageLocationFullUri();
            if (absoluteUri == null)
                return;
            SelectNode(absoluteUri);
        }

        public void DoBrowseLocationUrl(IntPtr handle)
        {
            CrawledPage page = GetSelectedPage();
            if (page == null)
                return;
            Uri absoluteUri = page.GetPageLocationFullUri();
            if (absoluteUri == null)
                return;
            BrowserLauncher.Start(absoluteUri.ToString(), handle);
        }

        public void DoFindAllLinksToURL()
        {
            CrawledPage rightClickedPage = GetSelectedPage();
            if (rightClickedPage == null)
                return;
            // The page's own session is used here, not the one given to SetPagesList.
            CrawlingSession crawlSession = rightClickedPage.Session;
            if (crawlSession == null)
                return;
            if (!LinkDescriptor.InLinksCanBeEnabled(crawlSession))
                return;
            Uri absoluteUri = rightClickedPage.GetPageFullUri();

            // UrlExact matching finds links to exactly this URL.
            LinkFinderParams linkFinderOptions = new LinkFinderParams
            {
                UrlToMatch = absoluteUri,
                MatchType = EnumMatchType.UrlExact
            };

            CommandEventArgs args = new CommandEventArgs(CommandType.LinksInspection, crawlSession, null
                , StartProjectFormController.StartMode.LoadProject, null, null, null, -1, null)
            {
                LinkFinderOptions = linkFinderOptions
            };
            TheApp.Instance.Commands.Invoke(args);
        }

        /// <summary>
        /// This method uses the session from SetPagesList, because a folder carries no session of
        /// its own.
        /// </summary>
        public void DoFindAllLinksToFolder()
        {
            FolderDescriptor folder = GetSelectedFolder();
            if (folder == null)
                return;
            if (crawlSession == null)
                return;
            if (!LinkDescriptor.InLinksCanBeEnabled(crawlSession))
                return;
            Uri uri = new Uri(folder.FullPath);
            // BeginsWith matching catches links to any URL under the folder's path.
            LinkFinderParams linkFinderOptions = new LinkFinderParams
            {
                UrlToMatch = uri,
                MatchType = EnumMatchType.BeginsWith
            };

            CommandEventArgs args = new CommandEventArgs(CommandType.LinksInspection, crawlSession, null
                , StartProjectFormController.StartMode.LoadProject, null, null, null, -1, null)
            {
                LinkFinderOptions = linkFinderOptions
            };
            TheApp.Instance.Commands.Invoke(args);

        }

        public void DoFindPagesLinkingToURL()
        {
            CrawledPage rightClickedPage = GetSelectedPage();
            if (rightClickedPage == null)
                return;
            CrawlingSession crawlSession = rightClickedPage.Session;
            if (crawlSession == null)
                return;
            if (!LinkDescriptor.InLinksCanBeEnabled(crawlSession))
                return;
            string url = rightClickedPage.Url;
            // Opens the filter report with an in-links filter built from the page URL, rather than
            // the link inspection used by DoFindAllLinksToURL.
            CustomFilter filter = LinksToUrl.GetFilterForInLinks(url);
            TheApp.Instance.Commands.Invoke(
                CommandType.ReportFilters, crawlSession, null, StartProjectFormController.StartMode.LoadProject, null, null, null, -1, filter);
        }

        public void DoFindReferrerLink()
        {
            ICrawlNode crawlNode = view.GetSelectedNode();
            if (crawlNode == null)
                return;
            var page = crawlNode.Page;
            if (page == null)
                return;
            // Handled by listeners of FindReferrerLink; nothing happens here when the node is a
            // folder.
            OnFindReferrerLink(new ItemEventArgs<CrawledPage>(page));
        }

        /// <summary>
        /// Null when nothing is selected or the selected node is a folder.
        /// </summary>
        private CrawledPage GetSelectedPage()
        
        {
            ICrawlNode crawlNode = view.GetSelectedNode();
            if (crawlNode == null)
                return null;
            return crawlNode.Page;
        }

        /// <summary>
        /// Null when nothing is selected or the node has no folder descriptor.
        /// </summary>
        private FolderDescriptor GetSelectedFolder()
        {
            ICrawlNode crawlNode = view.GetSelectedNode();
            if (crawlNode == null)
                return null;
            return crawlNode.Folder;
        }

        /// <summary>
        /// A page node under the cursor takes priority over a folder node; when neither is found,
        /// no menu is shown. The view selects the hit node as it looks it up.
        /// </summary>
        public void DoRightMenuClick(float mouseX, float mouseY)
        {
            CrawledPage page = view.GetAndSelectPageNodeAt(mouseX, mouseY);
            if (page != null)
            {
                List<ContextMenuItem> items = ChooseMenuItemsForPage(page);
                view.SetMenuItemsVisibility(items);
                view.ShowContextMenu(mouseX, mouseY);
                TheApp.Instance.RaiseVSSHelpEvent(HelpPrefix + "_ContextMenu");
            }
            else
            {
                FolderDescriptor folder = view.GetAndSelectFolderNodeAt(mouseX, mouseY);
                if (folder != null)
                {
                    List<ContextMenuItem> items = ChooseMenuItemsForFolder(folder);
                    view.SetMenuItemsVisibility(items);
                    view.ShowContextMenu(mouseX, mouseY);
                    TheApp.Instance.RaiseVSSHelpEvent(HelpPrefix + "_ContextMenu");
                }
            }
        }

        private List<ContextMenuItem> ChooseMenuItemsForPage(CrawledPage page)
        {
            return HelperChooseMenuItemsForPage(page);
        }

        /// <summary>
        /// Static so other page views can build the same menu. A 301 HTML page with a referrer gets
        /// GoToReferrer, CopyFullUrl, BrowseUrl, GoToLocation and BrowseLocation. The link searches
        /// are added only if the session allows in-links and the page type matches. Screenshot
        /// items need an OK-like response with HTML content.
        /// </summary>
        public static List<ContextMenuItem> HelperChooseMenuItemsForPage(CrawledPage page)
        {
            List<ContextMenuItem> list = new List<ContextMenuItem>();
            if (!String.IsNullOrEmpty(page.ReferrerPath))
                list.Add(ContextMenuItem.GoToReferrer);
            list.Add(ContextMenuItem.CopyFullUrl);
            list.Add(ContextMenuItem.BrowseUrl);
            if (HttpFetcher.Is3xxResponse(page.StatusCode))
            {
                list.Add(ContextMenuItem.GoToLocation);
                list.Add(ContextMenuItem.BrowseLocation);
            }

            if (HttpFetcher.IsOKLikeResponse(page.StatusCode) && HttpFetcher.IsContentTypeHtml(page.ContentType))
            {
                list.Add(ContextMenuItem.TakeScreenshot);
                list.Add(ContextMenuItem.ScreenshotHistory);
            }

           // This check runs on every right-click, so page.Session may be null here.
           if (LinkDescriptor.InLinksCanBeEnabled(page.Session)
                && (page.PageType == EnumPageType.RegularPage || page.PageType == EnumPageType.SiteMayBe))
            {
                list.Add(ContextMenuItem.FindPagesLinkingToURL);
                list.Add(ContextMenuItem.FindAllLinksToURL);
            }

            if (!String.IsNullOrEmpty(page.ReferrerPath)
                && (page.PageType == EnumPageType.RegularPage || page.PageType == EnumPageType.SiteMayBe))
                list.Add(ContextMenuItem.FindReferrerLink);
            return list;
        }

        /// <summary>
        /// Folders offer only the folder-wide link search, which DoFindAllLinksToFolder serves.
        /// </summary>
        private List<ContextMenuItem> ChooseMenuItemsForFolder(FolderDescriptor folder)
        {
            List<ContextMenuItem> list = new List<ContextMenuItem>();
            list.Add(ContextMenuItem.FindAllLinksToFolder);
            return list;
        }

        public void EnableProcessEvents()
        {
            view.EnableProcessEvents();
        }

        /** node selection **/
        public void SelectNode(CrawledPage page)
        {
            if (page == null)
                return;
            // Uses the same key the loads stored, so any page that was not skipped as a duplicate
            // can be found.
            SelectNodeByPagePath(GetPageKey(page));
        }

        public void SelectNode(Uri uri)
        {
            if (uri == null)
                return;
            // A match relies on UrlHelper.GetPageKey giving a string in the same
            // authority-plus-path form as GetPageKey(CrawledPage).
            string pagePath = UrlHelper.GetPageKey(uri);

            SelectNodeByPagePath(pagePath);
        }

        public CrawledPage GetPage(Uri uri)
        {
            // Null before any load has finished and been published.
            if (this.dicCrawl == null)
                return null;
            string pagePath = UrlHelper.GetPageKey(uri);

            ICrawlNode node;
            this.dicCrawl.TryGetValue(pagePath, out node);
            if (node == null)
                return null;
            // An authority key also resolves to a node, and that node's Page may be null.
            return node.Page;
        }

        /// <summary>
        /// Fails silently when the dictionary is unset, the key is missing or the stored node is
        /// null.
        /// </summary>
        private void SelectNodeByPagePath(string pagePath)
        {
            if (this.dicCrawl == null)
                return;
            if (!this.dicCrawl.ContainsKey(pagePath))
                return;
            ICrawlNode node = this.dicCrawl[pagePath];
            if (node == null)
                return;
            view.SelectNodeByPagePath(node);
        }

        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;
        private void OnPageNodeSelected(CrawledPageEventArgs e)
        {
            EventHandler<CrawledPageEventArgs> handler = PageNodeSelected;
            if (handler != null)
                handler(this, e);
        }

        public event EventHandler<ItemEventArgs<CrawledPage>> FindReferrerLink;
        private void OnFindReferrerLink(ItemEventArgs<CrawledPage> e)
        {
            EventHandler<ItemEventArgs<CrawledPage>> handler = FindReferrerLink;
            if (handler != null)
                handler(this, e);
        }

        /** Get Issue Lists **/
        public void OnPageAdded(CrawledPage page)
        {
            // Buffers the page into the issue lists. A robots.txt page with an error status lands
            // in two lists. Non-OK pages with a status of 0 or more count as issues, and negative
            // ones as non-crawlable.
            if (page.Path == "/robots.txt")
                botPages.Add(page);
            if (!HttpFetcher.IsOKLikeResponse(page.StatusCode))
            {
                if (page.StatusCode >= 0)
                    issues.Add(page);
                else
                    nonCrawlable.Add(page);
            }
            // Throttled flush: with pages arriving at 0.0s, 0.4s and 1.2s, the first fires at
            // once, the second waits, and the third fires both buffered pages. lastFired moves
            // only when a flush happens.
            if (issues.Count > 0 || nonCrawlable.Count > 0 || botPages.Count > 0)
            {
                DateTime fired = DateTime.Now;
                    double lapse = fired.Subtract(lastFired).TotalMilliseconds;
                    // For speed feeling, fire pages are arriving each n-milliseconds
                    // with tests, this is better than waiting until the end

                    if (lapse > minFireTimeMilliseconds)
                    {
                        FireIssueLists();
                        lastFired = fired;
                    }

            }

        }

        /// <summary>
        /// Each list is copied before it is raised, so handlers keep a snapshot after Clear. Empty
        /// lists raise nothing.
        /// </summary>
        public void FireIssueLists()
        {
            if (issues.Count > 0)
            {
                List<CrawledPage> list = new List<CrawledPage>(issues);
                OnIssuesFound(new CrawledPageListEventArgs(list));
                issues.Clear();
            }
            if (nonCrawlable.Count > 0)
            {
                List<CrawledPage> list = new List<CrawledPage>(nonCrawlable);
                OnNonCrawlablesFound(new CrawledPageListEventArgs(list));
                nonCrawlable.Clear();
            }
            if (botPages.Count > 0)
            {
                List<CrawledPage> list = new List<CrawledPage>(botPages);
                OnBotPageFound(new CrawledPageListEventArgs(list));
                botPages.Clear();
            }

        }

        public event EventHandler<CrawledPageListEventArgs> IssuesFound;
        protected void OnIssuesFound(CrawledPageListEventArgs e)
        {
            EventHandler<CrawledPageListEventArgs> handler = IssuesFound;
            if (handler != null)
                handler(this, e);
        }

        public event EventHandler<CrawledPageListEventArgs> NonCrawlablesFound;
        protected void OnNonCrawlablesFound(CrawledPageListEventArgs e)
        {
            EventHandler<CrawledPageListEventArgs> handler = NonCrawlablesFound;
            if (handler != null)
                handler(this, e);
        }

        public event EventHandler<CrawledPageListEventArgs> BotPageFound;
        protected void OnBotPageFound(CrawledPageListEventArgs e)
        {
            EventHandler<CrawledPageListEventArgs> handler = BotPageFound;
            if (handler != null)
                handler(this, e);
        }


        public void FindPages()
        {
            ICollection<CrawledPage> foundPages = null;
            SearchPageCriteria searchCriteria = null;
            // The dialog searches the loaded page list and returns both the results and the
            // criteria through the ref parameters.
            view.GetFindPageDialogOutputs(pagesList, ref foundPages, ref searchCriteria);
            // A null result list means there is nothing to report, so no event is raised.
            if (foundPages == null)
                return;
            OnPageNodesFound(new CrawledPagesFoundEventArgs(foundPages, searchCriteria));
        }

        public event EventHandler<CrawledPagesFoundEventArgs> PageNodesFound;
        public void OnPageNodesFound(CrawledPagesFoundEventArgs e)
        {
            EventHandler<CrawledPagesFoundEventArgs> handler = PageNodesFound;
            if (handler != null)
                handler(this, e);
        }

        public string VSSHelpId { get; set; }
        /// <summary>
        /// Maps a tree column index (0 to 5) to a help id suffix; any other index raises nothing.
        /// </summary>
        internal void RaiseVSSHelpEvent(int index)
        {
            switch (index)
            {
                case 0: 
                    TheApp.Instance.RaiseVSSHelpEvent(VSSHelpId + "_treeColUrl");
                break;
                case 1:
                    TheApp.Instance.RaiseVSSHelpEvent(VSSHelpId + "_treeColCrawProg");
                break;
                case 2:
                    TheApp.Instance.RaiseVSSHelpEvent(VSSHelpId + "_treeColTruncated");
                break;
                case 3:
                    TheApp.Instance.RaiseVSSHelpEvent(VSSHelpId + "_treeColStatus");
                break;
                case 4:
                    TheApp.Instance.RaiseVSSHelpEvent(VSSHelpId + "_treeColTitle");
                break;
                case 5:
                    TheApp.Instance.RaiseVSSHelpEvent(VSSHelpId + "_treeColDescription");
                break;
            }
        }

        /// <summary>
        /// Items the view shows or hides according to the list passed to SetMenuItemsVisibility.
        /// </summary>
        public enum ContextMenuItem
        {
            GoToReferrer,
            CopyFullUrl,
            BrowseUrl,
            IndexingAPI,
            VerifyIndexUrlsOnGoogle,
            IndexUrlsOnGoogle,
            UnindexUrlsOnGoogle,
            UrlInspection,
            ShowInspectedUrls,
            InspectUrlFromHere,
            InspectUrls,
            GoToLocation,
            BrowseLocation,
            TakeScreenshot,
            ScreenshotHistory, 
            FindPagesLinkingToURL,
            FindAllLinksToURL,
            FindAllLinksToFolder,
            FindReferrerLink
        }

    }
}
