/*
 * Hosts one page view as the document of a docking panel and surrounds it with tool panes, each
 * built once and only if the view or its controller implements the matching feeder interface.
 * SetDockContent attaches the view and hooks the events it emits for robots.txt, hreflang,
 * progress, code-jump and session data. The Load handler then creates and docks the panes and
 * wires page selection and histogram updates. From then on, each page selected in the view is
 * pushed to every live pane controller. Requests from the panes (go to URL, select page, show in
 * code, DOM or robots.txt, find referrer) come back through shared handlers. Those handlers either
 * act on the view's selector or bring the HTML or DOM pane forward and highlight a spot in it.
 */
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System;
using BrameVel.Spider;
using System.Drawing;
using BrameVel.Spider.DB;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Tools;
using System.Collections.Generic;
using BrameVel.Spider.Events;
using static BrameVel.Spider.RobotsTxt;
using BrameVel.Spider.DB.Entities;
using BrameVel.BL.Histogram;
using BrameVel.Spider.Folder;
using BrameVel.BL.Filters;
using BrameVel.BL.SearchStuff;
using static BrameVel.BL.IntSuggestions;
using BrameVel.BL.Readability;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Forms.Readability;
using BrameVel.WinFormGui.IPC;
using HtmlWindow = BrameVel.WinFormGui.Tools.HtmlWindow;

namespace BrameVel.WinFormGui.Forms
{
    public partial class DockedToolsForm : Form, ITabToolsOrchestrator
    {
        /// <summary>
        /// Each pane is held as a window plus the controller that feeds it. Both stay null until
        /// GetOrCreateToolWindow finds the matching interface on the content. Every feed handler
        /// below checks the controller for null first, so a view without that feature simply gets
        /// no pane and no updates.
        /// </summary>
        private DomWindowController domWindowController = null;
        private DomWindow domWindow = null;
        private HtmlWindowController htmlWindowController = null;
        private HtmlWindow htmlWindow = null;
        private CrawlSessionWindowController sessionWindowController = null;
        private CrawlSessionWindow sessionWindow = null;
        private PropertyWindowController propertyWindowController = null;
        private PropertyWindow propertyWindow = null;
        private OutputWindowController outputWindowController = null;
        private OutputWindow outputWindow = null;
        private FindResultWindowController findResultWindowController = null;
        private FindResultWindow findResultWindow = null;
        private HttpIssuesWindowController httpIssuesWindowController = null;
        private HttpIssuesWindow httpIssuesWindow = null;
        private NonCrawledWindowController nonCrawledWindowController = null;
        private NonCrawledWindow nonCrawledWindow = null;
        private PageLinksWindowController pageLinksWindowController = null;
        private PageLinksWindow pageLinksWindow = null;
        private PageImgsWindowController pageImgsWindowController = null;
        private PageImgsWindow pageImgsWindow = null;
        private HeadingsWindowController headingsWindowController = null;
        private HeadingsWindow headingsWindow = null;
        private SingleSerpPreviewWindowController singleSerpPreviewWindowController = null;
        private SingleSerpPreviewWindow singleSerpPreviewWindow = null;
        private ValidationWindowController validationWindowController = null;
        private ValidationWindow validationWindow = null;
        private ViewStateWindowController viewStateWindowController = null;
        private ViewStateWindow viewStateWindow = null;
        private HistogramWindowController histogramWindowController = null;
        private HistogramWindow histogramWindow = null;
        private PageCssJsWindowController pageAssetsWindowController = null;
        private PageCssJsWindow pageAssetsWindow = null;
        private ScreenshotWindowController screenshotWindowController = null;
        private ScreenshotWindow screenshotWindow = null;
        private PlainTextWindowController plainTextWindowController = null;
        private PlainTextWindow plainTextWindow = null;
        private HRefLangWindowController hRefLangWindowController = null;
        private HRefLangWindow hRefLangWindow = null;
        private LangDirectivesWindowController langDirectivesWindowController = null;
        private LangDirectivesWindow langDirectivesWindow = null;
        private CrawlProgressWindowController crawlProgressWindowController = null;
        private CrawlProgressWindow crawlProgressWindow = null;
        private UrlInspectionWindowController urlInspectionWindowController = null;
        private UrlInspectionWindow urlInspectionWindow = null;

        /// <summary>
        /// The hosted view, shown as the document of the dock panel. It is the source of every
        /// interface lookup: first the content itself, then, when it is an IView, its Controller.
        /// </summary>
        private WeifenLuo.WinFormsUI.Docking.DockContent dockContent = null;
        /// <summary>
        /// Robots.txt objects keyed by UriLeftPart, compared without regard to case. The same
        /// instance is handed to several pane controllers, so entries added by the robots events
        /// below reach them without any further call.
        /// </summary>
        private Dictionary<string, IRobotsTxt> botsDic = new Dictionary<string, IRobotsTxt>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Hreflang map shared by reference with the hreflang and language directive controllers.
        /// It is only ever refilled in place, never replaced, so both controllers keep seeing the
        /// current data.
        /// </summary>
        private Dictionary<Uri, PageWrapper> hreflangDic = new Dictionary<Uri, PageWrapper>();

        /// <summary>
        /// Subscribes to the application-wide screenshot event, so a finished screenshot can bring
        /// its pane forward. Closing is hooked here so that the panes created later are torn down
        /// with the form.
        /// </summary>
        public DockedToolsForm()
        {
            InitializeComponent();

            TheApp.Instance.Shots.ScreenShot +=
                new EventHandler<ItemEventArgs<PageScreenshot>>(Shots_ScreenShot);

            this.FormClosing += DockedToolsForm_FormClosing;

        }

        /// <summary>
        /// Closes and disposes every pane and the hosted content when the form closes. Panes that
        /// were never created are still null and are skipped by the loop.
        /// </summary>
        private void DockedToolsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Form[] ResClosabes = new Form[]{
                this.domWindow,
                this.htmlWindow,
                this.sessionWindow,
                this.propertyWindow,
                this.outputWindow,
                this.findResultWindow,
                this.httpIssuesWindow,
                this.nonCrawledWindow,
                this.pageLinksWindow,
                this.pageImgsWindow,
                this.pageAssetsWindow,
                this.headingsWindow,
                this.singleSerpPreviewWindow,
                this.validationWindow,
                this.viewStateWindow,
                this.histogramWindow,
                this.screenshotWindow,
                this.plainTextWindow,
                this.hRefLangWindow,
                this.langDirectivesWindow,
                this.crawlProgressWindow,
                this.dockContent,
            };

            foreach (Form form in ResClosabes)
            {
                if (form != null)
                {
                    // Each form is closed before it is disposed, through the SafeGui helpers, once
                    // per non-null entry.
                    SafeGui.Close(form);
                    SafeGui.Dispose(form);
                }
            }

            // Drops the title-sync handler that the Load handler attached to the content.
            if (this.dockContent != null)
                this.dockContent.TextChanged -= new EventHandler(dockContent_TextChanged);

            TheApp.Instance.Shots.ScreenShot -=
                new EventHandler<ItemEventArgs<PageScreenshot>>(Shots_ScreenShot);
        }

