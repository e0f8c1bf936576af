/*
 * Opens a stored crawl session as a sorted page index. PrepareData loads the session's pages from
 * the database, sorts a copy by decoded path and hands it to a site-tree controller, which builds
 * the index view and reports progress back here. LoadUIOnDataReady then fills the session header
 * and raises a counts event with the totals gathered in PrepareData. Page-selection, search,
 * issue, non-crawlable, robots.txt and referrer events are not stored here: subscriptions pass
 * straight through to the site tree. SetStartingData must run first, because PrepareData loads
 * nothing without the session and LoadUIOnDataReady reads it without a null check.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Web;
using System.Xml.Serialization;
using System.Globalization;

using System.Drawing.Imaging;

using BrameVel.WinFormGui.ObjectModel;


using BrameVel.WinFormGui;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Helpers;
using BrameVel.Spider.Events;
using BrameVel.BL.SearchStuff;

using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Resources;
using BrameVel.BL;

namespace BrameVel.WinFormGui.Forms
{
    public class ViewIndexFormController : TabFormController, IController, ICloseController, IPageNodeSelector
        , INonCrawlableOwner
        , IIssueOwner, IPageNodesFinder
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
        , IReferrerLinkFinder
	{

        /// <summary>
        /// CloseForm sets this to null, and LoadUIOnDataReady checks for that before it touches the
        /// form.
        /// </summary>
        private IViewIndexFormView view;
        private CrawlingSession crawlSession;
        /// <summary>
        /// A private copy of the filtered pages, sorted by PathDecoded, so the sort never reorders
        /// the collection held by the loaded session data.
        /// </summary>
        private List<CrawledPage> pagesList;
        /// <summary>
        /// Set only in PrepareData and read in LoadUIOnDataReady; both stay 0 if no session was
        /// given.
        /// </summary>
        private int totItems;
        private int totHttpRequests;

        private SessionHeadDescriptorController sessionHeadDescriptor;
        private SiteTreeController siteTree;
        private ViewSwitcherController viewSwitcher;

        public ViewIndexFormController(IViewIndexFormView view)
            : base(view)
        {
            this.view = view;
            this.sessionHeadDescriptor = view.GetSessionHeadDescriptorView().Controller;
            // The site tree is the only sub-controller built here; the header and view-switcher
            // controllers already belong to their views.
            this.siteTree = new SiteTreeController(view.GetSiteTreeView());
            this.viewSwitcher = view.GetViewSwitcherView().Controller;
            this.siteTree.HelpPrefix = CommandType.ViewIndex.ToString();
        }

        #region ICrawlSessionViewer Members

        public CrawlingSession CrawlSession
        {
            get { return crawlSession; }
        }

        public ISiteCrawler Crawler
        {
            // Always null, because this form shows only a saved session; code that reads Crawler
            // through ICrawlSessionViewer must handle null.
            get { return null; }
        }
        #endregion

        public event EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged;
        protected void OnSessionChanged(ItemEventArgs<CrawlingSession> e)
        {
            var handler = SessionChanged;
            // Handlers run synchronously, one after another, on the thread that raises the event.
            if (handler != null) handler(this, e);
        }

        public event EventHandler<CrawlCountsEventArgs> CountsComputed;
        protected void OnCountsComputed(CrawlCountsEventArgs e)
        {
            var handler = CountsComputed;
            if (handler != null) handler.BeginInvoke(this, e, null, null);
        }

        public bool ShouldIBeActivated(Object parameter)
        {
            // Both operands compare as object references, so only the exact session instance that
            // opened this tab matches; an equal copy loaded separately does not.
            return crawlSession == parameter;
        }

        public override void SetStartingData(object data)
        {
            // The cast throws InvalidCastException for any other type, while null passes and
            // leaves PrepareData with nothing to load.
            this.crawlSession = (CrawlingSession)data;
            this.viewSwitcher.CrawlSession = crawlSession;
            base.SetStartingData(data);
        }

        public override void SetSpecializedLocalText()
        {
            var text = GetSpecializedLocalText(crawlSession);
            this.view.TabTitle = text;
            base.SetSpecializedLocalText();
        }

        public static string GetSpecializedLocalText(CrawlingSession crawlSession)
        {
            // An empty or null session name is replaced by the shared "no session name" text.
            var sessionNameText = ViewSessionFormController.GetSessionNameForUI(crawlSession.SessionName);
            var mask = Strings.TitleIndexViewMask;
            // The mask receives domain, start date and display name in that order, and the current
            // culture formats the date.
            var text = string.Format(System.Globalization.CultureInfo.CurrentCulture, mask, crawlSession.Domain, crawlSession.StartDate, sessionNameText);
            return text;
        }

        protected override void PrepareData()
        {
            if (crawlSession != null)
            {
                var sessionData = LoadSessionPagesFromDB(crawlSession);
                var coll = sessionData.EditionFilteredPagesList;

                UseComputedProcessingEvents = true;
                OnDataProcessing(EventArgs.Empty); //for progression bar
                // Copying first leaves the collection held by the loaded session data in its
                // original order.
                var list = new List<CrawledPage>(coll);
                // string.CompareTo uses the current culture, so "/about" sorts before "/blog/x",
                // which sorts before "/contact".
                list.Sort((x, y) => (x.PathDecoded.CompareTo(y.PathDecoded)));
                this.pagesList = list;

                // Counts only the filtered pages, so it can be lower than the number of fetched
                // URLs reported alongside it.
                this.totItems = this.pagesList.Count;
                this.totHttpRequests = sessionData.TotHttpRequests;

                // Fill the object list
                this.siteTree.SetPagesList(pagesList, crawlSession);
                // Subscribed before LoadAsIndexView so that progress raised while the tree builds
                // reaches the progress bar.
                this.siteTree.PercentageChanged += new EventHandler<ProgressionEventArgs>(Processing_PercentageChanged);
                this.siteTree.LoadAsIndexView();
                OnDataProcessed(EventArgs.Empty);  //for progression bar
            }
            base.PrepareData();
        }

        public void Abort()
        {
            this.siteTree.Abort();
        }

        protected override void Processing_PercentageChanged(object sender, ProgressionEventArgs e)
        {
            // The tree is resumed on each report so it can repaint. While Percentage stays below 1
            // it is suspended again, and once a report reaches 1 or more it stays resumed.
            this.siteTree.SafeTreeResume(e.Percentage);
            if (e.Percentage < 1)
            {
                this.siteTree.SafeTreeSuspend();
            }
            base.Processing_PercentageChanged(sender, e);
        }

        protected override void LoadUIOnDataReady()
        {
            // Data preparation may finish after the tab was closed, so this returns early once the
            // view is gone.
            if (view == null || view.IsFormDisposed) return;

            this.sessionHeadDescriptor.SetSessionName(crawlSession.SessionName);
            // A session with no base URI was crawled from a list, so the header shows the
            // list-crawl label in parentheses, for example "(By list)", instead of a URL.
            var strStartUrl = !string.IsNullOrEmpty(crawlSession.BaseUri)
                ? crawlSession.BaseUri.ToString()
                : "(" + BrameVel.WinFormGui.Resources.Strings.EnumCrawlTypeByList + ")";
            this.sessionHeadDescriptor.SetStartURL(strStartUrl);
            // Items is the filtered page count, Requests comes from the stored session data and
            // Pages is the session's FetchedUrls.
            OnCountsComputed(new CrawlCountsEventArgs { Items = totItems, Requests = totHttpRequests, Pages= crawlSession.FetchedUrls });
            base.LoadUIOnDataReady();
        }

        public void SelectNode(CrawledPage page)
        {
            this.siteTree.SelectNode(page);
        }

        public void SelectNode(Uri uri)
        {
            this.siteTree.SelectNode(uri);
        }

        public CrawledPage GetPage(Uri uri)
        {
            return this.siteTree.GetPage(uri);
        }

        #region IPageNodeSelector Members
        /// <summary>
        /// Add and remove go straight to the site tree, so handlers receive whatever sender the
        /// tree passes, not this controller.
        /// </summary>
        public event EventHandler<BrameVel.Spider.Events.CrawledPageEventArgs> PageNodeSelected
        {
            add
            {
                this.siteTree.PageNodeSelected += value;
            }
            remove
            {
                this.siteTree.PageNodeSelected -= value;
            }
        }
        #endregion

        #region IPageNodesFinder Members
        public event EventHandler<CrawledPagesFoundEventArgs> PageNodesFound
        {
            add
            {
                this.siteTree.PageNodesFound += value;
            }
            remove
            {
                this.siteTree.PageNodesFound -= value;
            }
        }
        #endregion

        #region IIssueOwner Members
        public event EventHandler<BrameVel.Spider.Events.CrawledPageListEventArgs> IssuesFound
        {
            add
            {
                this.siteTree.IssuesFound += value;
            }
            remove
            {
                this.siteTree.IssuesFound -= value;
            }
        }
        #endregion

        #region INonCrawlableOwner Members
        public event EventHandler<BrameVel.Spider.Events.CrawledPageListEventArgs> NonCrawlablesFound
        {
            add
            {
                this.siteTree.NonCrawlablesFound += value;
            }
            remove
            {
                this.siteTree.NonCrawlablesFound -= value;
            }
        }
        #endregion

        #region IRobotsTxtFounder Members

        public event EventHandler<BrameVel.Spider.Events.CrawledPageListEventArgs> BotPageFound
        {
            add
            {
                this.siteTree.BotPageFound += value;
            }
            remove
            {
                this.siteTree.BotPageFound -= value;
            }
        }
        #endregion

        #region IReferrerLinkFinder Members
        public event EventHandler<ItemEventArgs<CrawledPage>> FindReferrerLink
        {
            add
            {
                this.siteTree.FindReferrerLink += value;
            }
            remove
            {
                this.siteTree.FindReferrerLink -= value;
            }
        }
        #endregion
        #region ICloseController Members

        /// <summary>
        /// Order matters: the form is closed and disposed, then the view is nulled so a late
        /// LoadUIOnDataReady returns early, and only then is the controller disposed. A second call
        /// fails because view is already null.
        /// </summary>
        public void CloseForm()
        {
            view.CloseForm();
            view.DisposeForm();
            this.view = null;
            this.Dispose(true);
        }

        public void OnFormClosed()
        {
        }

        #endregion

        /// <summary>
        /// Returns null after CloseForm.
        /// </summary>
        public IView View
        {
            get { return this.view; }
        }

    }
}
