/*
 * Turns a flat collection of crawled pages into a tree model held by an ISiteTreeView, and turns
 * tree selections and context-menu clicks into commands and events. SetPagesList supplies the
 * pages and session, then LoadAsCrawlView or LoadAsIndexView rebuilds the model. The crawl view
 * groups pages under one node per authority. The index view also splits each path into folder
 * nodes that carry FolderDescriptor statistics. Both loads fill a key-to-node dictionary that
 * later selection and lookup calls depend on, and they report progress and batched issue lists
 * through events.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Web;
using ICSharpCode.TextEditor.Document;
using BrameVel.WinFormGui.Helpers;
using BrameVel.BL;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using System.Collections;
using BrameVel.Spider;
using BrameVel.Spider.Folder;
using BrameVel.Spider.Links;

namespace BrameVel.WinFormGui.Controls
{
    public class SiteTreeController
    {
        /// <summary>
        /// Values passed to the view's SetMenuItemsVisibility to choose which context-menu entries
        /// are shown for the clicked node.
        /// </summary>
        public enum ContextMenuItem
        {
            GoToReferrer,
            CopyFullUrl,
            BrowseUrl,
            TakeScreenshot,
            ScreenshotHistory,
            FindPagesLinkingToURL,
            FindAllLinksToURL,
            FindAllLinksToFolder,
            FindReferrerLink,
        }

        readonly object instanceLock = new object();
        /// <summary>
        /// Pages with a non-OK-like status and a non-negative code, held until FireIssueLists hands
        /// them to IssuesFound and clears them.
        /// </summary>
        readonly List<CrawledPage> issues = new List<CrawledPage>();
        /// <summary>
        /// Pages with a non-OK-like, negative status code, held until the next FireIssueLists.
        /// </summary>
        readonly List<CrawledPage> nonCrawlable = new List<CrawledPage>();
        /// <summary>
        /// Pages whose path is exactly "/robots.txt", held until the next FireIssueLists.
        /// </summary>
        readonly List<CrawledPage> botPages = new List<CrawledPage>();
        ISiteTreeView view;
        /// <summary>
        /// Deepest level seen by a load; loads only raise it, never lower or reset it.
        /// </summary>
        int maxLevel = 0;
        ICollection<CrawledPage> pagesList;
        CrawlingSession crawlSession;
        /// <summary>
        /// Node lookup filled by the last load that ran to the end; null until then, which makes
        /// GetPage and SelectNode do nothing.
        /// </summary>
        Dictionary<string, ICrawlNode> dicCrawl;
        /// <summary>
        /// Count of pages skipped because their key was already in the dictionary; both loads add
        /// to it and neither resets it.
        /// </summary>
        int dupes;
        event EventHandler<ProgressionEventArgs> percentageChanged;
        /// <summary>
        /// Once set by Abort, each load returns at its next page without storing the dictionary or
        /// calling LoadCompleted.
        /// </summary>
        bool aborted;
        /// <summary>
        /// Minimum gap between throttled FireIssueLists calls made from OnPageAdded.
        /// </summary>
        double minFireTimeMilliseconds = 1000;

        /// <summary>
        /// Links both ways: the view gets this controller, so view callbacks can reach it.
        /// </summary>
        public SiteTreeController(ISiteTreeView view)
        {
            this.view = view;
            view.Controller = this;
        }

        /// <summary>
        /// Must run before a load; with no pages a load only clears and rebinds the view model.
        /// </summary>
        public void SetPagesList(ICollection<CrawledPage> pagesList, CrawlingSession session)
        {
            this.pagesList = pagesList;
            this.crawlSession = session;
        }

        public ICollection<CrawledPage> PagesList
        {
            get
            {
                return pagesList;
            }
        }

        public Dictionary<string, ICrawlNode> DicCrawl
        {
            get { return dicCrawl; }
            set { dicCrawl = value; }
        }

        public int Dupes
        {
            get
            {
                return dupes;
            }
            set
            {
                dupes = value;
            }
        }

        public int MaxLevel
        {
            get
            {
                return maxLevel;
            }
            set { maxLevel = value; }
        }

        /// <summary>
        /// Builds a two-level tree: one authority node per UriLeftPart, with each page appended
        /// under it by the view. Page nodes and authority nodes share one dictionary, keyed by
        /// GetPageKey and by UriLeftPart.
        /// </summary>
        public void LoadAsCrawlView()
        {
            view.CreateNewModel();
            view.BindModelInUI();

            // The model is reset and bound before this check, so a null list still leaves an empty
            // tree.
            if (pagesList == null)
                return;

            var stopWatch = new Stopwatch();
            stopWatch.Start();
            var dicCrawl = new Dictionary<string, ICrawlNode>(StringComparer.InvariantCulture);
            var launcher = new ProgressiveLauncher(pagesList.Count);

            foreach (var page in pagesList)
            {
                // Returns before LoadCompleted, so the view is left with whatever part of the
                // model was already built.
                if (aborted)
                    return;

                // A null result means no progress update is due for this step.
                var progressionEventArgs = launcher.Evaluate();
                if (progressionEventArgs != null)
                    OnPercentageChanged(progressionEventArgs);

                // A second page with the same authority and path is counted in Dupes and gets no
                // node.
                var pageKey = GetPageKey(page);
                if (dicCrawl.ContainsKey(pageKey))
                {
                    dupes++;
                    continue;
                }

                // The first page of each authority creates its node; later pages reuse it from the
                // dictionary.
                var authorityKey = page.UriLeftPart;

                ICrawlNode authorityNode;

                if (!dicCrawl.ContainsKey(authorityKey))
                {
                    authorityNode = view.AddAuthorityNodeToModel(authorityKey);
                    dicCrawl[authorityKey] = authorityNode;
                }
                else
                    authorityNode = dicCrawl[authorityKey];

                view.AppendCrawledPageTreeNodeAdv(authorityNode, page, dicCrawl, pageKey);

                // Depth is zero-based, so a page at crawling depth 2 makes the tree at least 3
                // levels deep.
                if (page.CrawlingDepth + 1 > maxLevel)
                    maxLevel = page.CrawlingDepth + 1;
            }

            // Flushes any pending issue lists before the load completes.
            FireIssueLists();
            stopWatch.Stop();

            // Published only after the loop ends, so lookups never see a half-built dictionary.
            this.dicCrawl = dicCrawl;
            var progress = launcher.Evaluate();
            if (progress != null)
                OnPercentageChanged(progress);

            view.LoadCompleted();
        }

        public event EventHandler<ProgressionEventArgs> PercentageChanged
        {
            add { percentageChanged += value; }
            remove { percentageChanged -= value; }
        }

        protected virtual void OnPercentageChanged(ProgressionEventArgs e)
        {
            EventHandler<ProgressionEventArgs> handler = percentageChanged;
            if (handler != null)
                handler(this, e);
        }

        public void BindModelInUI()
        {
            view.BindModelInUI();
        }

        /// <summary>
        /// Concatenates the authority part and the path with no separator, so the path must carry
        /// its own leading slash; the index view stores page nodes under the same string.
        /// </summary>
        internal static string GetPageKey(CrawledPage page)
        {
            var res = page.UriLeftPart + page.Path;
            return res;
        }

        public void AppendCrawledPage(List<CrawledPage> pages)
        {
            view.AppendCrawledPage(pages);
        }

        /// <summary>
        /// Builds a dictionary key for the page's referrer, or null when there is none to use. A
        /// missing ReferrerLeftPart means the referrer is taken as being on the page's own
        /// authority, and an empty path then gives null.
        /// </summary>
        public static string GetRefKey(CrawledPage page)
        {
            var referrerPath = page.ReferrerPath;
            if (page.ReferrerLeftPart == null)
            {
                if (!String.IsNullOrEmpty(referrerPath))
                {
                    var key = page.UriLeftPart + referrerPath;
                    return key;
                }

                return null;
            }

            // A referrer on a different authority gets no key.
            if (page.UriLeftPart != page.ReferrerLeftPart)
                return null;

            var res = page.ReferrerLeftPart + referrerPath;
            return res;
        }

        /// <summary>
        /// Only sets the flag; the running load notices it at its next page.
        /// </summary>
        public void Abort()
        {
            this.aborted = true;
        }

        /// <summary>
        /// Builds a folder tree: authority node, then one folder node per path segment, then the
        /// page node. Folder nodes share a FolderDescriptor chain that gathers page statistics.
        /// Example for path "/a/b/c.html?x=1": segments "a" and "b" become folders at
        /// authority+"/a" and authority+"/a/b", and "c.html?x=1" becomes the page node.
        /// </summary>
        public void LoadAsIndexView()
        {
            view.CreateNewModel();
            view.BindModelInUI();

            if (pagesList == null)
                return;

            var stopWatch = new Stopwatch();
            stopWatch.Start();
            var dicCrawl = new Dictionary<string, ICrawlNode>(StringComparer.InvariantCulture);
            // Holds authority and folder nodes by full folder path, apart from dicCrawl, which
            // holds authority and page nodes.
            var directories = new Dictionary<string, ICrawlNode>(StringComparer.InvariantCulture);
            var slashArray = new char[] { '/' };

            var launcher = new ProgressiveLauncher(pagesList.Count);

            foreach (var page in pagesList)
            {
                if (aborted)
                    return;

                var progressionEventArgs = launcher.Evaluate();
                if (progressionEventArgs != null)
                    OnPercentageChanged(progressionEventArgs);

                var pageKey = GetPageKey(page);

                // The key matches the key the page node is stored under below, because the rebuilt
                // path equals Path when Path starts with a slash.
                var pageWasAlreadyInCrawl = dicCrawl.ContainsKey(pageKey);
                if (pageWasAlreadyInCrawl)
                {
                    dupes++;
                    continue;
                }

                var authorityKey = page.UriLeftPart;

                ICrawlNode authorityNode;

                if (!dicCrawl.ContainsKey(authorityKey))
                {
                    authorityNode = view.AddAuthorityNodeToModel(authorityKey);
                    dicCrawl[authorityKey] = authorityNode;
                    directories[authorityKey] = authorityNode;
                    // The authority node's descriptor is the root of every folder chain under it.
                    var authorityDescriptor = new FolderDescriptor(authorityKey);
                    authorityDescriptor.Name = authorityKey;
                    authorityNode.Folder = authorityDescriptor;
                }
                else
                    authorityNode = dicCrawl[authorityKey];

                var currentAuthorityDescriptor = authorityNode.Folder;
                // Every non-duplicate page is counted once in its authority descriptor.
                currentAuthorityDescriptor.AddPageData(page);

                var p = page.Path;
                string path;
                // The leading slash is dropped so that Split does not yield an empty first
                // segment; it is added back per segment below.
                if (p.Length > 0 && p[0] == '/')
                    path = p.Substring(1);
                else
                    path = p;

                // The query string is cut off before splitting, so slashes inside it never create
                // folders, and it is stuck back onto the last segment.
                var ind = path.IndexOf('?');
                var specialPath = String.Empty;
                if (ind != -1)
                {
                    specialPath = path.Substring(ind);
                    path = path.Substring(0, ind);
                }

                // A trailing slash leaves an empty last segment. For example, "/a/" gives "a" and
                // "", so the page sits under folder "/a" as the node "/a/".
                var chunks = path.Split(slashArray);
                var count = chunks.Length;

                var concatEncodedUntilNow = String.Empty;
                var concatEncodedUntilPrevious = String.Empty;
                // Each pass extends the encoded prefix by one segment and remembers the previous
                // prefix so that the parent folder can be found.
                for (int i0 = 0; i0 < count; i0++)
                {
                    concatEncodedUntilPrevious = concatEncodedUntilNow;
                    var chunk = chunks[i0];
                    if (ind != -1 && i0 == count - 1)
                        chunk += specialPath;

                    concatEncodedUntilNow += '/' + chunk;

                    var folderPath = authorityKey + concatEncodedUntilNow;

                    // Only the last segment can be a page; all earlier ones are folders.
                    var isDir = i0 < count - 1;

                    var folderAlreadyExists = directories.ContainsKey(folderPath);
                    // An existing folder only gets this page's data added; no node is created
                    // again.
                    if (isDir && folderAlreadyExists)
                    {
                        var dirNode = directories[folderPath];
                        var dirDescriptor = dirNode.Folder;
                        dirDescriptor.AddPageData(page);
                        continue;
                    }

                    CrawledPage nodePage;
                    // A page node is made only when the rebuilt prefix equals the original path. A
                    // path without a leading slash never matches, so its last segment becomes a
                    // folder node instead.
                    if (concatEncodedUntilNow == p)
                        nodePage = page;
                    else
                        nodePage = null;

                    string decodedText;

                    // Folder nodes get a URL-decoded label built from their encoded prefix; page
                    // nodes get null.
                    if (nodePage == null)
                    {
                        var url = concatEncodedUntilNow;
                        decodedText = HttpUtility.UrlDecode(url);
                    }
                    else
                        decodedText = null;

                    var node = view.CreateNode(nodePage, page, concatEncodedUntilNow, decodedText);
                    // Page nodes go into dicCrawl and trigger the issue bookkeeping, while folder
                    // nodes go into directories for later segments and pages to reuse.
                    if (nodePage != null)
                    {
                        dicCrawl[folderPath] = node;
                        OnPageAdded(page);
                    }
                    else directories[folderPath] = node;

                    ICrawlNode parent = null;
                    // Every earlier segment was found in or added to directories on the previous
                    // pass, so the fallback to the authority node happens only for the first
                    // segment.
                    if (String.IsNullOrEmpty(concatEncodedUntilPrevious) ||
                        !directories.TryGetValue(authorityKey + concatEncodedUntilPrevious, out parent))
                        parent = authorityNode;
                    view.AddNodeToNode(parent, node);

                    var parentFolder = parent.Folder;

                    // A page adds to its direct parent's local count and bytes. A new folder gets
                    // a descriptor chained to its parent and named by the raw segment, query
                    // included, and it counts this page.
                    if (nodePage != null)
                    {
                        parentFolder.LocalPagesNr += 1;
                        parentFolder.LocalBytesSize += page.Bytes;
                    }
                    else
                    {
                        var directoryDescriptor = new FolderDescriptor(folderPath, parentFolder);
                        directoryDescriptor.Name = chunk;
                        directoryDescriptor.AddPageData(page);
                        node.Folder = directoryDescriptor;
                    }

                }

                // The depth here is the number of segments, so "/a/b/c.html" gives 3.
                if (count > maxLevel)
                    maxLevel = count;
            }

            FireIssueLists();
            stopWatch.Stop();

            // As in the crawl view, the dictionary is published only after a full pass.
            this.dicCrawl = dicCrawl;
            var progress = launcher.Evaluate();
            if (progress != null)
                OnPercentageChanged(progress);

            view.LoadCompleted();
        }

        public void SafeTreeResume(double? percentage = null)
        {
            view.SafeTreeResume(percentage);
        }

        public void SafeTreeSuspend()
        {
            view.SafeTreeSuspend();
        }

        /// <summary>
        /// Maps a page to an image index. A null page gives 0, robots.txt gives 7, 5xx gives 4, and
        /// 4xx gives 4 except 418, which gives 10. 3xx gives 5. 2xx gives 8 for XML or sitemaps, 11
        /// for images and 1 otherwise. For example, 404 gives 4 and 301 gives 5.
        /// </summary>
        public static int GetPageImageIndex(CrawledPage page)
        {
            if (page == null)
                return 0;

            if (page.Path == "/robots.txt")
                return 7;

            var statusCode = (int)page.StatusCode;
            if (statusCode >= 500)
                return 4;
            if (statusCode >= 400)
                return statusCode == 418 ? 10 : 4;
            if (statusCode >= 300)
                return 5;
            if (statusCode >= 200)
            {
                if (HttpFetcher.IsContentTypeXml(page.ContentType) ||
                    CrawledPage.IsSitemap(page))
                    return 8;

                if (HttpFetcher.IsContentTypeImg(page.ContentType))
                    return 11;

                return 1;
            }

            // Any code below 200, negative ones included, ends here with 9.
            if (statusCode < 0)
                return 9;
            return 9;
        }

        /// <summary>
        /// Raises PageNodeSelected even when nothing is selected, with page and folder both null. A
        /// folder node gives a null page.
        /// </summary>
        public void DoTreeViewSelectionChanged()
        {
            var node = view.GetSelectedNode();
            CrawledPage p = null;
            FolderDescriptor f = null;
            if (node != null)
            {
                p = node.Page;
                f = node.Folder;
            }

            OnPageNodeSelected(new CrawledPageEventArgs(p, f));
        }

        public string GetNodeText(CrawledPage page)
        {
            var r = page.PathDecodedBeautified;
            return r;
        }

        /// <summary>
        /// Each Do* action works on the page of the selected node and does nothing for folder nodes
        /// or an empty selection.
        /// </summary>
        public void DoCopyFullUrl()
        {
            var page = GetSelectedPage();
            if (page == null)
                return;

            var uri = page.GetPageFullUri();
            view.CopyToClipboard(uri.ToString());
        }

        public void DoTakeScreenshot()
        {
            var page = GetSelectedPage();
            if (page == null)
                return;

            var uri = page.GetPageFullUri();
            view.ShowShotTakerDialog(uri);
        }

        public void DoScreenshotHistory()
        {
            var page = GetSelectedPage();
            if (page == null)
                return;

            ObjectModel.TheApp.Instance.Commands.Invoke(ObjectModel.CommandType.ScreenshotsByPage, null, page);
        }

        public void DoBrowseUrl(IntPtr handle)
        {
            var page = GetSelectedPage();
            if (page == null)
                return;

            var uri = page.GetPageFullUri();
            BrowserLauncher.Start(uri.ToString(), handle);
        }

        /// <summary>
        /// The referrer node is found by key in the dictionary from the last full load, so nothing
        /// is selected when the referrer was never loaded.
        /// </summary>
        public void DoGoToReferrer()
        {
            var page = GetSelectedPage();
            if (page == null)
                return;

            var uri = page.GetPageReferrerFullUri();
            this.SelectNode(uri);
        }

        public void DoFindAllLinksToURL()
        {
            var page = GetSelectedPage();
            if (page == null)
                return;

            if (page.Session == null)
                return;

            // The link inspection commands need in-links to be enabled for the session; otherwise
            // they return silently.
            if (!LinkDescriptor.InLinksCanBeEnabled(page.Session))
                return;

            var currenPageFullUri = page.GetPageFullUri();
            // Equal matching finds links that point at exactly this page's full URI.
            var findParams = new BL.Links.LinkFinderParams {UrlToMatch = currenPageFullUri, MatchType = BL.Links.EnumMatchType.Equal};
            var command = new ObjectModel.CommandEventArgs(ObjectModel.CommandType.LinksInspection, page.Session)
            {
                LinkFinderOptions = findParams
            };

            ObjectModel.TheApp.Instance.Commands.Invoke(command);
        }

        public void DoFindAllLinksToFolder()
        {
            var folder= GetSelectedFolder();
            if (folder == null)
                return;

            if (crawlSession == null)
                return;

            if (!LinkDescriptor.InLinksCanBeEnabled(crawlSession))
                return;


            // Uses the controller's session from SetPagesList, not the page's session. FullPath
            // must parse as an absolute URI, or the Uri constructor throws.
            var uri = new Uri(folder.FullPath);
            
            // StartsWith matching finds links to any URL under this folder.
            var findParams = new BL.Links.LinkFinderParams { UrlToMatch = uri, MatchType = BL.Links.EnumMatchType.StartsWith };
            var command = new ObjectModel.CommandEventArgs(ObjectModel.CommandType.LinksInspection, crawlSession)
            {
                LinkFinderOptions = findParams
            };

            ObjectModel.TheApp.Instance.Commands.Invoke(command);
        }

        public void DoFindPagesLinkingToURL()
        {
            var page = GetSelectedPage();
            if (page == null)
                return;
            if (page.Session == null)
                return;

            if (!LinkDescriptor.InLinksCanBeEnabled(page.Session))
                return;

            var url = page.Url;
            // Opens the two-level reports view for the page's session, filtered to pages that link
            // in to this URL.
            CustomFilter customFilter = BL.Filters.LinksToUrl.GetFilterForInLinks(url);
            ObjectModel.TheApp.Instance.Commands.Invoke(ObjectModel.CommandType.TwoLevelReports, page.Session, null,
                FrameworkForms.StartProjectFormController.StartMode.LoadProject, null, null, null, -1, customFilter);
        }

        /// <summary>
        /// Raises FindReferrerLink with the selected page; folder nodes and an empty selection
        /// raise nothing.
        /// </summary>
        public void DoFindReferrerLink()
        {
            var node = view.GetSelectedNode();
            if (node == null)
                return;

            var page = node.Page;

            if (page == null)
                return;

            OnFindReferrerLink(new ItemEventArgs<CrawledPage>(page));
        }

        /// <summary>
        /// Null when nothing is selected or when the selected node is a folder with no page.
        /// </summary>
        CrawledPage GetSelectedPage()
        {
            var n = view.GetSelectedNode();
            if (n == null)
                return null;

            var p = n.Page;
            return p;
        }

        FolderDescriptor GetSelectedFolder()
        {
            var n = view.GetSelectedNode();
            if (n == null)
                return null;

            var p = n.Folder;
            return p;
        }

        /// <summary>
        /// Tries a page node at the point first and a folder node only if there is none; when
        /// neither is found no menu is shown.
        /// </summary>
        public void DoRightMenuClick(float mouseX, float mouseY)
        {
            var page = view.GetAndSelectPageNodeAt(mouseX, mouseY);
            if (page != null)
            {
                var menuItems = ChooseMenuItemsForPage(page);
                view.SetMenuItemsVisibility(menuItems);
                view.ShowContextMenu(mouseX, mouseY);
            }
            else
            {
                var folder = view.GetAndSelectFolderNodeAt(mouseX, mouseY);
                if (folder != null)
                {
                    var menuItems = ChooseMenuItemsForFolder(folder);
                    view.SetMenuItemsVisibility(menuItems);
                    view.ShowContextMenu(mouseX, mouseY);
                }
            }
        }

        List<ContextMenuItem> ChooseMenuItemsForPage(CrawledPage page)
        {
            var result = HelperChooseMenuItemsForPage (page);
            return result;
        }

        /// <summary>
        /// Static so the same menu rules can be applied to a page outside the tree.
        /// </summary>
        public static List<ContextMenuItem> HelperChooseMenuItemsForPage(CrawledPage page)
        {
            var res = new List<ContextMenuItem>();

            if (!String.IsNullOrEmpty(page.ReferrerPath))
                res.Add(ContextMenuItem.GoToReferrer);

            // Copy and browse are offered for every page.
            res.Add(ContextMenuItem.CopyFullUrl);
            res.Add(ContextMenuItem.BrowseUrl);

            var statusCode = page.StatusCode;
            var contentType = page.ContentType;
            // Screenshots are offered only for OK-like responses with HTML content.
            if (HttpFetcher.IsOKLikeResponse(statusCode) && HttpFetcher.IsContentTypeHtml(contentType))
            {
                res.Add(ContextMenuItem.TakeScreenshot);
                res.Add(ContextMenuItem.ScreenshotHistory);
            }

            // The link searches also require the page to be indexable or non-indexable.
            var linksEnabled = LinkDescriptor.InLinksCanBeEnabled(page.Session);
            if (linksEnabled)
            {
                var t = page.PageType;

                if (t == EnumPageType.Indexable || t == EnumPageType.NoIndexable)
                {
                    res.Add(ContextMenuItem.FindPagesLinkingToURL);
                    res.Add(ContextMenuItem.FindAllLinksToURL);
                }
            }

            // FindReferrerLink needs a referrer path and one of the same two page types.
            if (!String.IsNullOrEmpty(page.ReferrerPath))
            {
                var t = page.PageType;

                if (t == EnumPageType.Indexable || t == EnumPageType.NoIndexable)
                    res.Add(ContextMenuItem.FindReferrerLink);
            }


            return res;
        }

        /// <summary>
        /// Folders always get the same single entry; the folder argument is not consulted.
        /// </summary>
        List<ContextMenuItem> ChooseMenuItemsForFolder(FolderDescriptor folder)
        {
            return new List<ContextMenuItem>
                       {
                           ContextMenuItem.FindAllLinksToFolder
                       };
        }

        public void EnableProcessEvents()
        {
            view.EnableProcessEvents();
        }

        /// <summary>
        /// Looks the page up by GetPageKey; nothing is selected when there is no finished load or
        /// no matching node.
        /// </summary>
        public void SelectNode(CrawledPage page)
        {
            if (page == null)
                return;

            this.SelectNodeByPagePath(GetPageKey(page));
        }

        /// <summary>
        /// Uses UrlHelper's key, which must match the keys the loads stored for the node to be
        /// found.
        /// </summary>
        public void SelectNode(Uri uri)
        {
            if (uri == null)
                return;

            this.SelectNodeByPagePath(UrlHelper.GetPageKey(uri));
        }

        /// <summary>
        /// Can return null for an authority node, because that node shares the dictionary with page
        /// nodes.
        /// </summary>
        public CrawledPage GetPage(Uri uri)
        {
            if (dicCrawl == null)
                return null;

            var key = UrlHelper.GetPageKey(uri);
            ICrawlNode node;
            dicCrawl.TryGetValue(key, out node);
            if (node == null)
                return null;

            var page = node.Page;
            return page;
        }

        /// <summary>
        /// Silently ignores unknown keys and null nodes, so callers need not check first.
        /// </summary>
        void SelectNodeByPagePath(string pagePath)
        {
            if (dicCrawl == null)
                return;

            var keyExists = dicCrawl.ContainsKey(pagePath);
            if (!keyExists)
                return;

            var node = dicCrawl[pagePath];

            if (node == null)
                return;

            view.SelectNodeByPagePath(node);
        }

        event EventHandler<CrawledPageEventArgs> pageNodeSelected;

        event EventHandler<ItemEventArgs<CrawledPage>> findReferrerLink;

        public event EventHandler<CrawledPageEventArgs> PageNodeSelected
        {
            add { pageNodeSelected += value; }
            remove { pageNodeSelected -= value; }
        }

        void OnPageNodeSelected(CrawledPageEventArgs e)
        {
            var handler = pageNodeSelected;
            if (handler != null)
                handler(this, e);
        }

        public event EventHandler<ItemEventArgs<CrawledPage>> FindReferrerLink
        {
            add
            {
                findReferrerLink += value;
            }
            remove
            {
                findReferrerLink -= value;
            }
        }

        void OnFindReferrerLink(ItemEventArgs<CrawledPage> e)
        {
            var handler = findReferrerLink;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Sorts the new page into the pending lists and flushes them at most about once per
        /// second. LastFired starts at its default value, so the first qualifying page flushes at
        /// once.
        /// </summary>
        public void OnPageAdded(CrawledPage page)
        {
            if (page.Path == "/robots.txt")
                this.botPages.Add(page);

            // The else belongs to the inner if, so only non-OK-like pages are sorted: negative
            // codes go to nonCrawlable and the rest go to issues.
            var statusCode = page.StatusCode;
            if (!HttpFetcher.IsOKLikeResponse(statusCode))
                if ((int)statusCode >= 0)
                    this.issues.Add(page);
                else this.nonCrawlable.Add(page);

            // A robots.txt page alone is enough to start a flush.
            if (issues.Count != 0 || nonCrawlable.Count != 0 || this.botPages.Count!=0)
            {
                var now = DateTime.Now;
                var timePassed = now.Subtract(lastFired).TotalMilliseconds;
                if (timePassed > minFireTimeMilliseconds)
                {
                    this.FireIssueLists();
                    lastFired = now;
                }
            }
        }

        /// <summary>
        /// Each list that is not empty is copied, raised in its own event and then cleared, so
        /// handlers keep their snapshot after the clear. Issues are raised first, then
        /// non-crawlables, then bot pages.
        /// </summary>
        public void FireIssueLists()
        {
            if (issues.Count != 0)
            {
                var l = new List<CrawledPage>(this.issues);
                this.OnIssuesFound(new CrawledPageListEventArgs(l));
                this.issues.Clear();
            }
            if (nonCrawlable.Count != 0)
            {
                var l = new List<CrawledPage>(this.nonCrawlable);
                this.OnNonCrawlablesFound(new CrawledPageListEventArgs(l));
                this.nonCrawlable.Clear();
            }
            if (this.botPages.Count != 0)
            {
                var l = new List<CrawledPage>(this.botPages);
                this.OnBotPageFound(new CrawledPageListEventArgs(l));
                this.botPages.Clear();
            }
        }

        event EventHandler<CrawledPageListEventArgs> issuesFound;

        public event EventHandler<CrawledPageListEventArgs> IssuesFound
        {
            add
            {
                issuesFound += value;
            }
            remove
            {
                issuesFound -= value;
            }
        }

        protected void OnIssuesFound(CrawledPageListEventArgs e)
        {
            var h = issuesFound;
            if (h != null)
                h(this, e);
        }

        event EventHandler<CrawledPageListEventArgs> nonCrawlablesFound;

        public event EventHandler<CrawledPageListEventArgs> NonCrawlablesFound
        {
            add
            {
                nonCrawlablesFound += value;
            }
            remove
            {
                nonCrawlablesFound -= value;
            }
        }

        protected void OnNonCrawlablesFound(CrawledPageListEventArgs e)
        {
            var h = nonCrawlablesFound;
            if (h != null)
                h(this, e);
        }

        event EventHandler<CrawledPageListEventArgs> botPageFound;

        public event EventHandler<CrawledPageListEventArgs> BotPageFound
        {
            add
            {
                botPageFound += value;
            }
            remove
            {
                botPageFound -= value;
            }
        }

        protected void OnBotPageFound(CrawledPageListEventArgs e)
        {
            var h = botPageFound;
            if (h != null)
                h(this, e);
        }
        /// <summary>
        /// Time of the last throttled flush from OnPageAdded; flushes made by the loads do not
        /// update it.
        /// </summary>
        DateTime lastFired;

        /// <summary>
        /// The view fills the results and filter through the ref arguments; a null result means no
        /// search to report and no event.
        /// </summary>
        public void FindPages()
        {
            ICollection<CrawledPage> output = null;
            BL.SearchStuff.SearchPageCriteria outFilter = null;
            this.view.GetFindPageDialogOutputs(pagesList, ref output, ref outFilter);

            if (output == null)
                return;

            OnPageNodesFound(new BL.SearchStuff.CrawledPagesFoundEventArgs(output, outFilter));
        }

        event EventHandler<BL.SearchStuff.CrawledPagesFoundEventArgs> pageNodesFound;

        public event EventHandler<BL.SearchStuff.CrawledPagesFoundEventArgs> PageNodesFound
        {
            add
            {
                pageNodesFound += value;
            }
            remove
            {
                pageNodesFound -= value;
            }
        }

        public void OnPageNodesFound(BL.SearchStuff.CrawledPagesFoundEventArgs e)
        {
            var handler = this.pageNodesFound;
            if (handler != null)
                handler(this,e);
        }
    }
}
