/*
 * Runs one live crawl in a tab: starts the crawler on a background thread, takes fetched pages in
 * batches and feeds them to the site tree, the output log, status counters and depth and
 * download-time histograms. A 500 ms timer and the crawler's status events push progress updates
 * to subscribers of CrawlProgressChanged, with updates throttled while the crawl is running. Stop,
 * pause and resume calls switch both the crawler and the timer, and crawler events decide which
 * buttons are enabled. On completion it waits for any batch handler still running, then stores the
 * collected data in the session data pool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Timers;
using BrameVel.BL.Histogram;
using BrameVel.BL.SearchStuff;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using BrameVel.Spider.Exceptions;
using BrameVel.Spider.Helper;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Forms
{
    public class SiteFetcherDialogController : TabFormController,
        IController,
        ICloseController,
        IPageNodeSelector,
        IOutputWriter,
        INonCrawlableOwner,
        IIssueOwner,
        IPageNodesFinder,
        IRobotsTxtFetcher,
        IPageLinksFeeder,
        IPageImgsFeeder,
        IPageAssetsFeeder,
        IHeadingsFeeder,
        IPageSingleSerpPreviewFeeder,
        IValidationOwner,
        IViewStateOwner,
        ICrawlSessionViewer,
        IPagePropertiesFeeder,
        IPageDomFeeder,
        IPageHtmlFeeder,
        IPageShotViewer,
        IRunnable,
        IReferrerLinkFinder,
        ICrawlProgressViewer,
        ICrawlProgressEmitter
    {

        #region Constructor

        /// <summary>
        /// Builds child controllers from the view and creates the crawler and an empty session;
        /// nothing is crawled until SetStartingData and then SiteFetcherDialog_Load have run, in
        /// that order.
        /// </summary>
        public SiteFetcherDialogController(ISiteFetcherDialogView view)
            : base(view)
        {
            this.view = view;

            // System.Timers.Timer raises Elapsed on a thread-pool thread, so timer_Tick runs off
            // the UI thread, as the crawler event handlers do.
            timer = new System.Timers.Timer();
            timer.Interval = 500.0;
            timer.Elapsed += new ElapsedEventHandler(timer_Tick);

            DontUseLoadProgress = true;

            sessionHeadDescriptor = view.GetSessionHeadDescriptorView().Controller;
            siteTree = new SiteTreeController(view.GetSiteTreeView());
            progressBar = this.view.GetCrawlTextProgressBarView().Controller;
            overlayRecStatus = view.GetOverlayRecStatusView().Controller;
            viewSwitcher = view.GetViewSwitcherView().Controller;

            siteTree.HelpPrefix = "SiteFetcher";

            crawler = BrameVel.Spider.IocContainer.GetSiteCrawler();

            crawlSession = new CrawlingSession();
            // The tree receives the same list object that crawler_FetchedList later appends each
            // batch to.
            siteTree.SetPagesList(pagesList, crawlSession);

            // Captured here so handlers running on crawler and timer threads can use the UI
            // culture of the thread that built the controller, through CultureUIIsland.
            uiCulture = System.Globalization.CultureInfo.CurrentUICulture;

            pageStatusCounters = new PageStatusCounters();
            bkCollDepth = SessionDataPool.CreateHistoBucketCollectionLinkDepth();
            bkCollTime = SessionDataPool.CreateHistoBucketCollectionDownloadTime();

            // The tree reports bot pages, issues and non-crawlable pages through these events; the
            // three lists they fill are stored in the session data when the crawl completes.
            siteTree.BotPageFound +=
                new EventHandler<CrawledPageListEventArgs>(siteTree_BotPageFound);

            siteTree.IssuesFound +=
                new EventHandler<CrawledPageListEventArgs>(siteTree_IssuesFound);

            siteTree.NonCrawlablesFound +=
                new EventHandler<CrawledPageListEventArgs>(siteTree_NonCrawlablesFound);
        }

        void siteTree_BotPageFound(object sender, CrawledPageListEventArgs e)
        {
            botPages.AddRange(e.Pages);
        }

        void siteTree_IssuesFound(object sender, CrawledPageListEventArgs e)
        {
            issues.AddRange(e.Pages);
        }

        void siteTree_NonCrawlablesFound(object sender, CrawledPageListEventArgs e)
        {
            nonCrawlable.AddRange(e.Pages);
        }

        #endregion

        /// <summary>
        /// Returns the one session created in the constructor; the same instance is given to the
        /// crawler, the tree, the view switcher and the application's session list.
        /// </summary>
        public CrawlingSession CrawlSession
        {
            get
            {
                return crawlSession;
            }
        }

        private ISiteCrawler crawler;
        public ISiteCrawler Crawler
        {
            get
            {
                return crawler;
            }
        }

        #region ICrawlSessionViewer Members

        CrawlingSession ICrawlSessionViewer.CrawlSession
        {
            get { return CrawlSession; }
        }

        ISiteCrawler ICrawlSessionViewer.Crawler
        {
            get
            {
                return Crawler;
            }
        }

        #endregion

        #region SessionChanged

        public event EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged;

        #endregion

        #region CountsComputed

        public event EventHandler<CrawlCountsEventArgs> CountsComputed;

        #endregion

        #region IRunnable

        /// <summary>
        /// Reference equality, not value equality: only the exact parameters object passed to
        /// SetStartingData activates this tab again, so equal but separate parameter objects do not
        /// match.
        /// </summary>
        public bool ShouldIBeActivated(object parameter)
        {
            return object.ReferenceEquals(crawlParams, parameter);
        }

        #endregion

        #region TabFormController

        /// <summary>
        /// The crawlParams assignment must come first, because SetSpecializedLocalText and the
        /// progress bar both read it.
        /// </summary>
        public override void SetStartingData(object data)
        {
            crawlParams = (CrawlingSessionParameters)data;
            SetSpecializedLocalText();

            // Adjust progress for variable bar
            progressBar.SetMaximum(crawlParams.MaximumNumberOfUrls);

            base.SetStartingData(data);

            viewSwitcher.CrawlSession = crawlSession;
            // Stays disabled until the crawler raises Stopped or Completed.
            view.ViewSwitcherEnabled = false;                                  // initially disabled
        }

        public override void SetSpecializedLocalText()
        {
            string s = GetSpecializedLocalText(crawlParams);
            ((ITabFormView)view).TabTitle = s;
            base.SetSpecializedLocalText();
        }

        /// <summary>
        /// Builds the tab title from the mask. A URL crawl shows BaseUri.Authority, which is the
        /// host plus the port when the port is not the default. A crawl with no base URI, a crawl
        /// by list, shows the localized list-crawl label in parentheses.
        /// </summary>
        public static string GetSpecializedLocalText(CrawlingSessionParameters crawlParams)
        {
            // A session
            string sessionName = ViewSessionFormController.GetSessionNameForUI(crawlParams.SessionName);
            string theUrl = crawlParams.BaseUri != null ? crawlParams.BaseUri.Authority : "(" + Strings.EnumCrawlTypeByList + ")";

            string maskForMiddleSessions = Strings.TitleCrawASiteMask;

            string retVal = String.Format(
                System.Globalization.CultureInfo.CurrentCulture,
                maskForMiddleSessions,
                theUrl,
                sessionName);
            return retVal;
        }



        #region Close Management

        // Implicit implementation of ICloseController
        public bool CanClose{ get; private set; }

        /// <summary>
        /// Always refuses: it shows the message box and returns false, whatever state the crawl is
        /// in.
        /// </summary>
        public bool AfterUserInteractionCanIBeClosed()
        {
            view.ShowHandMessageBox(Strings.MessageTitleSorry, Strings.MessageCannotCloseActiveCrawlSessionsInCurrentTab);
            return false;
        }
        #endregion


        #endregion


        #region Form messages handlers

        /// <summary>
        /// Disables all three buttons, because a stopped crawl cannot be resumed. It then enables
        /// the view switcher and has the tree raise its issue lists for the pages received so far.
        /// </summary>
        private void crawler_Stopped(object sender, EventArgs e)
        {
            using (new CultureUIIsland(uiCulture))
            {
                OnMessage(UIColor.Transparent, Strings.OutputCrawlStopped);
                view.SetEnableButtonStop(false);
                view.SetEnableButtonPause(false);
                view.SetEnableButtonResume(false);
                UpdateProgressFields(CrawlerStatusEnum.Stopped);
                view.ViewSwitcherEnabled = true;
                siteTree.FireIssueLists();
            }
        }

        /// <summary>
        /// While paused, only Stop and Resume are enabled. Issue lists are fired so the pages
        /// received so far can be inspected.
        /// </summary>
        private void crawler_Paused(object sender, EventArgs e)
        {
            using (new CultureUIIsland(uiCulture))
            {
                OnMessage(UIColor.Transparent, Strings.OutputCrawlPaused);
                view.SetEnableButtonStop(true);
                view.SetEnableButtonPause(false);
                view.SetEnableButtonResume(true);
                UpdateProgressFields(CrawlerStatusEnum.Paused);
                siteTree.FireIssueLists();
            }
        }

        private void crawler_Resumed(object sender, EventArgs e)
        {
            using (new CultureUIIsland(uiCulture))
            {
                OnMessage(UIColor.Transparent, Strings.OutputCrawlResumed);
                view.SetEnableButtonStop(true);
                view.SetEnableButtonPause(true);
                view.SetEnableButtonResume(false);
            }
        }

        /// <summary>
        /// Stops the timer first so no tick update competes with the final update below.
        /// </summary>
        private void crawler_Completed(object sender, ItemEventArgs<CrawlSessionSummary> e)
        {
            timer.Stop();

            // Waits until no crawler_FetchedList call is still running, so the final progress and
            // the stored lists include the last batch. The check is taken under lockSeq, and each
            // pass sleeps 100 ms, the last one included.
            while (true)
            {
                bool allFinished;
                lock (lockSeq)
                {
                    allFinished = activeThreads == 0;
                }

                Thread.Sleep(100);

                if (allFinished)
                {
                    break;
                }
            }

            using (new CultureUIIsland(uiCulture))
            {
                OnMessage(UIColor.Transparent, string.Empty);

                CrawlSessionSummary summary = e.Item;
                if (summary != null)
                {
                    // Only these four reasons count as a normal end and print the "completed"
                    // line; other reasons show their meaning only through the colored
                    // completion-reason line below.
                    if ((summary.CompletionReason == CompletionReason.Stopped) ||
                        (summary.CompletionReason == CompletionReason.UrlQueueRanDry) ||
                        (summary.CompletionReason == CompletionReason.LimitedOnUrlNumber) ||
                        (summary.CompletionReason == CompletionReason.LimitedOnRequestsPerSecond))
                    {
                        OnMessage(UIColor.Blue, Strings.OutputCrawlCompleted);
                    }

                    // The summary lines are sent as one message list, so subscribers receive them
                    // in a single Messages event.
                    OutputMessages messages = new OutputMessages();

                    messages.Add(UIColor.Transparent, string.Format(System.Globalization.CultureInfo.CurrentCulture, Strings.OutputPagesFetched, summary.CrawledPages));
                    messages.Add(UIColor.Transparent, string.Format(System.Globalization.CultureInfo.CurrentCulture, Strings.OutputRequestsPerSecond, summary.RequestsPerSecond));
                    messages.Add(UIColor.Transparent, string.Format(System.Globalization.CultureInfo.CurrentCulture, Strings.OutputSecondsPerRequest, summary.SecondsPerRequest));
                    messages.Add(UIColor.Transparent, string.Format(System.Globalization.CultureInfo.CurrentCulture, Strings.OutputTotalCrawlTime, FormatHelper.FormatTimeSpan(summary.TotElapsed)));
                    UIColor color = GetCompletionReasonColor(summary.CompletionReason);
                    messages.Add(color, string.Format(System.Globalization.CultureInfo.CurrentCulture, Strings.OutputCompletionReason, SessionHeadDescriptorController.GetTextualCompletionReason(summary.CompletionReason)));

                    OnMessage(new MessageListEventArgs(messages));
                }
                else
                {
                    OnMessage(UIColor.Transparent, Strings.OutputCrawlCompleted);
                }

                view.SetEnableButtonStop(false);
                view.SetEnableButtonPause(false);
                view.SetEnableButtonResume(false);

                // Turns tree event processing on again before the final progress update and the
                // issue lists.
                siteTree.EnableProcessEvents();

                ShowProgress();
                UpdateProgressFields(CrawlerStatusEnum.Completed);

                view.ViewSwitcherEnabled = true;

                // Registers the pages with the pool, then attaches every collection built during
                // the crawl. These are the same objects the handlers filled, so they must not be
                // changed after this point.
                SessionData sessionData = TheApp.Instance.SessionDataPool.AddNewSessionPages(crawlSession, pagesList, (ITabFormView)view);
                sessionData.CrawlSession = crawlSession;
                sessionData.StatusCounters = pageStatusCounters;
                sessionData.HistoBucketCollDepth = bkCollDepth;
                sessionData.HistoBucketCollTime = bkCollTime;
                sessionData.Bots = botPages;
                sessionData.Issues = issues;
                sessionData.NonCrawlable = nonCrawlable;
                sessionData.TotHttpRequests = crawler.TotalHttpRequests;

                TheApp.Instance.OnCrawledPageNumberHasChanged(this, crawlSession);

                CanClose = true;

                // With insufficient memory, only a warning is shown and the issue lists are not
                // fired; every other reason fires them.
                if (summary != null && summary.CompletionReason == CompletionReason.InsufficientMemory)
                {
                    view.ShowWarningMessageBox(Strings.MessageTitleSorry, Strings.MessageBodyInsufficientMemory);
                }
                else
                {
                    siteTree.FireIssueLists();
                }

                if (summary != null && summary.CompletionReason == CompletionReason.LimitedOnUrlNumber)
                {
                    IEditionMediator editionMediator = IocContainer.GetEditionMediator();

                    // The upgrade offer appears only in the free edition, and only when pages plus
                    // images reach the edition limit. For example, with a limit of 500, 480 pages
                    // and 20 images give 500, and the form is shown.
                    if (editionMediator.EditionEnum == AppServiceReference.Edition.Community &&
                        (summary.CrawledPages + summary.CrawledImages >= editionMediator.MaxUrlNumber))
                    {
                        bool result = view.ShowCrawlLimitReachedForm();
                        if (result)
                        {
                            // After the user accepts, the callback asks for a pro trial while the
                            // app state still allows one, and asks for a purchase otherwise.
                            view.GiveMeMorePower(() =>
                            {
                                TheApp theApp = TheApp.Instance;
                                Commands commands = theApp.Commands;

                                if (theApp.AppState.CanAdvertiseProTrial)
                                {
                                    commands.Invoke(CommandType.RegisterForProTrial);
                                }
                                else
                                {
                                    commands.Invoke(CommandType.PurchaseOnVssCom);
                                }
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps each completion reason to an output color: blue for normal limits and an exhausted
        /// queue, red for failures and aborts, and transparent for a plain stop, not started and
        /// unknown values.
        /// </summary>
        private UIColor GetCompletionReasonColor(CompletionReason reason)
        {
            switch (reason)
            {
                case CompletionReason.Faulted:
                    return UIColor.Red;

                case CompletionReason.LimitedOnUrlNumber:
                    return UIColor.Blue;

                case CompletionReason.LimitedOnRequestsPerSecond:
                    return UIColor.Blue;

                case CompletionReason.NotStarted:
                    return UIColor.Transparent;

                case CompletionReason.Stopped:
                    return UIColor.Transparent;

                case CompletionReason.InvalidStartUpParameters:
                    return UIColor.Red;

                case CompletionReason.UrlQueueRanDry:
                    return UIColor.Blue;

                case CompletionReason.StoppedAware:
                    return UIColor.Red;

                case CompletionReason.InsufficientMemory:
                    return UIColor.Red;

                case CompletionReason.PauseNotAllowedByServer:
                    return UIColor.Red;

                case CompletionReason.ThePageCannotBeOpened:
                    return UIColor.Red;

                case CompletionReason.NoInternetConnection:
                    return UIColor.Red;

                default:
                    return UIColor.Transparent;
            }
        }

        private void crawler_Messaged(object sender, MessageEventArgs e)
        {
            using (new CultureUIIsland(uiCulture))
            {
                OnMessage(GetAlertColor(e.AlertLevel), e.Message);
            }
        }

        /// <summary>
        /// Warning and Error share blue, FatalError is red, and Info or any unlisted level falls
        /// back to transparent.
        /// </summary>
        private static UIColor GetAlertColor(MessageEventArgs.MessageAlertLevel alertLevel)
        {
            switch (alertLevel)
            {
                case MessageEventArgs.MessageAlertLevel.Info:
                    {
                        return UIColor.Transparent;
                    }

                case MessageEventArgs.MessageAlertLevel.Warning:
                    {
                        return UIColor.Blue;
                    }

                case MessageEventArgs.MessageAlertLevel.Error:
                    {
                        return UIColor.Blue;
                    }

                case MessageEventArgs.MessageAlertLevel.FatalError:
                    {
                        return UIColor.Red;
                    }

            }
            return UIColor.Transparent;
        }

        /// <summary>
        /// Guards activeThreads, the count of crawler_FetchedList calls running at the moment,
        /// which crawler_Completed polls.
        /// </summary>
        private object lockSeq = new object();
        private List<CrawledPage> pagesList = new List<CrawledPage>();
        private List<CrawledPage> issues = new List<CrawledPage>();
        private List<CrawledPage> nonCrawlable = new List<CrawledPage>();
        private List<CrawledPage> botPages = new List<CrawledPage>();
        /// <summary>
        /// Held while one batch updates pageStatusCounters and both histograms, so the counters and
        /// the computed histogram values always change as a whole batch.
        /// </summary>
        private object lockCounters = new object();

        /// <summary>
        /// Handles one batch of fetch results and applies it to the counters, the histograms, the
        /// page list, the tree, the output log and the progress display.
        /// </summary>
        private void crawler_FetchedList(object sender,
            ItemEventArgs<List<FetchEventArgs>> e)
        {
            List<FetchEventArgs> coll = e.Item;

            // Returns before activeThreads is raised, so a null or empty batch is never counted as
            // in flight.
            if (coll == null || coll.Count == 0)
                return;

            try
            {
                // Raised inside the try block, and the matching decrement is in finally, so an
                // exception while handling the batch cannot leave crawler_Completed waiting
                // forever.
                lock (lockSeq)
                {
                    activeThreads++;
                }

                using (new CultureUIIsland(uiCulture))
                {
                    List<CrawledPage> crawlPages = new List<CrawledPage>(coll.Count);

                    // AddRange cannot be used, because items have to be "massaged"
                    OutputMessages messages = new OutputMessages(coll.Count);
                    lock (lockCounters)
                    {
                        foreach (FetchEventArgs item in coll)
                        {
                            CrawledPage page = item.CrawledPage;
                            crawlPages.Add(page);

                            // Only pages with no non-explored reason get a "fetched" line in the
                            // output, but every page in the batch is still counted and added to
                            // the histograms.
                            if (page.EunumCrawlStatus == NonExploredReason.None)
                            {
                                string mess = string.Format(System.Globalization.CultureInfo.InvariantCulture, Strings.OutputFetchedUrlMask, item.Uri.ToString());
                                UIColor color = StatusCodeGuiHelper.GetTextColor(page);
                                messages.Add(color, mess);
                            }

                            pageStatusCounters.AddToPageStatusCounter(page);
                            // Link depth is recorded only for pages of type Page, while download
                            // time is recorded for every item; FetchTimeMS is truncated to whole
                            // milliseconds.
                            if (page.PageType == EnumPageType.Page)
                                bkCollDepth.AddItem(page, page.CrawlingDepth, null);
                            bkCollTime.AddItem(page, (int)page.FetchTimeMS, null);
                        }

                        // Values are recomputed once per batch instead of once per page.
                        bkCollDepth.ComputeValues();
                        bkCollTime.ComputeValues();
                    }

                    lock (pagesList)
                    {
                        // Add pages
                        pagesList.AddRange(crawlPages);

                        // Update tree
                        siteTree.AppendCrawledPage(crawlPages);
                    }

                    OnMessage(new MessageListEventArgs(messages));

                    ShowProgress();
                    UpdateProgressFields(crawler.CrawlerStatus);
                }
            }
            finally
            {
                lock (lockSeq)
                {
                    activeThreads--;
                }
            }
        }

        /// <summary>
        /// Sets the bar maximum to the fetched count plus the queue, capped at MaxRequests. For
        /// example, 40 fetched and 100 queued with a cap of 500 give 140 and 40/140 ≈ 0.29. With
        /// 600 queued the maximum is 500, giving 0.08. A maximum of 0 shows 0.
        /// </summary>
        private void ShowProgress()
        {
            int nrOfFetchedUrls = crawler.FetchedItemsConsumingLimit;

            int toFetchUrls = crawler.QueuedUrls;
            int maxReq = crawler.MaxRequests;

            int mxFetch = Math.Min(nrOfFetchedUrls + toFetchUrls, maxReq);

            int prevMax = progressBar.GetMaximum();
            if (mxFetch != prevMax)
            {
                progressBar.SetMaximum(mxFetch);
            }

            double pp = mxFetch != 0 ? ((double)nrOfFetchedUrls / (double)mxFetch) : 0;

            progressBar.Percentage = pp;
        }

        #endregion


        #region Form setup

        /// <summary>
        /// Subscribes to every crawler event before CrawlSite starts the thread, so no event raised
        /// early in the crawl is missed, and sets the buttons for the running state.
        /// </summary>
        public void SiteFetcherDialog_Load()
        {
            // A crawl with no base URI shows the list-crawl label in parentheses instead of a
            // start URL.
            string url = crawlParams.BaseUri != null ? crawlParams.BaseUri.ToString() : "(" + Strings.EnumCrawlTypeByList + ")";
            sessionHeadDescriptor.SetSessionName(crawlParams.SessionName);
            sessionHeadDescriptor.SetStartURL(url);

            crawler.Messaged +=
                new EventHandler<MessageEventArgs>(crawler_Messaged);

            crawler.FetchedList +=
                new EventHandler<ItemEventArgs<List<FetchEventArgs>>>(crawler_FetchedList);

            crawler.Stopped +=
                new EventHandler(crawler_Stopped);

            crawler.Paused +=
                new EventHandler(crawler_Paused);

            crawler.Resumed +=
                new EventHandler(crawler_Resumed);

            crawler.Completed +=
                new EventHandler<ItemEventArgs<CrawlSessionSummary>>(crawler_Completed);

            view.SetEnableButtonStop(true);
            view.SetEnableButtonPause(true);
            view.SetEnableButtonResume(false);

            CrawlSite();
        }

        #endregion


        #region Operations of / on Buttons

        /// <summary>
        /// Copies both cultures to the worker thread so text and numbers it formats match the UI
        /// thread. IsBackground keeps the thread from holding the process open on exit.
        /// </summary>
        private void CrawlSite()
        {
            ThreadStart ts = new ThreadStart(DoWorkAsynchronouslyInNewThread);

            Thread thr = new Thread(ts);

            thr.CurrentCulture = System.Globalization.CultureInfo.CurrentCulture;
            thr.CurrentUICulture = System.Globalization.CultureInfo.CurrentUICulture;

            thr.IsBackground = true;
            thr.Start();

            timer.Start();
        }

        /// <summary>
        /// Runs on the worker thread: it sets up robots.txt handling and skip lists, publishes the
        /// session, and then blocks in crawler.CrawlSite until the crawl ends.
        /// </summary>
        private void DoWorkAsynchronouslyInNewThread()
        {
            AppState appState = TheApp.Instance.AppState;

            string[] paramsToSkipMerged = GetMergedParams(
                appState.SessionIDs,
               appState.UrlTags,
               appState.UserParameters
               );

            Uri baseUri = crawlParams.BaseUri;
            // A list crawl has no base URI, so the robots.txt bag receives a null domain.
            string baseDomain = baseUri != null ? LinkHelper.GetDomainFromUri(baseUri) : null;
            crawler.ItsRobotsTxtBag = new RobotsTxtBag(baseDomain, crawlParams, paramsToSkipMerged);
            crawler.ItsRobotsTxtBag.RobotsTxtFetched += ItsRobotsTxtBag_RobotsTxtFetched;
            crawler.CrawlingSession = crawlSession;

            CrawlingSessionParameters.DecorateCrawlSessionWithCrawlParameters(crawlSession, crawlParams);
            // The new session is placed at the front of the application's session list, ahead of
            // earlier sessions.
            TheApp.Instance.Sessions.Insert(0, crawlSession);
            OnSessionOptionsReady(new ItemEventArgs<CrawlingSession>(crawlSession));

            siteTree.EnableProcessEvents();

            crawler.ParamsToSkip = paramsToSkipMerged;
            // With no user extensions, an empty array is passed instead of null.
            crawler.ExtensionsToSkip = appState.UserExtensions != null ? appState.UserExtensions.ToArray() : new string[] { };
            ((SiteCrawler)crawler).AdmHosts = AdmSiteHelper.GetDoubleCheckedAdmHosts();
            ((SiteCrawler)crawler).DBBuilder = TheApp.Instance.TheDbBuilder;

            try
            {
                crawler.CrawlSite(crawlParams);
            }
            catch (CrawlingException ex)
            {
                // Only CrawlingException is caught and shown; any other exception leaves this
                // thread unhandled.
                TheApp.Instance.CommonUIHelper.ShowExceptionBox(this, ex);
            }
        }

        #region SessionOptionsReady

        public event EventHandler<ItemEventArgs<CrawlingSession>> SessionOptionsReady;

        protected void OnSessionOptionsReady(ItemEventArgs<CrawlingSession> e)
        {
            if (SessionOptionsReady != null)
                SessionOptionsReady(this, e);
        }

        #endregion


        /// <summary>
        /// Joins the lists in order and skips null or empty ones; duplicates are kept. For example,
        /// ["sid"], null and ["a","b"] give ["sid","a","b"].
        /// </summary>
        internal static string[] GetMergedParams(params IEnumerable<string>[] paramsToSkipList)
        {
            List<string> list = new List<string>();

            foreach(IEnumerable<string> paramList in paramsToSkipList)
            {
                if (paramList != null && paramList.Count() > 0)
                {
                    list.AddRange(paramList);
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Stopping the timer only ends the periodic updates; the crawler's Stopped and Completed
        /// events still perform the final update.
        /// </summary>
        public void StopCrawler()
        {
            crawler.Stop();

            timer.Stop();
        }

        public void PauseCrawler()
        {
            crawler.Pause();

            timer.Stop();
        }

        /// <summary>
        /// Starts the timer again, since PauseCrawler stopped it.
        /// </summary>
        public void ResumeCrawler()
        {
            crawler.Resume();
            timer.Start();
        }

        #endregion

        /// <summary>
        /// Closes and disposes the view before the view field is cleared, so nothing in this
        /// controller may use the view after this call.
        /// </summary>
        public void CloseForm()
        {
            ((ICloseView)view).CloseForm();
            ((ICloseView)view).DisposeForm();
            view = null;

            Dispose(true);
        }

        private ISiteFetcherDialogView view;
        private CrawlingSessionParameters crawlParams;
        private CrawlingSession crawlSession;
        private System.Globalization.CultureInfo uiCulture;
        private System.Timers.Timer timer;
        private PageStatusCounters pageStatusCounters;
        private HistoBucketCollection<CrawledPage> bkCollDepth;
        private HistoBucketCollection<CrawledPage> bkCollTime;
        private SessionHeadDescriptorController sessionHeadDescriptor;
        private SiteTreeController siteTree;
        private TextProgressBarController progressBar;
        private OverlayRecStatusController overlayRecStatus;
        private ViewSwitcherController viewSwitcher;
        /// <summary>
        /// Read and written only under lockSeq.
        /// </summary>
        private int activeThreads = 0;

        #region Form cleanup

        /// <summary>
        /// Unsubscribes before stopping the crawler, so events raised by the stop no longer run
        /// this controller's handlers against a closing form.
        /// </summary>
        public void OnFormClosed()
        {
            if (crawler != null)
            {
                crawler.Messaged -= new EventHandler<MessageEventArgs>(crawler_Messaged);
                crawler.FetchedList -= new EventHandler<ItemEventArgs<List<FetchEventArgs>>>(crawler_FetchedList);
                crawler.Stopped -= new EventHandler(crawler_Stopped);
                crawler.Paused -= new EventHandler(crawler_Paused);
                crawler.Resumed -= new EventHandler(crawler_Resumed);
                crawler.Completed -= new EventHandler<ItemEventArgs<CrawlSessionSummary>>(crawler_Completed);

                timer.Stop();

                crawler.Stop();
            }
        }

        #endregion

        #region IPageNodeSelector

        /// <summary>
        /// The selection methods and the event accessors below pass calls straight to the site
        /// tree, and each handler is attached directly to the tree's event.
        /// </summary>
        public void SelectNode(CrawledPage page)
        {
            siteTree.SelectNode(page);
        }

        public void SelectNode(Uri uri)
        {
            siteTree.SelectNode(uri);
        }

        public CrawledPage GetPage(Uri uri)
        {
            return siteTree.GetPage(uri);
        }

        public event EventHandler<CrawledPageEventArgs> PageNodeSelected
        {
            add
            {
                siteTree.PageNodeSelected += value;
            }
            remove
            {
                siteTree.PageNodeSelected -= value;
            }
        }

        #endregion

        #region IPageNodesFinder

        public event EventHandler<CrawledPagesFoundEventArgs> PageNodesFound
        {
            add
            {
                siteTree.PageNodesFound += value;
            }
            remove
            {
                siteTree.PageNodesFound -= value;
            }
        }

        #endregion

        #region IIssusOwner

        public event EventHandler<CrawledPageListEventArgs> IssuesFound
        {
            add
            {
                siteTree.IssuesFound += value;
            }
            remove
            {
                siteTree.IssuesFound -= value;
            }
        }

        #endregion

        #region INonCrawlableOwner

        public event EventHandler<CrawledPageListEventArgs> NonCrawlablesFound
        {
            add
            {
                siteTree.NonCrawlablesFound += value;
            }
            remove
            {
                siteTree.NonCrawlablesFound -= value;
            }
        }

        #endregion

        #region IReferrerLinkFinder

        public event EventHandler<ItemEventArgs<CrawledPage>> FindReferrerLink
        {
            add
            {
                siteTree.FindReferrerLink += value;
            }
            remove
            {
                siteTree.FindReferrerLink -= value;
            }
        }

        #endregion

        #region IRobotsTxtFetcher

        public event EventHandler<ItemEventArgs<IRobotsTxt>> RobotsTxtFetched;

        /// <summary>
        /// Raises the event again with this controller as sender, so subscribers do not depend on
        /// the robots.txt bag object.
        /// </summary>
        private void ItsRobotsTxtBag_RobotsTxtFetched(object sender, ItemEventArgs<IRobotsTxt> e)
        {
            if (RobotsTxtFetched != null)
                RobotsTxtFetched(this, e);
        }

        #endregion

        #region IOutputWriter

        public event EventHandler<MessageListEventArgs> Messages;

        protected void OnMessage(MessageListEventArgs e)
        {
            if (Messages != null)
                Messages(this, e);
        }

        // Wrapper
        protected void OnMessage(UIColor color, string message)
        {
            OutputMessages coll = new OutputMessages();
            coll.Add(color, message);
            MessageListEventArgs e = new MessageListEventArgs(coll);
            OnMessage(e);
        }

        #endregion

        #region Timer

        /// <summary>
        /// Skips ticks until the crawler has a defined queue. The timer is stopped while updating,
        /// so a slow update cannot overlap the next Elapsed call on another thread.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (!crawler.QueuedUrlsDefined)
                return;

            timer.Stop();

            using (new CultureUIIsland(uiCulture))
            {
                UpdateProgressFields(crawler.CrawlerStatus);
            }

            timer.Start();
        }

        private object lastUiUpdateLocker = new object();
        /// <summary>
        /// Starts at DateTime.MinValue, so the first call is never throttled.
        /// </summary>
        private DateTime lastUiUpdate;

        /// <summary>
        /// Calls with status Running are dropped if one ran less than 500 ms before. For example, a
        /// call at 0 ms runs and a Running call at 300 ms returns. Any other status always runs and
        /// resets the clock, so stop, pause and completion are never lost.
        /// </summary>
        public void UpdateProgressFields(CrawlerStatusEnum recStatus)
        {
            lock (lastUiUpdateLocker)
            {
                DateTime lastUi = lastUiUpdate;
                DateTime now = DateTime.Now;
                if (recStatus == CrawlerStatusEnum.Running)
                {
                    if (now.Subtract(lastUi).TotalMilliseconds < 500)
                        return;// Action is potentially frequent
                }
                lastUiUpdate = now;
            }

            // The simulated crawl delay comes from the app state in milliseconds and is passed
            // along next to the crawler's applied delay.
            int prjSimulatedGCrawlDelayMS = TheApp.Instance.AppState.SimulatedGCrawlDelayInMS;
            TimeSpan simulatedCrawlDelay = TimeSpan.FromMilliseconds(prjSimulatedGCrawlDelayMS);

            TimeDescriptor timeDescriptor = new TimeDescriptor()
            {
                RealTime = crawler.ElapsedTime,
                CrawlDelay = crawler.AppliedCrawlDelay,
                SimulatedCrawlDelay = simulatedCrawlDelay,
                FetchedPages = crawler.FetchedPages,
                TotalHttpRequests = crawler.TotalHttpRequests,
                QueuedUrls = crawler.QueuedUrls,
                MaxRequests = crawler.MaxRequests
            };

            // Subscribers receive the live counter and histogram objects, which are updated under
            // lockCounters while a batch is handled.
            OnCrawlProgressChanged(new CrawlProgressChangedEventArgs()
            {
                TimeDescriptor = timeDescriptor,
                PageStatusCounters = pageStatusCounters,
                HistoBucketCollectionDepth = bkCollDepth,
                HistoBucketCollectionTime = bkCollTime,
            });
            
            overlayRecStatus.UpdateStatus(recStatus);
        }

        #endregion

        #region ICrawlProgressEmitter Members

        public event EventHandler<CrawlProgressChangedEventArgs> CrawlProgressChanged;

        private void OnCrawlProgressChanged(CrawlProgressChangedEventArgs e)
        {
            if (CrawlProgressChanged != null)
            {
                CrawlProgressChanged(this, e);
            }
        }

        #endregion

        /// <summary>
        /// Exposes the view through the general IView interface.
        /// </summary>
        public IView View
        {
            get
            {
                return (IView)view;
            }
        }
    }
}