        /// <summary>
        /// Brings the screenshot pane forward only when a screenshot arrives for the page that pane
        /// currently shows. Shots for other pages, or shots that arrive before any page is set, are
        /// ignored.
        /// </summary>
        private void Shots_ScreenShot(object sender, ItemEventArgs<PageScreenshot> e)
        {
            // show automatically screenshot page
            if (screenshotWindow != null && screenshotWindowController != null)
            {
                CrawledPage page = screenshotWindowController.Page;
                if (page == null) return;

                PageScreenshot scr = e.Item;

                // The screenshot event is application-wide, so a shot of another URL must not
                // steal the right-hand pane.
                if (!ScreenshotWindowController.PageAndScreenshotReferToSameUrl(page, scr))
                    return;

                // Uses the default show=true, so the pane is shown and, if it sits in an auto-hide
                // strip, docked open on the right.
                SetCurrentRightTool(screenshotWindow);
            }
        }

        /// <summary>
        /// Initialize the ToolsDocker but creates 
        /// the ToolWindow objects when each user wishes them
        /// </summary>
        /// <param name="dockContent"></param>
        public void SetDockContent(DockContent dockContent)
        {
            this.dockContent = dockContent;
            // The form takes the title and icon of the content it hosts. The TextChanged hook
            // added in Load keeps the title in step afterwards.
            this.Text = dockContent.Text;
            this.Icon = dockContent.Icon;

            // Cleared in place rather than replaced, because controllers created earlier may hold
            // this same dictionary.
            botsDic.Clear();

            // Each capability is looked up on the content first and then on its controller. Either
            // one may implement it, and a capability found on neither is skipped without error.
            IRobotsTxtFounder robotsTxtFounder = dockContent as IRobotsTxtFounder;
            if (robotsTxtFounder == null && dockContent is IView)
                robotsTxtFounder = (dockContent as IView).Controller as IRobotsTxtFounder;

            if (robotsTxtFounder != null)
            {
                // Unsubscribing before subscribing keeps exactly one handler attached even if
                // SetDockContent is called again with the same content.
                robotsTxtFounder.BotPageFound -= new EventHandler<CrawledPageListEventArgs>(robotsTxtFounder_BotPageFound);
                robotsTxtFounder.BotPageFound += new EventHandler<CrawledPageListEventArgs>(robotsTxtFounder_BotPageFound);
            }

            IRobotsTxtFetcher robotsTxtFetcher = dockContent as IRobotsTxtFetcher;
            if (robotsTxtFetcher == null && dockContent is IView)
                robotsTxtFetcher = (dockContent as IView).Controller as IRobotsTxtFetcher;

            if (robotsTxtFetcher != null)
            {
                robotsTxtFetcher.RobotsTxtFetched -= new EventHandler<ItemEventArgs<IRobotsTxt>>(robotsTxtFetcher_RobotsTxtFetched);
                robotsTxtFetcher.RobotsTxtFetched += new EventHandler<ItemEventArgs<IRobotsTxt>>(robotsTxtFetcher_RobotsTxtFetched);
            }


            IShowInCodeSource showInCodeSource = dockContent as IShowInCodeSource;
            if (showInCodeSource == null && dockContent is IView)
                showInCodeSource = (dockContent as IView).Controller as IShowInCodeSource;


            if (showInCodeSource != null)
            {
                showInCodeSource.ShowInCode -= new EventHandler<ItemEventArgs<CodeCoord>>(ExecuteShowInCode);
                showInCodeSource.ShowInCode += new EventHandler<ItemEventArgs<CodeCoord>>(ExecuteShowInCode);
            }

            IShowInDomSource showInDomSource = dockContent as IShowInDomSource;
            if (showInDomSource == null && dockContent is IView)
                showInDomSource = (dockContent as IView).Controller as IShowInDomSource;

            if (showInDomSource != null)
            {
                showInDomSource.ShowInDom -= new EventHandler<ItemEventArgs<CodeCoord>>(ExecuteShowInDom);
                showInDomSource.ShowInDom += new EventHandler<ItemEventArgs<CodeCoord>>(ExecuteShowInDom);
            }

            IHrefLangFeeder hrefLangFeeder = dockContent as IHrefLangFeeder;
            if (hrefLangFeeder == null && dockContent is IView)
                hrefLangFeeder = (dockContent as IView).Controller as IHrefLangFeeder;

            if (hrefLangFeeder != null)
            {
                hrefLangFeeder.HRefLangMapBuilt -= new EventHandler<HRefLangMapEventArgs>(hrefLangFeeder_HRefLangMapBuilt);
                hrefLangFeeder.HRefLangMapBuilt += new EventHandler<HRefLangMapEventArgs>(hrefLangFeeder_HRefLangMapBuilt);
            }

            ICrawlProgressEmitter crawlProgEmitter = dockContent as ICrawlProgressEmitter;
            if (crawlProgEmitter == null && dockContent is IView)
                crawlProgEmitter = (dockContent as IView).Controller as ICrawlProgressEmitter;

            if (crawlProgEmitter != null)
            {
                crawlProgEmitter.CrawlProgressChanged -= new EventHandler<CrawlProgressChangedEventArgs>(crawlProgEmitter_CrawlProgressChanged);
                crawlProgEmitter.CrawlProgressChanged += new EventHandler<CrawlProgressChangedEventArgs>(crawlProgEmitter_CrawlProgressChanged);
            }


            // Computed session data is forwarded to the crawl session pane, if that pane exists,
            // by dataProcessor_SessionDataComputed. The controller, which loads the session, comes
            // before the content.
            IDataProcessor dataProcessor = dockContent is IView ? (dockContent as IView).Controller as IDataProcessor : null;
            if (dataProcessor == null)
                dataProcessor = dockContent as IDataProcessor;

            if (dataProcessor != null)
            {
                dataProcessor.SessionDataComputed -= new EventHandler<ItemEventArgs<SessionData>>(dataProcessor_SessionDataComputed);
                dataProcessor.SessionDataComputed += new EventHandler<ItemEventArgs<SessionData>>(dataProcessor_SessionDataComputed);
            }
        }

        /// <summary>
        /// Passes the computed session data to the session pane controller. It does nothing when
        /// the event args are null or the session pane was never created.
        /// </summary>
        private void dataProcessor_SessionDataComputed(object sender, ItemEventArgs<SessionData> e)
        {
            if (e == null)
                return;

            if (sessionWindowController != null)
            {
                sessionWindowController.SetComputedSessionData(e.Item);
            }
        }


