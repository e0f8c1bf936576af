/*
 * Drives a grid tab that lists the crawled pages of one crawl session and lets the user act on the
 * selected rows. SetStartingData takes a CrawlingSessionHolder and copies its session, page
 * subset, filter text, total and custom filter into fields. PrepareData then loads the session
 * from the database, may run the custom filter, sorts pages into issues, non-crawlable pages and
 * robots files, and raises events for the other panels. LoadUIOnDataReady binds the grid and
 * publishes counters. Selection commands read the selected row from the view and then move the
 * grid, raise an event or invoke an app command. URL inspection results come back from the grid
 * and are stored on the pages.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using BrameVel.BL;
using BrameVel.BL.Filters;
using BrameVel.BL.Links;
using BrameVel.BL.SearchStuff;
using BrameVel.BL.XmlSitemaps;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using static BrameVel.Spider.DB.DBBuilder;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using BrameVel.Spider.Folder;
using BrameVel.Spider.Links;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;
using Commands = BrameVel.WinFormGui.ObjectModel.Commands;
using CrawledPage = BrameVel.Spider.DB.Entities.CrawledPage;

namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// The events declared below are how the other panels receive this tab's selections, issue
    /// lists and find results.
    /// </summary>
    public class ViewTabularFormController : TabFormController, ICloseController, IRunnable, IPageNodeSelector, INonCrawlableOwner,
        IIssueOwner, IPageNodesFinder, IRobotsTxtFounder, IPageLinksFeeder, IPageImgsFeeder, IPageAssetsFeeder, IHeadingsFeeder,
        IPageSingleSerpPreviewFeeder, IValidationOwner, IViewStateOwner, ICrawlSessionViewer, IPagePropertiesFeeder,
        IPageDomFeeder, IPageHtmlFeeder, IPageShotViewer, IUrlInspectionViewer, IExportable, IReferrerLinkFinder
    {
        #region Fields (15)

        /// <summary>
        /// Set to null by CloseForm, which is why the steps that run after loading test it before
        /// use.
        /// </summary>
        private IViewTabularFormView view;
        private CrawlingSession crawlSession;
        private readonly DBBuilder db = TheApp.Instance.TheDbBuilder;
        /// <summary>
        /// Loaded by PrepareData and passed on to the sitemap export.
        /// </summary>
        private SessionData sessionData;
        /// <summary>
        /// The rows shown in the grid: either the holder's subset, the session's edition-filtered
        /// list, or that list after the custom filter has run.
        /// </summary>
        private ICollection<CrawledPage> pagesList;
        /// <summary>
        /// Label used in the tab title, the counters and the export name. After a custom filter
        /// runs it becomes the filter's name.
        /// </summary>
        private string filterText;
        /// <summary>
        /// Denominator for the subset percentage. When a custom filter runs, it keeps the page
        /// count from before filtering.
        /// </summary>
        private int totItems;
        private int totHttpRequests;
        /// <summary>
        /// Set only as a side effect of ExtendTitle. LoadUIOnDataReady reads it to choose the
        /// counter format.
        /// </summary>
        private bool isSubset;
        private CustomFilter customFilter;
        /// <summary>
        /// The holder passed in at start. PrepareData writes the filtered pages and filter name
        /// back into it, so ShouldIBeActivated later compares against the filtered state.
        /// </summary>
        private CrawlingSessionHolder csh;
        /// <summary>
        /// Created only when a custom filter runs. It stays null otherwise, so Abort does nothing.
        /// </summary>
        private CustomFilterTrait cfManager;
        private SessionHeadDescriptorController sessionHeadDescriptor;
        private DataGridViewExController dataGrid;
        private ViewSwitcherController viewSwitcher;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Takes the controllers of the child views and subscribes to URL inspection progress and
        /// edition changes before grid customization is set up.
        /// </summary>
        public ViewTabularFormController(IViewTabularFormView view) : base(view)
        {
            this.view = view;
            sessionHeadDescriptor = view.GetSessionHeadDescriptorView().Controller;
            dataGrid = view.GetDataGridViewExView().Controller;
            dataGrid.UrlInspectionProgress += dataGrid_UrlInspectionProgress;
            viewSwitcher = view.GetViewSwitcherView().Controller;
            TheApp.Instance.EditionChanged += Instance_EditionChanged;
            this.InitGridCustomizationHelper();
        }

        /// <summary>
        /// When the edition changes, the grid is reset first and then set up again under the new
        /// edition's permissions.
        /// </summary>
        private void Instance_EditionChanged(object sender, ItemEventArgs<IEditionMediator> e)
        {
            view.GridReset();
            this.InitGridCustomizationHelper();
        }

        /// <summary>
        /// Grid customization is initialised only when the current edition allows saving grid
        /// customizations.
        /// </summary>
        private void InitGridCustomizationHelper()
        {
            var mediator = IocContainer.GetEditionMediator();
            if (mediator.CanSaveGridsCustomizations)
                view.GridInit();
        }

        #endregion Constructors

        public void MyOnLoad()
        {
            // The view switcher shows only when the holder describes a whole session: no page
            // subset, no custom filter, blank filter text and TotPages equal to -1.
            bool avs = csh.CrawledPages == null && csh.CrawlingSession != null && csh.CustomFilter == null && String.IsNullOrWhiteSpace(csh.FilterText) && csh.TotPages == -1;
            this.view.SetViewSwitcherVisibility(avs);
        }

        #region Properties (2)

        public CrawlingSession CrawlSession
        {
            get { return crawlSession; }
        }

        /// <summary>
        /// Always returns null; this view reads stored session data rather than a running crawl.
        /// </summary>
        public Spider.ISiteCrawler Crawler
        {
            get { return null; }
        }

        #endregion Properties

        #region Events (8)

        public event EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged;

        /// <summary>
        /// Raised through the delegate's BeginInvoke, so the handler runs on a thread-pool thread
        /// and the caller does not wait. Handlers that touch controls must marshal to the UI
        /// thread.
        /// </summary>
        protected void OnSessionChanged(ItemEventArgs<CrawlingSession> e)
        {
            var __handler = SessionChanged;
            if (__handler != null)
                __handler.BeginInvoke(this, e, null, null);
        }

        public event EventHandler<CrawlCountsEventArgs> CountsComputed;

        /// <summary>
        /// Asynchronous in the same way as OnSessionChanged.
        /// </summary>
        protected void OnCountsComputed(CrawlCountsEventArgs e)
        {
            var __handler = CountsComputed;
            if (__handler != null)
                __handler.BeginInvoke(this, e, null, null);
        }

        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;

        /// <summary>
        /// Synchronous: the handlers run before this call returns.
        /// </summary>
        protected void OnPageNodeSelected(CrawledPageEventArgs e)
        {
            var __handler = PageNodeSelected;
            if (__handler != null)
                __handler(this, e);
        }

        public event EventHandler<CrawledPageListEventArgs> IssuesFound;

        protected void OnIssuesFound(CrawledPageListEventArgs e)
        {
            var __handler = IssuesFound;
            if (__handler != null)
                __handler(this, e);
        }

        public event EventHandler<CrawledPageListEventArgs> NonCrawlablesFound;

        protected void OnNonCrawlablesFound(CrawledPageListEventArgs e)
        {
            var __handler = NonCrawlablesFound;
            if (__handler != null)
                __handler(this, e);
        }

        public event EventHandler<CrawledPageListEventArgs> BotPageFound;

        /// <summary>
        /// Raises BotPageFound.
        /// </summary>
        protected void OnRobotsTxtsFound(CrawledPageListEventArgs e)
        {
            var __handler = BotPageFound;
            if (__handler != null)
                __handler(this, e);
        }

        public event EventHandler<ItemEventArgs<CrawledPage>> FindReferrerLink;

        protected void OnFindReferrerLink(ItemEventArgs<CrawledPage> e)
        {
            var __handler = FindReferrerLink;
            if (__handler != null)
                __handler(this, e);
        }

        public event EventHandler<CrawledPagesFoundEventArgs> PageNodesFound;
        private void OnPageNodesFound(CrawledPagesFoundEventArgs e)
        {
            var __handler = PageNodesFound;
            if (__handler != null)
                __handler(this, e);
        }
        #endregion Events

        #region Methods (42)

        /// <summary>
        /// An open tab is reused only for an equal holder. Page list, session and custom filter
        /// must be the same references and TotPages must match. Filter texts count as equal when
        /// both are blank, so null and "   " match.
        /// </summary>
        public bool ShouldIBeActivated(object parameter)
        {
            var vsh = parameter as CrawlingSessionHolder;
            if (vsh == null)
                return false;

            return csh.CrawledPages == vsh.CrawledPages && csh.CrawlingSession == vsh.CrawlingSession
                   && csh.CustomFilter == vsh.CustomFilter
                   &&
                   (String.IsNullOrWhiteSpace(csh.FilterText) && String.IsNullOrWhiteSpace(vsh.FilterText) ||
                     csh.FilterText == vsh.FilterText) &&
                   csh.TotPages == vsh.TotPages;
        }

        /// <summary>
        /// The cast throws if the data is not a CrawlingSessionHolder. This call has to happen
        /// before PrepareData, because it fills the fields that PrepareData reads.
        /// </summary>
        public override void SetStartingData(object data)
        {
            csh = (CrawlingSessionHolder)data;
            crawlSession = csh.CrawlingSession;
            viewSwitcher.CrawlSession = crawlSession;
            // BaseUri takes precedence over DomainLinkedTo. If both are empty, no preferred site
            // is set.
            if (!String.IsNullOrEmpty(crawlSession.BaseUri))
            {
                view.SetPreferredSiteProperty(crawlSession.BaseUri);
            }
            else if (!String.IsNullOrEmpty(crawlSession.DomainLinkedTo))
            {
                view.SetPreferredSiteProperty(crawlSession.DomainLinkedTo);
            }

            filterText = csh.FilterText;
            pagesList = csh.CrawledPages;
            totItems = csh.TotPages;

            customFilter = csh.CustomFilter;

            base.SetStartingData(data);
        }

        public override void SetSpecializedLocalText()
        {
            string newTitle = GetSpecializedLocalText(crawlSession);

            // The title gets the subset suffix only when the holder arrived with its own page
            // list.
            if (csh.CrawledPages != null)
                newTitle = ExtendTitle(csh, newTitle);

            ((ITabFormView)view).TabTitle = newTitle;

            base.SetSpecializedLocalText();
        }

        public static string GetSpecializedLocalText(CrawlingSession crawlSession)
        {
            string sessionName = ViewSessionFormController.GetSessionNameForUI(crawlSession.SessionName);
            string title = Strings.TitleTabularViewMask;
            string newTitle = String.Format(CultureInfo.CurrentCulture, title, crawlSession.Domain, crawlSession.StartDate, sessionName);
            return newTitle;
        }

        /// <summary>
        /// Side effect: this call marks the view as a subset. The percent format multiplies by 100,
        /// so a perc of 0.25 with 250 pages and filter "x" appends " - subset: 250 (25%) x".
        /// </summary>
        private string ExtendTitle(CrawlingSessionHolder csh, string title)
        {
            isSubset = true;

            var format = " - subset: {0} ({1:0.##%}) {2}";
            decimal perc = SuggestionsHelper.GetPerc(csh.CrawledPages.Count, csh.TotPages);
            var filterTitle = String.Format(CultureInfo.CurrentCulture, format, csh.CrawledPages.Count, perc, csh.FilterText);

            title += filterTitle;

            return title;
        }

        /// <summary>
        /// Has three paths. With no given page list and no custom filter, it uses the lists
        /// precomputed by the session data. With a custom filter, it filters and then classifies.
        /// With a given page list, it classifies that list.
        /// </summary>
        protected override void PrepareData()
        {
            if (crawlSession != null)
            {
                List<CrawledPage> issues = new List<CrawledPage>();
                List<CrawledPage> nonCrawlable = new List<CrawledPage>();
                List<CrawledPage> botPages = new List<CrawledPage>();

                // The session is always loaded, even when the holder brought a page list, because
                // the request total and sessionData come from it.
                sessionData = LoadSessionPagesFromDB(crawlSession);

                totHttpRequests = sessionData.TotHttpRequests;


                if (pagesList == null)
                {

                    pagesList = sessionData.EditionFilteredPagesList;
                    // Recorded before filtering, so totItems stays the full count that the
                    // filtered subset is measured against.
                    totItems = pagesList.Count;

                    if (customFilter != null)
                    {
                        // filterText riassegnato durante il processing, e magari il processing viene interrotto
                        csh.TotPages = pagesList.Count;

                        // The view is opening and the long task is starting
                        UseComputedProcessingEvents = true; // it's computed here

                        CanStopProcessing = true;

                        OnDataProcessing(EventArgs.Empty); // useless: working with bindinglists

                        cfManager = new CustomFilterTrait(customFilter);
                        // Filter progress is reported through the base class's percentage handler
                        // while GetFilteredPages runs.
                        cfManager.PercentageChanged += Processing_PercentageChanged;
                        var headers = new PageContentsBuffer(null);

                        // Stopping the processing is forwarded to the filter manager so that the
                        // filtering loop can end early.
                        this.ProcessingStopped += (s, e) =>
                        {
                            cfManager.StopProcessing();
                        };

                        // Runs synchronously on this thread. If it is aborted, pagesList holds
                        // whatever the manager returns at that point.
                        pagesList = cfManager.GetFilteredPages(pagesList, headers);

                        OnDataProcessed(EventArgs.Empty); // useless: working with bindinglists

                        // Written back into the holder so the title and later ShouldIBeActivated
                        // checks reflect the filtered result.
                        csh.CrawledPages = pagesList;
                        csh.FilterText = customFilter.Name;
                        filterText = customFilter.Name;

                        // The subset title is added only for a filter that ran to completion.
                        if (!cfManager.Aborted)
                        {
                            // The form may have been closed during the long filtering. Without
                            // this check, the title would be written to a disposed view.
                            if (view == null || view.IsFormDisposed)
                                return;
                            var ttitle = ((ITabFormView)view).TabTitle;
                            ttitle = ExtendTitle(csh, ttitle);
                            ((ITabFormView)view).TabTitle = ttitle;
                        }

                        // Building these lists after
                        ComputeIssuesAndCo(issues, nonCrawlable, botPages);
                    }
                    else
                    {
                        // Without a filter, the classification prepared with the session data is
                        // reused and no second pass is needed.
                        issues = sessionData.Issues;
                        nonCrawlable = sessionData.NonCrawlable;
                        botPages = sessionData.Bots;
                    }
                }
                else
                {
                    ComputeIssuesAndCo(issues, nonCrawlable, botPages);
                }


                // Each event is raised only when its list is non-empty, so listeners never receive
                // an empty list.
                if (issues.Count != 0)
                    OnIssuesFound(new CrawledPageListEventArgs(issues));

                if (nonCrawlable.Count != 0)
                    OnNonCrawlablesFound(new CrawledPageListEventArgs(nonCrawlable));

                if (botPages.Count != 0)
                    OnRobotsTxtsFound(new CrawledPageListEventArgs(botPages));
            }

            base.PrepareData();
        }

        /// <summary>
        /// Fills the three lists that the caller passes in. A page at /robots.txt is counted as a
        /// bot page and can also land in issues. For pages that are not OK-like, a non-negative
        /// status such as 404 counts as an issue, and a negative status such as -1 counts as
        /// non-crawlable.
        /// </summary>
        private void ComputeIssuesAndCo(List<CrawledPage> issues, List<CrawledPage> nonCrawlable, List<CrawledPage> botPages)
        {
            foreach (var item in pagesList)
            {
                if (item.Path == "/robots.txt")
                    botPages.Add(item);

                if (!HttpFetcher.IsOKLikeResponse(item.StatusCode))
                {
                    if (item.StatusCode >= (HttpStatusCode)0) issues.Add(item);
                    else nonCrawlable.Add(item);
                }
            }
        }

        /// <summary>
        /// Safe to call before any filtering, because it does nothing while cfManager is null.
        /// </summary>
        public void Abort()
        {
            if (cfManager != null)
                cfManager.Abort();
        }

        protected override void LoadUIOnDataReady()
        {
            // PrepareData may finish after the form is closed. Binding the grid to a disposed view
            // is skipped.
            if (view == null || view.IsFormDisposed)
                return;
            // Exports are named after the filter text, or after the generic tabular-view name when
            // there is none.
            var ctx = new ExportContext
            {
                ReportName = ExportableMixin.CalculateExportName(
                this,
                String.IsNullOrWhiteSpace(filterText)
                ? Resources.Strings.ExportTabularView
                : filterText,
                crawlSession)
            };
            view.GridSortableBind(pagesList, ctx);

            sessionHeadDescriptor.SetSessionName(crawlSession.SessionName);
            // Sessions without a base URI are shown as a list crawl in the start URL field.
            var su = !String.IsNullOrEmpty(crawlSession.BaseUri) ? crawlSession.BaseUri.ToString() : "(" + Strings.EnumCrawlTypeByList + ")";
            sessionHeadDescriptor.SetStartURL(su);

            string countersText;
            // For a subset, the counter reads like "250 (25%) - name". Otherwise it is the filter
            // text alone, which may be blank.
            if (isSubset)
            {
                const string format = "{0} ({1:0.##%}) - {2}";
                decimal perc = SuggestionsHelper.GetPerc(pagesList.Count, totItems);
                var filterText = String.Format(CultureInfo.CurrentCulture, format, pagesList.Count, perc, this.filterText);

                countersText = filterText;
            }
            else
                countersText = this.filterText;
            // Grouping is offered only when there is counter text to show.
            var canGroup = !string.IsNullOrEmpty(countersText);
            view.LoadUIOnDataReady(canGroup, countersText);

            // Items is the unfiltered total, Pages is the session's fetched URL count, and
            // FilterText is the same counter string shown in the view.
            OnCountsComputed(new CrawlCountsEventArgs
            {
                Items = totItems,
                Requests = totHttpRequests,
                Pages = crawlSession.FetchedUrls,
                FilterText = countersText,
            });

            base.LoadUIOnDataReady();
        }

        /// <summary>
        /// Does nothing when no row is selected. The second event argument is always null here.
        /// </summary>
        public void PageSelected()
        {
            var page = view.GetSelectedPage();
            if (page == null)
                return;

            OnPageNodeSelected(new CrawledPageEventArgs(page, null));
        }

        /// <summary>
        /// The two overloads build the grid key differently: SiteTreeController.GetPageKey for a
        /// page and UrlHelper.GetPageKey for a Uri.
        /// </summary>
        public void SelectNode(CrawledPage page)
        {
            if (page == null) return;
            SelectNodeByPagePath(page);
        }

        public void SelectNode(Uri uri)
        {
            if (uri == null) return;
            string pagePath = UrlHelper.GetPageKey(uri);
            view.SelectNodeByPagePath(pagePath);
        }

        private void SelectNodeByPagePath(CrawledPage page)
        {
            if (page == null) return;
            string pagePath = SiteTreeController.GetPageKey(page);
            view.SelectNodeByPagePath(pagePath);
        }

        /// <summary>
        /// Looks the page up in the grid by the key derived from the URI. It returns null for a
        /// null URI.
        /// </summary>
        public CrawledPage GetPage(Uri uri)
        {
            if (uri == null)
                return null;
            string nodeKey = UrlHelper.GetPageKey(uri);

            var item = view.GetPageByPagePath(nodeKey);
            return item;
        }

        /// <summary>
        /// The find dialog searches only the pages currently in this grid. A null result raises no
        /// event.
        /// </summary>
        public void DoFind()
        {
            ICollection<CrawledPage> pages = null;
            SearchPageCriteria criteria = null;
            view.GetFindPageDialogOutputs(pagesList, ref pages, ref criteria);
            if (pages == null)
                return;

            OnPageNodesFound(new CrawledPagesFoundEventArgs(pages, criteria));
        }


        /// <summary>
        /// SelectNode(Uri) ignores a null referrer URI, so pages without a referrer leave the
        /// selection unchanged.
        /// </summary>
        public void GoToReferrer()
        {
            var page = view.GetSelectedPage();
            if (page == null)
                return;
            Uri uri = page.GetPageReferrerFullUri();
            SelectNode(uri);
        }

        public void CopyFullUrl()
        {
            var page = view.GetSelectedPage();
            if (page == null)
                return;
            Uri uri = page.GetPageFullUri();
            view.CopyToClipboard(uri.ToString());
        }

        public void BrowseUrl(IntPtr handle)
        {
            var page = view.GetSelectedPage();
            if (page == null)
                return;
            Uri uri = page.GetPageFullUri();
            BrowserLauncher.Start(uri.ToString(), handle);
        }


        /// <summary>
        /// With no selection or a single selected row, the focused page is sent as a one-item list.
        /// Otherwise all selected pages are sent.
        /// </summary>
        public async Task VerifyIndexUrlsOnGoogle()
        {
            var pages = view.GetSelectedPages();
            if (pages == null || pages.Count == 0 || pages.Count == 1)
            {
                var page = view.GetSelectedPage();
                if (page == null)
                    return;

                await dataGrid.AddGIndexingAPIData(new List<CrawledPage> { page });
            }
            else
            {
                await dataGrid.AddGIndexingAPIData(pages);
            }
        }

        /// <summary>
        /// The unindex flag is passed through unchanged, so the same method serves both submitting
        /// and removing URLs.
        /// </summary>
        public async Task IndexUrlsOnGoogle(bool unindex = false)
        {
            var pages = view.GetSelectedPages();
            if (pages == null || pages.Count == 0 || pages.Count == 1)
            {
                var page = view.GetSelectedPage();
                if (page == null)
                    return;

                Uri pageUri = page.GetPageFullUri();

                await dataGrid.IndexUrlOnGoogle(pageUri.ToString(), unindex);
            }
            else
            {
                var urls = new List<string>(pages.Count);
                foreach (var page in pages)
                    urls.Add(page.ToString());

                await dataGrid.IndexUrlsOnGoogle(urls, unindex);
            }
        }

        /// <summary>
        /// Inspects only the focused page, passing its full URL with the flag set to true and no
        /// page list.
        /// </summary>
        public async Task InspectUrlFromHere()
        {
            var page = view.GetSelectedPage();
            if (page == null)
                return;

            Uri pageUri = page.GetPageFullUri();

            await dataGrid.AddGSCUrlInspectionData(true, pageUri.ToString(), null);
        }

        /// <summary>
        /// Sends the whole selection with the flag set to false and no single URL.
        /// </summary>
        public async Task InspectUrls()
        {
            var pages = view.GetSelectedPages();
            if (pages == null)
                return;

            await dataGrid.AddGSCUrlInspectionData(false, null, pages);
        }

        /// <summary>
        /// Each result's Url is used as the grid key. The inspection JSON is stored on the page and
        /// saved as an update, which is what ReadStoredUrlInspectionRows reads back later. Rows
        /// with a null Url are skipped.
        /// </summary>
        void dataGrid_UrlInspectionProgress(object sender, BL.GWT.UrlInspectionProgressEventArgs e)
        {
            foreach (var row in e.Results)
            {
                var key = row.Url;
                if (key == null)
                    continue;

                var page = view.GetPageByPagePath(key);
                page.UrlInspection = row.Json;

                var si = new StorableItem(page, StorableItem.StoreOp.Update);
                db.StoreItem(si);
            }
        }

        /// <summary>
        /// The inspection columns are added even when there are no pages. Stored JSON is rebuilt
        /// into rows keyed by page Url, overwriting any existing entry for the same Url.
        /// </summary>
        public void ReadStoredUrlInspectionRows()
        {
            dataGrid.AddUrlInspectionColumns();
            if (pagesList == null)
                return;

            var dic = dataGrid.DicGSCUrlInspection;

            bool added = false;
            foreach (var page in pagesList)
            {
                if (page.UrlInspection != null)
                {
                    var row = BL.GWT.WebmasterToolsService.GetGSCUrlInspectionRow(page.Url, page.UrlInspection);
                    if (row != null)
                    {
                        dic[page.Url] = row;
                        added = true;
                    }
                }
            }

            // A refresh happens only when at least one row was restored and either the columns
            // were already present or TheApp.Instance.Eto is set.
            if (added && (dataGrid.UrlInspectionColumnsAlreadyThere || TheApp.Instance.Eto))
                dataGrid.RefreshView();
        }

        /// <summary>
        /// Pages without a location URI are ignored. Otherwise the grid moves to the row for that
        /// URI.
        /// </summary>
        public void GoToLocationUrl()
        {
            var page = view.GetSelectedPage();
            if (page == null)
                return;

            Uri uri = page.GetPageLocationFullUri();
            if (uri == null)
                return;

            SelectNode(uri);
        }

        public void BrowseLocationUrl(IntPtr handle)
        {
            var page = view.GetSelectedPage();
            if (page == null)
                return;

            Uri uri = page.GetPageLocationFullUri();
            if (uri == null)
                return;

            BrowserLauncher.Start(uri.ToString(), handle);
        }

        public void TakeScreenshot()
        {
            var page = view.GetSelectedPage();
            if (page == null)
                return;

            Uri uri = page.GetPageFullUri();
        }

        public void ScreenshotHistory()
        {
            var page = view.GetSelectedPage();
            if (page == null)
                return;

            // Opens the screenshot history for this page. No session or filter is passed, only the
            // page.
            TheApp.Instance.Commands.Invoke(CommandType.ScreenshotsByPage, null, page, StartProjectFormController.StartMode.LoadProject,
                                            null, null, null, -1, null);
        }

        /// <summary>
        /// Needs a session with in-links available. It builds a custom filter that matches the
        /// page's Url and opens it through the LinksToUrl command.
        /// </summary>
        public void FindPagesLinkingToURL()
        {
            var page = view.GetSelectedPage();
            if (page == null)
                return;

            if (CrawlSession == null)
                return;

            if (!LinkDescriptor.InLinksCanBeEnabled(CrawlSession))
                return;

            var urlToMatch = page.Url;

            CustomFilter filter = LinksToUrl.GetFilterForInLinks(urlToMatch);

            TheApp.Instance.Commands.Invoke(CommandType.ShowPagesOnUrl, CrawlSession, null, StartProjectFormController.StartMode.LoadProject,
                                            null, null, null, -1, filter);
        }

        /// <summary>
        /// Unlike FindPagesLinkingToURL, this opens link inspection with an exact match on the full
        /// crawled URI. It uses the page's own session in the command.
        /// </summary>
        public void FindAllLinksToURL()
        {
            var page = view.GetSelectedPage();
            if (page == null)
                return;

            if (CrawlSession == null)
                return;

            if (!LinkDescriptor.InLinksCanBeEnabled(CrawlSession))
                return;

            Uri urlToMatch = page.GetPageFullUri(); // compare in all links ever, no use of canonicals

            var so = new LinkFinderParams
            {
                UrlToMatch = urlToMatch,
                MatchType = EnumMatchType.Equal
            };

            var cea = new CommandEventArgs(CommandType.LinksInspection, page.Session, null, StartProjectFormController.StartMode.LoadProject,
                                        null, null, null, -1, null)
                        {
                            LinkFinderOptions = so
                        };

            TheApp.Instance.Commands.Invoke(cea);
        }

        /// <summary>
        /// Hands the selected page to FindReferrerLink subscribers instead of moving the grid
        /// itself.
        /// </summary>
        public void FindReferrer()
        {
            var page = view.GetSelectedPage();
            if (page == null)
                return;

            OnFindReferrerLink(new ItemEventArgs<CrawledPage>(page));
        }

        public void ExportToExcel()
        {
            dataGrid.ExportToExcel();
        }

        public void ExportToCsv()
        {
            dataGrid.ExportToCsv();
        }

        /// <summary>
        /// Null options leave nothing to export. Filters run in this order: non-canonical, not
        /// OK-like, then not indexed. A page with a null Index counts as not indexed, so it is
        /// dropped when SkipNoIndex is set.
        /// </summary>
        public void ExportToSitemap()
        {
            var opt = view.GetSitemapExportOptions();
            if (opt == null)
                return;

            bool orderByPageDescriptors = !opt.OrderAlphabetically;
            var pagesToExport = new List<CrawledPage>();
            foreach (var page in pagesList)
            {
                // Only pages with a non-empty canonical path that differs from the crawled URL
                // count as non-canonical.
                if (opt.SkipNonCanonical && !string.IsNullOrEmpty(page.CanonicalPath) && page.PageHasCanonicalDifferentFromCrawledUrl(true))
                    continue;

                if (opt.SkipNon200 && !HttpFetcher.IsOKLikeResponse(page.StatusCode))
                    continue;

                bool index = page.Index.HasValue && page.Index.Value;
                if (opt.SkipNoIndex && !index)
                    continue;

                pagesToExport.Add(page);
            }

            // The alphabetical option is inverted into ordering by page descriptors before the
            // list is sorted in place.
            XmlSitemapExportOptions.OrderPagesToExport(orderByPageDescriptors, opt.UseCanonical, pagesToExport);
            SitemapCreateController.ExportToSitemap(pagesToExport, opt, view.GetFormAsObject(), view.GetParentWindow(), view.GetUIHelper(), sessionData);
        }

        /// <summary>
        /// Only canonical HTML pages qualify. A null Index passes and only an explicit false
        /// excludes, unlike the sitemap export, where null is excluded.
        /// </summary>
        internal static bool IsEligibleForMozscapeData(CrawledPage page)
        {
            if (page == null)
                return false;

            if (page.PageType != EnumPageType.Html)
                return false;

            if (!page.IsCanonical)
                return false;

            if (page.Index != null && !page.Index.Value)
                return false;

            return true;
        }

        /// <summary>
        /// Same rules as the Mozscape check except that non-canonical pages are allowed.
        /// </summary>
        internal static bool IsEligibleForUrlInspectionFunc(CrawledPage page)
        {
            if (page == null)
                return false;

            if (page.PageType != EnumPageType.Html)
                return false;

            if (page.Index != null && !page.Index.Value)
                return false;

            return true;
        }

        /// <summary>
        /// Applies exactly the same rules as IsEligibleForUrlInspectionFunc.
        /// </summary>
        internal static bool IsEligibleForIndexStatusCheckFunc(CrawledPage page)
        {
            if (page == null)
                return false;

            if (page.PageType != EnumPageType.Html)
                return false;

            if (page.Index != null && !page.Index.Value)
                return false;

            return true;
        }

        public List<SiteTreeController.ContextMenuItem> ChooseMenuItemsForPage(CrawledPage page)
        {
            return SiteTreeController.HelperChooseMenuItemsForPage(page);
        }

        /// <summary>
        /// Closing is decided by the grid controller, so pending grid work can keep the tab open.
        /// </summary>
        public bool CanClose { get { return dataGrid.CanClose; } }
        public bool AfterUserInteractionCanIBeClosed()
        {
            return dataGrid.AfterUserInteractionCanIBeClosed();
        }

        /// <summary>
        /// The view is closed and disposed before the reference is cleared, and Dispose runs last.
        /// Later callbacks then find view null and return.
        /// </summary>
        public void CloseForm()
        {
            TheApp.Instance.EditionChanged -= Instance_EditionChanged;
            view.CloseForm();
            view.DisposeForm();
            view = null;
            Dispose(true);
        }

        public void OnFormClosed()
        { }

        /// <summary>
        /// Raises the help event under this view's context-menu key.
        /// </summary>
        internal void RaiseVSSHelpEvent_ContextMenu()
        {
            TheApp.Instance.RaiseVSSHelpEvent("ViewTabular_ContextMenu");
        }

        #endregion Methods
    }
}
