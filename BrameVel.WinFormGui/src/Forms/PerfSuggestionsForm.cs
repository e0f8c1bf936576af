/*
 * Shows performance suggestions for a finished crawl session: a summary grid on the first tab,
 * then one tab and grid for each check. SetStartingData stores the session. PrepareData then loads
 * its pages, copies the limits from the application state into a PerfSuggestions analyzer and runs
 * Compute between the processing notifications. LoadUIOnDataReady turns the analyzer's results
 * into one RepDescr per check, binds the summary and raises CountsComputed. A
 * PerfSuggestionsFormController built in the constructor also serves the view methods, and this
 * form raises again the session, count, selection, histogram and bot events it reports. When a tab
 * is selected, the histogram is looked up in the controller's report list, not in the list this
 * form fills.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using BrameVel.BL;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Exceptions;
using BrameVel.Spider.Events;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.Persistence;
using BrameVel.BL.Histogram;

namespace BrameVel.WinFormGui.Forms
{
	/// <summary>
    /// Summary description for PerfSuggestionsForm.
	/// </summary>
	public class PerfSuggestionsForm :  TabForm, IRobotsTxtFounder, 
        IHistogramSource, IPageNodeSelector, 
        IPageSingleSerpPreviewFeeder, IValidationOwner,	
        IViewStateOwner, IPageImgsFeeder, IPageAssetsFeeder, ICrawlSessionViewer,
        IPagePropertiesFeeder, IPageDomFeeder, IPageHtmlFeeder, IExportable,
        IPerfSuggestionsFormView, IView, ICloseView
	{

        #region CTor
        /// <summary>
        /// InitializeComponent must run first, because the selector registration walks
        /// tabControl.TabPages and needs the designer-built grids to exist. The controller is
        /// created last, after the tabs exist, and its events are wired to this form's own raisers.
        /// </summary>
        public PerfSuggestionsForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            this.Icon = ImgResources._1522_stop_watch_48x48;

            // Each tab page's grid forwards its page selection to this form, which raises
            // PageNodeSelected on behalf of the whole window.
            UISuggestionsHelper.RegisterPageSelectors(this.tabControl.TabPages,
                x =>
                {
                    //make sure we force only one binding
                    x.PageNodeSelected -= OnPageNodeSelected;
                    x.PageNodeSelected += OnPageNodeSelected;
                });

            // Stopping from the host window is forwarded to the analyzer. Before PrepareData runs,
            // perfSugg is still null and there is nothing to stop.
            this.ProcessingStopped += (s, e) =>
            {
                if (this.perfSugg != null)
                {
                    this.perfSugg.StopProcessing();
                }
            };

            // The controller computes the suggestions; the form raises again what it reports.
            Controller = new PerfSuggestionsFormController(this);
            // SessionChanged and CountsComputed go through the asynchronous raisers below. The
            // three events after them are raised synchronously on whatever thread the controller
            // raises them.
            controller.SessionChanged += (s, e) => OnSessionChanged(e);
            controller.CountsComputed += (s, e) => OnCountsComputed(e);
            controller.PageNodeSelected += OnPageNodeSelected;
            controller.HistographSourceChanged += OnHistographSourceChanged;
            controller.BotPageFound += (s, e) => OnRobotsTxtsFound(e);
		}

        /// <summary>
        /// Holds the concrete controller so that the form can call its members directly. The
        /// IController property reads and writes this field.
        /// </summary>
        private PerfSuggestionsFormController controller;

        /// <summary>
        /// The <see cref="PerfSuggestionsFormController"/> that drives this view.
        /// </summary>
        public new IController Controller
        {
            get { return controller; }
            // A controller of any other type fails this cast with InvalidCastException.
            set { controller = (PerfSuggestionsFormController)value; }
        }

        /// <summary>
        /// Each tab's grid reports its page selection to the controller, once per grid.
        /// </summary>
        public void RegisterPageSelectors()
        {
            // Both the form's handler and the controller's are removed before the controller's is
            // added. After this call, each grid reports only to the controller, once, however
            // often the method is called. This replaces the forwarding to the form that the
            // constructor set up.
            UISuggestionsHelper.RegisterPageSelectors(this.tabControl.TabPages,
                x =>
                {
                    x.PageNodeSelected -= OnPageNodeSelected;
                    x.PageNodeSelected -= controller.OnPageNodeSelected;
                    x.PageNodeSelected += controller.OnPageNodeSelected;
                });
        }

        /// <summary>
        /// The decision whether this window should be activated for the given parameter is left
        /// entirely to the controller.
        /// </summary>
        public override bool ShouldIBeActivated(object parameter)
        {
            return controller.ShouldIBeActivated(parameter);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            controller.OnLoad();
        }

        /// <summary>
        /// The base close runs first, then the controller is told and disposed. The controller must
        /// not be used after this.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            controller.OnFormClosed();
            controller.Dispose(true);
        }

        #region IPerfSuggestionsFormView, ICloseView

        /// <summary>
        /// The tab of each check, as the designer built it; the report tags it with its check
        /// afterwards. Unknown has no tab.
        /// </summary>
        public ITabPageAdapter GetTabWrapper(PerfSuggEnum suggEnum)
        {
            // Each call wraps the designer's tab in a new adapter. Unknown, and any value not
            // listed, falls to the default branch and throws.
            switch (suggEnum)
            {
                case PerfSuggEnum.PagesBiggerThan: return new TabPageAdapterWinForms(tabPageSize);
                case PerfSuggEnum.FetchTimeGreaterThan: return new TabPageAdapterWinForms(tabFetchTime);
                case PerfSuggEnum.TTFBGreaterThan: return new TabPageAdapterWinForms(tabTTFB);
                case PerfSuggEnum.MetaCharset: return new TabPageAdapterWinForms(tabMetaCharset);
                case PerfSuggEnum.ViewStateSize: return new TabPageAdapterWinForms(tabViewStateSize);
                case PerfSuggEnum.UniqueImgsNr: return new TabPageAdapterWinForms(tabPageImages);
                case PerfSuggEnum.NestedTables: return new TabPageAdapterWinForms(tabNestedTables);
                case PerfSuggEnum.DomDepth: return new TabPageAdapterWinForms(tabDomDepth);
                case PerfSuggEnum.DomElements: return new TabPageAdapterWinForms(tabDomElements);
                case PerfSuggEnum.ScriptsMoreThan: return new TabPageAdapterWinForms(tabScriptsMoreThan);
                case PerfSuggEnum.BlockingScripts: return new TabPageAdapterWinForms(tabBlockingScripts);
                case PerfSuggEnum.DuplicateScripts: return new TabPageAdapterWinForms(tabDuplicateScripts);
                case PerfSuggEnum.StylesMoreThan: return new TabPageAdapterWinForms(tabStylesMoreThan);
                case PerfSuggEnum.BlockingStyles: return new TabPageAdapterWinForms(tabBlockingStyles);
                case PerfSuggEnum.DuplicateStyles: return new TabPageAdapterWinForms(tabDuplicateStyles);
                default: throw new ArgumentOutOfRangeException("suggEnum");
            }
        }

        /// <summary>
        /// Each getter casts the grid's Controller to SuggestionGridController. The meta charset
        /// grid is the SuggestionGridP variant and returns its typed ItsController without a cast.
        /// </summary>
        public SuggestionGridController GetSuggGridPageSize() { return (SuggestionGridController)suggGridPageSize.Controller; }
        public SuggestionGridController GetSuggGridFetchTime() { return (SuggestionGridController)suggGridFetchTime.Controller; }
        public SuggestionGridController GetSuggGridTTFB() { return (SuggestionGridController)suggGridTTFB.Controller; }
        public SuggestionGridPController GetSuggGridMetaCharset() { return suggGridMetaCharset.ItsController; }
        public SuggestionGridController GetSuggGridViewStateSize() { return (SuggestionGridController)suggGridViewStateSize.Controller; }
        public SuggestionGridController GetSuggGridPageImages() { return (SuggestionGridController)suggGridPageImages.Controller; }
        public SuggestionGridController GetSuggGridNestedTables() { return (SuggestionGridController)suggGridNestedTables.Controller; }
        public SuggestionGridController GetSuggGridDomDepth() { return (SuggestionGridController)suggGridDomDepth.Controller; }
        public SuggestionGridController GetSuggGridDomElements() { return (SuggestionGridController)suggGridDomElements.Controller; }
        public SuggestionGridController GetSuggGridScriptsMoreThan() { return (SuggestionGridController)suggGridScriptsMoreThan.Controller; }
        public SuggestionGridController GetSuggGridBlockingScripts() { return (SuggestionGridController)suggGridBlockingScripts.Controller; }
        public SuggestionGridController GetSuggGridDuplicateScripts() { return (SuggestionGridController)suggGridDuplicateScripts.Controller; }
        public SuggestionGridController GetSuggGridStylesMoreThan() { return (SuggestionGridController)suggGridStylesMoreThan.Controller; }
        public SuggestionGridController GetSuggGridBlockingStyles() { return (SuggestionGridController)suggGridBlockingStyles.Controller; }
        public SuggestionGridController GetSuggGridDuplicateStyles() { return (SuggestionGridController)suggGridDuplicateStyles.Controller; }

        /// <summary>
        /// A new builder is returned on every call, so no builder state is shared between summary
        /// builds.
        /// </summary>
        public ISuggestionSummaryItemBuilder GetSummaryItemBuilder()
        {
            return new SuggestionSummaryItemBuilderWinForms();
        }

        public void BindSummary(Controls.DataGridViewExStuff.ExportContext context, List<ISuggestionSummaryItem> iSummaryList)
        {
            // Every item must be a SuggestionSummaryItem; any other implementation makes the Cast
            // throw InvalidCastException while the list is built.
            gridSummary.SortableBind(iSummaryList.Cast<SuggestionSummaryItem>().ToList(), context);
        }

        public void InvokeAsync(Action action)
        {
            // BeginInvoke queues the action on the form's UI thread and returns at once. The
            // action runs later, after the caller has moved on.
            BeginInvoke(action);
        }

        public void CloseForm() { Close(); }
        public void DisposeForm() { Dispose(); }
        public bool IsFormDisposed { get { return IsDisposed; } }
        /// <summary>
        /// Returns true when either the tab control or the summary grid has already been torn down,
        /// even if the form itself has not.
        /// </summary>
        public bool IsSomethingDisposed() { return tabControl.IsDisposed || gridSummary.IsDisposed; }

        #endregion

        #endregion


        /// <summary>
        /// Reads the session from the controller, not from the crawlSession field that
        /// SetStartingData fills.
        /// </summary>
        public CrawlingSession CrawlSession { get { return controller.CrawlSession; } }
        /// <summary>
        /// This form only views a finished session, so there is no live crawler to expose.
        /// </summary>
        public ISiteCrawler Crawler { get { return null; } }

        #region ICrawlSessionViewer
        /// <summary>
        /// The explicit interface members only forward to the public properties above.
        /// </summary>
        CrawlingSession ICrawlSessionViewer.CrawlSession
        {
            get { return this.CrawlSession; }
        }

        ISiteCrawler ICrawlSessionViewer.Crawler
        {
            get { return this.Crawler; }
        }
        #endregion

        #region SessionChanged
        public event EventHandler<ItemEventArgs<CrawlingSession>> SessionChanged;

        protected void OnSessionChanged(ItemEventArgs<CrawlingSession> e)
        {
            EventHandler<ItemEventArgs<CrawlingSession>> h = this.SessionChanged;
            if (h != null)
            {
                // BeginInvoke runs the handlers on a thread-pool thread, so handlers must marshal
                // back to the UI thread before touching controls. No EndInvoke is ever called, so
                // an exception thrown by a handler is never seen here.
                h.BeginInvoke(this, e, null, null);
            }
        }
        #endregion


        #region CountsComputed
        public event EventHandler<CrawlCountsEventArgs> CountsComputed;

        /// <summary>
        /// Raised the same way as SessionChanged, so CountsComputed handlers also run off the UI
        /// thread.
        /// </summary>
        protected void OnCountsComputed(CrawlCountsEventArgs e)
        {
            EventHandler<CrawlCountsEventArgs> h = this.CountsComputed;
            if (h != null)
            {
                //fire & forget
                h.BeginInvoke(this, e, null, null);
            }
        }
        #endregion



		#region Windows Form Designer generated code

        /// <summary>
        /// Designer fields: the summary tab with its grid and columns, then one TabPage holding one
        /// suggestion grid for each check.
        /// </summary>
        private LinkLabel lnkShowSummary;
        private TabControl tabControl;
        private TabPage tabSummary;
        private Label lblReports;
        private DataGridViewEx gridSummary;
        private DataGridViewLinkColumn colSummaryDescription;
        private DataGridViewTextBoxColumn colSummaryCount;
        private DataGridViewTextBoxColumn colTotValidPages;
        private DataGridViewTextBoxColumn colPercentage;
        private DataGridViewImageColumn colBitmap;
        private TabPage tabTTFB;
        private SuggestionGrid suggGridTTFB;
        private TabPage tabPageSize;
        private SuggestionGrid suggGridPageSize;
        private TabPage tabFetchTime;
        private SuggestionGrid suggGridFetchTime;
        private TabPage tabMetaCharset;
        private SuggestionGridP suggGridMetaCharset;
        private TabPage tabViewStateSize;
        private SuggestionGrid suggGridViewStateSize;
        private TabPage tabPageImages;
        private SuggestionGrid suggGridPageImages;
        private TabPage tabNestedTables;
        private SuggestionGrid suggGridNestedTables;
        private TabPage tabDomDepth;
        private SuggestionGrid suggGridDomDepth;
        private TabPage tabDomElements;
        private SuggestionGrid suggGridDomElements;
        private TabPage tabBlockingScripts;
        private TabPage tabScriptsMoreThan;
        private SuggestionGrid suggGridScriptsMoreThan;
        private SuggestionGrid suggGridBlockingScripts;
        private TabPage tabDuplicateScripts;
        private SuggestionGrid suggGridDuplicateScripts;
        private TabPage tabStylesMoreThan;
        private SuggestionGrid suggGridStylesMoreThan;
        private TabPage tabBlockingStyles;
        private SuggestionGrid suggGridBlockingStyles;
        private TabPage tabDuplicateStyles;
        private SuggestionGrid suggGridDuplicateStyles;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container's components are released only on an explicit dispose. On finalization
			// only the base runs.
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Builds the summary tab and fifteen check tabs, in the order they are added to
        /// tabControl. The summary columns bind by DataPropertyName to Description, Count,
        /// TotValidPages, Percentage and Bitmap on the bound items. Layout is suspended on every
        /// container while it is filled and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PerfSuggestionsForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lnkShowSummary = new System.Windows.Forms.LinkLabel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabSummary = new System.Windows.Forms.TabPage();
            this.lblReports = new System.Windows.Forms.Label();
            this.gridSummary = new BrameVel.WinFormGui.Controls.DataGridViewEx();
            this.colSummaryDescription = new System.Windows.Forms.DataGridViewLinkColumn();
            this.colSummaryCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTotValidPages = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPercentage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBitmap = new System.Windows.Forms.DataGridViewImageColumn();
            this.tabPageSize = new System.Windows.Forms.TabPage();
            this.suggGridPageSize = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabFetchTime = new System.Windows.Forms.TabPage();
            this.suggGridFetchTime = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabTTFB = new System.Windows.Forms.TabPage();
            this.suggGridTTFB = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabMetaCharset = new System.Windows.Forms.TabPage();
            this.suggGridMetaCharset = new BrameVel.WinFormGui.Controls.SuggestionGridP();
            this.tabViewStateSize = new System.Windows.Forms.TabPage();
            this.suggGridViewStateSize = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabPageImages = new System.Windows.Forms.TabPage();
            this.suggGridPageImages = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabNestedTables = new System.Windows.Forms.TabPage();
            this.suggGridNestedTables = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabDomDepth = new System.Windows.Forms.TabPage();
            this.suggGridDomDepth = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabDomElements = new System.Windows.Forms.TabPage();
            this.suggGridDomElements = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabScriptsMoreThan = new System.Windows.Forms.TabPage();
            this.suggGridScriptsMoreThan = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabBlockingScripts = new System.Windows.Forms.TabPage();
            this.suggGridBlockingScripts = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabDuplicateScripts = new System.Windows.Forms.TabPage();
            this.suggGridDuplicateScripts = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabStylesMoreThan = new System.Windows.Forms.TabPage();
            this.suggGridStylesMoreThan = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabBlockingStyles = new System.Windows.Forms.TabPage();
            this.suggGridBlockingStyles = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabDuplicateStyles = new System.Windows.Forms.TabPage();
            this.suggGridDuplicateStyles = new BrameVel.WinFormGui.Controls.SuggestionGrid();
            this.tabControl.SuspendLayout();
            this.tabSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSummary)).BeginInit();
            this.tabPageSize.SuspendLayout();
            this.tabFetchTime.SuspendLayout();
            this.tabTTFB.SuspendLayout();
            this.tabMetaCharset.SuspendLayout();
            this.tabViewStateSize.SuspendLayout();
            this.tabPageImages.SuspendLayout();
            this.tabNestedTables.SuspendLayout();
            this.tabDomDepth.SuspendLayout();
            this.tabDomElements.SuspendLayout();
            this.tabScriptsMoreThan.SuspendLayout();
            this.tabBlockingScripts.SuspendLayout();
            this.tabDuplicateScripts.SuspendLayout();
            this.tabStylesMoreThan.SuspendLayout();
            this.tabBlockingStyles.SuspendLayout();
            this.tabDuplicateStyles.SuspendLayout();
            this.SuspendLayout();
            // 
            // lnkShowSummary
            // 
            resources.ApplyResources(this.lnkShowSummary, "lnkShowSummary");
            this.lnkShowSummary.Name = "lnkShowSummary";
            this.lnkShowSummary.TabStop = true;
            this.lnkShowSummary.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkShowSummary_LinkClicked);
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.tabSummary);
            this.tabControl.Controls.Add(this.tabPageSize);
            this.tabControl.Controls.Add(this.tabFetchTime);
            this.tabControl.Controls.Add(this.tabTTFB);
            this.tabControl.Controls.Add(this.tabMetaCharset);
            this.tabControl.Controls.Add(this.tabViewStateSize);
            this.tabControl.Controls.Add(this.tabPageImages);
            this.tabControl.Controls.Add(this.tabNestedTables);
            this.tabControl.Controls.Add(this.tabDomDepth);
            this.tabControl.Controls.Add(this.tabDomElements);
            this.tabControl.Controls.Add(this.tabScriptsMoreThan);
            this.tabControl.Controls.Add(this.tabBlockingScripts);
            this.tabControl.Controls.Add(this.tabDuplicateScripts);
            this.tabControl.Controls.Add(this.tabStylesMoreThan);
            this.tabControl.Controls.Add(this.tabBlockingStyles);
            this.tabControl.Controls.Add(this.tabDuplicateStyles);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl_Selecting);
            this.tabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl_Selected);
            // 
            // tabSummary
            // 
            this.tabSummary.Controls.Add(this.lblReports);
            this.tabSummary.Controls.Add(this.gridSummary);
            resources.ApplyResources(this.tabSummary, "tabSummary");
            this.tabSummary.Name = "tabSummary";
            this.tabSummary.UseVisualStyleBackColor = true;
            // 
            // lblReports
            // 
            resources.ApplyResources(this.lblReports, "lblReports");
            this.lblReports.Name = "lblReports";
            // 
            // gridSummary
            // 
            this.gridSummary.AllowUserToAddRows = false;
            this.gridSummary.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.gridSummary, "gridSummary");
            this.gridSummary.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridSummary.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSummaryDescription,
            this.colSummaryCount,
            this.colTotValidPages,
            this.colPercentage,
            this.colBitmap});
            this.gridSummary.EnableColumnsSelection = false;
            this.gridSummary.MandatoryColumns = null;
            this.gridSummary.MultiSelect = false;
            this.gridSummary.Name = "gridSummary";
            this.gridSummary.ReadOnly = true;
            this.gridSummary.RowContextMenu = null;
            this.gridSummary.ShowRowNumbers = true;
            this.gridSummary.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridSummary_CellContentClick);
            this.gridSummary.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridSummary_CellFormatting);
            // 
            // colSummaryDescription
            // 
            this.colSummaryDescription.DataPropertyName = "Description";
            resources.ApplyResources(this.colSummaryDescription, "colSummaryDescription");
            this.colSummaryDescription.Name = "colSummaryDescription";
            this.colSummaryDescription.ReadOnly = true;
            this.colSummaryDescription.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colSummaryDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colSummaryCount
            // 
            this.colSummaryCount.DataPropertyName = "Count";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colSummaryCount.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.colSummaryCount, "colSummaryCount");
            this.colSummaryCount.Name = "colSummaryCount";
            this.colSummaryCount.ReadOnly = true;
            // 
            // colTotValidPages
            // 
            this.colTotValidPages.DataPropertyName = "TotValidPages";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colTotValidPages.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.colTotValidPages, "colTotValidPages");
            this.colTotValidPages.Name = "colTotValidPages";
            this.colTotValidPages.ReadOnly = true;
            // 
            // colPercentage
            // 
            this.colPercentage.DataPropertyName = "Percentage";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.Format = "0.##%";
            dataGridViewCellStyle3.NullValue = null;
            this.colPercentage.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.colPercentage, "colPercentage");
            this.colPercentage.Name = "colPercentage";
            this.colPercentage.ReadOnly = true;
            // 
            // colBitmap
            // 
            this.colBitmap.DataPropertyName = "Bitmap";
            resources.ApplyResources(this.colBitmap, "colBitmap");
            this.colBitmap.Name = "colBitmap";
            this.colBitmap.ReadOnly = true;
            // 
            // tabPageSize
            // 
            this.tabPageSize.Controls.Add(this.suggGridPageSize);
            resources.ApplyResources(this.tabPageSize, "tabPageSize");
            this.tabPageSize.Name = "tabPageSize";
            this.tabPageSize.UseVisualStyleBackColor = true;
            // 
            // suggGridPageSize
            // 
            resources.ApplyResources(this.suggGridPageSize, "suggGridPageSize");
            this.suggGridPageSize.Name = "suggGridPageSize";
            // 
            // tabFetchTime
            // 
            this.tabFetchTime.Controls.Add(this.suggGridFetchTime);
            resources.ApplyResources(this.tabFetchTime, "tabFetchTime");
            this.tabFetchTime.Name = "tabFetchTime";
            this.tabFetchTime.UseVisualStyleBackColor = true;
            // 
            // suggGridFetchTime
            // 
            resources.ApplyResources(this.suggGridFetchTime, "suggGridFetchTime");
            this.suggGridFetchTime.Name = "suggGridFetchTime";
            // 
            // tabTTFB
            // 
            this.tabTTFB.Controls.Add(this.suggGridTTFB);
            resources.ApplyResources(this.tabTTFB, "tabTTFB");
            this.tabTTFB.Name = "tabTTFB";
            this.tabTTFB.UseVisualStyleBackColor = true;
            // 
            // suggGridTTFB
            // 
            resources.ApplyResources(this.suggGridTTFB, "suggGridTTFB");
            this.suggGridTTFB.Name = "suggGridTTFB";
            // 
            // tabMetaCharset
            // 
            this.tabMetaCharset.Controls.Add(this.suggGridMetaCharset);
            resources.ApplyResources(this.tabMetaCharset, "tabMetaCharset");
            this.tabMetaCharset.Name = "tabMetaCharset";
            this.tabMetaCharset.UseVisualStyleBackColor = true;
            // 
            // suggGridMetaCharset
            // 
            resources.ApplyResources(this.suggGridMetaCharset, "suggGridMetaCharset");
            this.suggGridMetaCharset.Name = "suggGridMetaCharset";
            this.suggGridMetaCharset.ShowDescription = true;
            this.suggGridMetaCharset.ShowTitle = false;
            // 
            // tabViewStateSize
            // 
            this.tabViewStateSize.Controls.Add(this.suggGridViewStateSize);
            resources.ApplyResources(this.tabViewStateSize, "tabViewStateSize");
            this.tabViewStateSize.Name = "tabViewStateSize";
            this.tabViewStateSize.UseVisualStyleBackColor = true;
            // 
            // suggGridViewStateSize
            // 
            resources.ApplyResources(this.suggGridViewStateSize, "suggGridViewStateSize");
            this.suggGridViewStateSize.Name = "suggGridViewStateSize";
            // 
            // tabPageImages
            // 
            this.tabPageImages.Controls.Add(this.suggGridPageImages);
            resources.ApplyResources(this.tabPageImages, "tabPageImages");
            this.tabPageImages.Name = "tabPageImages";
            this.tabPageImages.UseVisualStyleBackColor = true;
            // 
            // suggGridPageImages
            // 
            resources.ApplyResources(this.suggGridPageImages, "suggGridPageImages");
            this.suggGridPageImages.Name = "suggGridPageImages";
            // 
            // tabNestedTables
            // 
            this.tabNestedTables.Controls.Add(this.suggGridNestedTables);
            resources.ApplyResources(this.tabNestedTables, "tabNestedTables");
            this.tabNestedTables.Name = "tabNestedTables";
            this.tabNestedTables.UseVisualStyleBackColor = true;
            // 
            // suggGridNestedTables
            // 
            resources.ApplyResources(this.suggGridNestedTables, "suggGridNestedTables");
            this.suggGridNestedTables.Name = "suggGridNestedTables";
            // 
            // tabDomDepth
            // 
            this.tabDomDepth.Controls.Add(this.suggGridDomDepth);
            resources.ApplyResources(this.tabDomDepth, "tabDomDepth");
            this.tabDomDepth.Name = "tabDomDepth";
            this.tabDomDepth.UseVisualStyleBackColor = true;
            // 
            // suggGridDomDepth
            // 
            resources.ApplyResources(this.suggGridDomDepth, "suggGridDomDepth");
            this.suggGridDomDepth.Name = "suggGridDomDepth";
            // 
            // tabDomElements
            // 
            this.tabDomElements.Controls.Add(this.suggGridDomElements);
            resources.ApplyResources(this.tabDomElements, "tabDomElements");
            this.tabDomElements.Name = "tabDomElements";
            this.tabDomElements.UseVisualStyleBackColor = true;
            // 
            // suggGridDomElements
            // 
            resources.ApplyResources(this.suggGridDomElements, "suggGridDomElements");
            this.suggGridDomElements.Name = "suggGridDomElements";
            // 
            // tabScriptsMoreThan
            // 
            this.tabScriptsMoreThan.Controls.Add(this.suggGridScriptsMoreThan);
            resources.ApplyResources(this.tabScriptsMoreThan, "tabScriptsMoreThan");
            this.tabScriptsMoreThan.Name = "tabScriptsMoreThan";
            this.tabScriptsMoreThan.UseVisualStyleBackColor = true;
            // 
            // suggGridScriptsMoreThan
            // 
            resources.ApplyResources(this.suggGridScriptsMoreThan, "suggGridScriptsMoreThan");
            this.suggGridScriptsMoreThan.Name = "suggGridScriptsMoreThan";
            // 
            // tabBlockingScripts
            // 
            this.tabBlockingScripts.Controls.Add(this.suggGridBlockingScripts);
            resources.ApplyResources(this.tabBlockingScripts, "tabBlockingScripts");
            this.tabBlockingScripts.Name = "tabBlockingScripts";
            this.tabBlockingScripts.UseVisualStyleBackColor = true;
            // 
            // suggGridBlockingScripts
            // 
            resources.ApplyResources(this.suggGridBlockingScripts, "suggGridBlockingScripts");
            this.suggGridBlockingScripts.Name = "suggGridBlockingScripts";
            // 
            // tabDuplicateScripts
            // 
            this.tabDuplicateScripts.Controls.Add(this.suggGridDuplicateScripts);
            resources.ApplyResources(this.tabDuplicateScripts, "tabDuplicateScripts");
            this.tabDuplicateScripts.Name = "tabDuplicateScripts";
            this.tabDuplicateScripts.UseVisualStyleBackColor = true;
            // 
            // suggGridDuplicateScripts
            // 
            resources.ApplyResources(this.suggGridDuplicateScripts, "suggGridDuplicateScripts");
            this.suggGridDuplicateScripts.Name = "suggGridDuplicateScripts";
            // 
            // tabStylesMoreThan
            // 
            this.tabStylesMoreThan.Controls.Add(this.suggGridStylesMoreThan);
            resources.ApplyResources(this.tabStylesMoreThan, "tabStylesMoreThan");
            this.tabStylesMoreThan.Name = "tabStylesMoreThan";
            this.tabStylesMoreThan.UseVisualStyleBackColor = true;
            // 
            // suggGridStylesMoreThan
            // 
            resources.ApplyResources(this.suggGridStylesMoreThan, "suggGridStylesMoreThan");
            this.suggGridStylesMoreThan.Name = "suggGridStylesMoreThan";
            // 
            // tabBlockingStyles
            // 
            this.tabBlockingStyles.Controls.Add(this.suggGridBlockingStyles);
            resources.ApplyResources(this.tabBlockingStyles, "tabBlockingStyles");
            this.tabBlockingStyles.Name = "tabBlockingStyles";
            this.tabBlockingStyles.UseVisualStyleBackColor = true;
            // 
            // suggGridBlockingStyles
            // 
            resources.ApplyResources(this.suggGridBlockingStyles, "suggGridBlockingStyles");
            this.suggGridBlockingStyles.Name = "suggGridBlockingStyles";
            // 
            // tabDuplicateStyles
            // 
            this.tabDuplicateStyles.Controls.Add(this.suggGridDuplicateStyles);
            resources.ApplyResources(this.tabDuplicateStyles, "tabDuplicateStyles");
            this.tabDuplicateStyles.Name = "tabDuplicateStyles";
            this.tabDuplicateStyles.UseVisualStyleBackColor = true;
            // 
            // suggGridDuplicateStyles
            // 
            resources.ApplyResources(this.suggGridDuplicateStyles, "suggGridDuplicateStyles");
            this.suggGridDuplicateStyles.Name = "suggGridDuplicateStyles";
            // 
            // PerfSuggestionsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CanStopProcessing = true;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.lnkShowSummary);
            this.Name = "PerfSuggestionsForm";
            this.Controls.SetChildIndex(this.lnkShowSummary, 0);
            this.Controls.SetChildIndex(this.tabControl, 0);
            this.tabControl.ResumeLayout(false);
            this.tabSummary.ResumeLayout(false);
            this.tabSummary.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSummary)).EndInit();
            this.tabPageSize.ResumeLayout(false);
            this.tabFetchTime.ResumeLayout(false);
            this.tabTTFB.ResumeLayout(false);
            this.tabMetaCharset.ResumeLayout(false);
            this.tabViewStateSize.ResumeLayout(false);
            this.tabPageImages.ResumeLayout(false);
            this.tabNestedTables.ResumeLayout(false);
            this.tabDomDepth.ResumeLayout(false);
            this.tabDomElements.ResumeLayout(false);
            this.tabScriptsMoreThan.ResumeLayout(false);
            this.tabBlockingScripts.ResumeLayout(false);
            this.tabDuplicateScripts.ResumeLayout(false);
            this.tabStylesMoreThan.ResumeLayout(false);
            this.tabBlockingStyles.ResumeLayout(false);
            this.tabDuplicateStyles.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        /// <summary>
        /// State shared by the loading steps. crawlSession comes from SetStartingData; perfSugg
        /// stays null until PrepareData runs with a session. The two totals are filled by
        /// PrepareData and read by LoadUIOnDataReady. reports is rebuilt on each UI load.
        /// </summary>
        private CrawlingSession crawlSession = null;
        private PerfSuggestions perfSugg = null;
        private int totItems;
        private int totHttpRequests;
        private List<RepDescr<PerfSuggEnum>> reports = new List<RepDescr<PerfSuggEnum>>();

        #region SessionCrawling and Computing counts
        public override void SetStartingData(object data)
        {
            // A direct cast: any starting data that is not a CrawlingSession throws
            // InvalidCastException here. The session is stored before the base call so that later
            // steps can read it.
            crawlSession = (CrawlingSession)data;
            // The localized text is set up after the session is stored and before the base
            // starting step.
            SetSpecializedLocalText();
            base.SetStartingData(data);
        }

        protected override void SetSpecializedLocalText()
        {
            base.SetSpecializedLocalText();
        }

        /// <summary>
        /// Runs the analysis on the session's pages. It has to complete before LoadUIOnDataReady,
        /// which reads perfSugg and both totals.
        /// </summary>
        protected override void PrepareData()
        {
            if (this.crawlSession != null)
            {
                // The loaded collection is counted twice, once in total and once for explored
                // pages, then handed to Compute as a whole.
                ICollection<CrawledPage> pages = LoadSessionPagesFromDB(this.crawlSession);
                totItems = pages.Count;
                // Only pages with no non-explored reason count as HTTP requests. For example, 120
                // pages with 20 skipped give totItems 120 and totHttpRequests 100.
                totHttpRequests = pages.Count(x=>x.EunumCrawlStatus== NonExploredReason.None);

                //we create the site analyzer object
                perfSugg = new PerfSuggestions();

                // Reads the analysis limits from the single application instance.
                TheApp theApp = TheApp.Instance;
                AppState appState = theApp.AppState;

                // The limits are copied from the application state once per PrepareData. Changing
                // a setting afterwards does not affect this computation until the data is prepared
                // again.
                perfSugg.CriteriaPageSizeLimit = appState.PerfCriteriaMaxPageSize;
                perfSugg.CriteriaFetchTimeLimit = appState.PerfCriteriaMaxDownloadTime;
                perfSugg.CriteriaTTFBLimit = appState.PerfCriteriaMaxTtfb;
                perfSugg.CriteriaViewStateSizeLimit = appState.PerfCriteriaMaxViewStateSize;
                perfSugg.CriteriaImgNrLimit = appState.PerfCriteriaImgNrLimit;

                perfSugg.CriteriaNestedTablesLimit = appState.PerfCriteriaNestedTablesLimit;
                perfSugg.CriteriaDomDepthLimit = appState.PerfCriteriaDomDepthLimit;
                perfSugg.CriteriaDomElementLimit = appState.PerfCriteriaDomElementLimit;

                perfSugg.CriteriaScriptsMoreThanLimit = appState.PerfCriteriaScriptsMoreThanLimit;
                perfSugg.CriteriaBlockingScriptsLimit = appState.PerfCriteriaBlockingScriptsLimit;
                perfSugg.CriteriaDuplicateScriptsLimit = appState.PerfCriteriaDuplicateScriptsLimit;

                perfSugg.CriteriaStylesMoreThanLimit = appState.PerfCriteriaStylesMoreThanLimit;
                perfSugg.CriteriaBlockingStylesLimit = appState.PerfCriteriaBlockingStylesLimit;
                perfSugg.CriteriaDuplicateStylesLimit = appState.PerfCriteriaDuplicateStylesLimit;

                // Progress from the analyzer drives the form's percentage display. Subscribe
                // before Compute, or early progress is lost.
                perfSugg.PercentageChanged += Processing_PercentageChanged;

                //we start counting for real now
                UseComputedProcessingEvents = true;
                // OnDataProcessing is raised inside the try block, so the finally block always
                // pairs it with OnDataProcessed, whether or not Compute throws.
                try
                {
                    this.OnDataProcessing(EventArgs.Empty);

                    perfSugg.Compute(pages);
                }
                catch (Exception ex)
                {
                    // Any failure is rethrown as a ComputeReportException carrying the site base
                    // URI and the page count, so the error can name the crawl that failed.
                    throw new ComputeReportException(ex) { BaseUri = this.crawlSession.BaseUri, TotPages = this.totItems };
                }
                finally
                {
                    // This runs in a finally block, so the processed notification is raised even
                    // when Compute throws or is aborted. Listeners are never left waiting in the
                    // processing state.
                    this.OnDataProcessed(EventArgs.Empty);
                }

                //alert bot presence
                if (perfSugg.BotPages != null && perfSugg.BotPages.Count != 0)
                {
                    // This runs only after Compute returned normally, because a failure has
                    // already been rethrown above. No event is raised when there are no bot pages
                    // or the list is null.
                    OnRobotsTxtsFound(new CrawledPageListEventArgs(perfSugg.BotPages));
                }
            }
            // The base step runs even when no session was set, in which case perfSugg stays null.
            base.PrepareData();
        }

        /// <summary>
        /// The analyzer is aborted before the base abort. LoadUIOnDataReady then checks Aborted and
        /// builds nothing.
        /// </summary>
        public override void Abort()
        {
            // The analyzer is stopped only if PrepareData has created one. The base abort always
            // runs.
            if (perfSugg != null)
            {
                perfSugg.Abort();
            }
            base.Abort();
        }

        /// <summary>
        /// Builds one RepDescr per check from the analyzer's result lists and histograms, then
        /// fills the summary grid from them.
        /// </summary>
        protected override void LoadUIOnDataReady()
        {
            // Loading can finish after the window was closed or the run aborted. Binding grids
            // then would touch disposed controls or show partial results.
            if (this.IsDisposed) { return; }
            if (this.Aborted) { return; }

            //Summary lnks
            this.reports.Clear();
            // The list is cleared first, so loading the UI again does not add the reports twice.
            // Each entry pairs a check with its tab factory, alert level, the pages found, its
            // histogram, its grid controller, its texts and the limit that was applied.
            this.reports.Add(new RepDescr<PerfSuggEnum>(PerfSuggEnum.PagesBiggerThan,
                x => new TabPageAdapterWinForms(tabPageSize),
                EnumAlertLevel.Warning,
                perfSugg.PagesBiggerThanKB,
                null)
            {
                HistoBucket = perfSugg.BucketsCollKB,
                CountName = () => BLStrings.SymbolKB,
                SuggGrid = (SuggestionGridController)this.suggGridPageSize.Controller,
                Text = Strings.PerfSuggestionsPagesBiggerThan,
                CriteriaText = Strings.PerfSuggestionsCriteriaPageSizeGreaterThan,
                CriteriaLimit = perfSugg.CriteriaPageSizeLimit
            });

            // Both time-based reports label their counts in milliseconds, and each reads its own
            // limit from the analyzer.
            this.reports.Add(new RepDescr<PerfSuggEnum>(PerfSuggEnum.FetchTimeGreaterThan,
                x => new TabPageAdapterWinForms(tabFetchTime),
                EnumAlertLevel.Warning,
                perfSugg.FetchTimeGreaterThan,
                null)
            {
                HistoBucket = perfSugg.BucketsCollTime,
                CountName = () => Strings.MillSecs,
                SuggGrid = (SuggestionGridController)this.suggGridFetchTime.Controller,
                Text = Strings.PerfSuggestionsHighFetchTimePages,
                CriteriaText = Strings.PerfSuggestionsCriteriaTTFBGreaterThan,
                CriteriaLimit = perfSugg.CriteriaFetchTimeLimit
            });


            this.reports.Add(new RepDescr<PerfSuggEnum>(PerfSuggEnum.TTFBGreaterThan,
                x => new TabPageAdapterWinForms(tabTTFB),
                EnumAlertLevel.Warning,
                perfSugg.TTFBGreaterThan,
                null)
            {
                HistoBucket = perfSugg.BucketsCollTTFB,
                CountName = () => Strings.MillSecs,
                SuggGrid = (SuggestionGridController)this.suggGridTTFB.Controller,
                Text = Strings.PerfSuggestionsHighTTFBPages,
                CriteriaText = Strings.PerfSuggestionsCriteriaTTFBGreaterThan,
                CriteriaLimit = perfSugg.CriteriaTTFBLimit
            });

            // The charset check has no limit and no histogram, and it uses the paged grid variant.
            this.reports.Add(new RepDescr<PerfSuggEnum>(PerfSuggEnum.MetaCharset,
                x => new TabPageAdapterWinForms(tabMetaCharset),
                EnumAlertLevel.Warning,
                perfSugg.MetaCharset,
                null)
            {
                HistoBucket = null,
                SuggGridP = this.suggGridMetaCharset.ItsController,
                Text = Strings.PerfSuggestionsMetaCharset,
            });

            // The view state histogram is counted in bytes, while the page size report above uses
            // kilobytes.
            this.reports.Add(new RepDescr<PerfSuggEnum>(PerfSuggEnum.ViewStateSize,
                x => new TabPageAdapterWinForms(tabViewStateSize),
                EnumAlertLevel.Warning,
                perfSugg.ViewStateBiggerThan,
                null)
            {
                HistoBucket = perfSugg.BucketsCollViewStateSize,
                CountName = () => Strings.Bytes,
                SuggGrid = (SuggestionGridController)this.suggGridViewStateSize.Controller,
                Text = Strings.PerfSuggestionsViewStateSize,
                CriteriaText = Strings.PerfSuggestionsCriteriaPageSizeGreaterThan,
                CriteriaLimit = perfSugg.CriteriaViewStateSizeLimit
            });

            // From this report on, no CountName is set. From the nested tables report on, no Text
            // is set either.
            this.reports.Add(new RepDescr<PerfSuggEnum>(PerfSuggEnum.UniqueImgsNr,
                x => new TabPageAdapterWinForms(tabPageImages),
                EnumAlertLevel.Warning,
                perfSugg.MoreUniqueImgsThan,
                null)
            {
                HistoBucket = perfSugg.BucketsCollImgNr,
                SuggGrid = (SuggestionGridController)this.suggGridPageImages.Controller,
                Text = Strings.PerfSuggestionsUniqueImage,
                CriteriaText = Strings.PerfSuggestionsCriteriaImgNrLimit,
                CriteriaLimit = perfSugg.CriteriaImgNrLimit
            });

            // Nested tables, duplicate scripts and duplicate styles are raised at the Error level;
            // every other check uses Warning.
            this.reports.Add(new RepDescr<PerfSuggEnum>(PerfSuggEnum.NestedTables,
                x => new TabPageAdapterWinForms(tabNestedTables),
                EnumAlertLevel.Error,
                perfSugg.NestedTables,
                null)
            {
                HistoBucket = perfSugg.BucketsCollNestedTables,
                SuggGrid = (SuggestionGridController)this.suggGridNestedTables.Controller,
                CriteriaText = Strings.PerfSuggestionsCriteriaImgNrLimit,
                CriteriaLimit = perfSugg.CriteriaNestedTablesLimit
            });

            this.reports.Add(new RepDescr<PerfSuggEnum>(PerfSuggEnum.DomDepth,
                x => new TabPageAdapterWinForms(tabDomDepth),
                EnumAlertLevel.Warning,
                perfSugg.DomDepth,
                null)
            {
                HistoBucket = perfSugg.BucketsCollDomDepth,
                SuggGrid = (SuggestionGridController)this.suggGridDomDepth.Controller,
                CriteriaText = Strings.PerfSuggestionsCriteriaImgNrLimit,
                CriteriaLimit = perfSugg.CriteriaDomDepthLimit
            });

            this.reports.Add(new RepDescr<PerfSuggEnum>(PerfSuggEnum.DomElements,
                x => new TabPageAdapterWinForms(tabDomElements),
                EnumAlertLevel.Warning,
                perfSugg.DomElements,
                null)
            {
                HistoBucket = perfSugg.BucketsCollDomElements,
                SuggGrid = (SuggestionGridController)this.suggGridDomElements.Controller,
                CriteriaText = Strings.PerfSuggestionsCriteriaImgNrLimit,
                CriteriaLimit = perfSugg.CriteriaDomElementLimit
            });

            this.reports.Add(new RepDescr<PerfSuggEnum>(PerfSuggEnum.ScriptsMoreThan,
                x => new TabPageAdapterWinForms(tabScriptsMoreThan),
                EnumAlertLevel.Warning,
                perfSugg.ScriptsMoreThan,
                null)
            {
                HistoBucket = perfSugg.BucketsCollScriptsMoreThan,
                SuggGrid = (SuggestionGridController)this.suggGridScriptsMoreThan.Controller,
                CriteriaText = Strings.PerfSuggestionsCriteriaImgNrLimit,
                CriteriaLimit = perfSugg.CriteriaScriptsMoreThanLimit
            });


            this.reports.Add(new RepDescr<PerfSuggEnum>(PerfSuggEnum.BlockingScripts,
                x => new TabPageAdapterWinForms(tabBlockingScripts),
                EnumAlertLevel.Warning,
                perfSugg.BlockingScripts,
                null)
            {
                HistoBucket = perfSugg.BucketsCollBlockingScripts,
                SuggGrid = (SuggestionGridController)this.suggGridBlockingScripts.Controller,
                CriteriaText = Strings.PerfSuggestionsCriteriaImgNrLimit,
                CriteriaLimit = perfSugg.CriteriaBlockingScriptsLimit
            });

            this.reports.Add(new RepDescr<PerfSuggEnum>(PerfSuggEnum.DuplicateScripts,
                x => new TabPageAdapterWinForms(tabDuplicateScripts),
                EnumAlertLevel.Error,
                perfSugg.DuplicateScripts,
                null)
            {
                HistoBucket = perfSugg.BucketsCollDuplicateScripts,
                SuggGrid = (SuggestionGridController)this.suggGridDuplicateScripts.Controller,
                CriteriaText = Strings.PerfSuggestionsCriteriaImgNrLimit,
                CriteriaLimit = perfSugg.CriteriaDuplicateScriptsLimit
            });


            this.reports.Add(new RepDescr<PerfSuggEnum>(PerfSuggEnum.StylesMoreThan,
                x => new TabPageAdapterWinForms(tabStylesMoreThan),
                EnumAlertLevel.Warning,
                perfSugg.StylesMoreThan,
                null)
            {
                HistoBucket = perfSugg.BucketsCollStylesMoreThan,
                SuggGrid = (SuggestionGridController)this.suggGridStylesMoreThan.Controller,
                CriteriaText = Strings.PerfSuggestionsCriteriaImgNrLimit,
                CriteriaLimit = perfSugg.CriteriaStylesMoreThanLimit
            });

            this.reports.Add(new RepDescr<PerfSuggEnum>(PerfSuggEnum.BlockingStyles,
                x => new TabPageAdapterWinForms(tabBlockingStyles),
                EnumAlertLevel.Warning,
                perfSugg.BlockingStyles,
                null)
            {
                HistoBucket = perfSugg.BucketsCollBlockingStyles,
                SuggGrid = (SuggestionGridController)this.suggGridBlockingStyles.Controller,
                CriteriaText = Strings.PerfSuggestionsCriteriaImgNrLimit,
                CriteriaLimit = perfSugg.CriteriaBlockingStylesLimit
            });

            this.reports.Add(new RepDescr<PerfSuggEnum>(PerfSuggEnum.DuplicateStyles,
                x => new TabPageAdapterWinForms(tabDuplicateStyles),
                EnumAlertLevel.Error,
                perfSugg.DuplicateStyles,
                null)
            {
                HistoBucket = perfSugg.BucketsCollDuplicateStyles,
                SuggGrid = (SuggestionGridController)this.suggGridDuplicateStyles.Controller,
                CriteriaText = Strings.PerfSuggestionsCriteriaImgNrLimit,
                CriteriaLimit = perfSugg.CriteriaDuplicateStylesLimit
            });

            // The export name is derived from the report title and the crawl session, so exported
            // files identify their crawl.
            Controls.DataGridViewExStuff.ExportContext context = new Controls.DataGridViewExStuff.ExportContext()
            {
                ReportName = ExportableMixin.CalculateExportName(this, Strings.ExportPerfSuggestions, crawlSession)
            };

            // Percentages are based on valid pages, not on all items. The Percentage column uses
            // the format 0.##%, so 0.1234 is shown as 12.34%.
            int totCrawled = this.perfSugg.ValidPages;
            // The report list, the valid page count, the total item count, the session and a new
            // builder go into GetSummaryList. The shared helper returns interface items, which are
            // cast back to the WinForms summary item type for binding.
            List<SuggestionSummaryItem> summaryList = RepDescr<PerfSuggEnum>.GetSummaryList(this.reports, totCrawled, totItems, this.crawlSession, GetSummaryItemBuilder()).Cast<SuggestionSummaryItem>().ToList();

            // Binding with the export context gives the grid's export the crawl-specific name.
            this.gridSummary.SortableBind<SuggestionSummaryItem>(summaryList, context);

            // For example, with 90 valid pages out of 120 items, the text reads "90" out of "120".
            string tmpCountText = string.Format(CultureInfo.CurrentCulture, Strings.PerfSuggestionsAnalyzedXOutOfY, perfSugg.ValidPages, totItems);
            // Items is every loaded page, Requests is only the explored pages, and Pages comes
            // from the session's fetched URL count.
            this.OnCountsComputed(new CrawlCountsEventArgs()
            {
                Items = this.totItems,
                Requests = this.totHttpRequests,
                Pages = crawlSession.FetchedUrls,
                FilterText = tmpCountText
            });

            // The base step runs last, after the grids are bound and the counts are published.
            base.LoadUIOnDataReady();
        }
        #endregion


        #region UI Events
        private void lnkShowSummary_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link goes back to the summary tab from whichever check tab is open.
            tabControl.SelectTab(this.tabSummary);
        }

        private void gridSummary_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks are ignored while the form is not the active view (under Mono, where the docking
            // library activates no content, while the grid has no focus), for header rows (index
            // below 0), and for any column other than the description link.
            if (!this.IsActivated && !(Type.GetType("Mono.Runtime") != null && this.gridSummary.Focused)) { return; }//we work only if we are visible
            if (e.RowIndex < 0) { return; }//skip header rows
            if (e.ColumnIndex != this.colSummaryDescription.Index) { return; }//skip all columns but description
            SuggestionSummaryItem dataRow = gridSummary.Rows[e.RowIndex].DataBoundItem as SuggestionSummaryItem;
            // Rows not bound to a SuggestionSummaryItem are ignored instead of throwing.
            if (dataRow == null) { return; }
            // Each summary row carries the tab of its check, so clicking the description opens
            // that tab.
            this.tabControl.SelectTab(dataRow.TabPage);
        }

        private void tabControl_Selected(object sender, TabControlEventArgs e)
        {
            // Switching tabs publishes the page selected in the new tab, possibly null, so that
            // dependent panes follow the visible list.
            CrawledPage selectedPage = UISuggestionsHelper.GetSelectedPage(e.TabPage);
            // The tab control is passed on as the sender, not the form.
            this.OnPageNodeSelected(sender, new CrawledPageEventArgs(selectedPage, null));

            // For example, a tab tagged TTFBGreaterThan yields that report's histogram, while an
            // untagged summary tab yields null.
            HistoBucketCollection<CrawledPage> histoBuckets = GetSelectedTabHistoBucket(e.TabPage);
            ItemEventArgs<HistoBucketCollection<CrawledPage>> histoArgs = new ItemEventArgs<HistoBucketCollection<CrawledPage>>(
                histoBuckets);

            //if we 'dont fire' the event histograp will be always enabled
            this.OnHistographSourceChanged(sender, histoArgs);
        }


        /// <summary>
        /// While LoadingData is true, every attempt to change the tab is cancelled.
        /// </summary>
        private void tabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Tab changes are blocked while data loads, because the grids and reports are not yet
            // populated.
            e.Cancel = LoadingData;
        }
        #endregion


        #region Page node selection

        #region PageNodeSelected
        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;

        protected void OnPageNodeSelected(object sender, CrawledPageEventArgs e)
        {
            EventHandler<CrawledPageEventArgs> h = this.PageNodeSelected;
            // Raised synchronously on the caller's thread, unlike the session and count events.
            if (h != null) { h(sender, e); }
        }

        #endregion

        /// <summary>
        /// Selection by page object is accepted but has no effect in this form.
        /// </summary>
        public void SelectNode(CrawledPage page)
        {
        }

        public void SelectNode(Uri uri)
        {
            // Selection by URI is handled by the controller.
            controller.SelectNode(uri);
            return;
            // Only bot pages can be selected by URI. The lookup key is uri.ToString(), so the URI
            // must match the stored key string exactly.
            if (uri == null) { return; }
            if (this.perfSugg == null) { return; }
            if (this.perfSugg.BotPagesDic == null) { return; }
            CrawledPage page;
            if (this.perfSugg.BotPagesDic.TryGetValue(uri.ToString(), out page))
            {
                //we raise the event only if we found somethiung
                this.OnPageNodeSelected(this, new CrawledPageEventArgs(page, null));
            }
        }
        #endregion

        #region HistographSourceChanged
        protected void OnHistographSourceChanged(object sender, ItemEventArgs<HistoBucketCollection<CrawledPage>> e)
        {
            EventHandler<ItemEventArgs<HistoBucketCollection<CrawledPage>>> h = this.HistographSourceChanged;
            // Raised synchronously, and null collections are passed through to the handlers as
            // they are.
            if (h != null) { h(sender, e); }
        }

        public event EventHandler<ItemEventArgs<HistoBucketCollection<CrawledPage>>> HistographSourceChanged;
        #endregion

        #region GetSelectedTabHistoBucket
        /// <summary>
        /// Resolves the tab's check through its Tag, then returns the histogram of the matching
        /// report in the controller's list.
        /// </summary>
        private HistoBucketCollection<CrawledPage> GetSelectedTabHistoBucket(TabPage tabPage)
        {
            HistoBucketCollection<CrawledPage> ret = null;
            PerfSuggEnum suggEnum = GetSelectedSuggEnum(tabPage);
            // The first report whose enum matches is used. A tab without a PerfSuggEnum tag
            // resolves to Unknown, matches no report and yields null.
            RepDescr<PerfSuggEnum> report = controller.Reports.Find(x => x.SuggEnum == suggEnum);
            if (report != null)
            {
                ret = report.HistoBucket;
            }
            return ret;
        }

        private static PerfSuggEnum GetSelectedSuggEnum(TabPage tabPage)
        {
            PerfSuggEnum ret = PerfSuggEnum.Unknown;
            object tag = tabPage.Tag;
            // Only a boxed PerfSuggEnum tag counts; an int or any other tag type falls back to
            // Unknown.
            if (tag != null && tag.GetType() == typeof(PerfSuggEnum))
            {
                ret = (PerfSuggEnum)tag;
            }
            return ret;
        }
        #endregion

        #region BotPageFound
        public event EventHandler<CrawledPageListEventArgs> BotPageFound;

        /// <summary>
        /// Raised synchronously with this form as the sender. PrepareData and the controller's
        /// BotPageFound both go through here.
        /// </summary>
        protected void OnRobotsTxtsFound(CrawledPageListEventArgs e)
        {
            EventHandler<CrawledPageListEventArgs> h = this.BotPageFound;
            if (h != null) { h(this, e); }
        }
        #endregion

        /// <summary>
        /// The form runs this for every cell it formats, so the link color follows the selection
        /// each time a row is redrawn.
        /// </summary>
        private void gridSummary_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only cells in the link column are restyled; all other cells keep their default
            // formatting.
            DataGridViewLinkColumn link = this.gridSummary.Columns[e.ColumnIndex] as DataGridViewLinkColumn;
            if (link != null)
            {
                //we have to change link colors if row selected
                DataGridViewLinkCell cell = (DataGridViewLinkCell)this.gridSummary.Rows[e.RowIndex].Cells[e.ColumnIndex];
                // On a selected row the link takes the highlight text color so that it stays
                // readable against the selection background. Visited links use the same color, so
                // clicked rows look no different.
                cell.LinkColor = cell.Selected ? SystemColors.HighlightText : link.LinkColor;
                cell.VisitedLinkColor = cell.LinkColor;
            }
        }

	}
}