        /// <summary>
        /// Builds the pane layout and expects SetDockContent to have been called first, since the
        /// content is cast to ITabFormView to read the auto-hide preferences. Layout is suspended
        /// while the panes are docked, and resumed once the document is shown.
        /// </summary>
        private void DockedToolsForm_Load(object sender, EventArgs e)
        {
            // Load toolwindows
            dockPanel.SuspendLayout(true);

            // Array order is the tab order inside each pane group. AddTools walks the array
            // backwards and inserts each tab in front of the one added before it.
            Toolset[] rightTools = new Toolset[]{
                Toolset.CrawlProgress,
                Toolset.CrawlSession,
                Toolset.Properties,
                Toolset.Html,   
                Toolset.Dom,
                Toolset.PlainText,
                Toolset.Screenshot,
            };

            Toolset[] bottomTools = new Toolset[]{
                Toolset.Output,
                Toolset.Histogram,
                Toolset.ErrorsAndCo,
                Toolset.NonCrawled,
                Toolset.FindResults,
                Toolset.PageLinks,
                Toolset.PageImgs,
                Toolset.HRefLang,
                Toolset.LangDirectives,
                Toolset.Headings,
                Toolset.SingleSerpPreview,
                Toolset.Validation,
                Toolset.ViewState,
                Toolset.PageAssets,
            };

            List<ToolWindow> addeds = new List<ToolWindow>();
            ITabFormView view = (ITabFormView)dockContent;
            // The view decides per side whether the panes start docked open or collapsed into an
            // auto-hide strip. Under Mono the strip lies behind the dock windows and shows no tab, so
            // the panes start docked open there.
            bool mono = Type.GetType("Mono.Runtime") != null;
            DockState rightTab = view.AutoHideRightPanes && !mono ? DockState.DockRightAutoHide : DockState.DockRight;
            DockState bottomTab = view.AutoHideBottomPanes && !mono ? DockState.DockBottomAutoHide : DockState.DockBottom;

            // Right-side panes record themselves as current on Enter without forcing a show.
            // Bottom panes only record themselves.
            addeds.AddRange(AddTools(rightTools, rightTab, SetCurrentRightToolNoShow));
            addeds.AddRange(AddTools(bottomTools, bottomTab, SetCurrentBottomTool));

            // Hooked after the panes are docked, so the initial activation during AddTools raises
            // no help lookups.
            dockPanel.ActiveContentChanged += DockPanel_ActiveContentChanged;

            IPageNodeSelector selector = dockContent as IPageNodeSelector;
            if (selector == null && dockContent is IView)
                selector = (dockContent as IView).Controller as IPageNodeSelector;

            // Page selection in the view drives PageNodeSelector_PageNodeSelected, which pushes
            // the page to every live pane.
            if (selector != null)
                selector.PageNodeSelected += PageNodeSelector_PageNodeSelected;

            {
                IReferrerLinkFinder finder = dockContent as IReferrerLinkFinder;
                if (finder == null && dockContent is IView)
                    finder = (dockContent as IView).Controller as IReferrerLinkFinder;

                if (finder != null)
                    finder.FindReferrerLink += FindReferrerLink;
            }

            IHistogramSource histSource = dockContent as IHistogramSource;
            if (histSource == null && dockContent is IView)
                histSource = (dockContent as IView).Controller as IHistogramSource;

            if (histSource != null)
                histSource.HistographSourceChanged += histSource_HistographSourceChanged;

            // Without content a placeholder form is used, so the title, icon and document show
            // below still have a form to act on.
            if (this.dockContent == null)
            {
                // empty doc content
                this.dockContent = new DummyForm();
            }

            this.Text = dockContent.Text;

            this.Icon = dockContent.Icon;

            // Keeps the window title in step with later title changes of the hosted content.
            this.dockContent.TextChanged += new EventHandler(dockContent_TextChanged);

            // Docking the content as Document puts it in the central area, with the tool panes
            // around it.
            dockContent.Show(dockPanel, DockState.Document);
            dockPanel.ResumeLayout(true, true);
        }

        /// <summary>
        /// Reports the active tool pane's help id whenever focus moves to another pane. Documents,
        /// and content that is not a ToolWindow, change nothing.
        /// </summary>
        private void DockPanel_ActiveContentChanged(object sender, EventArgs e)
        {
            // Set only while the automatic switch to the properties pane runs, so that switch does
            // not change the help topic.
            if (doNotUpdateHelp)
                return;

            var dp = (DockPanel)sender;

            IDockContent activeContent = dp.ActiveContent;
            if (activeContent != null)
            {
                var tool = activeContent as ToolWindow;
                if (tool != null)
                {
                    // The lock guards helpId and lastHelpIp, which the timer tick reads. Comparing
                    // against the last id avoids restarting the timer when the same pane is
                    // re-activated.
                    lock (helpLock)
                    {
                        helpId = tool.VSSHelpId;
                        if (helpId != lastHelpIp)
                        {
                            lastHelpIp = helpId;
                            DelayedHelp();
                        }
                    }

                }
            }
        }


        /// <summary>
        /// Help-topic state: helpId is the newest wanted topic, lastHelpIp the last one scheduled,
        /// and delayedHelpTimer is created lazily on first use.
        /// </summary>
        private bool doNotUpdateHelp = false;
        System.Windows.Forms.Timer delayedHelpTimer;
        private string helpId = null;
        private object helpLock = new object();
        private string lastHelpIp = null;
        /// <summary>
        /// Debounces help requests by restarting a 100 ms timer on each call. When focus moves
        /// through several panes within 100 ms, only one help event is raised, carrying the id of
        /// the last pane.
        /// </summary>
        private void DelayedHelp()
        {
            // Does nothing unless help is switched on through the main form IPC controller, so no
            // timer is created in that case.
            if (!MainFormIPCController.Instance.IsHelpOn())
                return;

            if (delayedHelpTimer == null)
            {
                delayedHelpTimer = new System.Windows.Forms.Timer();
                delayedHelpTimer.Interval = 100;
                // A Windows Forms timer ticks on the UI thread. Stopping it first makes each
                // countdown fire once.
                delayedHelpTimer.Tick += (sender, e) =>
                {
                    delayedHelpTimer.Stop();

                    string id = null;
                    lock (helpLock)
                    {
                        // Reads the newest id under the lock, since it may have changed after the
                        // timer was started.
                        id = helpId;
                    }
                    TheApp.Instance.RaiseVSSHelpEvent(id);
                };
            }

            // Stop then Start resets the countdown. For example, calls 40 ms apart keep pushing
            // the tick back until 100 ms pass with no further call.
            delayedHelpTimer.Stop();
            delayedHelpTimer.Start();
        }

        private void dockContent_TextChanged(object sender, EventArgs e)
        {
            if (this.dockContent != null)
                this.Text = dockContent.Text;
        }

        /// <summary>
        /// Last bottom pane that received focus. It is also set during AddTools when the bottom
        /// side is docked open.
        /// </summary>
        ToolWindow currentBottomTool = null;

        public ToolWindow CurrentBottomTool
        {
            get { return currentBottomTool; }
        }

        /// <summary>
        /// Used as the Enter callback for bottom panes. It only records the pane, and returns it so
        /// it fits the Func signature AddTools expects.
        /// </summary>
        private ToolWindow SetCurrentBottomTool(ToolWindow toolWindow)
        {
            currentBottomTool = toolWindow;
            return toolWindow;
        }

        ToolWindow currentRightTool = null;
        public ToolWindow CurrentRightTool
        {
            get { return currentRightTool; }
        }

