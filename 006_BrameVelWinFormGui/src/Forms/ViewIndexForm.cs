/*
 * Shows one crawl session's pages as a site index in a tab. SetStartingData stores the session and
 * sets the window title. PrepareData then loads the session's pages from the database, sorts them
 * by decoded path, counts items and HTTP requests and loads the list into the site tree.
 * LoadUIOnDataReady binds the tree and fills the header panel with the session figures. The node
 * selection and the found-pages, issues, non-crawlable and robots events are forwarded directly to
 * the site tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;

using ResourceStrings = BrameVel.WinFormGui.Resources.Strings;
using System.Globalization;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Controls;
namespace BrameVel.WinFormGui.Forms
{
    public partial class ViewIndexForm
        : TabForm
        , IPageNodeSelector, INonCrawlableOwner, IIssueOwner
        , IPageNodesFinder
        , IRobotsTxtFounder
        , IPageLinksFeeder
        , IPageImgsFeeder
        , IPageAssetsFeeder
        , IHeadingsFeeder
        , IPageSingleSerpPreviewFeeder
        , IValidationOwner
        , IViewStateOwner
        , ICrawlSessionViewer
        , IPagePropertiesFeeder
        , IPageDomFeeder
        , IPageHtmlFeeder
        , IPageShotViewer
    {
        public ViewIndexForm()
        {
            InitializeComponent();
        }

        #region Form events

        private void ViewSessionForm_Load(object sender, EventArgs e)
        {
        }

        #endregion

        #region Informations
        private CrawlingSession crawlSession;
        private List<CrawledPage> pagesList;
        /// <summary>
        /// Number of pages loaded for the session, computed in PrepareData.
        /// </summary>
        private int totItems;
        /// <summary>
        /// Number of pages whose status is CrawlableAndReachableByLinks; this figure is shown as
        /// the HTTP request count.
        /// </summary>
        private int totHttpRequests;

        public CrawlingSession CrawlSession
        {
            get { return crawlSession; }
        }

        /// <summary>
        /// Returns null, so callers reaching this form through ICrawlSessionViewer must handle a
        /// null crawler.
        /// </summary>
        public ISiteCrawler Crawler
        {
            get { return null; }
        }

        CrawlingSession ICrawlSessionViewer.CrawlSession
        {
            get { return CrawlSession; }
        }

        ISiteCrawler ICrawlSessionViewer.Crawler
        {
            get { return Crawler; }
        }

        public event EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged;
        protected void OnSessionChanged(ItemEventArgs<CrawlingSession> e)
        {
            EventHandler<ItemEventArgs<CrawlingSession>> eh = SessionChanged;
            if (null != eh)
                eh.BeginInvoke(this, e, null, null); //Not synchronously to avoid deadlocks, this fints anyway in the architecture
        }
        
        public event EventHandler<CrawlCountsEventArgs> CountsComputed;         
        protected void OnCountsComputed(CrawlCountsEventArgs e)
        {
            EventHandler<CrawlCountsEventArgs> eh = CountsComputed;
            if (null != eh)
                eh.BeginInvoke(this, e, null, null); //Not synchronously to avoid deadlocks, this fints anyway in the architecture
        }

        #endregion

        #region TabbedForm overrides

        public override void SetStartingData(object data)
        {
            // A non-CrawlingSession argument fails this cast, and null passes the cast but then
            // fails in SetSpecializedLocalText. This call must therefore come before PrepareData
            // and LoadUIOnDataReady, which read crawlSession.
            this.crawlSession = (CrawlingSession)data;

            SetSpecializedLocalText();
            base.SetStartingData(data);
        }

        protected override void SetSpecializedLocalText()
        {
            string items = ViewSessionForm.GetSessionNameForUI(crawlSession.SessionName);
            string titleMask = ResourceStrings.TitleIndexViewMask;
            // The mask receives the domain, the start date and the UI session name, formatted with
            // the current culture.
            string title = String.Format(CultureInfo.CurrentCulture, titleMask, crawlSession.Domain, crawlSession.StartDate, items);
            this.Text = title;

            base.SetSpecializedLocalText();
        }

        protected override void PrepareData()
        {
            if (null != crawlSession)
            {
                var pages = LoadSessionPagesFromDB(crawlSession);

                // Processing notifications bracket the sort and tree load, closed by
                // OnDataProcessed below.
                this.UseComputedProcessingEvents = true;
                this.OnDataProcessing(EventArgs.Empty);

                var pagesList = new List<CrawledPage>(pages);
                // The tree receives pages ordered by decoded path, so for example a page under /a
                // comes before one under /b.
                pagesList.Sort((x, y) => x.PathDecoded.CompareTo(y.PathDecoded));

                this.pagesList = pagesList;
                this.totItems = pagesList.Count;
                // For example, 10 loaded pages of which 7 are reachable by links give totItems 10
                // and totHttpRequests 7.
                this.totHttpRequests = this.pagesList.Count(x => x.EunumCrawlStatus == NonExploredReason.CrawlableAndReachableByLinks);
                siteTree.SetPagesList(this.pagesList);
                // Subscribing before LoadAsIndexView lets progress reported during that load reach
                // Processing_PercentageChanged.
                siteTree.PercentageChanged += new EventHandler<ItemEventArgs<int>>(Processing_PercentageChanged);
                siteTree.LoadAsIndexView();
                this.OnDataProcessed(EventArgs.Empty);
            }

            base.PrepareData();
        }

        protected override void LoadUIOnDataReady()
        {
            // The form may have been closed while data was prepared, and touching its controls
            // afterwards would fail.
            if (base.IsDisposed)
                return;

            // Unlike PrepareData, this method reads crawlSession without a null check, so it
            // relies on SetStartingData having supplied a session.
            siteTree.BindModelInUI();

            sessionHeadDescriptor.SetSessionName(crawlSession.SessionName);
            // An empty BaseUri yields the list-crawl label in parentheses instead of a start URL.
            string siteToCrawl = (!string.IsNullOrEmpty(crawlSession.BaseUri)) ? crawlSession.BaseUri.ToString() : "(" + ResourceStrings.EnumCrawlTypeByList + ")";
            sessionHeadDescriptor.SetStartURL(siteToCrawl);
            sessionHeadDescriptor.SetTotItems(this.totItems);
            sessionHeadDescriptor.SetHttpRequests(this.totHttpRequests);
            sessionHeadDescriptor.SetVisitedPages(crawlSession.FetchedUrls);
            sessionHeadDescriptor.SetSessionStart(crawlSession.StartDate);
            sessionHeadDescriptor.SetSessionEnd(crawlSession.EndDate);
            sessionHeadDescriptor.SetEndReason(crawlSession.CompletionReason);
            // Subscribers get the same three figures the header shows, with Pages taken from the
            // session's FetchedUrls.
            OnCountsComputed(new CrawlCountsEventArgs() { Items = this.totItems, Requests = this.totHttpRequests, Pages = crawlSession.FetchedUrls });

            base.LoadUIOnDataReady();
        }
        #endregion
        #region IPageNodeSelector
        public void SelectNode(CrawledPage page)
        {
            siteTree.SelectNode(page);
        }

        public void SelectNode(Uri uri)
        {
            siteTree.SelectNode(uri);
        }

        /// <summary>
        /// The form keeps no delegate list of its own: adding or removing a handler here registers
        /// it directly on siteTree, as do the other event accessors below.
        /// </summary>
        public event EventHandler<CrawledPageEventArgs> PageNodeSelected
        {
            add { siteTree.PageNodeSelected += value; }
            remove { siteTree.PageNodeSelected -= value; }
        }
        #endregion
        #region IPageNodesFinder
        public event EventHandler<CrawledPagesFoundEventArgs> PageNodesFound
        {
            add { siteTree.PageNodesFound += value; }
            remove { siteTree.PageNodesFound -= value; }
        }

        #endregion
        #region IValidationOwner Member

        public event EventHandler<CrawledPageListEventArgs> IssuesFound
        {
            add { siteTree.IssuesFound += value; }
            remove { siteTree.IssuesFound -= value; }
        }

        #endregion
        #region INonCrawlableOwner Member

        public event EventHandler<CrawledPageListEventArgs> NonCrawlablesFound
        {
            add { siteTree.NonCrawlablesFound += value; }
            remove { siteTree.NonCrawlablesFound -= value; }
        }

        #endregion
        #region IRobotsTxtFounder Member

        public event EventHandler<CrawledPageListEventArgs> BotPageFound
        {
            add { siteTree.BotPageFound += value; }
            remove { siteTree.BotPageFound -= value; }
        }
        #endregion
    }
}
