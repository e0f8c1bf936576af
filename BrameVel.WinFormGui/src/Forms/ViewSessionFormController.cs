/*
 * Opens a stored crawl session as the site-tree crawl view. PrepareData loads the session's
 * filtered pages from the database and passes them to a site-tree controller unsorted, and the
 * tree reports progress back here while it builds. LoadUIOnDataReady fills the session header and
 * raises a counts event. Selection, search, issue, non-crawlable, robots.txt and referrer events
 * are forwarded straight to the site tree. The class also holds GetSessionNameForUI, which the
 * index and robots.txt tab titles use too.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;

using System.Xml.Serialization;

using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Controls;

using BrameVel.WinFormGui;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Helpers;
using BrameVel.Spider.Events;
using BrameVel.BL.SearchStuff;
using BrameVel.BL;

namespace BrameVel.WinFormGui.Forms
{
    public class ViewSessionFormController : TabFormController, IController, ICloseController, IPageNodeSelector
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
        private IViewSessionFormView view;
        private CrawlingSession crawlSession;
        /// <summary>
        /// The same collection the loaded session data holds, not a copy, and left in the order the
        /// database load produced.
        /// </summary>
        private ICollection<CrawledPage> pagesList;
        /// <summary>
        /// Set only in PrepareData and read in LoadUIOnDataReady; both stay 0 if no session was
        /// given.
        /// </summary>
        private int totItems;
        private int totHttpRequests;

        private SessionHeadDescriptorController sessionHeadDescriptor;
        private SiteTreeController siteTree;
        private ViewSwitcherController viewSwitcher;

        public ViewSessionFormController(IViewSessionFormView view)
            : base(view)
        {
            this.view = view;
            this.sessionHeadDescriptor = view.GetSessionHeadDescriptorView().Controller;
            // The site tree is built here, while the header and view-switcher controllers already
            // belong to their views.
            this.siteTree = new SiteTreeController(view.GetSiteTreeView());
            this.viewSwitcher = view.GetViewSwitcherView().Controller;
            this.siteTree.HelpPrefix = CommandType.ViewSession.ToString();
        }

        #region ICrawlSessionViewer Members

        public CrawlingSession CrawlSession
        {
            get { return crawlSession; }
        }

        public ISiteCrawler Crawler
        {
            // Always null: only a saved session is shown, so callers through ICrawlSessionViewer
            // must handle a null crawler.
            get { return null; }
        }
        #endregion

        public event EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged;
        protected void OnSessionChanged(ItemEventArgs<CrawlingSession> e)
        {
            var handler = SessionChanged;
            // BeginInvoke runs the handler on a thread-pool thread; a handler that touches
            // controls must marshal to the UI thread.
            if (handler != null) handler.BeginInvoke(this, e, null, null);
        }

        public event EventHandler<CrawlCountsEventArgs> CountsComputed;
        protected void OnCountsComputed(CrawlCountsEventArgs e)
        {
            var handler = CountsComputed;
            if (handler != null) handler.BeginInvoke(this, e, null, null);
        }

        public bool ShouldIBeActivated(Object parameter)
        {
            // Reference comparison: only the exact session instance that opened this tab matches.
            return crawlSession == parameter;
        }

        public override void SetStartingData(object data)
        {
            // The cast throws for any other type; null passes and makes PrepareData skip loading.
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
            var sessionNameText = GetSessionNameForUI(crawlSession.SessionName);
            var mask = Strings.TitleCrawlViewMask;
            // The mask receives domain, start date and display name in that order, with the date
            // formatted by the current culture.
            var text = string.Format(System.Globalization.CultureInfo.CurrentCulture, mask, crawlSession.Domain, crawlSession.StartDate, sessionNameText);
            return text;
        }

        internal static string GetSessionNameForUI(string sessionName)
        {
            // Null and empty names both map to the localized "no session name" text, so titles
            // never show a blank name.
            return string.IsNullOrEmpty(sessionName) ? BrameVel.WinFormGui.Resources.Strings.NoSessionName : sessionName;
        }

        protected override void PrepareData()
        {
            if (crawlSession != null)
            {
                var sessionData = LoadSessionPagesFromDB(crawlSession);
                this.pagesList = sessionData.EditionFilteredPagesList;

                UseComputedProcessingEvents = true;
                OnDataProcessing(EventArgs.Empty); //for progression bar

                // Counts only filtered pages, so it may be lower than the FetchedUrls value
                // reported alongside it.
                this.totItems = this.pagesList.Count;
                this.totHttpRequests = sessionData.TotHttpRequests;

                // Fill the object list
                this.siteTree.SetPagesList(pagesList, crawlSession);
                // Hooked up before LoadAsCrawlView so that progress raised while the tree builds
                // reaches the progress bar.
                this.siteTree.PercentageChanged += new EventHandler<ProgressionEventArgs>(Processing_PercentageChanged);
                // The crawl view keeps the loaded order, where the index form sorts by decoded
                // path first.
                this.siteTree.LoadAsCrawlView();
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
            // Resumed on each report so the tree can repaint, then suspended again while
            // Percentage is below 1; from 1 upward it stays resumed.
            this.siteTree.SafeTreeResume(e.Percentage);
            if (e.Percentage < 1)
            {
                this.siteTree.SafeTreeSuspend();
            }
            base.Processing_PercentageChanged(sender, e);
        }

        protected override void LoadUIOnDataReady()
        {
            // Loading can finish after the tab was closed; once the view is null or disposed
            // nothing is updated.
            if (view == null || view.IsFormDisposed) return;

            this.sessionHeadDescriptor.SetSessionName(crawlSession.SessionName);
            // No base URI means a list crawl, so the header shows the list-crawl label in
            // parentheses instead of a start URL.
            var strStartUrl = !string.IsNullOrEmpty(crawlSession.BaseUri)
            ? crawlSession.BaseUri.ToString()
                : "(" + BrameVel.WinFormGui.Resources.Strings.EnumCrawlTypeByList + ")";
            this.sessionHeadDescriptor.SetStartURL(strStartUrl);
            // Items is the filtered page count, Requests comes from the session data and Pages is
            // the session's FetchedUrls.
            OnCountsComputed(new CrawlCountsEventArgs{ Items= totItems, Requests= totHttpRequests, Pages= crawlSession.FetchedUrls});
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
        /// Subscriptions go straight to the site tree, so the sender that handlers see is whatever
        /// the tree passes.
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

        public void CloseForm()
        {
            // The view is nulled after disposal so a late LoadUIOnDataReady returns early; a
            // second call throws because view is null.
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
        /// Returns null once CloseForm has run.
        /// </summary>
        public IView View
        {
            get { return this.view; }
        }
    }
}