        /// <summary>
        /// Enter callback for right panes. It records the pane without calling Show, so focusing a
        /// pane does not re-show or re-dock it.
        /// </summary>
        ToolWindow SetCurrentRightToolNoShow(ToolWindow toolWindow)
        {
            return SetCurrentRightTool(toolWindow, false);
        }

        /// <summary>
        /// Makes a pane the current right pane and, when show is true, shows it. An auto-hidden
        /// pane is switched to a docked-right state so it stays open instead of sliding back.
        /// </summary>
        ToolWindow SetCurrentRightTool(ToolWindow toolWindow, bool show = true)
        {
            currentRightTool = toolWindow;
            if (show && toolWindow != null)
            {
                toolWindow.Show();
                if (toolWindow.Pane != null && toolWindow.Pane.IsAutoHide)
                    toolWindow.Pane.DockState = DockState.DockRight;
            }
            return toolWindow;
        }


        /// <summary>
        /// Creates the given panes, docks them as tabs of one group on the given side, and returns
        /// the panes actually created. Entries whose interface the content lacks come back null and
        /// are left out.
        /// </summary>
        List<ToolWindow> AddTools(Toolset[] tools,
            DockState dockState, Func<ToolWindow, ToolWindow> setCurrTool)
        {
            List<ToolWindow> res = new List<ToolWindow>();
            ToolWindow lastOfAdded = null;

            // Walks backwards because each later pane is inserted before the previous one. For the
            // right group, Screenshot is docked first, PlainText goes in front of it, and so on
            // until CrawlProgress is first.
            for (int i = tools.Length - 1; i >= 0; --i)
            {
                Toolset t = tools[i];

                ToolWindow tw = GetOrCreateToolWindow(t);

                // Null means the content does not offer this feature, so the pane is neither
                // docked nor counted.
                if (tw == null)
                    continue;

                // Gives the pane a back reference to this form through the ITabToolsOrchestrator
                // interface.
                tw.TabToolsOrchestrator = this;

                res.Add(tw);

                // Panes on one side share the panel's portion for that side, taken from the
                // designer values of 430 for the right and 165 for the bottom, also when
                // auto-hidden.
                if ((dockState == DockState.DockRight)||(dockState == DockState.DockRightAutoHide))
                    tw.AutoHidePortion = dockPanel.DockRightPortion;
                else if ((dockState == DockState.DockBottom) || (dockState == DockState.DockBottomAutoHide))
                    tw.AutoHidePortion = dockPanel.DockBottomPortion;

                // The first pane created opens a new pane group in the requested dock state. Every
                // other pane joins that group's Pane as a tab placed before lastOfAdded. If the
                // last array entry yields no pane, the first one that does opens the group.
                if (i == tools.Length - 1 || lastOfAdded == null)
                    tw.Show(dockPanel, dockState);
                else
                    tw.Show(lastOfAdded.Pane, lastOfAdded);


                // The lambda captures the tw declared inside this loop body, so each pane reports
                // itself and not the last pane created.
                tw.Enter += (sender, e) =>
                {
                    setCurrTool(tw);
                };


                lastOfAdded = tw;
                // Only the docked-open states update the current pane here. After the loop, the
                // pane from array index 0 is the one left as current.
                if (dockState == DockState.DockRight)
                    currentRightTool = tw;
                else if (dockState == DockState.DockBottom)
                    currentBottomTool = tw;

                // The help id is the Toolset name, for example Html, and
                // DockPanel_ActiveContentChanged reads it when the pane gains focus.
                tw.VSSHelpId = tools[i].ToString();
            }



            return res;
        }

