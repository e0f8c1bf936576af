/*
 * Shows a stored crawl session as an index. Pages loaded from the database are copied, sorted by
 * decoded path and handed to a SiteTreeController, which builds the tree and reports progress back
 * through Processing_PercentageChanged. SetStartingData has to supply the CrawlingSession first.
 * PrepareData then stores the pages and totals in fields, which LoadUIOnDataReady reads to fill
 * the session header and raise CountsComputed. Node selection, page lookup and the page-level
 * events are forwarded to the tree controller, and CloseForm nulls the view so that later UI
 * loading returns early.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using log4net;
using BrameVel.Spider.Events;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Models;
using BrameVel.BL.SearchStuff;
using BrameVel.BL;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Resources;
using System.Globalization;
namespace BrameVel.WinFormGui.Forms
{
	public class ViewIndexFormController : TabFormController,
		IController,
		ICloseController,
		INonCrawlableOwner,
		IIssueOwner,
		IPageNodesFinder,
		IRobotsTxtFounder,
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
		IReferrerLinkFinder,
		IPageNodeSelector
	{
		/// <summary>
		/// Set to null by CloseForm, after which LoadUIOnDataReady does nothing and View returns
		/// null.
		/// </summary>
		IViewIndexFormView view;
		CrawlingSession		crawlSession;
		/// <summary>
		/// Sorted copy of the filtered pages, assigned in PrepareData through a local variable of
		/// the same name.
		/// </summary>
		List<CrawledPage> pagesList;
		
		/// <summary>
		/// Number of pages in the filtered list, which can differ from the session's FetchedUrls;
		/// both values are sent in CountsComputed.
		/// </summary>
		private int totItems;
		private int totHttpRequests;

		private SessionHeadDescriptorController sessionHeadDescriptor;
		private SiteTreeController siteTree;
		private ViewSwitcherController viewSwitcher;
		
		public ViewIndexFormController(IViewIndexFormView view) : base(view)
		{			
			this.view = view;
		
			sessionHeadDescriptor = view.GetSessionHeadDescriptorView().Controller;
			siteTree = new SiteTreeController(view.GetSiteTreeView());
			viewSwitcher = view.GetViewSwitcherView().Controller;
			
			
		}
		
		public CrawlingSession CrawlSession {
			get { return crawlSession; }
		}
		public ISiteCrawler Crawler {
			// Always null, so callers get no crawler from this controller.
			get { return null; }
		}
		
		// ----------------------------------------------------------------
		// session changed		
		public event EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged;
		/// <summary>
		/// Handlers run synchronously, one after another, on the thread that raises the event.
		/// </summary>
		protected void OnSessionChanged(ItemEventArgs<CrawlingSession> e)
		{ EventHandler<ItemEventArgs<CrawlingSession>> handler = SessionChanged; if (handler != null) handler(this, e); }
		
		// ----------------------------------------------------------------
		// counts computed		
		public event EventHandler<CrawlCountsEventArgs> CountsComputed;
		/// <summary>
		/// Raised asynchronously with BeginInvoke, so the counts reach the subscriber
		/// off the UI thread.
		/// </summary>
		protected void OnCountsComputed(CrawlCountsEventArgs e)
		{ 	if (CountsComputed != null) CountsComputed.BeginInvoke(this,e,null,null); }
		
	
		
		public bool ShouldIBeActivated(object parameter)
		{
			// Compares references, so a different CrawlingSession object holding the same data
			// does not activate this tab.
			return Object.ReferenceEquals(this.crawlSession, parameter);
		}
	    
		// -------------------------------------------
		// Sets the starting data
		public override void	SetStartingData(object	data)
		{
		    // Any object that is not a CrawlingSession throws InvalidCastException here; null
		    // passes the cast, and PrepareData then skips loading.
		    this.crawlSession = (CrawlingSession)data;
		    	 
		    // The view switcher gets the session before the base call runs.
		    viewSwitcher.CrawlSession = this.CrawlSession;
	        base.SetStartingData(data);
	    }
		
	    public override void SetSpecializedLocalText()
	    {
	    	string tabTitle = GetSpecializedLocalText(crawlSession);
	    	view.TabTitle = tabTitle;
	    	
	    	base.SetSpecializedLocalText();
	    }
	    
	    
	    /// <summary>
	    /// The mask receives the domain as argument 0, the start date as 1 and the display name as
	    /// 2, formatted with the current culture; an empty session name becomes
	    /// Strings.NoSessionName.
	    /// </summary>
	    public static string GetSpecializedLocalText(CrawlingSession crawlSession)
	    {
	    	// calculate crawl title
	    	string crawlName = ViewSessionFormController.GetSessionNameForUI(crawlSession.SessionName);
	    	string titleMask = Strings.TitleIndexViewMask; 
	    	String result = String.Format(CultureInfo.CurrentCulture, titleMask, crawlSession.Domain, crawlSession.StartDate, crawlName);
	    	
	    	return result;
	    }
	    
	    // legge da DB dati nodi
	    protected override void PrepareData()
	    {
			// With no session, nothing is loaded, but base.PrepareData still runs.
			if (crawlSession != null) {
				
				// NB: per una maggiore efficienza, viene chiamata dalla base dei dati una lista di pagine già filtrata con i
				// soli tipi e stati applicabili in fase di REVISIONE della crawl; 
				// i tipi/stati esclusi dall'analisi in revisione della crawl 
				// verranno quindi ESCLUSI dalla eventuale ricerca di stringhe
				
				SessionData data = this.LoadSessionPagesFromDB(crawlSession);
				
				// ---------------------------------------
				ICollection<CrawledPage> pageColl = data.EditionFilteredPagesList; 
				// The flag is set before OnDataProcessing is raised, so processing is announced in
				// computed-progress mode.
				this.UseComputedProcessingEvents = true;
				this.OnDataProcessing(EventArgs.Empty);
	    			
	    			// Copying into a new list lets the sort below leave the collection held by
	    			// SessionData in its order.
	    			List<CrawledPage> pagesList = new List<CrawledPage>(pageColl);
	    			// Uses culture-sensitive string comparison, so "/about" sorts before "/blog",
	    			// and the tree receives pages in path order.
	    			pagesList.Sort((x,y) => x.PathDecoded.CompareTo(y.PathDecoded));	    			
	    			this.pagesList = pagesList;
	    			
	    			this.totItems = this.pagesList.Count;
	    			this.totHttpRequests = data.TotHttpRequests;
	    		
	    			// The list is handed over and the progress handler attached before
	    			// LoadAsIndexView, so the load's progress reaches
	    			// Processing_PercentageChanged.
	    			siteTree.SetPagesList(pagesList,crawlSession);
	    			siteTree.PercentageChanged += Processing_PercentageChanged;
	    			siteTree.LoadAsIndexView();
	    			this.OnDataProcessed(EventArgs.Empty);
	    		
			}
			
			base.PrepareData();
	    }
	    public void Abort() {
	    	siteTree.Abort();
	    }

	    
	   	protected override void Processing_PercentageChanged(object sender, ProgressionEventArgs e)
		{
			// The tree is resumed at each progress step and suspended again while the fraction is
			// below 1.0; for example, 0.4 resumes then suspends, while 1.0 leaves it resumed.
			siteTree.SafeTreeResume(e.Percentage);
			if (e.Percentage < 1.0d) siteTree.SafeTreeSuspend();
			
			base.Processing_PercentageChanged(sender, e);
		}
		
		// -------------------------------------------------
		// data handling
		
		protected override  void LoadUIOnDataReady()
		{
			// Guards against data arriving after CloseForm has nulled the view, or after the form
			// was disposed.
			if (view == null || view.IsFormDisposed) return;
			
			sessionHeadDescriptor.SetSessionName(crawlSession.SessionName);
			// A session without a base URI shows the crawl-by-list label in parentheses instead.
			String		startUrlText = 	(!String.IsNullOrEmpty(crawlSession.BaseUri))? 
				crawlSession.BaseUri.ToString() :  
				"(" + Strings.EnumCrawlTypeByList + ")";			
			sessionHeadDescriptor.SetStartURL(startUrlText);
			
			// notifica i nuovi totali
			this.OnCountsComputed(new CrawlCountsEventArgs() {
				Items=this.totItems, Requests=this.totHttpRequests, Pages= crawlSession.FetchedUrls
			});
			
			
			base.LoadUIOnDataReady();
		}
		
		
		public void SelectNode(CrawledPage	page)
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
		/// <summary>
		/// These accessors store handlers on the tree controller, not on this one, so subscribing
		/// here is the same as subscribing to siteTree.
		/// </summary>
		public event EventHandler<CrawledPageEventArgs> PageNodeSelected
		{
			add { siteTree.PageNodeSelected += value; }
			remove { siteTree.PageNodeSelected -= value; }
		}
		public event EventHandler<CrawledPagesFoundEventArgs> PageNodesFound
		{
			add { 	siteTree.PageNodesFound += value; }
			remove { siteTree.PageNodesFound -= value; }
		}
		public event EventHandler<CrawledPageListEventArgs> IssuesFound
		{
			add { 	siteTree.IssuesFound += value; }
			remove { siteTree.IssuesFound -= value; }
		}
		public event EventHandler<CrawledPageListEventArgs> NonCrawlablesFound
		{
			add { 	siteTree.NonCrawlablesFound += value; }
			remove { siteTree.NonCrawlablesFound -= value; }
		}
		
		public event EventHandler<CrawledPageListEventArgs> BotPageFound
		{
			add { 	siteTree.BotPageFound += value; }
			remove { siteTree.BotPageFound -= value; }
		}
		
		public event EventHandler<ItemEventArgs<CrawledPage>>	FindReferrerLink
		{
			add { 	siteTree.FindReferrerLink += value; }
			remove { siteTree.FindReferrerLink -= value; }
		}
		
		/// <summary>
		/// The view is closed and disposed before the reference is dropped and this controller
		/// disposes itself.
		/// </summary>
		public void CloseForm() {	
			this.view.CloseForm();
			this.view.DisposeForm();
			view = null;
			this.Dispose(true);	
		}
		
		public void OnFormClosed()
		{

		}
		
		
		public IView View
		{
			get { return view; }
		}
	}
	
}
