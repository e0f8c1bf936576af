using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.Spider;
using BrameVel.Spider.Events;
using BrameVel.BL.SearchStuff;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// Displays <see cref="CrawlingSession">crawl sessions</see> as a tree
    /// </summary>
    public class ViewSessionForm : TabForm, IPageNodeSelector, 
        INonCrawlableOwner, IViewStateOwner, ICrawlSessionViewer, IIssueOwner,
        IPageNodesFinder, IRobotsTxtFounder, IPageLinksFeeder,
        IPageImgsFeeder, IPageAssetsFeeder, IHeadingsFeeder, IPageSingleSerpPreviewFeeder,
        IValidationOwner, IPagePropertiesFeeder, IPageHtmlFeeder,
        IPageDomFeeder, IPageShotViewer, IViewSessionFormView, IView, ICloseView, ITabFormView
 
    {
        // Fields
        private CrawlingSession crawlSession;
        private ICollection<CrawledPage> pagesList;
        private int totItems = 0;
        private int totHttpRequests = 0;

        // Constructors
        public ViewSessionForm()
        {
            InitializeComponent();
            // The controller loads the session and feeds the panes; TabsHelper hands it the data.
            Controller = new ViewSessionFormController(this);
            // The form raises again what the controller's load reports.
            controller.SessionChanged += (sender, e) => OnSessionChanged(e);
            controller.CountsComputed += (sender, e) => OnCountsComputed(e);
        }

        private ViewSessionFormController controller;

        /// <summary>
        /// The <see cref="ViewSessionFormController"/> that drives this view.
        /// </summary>
        public new IController Controller
        {
            get { return controller; }
            set { controller = (ViewSessionFormController)value; }
        }

        public override bool ShouldIBeActivated(object parameter)
        {
            return controller.ShouldIBeActivated(parameter);
        }

        /// <summary>
        /// The controller names the tab through <see cref="ITabFormView"/>.
        /// </summary>
        public new string TabTitle
        {
            get { return Text; }
            set { SafeGui.SetText(this, value); }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            controller.OnLoad();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            controller.OnFormClosed();
            controller.Dispose(true);
        }

        #region IViewSessionFormView, ICloseView

        public ISessionHeadDescriptorView GetSessionHeadDescriptorView() { return sessionHeadDescriptor; }
        public ISiteTreeView GetSiteTreeView() { return siteTree; }
        public IViewSwitcher GetViewSwitcherView() { return viewSwitcher; }

        public void CloseForm() { Close(); }
        public void DisposeForm() { Dispose(); }
        public bool IsFormDisposed { get { return IsDisposed; } }
        public bool IsSomethingDisposed() { return siteTree.IsDisposed || sessionHeadDescriptor.IsDisposed; }

        #endregion

        /// <summary>
        /// Session to be visualized
        /// </summary>
        /// <value></value>
        /// <returns>The session to be visualized</returns>
        public CrawlingSession CrawlSession
        {
            get { return controller.CrawlSession; }
        }

        /// <summary>
        /// The spider that has produced the session. 
        /// <value>Always <b>null</b></value>
        /// </summary>
        public ISiteCrawler Crawler
        {
            // Not defined!
            get { return null; }
        }

        #region Events
        /// <summary>
        /// Event raised when current session changes.
        /// </summary>
        public event EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged;
        /// <summary>
        /// Called when <see cref="SessionChanged"/> event is raised   
        /// </summary>
        /// <param name="e"></param>
        protected void OnSessionChanged(ItemEventArgs<CrawlingSession> e)
        {
            EventHandler<ItemEventArgs<CrawlingSession>> handler = this.SessionChanged;
            if (handler != null)
                handler.BeginInvoke(this, e, null, null);
        }

        /// <summary>
        /// Event raised when items, HTTP requests and visited pages counts have been computed.
        /// </summary>
        public event EventHandler<CrawlCountsEventArgs> CountsComputed;
        /// <summary>
        /// Called when <see cref="CountsComputed"/> event is raised   
        /// </summary>
        /// <param name="e"></param>
        protected void OnCountsComputed(CrawlCountsEventArgs e)
        {
            EventHandler<CrawlCountsEventArgs> handler = this.CountsComputed;
            if (handler != null)
                handler.BeginInvoke(this, e, null, null);
        }

        #endregion 
  

        /// <summary>
        /// See <see cref="IUseFormStartingData.SetStartingData"/>   
        /// In ViewSessionForm it must receive a <see cref="CrawlingSession"/>.
        /// </summary>
        /// <param name="data"></param>
        public override void SetStartingData(object data)
        {
            // The cast throws InvalidCastException for any other type; a null argument passes the
            // cast and leaves crawlSession null.
            this.crawlSession = (CrawlingSession)data;
        
            // Ok to call no here, since now session is normally set!
            this.SetSpecializedLocalText();

            base.SetStartingData(data);
        }
        
        /// <summary>
        /// See <see cref="TabForm.SetSpecializedLocalText"/>
        /// </summary>
        protected override void SetSpecializedLocalText()
        {
            // Title: the controller holds the session and names the tab
            controller.SetSpecializedLocalText();
          
            // Call base
            base.SetSpecializedLocalText();
        }
      
        /// <summary>
        ///   Gets the session name for UI.
        /// </summary>
        /// <param name = "sessionName">Name of the session.</param>
        /// <returns></returns>
        internal static string GetSessionNameForUI(string sessionName)
        {
            // Null and empty names both fall back to the localized NoSessionName text.
            if (!string.IsNullOrEmpty(sessionName))
                return sessionName;
            return Strings.NoSessionName;
        }

        /// <summary>
        /// Load data on <see cref="Form.Shown"/> event. See <see cref="SingleExecutionBackgroundOperationUIShower.PrepareData"/>.   
        /// </summary>    
        protected override void PrepareData()
        {
            // With no session set, nothing is loaded and the fields keep their defaults, but
            // base.PrepareData still runs.
            if (this.crawlSession != null)
            {
                // Here we hav to load pages...
                this.pagesList = LoadSessionPagesFromDB(this.crawlSession);

                // Switches processing reports to the computed-event mode before the first
                // OnDataProcessing, so progress raised by the tree load is reported through it.
                this.UseComputedProcessingEvents = true; 
                this.OnDataProcessing(EventArgs.Empty);
                
                // Always called here, to maintain data valid while showing in DetailReports
                this.totItems = this.pagesList.Count;
                // Counts only pages whose crawl status is ExploredPage, so totHttpRequests never
                // exceeds totItems; for 120 loaded pages of which 95 were explored, the header
                // shows 120 items and 95 requests.
                this.totHttpRequests = this.pagesList.Count(x => x.EunumCrawlStatus == NonExploredReason.ExploredPage);

                // Here we have to fill SiteTree...
                this.siteTree.Controller.SetPagesList(pagesList, this.crawlSession);
                // Subscribed on every call; if PrepareData ran more than once the handler would be
                // attached once per run.
                this.siteTree.Controller.PercentageChanged += Processing_PercentageChanged;
                // Builds the tree model here in the background step; binding to the controls is
                // left to LoadUIOnDataReady on the UI side.
                this.siteTree.Controller.LoadAsCrawlView();
              
                // Signals the end of processing only after the tree has finished loading.
                this.OnDataProcessed(EventArgs.Empty);
            }

            // End
            base.PrepareData();
        }     
       
        /// <summary>
        /// Load data in UI. See <see cref="SingleExecutionBackgroundOperationUIShower.LoadUIOnDataReady"/>.      
        /// </summary>     
        protected override void LoadUIOnDataReady()
        {
            // Data preparation finishes asynchronously, so the form may already be closed by the
            // time this runs.
            if (this.IsDisposed) { return; }

            // Prepare SiteTree
            this.siteTree.BindModelInUI();            

            // Set Riepilogue
            this.sessionHeadDescriptor.SetSessionName(this.crawlSession.SessionName);

            // An empty BaseUri means the crawl started from a list, not a single address, so a
            // parenthesised crawl-by-list label is shown instead.
            string startURL = (!string.IsNullOrEmpty(this.crawlSession.BaseUri))
                              ? this.crawlSession.BaseUri.ToString()
                              : "(" + Strings.EnumCrawlTypeByList + ")";
            this.sessionHeadDescriptor.SetStartURL(startURL);

            // The session header shows only the name and start URL now; the counts go out with
            // CountsComputed below.
            // this.sessionHeadDescriptor.SetTotItems(this.totItems);
            // this.sessionHeadDescriptor.SetHttpRequests(this.totHttpRequests);                       
            // Visited pages come from the session's FetchedUrls, not from the loaded page list, so
            // it can differ from the item and request counts.
            // this.sessionHeadDescriptor.SetVisitedPages(this.crawlSession.FetchedUrls);

            // this.sessionHeadDescriptor.SetSessionStart(this.crawlSession.StartDate);
            // this.sessionHeadDescriptor.SetSessionEnd(this.crawlSession.EndDate);
            // this.sessionHeadDescriptor.SetEndReason(this.crawlSession.CompletionReason);

            // Riepilogue Data Raised            
            this.OnCountsComputed(new CrawlCountsEventArgs()
            {
                Items = totItems,
                Requests = totHttpRequests,
                Pages = this.crawlSession.FetchedUrls
            });

            // Call base
            base.LoadUIOnDataReady();
        }

        #region IPageNodeSelector interface

        /// <summary>
        /// Selects a node given the represented <see cref="CrawledPage">CrawledPage</see> 
        /// </summary>
        /// <param name="page">The <see cref="CrawledPage">page</see> corresponding to the 
        /// <see cref="VisualTreeNode">node</see> we are going to select</param>
        public void SelectNode(CrawledPage page)
        {
            controller.SelectNode(page);
        }

        /// <summary>
        /// Selects a node given the corresponding <see cref="Uri"/> 
        /// </summary>
        /// <param name="uri">The <see cref="Uri"/> corresponding to the 
        /// <see cref="VisualTreeNode"/> we are going to select</param>
        public void SelectNode(Uri uri)
        {
            controller.SelectNode(uri);
        }
        #endregion IPageNodeSelector interface

        #region IPageNodeSelector Events

        // Events
        public event EventHandler<CrawledPageEventArgs> PageNodeSelected
        {
            // Subscriptions are forwarded straight to siteTree, so handlers see siteTree, not this
            // form, as sender.
            add
            {
                controller.PageNodeSelected += value;
            }
            remove
            {
                controller.PageNodeSelected -= value;
            }
        }

        /// <summary>
        /// <see cref="SiteTree.PageNodesFound"/>
        /// </summary>
        public event EventHandler<CrawledPagesFoundEventArgs> PageNodesFound
        {
            add
            {
                controller.PageNodesFound += value;
            }
            remove
            {
                controller.PageNodesFound -= value;
            }
        }

        public event EventHandler<CrawledPageListEventArgs> IssuesFound
        {
            add
            {
                controller.IssuesFound += value;
            }
            remove
            {
                controller.IssuesFound -= value;
            }
        }

        public event EventHandler<CrawledPageListEventArgs> NonCrawlablesFound
        {
            add
            {
                controller.NonCrawlablesFound += value;
            }
            remove
            {
                controller.NonCrawlablesFound -= value;
            }
        }

        public event EventHandler<CrawledPageListEventArgs> BotPageFound
        {
            add
            {
                controller.BotPageFound += value;
            }
            remove
            {
                controller.BotPageFound -= value;
            }
        }

        #endregion IPageNodeSelector events

        // Clean up any resources being used.
        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="TabForm"/> is reclaimed by garbage collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so the child controls are
            // released through base.Dispose via the Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // UI Controls
        IContainer components = null;
        SiteTree siteTree = null;
        SessionHeadDescriptor sessionHeadDescriptor;
        ViewSwitcher viewSwitcher;

        // Methods        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ViewSessionForm));
            this.siteTree = new BrameVel.WinFormGui.Controls.SiteTree();
            this.sessionHeadDescriptor = new BrameVel.WinFormGui.Controls.SessionHeadDescriptor();
            this.viewSwitcher = new BrameVel.WinFormGui.Controls.ViewSwitcher();
            base.SuspendLayout();
            // 
            // siteTree
            // 
            this.siteTree.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.siteTree.Location = new Point(12, 0x29);
            this.siteTree.Name = "siteTree";
            this.siteTree.ShowProgressiveAsDefault = true;
            // this.siteTree.ShowTitlesAsDefault = false; (SiteTree has no titles option now)
            this.siteTree.Size = new Size(0x345, 0x24F);
            this.siteTree.TabIndex = 0x10;
            this.siteTree.AutoScaleDimensions = new SizeF(6f, 13f);
            this.siteTree.AutoScaleMode = AutoScaleMode.Font;

            #region SessionHeadDescriptor
            // 
            // sessionHeadDescriptor
            // 
            this.sessionHeadDescriptor.Location = new Point(12, 0);
            this.sessionHeadDescriptor.Margin = new Padding(0);
            this.sessionHeadDescriptor.Name = "sessionHeadDescriptor";
            this.sessionHeadDescriptor.Size = new Size(0x225, 0x26);
            this.sessionHeadDescriptor.TabIndex = 0x11;
            this.sessionHeadDescriptor.AutoScaleDimensions = new SizeF(6f, 13f);
            this.sessionHeadDescriptor.AutoScaleMode = AutoScaleMode.Font;
            #endregion SessionHeadDescriptor
            // 
            // viewSwitcher
            // 
            this.viewSwitcher.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.viewSwitcher.Location = new Point(0x25D, 4);
            this.viewSwitcher.Name = "viewSwitcher";
            this.viewSwitcher.View = ViewSwitcherController.Views.Crawl;
         
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x35D, 0x27d);
            base.Controls.Add(this.sessionHeadDescriptor);
            base.Controls.Add(this.siteTree);
            base.Controls.Add(this.viewSwitcher);
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.Name = "ViewSessionForm";
            this.Text = "ViewSessionForm";
            base.Controls.SetChildIndex(this.siteTree, 0);
            base.Controls.SetChildIndex(this.sessionHeadDescriptor, 0);
            base.ResumeLayout(false);
        }
    }
}