        /// <summary>
        /// Returns the pane for a Toolset, creating it and its controller on the first call and
        /// returning the cached one afterwards. It returns null if the content lacks the matching
        /// interface. When a pane is created, its controller is wired once to the shared navigation
        /// handlers, and the shared dictionaries are attached where needed.
        /// </summary>
        private ToolWindow GetOrCreateToolWindow(Toolset tool)
        {
            switch (tool)
            {
                case Toolset.CrawlSession:
                    if (sessionWindow == null)
                    {
                        ICrawlSessionViewer sessViewerOwner = dockContent as ICrawlSessionViewer;
                        if (sessViewerOwner == null && dockContent is IView)
                            sessViewerOwner = (dockContent as IView).Controller as ICrawlSessionViewer;

                        if (sessViewerOwner != null)
                        {
                            sessionWindow = new CrawlSessionWindow();
                            sessionWindowController = new CrawlSessionWindowController(sessionWindow);
                            bool showChartTabs = true;
                            // The session pane hides its chart tabs when hosted by the site
                            // fetcher dialog or the session manager form.
                            if (this.dockContent is WinFormGui.SiteFetcherDialog ||
                                this.dockContent is WinFormGui.Forms.ManageSessionsForm)
                            {
                                showChartTabs = false;
                            }
                            sessionWindowController.ShowChartTabs = showChartTabs;
                            // Unlike most panes, the session controller is bound to its content
                            // immediately. The others receive content later through page selection
                            // or events.
                            sessionWindowController.SetContent(sessViewerOwner);
                        }
                    }
                    return sessionWindow;
                case Toolset.Properties:
                    if (propertyWindow == null)
                    {
                        IPagePropertiesFeeder feeder = dockContent as IPagePropertiesFeeder;
                        if (feeder == null && dockContent is IView)
                            feeder = (dockContent as IView).Controller as IPagePropertiesFeeder;

                        if (feeder != null)
                        {
                            propertyWindow = new PropertyWindow();
                            propertyWindowController = new PropertyWindowController(propertyWindow);
                        }
                    }
                    return propertyWindow;
                case Toolset.Html:
                    if (htmlWindow == null)
                    {
                        IPageHtmlFeeder feeder = dockContent as IPageHtmlFeeder;
                        if (feeder == null && dockContent is IView)
                            feeder = (dockContent as IView).Controller as IPageHtmlFeeder;

                        if (feeder != null)
                        {
                            htmlWindow = new HtmlWindow();
                            htmlWindowController = new HtmlWindowController(htmlWindow);
                        }
                    }
                    return htmlWindow;
                case Toolset.Dom:
                    if (domWindow == null)
                    {
                        IPageDomFeeder feeder = dockContent as IPageDomFeeder;
                        if (feeder == null && dockContent is IView)
                            feeder = (dockContent as IView).Controller as IPageDomFeeder;

                        if (feeder != null)
                        {
                            domWindow = new DomWindow();
                            domWindowController = new DomWindowController(domWindow);
                            // A DOM node can ask to be shown in the HTML source, which routes to
                            // ExecuteShowInCode.
                            domWindowController.ShowInCode += new EventHandler<ItemEventArgs<CodeCoord>>(ExecuteShowInCode);
                        }
                    }
                    return domWindow;
                case Toolset.Screenshot:
                    if (screenshotWindow == null)
                    {
                        IPageShotViewer screenshotOwner = dockContent as IPageShotViewer;
                        if (screenshotOwner == null && dockContent is IView)
                            screenshotOwner = (dockContent as IView).Controller as IPageShotViewer;

                        if (screenshotOwner != null)
                        {
                            screenshotWindow = new ScreenshotWindow();
                            screenshotWindowController = new ScreenshotWindowController(screenshotWindow);
                        }
                    }
                    return screenshotWindow;
                case Toolset.PlainText:
                    if (plainTextWindow == null)
                    {
                        IPlainTextViewer feeder = dockContent as IPlainTextViewer;
                        if (feeder == null && dockContent is IView)
                            feeder = (dockContent as IView).Controller as IPlainTextViewer;

                        if (feeder != null)
                        {
                            plainTextWindow = new PlainTextWindow();
                            plainTextWindowController = new PlainTextWindowController(plainTextWindow);
                        }
                    }
                    return plainTextWindow;
                case Toolset.Output:
                    if (outputWindow == null)
                    {
                        IOutputWriter messenger = dockContent as IOutputWriter;
                        if (messenger == null && dockContent is IView)
                            messenger = (dockContent as IView).Controller as IOutputWriter;

                        if (messenger != null)
                        {
                            // The message event is subscribed only when the output pane is first
                            // built. messenger_Messages then checks the controller before
                            // appending.
                            messenger.Messages += new EventHandler<MessageListEventArgs>(messenger_Messages);
                            outputWindow = new OutputWindow();
                            outputWindowController = new OutputWindowController(outputWindow);
                        }
                    }
                    return outputWindow;
                case Toolset.SingleSerpPreview:
                    if (singleSerpPreviewWindow == null)
                    {
                        IPageSingleSerpPreviewFeeder feeder = dockContent as IPageSingleSerpPreviewFeeder;
                        if (feeder == null && dockContent is IView)
                            feeder = (dockContent as IView).Controller as IPageSingleSerpPreviewFeeder;

                        if (feeder != null)
                        {
                            singleSerpPreviewWindow = new SingleSerpPreviewWindow();
                            singleSerpPreviewWindowController = new SingleSerpPreviewWindowController(singleSerpPreviewWindow);
                        }
                    }
                    return singleSerpPreviewWindow;
                case Toolset.FindResults:
                    if (findResultWindow == null)
                    {
                        IPageNodesFinder finder = dockContent as IPageNodesFinder;
                        if (finder == null && dockContent is IView)
                            finder = (dockContent as IView).Controller as IPageNodesFinder;

                        if (finder != null)
                        {
                            // Search results come from the content's finder event. The result
                            // controller can then select a page or go to a URL in the view.
                            finder.PageNodesFound += new EventHandler<CrawledPagesFoundEventArgs>(NodeFinder_PageNodesFound);
                            findResultWindow = new FindResultWindow();
                            findResultWindowController = new FindResultWindowController(findResultWindow);
                            // Filled is raised when results arrive, and findResultWindow_Filled
                            // brings the results pane into view.
                            findResultWindowController.Filled += new EventHandler(findResultWindow_Filled);
                            findResultWindowController.PageFoundSelected += new EventHandler<CrawledPageEventArgs>(SelectPageNode);
                            findResultWindowController.GoToUrl += new EventHandler<ItemEventArgs<Uri>>(GoToUrl);
                        }
                    }
                    return findResultWindow;
                case Toolset.ErrorsAndCo:
                    if (httpIssuesWindow == null)
                    {
                        IIssueOwner issueOwner = dockContent as IIssueOwner;
                        if (issueOwner == null && dockContent is IView)
                            issueOwner = (dockContent as IView).Controller as IIssueOwner;

                        if (issueOwner != null)
                        {
                            issueOwner.IssuesFound += new EventHandler<CrawledPageListEventArgs>(issueOwner_IssuesFound);
                            httpIssuesWindow = new HttpIssuesWindow();
                            httpIssuesWindowController = new HttpIssuesWindowController(httpIssuesWindow);

                            httpIssuesWindowController.PageIssueSelected += new EventHandler<CrawledPageEventArgs>(SelectPageNode);
                            httpIssuesWindowController.GoToUrl += new EventHandler<ItemEventArgs<Uri>>(GoToUrl);
                            httpIssuesWindowController.FindReferrerLink += FindReferrerLink;
                        }
                    }
                    return httpIssuesWindow;
                case Toolset.NonCrawled:
                    if (nonCrawledWindow == null)
                    {
                        INonCrawlableOwner nonCrawledOwner = dockContent as INonCrawlableOwner;
                        if (nonCrawledOwner == null && dockContent is IView)
                            nonCrawledOwner = (dockContent as IView).Controller as INonCrawlableOwner;

                        if (nonCrawledOwner != null)
                        {
                            nonCrawledOwner.NonCrawlablesFound += new EventHandler<CrawledPageListEventArgs>(nonCrawledOwner_NonCrawlablesFound);
                            nonCrawledWindow = new NonCrawledWindow();
                            nonCrawledWindowController = new NonCrawledWindowController(nonCrawledWindow);
                            // Gets the shared robots dictionary, so robots rules fetched later are
                            // available to this pane.
                            nonCrawledWindowController.BotsDic = botsDic;
                            nonCrawledWindowController.NonCrawledPageSelected += new EventHandler<CrawledPageEventArgs>(SelectPageNode);
                            nonCrawledWindowController.GoToUrl += new EventHandler<ItemEventArgs<Uri>>(GoToUrl);
                            // Robots-related requests from this pane are shown in the HTML pane at
                            // the directive's line.
                            nonCrawledWindowController.ShowInRobotsTxt += new EventHandler<ItemEventArgs<PathDirectiveItem>>(ExecuteShowInRobotsTxt);
                            nonCrawledWindowController.FindReferrerLink += FindReferrerLink;
                        }
                    }
                    return nonCrawledWindow;
                case Toolset.PageLinks:
                    if (pageLinksWindow == null)
                    {
                        IPageLinksFeeder feeder = dockContent as IPageLinksFeeder;
                        if (feeder == null && dockContent is IView)
                            feeder = (dockContent as IView).Controller as IPageLinksFeeder;

                        if (feeder != null)
                        {
                            pageLinksWindow = new PageLinksWindow();
                            pageLinksWindowController = new PageLinksWindowController(pageLinksWindow);
                            pageLinksWindowController.BotsDic = botsDic;
                            pageLinksWindowController.GoToUrl += new EventHandler<ItemEventArgs<Uri>>(GoToUrl);
                            pageLinksWindowController.ShowInCode += new EventHandler<ItemEventArgs<CodeCoord>>(ExecuteShowInCode);
                            pageLinksWindowController.ShowInDom += new EventHandler<ItemEventArgs<CodeCoord>>(ExecuteShowInDom);
                            pageLinksWindowController.ShowInRobotsTxt += new EventHandler<ItemEventArgs<PathDirectiveItem>>(ExecuteShowInRobotsTxt);
                        }
                    }
                    return pageLinksWindow;
                case Toolset.PageImgs:
                    if (pageImgsWindow == null)
                    {
                        IPageImgsFeeder feeder = dockContent as IPageImgsFeeder;
                        if (feeder == null && dockContent is IView)
                            feeder = (dockContent as IView).Controller as IPageImgsFeeder;

                        if (feeder != null)
                        {
                            pageImgsWindow = new PageImgsWindow();
                            pageImgsWindowController = new PageImgsWindowController(pageImgsWindow);
                            pageImgsWindowController.BotsDic = botsDic;
                            pageImgsWindowController.FindPage = uri => (dockContent as IReferrerLinkFinder ?? (dockContent as IView)?.Controller as IReferrerLinkFinder)?.GetPage(uri);
                            pageImgsWindowController.GoToUrl += new EventHandler<ItemEventArgs<Uri>>(GoToUrl);
                            pageImgsWindowController.ShowInCode += new EventHandler<ItemEventArgs<CodeCoord>>(ExecuteShowInCode);
                            pageImgsWindowController.ShowInDom += new EventHandler<ItemEventArgs<CodeCoord>>(ExecuteShowInDom);
                            pageImgsWindowController.ShowInRobotsTxt += new EventHandler<ItemEventArgs<PathDirectiveItem>>(ExecuteShowInRobotsTxt);
                        }
                    }
                    return pageImgsWindow;

                case Toolset.HRefLang:
                    if (hRefLangWindow == null)
                    {
                        IHrefLangFeeder feeder = dockContent as IHrefLangFeeder;
                        if (feeder == null && dockContent is IView)
                            feeder = (dockContent as IView).Controller as IHrefLangFeeder;

                        if (feeder != null)
                        {
                            hRefLangWindow = new HRefLangWindow();
                            hRefLangWindowController = new HRefLangWindowController(hRefLangWindow);

                            hRefLangWindowController.BotsDic = botsDic;
                            // The hreflang map is shared with the language directives pane, and
                            // both see each refill made by hrefLangFeeder_HRefLangMapBuilt.
                            hRefLangWindowController.HRefLangDic = hreflangDic;
                            hRefLangWindowController.GoToUrl += new EventHandler<ItemEventArgs<Uri>>(GoToUrl);
                            hRefLangWindowController.ShowInCode += new EventHandler<ItemEventArgs<CodeCoord>>(ExecuteShowInCode);
                            hRefLangWindowController.ShowInDom += new EventHandler<ItemEventArgs<CodeCoord>>(ExecuteShowInDom);
                            hRefLangWindowController.ShowInRobotsTxt += new EventHandler<ItemEventArgs<PathDirectiveItem>>(ExecuteShowInRobotsTxt);
                        }
                    }
                    return hRefLangWindow;
                case Toolset.LangDirectives:
                    if (langDirectivesWindow == null)
                    {
                        ILangDirectivesFeeder feeder = dockContent as ILangDirectivesFeeder;
                        if (feeder == null && dockContent is IView)
                            feeder = (dockContent as IView).Controller as ILangDirectivesFeeder;

                        if (feeder != null)
                        {
                            langDirectivesWindow = new LangDirectivesWindow();
                            langDirectivesWindowController = new LangDirectivesWindowController(langDirectivesWindow);
                            langDirectivesWindowController.HRefLangDic = hreflangDic;
                        }
                    }
                    return langDirectivesWindow;
                case Toolset.PageAssets:
                    if (pageAssetsWindow == null)
                    {
                        IPageAssetsFeeder feeder = dockContent as IPageAssetsFeeder;
                        if (feeder == null && dockContent is IView)
                            feeder = (dockContent as IView).Controller as IPageAssetsFeeder;

                        if (feeder != null)
                        {
                            pageAssetsWindow = new PageCssJsWindow();
                            pageAssetsWindowController = new PageCssJsWindowController(pageAssetsWindow);
                            pageAssetsWindowController.BotsDic = botsDic;
                            pageAssetsWindowController.GoToUrl += new EventHandler<ItemEventArgs<Uri>>(GoToUrl);
                            pageAssetsWindowController.ShowInCode += new EventHandler<ItemEventArgs<CodeCoord>>(ExecuteShowInCode);
                            pageAssetsWindowController.ShowInDom += new EventHandler<ItemEventArgs<CodeCoord>>(ExecuteShowInDom);
                            pageAssetsWindowController.ShowInRobotsTxt += new EventHandler<ItemEventArgs<PathDirectiveItem>>(ExecuteShowInRobotsTxt);
                        }
                    }
                    return pageAssetsWindow;
                case Toolset.Headings:
                    if (headingsWindow == null)
                    {
                        IHeadingsFeeder feeder = dockContent as IHeadingsFeeder;
                        if (feeder == null && dockContent is IView)
                            feeder = (dockContent as IView).Controller as IHeadingsFeeder;

                        if (feeder != null)
                        {
                            headingsWindow = new HeadingsWindow();
                            headingsWindowController = new HeadingsWindowController(headingsWindow);
                            headingsWindowController.ShowInCode += new EventHandler<ItemEventArgs<CodeCoord>>(ExecuteShowInCode);
                            headingsWindowController.ShowInDom += new EventHandler<ItemEventArgs<CodeCoord>>(ExecuteShowInDom);
                        }
                    }
                    return headingsWindow;
                case Toolset.Validation:
                    if (validationWindow == null)
                    {
                        IValidationOwner feeder = dockContent as IValidationOwner;
                        if (feeder == null && dockContent is IView)
                            feeder = (dockContent as IView).Controller as IValidationOwner;

                        if (feeder != null)
                        {
                            validationWindow = new ValidationWindow();
                            validationWindowController = new ValidationWindowController(validationWindow);
                            validationWindowController.ShowInCode += new EventHandler<ItemEventArgs<CodeCoord>>(ExecuteShowInCode);
                            validationWindowController.ShowInDom += new EventHandler<ItemEventArgs<CodeCoord>>(ExecuteShowInDom);
                        }
                    }
                    return validationWindow;
                case Toolset.ViewState:
                    if (viewStateWindow == null)
                    {
                        IViewStateOwner owner = dockContent as IViewStateOwner;
                        if (owner == null && dockContent is IView)
                            owner = (dockContent as IView).Controller as IViewStateOwner;

                        if (owner != null)
                        {
                            viewStateWindow = new ViewStateWindow();
                            viewStateWindowController = new ViewStateWindowController(viewStateWindow);
                        }
                    }
                    return viewStateWindow;
                case Toolset.Histogram:
                    if (histogramWindow == null)
                    {
                        IHistogramSource feeder = dockContent as IHistogramSource;
                        if (feeder == null && dockContent is IView)
                            feeder = (dockContent as IView).Controller as IHistogramSource;

                        if (feeder != null)
                        {
                            histogramWindow = new HistogramWindow();
                            histogramWindowController = new HistogramWindowController(histogramWindow);
                        }
                    }
                    return histogramWindow;
                case Toolset.CrawlProgress:
                    if (crawlProgressWindow == null)
                    {
                        ICrawlProgressViewer feeder = dockContent as ICrawlProgressViewer;
                        if (feeder == null && dockContent is IView)
                            feeder = (dockContent as IView).Controller as ICrawlProgressViewer;

                        if (feeder != null)
                        {
                            crawlProgressWindow = new CrawlProgressWindow();
                            crawlProgressWindowController = new CrawlProgressWindowController(crawlProgressWindow);

                            // The crawl progress controller receives its session only when the
                            // feeder reports the session options are ready.
                            feeder.SessionOptionsReady += new EventHandler<ItemEventArgs<CrawlingSession>>(crawlProgress_SessionOptionsReady);
                        }
                    }
                    return crawlProgressWindow;
                case Toolset.UrlInspection:
                    if (urlInspectionWindow == null)
                    {
                        IUrlInspectionViewer feeder = dockContent as IUrlInspectionViewer;
                        if (feeder == null && dockContent is IView)
                            feeder = (dockContent as IView).Controller as IUrlInspectionViewer;

                        if (feeder != null)
                        {
                            urlInspectionWindow = new UrlInspectionWindow();
                            urlInspectionWindowController = new UrlInspectionWindowController(urlInspectionWindow);
                        }
                    }
                    return urlInspectionWindow;

                // Any Toolset without a case here yields null, and AddTools skips it.
                default:
                    return null;
                
            }
        }

