/*
 * Windows Forms start page that acts as a passive view for StartPageFormController. The
 * constructor builds the controls, hands the form to the controller and sets up the sessions grid
 * columns. After that, every click, link, load, close and dispose event is forwarded to the
 * controller. In return, the controller pushes sessions, verified sites, the product name and the
 * current project text back through public setters. While the grid formats cells, the enum values
 * for completion reason and crawl type are replaced by readable text. Events raised before and
 * after a project loads disable and then re-enable the recent-projects grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.ObjectModel;
using log4net;
using BrameVel.WinFormGui.GuiInterfaces;
using System.Collections.Generic;
using BrameVel.WinFormGui.Helpers;
using System.Diagnostics.CodeAnalysis;
using BrameVel.BL.Sites;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Forms
{
	public class StartPageForm : TabFormView, IStartPageFormView, ICloseView
	{
		#region Fields
		/// <summary>
		/// Created in the constructor and used by every handler and by Dispose, so it is non-null
		/// for the whole life of the form.
		/// </summary>
		private StartPageFormController controller;
		#endregion

		#region Constructor

		public StartPageForm()
		{
			InitializeComponent();

			// InitializeComponent has already run, so every control field exists by the time the
			// controller receives this view; the same instance is also stored in the base
			// Controller property.
			controller = new StartPageFormController(this);
			this.Controller = controller;

			Icon = Images.ImgResources.home;

			#region Sessions Grid Column's Tags
			// The designer sets MandatoryColumns to null, so the ID, session name and base URI
			// columns are supplied here after InitializeComponent.
			gridSessions.MandatoryColumns = new List<object>
				{
					colID,
					colSessionName,
					colBaseUri
				};
			// With false, binding a collection in LoadSessions keeps only the ten designer
			// columns; with true, DataGridView would also add a column for every public property
			// of the bound items.
			gridSessions.AutoGenerateColumns = false;
			// Each sessions column gets a distinct string key in its Tag, made from the
			// StartPage_Sessions_ prefix and the column's field name.
			colID.Tag = "StartPage_Sessions_colID";
			colSessionName.Tag = "StartPage_Sessions_colSessionName";
			colBaseUri.Tag = "StartPage_Sessions_colBaseUri";
			colCrawlType.Tag = "StartPage_Sessions_colCrawlType";
			colFetchedUrls.Tag = "StartPage_Sessions_colFetchedUrls";
			colStartDate.Tag = "StartPage_Sessions_colStartDate";
			colEndDate.Tag = "StartPage_Sessions_colEndDate";
			colCrawlDuration.Tag = "StartPage_Sessions_colCrawlDuration";
			colCompletionReason.Tag = "StartPage_Sessions_colCompletionReason";
			colDomain.Tag = "StartPage_Sessions_colDomain";
			#endregion

			// Overrides the null HelpPrefix that the designer assigns.
			gridAdministeredSites.HelpPrefix = "StartPage";
			Tag = "StartPage";
			// Clicking the form background raises help with the form's own Tag; the null check
			// skips the call if Tag is later set to a non-string or null.
			Click += delegate(object sender, EventArgs e)
				{
					string helpKey = Tag as string;
					if (helpKey != null)
						ObjectModel.TheApp.Instance.RaiseVSSHelpEvent(helpKey);
				};
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Initializes sessions grid details.
		/// </summary>
		/// <param name="controller"> Controller instance</param>
		public void InitSessionsGrid(StartPageFormController controller)
		{
			// Wraps the sessions grid so it can show a message and a link when empty, and routes
			// the link's AddTheFirstItem event to the controller. RefreshLocalizedContent reads
			// this field without a null check, so this method must run before it.
			emptySessionsGridC2A = new EmptyControlC2A<DataGridView>(new RowDataGridViewWrapper(gridSessions), controller)
									{
										LabelMessage = Strings.EmptySessionGridLabelMessage,
										LinkMessage = Strings.EmptyGridLinkMessage
									};
			emptySessionsGridC2A.AddTheFirstItem +=new EventHandler<EventArgs>(controller.EmptySessionsGridC2A_AddTheFirstItem);
		}

		#endregion

		#region IStartPageFormView members
		public CrawlingSession GetCurrentSession()
		{
			// Always returns null; the start page never reports a current session.
			return null;
		}
		#endregion

		#region StartPage record button events

		/// <summary>
		/// Occurs when a form is closed.
		/// </summary>
		/// <param name="e">Data is form closed event.</param>
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			// Runs after the base close handling, so the controller sees a form that has already
			// closed. Mono's grid stays bound to the application's sessions when it is disposed and
			// fails on their next removal, which then reaches no later handler: it is unbound here.
			controller.OnFormClosed();
			if (Type.GetType("Mono.Runtime") != null) gridSessions.DataSource = null;
		}
		#endregion

		#region ICloseView members
		
		public void CloseForm()
		{
		}

		public void DisposeForm()
		{
		}

		public bool IsFormDisposed
		{
			// Mirrors Control.IsDisposed.
			get { return IsDisposed; }
		}
		/// <summary>
		/// Data sources disposed checking.
		/// </summary>
		/// <returns>Boolean representation of controls disposed satus.</returns>
		public bool IsSomethingDisposed()
		{
			return false;
		}
		#endregion

		public void LoadSessions(ISessionCollection<CrawlingSession> sessionsList)
		{
			// Replaces the designer's BindingSource binding with the controller's collection.
			gridSessions.DataSource = sessionsList;
		}

	    protected override void OnLoad(EventArgs e)
	    {
			base.OnLoad(e);

	        // Overrides the designer's None setting before the grid is filled, so its columns
	        // share the full width on first display.
	        recentProjectsGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

	        controller.OnLoad();
	        // Runs after controller.OnLoad.
	        recentProjectsGridView.LoadProjectsGroup();
	    }

        /// <summary>
        /// Sets the data source of the administered sites grid.
        /// </summary>
        public void SetAdministeredSitesData(IAdministeredSiteCollection<AdministeredSite> data)
        {
            gridAdministeredSites.SetDataSource(data);
        }

	    public void SetCurrentProjectText(string text)
		{
			txtCurrentProject.Text = text;
		}

		public void SetProductNameText(string text)
		{
			lblProductName.Text = text;
		}

		public override void RefreshLocalizedContent()
		{
			base.RefreshLocalizedContent();
			// Reuses the edition-changed handler with null event args to refresh edition-dependent
			// texts after a language change.
			controller.Instance_EditionChanged(this, null);
			// These strings are read again so the empty-grid prompt follows the new culture.
			emptySessionsGridC2A.LabelMessage = Strings.EmptySessionGridLabelMessage;
			emptySessionsGridC2A.LinkMessage = Strings.EmptyGridLinkMessage;
		}

        private void lnkVssHP_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passes the form's window handle to the controller.
            controller.VssHP_LinkClicked(Handle);
        }

        private void lnkGettingStarted_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            controller.GettingStarted_LinkClicked(Handle);
        }

        private void lnkViewHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            controller.ViewHelp_LinkClicked();
        }
	    private void linkStartNewProject_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	    {
	        controller.StartNewProject_LinkClicked();
	    }
 		private void btnAdministeredSites_Click(object sender, EventArgs e)
		{
			controller.AdministeredSites_Click();
		}
 		private void btnOpenSessionMng_Click(object sender, EventArgs e)
		{
			controller.OpenSessionMng_Click();
		}
	    public void Instance_BeforeProjectLoaded()
	    {
	        // Stays disabled until Instance_ProjectLoaded, so the recent-projects grid takes no
	        // input while a load is under way.
	        recentProjectsGridView.Enabled = false;	        
	    }

	    public void Instance_ProjectLoaded()
	    {
	        recentProjectsGridView.Enabled = true;
            // Takes the text from the application state rather than from the controller.
            txtCurrentProject.Text = ObjectModel.TheApp.Instance.AppState.LastProject;
	    }
		private void gridSessions_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			//-- Completion Reason:
			if (e.ColumnIndex == colCompletionReason.Index && e.Value != null)
			{
				// The cell holds the boxed enum from the bound CompletionReason property; it is
				// swapped for its text, and FormattingApplied set to true keeps the grid from
				// formatting the value again. Null cells are skipped.
				var reason = (CompletionReason)e.Value;
				e.Value = SessionHeadDescriptorController.GetTextualCompletionReason(reason);
				e.FormattingApplied = true;
			}
			//-- Crawl Type:
			else if (e.ColumnIndex == colCrawlType.Index && e.Value != null)
			{
				// Same conversion for the CrawlType column, using the crawl window controller's
				// text mapping.
				var crawlType = (EnumCrawlType)e.Value;
				e.Value = Tools.CrawlSessionWindowController.GetTextualCrawlType(crawlType);
				e.FormattingApplied = true;
			}
		}

		private void gridSessions_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// No row or column index is passed; a double-click on a column header, which has
			// RowIndex -1, also reaches the controller.
			controller.GridSessions_CellDoubleClick();
		}
		#region Context help implementation

		public override bool ShouldIBeActivated(object parameter)
		{
			return true;
		}

		public override bool CanSurvivePrjChange
		{
			get
			{
				// The start page stays open when the project changes.
				return true;
			}
		}

		private void lblExplainProjects_Click(object sender, EventArgs e)
		{
			controller.RaiseVSSHelpEvent_Projects();
		}

		private void lblCurrentProject_Click(object sender, EventArgs e)
		{
			controller.RaiseVSSHelpEvent_CurrentProject();
		}

		private void txtCurrentProject_Click(object sender, EventArgs e)
		{
			// The label and the text box raise the same help topic.
			controller.RaiseVSSHelpEvent_CurrentProject();
		}

		private void lblRecentProjects_Click(object sender, EventArgs e)
		{
			controller.RaiseVSSHelpEvent_RecentProjects();
		}

		private void lblExplainSessions_Click(object sender, EventArgs e)
		{
			controller.RaiseVSSHelpEvent_Sessions();
		}

		private void lblExplainAdmSites_Click(object sender, EventArgs e)
		{
			controller.RaiseVSSHelpEvent_VerifiedSites();
		}
		#endregion
		/// <summary>
		/// Disposes the data resources of the form.
		/// </summary>
		/// <param name="disposing">Condition which determines whether managed
		/// resources will be released.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				// Called after components are disposed but before the empty-grid prompt is torn
				// down, while the controller's handler is still subscribed.
				controller.OnDispose();

				if (emptySessionsGridC2A != null)
				{
					// A new delegate over the same target and method compares equal, so this
					// removes the handler that was added in InitSessionsGrid.
					emptySessionsGridC2A.AddTheFirstItem -= new EventHandler<EventArgs>(controller.EmptySessionsGridC2A_AddTheFirstItem);
					emptySessionsGridC2A.Dispose();
					emptySessionsGridC2A = null;
				}
			}
			// The base disposal runs last, after the form's own resources are released.
			base.Dispose(disposing);
		}

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartPageForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblCurrentProject = new System.Windows.Forms.Label();
            this.txtCurrentProject = new System.Windows.Forms.TextBox();
            this.lblRecentProjects = new System.Windows.Forms.Label();
            this.lnkVssHP = new System.Windows.Forms.LinkLabel();
            this.lnkGettingStarted = new System.Windows.Forms.LinkLabel();
            this.btnAdministeredSites = new System.Windows.Forms.Button();
            this.linkStartNewProject = new System.Windows.Forms.LinkLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblExplainAdmSites = new System.Windows.Forms.Label();
            this.gridAdministeredSites = new BrameVel.WinFormGui.Controls.AdministeredSitesGridView();
            this.colBaseUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValid = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colNotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLastVerifiedWith = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colExpire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblProductName = new System.Windows.Forms.Label();
            this.grpProjects = new System.Windows.Forms.GroupBox();
            this.lblExplainProjects = new System.Windows.Forms.Label();
            this.recentProjectsGridView = new BrameVel.WinFormGui.Controls.RecentProjectsGridView();
            this.grpSessions = new System.Windows.Forms.GroupBox();
            this.lblExplainSessions = new System.Windows.Forms.Label();
            this.gridSessions = new BrameVel.WinFormGui.Controls.DataGridViewEx();
            this.colID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSessionName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBaseUri = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCrawlType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFetchedUrls = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStartDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEndDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCrawlDuration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCompletionReason = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDomain = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.crawlingSessionBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.btnOpenSessionMng = new System.Windows.Forms.Button();
            this.lnkViewHelp = new System.Windows.Forms.LinkLabel();
            this.flowLayoutPanelLinks = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBox1.SuspendLayout();
            this.grpProjects.SuspendLayout();
            this.grpSessions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSessions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.crawlingSessionBindingSource)).BeginInit();
            this.flowLayoutPanelLinks.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCurrentProject
            // 
            resources.ApplyResources(this.lblCurrentProject, "lblCurrentProject");
            this.lblCurrentProject.Name = "lblCurrentProject";
            this.lblCurrentProject.Click += new System.EventHandler(this.lblCurrentProject_Click);
            // 
            // txtCurrentProject
            // 
            resources.ApplyResources(this.txtCurrentProject, "txtCurrentProject");
            this.txtCurrentProject.Name = "txtCurrentProject";
            this.txtCurrentProject.ReadOnly = true;
            this.txtCurrentProject.Click += new System.EventHandler(this.txtCurrentProject_Click);
            // 
            // lblRecentProjects
            // 
            resources.ApplyResources(this.lblRecentProjects, "lblRecentProjects");
            this.lblRecentProjects.Name = "lblRecentProjects";
            this.lblRecentProjects.Click += new System.EventHandler(this.lblRecentProjects_Click);
            // 
            // lnkVssHP
            // 
            resources.ApplyResources(this.lnkVssHP, "lnkVssHP");
            this.lnkVssHP.Name = "lnkVssHP";
            this.lnkVssHP.TabStop = true;
            this.lnkVssHP.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkVssHP_LinkClicked);
            // 
            // lnkGettingStarted
            // 
            resources.ApplyResources(this.lnkGettingStarted, "lnkGettingStarted");
            this.lnkGettingStarted.Name = "lnkGettingStarted";
            this.lnkGettingStarted.TabStop = true;
            this.lnkGettingStarted.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkGettingStarted_LinkClicked);
            // 
            // btnAdministeredSites
            // 
            resources.ApplyResources(this.btnAdministeredSites, "btnAdministeredSites");
            this.btnAdministeredSites.Image = global::BrameVel.WinFormGui.Properties.Resources.verified_sites_16;
            this.btnAdministeredSites.Name = "btnAdministeredSites";
            this.btnAdministeredSites.UseVisualStyleBackColor = true;
            this.btnAdministeredSites.Click += new System.EventHandler(this.btnAdministeredSites_Click);
            // 
            // linkStartNewProject
            // 
            resources.ApplyResources(this.linkStartNewProject, "linkStartNewProject");
            this.linkStartNewProject.Name = "linkStartNewProject";
            this.linkStartNewProject.TabStop = true;
            this.linkStartNewProject.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkStartNewProject_LinkClicked);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.lblExplainAdmSites);
            this.groupBox1.Controls.Add(this.gridAdministeredSites);
            this.groupBox1.Controls.Add(this.btnAdministeredSites);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lblExplainAdmSites
            // 
            resources.ApplyResources(this.lblExplainAdmSites, "lblExplainAdmSites");
            this.lblExplainAdmSites.Name = "lblExplainAdmSites";
            this.lblExplainAdmSites.Click += new System.EventHandler(this.lblExplainAdmSites_Click);
            // 
            // gridAdministeredSites
            // 
            resources.ApplyResources(this.gridAdministeredSites, "gridAdministeredSites");
            this.gridAdministeredSites.HelpPrefix = null;
            this.gridAdministeredSites.Name = "gridAdministeredSites";
            // 
            // colBaseUrl
            // 
            this.colBaseUrl.DataPropertyName = "BaseUrl";
            this.colBaseUrl.Name = "colBaseUrl";
            this.colBaseUrl.ReadOnly = true;
            // 
            // colValid
            // 
            this.colValid.DataPropertyName = "NotExpired";
            this.colValid.Name = "colValid";
            this.colValid.ReadOnly = true;
            this.colValid.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colNotes
            // 
            this.colNotes.DataPropertyName = "Notes";
            this.colNotes.Name = "colNotes";
            // 
            // colLastVerifiedWith
            // 
            this.colLastVerifiedWith.DataPropertyName = "LastVerifiedWith";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colLastVerifiedWith.DefaultCellStyle = dataGridViewCellStyle5;
            this.colLastVerifiedWith.Name = "colLastVerifiedWith";
            this.colLastVerifiedWith.ReadOnly = true;
            // 
            // colExpire
            // 
            this.colExpire.DataPropertyName = "Expire";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Format = "dd MMM yyyy";
            this.colExpire.DefaultCellStyle = dataGridViewCellStyle6;
            this.colExpire.Name = "colExpire";
            // 
            // lblProductName
            // 
            resources.ApplyResources(this.lblProductName, "lblProductName");
            this.lblProductName.Name = "lblProductName";
            // 
            // grpProjects
            // 
            resources.ApplyResources(this.grpProjects, "grpProjects");
            this.grpProjects.Controls.Add(this.lblExplainProjects);
            this.grpProjects.Controls.Add(this.lblRecentProjects);
            this.grpProjects.Controls.Add(this.recentProjectsGridView);
            this.grpProjects.Controls.Add(this.linkStartNewProject);
            this.grpProjects.Controls.Add(this.lblCurrentProject);
            this.grpProjects.Controls.Add(this.txtCurrentProject);
            this.grpProjects.Name = "grpProjects";
            this.grpProjects.TabStop = false;
            // 
            // lblExplainProjects
            // 
            resources.ApplyResources(this.lblExplainProjects, "lblExplainProjects");
            this.lblExplainProjects.Name = "lblExplainProjects";
            this.lblExplainProjects.Click += new System.EventHandler(this.lblExplainProjects_Click);
            // 
            // recentProjectsGridView
            // 
            resources.ApplyResources(this.recentProjectsGridView, "recentProjectsGridView");
            this.recentProjectsGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.None;
            this.recentProjectsGridView.Name = "recentProjectsGridView";
            // 
            // grpSessions
            // 
            resources.ApplyResources(this.grpSessions, "grpSessions");
            this.grpSessions.Controls.Add(this.lblExplainSessions);
            this.grpSessions.Controls.Add(this.gridSessions);
            this.grpSessions.Controls.Add(this.btnOpenSessionMng);
            this.grpSessions.Name = "grpSessions";
            this.grpSessions.TabStop = false;
            // 
            // lblExplainSessions
            // 
            resources.ApplyResources(this.lblExplainSessions, "lblExplainSessions");
            this.lblExplainSessions.Name = "lblExplainSessions";
            this.lblExplainSessions.Click += new System.EventHandler(this.lblExplainSessions_Click);
            // 
            // gridSessions
            // 
            this.gridSessions.AllowUserToAddRows = false;
            this.gridSessions.AllowUserToDeleteRows = false;
            this.gridSessions.AllowUserToOrderColumns = true;
            this.gridSessions.AllowUserToResizeRows = false;
            resources.ApplyResources(this.gridSessions, "gridSessions");
            this.gridSessions.AutoGenerateColumns = false;
            this.gridSessions.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridSessions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridSessions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colID,
            this.colSessionName,
            this.colBaseUri,
            this.colCrawlType,
            this.colFetchedUrls,
            this.colStartDate,
            this.colEndDate,
            this.colCrawlDuration,
            this.colCompletionReason,
            this.colDomain});
            this.gridSessions.DataSource = this.crawlingSessionBindingSource;
            this.gridSessions.EnableColumnsSelection = true;
            this.gridSessions.MandatoryColumns = null;
            this.gridSessions.MultiSelect = false;
            this.gridSessions.Name = "gridSessions";
            this.gridSessions.ReadOnly = true;
            this.gridSessions.RowContextMenu = null;
            this.gridSessions.ShowRowNumbers = true;
            this.gridSessions.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridSessions_CellDoubleClick);
            this.gridSessions.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridSessions_CellFormatting);
            // 
            // colID
            // 
            this.colID.DataPropertyName = "Id";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colID.DefaultCellStyle = dataGridViewCellStyle7;
            this.colID.FillWeight = 10F;
            resources.ApplyResources(this.colID, "colID");
            this.colID.Name = "colID";
            this.colID.ReadOnly = true;
            // 
            // colSessionName
            // 
            this.colSessionName.DataPropertyName = "SessionName";
            this.colSessionName.FillWeight = 30F;
            resources.ApplyResources(this.colSessionName, "colSessionName");
            this.colSessionName.Name = "colSessionName";
            this.colSessionName.ReadOnly = true;
            // 
            // colBaseUri
            // 
            this.colBaseUri.DataPropertyName = "BaseUri";
            this.colBaseUri.FillWeight = 70F;
            resources.ApplyResources(this.colBaseUri, "colBaseUri");
            this.colBaseUri.Name = "colBaseUri";
            this.colBaseUri.ReadOnly = true;
            // 
            // colCrawlType
            // 
            this.colCrawlType.DataPropertyName = "CrawlType";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colCrawlType.DefaultCellStyle = dataGridViewCellStyle12;
            this.colCrawlType.FillWeight = 200F;
            resources.ApplyResources(this.colCrawlType, "colCrawlType");
            this.colCrawlType.Name = "colCrawlType";
            this.colCrawlType.ReadOnly = true;
            // 
            // colFetchedUrls
            // 
            this.colFetchedUrls.DataPropertyName = "FetchedUrls";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.colFetchedUrls.DefaultCellStyle = dataGridViewCellStyle13;
            this.colFetchedUrls.FillWeight = 10F;
            resources.ApplyResources(this.colFetchedUrls, "colFetchedUrls");
            this.colFetchedUrls.Name = "colFetchedUrls";
            this.colFetchedUrls.ReadOnly = true;
            // 
            // colStartDate
            // 
            this.colStartDate.DataPropertyName = "StartDate";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colStartDate.DefaultCellStyle = dataGridViewCellStyle14;
            this.colStartDate.FillWeight = 30F;
            resources.ApplyResources(this.colStartDate, "colStartDate");
            this.colStartDate.Name = "colStartDate";
            this.colStartDate.ReadOnly = true;
            // 
            // colEndDate
            // 
            this.colEndDate.DataPropertyName = "EndDate";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colEndDate.DefaultCellStyle = dataGridViewCellStyle15;
            this.colEndDate.FillWeight = 10F;
            resources.ApplyResources(this.colEndDate, "colEndDate");
            this.colEndDate.Name = "colEndDate";
            this.colEndDate.ReadOnly = true;
            // 
            // colCrawlDuration
            // 
            this.colCrawlDuration.DataPropertyName = "CrawlDuration";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle16.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.colCrawlDuration.DefaultCellStyle = dataGridViewCellStyle16;
            resources.ApplyResources(this.colCrawlDuration, "colCrawlDuration");
            this.colCrawlDuration.Name = "colCrawlDuration";
            this.colCrawlDuration.ReadOnly = true;
            // 
            // colCompletionReason
            // 
            this.colCompletionReason.DataPropertyName = "CompletionReason";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colCompletionReason.DefaultCellStyle = dataGridViewCellStyle17;
            this.colCompletionReason.FillWeight = 70F;
            resources.ApplyResources(this.colCompletionReason, "colCompletionReason");
            this.colCompletionReason.Name = "colCompletionReason";
            this.colCompletionReason.ReadOnly = true;
            // 
            // colDomain
            // 
            this.colDomain.DataPropertyName = "Domain";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colDomain.DefaultCellStyle = dataGridViewCellStyle18;
            resources.ApplyResources(this.colDomain, "colDomain");
            this.colDomain.Name = "colDomain";
            this.colDomain.ReadOnly = true;
            // 
            // crawlingSessionBindingSource
            // 
            this.crawlingSessionBindingSource.DataSource = typeof(BrameVel.Spider.DB.Entities.CrawlingSession);
            // 
            // btnOpenSessionMng
            // 
            resources.ApplyResources(this.btnOpenSessionMng, "btnOpenSessionMng");
            this.btnOpenSessionMng.Image = global::BrameVel.WinFormGui.Properties.Resources.paste;
            this.btnOpenSessionMng.Name = "btnOpenSessionMng";
            this.btnOpenSessionMng.UseVisualStyleBackColor = true;
            this.btnOpenSessionMng.Click += new System.EventHandler(this.btnOpenSessionMng_Click);
            // 
            // lnkViewHelp
            // 
            resources.ApplyResources(this.lnkViewHelp, "lnkViewHelp");
            this.lnkViewHelp.Name = "lnkViewHelp";
            this.lnkViewHelp.TabStop = true;
            this.lnkViewHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkViewHelp_LinkClicked);
            // 
            // flowLayoutPanelLinks
            // 
            this.flowLayoutPanelLinks.Controls.Add(this.lnkVssHP);
            this.flowLayoutPanelLinks.Controls.Add(this.lnkGettingStarted);
            this.flowLayoutPanelLinks.Controls.Add(this.lnkViewHelp);
            resources.ApplyResources(this.flowLayoutPanelLinks, "flowLayoutPanelLinks");
            this.flowLayoutPanelLinks.Name = "flowLayoutPanelLinks";
            // 
            // StartPageForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanelLinks);
            this.Controls.Add(this.grpSessions);
            this.Controls.Add(this.grpProjects);
            this.Controls.Add(this.lblProductName);
            this.Controls.Add(this.groupBox1);
            this.Name = "StartPageForm";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.lblProductName, 0);
            this.Controls.SetChildIndex(this.grpProjects, 0);
            this.Controls.SetChildIndex(this.grpSessions, 0);
            this.Controls.SetChildIndex(this.flowLayoutPanelLinks, 0);
            this.groupBox1.ResumeLayout(false);
            this.grpProjects.ResumeLayout(false);
            this.grpProjects.PerformLayout();
            this.grpSessions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSessions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.crawlingSessionBindingSource)).EndInit();
            this.flowLayoutPanelLinks.ResumeLayout(false);
            this.flowLayoutPanelLinks.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        private Label lblCurrentProject;
        private AdministeredSitesGridView gridAdministeredSites;
        private TextBox txtCurrentProject;
        private RecentProjectsGridView recentProjectsGridView;
        private Label lblRecentProjects;
        private LinkLabel lnkVssHP;
        private LinkLabel lnkGettingStarted;
        private Button btnAdministeredSites;
        private LinkLabel linkStartNewProject;
        private GroupBox groupBox1;
        private Label lblExplainAdmSites;
        private Label lblProductName;
        /// <summary>
        /// Stays null until InitSessionsGrid runs; Dispose sets it back to null after disposing it.
        /// </summary>
        private BrameVel.WinFormGui.Helpers.EmptyControlC2A<System.Windows.Forms.DataGridView> emptySessionsGridC2A;
        private GroupBox grpProjects;
        private Label lblExplainProjects;
        private GroupBox grpSessions;
        private Label lblExplainSessions;
        private DataGridViewEx gridSessions; 
        private System.Windows.Forms.BindingSource crawlingSessionBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBaseUrl;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colValid;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNotes;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLastVerifiedWith;
        private System.Windows.Forms.DataGridViewTextBoxColumn colExpire;
		private Button btnOpenSessionMng;
		private DataGridViewTextBoxColumn colID;
		private DataGridViewTextBoxColumn colSessionName;
		private DataGridViewTextBoxColumn colBaseUri;
		private DataGridViewTextBoxColumn colCrawlType;
		private DataGridViewTextBoxColumn colFetchedUrls;
		private DataGridViewTextBoxColumn colStartDate;
		private DataGridViewTextBoxColumn colEndDate;
		private DataGridViewTextBoxColumn colCrawlDuration;
		private DataGridViewTextBoxColumn colCompletionReason;
		private DataGridViewTextBoxColumn colDomain;
    	private LinkLabel lnkViewHelp;
        private FlowLayoutPanel flowLayoutPanelLinks;
        /// <summary>
        /// Owns the sessions BindingSource and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
	}
}
