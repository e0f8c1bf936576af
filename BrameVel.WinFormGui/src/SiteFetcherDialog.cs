/*
 * Hosts one crawl in a tab. The designer lays out the site tree, progress bar, stop/pause/resume
 * buttons, overlay timer and session header, and the constructor adds a view switcher and a
 * recording-status overlay, then creates a SiteFetcherDialogController with this form as its view.
 * Buttons, Load, activation, closing checks and most of the interface events are passed through to
 * that controller. The form re-raises the controller's SessionChanged, CountsComputed and
 * RobotsTxtFetched as its own events, and copies the controller's progress into the overlay timer.
 * The form also keeps handlers for ISiteCrawler events, which log messages, toggle buttons,
 * refresh progress and, on completion, save the session and register its pages.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.Linq;

using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Helper;
using BrameVel.Spider.Events;
using BrameVel.BL.SearchStuff;

using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

#endregion // Using directives

namespace BrameVel.WinFormGui
{
    public partial class SiteFetcherDialog : TabForm,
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
        ISiteFetcherDialogView,
        IView,
        ICloseView,
        ITabFormView
    {
        #region Fields (4) 

        /// <summary>
        /// Crawler instance taken from the Spider IoC container in the constructor; OnFormClosed
        /// checks it for null before unhooking and stopping it.
        /// </summary>
        private ISiteCrawler crawler;
        /// <summary>
        /// Parameters of the crawl, set from the object passed to SetStartingData; read by the
        /// worker thread when it fills crawlSession.
        /// </summary>
        private CrawlingSessionParameters crawlParams;
        /// <summary>
        /// Session record filled from crawlParams on the worker thread, then updated with the
        /// summary and saved when the crawl completes.
        /// </summary>
        private CrawlingSession crawlSession;
        /// <summary>
        /// Every page from the fetched batches, in arrival order, whatever its crawl status; handed
        /// to the session data pool on completion.
        /// </summary>
        private List<CrawledPage> pagesList = new List<CrawledPage>();
        /// <summary>
        /// UI culture of the thread that built the form; each crawler handler runs its work inside
        /// a CultureUIIsland built from it.
        /// </summary>
        private CultureInfo uiCulture;

        #endregion Fields 

        #region Constructors (1) 

        public SiteFetcherDialog()
        {
            InitializeComponent();
            // The form's own crawler reference; the Crawler property below reads the controller's
            // crawler, not this field.
            crawler = BrameVel.Spider.IocContainer.GetSiteCrawler();
            siteTree.Controller?.SetPagesList(pagesList, crawlSession);
            // Captured here so later handlers use the language the form was created under, even if
            // the current culture changes.
            this.uiCulture = CultureInfo.CurrentUICulture;
            crawlSession = new CrawlingSession();
            // The view switcher and the recording status the controller drives join the designed
            // controls; the controller then runs the crawl and feeds the panes.
            viewSwitcher = new ViewSwitcher { Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new System.Drawing.Point(541, 4) };
            // Both extra controls are created in code, not in InitializeComponent, so they are
            // added to Controls here after the designed layout exists.
            overlayRecStatus = new OverlayRecStatusView { Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new System.Drawing.Point(541, 80) };
            Controls.Add(viewSwitcher);
            Controls.Add(overlayRecStatus);
            // Moves the recording status to the top of the z-order so the designed controls do not
            // cover it.
            overlayRecStatus.BringToFront();
            // Must come before the subscriptions below, which dereference the controller field
            // that this setter assigns.
            Controller = new SiteFetcherDialogController(this);
            // The form raises again what the controller's crawl reports.
            controller.SessionChanged += (sender, e) => OnSessionChanged(e);
            // Each forwarded event is re-raised by the form, so its subscribers see the form as
            // sender rather than the controller.
            controller.CountsComputed += (sender, e) => OnCountsComputed(e);
            controller.RobotsTxtFetched += ItsRobotsTxtBag_RobotsTxtFetched;
            // The overlay timer gets the controller's TimeDescriptor on every progress report, the
            // same kind of snapshot UpdateOverlayTimer builds from the form's crawler.
            controller.CrawlProgressChanged += (sender, e) => overlayTimer.Controller.SetTime(e.TimeDescriptor);
        }

        /// <summary>
        /// Created in the constructor and never replaced, so the view getters and
        /// ViewSwitcherEnabled always refer to these instances.
        /// </summary>
        private readonly ViewSwitcher viewSwitcher;
        private readonly OverlayRecStatusView overlayRecStatus;
        /// <summary>
        /// Typed as the concrete controller so the form can call its crawl methods and subscribe to
        /// its events; the Controller property exposes it as IController.
        /// </summary>
        private SiteFetcherDialogController controller;

        /// <summary>
        /// The <see cref="SiteFetcherDialogController"/> that runs the crawl shown by this view.
        /// </summary>
        public new IController Controller
        {
            // The setter casts, so assigning an IController that is not a
            // SiteFetcherDialogController throws InvalidCastException; null is stored as null.
            get { return controller; }
            set { controller = (SiteFetcherDialogController)value; }
        }

        public override bool ShouldIBeActivated(object parameter)
        {
            // Whether this tab should be brought forward for the given parameter is decided
            // entirely by the controller.
            return controller.ShouldIBeActivated(parameter);
        }

        /// <summary>
        /// The controller names the tab through <see cref="ITabFormView"/>.
        /// </summary>
        public new string TabTitle
        {
            get { return Text; }
            // Goes through SafeGui instead of assigning Text directly, unlike the getter, which
            // reads Text as is.
            set { SafeGui.SetText(this, value); }
        }

        #region ISiteFetcherDialogView, ICloseView

        /// <summary>
        /// The controller enables and disables the three buttons through these setters instead of
        /// touching the controls.
        /// </summary>
        public void SetEnableButtonPause(bool value) { SafeGui.SetEnable(btnPause, value); }
        public void SetEnableButtonResume(bool value) { SafeGui.SetEnable(btnResume, value); }
        public void SetEnableButtonStop(bool value) { SafeGui.SetEnable(btnStop, value); }

        public void ShowWarningMessageBox(string caption, string message)
        {
            // The MessageBox call is wrapped in a lambda so TheApp decides when to run it; the
            // form is passed as owner so the box is modal to it.
            TheApp.Instance.ShowMessageBox(() => MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning));
        }

        public void ShowHandMessageBox(string caption, string message)
        {
            TheApp.Instance.ShowMessageBox(() => MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand));
        }

        /// <summary>
        /// Hands the controller the designed controls under their view interfaces, so it can drive
        /// them without knowing the form's fields.
        /// </summary>
        public ISessionHeadDescriptorView GetSessionHeadDescriptorView() { return sessionHeadDescriptor; }
        public ISiteTreeView GetSiteTreeView() { return siteTree; }
        public ITextProgressBarView GetCrawlTextProgressBarView() { return progressBar; }
        public IOverlayRecStatusView GetOverlayRecStatusView() { return overlayRecStatus; }
        public IViewSwitcher GetViewSwitcherView() { return viewSwitcher; }

        public bool ViewSwitcherEnabled
        {
            // Write-only: the controller can enable or disable the switcher but cannot read its
            // state back through this property.
            set { SafeGui.SetEnable(viewSwitcher, value); }
        }

        /// <summary>
        /// True when the user picks the Professional edition.
        /// </summary>
        public bool ShowCrawlLimitReachedForm()
        {
            // The using block disposes the dialog after ShowDialog returns; any result other than
            // Yes, including closing the window, gives false.
            using (var form = new CrawlLimitReachedForm())
            {
                return form.ShowDialog(this) == DialogResult.Yes;
            }
        }

        /// <summary>
        /// Runs the action on the UI thread once the current event is done.
        /// </summary>
        public void GiveMeMorePower(Action action)
        {
            // Control.BeginInvoke posts the delegate to this form's message queue and returns at
            // once, so the caller does not wait for the action.
            BeginInvoke(action);
        }

        public void CloseForm() { Close(); }
        public void DisposeForm() { Dispose(); }
        public bool IsFormDisposed { get { return IsDisposed; } }
        /// <summary>
        /// True when any one of the three panes has been disposed, even while the form itself is
        /// still alive.
        /// </summary>
        public bool IsSomethingDisposed() { return siteTree.IsDisposed || sessionHeadDescriptor.IsDisposed || progressBar.IsDisposed; }

        public event EventHandler<MessageListEventArgs> Messages
        {
            // Subscribers are attached straight to the controller, so the controller is the sender
            // they receive.
            add { controller.Messages += value; }
            remove { controller.Messages -= value; }
        }

        #endregion

        #endregion Constructors 

        #region Properties (9) 

        public CrawlingSession CrawlSession
        {
            // Read through the controller, not the form's crawlSession field, which the form's
            // crawl handlers update.
            get { return controller.CrawlSession; }
        }

        public ISiteCrawler Crawler
        {
            get { return controller.Crawler; }
        }

        CrawlingSession ICrawlSessionViewer.CrawlSession
        {
            // Explicit ICrawlSessionViewer members return the same objects as the public
            // properties, so both paths agree.
            get { return CrawlSession; }
        }

        ISiteCrawler ICrawlSessionViewer.Crawler
        {
            get { return Crawler; }
        }

        #endregion Properties 

        #region Events (10) 

        /// <summary>
        /// Raised from the controller's SessionChanged subscription in the constructor.
        /// </summary>
        public event EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged;

        protected void OnSessionChanged(ItemEventArgs<CrawlingSession> e)
        {
            EventHandler<ItemEventArgs<CrawlingSession>> handler
                = SessionChanged;
            if (handler != null)
            {
                // Delegate BeginInvoke calls the handler asynchronously instead of on the raising
                // thread, so the caller does not wait for subscribers.
                handler.BeginInvoke(this, e, null, null);
            }
        }

        public event EventHandler<CrawlCountsEventArgs> CountsComputed;

        /// <summary>
        /// Same pattern as OnSessionChanged: copy the delegate to a local, test it for null and
        /// invoke it asynchronously with the form as sender.
        /// </summary>
        protected void OnCountsComputed(CrawlCountsEventArgs e)
        {
            EventHandler<CrawlCountsEventArgs> handler
                = CountsComputed;
            if (handler != null)
            {
                handler.BeginInvoke(
                    this, e, null, null);
            }
        }

        #endregion Events 

        #region Methods (30) 

        // Public Methods (8) 

        public override void SetStartingData(Object data)
        {
            // The cast throws InvalidCastException if data is another type; null data gets past it
            // but fails on the MaximumNumberOfUrls read two lines down.
            this.crawlParams = (CrawlingSessionParameters)data;
            this.SetSpecializedLocalText();
            // Starts the bar at the URL cap from the parameters; ShowProgress later replaces the
            // maximum with the live fetched-plus-queued count.
            this.progressBar.Maximum = this.crawlParams.MaximumNumberOfUrls;
            // Runs after the form has stored the parameters and set its texts.
            base.SetStartingData(data);
            
        }

        protected override void SetSpecializedLocalText()
        {
            // The controller holds the crawl's parameters and names the tab.
            controller.SetSpecializedLocalText();
            // The controller's texts are set first, then the base form applies its own.
            base.SetSpecializedLocalText();
        }
        public bool CanClose { get { return controller.CanClose; } private set { } }
        public bool AfterUserInteractionCanIBeClosed()
        {
            // The closing decision is taken by the controller.
            return controller.AfterUserInteractionCanIBeClosed();
            TheApp.Instance.ShowMessageBox(
                () => MessageBox.Show(this,
                    Strings.MessageCannotCloseActiveCrawlSessionsInCurrentTab,
                    Strings.MessageTitleSorry,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error));
            return false;
        }

        private void crawler_Stopped(object sender, EventArgs e)
        {
            // When the crawler reports it has stopped, all three buttons are disabled, the overlay
            // is refreshed and the site tree publishes its issue lists.
            using (new CultureUIIsland(uiCulture))
            {
                OnMessage(new MessageEventArgs(Strings.OutputCrawlStopped, MessageEventArgs.MessageAlertLevel.Normal));
                btnStop.SetEnable(false);
                btnPause.SetEnable(false);
                btnResume.SetEnable(false);
                UpdateOverlayTimer();
                siteTree.Controller.FireIssueLists();
            }
        }

        private void crawler_Paused(object sender, EventArgs e)
        {
            // Paused: Stop and Resume stay available and Pause is disabled; the overlay and issue
            // lists are refreshed as on stop.
            using (new CultureUIIsland(uiCulture))
            {
                OnMessage(new MessageEventArgs(Strings.OutputCrawlPaused, MessageEventArgs.MessageAlertLevel.Normal));
                btnStop.SetEnable(true);
                btnPause.SetEnable(false);
                btnResume.SetEnable(true);
                UpdateOverlayTimer();
                siteTree.Controller.FireIssueLists();
            }
        }

        private void crawler_Resumed(object sender, EventArgs e)
        {
            // Resumed: Stop and Pause are enabled and Resume disabled; the overlay and issue lists
            // are not refreshed here.
            using (new CultureUIIsland(uiCulture))
            {
                OnMessage(new MessageEventArgs(Strings.OutputCrawlResumed, MessageEventArgs.MessageAlertLevel.Normal));
                btnStop.SetEnable(true);
                btnPause.SetEnable(true);
                btnResume.SetEnable(false);
            }
        }

        private void crawler_Completed(
          object sender, ItemEventArgs<CrawlSessionSummary> e)
        {
            using (new CultureUIIsland(uiCulture))
            {
                // A blank line comes first so the summary lines stand apart from the per-URL
                // messages in the output.
                OnMessage(new MessageEventArgs(Environment.NewLine, MessageEventArgs.MessageAlertLevel.Normal));
                var summary = e.Item;
                if (summary != null)
                {
                    // The "crawl completed" line is left out when the user stopped the crawl, the
                    // site could not be reached, or the user agent was banned; the statistics
                    // lines follow in every non-null case.
                    if (summary.CompletionReason != CompletionReason.UserStopped
                        && summary.CompletionReason != CompletionReason.UnableToAccessSite
                        && summary.CompletionReason != CompletionReason.BannedUserAgent)
                    {
                        OnMessage(new MessageEventArgs(Strings.OutputCrawlCompleted, MessageEventArgs.MessageAlertLevel.Normal));
                    }
                    OnMessage(new MessageEventArgs(
                        string.Format(CultureInfo.CurrentCulture,
                            Strings.OutputPagesFetched, summary.CrawledPages), MessageEventArgs.MessageAlertLevel.Normal));
                    OnMessage(new MessageEventArgs(
                        string.Format(CultureInfo.CurrentCulture,
                            Strings.OutputPagesPerSecond, summary.PagesPerSecond), MessageEventArgs.MessageAlertLevel.Normal));
                    OnMessage(new MessageEventArgs(
                        string.Format(CultureInfo.CurrentCulture,
                            Strings.OutputSecondsPerPage, summary.SecondsPerPage), MessageEventArgs.MessageAlertLevel.Normal));
                    OnMessage(new MessageEventArgs(
                        string.Format(CultureInfo.CurrentCulture,
                            Strings.OutputTotalCrawlTime,
                            FormatHelper.FormatTimeSpan(summary.TotElapsed)), MessageEventArgs.MessageAlertLevel.Normal));
                    OnMessage(new MessageEventArgs(
                        string.Format(CultureInfo.CurrentCulture,
                            Strings.OutputTotalTimeFetching,
                            FormatHelper.FormatTimeSpan(summary.TotFetching)), MessageEventArgs.MessageAlertLevel.Normal));
                    // The reason text comes from SessionHeadDescriptorController so the output and
                    // the session header use the same wording.
                    OnMessage(new MessageEventArgs(
                        string.Format(CultureInfo.CurrentCulture,
                            Strings.OutputCompletionReason,
                            SessionHeadDescriptorController.GetTextualCompletionReason(summary.CompletionReason)), MessageEventArgs.MessageAlertLevel.Normal));
                    // The session header shows only the start URL and the session name now; the
                    // end time and reason are kept on crawlSession below.
                    // sessionHeadDescriptor.SetSessionEnd(summary.EndTime);
                    // sessionHeadDescriptor.SetEndReason(summary.CompletionReason);
                }
                else
                {
                    // Without a summary only the generic completion message is written and the
                    // session keeps the values it had.
                    OnMessage(new MessageEventArgs(Strings.OutputCrawlCompleted, MessageEventArgs.MessageAlertLevel.Normal));
                }
                btnStop.SetEnable(false);
                btnPause.SetEnable(false);
                btnResume.SetEnable(false);
                // Tree events are enabled, and the final progress and times are shown, before the
                // session is saved.
                siteTree.EnableProcessEvents();
                ShowProgress();
                UpdateOverlayTimer();
                var dbBuilder = TheApp.Instance.TheDbBuilder;
                if (summary != null)
                {
                    // Only a non-null summary overwrites the end date, fetched count and
                    // completion reason; otherwise the reason set at start remains.
                    crawlSession.EndDate = summary.EndTime;
                    crawlSession.FetchedUrls = summary.CrawledPages;
                    crawlSession.CompletionReason = summary.CompletionReason;
                }
                // StillRunning is cleared and BeingSaved set before the store request;
                // storableItem_Stored clears BeingSaved once the save is reported.
                crawlSession.StillRunning = false;
                crawlSession.BeingSaved = true;
                var storableItem =
                    new DBBuilder.StorableItem(crawlSession, DBBuilder.StorableItem.StoreOp.Save);
                // Subscribed before StoreItem is called so the Stored notification cannot be
                // raised before a handler is attached.
                storableItem.Stored += storableItem_Stored;
                dbBuilder.StoreItem(storableItem);
                // add new session
                TheApp.Instance.SessionDataPool.AddNewSessionPages(
                    crawlSession, pagesList, this);
                this.CanClose = true;
                if (summary != null
                    && summary.CompletionReason == CompletionReason.InsufficientMemory)
                {
                    // On insufficient memory the user gets a warning and the issue lists are not
                    // published; every other outcome publishes them.
                    TheApp.Instance.ShowMessageBox(
                        () => MessageBox.Show(this,
                            Strings.MessageBodyInsufficientMemory,
                            Strings.MessageTitleSorry,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning));
                }
                else
                {
                    siteTree.Controller.FireIssueLists();
                }
            }
        }

        void storableItem_Stored(object sender, EventArgs e)
        {
            // Any sender that is not a StorableItem is ignored.
            var storableItem = sender as DBBuilder.StorableItem;
            if (storableItem == null)
                return;
            // Unhooked so this item calls the handler at most once and the item no longer holds a
            // reference to the form.
            storableItem.Stored -= storableItem_Stored;
            storableItem.Session.BeingSaved = false;
        }
        private void crawler_Messaged(object sender, MessageEventArgs e)
        {
            using (new CultureUIIsland(uiCulture))
            {
                // Crawler messages reach the form's Message subscribers unchanged, only run under
                // the form's UI culture.
                OnMessage(e);
            }
        }

        private void crawler_FetchedList(object sender,
            ItemEventArgs<List<FetchEventArgs>> e)
        {
            var list = e.Item;
            // A null or empty batch returns before any work, so the progress bar and overlay are
            // not refreshed for it.
            if (list == null || list.Count == 0)
                return;
            using (new CultureUIIsland(uiCulture))
            {
                foreach (var fetchEvent in list) // a foreach to log each URL 
                {
                    var crawledPage = fetchEvent.CrawledPage;
                    // Only pages with no non-explored reason (Crawled) are logged as fetched, but
                    // every page in the batch is added to pagesList and to the tree.
                    if (crawledPage.EunumCrawlStatus == NonExploredReason.Crawled)
                    {
                        // InvariantCulture is used for formatting; the URL is the only argument.
                        var msg = string.Format(CultureInfo.InvariantCulture,
                            Strings.OutputFetchedUrlMask, fetchEvent.Uri.ToString());
                        OnMessage(new MessageEventArgs(msg, MessageEventArgs.MessageAlertLevel.Normal));
                    }
                    pagesList.Add(crawledPage);
                    // Pages go to the tree one at a time, each wrapped in a one-item list, in the
                    // order of the batch.
                    siteTree.AppendCrawledPage(new List<CrawledPage> { crawledPage });
                }
                var lastEvent = list[list.Count - 1]; // in order to display progress in a batch way
                // Progress and overlay are refreshed once per batch rather than once per page.
                ShowProgress();
                // The session header no longer shows counts: the overlay timer below shows them.
                // sessionHeadDescriptor.SetTotItems(
                //     lastEvent.CrawledPage.CrawlingProgressive);
                // sessionHeadDescriptor.SetHttpRequests(crawler.TotalHttpRequests);
                // sessionHeadDescriptor.SetVisitedPages(crawler.FetchedPages);
                UpdateOverlayTimer();
            }
        }

        private void crawler_Enqueued(object sender, EventArgs e)
        {
            using (new CultureUIIsland(uiCulture))
            {
                // New URLs in the queue change the bar's maximum, so progress is recomputed even
                // though nothing was fetched.
                ShowProgress();
                UpdateOverlayTimer();
            }
        }

        private void ShowProgress()
        {
            var fetchedPages = crawler.FetchedPages;
            var queuedPages = crawler.QueuedUrls;
            var maxPages = crawler.MaxRequests;
            // Maximum is the smaller of fetched plus queued and the request cap: 40 fetched, 100
            // queued, cap 120 gives 120; 40 fetched, 10 queued, cap 500 gives 50.
            var maximum = Math.Min(fetchedPages + queuedPages, maxPages);
            progressBar.ProgressBarSetMaximum(maximum);
            // The value is the fetched count, so the bar fills as queued URLs are fetched and
            // queued ones lengthen it.
            progressBar.ProgressBarSetValue(fetchedPages);
        }

        private void SiteFetcherDialog_Load(object sender, EventArgs e)
        {
            // The controller starts the crawl; the form's own start below is no longer reached.
            controller.SiteFetcherDialog_Load();
            return;
            string what2crawl = crawlParams.BaseUri != null
                ? crawlParams.BaseUri.ToString()
                : "(" + Strings.EnumCrawlTypeByList + ")";
            sessionHeadDescriptor.SetSessionName(crawlParams.SessionName);
            sessionHeadDescriptor.SetStartURL(what2crawl);
            crawler.Messaged += crawler_Messaged;
            crawler.FetchedList += crawler_FetchedList;
            crawler.Enqueued += crawler_Enqueued;
            crawler.Stopped += crawler_Stopped;
            crawler.Paused += crawler_Paused;
            crawler.Resumed += crawler_Resumed;
            crawler.Completed += crawler_Completed;
            // start fetching
            btnStop.SetEnable(true);
            btnPause.SetEnable(true);
            btnResume.SetEnable(false);
            CrawlSite();
        }

        private void CrawlSite()
        {
            // I create a new Thread and call the CrawlSite method inside the new thread
            var thread = new Thread(DoWorkAsynchronouslyInNewThread)
            {
                CurrentCulture = CultureInfo.CurrentCulture,
                CurrentUICulture = CultureInfo.CurrentUICulture,
                IsBackground = true,
             };
            // The worker copies the UI thread's cultures so resource strings and formatting there
            // match the form; as a background thread it does not keep the process alive on exit.
            thread.Start();
            // The designer sets the timer interval to 500 ms, so the overlay refreshes twice a
            // second while the crawl runs.
            timer.Start();
        }

        private void DoWorkAsynchronouslyInNewThread()
        {
            // Runs on the worker thread. A null BaseUri means a crawl by list, so BaseUri and
            // Domain are stored as empty strings and the robots bag gets a null domain.
            var baseUri = crawlParams.BaseUri;
            crawlSession.StartDate = DateTime.Now;
            crawlSession.BaseUri = baseUri != null
                ? baseUri.ToString()
                : string.Empty;
            // Interrupted is the default reason; crawler_Completed overwrites it from the summary,
            // so a crawl that never completes keeps it.
            crawlSession.CompletionReason = CompletionReason.Interrupted;
            crawlSession.StillRunning = true;
            var domain = baseUri != null
                ? LinkHelper.GetDomainFromUri(baseUri)
                : null;
            crawlSession.Domain = domain != null ? domain : string.Empty;
            var appState = TheApp.Instance.AppState;
            // Session IDs, URL tags and user parameters from the app state are merged into one
            // skip list, used both by the robots bag and by the crawler.
            var paramsToSkip = GetMergedParams(appState.SessionIDs, appState.UrlTags, appState.UserParameters);
            crawler.ItsRobotsTxtBag = new RobotsTxtBag(domain, crawlParams, paramsToSkip);
            // The bag's robots.txt notification is re-raised through the form's RobotsTxtFetched
            // event.
            crawler.ItsRobotsTxtBag.RobotsTxtFetched +=
                this.ItsRobotsTxtBag_RobotsTxtFetched;
            // set params in CrawlSession object
            crawler.CrawlingSession = crawlSession;
            crawlSession.SessionName = crawlParams.SessionName;
            crawlSession.OverrideCrawlDelay = crawlParams.OverrideCrawlDelay;
            crawlSession.ForcedCrawlDelay = crawlParams.ForcedCrawlDelay;
            crawlSession.MaximumCrawlDepth = crawlParams.MaximumCrawlDepth;
            crawlSession.MaximumNumberOfUrls = crawlParams.MaximumNumberOfUrls;
            crawlSession.MaximumDownloadSizePerUrl = crawlParams.MaximumDownloadSizePerUrl;
            crawlSession.MaximumNumberOfRedirectsToFollow = crawlParams.MaximumNumberOfRedirectsToFollow;
            crawlSession.UseCompression = crawlParams.UseCompression;
            crawlSession.UseCookies = crawlParams.UseCookies;
            crawlSession.AddReferrer = crawlParams.AddReferrer;
            crawlSession.DownloadNonOKContent = crawlParams.DownloadNonOKContent;
            crawlSession.CaseSensitive = crawlParams.CaseSensitive;
            crawlSession.SkipSubDomains = crawlParams.SkipSubDomains;
            crawlSession.NavigateWithinStartFolder = crawlParams.NavigateWithinStartFolder;
            crawlSession.UserAgent = crawlParams.UserAgent;
            crawlSession.IgnoreDisallow = crawlParams.IgnoreDisallow;
            // The additional disallow paths are stored as one multi-line string built by
            // CrawlingSessionParameters.
            crawlSession.SpiderTrapPath = CrawlingSessionParameters.GetAdditionalDisallowPathsMultiLine(
                crawlParams.AdditionalDisallowPaths);
            crawlSession.CrawlType = crawlParams.CrawlType;
            crawlSession.AcceptLanguage = crawlParams.AcceptLanguage;
            crawlSession.AuthenticationUsage = crawlParams.AuthenticationUsage;
            crawlSession.UseBasicAuth = crawlParams.UseBasicAuth;
            crawlSession.UseDigestAuth = crawlParams.UseDigestAuth;
            crawlSession.UseNegotiate = crawlParams.UseNegotiate;
            crawlSession.IgnoreMetaNoFollow = crawlParams.IgnoreMetaNoFollow;
            crawlSession.IgnoreRelNoFollow = crawlParams.IgnoreRelNoFollow;
            crawlSession.CrossProtocol = crawlParams.CrossProtocol;
            crawlSession.TreatRobotsTxt4xxAs404 = crawlParams.TreatRobotsTxt4xxAs404;
            crawlSession.TreatRobotsTxtRed2RootAs404 = crawlParams.TreatRobotsTxtRed2RootAs404;
            crawlSession.TreatRobotsTxtRedCrossAs404 = crawlParams.TreatRobotsTxtRedCrossAs404;
            // insert the new session into TheApp.Instance.Sessions
            TheApp.Instance.Sessions.Insert(0, crawlSession);
            // The session header no longer shows the start date.
            // sessionHeadDescriptor.SetSessionStart(crawlSession.StartDate);
            siteTree.EnableProcessEvents();
            crawler.ParamsToSkip = paramsToSkip;
            // Null user extensions become an empty array, so the crawler is never handed null.
            crawler.ExtensionsToSkip = appState.UserExtensions != null
                ? appState.UserExtensions.ToArray()
                : new string[0];
            ((SiteCrawler)crawler).AdmHosts = AdmSiteHelper.GetDoubleCheckedAdmHosts();
            ((SiteCrawler)crawler).DBBuilder = TheApp.Instance.TheDbBuilder;
            // Called last, after the session, skip lists, hosts and DB builder are all set on the
            // crawler.
            crawler.CrawlSite(crawlParams);
        }

        internal static string[] GetMergedParams(
            params IEnumerable<string>[] paramsToSkipList)
        {
            // Concatenates the sequences in argument order, skipping null or empty ones and
            // keeping duplicates: ({"sid"}, null, {"utm","sid"}) gives {"sid","utm","sid"}.
            var list = new List<string>();
            foreach (var parsToSkip in paramsToSkipList)
            {
                // Count() enumerates each sequence once before AddRange enumerates it again.
                if (parsToSkip != null && parsToSkip.Count() > 0)
                {
                    list.AddRange(parsToSkip);
                }
            }
            return list.ToArray();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            // Stop, pause and resume are all handled by the controller.
            controller.StopCrawler();
            return;
            crawler.Stop();
            timer.Stop();
        }

        private void btnPause_Click(object sender, EventArgs e)
        {
            controller.PauseCrawler();
            return;
            crawler.Pause();
            timer.Stop();
        }

        private void btnResume_Click(object sender, EventArgs e)
        {
            controller.ResumeCrawler();
            return;
            crawler.Resume();
            timer.Start();
        }

        // Protected Methods (1) 

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Base close handling runs first, then the controller is told and disposed before the
            // form's crawler is unhooked.
            base.OnFormClosed(e);
            controller.OnFormClosed();
            controller.Dispose(true);
            if (crawler != null)
            {
                // Every crawler handler is detached before Stop, so events the stop raises no
                // longer reach the closed form.
                crawler.Messaged -= crawler_Messaged;
                crawler.FetchedList -= crawler_FetchedList;
                crawler.Enqueued -= crawler_Enqueued;
                crawler.Stopped -= crawler_Stopped;
                crawler.Paused -= crawler_Paused;
                crawler.Resumed -= crawler_Resumed;
                crawler.Completed -= crawler_Completed;
                // The timer stops with the crawler so its ticks do not read crawler counters after
                // close.
                timer.Stop();
                crawler.Stop();
            }
        }

        // Public Methods (19) 

        public void SelectNode(CrawledPage page)
        {
            // Node selection, in both overloads, is done by the controller.
            controller.SelectNode(page);
        }

        public void SelectNode(Uri uri)
        {
            controller.SelectNode(uri);
        }

        public event EventHandler<CrawledPageEventArgs> PageNodeSelected
        {
            // As with Messages, these four events are stored on the controller, which is what
            // subscribers see as sender.
            add { controller.PageNodeSelected += value; }
            remove { controller.PageNodeSelected -= value; }
        }

        public event EventHandler<CrawledPagesFoundEventArgs> PageNodesFound
        {
            add { controller.PageNodesFound += value; }
            remove { controller.PageNodesFound -= value; }
        }

        public event EventHandler<CrawledPageListEventArgs> IssuesFound
        {
            add { controller.IssuesFound += value; }
            remove { controller.IssuesFound -= value; }
        }

        public event EventHandler<CrawledPageListEventArgs> NonCrawlablesFound
        {
            add { controller.NonCrawlablesFound += value; }
            remove { controller.NonCrawlablesFound -= value; }
        }

        /// <summary>
        /// Raised synchronously, with the form as sender, from both the controller's and the robots
        /// bag's notifications.
        /// </summary>
        public event EventHandler<ItemEventArgs<IRobotsTxt>> RobotsTxtFetched;

        private void ItsRobotsTxtBag_RobotsTxtFetched(
            object sender, ItemEventArgs<IRobotsTxt> e)
        {
            EventHandler<ItemEventArgs<IRobotsTxt>> handler
                = this.RobotsTxtFetched;
            if (handler != null)
            {
                // Called on whatever thread raised the original event; no marshalling to the UI
                // thread happens here.
                handler(this, e);
            }
        }

        public event EventHandler<MessageEventArgs> Message;

        protected void OnMessage(MessageEventArgs e)
        {
            EventHandler<MessageEventArgs> handler
                = this.Message;
            if (handler != null)
            {
                // Synchronous, unlike SessionChanged and CountsComputed, so the crawler handlers
                // wait for Message subscribers to finish.
                handler(this, e);
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Refreshes the overlay on each tick so elapsed time moves even between crawler
            // events.
            UpdateOverlayTimer();
        }

        private void UpdateOverlayTimer()
        {
            // The simulated delay is kept in milliseconds in the app state: 1500 becomes a
            // TimeSpan of 1.5 seconds.
            var tickInMS = TheApp.Instance.AppState.SimulatedGCrawlDelayInMS;
            var simulatedAC = TimeSpan.FromMilliseconds(tickInMS);
            // A fresh snapshot of the crawler's counters on each call; nothing is cached between
            // calls.
            var td = new TimeDescriptor
            {
                RealTime = crawler.ElapsedTime,
                CrawlDelay = crawler.AppliedCrawlDelay,
                SimulatedCrawlDelay = simulatedAC,
                FetchedPages = crawler.FetchedPages,
                TotalHttpRequests = crawler.TotalHttpRequests,
                QueuedUrls = crawler.QueuedUrls,
                MaxRequests = crawler.MaxRequests
            };
            overlayTimer.Controller.SetTime(td);
        }

        #endregion Methods 
    }
}