        /// <summary>
        /// Subscribed only in the branch that creates the progress controller, so the controller is
        /// set when this runs.
        /// </summary>
        private void crawlProgress_SessionOptionsReady(object sender, ItemEventArgs<CrawlingSession> e)
        {
            crawlProgressWindowController.SetContent(e.Item);
        }

        /// <summary>
        /// show in DOM is the DOM is available 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExecuteShowInDom(object sender, ItemEventArgs<CodeCoord> e)
        {
            if (e == null)
                return;

            if (domWindow != null)
            {
                SetCurrentRightTool(domWindow);
                domWindowController.LoadContent();

                CodeCoord coord = e.Item;

                int line = coord.Line;
                int row = coord.Positions;
                // Line and Positions are passed unchanged. Only the HTML source path below
                // converts them to zero-based indexes.
                domWindow.HighlightNode(line, row);
            }
        }


        /// <summary>
        /// show in HTML is the html pane is available
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExecuteShowInCode(object sender, ItemEventArgs<CodeCoord> e)
        {
            if (e == null)
                return;

            // Does nothing if the HTML pane was never created.
            if (htmlWindow != null)
            {
                SetCurrentRightTool(htmlWindow);
                // Showing the pane raises no Enter under Mono, so the selected page is loaded here.
                htmlWindowController.LoadContent();

                CodeCoord coord = e.Item;
                // sub 1 => index
                int line = coord.Line - 1;
                if (line < 0)
                    line = 0;

                // The column is already 0-based (the parser's LinePosition), so it is the start.
                int start = coord.Positions;
                if (start < 0)
                    start = 0;

                // Covers the opening bracket plus the tag name. For TagName "div" the length is 4,
                // covering "<div". With no tag name, 2 characters are highlighted.
                int length = String.IsNullOrEmpty(coord.TagName) ? 2 : coord.TagName.Length + 1;

                htmlWindow.HighlightFragment(line, start, length);
            }
        }

