/*
 * Shows a stored crawl session as a crawl view. The filtered page collection loaded from the
 * database goes to a SiteTreeController unsorted, and the tree reports its loading progress back
 * through Processing_PercentageChanged. SetStartingData supplies the session, PrepareData fills
 * the page list and totals, and LoadUIOnDataReady uses them to fill the session header and
 * announce counts. Selection, lookup and page-level events pass straight through to the tree
 * controller. The static naming helpers are shared with the index view controller.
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
	public class ViewSessionFormController : TabFormController,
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
		/// Nulled by CloseForm; LoadUIOnDataReady checks for this and returns early.
		/// </summary>
		IViewSessionFormView view;
		CrawlingSession		crawlSession;
		/// <summary>
		/// Holds the collection exactly as SessionData returns it, with no copy and no sorting.
		/// </summary>
		ICollection<CrawledPage> pagesList;
		
		/// <summary>
		/// Count of the filtered pages, reported as Items next to the session's FetchedUrls.
		/// </summary>
		private int totItems;
		private int totHttpRequests;

		private SessionHeadDescriptorController sessionHeadDescriptor;
		private SiteTreeController siteTree;
		private ViewSwitcherController viewSwitcher;
		
		public ViewSessionFormController(IViewSessionFormView view) : base(view)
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
		protected void OnSessionChanged(ItemEventArgs<CrawlingSession> e)
		{ if (SessionChanged != null) SessionChanged.BeginInvoke(this,e,null,null); }
		
		// ----------------------------------------------------------------
		// counts computed		
		public event EventHandler<CrawlCountsEventArgs> CountsComputed;
		protected void OnCountsComputed(CrawlCountsEventArgs e)
		{ 	if (CountsComputed != null) CountsComputed.BeginInvoke(this,e,null,null); }
		
		
		
		public bool ShouldIBeActivated(object parameter)
		{
			// Matches only the same CrawlingSession instance, not an equal copy.
			return Object.ReferenceEquals(this.crawlSession, parameter);
		}
	    
		// -------------------------------------------
		// Sets the starting data
		public override void	SetStartingData(object	data)
		{
		    // Throws InvalidCastException when data is not a CrawlingSession; a null value makes
		    // PrepareData skip loading.
		    this.crawlSession = (CrawlingSession)data;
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
	    /// Mask arguments are the domain (0), the start date (1) and the display name (2),
	    /// formatted with the current culture.
	    /// </summary>
	    public static string GetSpecializedLocalText(CrawlingSession crawlSession)
	    {
	    	// calculate crawl title
	    	string crawlName = GetSessionNameForUI(crawlSession.SessionName);
	    	string titleMask = Strings.TitleCrawlViewMask; 
	    	String result = String.Format(CultureInfo.CurrentCulture, titleMask, crawlSession.Domain, crawlSession.StartDate, crawlName);
	    	
	    	return result;
	    }
	    /// <summary>
	    /// Returns Strings.NoSessionName for a null or empty name, so the tab title and header
	    /// never show a blank name.
	    /// </summary>
	    internal static string GetSessionNameForUI(string sessionName)
	    {
	    	return (!String.IsNullOrEmpty(sessionName))? sessionName : Strings.NoSessionName;
	    }
	    // legge da DB dati nodi
	    protected override void PrepareData()
	    {
			
			// Without a session no pages are loaded, but base.PrepareData is still called.
			if (crawlSession != null) {
				// NB: per una maggiore efficienza, viene chiamata dalla base dei dati una lista di pagine già filtrata con i
				// soli tipi e stati applicabili in fase di REVISIONE della crawl; 
				// i tipi/stati esclusi dall'analisi in revisione della crawl 
				// verranno quindi ESCLUSI dalla eventuale ricerca di stringhe
				
				SessionData data = this.LoadSessionPagesFromDB(crawlSession);
				
				// ---------------------------------------
    			this.pagesList = data.EditionFilteredPagesList;    			
    			// The flag is set before OnDataProcessing so that processing is reported as
    			// computed progress.
    			this.UseComputedProcessingEvents = true;
    			this.OnDataProcessing(EventArgs.Empty);
    			// Counts only the filtered pages, not every page of the crawl.
    			this.totItems = this.pagesList.Count;
    			this.totHttpRequests = data.TotHttpRequests;
    			
    			// Pages and session are set and the progress handler is attached before
    			// LoadAsCrawlView, so progress during loading reaches it.
    			siteTree.SetPagesList(pagesList,crawlSession);
    			siteTree.PercentageChanged += Processing_PercentageChanged;
    			siteTree.LoadAsCrawlView();
    			this.OnDataProcessed(EventArgs.Empty);
			}
			
			base.PrepareData();
	    }
	    public void Abort() {
	    	siteTree.Abort();
	    }
	    
	   	protected override void Processing_PercentageChanged(object sender, ProgressionEventArgs e)
		{
			// Resumed at each step and suspended again while the fraction is below 1.0; a fraction
			// of 0.75 ends suspended, and 1.0 ends resumed.
			siteTree.SafeTreeResume(e.Percentage);
			if (e.Percentage < 1.0d) siteTree.SafeTreeSuspend();
			
			base.Processing_PercentageChanged(sender, e);
		}
		
		// -------------------------------------------------
		// data handling
		protected override void LoadUIOnDataReady() 
		{
			// Returns early when the form was closed or disposed before the data was ready.
			if (view == null || view.IsFormDisposed) return;
			
			sessionHeadDescriptor.SetSessionName(crawlSession.SessionName);
			// An empty BaseUri means no start URL, so the crawl-by-list label is shown in
			// parentheses.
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
		
		// -------------------------------------------------
		// inwards
		
		// seleziona il nodo inviato dall'esterno
		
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
		// eventi interni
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
		/// Closes and disposes the view, drops the reference so later UI callbacks stop, then
		/// disposes the controller.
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
		
		
		/// <summary>
		/// Returns null once CloseForm has run.
		/// </summary>
		public IView View
		{
			get { return view; }
		}
	}
	
}
