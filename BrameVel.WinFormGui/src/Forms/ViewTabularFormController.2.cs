/*
 * Shows the pages of one crawl session, or a filtered subset of them, in a sortable grid and
 * serves the grid's per-page actions. SetStartingData copies the incoming CrawlingSessionHolder
 * into fields. PrepareData then loads the session from the database, runs an optional custom
 * filter with progress and stop support, sorts pages into issue, non-crawlable and robots.txt
 * lists and raises an event for each non-empty list. LoadUIOnDataReady consumes those fields to
 * bind the grid and header and to publish counts. Other tabs are told about selections, finds,
 * referrer requests and counts through events, and CloseForm tears the form down and clears the
 * view.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using NHibernate;

using BrameVel.BL;
using BrameVel.BL.Filters;
using BrameVel.BL.Links;
using BrameVel.BL.SearchStuff;
using BrameVel.BL.XmlSitemaps;

using BrameVel.Spider;
using BrameVel.Spider.ComponentModel;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.DB.ModelMatchers;
using BrameVel.Spider.Events;
using BrameVel.Spider.Exceptions;                      // eccezioni ReadingPageException
using BrameVel.Spider.Folder;
using BrameVel.Spider.Links;
using BrameVel.Spider.Remote.Mozscape;
using BrameVel.Spider.Site;

using BrameVel.WinFormGui.COMExcel;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.ComposedControls;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Properties;
using BrameVel.WinFormGui.Resources;

using WeifenLuo.WinFormsUI.Docking;

using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;
using ICSharpCode.TextEditor.Gui;

namespace BrameVel.WinFormGui.Forms
{
    public class ViewTabularFormController : TabFormController, IController, ICloseController, IRunnable, INonCrawlableOwner, IIssueOwner, IPageNodesFinder, IRobotsTxtFounder, IPageLinksFeeder, IPageImgsFeeder, IPageAssetsFeeder, IHeadingsFeeder, IPageSingleSerpPreviewFeeder, IValidationOwner, IViewStateOwner, ICrawlSessionViewer, IPagePropertiesFeeder, IPageDomFeeder, IPageHtmlFeeder, IPageShotViewer, IExportable, IReferrerLinkFinder, IPageNodeSelector
    {
        /// <summary>
        /// Set to null by CloseForm, which is why the data-loading paths check it before touching
        /// the form.
        /// </summary>
        IViewTabularFormView view;

        // in queste variabili salvo ca roba raccolta in PrepareData() e che si consuma nella LoadUIOnDataReady()
        CrawlingSession crawlSession;
        /// <summary>
        /// Kept from PrepareData so ExportToSitemap can hand the loaded session to the sitemap
        /// exporter.
        /// </summary>
        SessionData sessionData;
        /// <summary>
        /// Rows bound to the grid. Null from the holder means "whole session", and PrepareData then
        /// replaces it with the edition-filtered list, or with the custom-filtered result when a
        /// filter runs.
        /// </summary>
        ICollection<CrawledPage> pagesList;
        string filterText;
        /// <summary>
        /// totItems is the denominator of the subset percentage; totHttpRequests comes from the
        /// loaded session data and is only reported through CountsComputed.
        /// </summary>
        int totItems, totHttpRequests;
        /// <summary>
        /// Becomes true only inside ExtendTitle, and switches LoadUIOnDataReady to the "count
        /// (percent) - filter" caption.
        /// </summary>
        bool isSubset;
        CustomFilter customFilter;
        /// <summary>
        /// Besides being read, the holder is written by PrepareData (TotPages, CrawledPages,
        /// FilterText), so later ShouldIBeActivated comparisons see the filtered state.
        /// </summary>
        CrawlingSessionHolder csh;
        /// <summary>
        /// Created only when a custom filter is applied; until then Abort does nothing.
        /// </summary>
        CustomFilterTrait cfManager;

        /// <summary>
        /// Child controllers are taken from the view's sub-views in the constructor and used for
        /// session header, exports, close checks and the view switcher.
        /// </summary>
        SessionHeadDescriptorController sessionHeadDescriptor;
        DataGridViewExController dataGrid;
        ViewSwitcherController viewSwitcher;

        /// <summary>
        /// The EditionChanged subscription is removed in CloseForm; removing a new delegate built
        /// from the same instance and method works because delegates compare equal by target and
        /// method.
        /// </summary>
        public ViewTabularFormController(IViewTabularFormView view)
            : base(view)
        {
            this.view = view;
            sessionHeadDescriptor = view.GetSessionHeadDescriptorView().Controller;
            dataGrid = view.GetDataGridViewExView().Controller;
            viewSwitcher = view.GetViewSwitcherView().Controller;

            TheApp.Instance.EditionChanged += new EventHandler<ItemEventArgs<IEditionMediator>>(Instance_EditionChanged);
            InitGridCustomizationHelper();
        }

        /// <summary>
        /// An edition change resets the grid and then re-initialises it only if the new edition
        /// allows saving grid customisations.
        /// </summary>
        void Instance_EditionChanged(object sender, ItemEventArgs<IEditionMediator> e)
        {
            view.GridReset();
            InitGridCustomizationHelper();
        }

        void InitGridCustomizationHelper()
        {
            var em = IocContainer.GetEditionMediator();
            if (em.CanSaveGridsCustomizations)
            {
                view.GridInit();
            }
        }

        /// <summary>
        /// The switcher is shown only for a holder describing a whole session: no preloaded pages,
        /// no custom filter, blank filter text and TotPages still -1. Any holder carrying a subset
        /// hides it.
        /// </summary>
        public void MyOnLoad()
        {
            bool show = csh.CrawledPages == null && csh.CrawlingSession != null && csh.CustomFilter == null && string.IsNullOrWhiteSpace(csh.FilterText) && csh.TotPages == -1;  // either only crawlsession starting wth new engine
            view.SetViewSwitcherVisibility(show);
        }

        public CrawlingSession CrawlSession { get { return this.crawlSession; } }

        /// <summary>
        /// This view exposes no crawler; callers always get null.
        /// </summary>
        public ISiteCrawler Crawler
        {
            get { return null; }
        }

        public event EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged;
        /// <summary>
        /// The handler is copied to a local so a subscriber leaving between the null check and the
        /// call cannot cause a null reference. BeginInvoke runs the handler on a thread-pool
        /// thread, so handlers must marshal to the UI thread before touching controls.
        /// </summary>
        protected void OnSessionChanged(ItemEventArgs<CrawlingSession> e)
        {
            var _selfCopy = SessionChanged;
            if (_selfCopy != null)
            {
                _selfCopy.BeginInvoke(this, e, null, null);               // asynchronous dispatching    VEDI: http://www.codeproject.com/Articles/1897/Going-off-and-running-using-events
            }
        }

        public event EventHandler<CrawlCountsEventArgs> CountsComputed;
        protected void OnCountsComputed(CrawlCountsEventArgs e)
        {
            var _selfCopy = CountsComputed;
            if (_selfCopy != null)
            {
                _selfCopy.BeginInvoke(this, e, null, null);               // asynchronous dispatching    VEDI: http://www.codeproject.com/Articles/1897/Going-off-and-running-using-events
            }
        }


        /// <summary>
        /// Decides whether this tab already shows the requested data. Pages, session and custom
        /// filter must be the very same instances. Filter texts must both be blank or be the same
        /// string instance, so two equal strings built separately do not match. TotPages must be
        /// equal. Example: both holders with the same session, null pages, null filter, texts ""
        /// and null, TotPages -1 give true.
        /// </summary>
        public bool ShouldIBeActivated(object parameter)
        {
            CrawlingSessionHolder val = parameter as CrawlingSessionHolder;
            if (val == null)
            {
                return false;
            }

            if (object.ReferenceEquals(csh.CrawledPages, val.CrawledPages) && object.ReferenceEquals(csh.CrawlingSession, val.CrawlingSession) && object.ReferenceEquals(csh.CustomFilter, val.CustomFilter))
            {
                if (string.IsNullOrWhiteSpace(csh.FilterText) && string.IsNullOrWhiteSpace(val.FilterText) || object.ReferenceEquals(csh.FilterText, val.FilterText)) { return csh.TotPages == val.TotPages; }
            }

            return false;
        }

        /// <summary>
        /// The cast throws InvalidCastException for anything but a holder, and the session must be
        /// non-null because BaseUri is read at once. The preferred site is BaseUri, else
        /// DomainLinkedTo, else left unset.
        /// </summary>
        public override void SetStartingData(object data)
        {
            csh = (CrawlingSessionHolder)data;
            crawlSession = csh.CrawlingSession;
            viewSwitcher.CrawlSession = crawlSession;
            if (!string.IsNullOrEmpty(crawlSession.BaseUri))
            {
                view.SetPreferredSiteProperty(crawlSession.BaseUri);
            }
            else if (!string.IsNullOrEmpty(crawlSession.DomainLinkedTo))
            {
                view.SetPreferredSiteProperty(crawlSession.DomainLinkedTo);
            }
            filterText = csh.FilterText;
            pagesList = csh.CrawledPages;
            totItems = csh.TotPages;
            customFilter = csh.CustomFilter;

            base.SetStartingData(data);
        }

        /// <summary>
        /// The subset suffix is added only when the holder already carries a page list; a filter
        /// applied later extends the title from PrepareData instead.
        /// </summary>
        public override void SetSpecializedLocalText()
        {
            string text = GetSpecializedLocalText(crawlSession);
            if (csh.CrawledPages != null)
            {
                text = ExtendTitle(csh, text);
            }
            view.TabTitle = text;
            base.SetSpecializedLocalText();
        }

        //// metodo statico per poter essere chiamato da altri senza instanziare un controller
        public static string GetSpecializedLocalText(CrawlingSession crawlSession)
        {
            // The template receives domain as {0}, start date as {1} and display name as {2}.
            string name = ViewSessionFormController.GetSessionNameForUI(crawlSession.SessionName);

            string template = Strings.TitleTabularViewMask;

            string text = String.Format(CultureInfo.CurrentCulture, template, crawlSession.Domain, crawlSession.StartDate, name);
            return text;
        }

        /// <summary>
        /// Besides returning the longer title, it flags this controller as showing a subset. The %
        /// custom format multiplies by 100, so a ratio of 0.25 for 250 pages named "Missing titles"
        /// renders " - subset: 250 (25%) Missing titles".
        /// </summary>
        private string ExtendTitle(CrawlingSessionHolder csh, string title)
        {
            isSubset = true;

            string template = " - subset: {0} ({1:0.##%}) {2}";
            decimal perc = SuggestionsHelper.GetPerc(csh.CrawledPages.Count, csh.TotPages);
            string pageTitle = String.Format(CultureInfo.CurrentCulture, template, csh.CrawledPages.Count, perc, csh.FilterText);

            title += pageTitle;

            return title;
        }

        /// <summary>
        /// Three routes fill the lists: a whole session without a filter reuses lists precomputed
        /// in the session data, while a custom filter run and a holder-supplied page list both
        /// recompute them from pagesList.
        /// </summary>
        protected override void PrepareData()
        {
            if (this.crawlSession != null)
            {
                List<CrawledPage> issues = new List<CrawledPage>();
                List<CrawledPage> nonCrawlable = new List<CrawledPage>();
                List<CrawledPage> botPages = new List<CrawledPage>();

                // The session is loaded even when pages were supplied, because the request total
                // and the session data are needed in every case.
                sessionData = base.LoadSessionPagesFromDB(crawlSession);
                totHttpRequests = sessionData.TotHttpRequests;

                if (pagesList == null)
                {
                    // pagine di base su cui si effettua la ricerca
                    pagesList = sessionData.EditionFilteredPagesList;
                    // totItems keeps the unfiltered count, so after filtering it still serves as
                    // the percentage denominator.
                    totItems = pagesList.Count;


                    //// <sessionsearch>
                    if (customFilter != null)
                    {
                        // Recording the full count in the holder lets ExtendTitle and
                        // ShouldIBeActivated see the real total instead of -1.
                        csh.TotPages = pagesList.Count;
                        // Progress reporting and the stop command are enabled before the
                        // data-processing event so the UI can show both while filtering runs.
                        this.UseComputedProcessingEvents = true;
                        this.CanStopProcessing = true;
                        OnDataProcessing(EventArgs.Empty);

                        cfManager = new CustomFilterTrait(customFilter);
                        cfManager.PercentageChanged += new EventHandler<ProgressionEventArgs>(Processing_PercentageChanged);

                        PageContentsBuffer contentsBuffer = new PageContentsBuffer(null);
                        // A stop request from the UI is forwarded to the filter, which then ends
                        // early and reports Aborted.
                        ProcessingStopped += delegate { cfManager.StopProcessing(); };

                        pagesList = cfManager.GetFilteredPages(pagesList, contentsBuffer);

                        OnDataProcessed(EventArgs.Empty);

                        // salvo tutto nel csh in modo che tutte le viste diventino independenti dal momento del crawl
                        csh.CrawledPages = pagesList;
                        csh.FilterText = customFilter.Name;

                        this.filterText = customFilter.Name;

                        // The title is extended only for a completed filter. If the form was
                        // disposed meanwhile, the method returns before computing lists, raising
                        // events or calling the base preparation.
                        if (!cfManager.Aborted)
                        {
                            if ((view == null) || (view.IsFormDisposed))
                            {
                                return;
                            }
                            // devo cambiare anche il tab corrente *adesso* perchè tanto non lo andrò a cercare più in seguito
                            string title = view.TabTitle;
                            title = ExtendTitle(csh, title);
                            view.TabTitle = title;
                        }
                        //// </sessionsearch>

                        ComputeIssuesAndCo(issues, nonCrawlable, botPages);
                    }
                    else
                    {
                        issues = sessionData.Issues;
                        nonCrawlable = sessionData.NonCrawlable;
                        botPages = sessionData.Bots;
                    }
                }
                else
                {
                    // Pages supplied by the holder are classified here because the precomputed
                    // lists cover the whole session.
                    ComputeIssuesAndCo(issues, nonCrawlable, botPages);
                }

                //// lancio gli eventi cotn le collezioni di cui sopra
                if (issues.Count != 0)
                {
                    OnIssuesFound(new CrawledPageListEventArgs(issues));
                }
                if (nonCrawlable.Count != 0)
                {
                    OnNonCrawlablesFound(new CrawledPageListEventArgs(nonCrawlable));
                }
                if (botPages.Count != 0)
                {
                    OnRobotsTxtsFound(new CrawledPageListEventArgs(botPages));
                }
            }

            base.PrepareData();
        }

        /// <summary>
        /// Classifies each page into the caller's lists. A page can land in two lists: a
        /// /robots.txt answering 404 goes to both botPages and issues. A 500 goes to issues, a
        /// negative status to nonCrawlable, and an OK-like status adds nothing beyond the
        /// robots.txt check.
        /// </summary>
        private void ComputeIssuesAndCo(List<CrawledPage> issues, List<CrawledPage> nonCrawlable, List<CrawledPage> botPages)
        {
            foreach (CrawledPage item in pagesList)
            {
                // i non crawlable/non indexable non avranno neanche la path settata, ma solo la reference (e forse la canonical?!)
                if (item.Path == "/robots.txt")             // #_fix   19/05/2013 controllo del path solo su robots.txt
                {
                    botPages.Add(item);              // per l'esterno c'è il flag di robots.txt
                }

                if (!HttpFetcher.IsOKLikeResponse(item.StatusCode))
                {
                    if ((int)item.StatusCode >= 0)
                    {
                        issues.Add(item);            // 500 e 404             // per l'esterno c'è la collection delle pagine con issues (può essere da saltare visto che issues già li ricava)
                    }
                    else
                    {
                        // -accettabile   -1 ERRORE, -2 EXTERNAL,  -3 OFF MODE, -4 NON HTML                       
                        nonCrawlable.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Forwards to the running custom filter; before a filter has been created this does
        /// nothing.
        /// </summary>
        public void Abort()
        {
            if (this.cfManager != null)
            {
                this.cfManager.Abort();
            }
        }

        //overrided for filling the info controls on right
        protected override void LoadUIOnDataReady()
        {
            // Guards against data arriving after CloseForm has cleared or disposed the view.
            if ((view == null) || (view.IsFormDisposed))
            {
                return;
            }

            // The export report is named after the filter text, or after the generic tabular-view
            // name when no filter is set.
            ExportContext exCtx = new ExportContext
            {
                ReportName = ExportableMixin.CalculateExportName(this, String.IsNullOrWhiteSpace(this.filterText) ? Strings.ExportTabularView : this.filterText, this.crawlSession),
            };

            view.GridSortableBind(pagesList, exCtx);

            sessionHeadDescriptor.SetSessionName(crawlSession.SessionName);
            // Sessions without a base URI show the parenthesised "crawl by list" label instead of
            // a start URL.
            string startUrl = !string.IsNullOrEmpty(crawlSession.BaseUri) ? crawlSession.BaseUri.ToString() : "(" + Strings.EnumCrawlTypeByList + ")";
            sessionHeadDescriptor.SetStartURL(startUrl);

            string filter;
            // For a subset the caption repeats count, percentage and filter name. For example, 250
            // of 1000 pages filtered by "Missing titles" shows "250 (25%) - Missing titles" if
            // GetPerc yields 0.25.
            if (isSubset)
            {
                string template = "{0} ({1:0.##%}) - {2}";
                decimal perc = SuggestionsHelper.GetPerc(pagesList.Count, totItems);
                string text = String.Format(CultureInfo.CurrentCulture, template, pagesList.Count, perc, filterText);

                filter = text;
            }
            else
            {
                filter = filterText;
            }

            // The status area is shown only when there is a caption, so an unfiltered whole
            // session hides it.
            bool statusVisbile = !String.IsNullOrEmpty(filter);
            this.view.LoadUIOnDataReady(statusVisbile, filter);

            //// fill session general info
            OnCountsComputed(new CrawlCountsEventArgs { Items = totItems, Requests = totHttpRequests, Pages = crawlSession.FetchedUrls, FilterText = filter });

            base.LoadUIOnDataReady();
        }

        /// <summary>
        /// Raised synchronously with a null second argument so other views can follow the user's
        /// grid selection.
        /// </summary>
        public void PageSelected()
        {
            var page = view.GetSelectedPage();
            if (page == null)               // se il grid era vuoto
            {
                return;
            }

            OnPageNodeSelected(new CrawledPageEventArgs(page, null));            // 20140305 su azione dell'utente invocata quella per implementare la navigazione sulla site tree
        }

        /// <summary>
        /// Pages are located by the key SiteTreeController builds, which matches the path form the
        /// grid is searched by.
        /// </summary>
        public void SelectNode(CrawledPage page)
        {
            if (page == null)
            {
                return;
            }
            SelectNodeByPagePath(page);            // la ricerca per nodo la faccio classica sulla pagePath (prendo nodo con forma URL)
        }

        /// <summary>
        /// A Uri is converted with UrlHelper.GetPageKey before the grid is searched by that key.
        /// </summary>
        public void SelectNode(Uri uri)
        {
            if (uri == null)
            {
                return;
            }

            var pageKey = UrlHelper.GetPageKey(uri);
            view.SelectNodeByPagePath(pageKey);                 // non c'è un usa cache qui (fatto nella SiteTreeController)
        }

        private void SelectNodeByPagePath(CrawledPage page)
        {
            if (page == null)               // se il grid era vuoto
            {
                return;
            }
            string path = SiteTreeController.GetPageKey(page);
            view.SelectNodeByPagePath(path);
        }

        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;
        /// <summary>
        /// Unlike SessionChanged and CountsComputed, this and the following events call handlers
        /// synchronously on the caller's thread.
        /// </summary>
        protected void OnPageNodeSelected(CrawledPageEventArgs e)
        {
            var _selfCopy = PageNodeSelected;
            if (_selfCopy != null)
            {
                _selfCopy(this, e);
            }
        }

        public event EventHandler<CrawledPageListEventArgs> IssuesFound;
        protected void OnIssuesFound(CrawledPageListEventArgs e)
        {
            var _selfCopy = IssuesFound;
            if (_selfCopy != null)
            {
                _selfCopy(this, e);                         // dispatching
            }
        }

        public event EventHandler<CrawledPageListEventArgs> NonCrawlablesFound;
        protected void OnNonCrawlablesFound(CrawledPageListEventArgs e)
        {
            var _selfCopy = NonCrawlablesFound;
            if (_selfCopy != null)
            {
                _selfCopy(this, e);                         // dispatching
            }
        }

        public event EventHandler<CrawledPageListEventArgs> BotPageFound;
        protected void OnRobotsTxtsFound(CrawledPageListEventArgs e)
        {
            var _selfCopy = BotPageFound;
            if (_selfCopy != null)
            {
                _selfCopy(this, e);                         // dispatching
            }
        }


        /// <summary>
        /// Looks the page up among the grid's rows by page key; a null uri, or a key with no row,
        /// yields null.
        /// </summary>
        public CrawledPage GetPage(Uri uri)
        {
            if (uri == null)
            {
                return null;
            }

            var pageKey = UrlHelper.GetPageKey(uri);
            var page = view.GetPageByPagePath(pageKey);                 // non c'è un usa cache qui (fatto nella SiteTreeController)
            return page;
        }

        public event EventHandler<ItemEventArgs<CrawledPage>> FindReferrerLink;
        protected void OnFindReferrerLink(ItemEventArgs<CrawledPage> e)
        {
            var _selfCopy = FindReferrerLink;
            if (_selfCopy != null)
            {
                _selfCopy(this, e);                         // sincrono o meno che sia va bene, dipende da chi gestisce l'evento
            }

        }

        /// <summary>
        /// The find dialog searches only the pages in this grid. A null result means the user
        /// cancelled; otherwise results and criteria go out through PageNodesFound.
        /// </summary>
        public void DoFind()        // passo da sincrono ad apsincrono con queste robe
        {
            ICollection<CrawledPage> res = null;
            SearchPageCriteria criteria = null;
            view.GetFindPageDialogOutputs(pagesList, ref res, ref criteria);

            if (res == null) { return; }            // se l'utente ha annullato

            OnPageNodesFound(new CrawledPagesFoundEventArgs(res, criteria));                 // ex HandlePageNodesFound            (trasforma in asincrono richiedendo l'effetto dalla tab della site tree)
        }

        //// 20130803:  ho bisogno di un evento anche io per catchare quello find pages
        public event EventHandler<CrawledPagesFoundEventArgs> PageNodesFound;

        private void OnPageNodesFound(CrawledPagesFoundEventArgs e)
        {
            var _selfCopy = PageNodesFound;
            if (_selfCopy != null)
            {
                _selfCopy(this, e);                         // sincrono o meno che sia va bene, dipende da chi gestisce l'evento
            }
        }

        // non è detto che funzioni, lo joob di nodo è effettiuo solo su path versus la solita path generata!!! adesso va bene
        public void GoToReferrer()
        {
            var page = view.GetSelectedPage();
            if (page == null)               // se il grid era vuoto
            {
                return;
            }

            Uri refUri = page.GetPageReferrerFullUri();
            SelectNode(refUri);
        }

        public void CopyFullUrl()
        {
            // Copies the absolute URL built from the page, not the grid cell text.
            var page = view.GetSelectedPage();
            if (page == null)               // se il grid era vuoto
            {
                return;
            }

            Uri fullUri = page.GetPageFullUri();

            view.CopyToClipboard(fullUri.ToString());
        }

        /// <summary>
        /// The handle is passed with the URL to BrowserLauncher.Start.
        /// </summary>
        public void BrowseUrl(IntPtr handle)
        {
            var page = view.GetSelectedPage();
            if (page == null)               // se il grid era vuoto
            {
                return;
            }

            Uri fullUri = page.GetPageFullUri();
            BrowserLauncher.Start(fullUri.ToString(), handle);
        }

        public void TakeScreenshot()
        {
            var page = view.GetSelectedPage();
            if (page == null)               // se il grid era vuoto
            {
                return;
            }

            var fullUri = page.GetPageFullUri();
        }

        public void ScreenshotHistory()
        {
            var page = view.GetSelectedPage();
            if (page == null)               // se il grid era vuoto
            {
                return;
            }

            // Opens the screenshot history of the selected page through the global command
            // dispatcher.
            TheApp.Instance.Commands.Invoke(CommandType.ScreenshotsByPage, null, page, StartProjectFormController.StartMode.LoadProject, null, null, null, -1, null);
        }

        /// <summary>
        /// Needs a selected page, a session and in-links enabled for that session. It then opens a
        /// new custom-filtered view whose filter selects pages linking to this URL.
        /// </summary>
        public void FindPagesLinkingToURL()
        {
            var page = view.GetSelectedPage();
            if (page == null)               // se il grid era vuoto
            {
                return;
            }
            if (CrawlSession == null)      // ho tolto per il ivload degli esterni perchè la session ha la sua, ma non c'è il DB e quindi falliscono le query
            {
                return;
            }
            if (!LinkDescriptor.InLinksCanBeEnabled(CrawlSession))
            {
                return;
            }


            var url = page.Url;
            CustomFilter cf = LinksToUrl.GetFilterForInLinks(url);

            var cmd = TheApp.Instance.Commands;
            cmd.Invoke(CommandType.XlsxCustomFilteredView, CrawlSession, null, StartProjectFormController.StartMode.LoadProject, null, null, null, -1, cf);
        }

        /// <summary>
        /// Same guards as above, but it opens a link-inspection view matching all incoming links to
        /// the page's full URI, using the page's own session.
        /// </summary>
        public void FindAllLinksToURL()
        {
            var page = view.GetSelectedPage();
            if (page == null)               // se il grid era vuoto
            {
                return;
            }
            if (CrawlSession == null)      // ho tolto per il ivload degli esterni perchè la session ha la sua, ma non c'è il DB e quindi falliscono le query
            {
                return;
            }
            if (!LinkDescriptor.InLinksCanBeEnabled(CrawlSession))
            {
                return;
            }

            Uri uri = page.GetPageFullUri();


            LinkFinderParams lfp = new LinkFinderParams
            {
                UrlToMatch = uri,
                MatchType = EnumMatchType.AllIncomingLinks,
            };

            var cmd = new CommandEventArgs(CommandType.LinksInspection, page.Session, null, StartProjectFormController.StartMode.LoadProject, null, null, null, -1, null)
            {
                LinkFinderOptions = lfp,
            };
            TheApp.Instance.Commands.Invoke(cmd);
        }

        public void FindReferrer()
        {
            var page = view.GetSelectedPage();
            if (page == null)               // se il grid era vuoto
            {
                return;
            }

            // Referrer lookup is delegated to whoever handles FindReferrerLink.
            OnFindReferrerLink(new ItemEventArgs<CrawledPage>(page));            // ex HandlePageNodesFound            (trasforma in asincrono richiedendo l'effetto dalla tab della site tree)
        }

        public void ExportToExcel()
        {
            // Both exports delegate to the grid controller, which exports the rows it holds.
            dataGrid.ExportToExcel();
        }

        public void ExportToCsv()
        {
            dataGrid.ExportToCsv();
        }

        /// <summary>
        /// Builds the sitemap page list from the grid's pages. It skips pages with a differing
        /// canonical, pages IsOKLikeResponse rejects, and pages not explicitly indexable, each only
        /// when its option is set. Under SkipNoIndex a page whose Index is null is dropped.
        /// </summary>
        public void ExportToSitemap()
        {
            var options = view.GetSitemapExportOptions();
            if (options == null) { return; }             // se l'uente ha cliccato annulla

            // The value passed to OrderPagesToExport is true when alphabetical ordering was not
            // requested.
            bool order = !options.OrderAlphabetically;
            List<CrawledPage> outPg = new List<CrawledPage>();
            foreach (var item in pagesList)
            {
                // #_fix 2012-10-26
                if (options.SkipNonCanonical)
                {
                    if (!string.IsNullOrEmpty(item.CanonicalPath) && item.PageHasCanonicalDifferentFromCrawledUrl(true))            // ho deciso che il controllo con trim & co. sulla canonical non porta a nulla, in teoria gli spazi ce li dovrei aver tolti prima di entrare qua
                    {
                        continue;
                    }
                }
                if (options.SkipNon200)
                {
                    if (!HttpFetcher.IsOKLikeResponse(item.StatusCode))
                    {
                        continue;
                    }
                }
                if (options.SkipNoIndex)
                {
                    bool index = item.Index != null && item.Index.Value;
                    if (!index)
                    {
                        continue;
                    }
                }
                outPg.Add(item);
            }

            XmlSitemapExportOptions.OrderPagesToExport(order, options.UseCanonical, outPg);

            SitemapCreateController.ExportToSitemap(outPg, options, this.view.GetFormAsObject(), this.view.GetUIHelper(), this.sessionData);
        }

        #region Mozscape actions

        // adesso va in remoto
        internal static bool IsEligibleForMozscapeData(CrawledPage page)
        {
            if (page == null)
            {
                return false;
            }
            if (page.PageType != EnumPageType.Pagina)        // sk robots.txt, pdf, etc... (onboarding notes)
            {
                return false;
            }
            if (page.IsCanonical == false)
            {
                return false;
            }
            if (page.Index != null && page.Index.Value == false)    // #_fix: 2013-05-23.: supportato e mai più dimenticato il noindex in questo modo.
            {
                return false;
            }

            return true;
        }

        #endregion

        #region context menu

        public List<SiteTreeController.ContextMenuItem> ChooseMenuItemsForPage(CrawledPage page)
        {
            // Reuses the site tree's helper, so both views offer the same menu items for a page.
            var resp = SiteTreeController.HelperChooseMenuItemsForPage(page);
            return resp;
        }

        #endregion

        #region ICloseController Members

        public bool CanClose
        {
            // Closing is decided by the grid controller, both here and after user interaction.
            get { return dataGrid.CanClose; }
        }

        public bool AfterUserInteractionCanIBeClosed()
        {
            return dataGrid.AfterUserInteractionCanIBeClosed();
        }

        /// <summary>
        /// Order matters: the edition handler is detached first so a late edition change cannot
        /// reach a closed view; then the form is closed and disposed, the view is cleared so the
        /// data-loading guards return early, and the controller is disposed.
        /// </summary>
        public void CloseForm()
        {
            TheApp.Instance.EditionChanged -= new EventHandler<ItemEventArgs<IEditionMediator>>(Instance_EditionChanged);
            view.CloseForm();
            view.DisposeForm();
            view = null;
            Dispose(true);
        }

        /// <summary>
        /// Left empty because CloseForm already does all the cleanup.
        /// </summary>
        public void OnFormClosed()
        {
        }
        #endregion
    }
}