        /// <summary>
        /// show in HTML is the html pane is available
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExecuteShowInRobotsTxt(object sender, ItemEventArgs<PathDirectiveItem> e)
        {
            if (e == null || e.Item == null)
                return;

            if (htmlWindow != null)
            {
                SetCurrentRightTool(htmlWindow);
                htmlWindowController.LoadContent();

                var item = e.Item;

                // LineNumber counts from 1, so LineNumber 7 highlights index 6.
                int line = item.LineNumber - 1;

                htmlWindow.HighlightLine(line);
            }
        }



        /// <summary>
        /// Asks the view to select the page with the given URL. It does nothing when there is no
        /// URL or no selector.
        /// </summary>
        private void GoToUrl(object sender, ItemEventArgs<Uri> e)
        {
            if (e == null || e.Item == null)
                return;

            IPageNodeSelector selector = dockContent as IPageNodeSelector;
            if (selector == null && dockContent is IView)
                selector = (dockContent as IView).Controller as IPageNodeSelector;

            if (selector != null)
                selector.SelectNode(e.Item);
        }


        /// <summary>
        /// Shows where a page was linked from. It looks up the page's referrer in the view, finds
        /// the link that points to this page, selects the referrer, and highlights that link in the
        /// DOM. Any missing step (no finder, page, URIs, referrer page or matching link) ends it
        /// silently.
        /// </summary>
        private void FindReferrerLink(object sender, ItemEventArgs<CrawledPage> e)
        {
            IReferrerLinkFinder finder = dockContent as IReferrerLinkFinder;
            if (finder == null && dockContent is IView)
                finder = (dockContent as IView).Controller as IReferrerLinkFinder;

            // do not care
            if (finder == null)
                return;

            CrawledPage page = e.Item;
            if (page == null)
                return;

            Uri pageUri = page.GetPageFullUri();
            if (pageUri == null)
                return;

            Uri pageReferrerUri = page.GetPageReferrerFullUri();
            if (pageReferrerUri == null)
                return;

            CrawledPage referrerPage = finder.GetPage(pageReferrerUri);
            if (referrerPage == null)
                return;

            // A holder wraps the referrer page to get at its parsed links.
            PageHolder holder = new PageHolder();
            holder.Page = referrerPage;
            var reflinks = holder.PageLinks;
            if (reflinks == null)
                return;

            // Matches on Uri equality with the full URI of the page. Only the first matching link
            // is used.
            var reflink = reflinks.Find(x => x.Url == pageUri);
            if (reflink == null)
                return;

            // update selected page
            ((IPageNodeSelector)finder).SelectNode(pageReferrerUri);

            // Selecting the referrer first lets the DOM pane show the referrer page before the
            // link inside it is highlighted.
            CodeCoord coord = CodeCoord.GetCodeCoord(reflink);
            ExecuteShowInDom(sender, new ItemEventArgs<CodeCoord>(coord));
        }


        /// <summary>
        /// Asks the view to select the given page. It is shared by the search, issue and
        /// non-crawled panes.
        /// </summary>
        private void SelectPageNode(object sender, CrawledPageEventArgs e)
        {
            if (e == null || e.Page == null)
                return;

            IPageNodeSelector selector = dockContent as IPageNodeSelector;
            if (selector == null && dockContent is IView)
                selector = (dockContent as IView).Controller as IPageNodeSelector;

            if (selector != null)
                selector.SelectNode(e.Page);
        }

        /// <summary>
        /// Brings the results pane into the dock panel once results are filled in. The sender may
        /// be the window itself or a controller whose View is the window.
        /// </summary>
        private void findResultWindow_Filled(object sender, EventArgs e)
        {
            ToolWindow tw = sender as ToolWindow;
            if (tw == null)
            {
                IController c = sender as IController;
                if (c != null)
                {
                    tw = c.View as ToolWindow;
                }
            }
            if (tw != null)
                tw.Show(dockPanel);
        }

