/*
 * Runs one crawl session inside a tab and mirrors its progress in the UI. SetStartingData stores
 * the CrawlingSessionParameters, and SiteFetcherDialog_Load subscribes to the crawler's events and
 * starts the crawl on a background thread, which copies those parameters into a CrawlingSession.
 * Each fetched batch goes through crawler_FetchedList: it updates the status counters and the
 * histograms under lockCounters, then appends the pages to pagesList and the site tree and emits
 * output lines and progress. A 500 ms timer and the throttled UpdateProgressFields raise
 * CrawlProgressChanged. crawler_Completed waits until no batch handler is running, then hands the
 * pages, counters, histograms and issue lists to the app's SessionDataPool and allows the tab to
 * close.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Timers;
using BrameVel.BL.Histogram;
using BrameVel.BL.SearchStuff;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using BrameVel.Spider.Helper;
using BrameVel.Spider.HtmlDocumentAndUrlAnalysis;
using BrameVel.Spider.Exceptions;
using BrameVel.Utils;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Forms
{
	/// <summary>
	/// Many of the feeder and finder interfaces are met by forwarding event accessors or calls to
	/// the SiteTreeController. The rest are met by events raised here from crawler callbacks.
	/// </summary>
	public class SiteFetcherDialogController: TabFormController,
	                                                              ICloseController, IOutputWriter, INonCrawlableOwner,
		                                                                IIssueOwner, IPageNodesFinder, IRobotsTxtFetcher,
		                                                                 IPageLinksFeeder, IPageImgsFeeder, IPageAssetsFeeder,
		                                                                  IHeadingsFeeder, IPageSingleSerpPreviewFeeder, IValidationOwner,
		                                                                   IViewStateOwner, ICrawlSessionViewer, IPagePropertiesFeeder,
		                                                                    IPageDomFeeder, IPageHtmlFeeder, IPageShotViewer, IRunnable,
		                                                                     IReferrerLinkFinder, IPageNodeSelector, ICrawlProgressViewer,
		                                                                      ICrawlProgressEmitter
	{
		/// <summary>
		/// Set to null in CloseForm after the form is disposed, so the View property returns null
		/// from then on.
		/// </summary>
		private ISiteFetcherDialogView view;

		/// <summary>
		/// Taken from the IoC container in the constructor. DoWorkAsynchronouslyInNewThread later
		/// casts it to SiteCrawler, so it must be that concrete type.
		/// </summary>
		private ISiteCrawler crawler;
		private CrawlingSessionParameters crawlParams;
		/// <summary>
		/// The same instance is given to the site tree in the constructor and to the
		/// SessionDataPool on completion. crawler_FetchedList appends to it while holding a lock on
		/// the list itself.
		/// </summary>
		private List<CrawledPage> pagesList = new List<CrawledPage>();

		private CrawlingSession crawlSession;
		private System.Globalization.CultureInfo uiCulture;
		/// <summary>
		/// A System.Timers.Timer with no synchronizing object, so Elapsed runs on a thread-pool
		/// thread. CrawlSite and ResumeCrawler start it. Pause, stop, close and completion stop it.
		/// </summary>
		private System.Timers.Timer timer;

		/// <summary>
		/// These three are written under lockCounters by crawler_FetchedList. UpdateProgressFields
		/// passes them by reference in progress events, and crawler_Completed stores them in the
		/// session data.
		/// </summary>
		private PageStatusCounters pageStatusCounters;
		private HistoBucketCollection<CrawledPage> bkCollDepth;
		private HistoBucketCollection<CrawledPage> bkCollTime;

		private SessionHeadDescriptorController sessionHeadDescriptor;
		private SiteTreeController siteTree;
		private TextProgressBarController progressBar;
		private OverlayRecStatusController overlayRecStatus;
		private ViewSwitcherController viewSwitcher;

		/// <summary>
		/// The three lists below are filled only by the site tree's BotPageFound, IssuesFound and
		/// NonCrawlablesFound handlers. They are handed over to the session data at completion.
		/// </summary>
		private List<CrawledPage> issues = new List<CrawledPage>();
		private List<CrawledPage> nonCrawlable = new List<CrawledPage>();
		private List<CrawledPage> botPages = new List<CrawledPage>();

		/// <summary>
		/// Counts crawler_FetchedList calls still in progress, guarded by lockSeq.
		/// crawler_Completed polls it until it reaches zero before it finalizes.
		/// </summary>
		private int activeThreads = 0;
		private object lockSeq = new object();

		private object lockCounters = new object();
		private object lastUiUpdateLocker = new object();
		/// <summary>
		/// Time of the last progress push, guarded by lastUiUpdateLocker. It starts at
		/// DateTime.MinValue, so the first Processing update is never throttled.
		/// </summary>
		private DateTime lastUiUpdate;

		/// <summary>
		/// The constructor only builds collaborators and wires the site tree. The timer is created
		/// here but is not started until CrawlSite, and the crawler's events are subscribed in
		/// SiteFetcherDialog_Load.
		/// </summary>
		public SiteFetcherDialogController(ISiteFetcherDialogView view) : base(view)
		{
			this.view = view;

			this.timer = new System.Timers.Timer();
			this.timer.Interval = 500;
			this.timer.Elapsed += timer_Tick;

			this.DontUseLoadProgress = true;

			this.sessionHeadDescriptor = view.GetSessionHeadDescriptorView().Controller;
			this.siteTree = new SiteTreeController(view.GetSiteTreeView());
			this.progressBar = this.view.GetCrawlTextProgressBarView().Controller;
			this.overlayRecStatus = this.view.GetOverlayRecStatusView().Controller;
			this.viewSwitcher = this.view.GetViewSwitcherView().Controller;

			this.crawler = IocContainer.GetSiteCrawler();
			this.crawlSession = new CrawlingSession();

			// The site tree receives the same list and session objects that the crawl fills later,
			// so it sees pages added afterwards without being given them again.
			this.siteTree.SetPagesList(this.pagesList, this.crawlSession);

			// Captures the UI culture on the constructing thread. Handlers that may run on other
			// threads restore it through CultureUIIsland.
			this.uiCulture = System.Globalization.CultureInfo.CurrentUICulture;

			this.pageStatusCounters = new PageStatusCounters();

			this.bkCollDepth = SessionDataPool.CreateHistoBucketCollectionLinkDepth();
			this.bkCollTime = SessionDataPool.CreateHistoBucketCollectionDownloadTime();

			this.siteTree.BotPageFound += siteTree_BotPageFound;
			this.siteTree.IssuesFound += siteTree_IssuesFound;
			this.siteTree.NonCrawlablesFound += siteTree_NonCrawlablesFound;
		}
		private void siteTree_BotPageFound(object sender, BrameVel.Spider.Events.CrawledPageListEventArgs e)
		{
			this.botPages.AddRange(e.Pages);
		}
		private void siteTree_IssuesFound(object sender, BrameVel.Spider.Events.CrawledPageListEventArgs e)
		{
			this.issues.AddRange(e.Pages);
		}
		private void siteTree_NonCrawlablesFound(object sender, BrameVel.Spider.Events.CrawledPageListEventArgs e)
		{
			this.nonCrawlable.AddRange(e.Pages);
		}
		
		public CrawlingSession        CrawlSession { get { return this.crawlSession; } }
		public ISiteCrawler           Crawler      { get { return this.crawler; } }
		CrawlingSession ICrawlSessionViewer.       CrawlSession { get { return this.CrawlSession; } }
		ISiteCrawler ICrawlSessionViewer.          Crawler      { get { return this.Crawler; } }

		#region SessionChanged

		public event EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged;
		#endregion

		#region CountsComputed

		public event EventHandler<CrawlCountsEventArgs> CountsComputed;
		#endregion

		/// <summary>
		/// Uses reference equality, so only the exact parameters object given to SetStartingData
		/// matches. A different object with equal values returns false.
		/// </summary>
		public bool ShouldIBeActivated(object parameter)
		{
			return object.ReferenceEquals(this.crawlParams, parameter);
		}

		/// <summary>
		/// The cast throws if data is not a CrawlingSessionParameters. crawlParams must be assigned
		/// before the title is built, because that step reads it. The initial progress maximum is
		/// MaximumNumberOfUrls, which ShowProgress replaces once real counts arrive. The view
		/// switcher stays disabled until the crawl stops or completes.
		/// </summary>
		public override void SetStartingData(object data)
		{
			this.crawlParams = (CrawlingSessionParameters) data;
			this.SetSpecializedLocalText();

			this.progressBar.SetMaximum(this.crawlParams.MaximumNumberOfUrls);

			base.SetStartingData(data);

			this.viewSwitcher.CrawlSession = this.crawlSession;

			this.view.ViewSwitcherEnabled = false;
		}

		public override void SetSpecializedLocalText()
		{
			string TabTitle = GetSpecializedLocalText(this.crawlParams);

			this.view.TabTitle = TabTitle;
			base.SetSpecializedLocalText();
		}

		public static string GetSpecializedLocalText(CrawlingSessionParameters crawlParams)
		{
			string name = ViewSessionFormController.GetSessionNameForUI(crawlParams.SessionName);
			string domain = crawlParams.BaseUri != null ? crawlParams.BaseUri.Authority : "(" + Strings.EnumCrawlTypeByList + ")";
			string mask = Strings.TitleCrawASiteMask;

			string text = string.Format(System.Globalization.CultureInfo.CurrentCulture, mask, domain, name);
			return text;
		}

		/// <summary>
		/// Set to true only at the end of crawl_Completed processing.
		/// </summary>
		public bool CanClose { get; private set; }

		/// <summary>
		/// Always refuses and shows a message. Whether the tab may close is decided elsewhere
		/// through CanClose.
		/// </summary>
		public bool AfterUserInteractionCanIBeClosed()
		{
			this.view.ShowHandMessageBox(Strings.MessageTitleSorry, Strings.MessageCannotCloseActiveCrawlSessionsInCurrentTab);
			return false;
		}

		/// <summary>
		/// Disables all three crawl buttons and re-enables the view switcher. The timer is not
		/// stopped here; StopCrawler stops it.
		/// </summary>
		private void crawler_Stopped(object sender, EventArgs e)
		{
			using (CultureUIIsland culture = new CultureUIIsland(this.uiCulture))
			{
				OnMessage(UIColor.Transparent, Strings.OutputCrawlStopped);
				this.view.SetEnableButtonStop(false);
				this.view.SetEnableButtonPause(false);
				this.view.SetEnableButtonResume(false);
				this.UpdateProgressFields(CrawlerStatusEnum.StoppedByUser);
				this.view.ViewSwitcherEnabled = true;
				this.siteTree.FireIssueLists();
			}
		}

		/// <summary>
		/// Leaves Stop and Resume enabled so the user can either end or continue the crawl. The
		/// issue lists are published so far.
		/// </summary>
		private void crawler_Paused(object sender, EventArgs e)
		{
			using (CultureUIIsland culture = new CultureUIIsland(this.uiCulture))
			{
				OnMessage(UIColor.Transparent, Strings.OutputCrawlPaused);
				this.view.SetEnableButtonStop(true);
				this.view.SetEnableButtonPause(false);
				this.view.SetEnableButtonResume(true);
				this.UpdateProgressFields(CrawlerStatusEnum.Paused);
				this.siteTree.FireIssueLists();
			}
		}

		/// <summary>
		/// Restores the running-state buttons. The timer is restarted by ResumeCrawler, not here.
		/// </summary>
		private void crawler_Resumed(object sender, EventArgs e)
		{
			using (CultureUIIsland culture = new CultureUIIsland(this.uiCulture))
			{
				OnMessage(UIColor.Transparent, Strings.OutputCrawlResumed);
				this.view.SetEnableButtonStop(true);
				this.view.SetEnableButtonPause(true);
				this.view.SetEnableButtonResume(false);
			}
		}



		/// <summary>
		/// Finalizes the session. It first waits for batch handlers to finish, so pagesList, the
		/// counters and the histograms are complete before they are handed over.
		/// </summary>
		private void crawler_Completed(object sender, ItemEventArgs<CrawlSessionSummary> e)
		{
			// attendo se c'è ancora attività sul crawler
			this.timer.Stop();
			// The loop sleeps 100 ms after every check, including the first one, so completion is
			// delayed by at least 100 ms even when no handler is active.
			bool stopIt = false; do { lock (this.lockSeq) { stopIt = this.activeThreads == 0; } Thread.Sleep(100); } while (!stopIt);

			using (CultureUIIsland culture = new CultureUIIsland(this.uiCulture))
			{
				OnMessage(UIColor.Transparent, String.Empty);

				CrawlSessionSummary sum = e.Item;
				if (sum != null)
				{
					// Only these four reasons print the blue "completed" line. Errors and limit
					// reasons such as MemoryLimitExceeded show only the summary, with a reason
					// colored by GetCompletionReasonColor.
					if (sum.CompletionReason == CompletionReason.StoppedByUser
					||  sum.CompletionReason == CompletionReason.CrawlLimitOfPagesExceeded
					||  sum.CompletionReason == CompletionReason.TimeLimitExceeded
					||  sum.CompletionReason == CompletionReason.CrawlingCompleted)
						OnMessage(UIColor.Blue, Strings.OutputCrawlCompleted);

					OutputMessages outLines = new OutputMessages();
					outLines.Add(UIColor.Transparent, string.Format(CultureInfo.CurrentCulture, Strings.OutputPagesFetched,          sum.CrawledPages));
					outLines.Add(UIColor.Transparent, string.Format(CultureInfo.CurrentCulture, Strings.OutputRequestsPerSecond,      sum.RequestsPerSecond));
					outLines.Add(UIColor.Transparent, string.Format(CultureInfo.CurrentCulture, Strings.OutputSecondsPerRequest,      sum.SecondsPerRequest));
					outLines.Add(UIColor.Transparent, string.Format(CultureInfo.CurrentCulture, Strings.OutputTotalCrawlTime,         FormatHelper.FormatTimeSpan(sum.TotElapsed)));

					UIColor completionReasonColor = this.GetCompletionReasonColor(sum.CompletionReason);
					outLines.Add(completionReasonColor, string.Format(CultureInfo.CurrentCulture, Strings.OutputCompletionReason,    SessionHeadDescriptorController.GetTextualCompletionReason(sum.CompletionReason)));
					this.OnMessage(new MessageListEventArgs(outLines));
				}
				else
				{
					OnMessage(UIColor.Transparent, Strings.OutputCrawlCompleted);
				}

				this.view.SetEnableButtonStop(false);
				this.view.SetEnableButtonPause(false);
				this.view.SetEnableButtonResume(false);

				this.siteTree.EnableProcessEvents();

				// ShowProgress runs before the final update. FinalizationDone is not Processing,
				// so UpdateProgressFields skips the 500 ms throttle and always publishes.
				this.ShowProgress();

				// aggiorno anche se il motore ha smesso di girare
				this.UpdateProgressFields(CrawlerStatusEnum.FinalizationDone);

				this.view.ViewSwitcherEnabled = true;
				SessionDataPool pool = TheApp.Instance.SessionDataPool;
				// The session data gets references to this controller's lists, counters and
				// histograms, not copies.
				SessionData crawlData = pool.AddNewSessionPages(this.crawlSession, this.pagesList, this.view);

				crawlData.CrawlSession = this.crawlSession;
				crawlData.StatusCounters = this.pageStatusCounters;
				crawlData.HistoBucketCollDepth = this.bkCollDepth;
				crawlData.HistoBucketCollTime = this.bkCollTime;
				crawlData.Bots = this.botPages;
				crawlData.Issues = this.issues;
				crawlData.NonCrawlable = this.nonCrawlable;
				crawlData.TotHttpRequests = this.crawler.TotalHttpRequests;

				TheApp.Instance.OnCrawledPageNumberHasChanged(this, this.crawlSession);

				this.CanClose = true;
				
				// When memory ran out, a warning is shown instead of publishing the issue lists.
				if (sum != null && sum.CompletionReason == CompletionReason.MemoryLimitExceeded)
				{
					this.view.ShowWarningMessageBox(Strings.MessageTitleSorry, Strings.MessageBodyInsufficientMemory);
				}
				else
				{
					this.siteTree.FireIssueLists();
				}
				if (sum != null)
				{
					if (sum.CompletionReason == CompletionReason.CrawlLimitOfPagesExceeded)
					{
						IEditionMediator editionMediator = IocContainer.GetEditionMediator();
						if (editionMediator.EditionEnum == EditionEnum.Free)
						{
							// The offer is shown only in the Free edition when pages plus images
							// reach the edition limit. For example, with a limit of 500, 480 pages
							// plus 20 images gives 500 and the form appears, while 480 plus 19
							// does not. If the user accepts, the callback invokes the
							// trial-registration command when a trial can still be advertised, and
							// the purchase command otherwise.
							if (sum.CrawledPages + sum.CrawledImages >= editionMediator.MaxUrlNumber)
							{
								if (this.view.ShowCrawlLimitReachedForm())
								{
									this.view.GiveMeMorePower(
									                          () =>
									                          {
									                          TheApp theApp = TheApp.Instance;
									                          Commands commands = theApp.Commands;
									                          if (theApp.AppState.CanAdvertiseProTrial)
									                          {
									                          	commands.Invoke(CommandType.RegisterForProTrial, null, null,
									                          	                StartProjectFormController.StartMode.LoadProject, null, null,
									                          	                null, -1, null);
									                          }
									                          else
									                          {
									                          	commands.Invoke(CommandType.PurchaseOnVssCom, null, null,
									                          	                StartProjectFormController.StartMode.LoadProject, null, null,
									                          	                null, -1, null);
									                          }
									                      }
									                      );
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Error reasons map to red; page limit, time limit and normal completion map to blue.
		/// Unknown, stopped by user and any unlisted value map to transparent.
		/// </summary>
		private UIColor GetCompletionReasonColor(CompletionReason reason)
		{
			switch (reason)
			{
				case CompletionReason.Errors:
					return UIColor.Red					;
				case CompletionReason.CrawlLimitOfPagesExceeded:
					return UIColor.Blue;
				case CompletionReason.TimeLimitExceeded:
					return UIColor.Blue;
				case CompletionReason.Unknown:
					return UIColor.Transparent;
				case CompletionReason.StoppedByUser:
					return UIColor.Transparent;
				case CompletionReason.ErrorsInStartingUri:
					return UIColor.Red;
				case CompletionReason.CrawlingCompleted:
					return UIColor.Blue;
				case CompletionReason.CrawlLimitOfSizeExceeded:
					return UIColor.Red;
				case CompletionReason.MemoryLimitExceeded:
					return UIColor.Red;
				case CompletionReason.NonstandardHttpCode:
					return UIColor.Red;
				case CompletionReason.DatabaseError:
					return UIColor.Red;
				case CompletionReason.UnhandledException:
					return UIColor.Red;
				default:
					return UIColor.Transparent;
			}
		}

		private void crawler_Messaged(object sender, MessageEventArgs e)
		{
			using (CultureUIIsland culture = new CultureUIIsland(this.uiCulture))
			{
				this.OnMessage(GetAlertColor(e.AlertLevel), e.Message);
			}
		}

		/// <summary>
		/// Normal and High share blue, Abyss is red, and any other level is transparent.
		/// </summary>
		private static UIColor GetAlertColor(MessageEventArgs.MessageAlertLevel alertLevel)
		{
			switch (alertLevel)
			{
				case MessageEventArgs.MessageAlertLevel.Normal :
					return UIColor.Blue  ;
				case MessageEventArgs.MessageAlertLevel.High   :
					return UIColor.Blue ;
				case MessageEventArgs.MessageAlertLevel.Abyss  :
					return UIColor.Red   ;
				default            :
					return UIColor.Transparent  ;
			}
		}

		/// <summary>
		/// Handles one batch of fetched items. A null or empty batch returns before the
		/// activeThreads counter is touched.
		/// </summary>
		private void crawler_FetchedList(object sender, ItemEventArgs<List<FetchEventArgs>> e)
		{
			List<FetchEventArgs> lista = e.Item;
			if (lista == null || lista.Count == 0) return;

			// The increment comes before any work and the decrement is in finally, so
			// crawler_Completed's wait also covers batches that throw.
			lock (this.lockSeq) { activeThreads++; }
			try
			{
				using (CultureUIIsland culture = new CultureUIIsland(this.uiCulture))
				{
					List<CrawledPage> coll = new List<CrawledPage>(lista.Count);
					OutputMessages outLines = new OutputMessages(lista.Count);

					// The counters and both histograms change together under one lock, and
					// ComputeValues runs once per batch rather than once per page. The pagesList
					// lock is taken only after this lock is released, so the two are never nested.
					lock (this.lockCounters)
					{
						foreach (FetchEventArgs fetch in lista)
						{
							CrawledPage page = fetch.CrawledPage;

							coll.Add(page);

							// Only pages whose crawl status is Unknown produce an output line. The
							// URL text is formatted with the invariant culture.
							if (page.EunumCrawlStatus == NonExploredReason.Unknown)
							{
								string testo = string.Format(CultureInfo.InvariantCulture, Strings.OutputFetchedUrlMask, fetch.Uri.ToString());
								UIColor color = StatusCodeGuiHelper.GetTextColor(page);
								outLines.Add(color, testo);
							}

							this.pageStatusCounters.AddToPageStatusCounter(page);
							// The depth histogram counts only Ok pages. The time histogram counts
							// every page, with FetchTimeMS cast to int.
							if (page.PageType == EnumPageType.Ok)
							{
								this.bkCollDepth.AddItem(page, page.CrawlingDepth);
							}
							this.bkCollTime.AddItem(page, (int) page.FetchTimeMS);
						}

						this.bkCollDepth.ComputeValues();
						this.bkCollTime.ComputeValues();
					}
					lock (this.pagesList) { this.pagesList.AddRange(coll); }
					this.siteTree.AppendCrawledPage(coll);
					this.OnMessage(new MessageListEventArgs(outLines));

					this.ShowProgress();
					// While the crawler reports Processing, this call is dropped if another update
					// ran within the last 500 ms.
					this.UpdateProgressFields(this.crawler.CrawlerStatus);
				}
			}
			finally
			{
				lock (this.lockSeq) { activeThreads--; }
			}
		}

		/// <summary>
		/// The bar's maximum tracks the known workload, capped by MaxRequests. For example, 40
		/// fetched, 160 queued and a cap of 100 give a limit of 100 and a bar at 0.4. With 40
		/// fetched and 20 queued, the limit is 60 and the bar is about 0.67.
		/// </summary>
		private void ShowProgress()
		{
			int fetched = this.crawler.FetchedItemsConsumingLimit;
			int queued = this.crawler.QueuedUrls;
			int maxItems = this.crawler.MaxRequests;

			int currentLimit = Math.Min(fetched + queued, maxItems);

			int maxOnBar = this.progressBar.GetMaximum();
			if (currentLimit != maxOnBar)
			{
				// qui settando il maximum si riazzera la progress bar
				this.progressBar.SetMaximum(currentLimit);
				
			}
			// so che a crawl finito la terminerò al 100%, lui che dopo il settaggio del maximum mi mette anche il progress a 0
			double newPerc = currentLimit != 0 ? fetched/(double) currentLimit : 0;
			// questa assegnazione deve stare dopo il maximum, xchè è quli che cmq ti mette a 0
			this.progressBar.Percentage = newPerc;
		}

		/// <summary>
		/// Requires SetStartingData to have run, because it reads crawlParams. The handlers are
		/// attached before CrawlSite so that no crawler event raised at start is missed.
		/// </summary>
		public void SiteFetcherDialog_Load()
		{
			Uri uri = this.crawlParams.BaseUri;

			string domain = uri != null ? uri.ToString() : "(" + Strings.EnumCrawlTypeByList + ")";

			this.sessionHeadDescriptor.SetSessionName(this.crawlParams.SessionName);
			this.sessionHeadDescriptor.SetStartURL(domain);

			this.crawler.Messaged += new EventHandler<MessageEventArgs>(this.crawler_Messaged);
			this.crawler.FetchedList += new EventHandler<ItemEventArgs<List<FetchEventArgs>>>(this.crawler_FetchedList);
			this.crawler.Stopped += new EventHandler(this.crawler_Stopped);
			this.crawler.Paused += new EventHandler(this.crawler_Paused);
			this.crawler.Resumed += new EventHandler(this.crawler_Resumed);
			this.crawler.Completed += new EventHandler<ItemEventArgs<CrawlSessionSummary>>(this.crawler_Completed);

			this.view.SetEnableButtonStop(true);
			this.view.SetEnableButtonPause(true);
			this.view.SetEnableButtonResume(false);

			this.CrawlSite();
		}

		/// <summary>
		/// The worker thread inherits the current culture and UI culture. As a background thread it
		/// does not keep the process alive, and the timer starts only after the thread has started.
		/// </summary>
		private void CrawlSite()
		{
			ThreadStart task = DoWorkAsynchronouslyInNewThread;
			Thread thread = new Thread(task);
			thread.CurrentCulture   = CultureInfo.CurrentCulture;
			thread.CurrentUICulture = CultureInfo.CurrentUICulture;
			thread.IsBackground = true;
			thread.Start();

			this.timer.Start();
		}

		/// <summary>
		/// Runs on the worker thread. It copies every crawl option into crawlSession before
		/// crawler.CrawlSite is called, and it marks the session as still running with an Unknown
		/// completion reason.
		/// </summary>
		private void DoWorkAsynchronouslyInNewThread()
		{
			Uri baseURI = this.crawlParams.BaseUri;

			// ====================
			// settaggio delle opzioni della sessione di crawling
			// ====================
			this.crawlSession.StartDate = DateTime.Now;
			this.crawlSession.BaseUri = baseURI != null ? baseURI.ToString() : string.Empty;
			this.crawlSession.CompletionReason = CompletionReason.Unknown;
			this.crawlSession.StillRunning = true;
			string domain = baseURI != null ? LinkHelper.GetDomainFromUri(baseURI) : null;
			// With no base URI the domain stays null for the robots.txt bag but is stored as an
			// empty string on the session.
			this.crawlSession.Domain = domain != null ? domain : string.Empty;
			AppState appState = TheApp.Instance.AppState;
			// questo deve stare prima che io lo usi nei settaggi sotto
			string[] paramsToSkip;
			paramsToSkip = GetMergedParams(appState.SessionIDs, appState.UrlTags, appState.UserParameters);
			this.crawler.ItsRobotsTxtBag = new RobotsTxtBag(domain, this.crawlParams, paramsToSkip);
			this.crawler.ItsRobotsTxtBag.RobotsTxtFetched += ItsRobotsTxtBag_RobotsTxtFetched;
			this.crawler.CrawlingSession = this.crawlSession;

			this.crawlSession.SessionName = this.crawlParams.SessionName;

			this.crawlSession.OverrideCrawlDelay = this.crawlParams.OverrideCrawlDelay;
			this.crawlSession.ForcedCrawlDelay = this.crawlParams.ForcedCrawlDelay;

			this.crawlSession.MaximumCrawlDepth = this.crawlParams.MaximumCrawlDepth;
			this.crawlSession.MaximumNumberOfUrls = this.crawlParams.MaximumNumberOfUrls;
			this.crawlSession.MaximumDownloadSizePerUrl = this.crawlParams.MaximumDownloadSizePerUrl;
			this.crawlSession.MaximumNumberOfRedirectsToFollow = this.crawlParams.MaximumNumberOfRedirectsToFollow;
			
			this.crawlSession.UseCompression = this.crawlParams.UseCompression;
			this.crawlSession.UseCookies = this.crawlParams.UseCookies;
			this.crawlSession.AddReferrer = this.crawlParams.AddReferrer;

			this.crawlSession.DownloadNonOKContent = this.crawlParams.DownloadNonOKContent;
			this.crawlSession.CaseSensitive = this.crawlParams.CaseSensitive;

			this.crawlSession.SkipSubDomains = this.crawlParams.SkipSubDomains;
			this.crawlSession.NavigateWithinStartFolder = this.crawlParams.NavigateWithinStartFolder;

			this.crawlSession.UserAgent = this.crawlParams.UserAgent;

			this.crawlSession.IgnoreDisallow = this.crawlParams.IgnoreDisallow;
			this.crawlSession.SpiderTrapPath = CrawlingSessionParameters.GetAdditionalDisallowPathsMultiLine(this.crawlParams.AdditionalDisallowPaths);

			this.crawlSession.CrawlType = crawlParams.CrawlType;

			this.crawlSession.AcceptLanguage = this.crawlParams.AcceptLanguage;

			this.crawlSession.AuthenticationUsage = this.crawlParams.AuthenticationUsage;
			this.crawlSession.UseBasicAuth = this.crawlParams.UseBasicAuth;
			this.crawlSession.UseDigestAuth = this.crawlParams.UseDigestAuth;
			this.crawlSession.UseNegotiate = this.crawlParams.UseNegotiate;

			this.crawlSession.IgnoreMetaNoFollow = this.crawlParams.IgnoreMetaNoFollow;
			this.crawlSession.IgnoreRelNoFollow = this.crawlParams.IgnoreRelNoFollow;

			this.crawlSession.CrossProtocol = this.crawlParams.CrossProtocol;

			this.crawlSession.TreatRobotsTxt4xxAs404 = this.crawlParams.TreatRobotsTxt4xxAs404;
			this.crawlSession.TreatRobotsTxtRed2RootAs404 = this.crawlParams.TreatRobotsTxtRed2RootAs404;
			this.crawlSession.TreatRobotsTxtRedCrossAs404 = this.crawlParams.TreatRobotsTxtRedCrossAs404;

			this.crawlSession.DomainLinkedTo = this.crawlParams.DomainLinkedTo != null ? this.crawlParams.DomainLinkedTo.ToString() : null;

			this.crawlSession.MaxThreads            = this.crawlParams.MaxThreads;
			this.crawlSession.CrawlImages           = this.crawlParams.CrawlImages;
			this.crawlSession.StoreImages           = this.crawlParams.StoreImages;

			TheApp theApp = TheApp.Instance;
			// Inserting at index 0 puts the newest session first in the app's session list.
			// SessionOptionsReady is then raised on this worker thread.
			theApp.Sessions.Insert(0, this.crawlSession);
			this.OnSessionOptionsReady(new ItemEventArgs<CrawlingSession>(this.crawlSession));

			this.siteTree.EnableProcessEvents();

			this.crawler.ParamsToSkip = paramsToSkip;

			// A null extensions list becomes an empty array. The next two casts require the
			// crawler to be a SiteCrawler.
			this.crawler.ExtensionsToSkip = appState.UserExtensions != null ? appState.UserExtensions.ToArray() : new string[0];
			((SiteCrawler) this.crawler).AdmHosts = AdmSiteHelper.GetDoubleCheckedAdmHosts();
			((SiteCrawler) this.crawler).DBBuilder = theApp.TheDbBuilder;

			// Only CrawlingException is caught and shown in an exception box; any other exception
			// is not handled here.
			try
			{
				this.crawler.CrawlSite(this.crawlParams);
			}
			catch (CrawlingException ex)
			{
				TheApp.Instance.CommonUIHelper.ShowExceptionBox(this, ex);
			}
		}
		#region SessionOptionsReady
		public event EventHandler<ItemEventArgs<CrawlingSession>> SessionOptionsReady;
		protected void OnSessionOptionsReady(ItemEventArgs<CrawlingSession> e)
		{
			EventHandler<ItemEventArgs<CrawlingSession>> handler = this.SessionOptionsReady;
			if (handler != null)
			{
				handler(this, e);
			}
		}
		#endregion

		// fonde tutti i parametri passatigli in parametro
		internal static string[] GetMergedParams(params IEnumerable<string>[] paramsToSkipList)
		{
			List<string> merged = new List<string>();
			foreach (IEnumerable<string> paramsToSkip in paramsToSkipList)
			{
				if ((paramsToSkip != null) && (paramsToSkip.Count() > 0))
				{
					merged.AddRange(paramsToSkip);
				}
			}
			return merged.ToArray();
		}

		/// <summary>
		/// The three methods below keep the timer in step with the crawler. The timer stops on stop
		/// and pause and restarts on resume.
		/// </summary>
		public void StopCrawler()
		{
			this.crawler.Stop();
			this.timer.Stop();
		}

		public void PauseCrawler()
		{
			this.crawler.Pause();
			this.timer.Stop();
		}

		public void ResumeCrawler()
		{
			this.crawler.Resume();
			this.timer.Start();
		}


		/// <summary>
		/// Closes and disposes the view before clearing the reference and disposing the base.
		/// </summary>
		public void CloseForm()
		{
			this.view.CloseForm();
			this.view.DisposeForm();
			this.view = null;
			base.Dispose(true);
		}

		/// <summary>
		/// Unsubscribing with new delegate instances works because delegate equality compares the
		/// target and the method. The timer and the crawler are then stopped.
		/// </summary>
		public void OnFormClosed()
		{
			if (this.crawler != null)
			{
				this.crawler.Messaged -= new EventHandler<MessageEventArgs>(this.crawler_Messaged);
				this.crawler.FetchedList -= new EventHandler<ItemEventArgs<List<FetchEventArgs>>>(this.crawler_FetchedList);
				this.crawler.Stopped -= new EventHandler(this.crawler_Stopped);
				this.crawler.Paused -= new EventHandler(this.crawler_Paused);
				this.crawler.Resumed -= new EventHandler(this.crawler_Resumed);
				this.crawler.Completed -= new EventHandler<ItemEventArgs<CrawlSessionSummary>>(this.crawler_Completed);

				this.timer.Stop();
				this.crawler.Stop();
			}
		}

		#region IPageNodeSelector

		public void SelectNode(CrawledPage page)
		{
			this.siteTree.SelectNode(page);
		}
		public void SelectNode(Uri uri)
		{
			this.siteTree.SelectNode(uri);
		}
		#endregion

		#region IIPageGetter

		public CrawledPage GetPage(System.Uri uri)
		{
			return this.siteTree.GetPage(uri);
		}
		#endregion

		#region PageNodeSelected

		/// <summary>
		/// These accessors attach subscribers directly to the site tree's events, so the sender
		/// they receive is whatever the site tree passes, not this controller.
		/// </summary>
		public event EventHandler<CrawledPageEventArgs> PageNodeSelected
		{
			add { this.siteTree.PageNodeSelected += value; }
			remove { this.siteTree.PageNodeSelected -= value; }
		}
		#endregion

		#region IPageNodesFinder

		public event EventHandler<CrawledPagesFoundEventArgs> PageNodesFound
		{
			add { this.siteTree.PageNodesFound += value; }
			remove { this.siteTree.PageNodesFound -= value; }
		}
		#endregion

		#region IIssueOwner
		public event EventHandler<CrawledPageListEventArgs> IssuesFound
		{
			add { this.siteTree.IssuesFound += value; }
			remove { this.siteTree.IssuesFound -= value; }
		}
		public event EventHandler<CrawledPageListEventArgs> NonCrawlablesFound
		{
			add { this.siteTree.NonCrawlablesFound += value; }
			remove { this.siteTree.NonCrawlablesFound -= value; }
		}
		#endregion

		#region iReferrerFinder

		public event EventHandler<ItemEventArgs<CrawledPage>> FindReferrerLink
		{
			add { this.siteTree.FindReferrerLink += value; }
			remove { this.siteTree.FindReferrerLink -= value; }
		}
		#endregion
		
		#region RobotsTxtFetched

		public event EventHandler<ItemEventArgs<IRobotsTxt>> RobotsTxtFetched;

		/// <summary>
		/// Re-raises the robots.txt bag's event with this controller as sender. It is subscribed in
		/// DoWorkAsynchronouslyInNewThread, so it may fire on the worker thread.
		/// </summary>
		private void ItsRobotsTxtBag_RobotsTxtFetched(object sender, ItemEventArgs<IRobotsTxt> e)
		{
			EventHandler<ItemEventArgs<IRobotsTxt>> handler = this.RobotsTxtFetched;
			if (handler != null)
			{
				handler(this, e);
			}
		}
		#endregion

		#region IOutputWriter
		public event EventHandler<MessageListEventArgs> Messages;

		protected void OnMessage(MessageListEventArgs e)
		{
			// Copying the delegate first means that a subscriber removed between the null check
			// and the call does not cause a null invocation.
			EventHandler<MessageListEventArgs> handler = this.Messages;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary>
		/// Wraps a single colored line into the list form used by the Messages event.
		/// </summary>
		protected void OnMessage(UIColor color, string message)
		{
			OutputMessages msgs = new OutputMessages();
			msgs.Add(color, message);
			MessageListEventArgs args = new MessageListEventArgs(msgs);
			this.OnMessage(args);
		}
		#endregion

		/// <summary>
		/// Does nothing until the crawler reports its queue count as defined. The timer is stopped
		/// during the update so ticks cannot overlap, and restarted afterwards.
		/// </summary>
		private void timer_Tick(object sender, ElapsedEventArgs e)
		{
			if (!this.crawler.QueuedUrlsDefined) return;

			this.timer.Stop();
			using (CultureUIIsland culture = new CultureUIIsland(this.uiCulture))
			{
				this.UpdateProgressFields(this.crawler.CrawlerStatus);
			}
			this.timer.Start();
		}

		/// <summary>
		/// Publishes a progress snapshot and the status overlay.
		/// </summary>
		public void UpdateProgressFields(CrawlerStatusEnum recStatus)
		{
			// The check and the timestamp write share one lock, so two concurrent Processing calls
			// cannot both pass within 500 ms. For example, with the last update at 10:00:00.000, a
			// Processing call at .300 returns early, while a Paused call at .300 goes through and
			// moves the timestamp.
			lock (this.lastUiUpdateLocker)
			{
				DateTime lastUpdate = this.lastUiUpdate;
				DateTime now = DateTime.Now;

				if (recStatus == CrawlerStatusEnum.Processing)
				{
					if (now.Subtract(lastUpdate).TotalMilliseconds < 500) return;
				}
				this.lastUiUpdate = now;
			}

			// 1. lettura valori del Response thread cooperative
			int simulatedCDInMs = TheApp.Instance.AppState.SimulatedGCrawlDelayInMS;
			TimeSpan baseValue = TimeSpan.FromMilliseconds(simulatedCDInMs);

			// The simulated crawl delay comes from app state, not from the crawler, and is
			// converted from milliseconds.
			TimeDescriptor tDescriptor = new TimeDescriptor
			{
			    RealTime = this.crawler.ElapsedTime,
			    CrawlDelay = this.crawler.AppliedCrawlDelay,
			    SimulatedCrawlDelay = baseValue,
				FetchedPages = this.crawler.FetchedPages,
				TotalHttpRequests = this.crawler.TotalHttpRequests,
				QueuedUrls = this.crawler.QueuedUrls,
				MaxRequests = this.crawler.MaxRequests
			};

			// The counters and histograms are passed as the live objects that crawler_FetchedList
			// keeps updating.
			var args = new CrawlProgressChangedEventArgs
			{
			    TimeDescriptor = tDescriptor,
			    PageStatusCounters = this.pageStatusCounters,
			    HistoBucketCollectionDepth = this.bkCollDepth,
			    HistoBucketCollectionTime = this.bkCollTime
			};
			this.OnCrawlProgressChanged(args);

			// The overlay is updated after progress subscribers have been notified.
			this.overlayRecStatus.UpdateStatus(recStatus);
		}

		#region CrawlProgressChanged
		public event EventHandler<CrawlProgressChangedEventArgs> CrawlProgressChanged;

		private void OnCrawlProgressChanged(CrawlProgressChangedEventArgs e)
		{
			EventHandler<CrawlProgressChangedEventArgs> handler = this.CrawlProgressChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}
		#endregion

		/// <summary>
		/// Returns null after CloseForm.
		/// </summary>
		public IView View { get { return this.view; } }
	}
}
