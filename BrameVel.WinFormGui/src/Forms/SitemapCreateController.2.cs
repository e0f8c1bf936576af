/*
 * Builds the tab where the user picks crawled pages of one session and exports them as an XML
 * sitemap. PrepareData loads the session's pages, keeps indexable HTML pages and redirects with
 * OK-like responses, sorts them by decoded path, groups them by scheme plus authority and has the
 * view build one tree model per authority into authDic. LoadUIOnDataReady binds the authority
 * grid, chooses the tree to show first and raises CheckedPagesChanged. The handler that Load
 * attaches to that event rebuilds the preview grid, so the preview only refreshes after Load has
 * run. The preview and DoExport both use GetOrderedPagesToExport, so the written file follows the
 * order shown in the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrameVel.BL;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.Spider;
using System.Globalization;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.FrameworkForms;
using System.IO;
using BrameVel.BL.XmlSitemaps;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.Helpers;
using BrameVel.Spider.DB;
using BrameVel.WinFormGui.GuiInterfaces;
using System.Diagnostics;
using Aga.Controls.Tree;
using BrameVel.BL.Formatters;
using BrameVel.BL.Descriptors;

namespace BrameVel.WinFormGui.Forms
{
    public class SitemapCreateController : TabFormController, ICloseController, ICrawlSessionViewer
    {
        #region parameters

        /// <summary> Index treeview's partner for the works</summary>
        private ISitemapCreateView view = null;

        // Passed from parent
        private CrawlingSession crawlSession = null;

        // Crawling session's data
        private SessionData sessionData = null;

        /// <summary>
        /// Holds the filtered pages sorted by decoded path; its Count is the first number in the
        /// status text.
        /// </summary>
        private List<CrawledPage> pagesList = null;

        /// <summary>
        /// Count of all edition-filtered pages before the sitemap filter, used as the total in the
        /// status text and in CountsComputed.
        /// </summary>
        private int totItems = 0;

        private int totHttpRequests = 0;

        /// <summary>Dictionary of authorities and pages</summary>
        private SortedDictionary<string, ModelAndDic> authDic = null;

        /// <summary>Current tree model, for spare a rebind of the same</summary>
        private ModelAndDic currModelAndDic = null;

        /// <summary>
        /// Max crawling deep to report
        /// </summary>
        private int maxLevel = 0;
        public int MaxLevel
        {
            get { return maxLevel; }
            set { maxLevel = value; }
        }

        /// <summary>
        /// Dupes to report
        /// </summary>
        private int dupes = 0;
        public int Dupes
        {
            get { return dupes; }
            set { dupes = value; }
        }

        /// <summary>
        /// the session header controller
        /// </summary>
        private BrameVel.WinFormGui.Controls.SessionHeadDescriptorController sessionHeadDescriptor = null;

        /// <summary>
        /// The sitemap mask filter controller
        /// </summary>
        private BrameVel.WinFormGui.Controls.XmlSitemapExportOptionsUIController sitemapOptionsUI = null;

        #endregion

        #region constructors

        /// <summary>
        /// The session header controller comes from the view, but the options controller is created
        /// here. Its NeedToRefreshPreview event is routed to OnCheckedPagesChanged, so any change
        /// of an export option reorders and rebinds the preview grid.
        /// </summary>
        public SitemapCreateController(ISitemapCreateView view)
            : base(view)
        {
            this.view = view;
            sessionHeadDescriptor = view.GetSessionHeadDescriptorView().Controller;

            sitemapOptionsUI = new XmlSitemapExportOptionsUIController(view.GetXmlSitemapExportOptionsUIView());
            sitemapOptionsUI.NeedToRefreshPreview += sitemapOptionsUI_NeedToRefreshPreview;
        }

        void sitemapOptionsUI_NeedToRefreshPreview(object sender, EventArgs e)
        {
            OnCheckedPagesChanged(e);
        }

        /// <summary>
        /// Without this call CheckedPagesChanged has no handler, and neither checking pages nor
        /// changing options updates the grid or the selected-pages count.
        /// </summary>
        public void Load()
        {
            // Linking of checked events with auto refresh UI
            CheckedPagesChanged += (snd, ev) =>
            {
                // ProcessEvents stays false until LoadUIOnDataReady has bound the tree, and it is
                // set to false during a rebind. A nested raise of CheckedPagesChanged during
                // BindCheckedPages therefore returns at once instead of recursing, and finally
                // turns events back on even if binding throws.
                if (!view.ProcessEvents) { return; }
                try
                {
                    view.ProcessEvents = false;
                    BindCheckedPages();
                }
                finally
                {
                    view.ProcessEvents = true;
                }
            };
        }

        /// <summary>
        /// Reacts to the change of the selection event
        /// </summary>
        public void treeViewAdv_SelectionChanged()
        {
            // Keeps the grid in step with the tree; DataGridCellEnter does the same in the other
            // direction.
            var pg = view.GetSelectedPageOnTree();
            view.SelectPageOnGrid(pg);
        }

        #endregion

        #region public methods

        /// <summary>
        /// Compares references, so only the exact CrawlingSession instance given to SetStartingData
        /// activates this tab, not an equal copy.
        /// </summary>
        public bool ShouldIBeActivated(object parameter)
        {
            return object.ReferenceEquals(crawlSession, parameter);
        }

        public override void SetStartingData(object data)
        {
            // The cast throws if data is not a CrawlingSession. A null is accepted, and
            // PrepareData then loads nothing.
            crawlSession = (CrawlingSession)data;
            base.SetStartingData(data);
        }

        /// <summary>
        /// Local text setter that set text for this view
        /// </summary>
        public override void SetSpecializedLocalText()
        {
            string tabtitle = GetSpecializedLocalText(crawlSession);

            // Tab title
            ((ITabFormView)view).TabTitle = tabtitle;

            base.SetSpecializedLocalText();
        }

        /// <summary>
        /// Static, so the title can be built without a controller. The localized mask gets the
        /// domain, the start date and the display name as arguments 0, 1 and 2.
        /// </summary>
        public static string GetSpecializedLocalText(CrawlingSession crawlSession)
        {
            string name = ViewSessionFormController.GetSessionNameForUI(crawlSession.SessionName);
            string text = Strings.TitleCreateSitemapMask;
            string tabtitle = string.Format(CultureInfo.CurrentCulture, text, crawlSession.Domain, crawlSession.StartDate, name);

            return tabtitle;
        }

        /// <summary>
        /// Every result is stored in a field for LoadUIOnDataReady. When crawlSession is null,
        /// authDic and pagesList stay null.
        /// </summary>
        protected override void PrepareData()
        {
            if (crawlSession != null)
            {
                sessionData = LoadSessionPagesFromDB(crawlSession);
                var pages = sessionData.EditionFilteredPagesList;
                
                OnDataProcessing(EventArgs.Empty);

                // Create some resources
                IMemoryAvailableTester memoryTester = null;
                PageContentsBuffer contents = new PageContentsBuffer(memoryTester);

                // Filter for the sheets
                List<CrawledPage> tmp = new List<CrawledPage>();
                foreach (CrawledPage pg in pages)
                {
                    if (pg.PageType == EnumPageType.TextHtml || 
                        pg.PageType == EnumPageType.Redirect)
                    {
                        // A page passes only when its status code is non-negative, it was
                        // explored, its path is not /robots.txt and HttpFetcher treats the status
                        // as OK-like.
                        if (pg.StatusCode >= 0 &&
                            pg.EunumCrawlStatus == NonExploredReason.None &&
                            pg.Path != "/robots.txt" &&
                            HttpFetcher.IsOKLikeResponse(pg.StatusCode))
                        {
                            // The enclosing check already limits the type to TextHtml or Redirect,
                            // so the first two terms are false here and the test comes down to an
                            // HTML content type.
                            if (pg.PageType != EnumPageType.TextHtml &&
                                pg.PageType != EnumPageType.Redirect ||
                                HttpFetcher.IsContentTypeHtml(pg.ContentType))
                            {
                                // Index is nullable. An explicit false drops the page, while true
                                // or no value keeps it.
                                if (pg.Index.HasValue)
                                {
                                    if (! pg.Index.Value) { continue; }
                                }
                                tmp.Add(pg);
                            }
                        }
                    }
                }

                // Sort by path compare
                List<CrawledPage> pages2 = new List<CrawledPage>(tmp);
                // String.CompareTo uses the current culture. Sorting before grouping makes each
                // authority's list arrive in path order, because grouping keeps the order of
                // insertion.
                pages2.Sort(
                    delegate (CrawledPage x, CrawledPage y)
                    {
                        return x.PathDecoded.CompareTo(y.PathDecoded);
                    });

                // Divide pages for scheme+authority
                SortedDictionary<string, List<CrawledPage>> pageListsByAuth = new SortedDictionary<string, List<CrawledPage>>(StringComparer.InvariantCultureIgnoreCase);
                // Pages whose UriLeftPart is null or empty are left out of every authority group
                // and of the trees.
                foreach (var pg in pages2)
                {
                    // Obtain URI
                    string authKey = pg.UriLeftPart; // scheme + authority
                    if (! string.IsNullOrEmpty(authKey))
                    {
                        List<CrawledPage> pageList;
                        if (! pageListsByAuth.ContainsKey(authKey))
                        {
                            pageList = new List<CrawledPage>();
                            pageListsByAuth[authKey] = pageList;
                        }
                        else
                        {
                            pageList = pageListsByAuth[authKey];
                        }

                        pageList.Add(pg);
                    }
                }

                Stopwatch sw = new Stopwatch();
                sw.Start();
                {
                    // Create a list of pages for each authority that is in the index
                    authDic = new SortedDictionary<string, ModelAndDic>(StringComparer.InvariantCultureIgnoreCase);

                    foreach (var auth in pageListsByAuth.Keys)
                    {
                        // The view builds the tree model and the path index for each authority.
                        // The returned ModelAndDic feeds the authority grid, the tree binding and
                        // SelectNodeByPagePath.
                        authDic[auth] = view.BuildIndexTreeModel(auth, pageListsByAuth[auth]);
                    }

                    // Be sure that the base uri authority is at least initialized
                    var baseUri = crawlSession.BaseUri;
                    if (! string.IsNullOrEmpty(baseUri))
                    {
                        string baseAuth = new Uri(baseUri).GetLeftPart(UriPartial.Authority);
                        if (!authDic.ContainsKey(baseAuth))
                        {
                            authDic[baseAuth] = view.BuildIndexTreeModel(baseAuth, new List<CrawledPage>());
                        }
                    }
                }
                sw.Stop();

                // Assigned only after authDic is complete; LoadUIOnDataReady reads
                // pagesList.Count.
                pagesList = pages2;

                // Counts the pages before the sitemap filter, unlike pagesList.
                totItems = pages.Count;
                totHttpRequests = sessionData.TotHttpRequests;
                OnDataProcessed(EventArgs.Empty);
            }

            base.PrepareData();
        }

        protected override void LoadUIOnDataReady()
        {
            // The tab can be closed while data is still loading. A cleared or disposed view ends
            // the method here.
            if (view == null || ((ICloseView)view).IsFormDisposed) { return; }

            // Session header
            sessionHeadDescriptor.SetSessionName(crawlSession.SessionName);
            // A session without a base URI is shown with the localized list-crawl label in
            // parentheses.
            string url = !string.IsNullOrEmpty(crawlSession.BaseUri) ? crawlSession.BaseUri.ToString() : "(" + Strings.EnumCrawlTypeByList + ")";
            sessionHeadDescriptor.SetStartURL(url);

            // Derived the same way as in PrepareData, so the key is sure to exist in authDic when
            // BaseUri is set.
            string baseAuth = string.IsNullOrEmpty(crawlSession.BaseUri) ? null: new Uri(crawlSession.BaseUri).GetLeftPart(UriPartial.Authority);
            view.AuthGridSortableBind(new List<ModelAndDic>(authDic.Values), baseAuth);

            if (baseAuth != null)
            {
                currModelAndDic = authDic[baseAuth];
            }
            else if (authDic.Count > 0)
            {
                // SortedDictionary enumerates keys in case-insensitive order, so this is the
                // alphabetically first authority. With no base URI and no authorities,
                // currModelAndDic stays null and no tree is bound.
                currModelAndDic = authDic.ElementAt(0).Value; // First in alphabetical order
            }

            // Bind the tree to the model
            if (currModelAndDic != null)
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();
                view.BindTreeToModel(currModelAndDic.Model);
                sw.Stop();
            }

            // Events are turned on only after the tree is bound, so the handler set in Load does
            // not run on a half-built tree.
            view.ProcessEvents = true;

            // Set checksum automatical
            OnCheckedPagesChanged(EventArgs.Empty);

            // Reports how many pages survived the filter out of all loaded pages. For example, 120
            // kept out of 450 fills the mask with 120 and 450.
            string txt = string.Format(
                CultureInfo.CurrentCulture,
                Strings.PerfSuggestionsAnalyzedXOutOfY,
                pagesList.Count,
                totItems);

            // OnCountsComputed invokes the handlers asynchronously, so this method does not wait
            // for them.
            OnCountsComputed(new CrawlCountsEventArgs()
            {
                Items = totItems,
                Requests = totHttpRequests,
                Pages = crawlSession.FetchedUrls,
                FilterText = txt
            });


            base.LoadUIOnDataReady();
        }

        #endregion 

        #region behaviours

        /// <summary>
        /// Search in the treeview the page and if it's find select it
        /// </summary>
        /// <param name="page">Page to select in the tree</param>
        public void SelectTreeNode(CrawledPage page)
        {
            // A null page is ignored.
            if (page == null) { return; }
            // The lookup succeeds only when this key matches one stored in the current model's
            // DicIndex.
            string pagepath = SiteTreeController.GetPageKey(page);
            SelectNodeByPagePath(pagepath);
        }

        #region load data functions

        /// <summary>
        /// Searches only the authority tree that is bound at the moment, so a page from another
        /// authority is not found and nothing is selected.
        /// </summary>
        private void SelectNodeByPagePath(string pagePath)
        {
            // Take the index dictionary of the current model, if any
            Dictionary<string, ICrawlNode> dicIndex = null;
            if (currModelAndDic != null)
            {
                dicIndex = currModelAndDic.DicIndex;
            }
                       
            // If dictionary is not empty, search for the page in it
            if (dicIndex == null) { return; }
            if (! dicIndex.ContainsKey(pagePath)) { return; } // No pages found for this node

            var node = dicIndex[pagePath];
            if (node == null) { return; }

            // Select corresponding node found
            view.SelectNodeByPagePath(node);
        }

        #endregion

        /// <summary>
        /// Used to refresh the pages count for the button
        /// </summary>
        private void BindCheckedPages()
        {
            // Order as the command line
            var smOptions = view.GetSitemapOptions();

            // Uses the same ordering as DoExport, so the grid previews the order of the file.
            List<CrawledPage> ofp = GetOrderedPagesToExport(smOptions);
            view.DataGridSortableBind(ofp);

            view.SetSelectedPagesText(ofp.Count.ToString(CultureInfo.CurrentCulture));
        }

        private List<CrawledPage> GetOrderedPagesToExport(XmlSitemapExportOptions smOptions)
        {
            // The first flag passed to OrderPagesToExport is the inverse of OrderAlphabetically.
            var orderByCanonicalJustAfter = !smOptions.OrderAlphabetically;
            var useCanonical = smOptions.UseCanonical;
            var skipNonCanonical = smOptions.SkipNonCanonical;

            // skipNonCanonical is handed to the view, so pages are dropped there before ordering.
            var prel = view.GetCheckedPages(skipNonCanonical);

            List<CrawledPage> pagesToExport = prel;

            // The same list instance is returned after this call, so any reordering has to happen
            // in place.
            XmlSitemapExportOptions.OrderPagesToExport(orderByCanonicalJustAfter, useCanonical, pagesToExport);

            return pagesToExport;
        }

        /// <summary>
        /// Indicates that the checked pages changed
        /// </summary>
        private event EventHandler CheckedPagesChanged;
        /// <summary>
        /// Public, so callers outside can force a preview refresh, as the options controller does
        /// through NeedToRefreshPreview.
        /// </summary>
        public void OnCheckedPagesChanged(EventArgs e)
        {
            // The local copy keeps a handler removed between the null check and the call from
            // causing a NullReferenceException.
            var h = CheckedPagesChanged;
            if (h != null) { h(this, e); }
        }

        /// <summary>
        /// Tries to focus the corresponding page on the tree
        /// </summary>
        public void DataGridCellEnter()
        {
            // When the grid has no current page, the tree selection is left as it is.
            CrawledPage page = view.GetCurrentPage();
            if (page == null) { return; }

            SelectTreeNode(page);
        }

        /// <summary>
        /// Export to XmlSitemap
        /// </summary>
        public void DoExport()
        {
            var smOptions = view.GetSitemapOptions();

            var pages = GetOrderedPagesToExport(smOptions);

            // The form object and the UI helper come from the view, so the static ExportToSitemap
            // stays independent of this controller.
            ExportToSitemap(pages, smOptions, view.GetFormAsObject(), view.GetUIHelper(), sessionData);
        }

        /// <summary>
        /// Export to XmlSitemap an orderly list of pages
        /// </summary>
        /// <param name="pages"></param>
        /// <param name="expOpt"></param>
        /// <param name="owner"></param>
        /// <param name="helper"></param>
        /// <param name="sessionData"></param>
        public static void ExportToSitemap(List<CrawledPage> pages, XmlSitemapExportOptions expOpt, object owner, ICommonUIHelper helper, SessionData sessionData)
        {
            string title = Strings.MessageTitleExportToXmlSitemap;

            // With no pages the user only gets an informational message and never sees the save
            // dialog.
            if (pages.Count == 0)
            {
                helper.ShowMessageBoxInfo(owner, title, Strings.MessageNoMuchToExport);
                return;
            }

            // Save to file
            string fileName = null;
            var exportOptions = new ExportParams()
            {
                Title = title, DefaultExt = "*.xml", Filter = "XML Files|*.xml", Filters = new string[] { "XML Files|.xml" }, DefaultFilterIndex = 0, FileName = "sitemap.xml"
            };
                            
            fileName = helper.ShowSaveFileDialog(exportOptions);
            if (string.IsNullOrEmpty(fileName)) { return; }

            // Linked data?
            Dictionary<Uri, List<ImgDescriptor>> imgTagsByPageUri = null;
            Dictionary<Uri, List<ImgDescriptor>> imgTagsByImageUri = null;
            Dictionary<Uri, List<Spider.Links.LinkDescriptor>> aTagsByPageUri = null;
            Dictionary<Uri, List<Spider.Links.LinkDescriptor>> aTagsByImageUri = null;
            // The image and link dictionaries stay null unless AddImages is set. When
            // ShowLongTaskWindow returns false, the whole export stops before any file is touched.
            if (expOpt.AddImages)
            {
                XmlSitemapData mapData = new XmlSitemapData();

                if (helper.ShowLongTaskWindow(owner, mapData, () => {
                    mapData.Prepare(pages, expOpt, sessionData);
                }))
                {
                    imgTagsByPageUri = mapData.ImgTagsByPageUri;
                    imgTagsByImageUri = mapData.ImgTagsByImageUri;
                    aTagsByPageUri = mapData.ATagsByPageUri;
                    aTagsByImageUri = mapData.ATagsByImageUri;
                }
                else
                {
                    return;
                }
            }

            // Save path-> descriptors dictionary and write it to file
            bool success = false;
            try
            {
                // An existing file is removed first, and the delete sits inside the try so that
                // its IO or access errors are reported too.
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }

                // The date argument takes the first 10 characters of the sortable "s" format,
                // which is the yyyy-MM-dd part. The invariant culture keeps the comment the same
                // on every locale.
                string mask = "Generated by {0} {1} - Date: {2} - Pages: {3}";
                string comment = string.Format(
                    CultureInfo.InvariantCulture,
                    mask,
                    AboutBoxController.AssemblyTitle,
                    AboutBoxController.AssemblyVersion,
                    DateTime.Today.ToString("s").Substring(0, 10),
                    pages.Count);

                // The caller's options object is changed, so FilePath and Comment stay set on it
                // after the export.
                expOpt.FilePath = fileName;
                expOpt.Comment = comment;

                XmlSitemapManager.ExportPagesToXmlSitemap(
                    pages,
                    expOpt,
                    imgTagsByPageUri,
                    imgTagsByImageUri,
                    aTagsByPageUri,
                    aTagsByImageUri);

                success = true;
            }
            catch (IOException ioex)
            {
                string txt = string.Format(CultureInfo.CurrentCulture, Strings.MessageErrorOccurredMask, ioex.Message);
                helper.ShowMessageBoxError(owner, title, txt);
            }
            catch (UnauthorizedAccessException uaex)
            {
                string txt = string.Format(CultureInfo.CurrentCulture, Strings.MessageErrorOccurredMask, uaex.Message);
                helper.ShowMessageBoxError(owner, title, txt);
            }

            if (success)
            {
                string body = Strings.MessageBodyDoYouWantToOpenExportedData;
                if (helper.ShowMessageBoxYesNo(owner, Strings.MessageTitleInformation, body, true))
                {
                    // Offered only after a successful write; the helper supplies the owner's
                    // window handle.
                    BrameVel.WinFormGui.Controls.DataGridViewExController.Start(fileName, helper.GetHandle(owner));
                }
            }
        }

        #endregion

        #region helpers functions

        /// <summary>
        /// Entering the row of the tree that is already shown does nothing. Otherwise the tree is
        /// rebound and CheckedPagesChanged is raised, so the grid again shows the checked pages of
        /// the tree now on display.
        /// </summary>
        public void AuthGridRowEnter(int rowIndex)
        {
            var mdl = view.GetModel(rowIndex);
            if (mdl == null) { return; }
            if (object.ReferenceEquals(currModelAndDic, mdl)) { return; }
            
            currModelAndDic = mdl;
            view.BindTreeToModel(currModelAndDic.Model);

            // Set checksum automatic
            OnCheckedPagesChanged(EventArgs.Empty);
        }
        #endregion

        #region crawl session viewer

        public CrawlingSession CrawlSession
        {
            get { return crawlSession; }
        }

        public BrameVel.Spider.ISiteCrawler Crawler
        {
            // This viewer works on a finished session, so it exposes no crawler.
            get { return null; } // it has not
        }

        CrawlingSession ICrawlSessionViewer.CrawlSession
        {
            get { return CrawlSession; }
        }

        Spider.ISiteCrawler ICrawlSessionViewer.Crawler
        {
            get { return Crawler; }
        }

        /// <summary>
        /// Event that indicates that the session associated changed
        /// </summary>
        public event EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged;

        public event EventHandler<CrawlCountsEventArgs> CountsComputed;
        /// <summary>
        /// BeginInvoke runs the handlers asynchronously, and the caller continues without waiting
        /// for them.
        /// </summary>
        protected void OnCountsComputed(CrawlCountsEventArgs e)
        {
            var h = CountsComputed;
            if (h != null) { h.BeginInvoke(this, e, null, null); }
        }

        #endregion

        #region Closing stuff

        /// <summary>
        /// view is cleared after the form is disposed, so a LoadUIOnDataReady that arrives later
        /// returns early instead of touching the disposed form.
        /// </summary>
        public void CloseForm()
        {
            ((ICloseView)view).CloseForm();
            ((ICloseView)view).DisposeForm();
            view = null;
            Dispose(true);
        }

        public void OnFormClosed()
        {
        }

        #endregion

        #region ModelAndDic

        /// <summary>
        /// One instance per authority. Model is what the tree binds to, DicIndex maps page keys to
        /// tree nodes for selection, and Pages is the count shown in the authority grid.
        /// </summary>
        public class ModelAndDic
        {
            public string Authority { get; set; }
            public object Model { get; set; }
            public Dictionary<string, ICrawlNode> DicIndex { get; set; }
            public int Pages { get; set; }
        }


        #endregion
    }
}