        /// <summary>
        /// Fans a page selection out to every pane controller that exists. It ends by swapping the
        /// session pane for the properties pane when the session pane was the current right pane.
        /// </summary>
        private void PageNodeSelector_PageNodeSelected(object sender, CrawledPageEventArgs e)
        {
            CrawledPage page = e.Page;
            FolderDescriptor folder = e.Folder;

            // One holder is shared by all holder-based panes. The property, screenshot and SERP
            // preview panes receive the raw page instead.
            PageHolder holder = new PageHolder();
            holder.Page = page;

            if (propertyWindowController != null)
                propertyWindowController.SetContent(page, folder);

            if (htmlWindowController != null)
                htmlWindowController.SetContent(holder);

            if (domWindowController != null)
                domWindowController.SetContent(holder);

            if (screenshotWindowController != null)
                screenshotWindowController.SetContent(page);

            if (plainTextWindowController != null)
            {
                // Readability data travels only in the derived event args. With plain args the
                // text pane gets null for it.
                var holderargs = e as ReadabilityPageItemEventArgs;
                ReadabilityItem rdbable = holderargs == null ? null : holderargs.Item;
                plainTextWindowController.SetContent(holder, rdbable);
            }

            if (pageLinksWindowController != null)
                pageLinksWindowController.SetContent(holder);

            if (pageImgsWindowController != null)
                pageImgsWindowController.SetContent(holder);

            if (hRefLangWindowController != null)
                hRefLangWindowController.SetContent(holder);

            if (langDirectivesWindowController != null)
                langDirectivesWindowController.SetContent(holder);

            if (pageAssetsWindowController != null)
                pageAssetsWindowController.SetContent(holder);

            if (headingsWindowController != null)
                headingsWindowController.SetContent(holder);

            if (singleSerpPreviewWindowController != null)
                singleSerpPreviewWindowController.SetContent(page);

            if (validationWindowController != null)
                validationWindowController.SetContent(holder);

            if (viewStateWindowController != null)
                viewStateWindowController.SetContent(holder);

            if (urlInspectionWindowController != null)
                urlInspectionWindowController.SetContent(holder);

            // default tool:
            if (page != null && sessionWindow != null && propertyWindow != null && currentRightTool == sessionWindow)
            {
                // Deferred with BeginInvoke so the switch happens after the selection event has
                // finished. It only runs when a page exists and the session pane was current.
                this.BeginInvoke(new Action(() =>
                {
                    SetCurrentRightTool(propertyWindow, false);
                    // Suppresses the help update while the properties pane is shown by code rather
                    // than by the user.
                    doNotUpdateHelp = true;
                    propertyWindow.Show();
                    doNotUpdateHelp = false;
                }
                ));
            }
        }

        /// <summary>
        /// Replaces the histogram pane's buckets with the new source, if that pane exists.
        /// </summary>
        private void histSource_HistographSourceChanged(object sender, ItemEventArgs<HistoBucketCollection<CrawledPage>> e)
        {
            if (histogramWindowController != null)
                histogramWindowController.SetContent(e.Item);
        }

        /// <summary>
        /// Null or empty message lists are ignored. Otherwise they are appended to the output pane.
        /// </summary>
        private void messenger_Messages(object sender, MessageListEventArgs e)
        {
            if (e == null || e.Messages == null || e.Messages.Count == 0)
                return;

            if (outputWindowController != null)
                outputWindowController.AppendText(e.Messages);
        }

        private void NodeFinder_PageNodesFound(object sender, CrawledPagesFoundEventArgs e)
        {
            if (findResultWindowController != null)
            {
                // Null event args are passed on as null results and null criteria, and the
                // controller decides what to show.
                var resultList = e == null ? null : e.ResultList;
                var searchCriteria = e == null ? null : e.SearchCriteria;
                findResultWindowController.SetResults(resultList, searchCriteria);
            }
        }

        /// <summary>
        /// Pages with issues are appended to the issues pane. Adding happens per event.
        /// </summary>
        private void issueOwner_IssuesFound(object sender, CrawledPageListEventArgs e)
        {
            if (httpIssuesWindowController != null)
            {
                List<CrawledPage> pages = e.Pages;
                httpIssuesWindowController.AddIssues(pages);
            }
        }

        /// <summary>
        /// Non-crawlable pages are appended to their pane per event.
        /// </summary>
        private void nonCrawledOwner_NonCrawlablesFound(object sender, CrawledPageListEventArgs e)
        {
            if (nonCrawledWindowController != null)
            {
                List<CrawledPage> pages = e.Pages;
                nonCrawledWindowController.AddItems(pages);
            }
        }




        /// <summary>
        /// Stores a fetched robots.txt under its UriLeftPart. An existing entry for the same key is
        /// overwritten.
        /// </summary>
        private void robotsTxtFetcher_RobotsTxtFetched(object sender, ItemEventArgs<IRobotsTxt> e)
        {
            lock (botsDic)
            {
                IRobotsTxt bot = e.Item;
                string key = bot.UriLeftPart;
                // always re-set key, maybe this is a redirect target
                botsDic[key] = bot;
            }
        }

        /// <summary>
        /// Builds a robots.txt object for each page found to be a robots.txt file and stores it
        /// under the page's UriLeftPart. A later page with the same key replaces the earlier entry.
        /// </summary>
        private void robotsTxtFounder_BotPageFound(object sender, CrawledPageListEventArgs e)
        {
            lock (botsDic)
            {
                foreach (CrawledPage page in e.Pages)
                {
                    BotIdentifier bot;

                    string key = page.UriLeftPart;

                    // A session user agent picks the bot whose rules apply. Without one, the
                    // container's default bot identifier is used.
                    if (page.Session != null && !String.IsNullOrEmpty(page.Session.UserAgent))
                        bot = CrawlingSessionParameters.BotIdentifierFromUserAgent(page.Session.UserAgent);
                    else
                        bot = Spider.IocContainer.CreateBotIdentifier();

                    // The robots text is supplied through a factory that calls
                    // RobotsTxtUtils.GetRobotsTxt with the chosen bot.
                    IRobotsTxt botInst = RobotsTxtUtils.CreateRobotsTxt(() => RobotsTxtUtils.GetRobotsTxt(bot), page);

                    botsDic[key] = botInst;
                }
            }
        }

        /// <summary>
        /// Refills the shared hreflang map under its lock, so the dictionary object the panes hold
        /// stays the same.
        /// </summary>
        private void hrefLangFeeder_HRefLangMapBuilt(object sender, HRefLangMapEventArgs e)
        {
            lock (hreflangDic)
            {
                // Cleared first so that URLs missing from the new map do not survive from the
                // previous one.
                hreflangDic.Clear();
                Dictionary<Uri, PageWrapper> args = e.HRefLangDic;
                foreach (var k in args.Keys)
                {
                    hreflangDic[k] = args[k];
                }
            }
        }

        /// <summary>
        /// Passes progress to the crawl progress pane. It ignores null args and does nothing when
        /// that pane was never created.
        /// </summary>
        private void crawlProgEmitter_CrawlProgressChanged(object sender, CrawlProgressChangedEventArgs e)
        {
            if (e == null)
                return;

            if (crawlProgressWindowController != null)
            {
                crawlProgressWindowController.SetProgress(e);
            }
        }
    }
}
