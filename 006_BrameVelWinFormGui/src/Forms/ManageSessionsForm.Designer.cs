namespace BrameVel.WinFormGui.Forms
{
    partial class ManageSessionsForm
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageSessionsForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            this.grid = new BrameVel.WinFormGui.Controls.DataGridViewEx();
            this.colId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSessionName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBaseUri = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCrawlType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStartDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EndDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FetchedUrls = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCompletionReason = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDomain = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOverrideCrawlDelay = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colForcedCrawlDelay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMaximumCrawlDepth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMaximumNumberOfUrls = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMaximumDownloadSizePerUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMaximumNumberOfRedirectsToFollow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCaseSensitive = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colUseCompression = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colUseCookies = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colCrawlSubDomains = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colCrawlOutsideStartFolder = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colUserAgent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIgnoreDisallow = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colSpiderTrapPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.crawlingSessionBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.miRemoveSession = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miCrawlAgain = new System.Windows.Forms.ToolStripMenuItem();
            this.miSeparator0 = new System.Windows.Forms.ToolStripSeparator();
            this.miViewAsCrawlSession = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewAsSiteIndex = new System.Windows.Forms.ToolStripMenuItem();
            this.miViewTabular = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miViewSessionRobotsTxt = new System.Windows.Forms.ToolStripMenuItem();
            this.miCreateNewSitemap = new System.Windows.Forms.ToolStripMenuItem();
            this.miSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miHtmlSuggestions = new System.Windows.Forms.ToolStripMenuItem();
            this.miUrlSuggestions = new System.Windows.Forms.ToolStripMenuItem();
            this.miGASuggestions = new System.Windows.Forms.ToolStripMenuItem();
            this.miReadabilitySuggestions = new System.Windows.Forms.ToolStripMenuItem();
            this.miInternationalSuggestions = new System.Windows.Forms.ToolStripMenuItem();
            this.miPerformanceSuggestions = new System.Windows.Forms.ToolStripMenuItem();
            this.miDataExtraction = new System.Windows.Forms.ToolStripMenuItem();
            this.miCustomFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.miSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.miRenameSession = new System.Windows.Forms.ToolStripMenuItem();
            this.lblTotSessions = new System.Windows.Forms.Label();
            this.txtTotSessions = new System.Windows.Forms.TextBox();
            this.lblExplaination = new System.Windows.Forms.Label();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.btnNewCrawl = new System.Windows.Forms.ToolStripButton();
            this.vSep = new System.Windows.Forms.ToolStripSeparator();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.crawlingSessionBindingSource)).BeginInit();
            this.contextMenuGrid.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToOrderColumns = true;
            this.grid.AllowUserToResizeRows = false;
            resources.ApplyResources(this.grid, "grid");
            this.grid.AutoGenerateColumns = false;
            this.grid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colId,
            this.colSessionName,
            this.colBaseUri,
            this.colCrawlType,
            this.colStartDate,
            this.EndDate,
            this.FetchedUrls,
            this.colCompletionReason,
            this.colDomain,
            this.colOverrideCrawlDelay,
            this.colForcedCrawlDelay,
            this.colMaximumCrawlDepth,
            this.colMaximumNumberOfUrls,
            this.colMaximumDownloadSizePerUrl,
            this.colMaximumNumberOfRedirectsToFollow,
            this.colCaseSensitive,
            this.colUseCompression,
            this.colUseCookies,
            this.colCrawlSubDomains,
            this.colCrawlOutsideStartFolder,
            this.colUserAgent,
            this.colIgnoreDisallow,
            this.colSpiderTrapPath});
            this.grid.DataSource = this.crawlingSessionBindingSource;
            this.grid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.grid.EnableColumnsSelection = true;
            this.grid.MandatoryColumns = null;
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.RowContextMenu = null;
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid.ShowRowNumbers = true;
            this.grid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.grid_CellBeginEdit);
            this.grid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellEndEdit);
            this.grid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grid_CellFormatting);
            this.grid.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grid_CellMouseDown);
            this.grid.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_RowEnter);
            // 
            // colId
            // 
            this.colId.DataPropertyName = "Id";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colId.DefaultCellStyle = dataGridViewCellStyle1;
            this.colId.FillWeight = 50F;
            resources.ApplyResources(this.colId, "colId");
            this.colId.Name = "colId";
            this.colId.ReadOnly = true;
            // 
            // colSessionName
            // 
            this.colSessionName.DataPropertyName = "SessionName";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colSessionName.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.colSessionName, "colSessionName");
            this.colSessionName.Name = "colSessionName";
            // 
            // colBaseUri
            // 
            this.colBaseUri.DataPropertyName = "BaseUri";
            this.colBaseUri.FillWeight = 200F;
            resources.ApplyResources(this.colBaseUri, "colBaseUri");
            this.colBaseUri.Name = "colBaseUri";
            // 
            // colCrawlType
            // 
            this.colCrawlType.DataPropertyName = "CrawlType";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colCrawlType.DefaultCellStyle = dataGridViewCellStyle3;
            this.colCrawlType.FillWeight = 200F;
            resources.ApplyResources(this.colCrawlType, "colCrawlType");
            this.colCrawlType.Name = "colCrawlType";
            // 
            // colStartDate
            // 
            this.colStartDate.DataPropertyName = "StartDate";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colStartDate.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.colStartDate, "colStartDate");
            this.colStartDate.Name = "colStartDate";
            // 
            // EndDate
            // 
            this.EndDate.DataPropertyName = "EndDate";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.EndDate.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.EndDate, "EndDate");
            this.EndDate.Name = "EndDate";
            // 
            // FetchedUrls
            // 
            this.FetchedUrls.DataPropertyName = "FetchedUrls";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.FetchedUrls.DefaultCellStyle = dataGridViewCellStyle6;
            this.FetchedUrls.FillWeight = 50F;
            resources.ApplyResources(this.FetchedUrls, "FetchedUrls");
            this.FetchedUrls.Name = "FetchedUrls";
            // 
            // colCompletionReason
            // 
            this.colCompletionReason.DataPropertyName = "CompletionReason";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colCompletionReason.DefaultCellStyle = dataGridViewCellStyle7;
            this.colCompletionReason.FillWeight = 200F;
            resources.ApplyResources(this.colCompletionReason, "colCompletionReason");
            this.colCompletionReason.Name = "colCompletionReason";
            // 
            // colDomain
            // 
            this.colDomain.DataPropertyName = "Domain";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colDomain.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.colDomain, "colDomain");
            this.colDomain.Name = "colDomain";
            // 
            // colOverrideCrawlDelay
            // 
            this.colOverrideCrawlDelay.DataPropertyName = "OverrideCrawlDelay";
            resources.ApplyResources(this.colOverrideCrawlDelay, "colOverrideCrawlDelay");
            this.colOverrideCrawlDelay.Name = "colOverrideCrawlDelay";
            // 
            // colForcedCrawlDelay
            // 
            this.colForcedCrawlDelay.DataPropertyName = "ForcedCrawlDelay";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colForcedCrawlDelay.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.colForcedCrawlDelay, "colForcedCrawlDelay");
            this.colForcedCrawlDelay.Name = "colForcedCrawlDelay";
            // 
            // colMaximumCrawlDepth
            // 
            this.colMaximumCrawlDepth.DataPropertyName = "MaximumCrawlDepth";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colMaximumCrawlDepth.DefaultCellStyle = dataGridViewCellStyle10;
            this.colMaximumCrawlDepth.FillWeight = 50F;
            resources.ApplyResources(this.colMaximumCrawlDepth, "colMaximumCrawlDepth");
            this.colMaximumCrawlDepth.Name = "colMaximumCrawlDepth";
            // 
            // colMaximumNumberOfUrls
            // 
            this.colMaximumNumberOfUrls.DataPropertyName = "MaximumNumberOfUrls";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colMaximumNumberOfUrls.DefaultCellStyle = dataGridViewCellStyle11;
            this.colMaximumNumberOfUrls.FillWeight = 50F;
            resources.ApplyResources(this.colMaximumNumberOfUrls, "colMaximumNumberOfUrls");
            this.colMaximumNumberOfUrls.Name = "colMaximumNumberOfUrls";
            // 
            // colMaximumDownloadSizePerUrl
            // 
            this.colMaximumDownloadSizePerUrl.DataPropertyName = "MaximumDownloadSizePerUrl";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colMaximumDownloadSizePerUrl.DefaultCellStyle = dataGridViewCellStyle12;
            this.colMaximumDownloadSizePerUrl.FillWeight = 80F;
            resources.ApplyResources(this.colMaximumDownloadSizePerUrl, "colMaximumDownloadSizePerUrl");
            this.colMaximumDownloadSizePerUrl.Name = "colMaximumDownloadSizePerUrl";
            // 
            // colMaximumNumberOfRedirectsToFollow
            // 
            this.colMaximumNumberOfRedirectsToFollow.DataPropertyName = "MaximumNumberOfRedirectsToFollow";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colMaximumNumberOfRedirectsToFollow.DefaultCellStyle = dataGridViewCellStyle13;
            this.colMaximumNumberOfRedirectsToFollow.FillWeight = 50F;
            resources.ApplyResources(this.colMaximumNumberOfRedirectsToFollow, "colMaximumNumberOfRedirectsToFollow");
            this.colMaximumNumberOfRedirectsToFollow.Name = "colMaximumNumberOfRedirectsToFollow";
            // 
            // colCaseSensitive
            // 
            this.colCaseSensitive.DataPropertyName = "CaseSensitive";
            this.colCaseSensitive.FillWeight = 50F;
            resources.ApplyResources(this.colCaseSensitive, "colCaseSensitive");
            this.colCaseSensitive.Name = "colCaseSensitive";
            // 
            // colUseCompression
            // 
            this.colUseCompression.DataPropertyName = "UseCompression";
            resources.ApplyResources(this.colUseCompression, "colUseCompression");
            this.colUseCompression.Name = "colUseCompression";
            // 
            // colUseCookies
            // 
            this.colUseCookies.DataPropertyName = "UseCookies";
            resources.ApplyResources(this.colUseCookies, "colUseCookies");
            this.colUseCookies.Name = "colUseCookies";
            // 
            // colCrawlSubDomains
            // 
            this.colCrawlSubDomains.DataPropertyName = "CrawlSubDomains";
            resources.ApplyResources(this.colCrawlSubDomains, "colCrawlSubDomains");
            this.colCrawlSubDomains.Name = "colCrawlSubDomains";
            this.colCrawlSubDomains.ReadOnly = true;
            // 
            // colCrawlOutsideStartFolder
            // 
            this.colCrawlOutsideStartFolder.DataPropertyName = "CrawlOutsideStartFolder";
            resources.ApplyResources(this.colCrawlOutsideStartFolder, "colCrawlOutsideStartFolder");
            this.colCrawlOutsideStartFolder.Name = "colCrawlOutsideStartFolder";
            this.colCrawlOutsideStartFolder.ReadOnly = true;
            // 
            // colUserAgent
            // 
            this.colUserAgent.DataPropertyName = "UserAgent";
            resources.ApplyResources(this.colUserAgent, "colUserAgent");
            this.colUserAgent.Name = "colUserAgent";
            // 
            // colIgnoreDisallow
            // 
            this.colIgnoreDisallow.DataPropertyName = "IgnoreDisallow";
            resources.ApplyResources(this.colIgnoreDisallow, "colIgnoreDisallow");
            this.colIgnoreDisallow.Name = "colIgnoreDisallow";
            // 
            // colSpiderTrapPath
            // 
            this.colSpiderTrapPath.DataPropertyName = "SpiderTrapPath";
            resources.ApplyResources(this.colSpiderTrapPath, "colSpiderTrapPath");
            this.colSpiderTrapPath.Name = "colSpiderTrapPath";
            // 
            // crawlingSessionBindingSource
            // 
            this.crawlingSessionBindingSource.DataSource = typeof(BrameVel.Spider.DB.Entities.CrawlingSession);
            // 
            // miRemoveSession
            // 
            resources.ApplyResources(this.miRemoveSession, "miRemoveSession");
            this.miRemoveSession.Name = "miRemoveSession";
            this.miRemoveSession.Click += new System.EventHandler(this.miRemoveSession_Click);
            // 
            // contextMenuGrid
            // 
            this.contextMenuGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCrawlAgain,
            this.miSeparator0,
            this.miViewAsCrawlSession,
            this.miViewAsSiteIndex,
            this.miViewTabular,
            this.toolStripSeparator1,
            this.miViewSessionRobotsTxt,
            this.miCreateNewSitemap,
            this.miSeparator1,
            this.miHtmlSuggestions,
            this.miUrlSuggestions,
            this.miGASuggestions,
            this.miReadabilitySuggestions,
            this.miPerformanceSuggestions,
            this.miInternationalSuggestions,
            this.miDataExtraction,
            this.miCustomFilter,
            this.miSeparator2,
            this.miRenameSession,
            this.miRemoveSession});
            this.contextMenuGrid.Name = "contextMenuGrid";
            resources.ApplyResources(this.contextMenuGrid, "contextMenuGrid");
            // 
            // miCrawlAgain
            // 
            resources.ApplyResources(this.miCrawlAgain, "miCrawlAgain");
            this.miCrawlAgain.Name = "miCrawlAgain";
            this.miCrawlAgain.Click += new System.EventHandler(this.miCrawlAgain_Click);
            // 
            // miSeparator0
            // 
            this.miSeparator0.Name = "miSeparator0";
            resources.ApplyResources(this.miSeparator0, "miSeparator0");
            // 
            // miViewAsCrawlSession
            // 
            resources.ApplyResources(this.miViewAsCrawlSession, "miViewAsCrawlSession");
            this.miViewAsCrawlSession.Name = "miViewAsCrawlSession";
            this.miViewAsCrawlSession.Click += new System.EventHandler(this.miViewAsCrawlSession_Click);
            // 
            // miViewAsSiteIndex
            // 
            resources.ApplyResources(this.miViewAsSiteIndex, "miViewAsSiteIndex");
            this.miViewAsSiteIndex.Name = "miViewAsSiteIndex";
            this.miViewAsSiteIndex.Click += new System.EventHandler(this.miViewAsSiteIndex_Click);
            // 
            // miViewTabular
            // 
            resources.ApplyResources(this.miViewTabular, "miViewTabular");
            this.miViewTabular.Name = "miViewTabular";
            this.miViewTabular.Click += new System.EventHandler(this.miViewTabular_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // miViewSessionRobotsTxt
            // 
            resources.ApplyResources(this.miViewSessionRobotsTxt, "miViewSessionRobotsTxt");
            this.miViewSessionRobotsTxt.Name = "miViewSessionRobotsTxt";
            this.miViewSessionRobotsTxt.Click += new System.EventHandler(this.miViewSessionRobotsTxt_Click);
            // 
            // miCreateNewSitemap
            // 
            resources.ApplyResources(this.miCreateNewSitemap, "miCreateNewSitemap");
            this.miCreateNewSitemap.Name = "miCreateNewSitemap";
            this.miCreateNewSitemap.Click += new System.EventHandler(this.miCreateNewSitemap_Click);
            // 
            // miSeparator1
            // 
            this.miSeparator1.Name = "miSeparator1";
            resources.ApplyResources(this.miSeparator1, "miSeparator1");
            // 
            // miHtmlSuggestions
            // 
            resources.ApplyResources(this.miHtmlSuggestions, "miHtmlSuggestions");
            this.miHtmlSuggestions.Name = "miHtmlSuggestions";
            this.miHtmlSuggestions.Click += new System.EventHandler(this.miHtmlSuggestions_Click);
            // 
            // miUrlSuggestions
            // 
            resources.ApplyResources(this.miUrlSuggestions, "miUrlSuggestions");
            this.miUrlSuggestions.Name = "miUrlSuggestions";
            this.miUrlSuggestions.Click += new System.EventHandler(this.miUrlSuggestions_Click);
            // 
            // miGASuggestions
            // 
            resources.ApplyResources(this.miGASuggestions, "miGASuggestions");
            this.miGASuggestions.Name = "miGASuggestions";
            this.miGASuggestions.Click += new System.EventHandler(this.miGASuggestions_Click);
            // 
            // miReadabilitySuggestions
            // 
            this.miReadabilitySuggestions.Image = BrameVel.WinFormGui.Images.ImgResources.spectacles_16_img;
            this.miReadabilitySuggestions.Name = "miReadabilitySuggestions";
            resources.ApplyResources(this.miReadabilitySuggestions, "miReadabilitySuggestions");
            this.miReadabilitySuggestions.Click += new System.EventHandler(this.miReadabilitySuggestions_Click);
            // 
            // miInternationalSuggestions
            // 
            this.miInternationalSuggestions.Image = BrameVel.WinFormGui.Images.ImgResources.intsugg_16;
            this.miInternationalSuggestions.Name = "miInternationalSuggestions";
            resources.ApplyResources(this.miInternationalSuggestions, "miInternationalSuggestions");
            this.miInternationalSuggestions.Click += new System.EventHandler(this.miInternationalSuggestions_Click);
            // 
            // miPerformanceSuggestions
            // 
            resources.ApplyResources(this.miPerformanceSuggestions, "miPerformanceSuggestions");
            this.miPerformanceSuggestions.Name = "miPerformanceSuggestions";
            this.miPerformanceSuggestions.Click += new System.EventHandler(this.miPerformanceSuggestions_Click);
            // 
            // miDataExtraction
            // 
            resources.ApplyResources(this.miDataExtraction, "miDataExtraction");
            this.miDataExtraction.Name = "miDataExtraction";
            this.miDataExtraction.Click += new System.EventHandler(this.miDataExtraction_Click);
            // 
            // miCustomFilter
            // 
            resources.ApplyResources(this.miCustomFilter, "miCustomFilter");
            this.miCustomFilter.Name = "miCustomFilter";
            this.miCustomFilter.Click += new System.EventHandler(this.miCustomFilter_Click);
            // 
            // miSeparator2
            // 
            this.miSeparator2.Name = "miSeparator2";
            resources.ApplyResources(this.miSeparator2, "miSeparator2");
            // 
            // miRenameSession
            // 
            this.miRenameSession.Image = BrameVel.WinFormGui.Images.ImgResources.PencilTool_16x16;
            this.miRenameSession.Name = "miRenameSession";
            resources.ApplyResources(this.miRenameSession, "miRenameSession");
            this.miRenameSession.Click += new System.EventHandler(this.miRenameSession_Click);
            // 
            // lblTotSessions
            // 
            resources.ApplyResources(this.lblTotSessions, "lblTotSessions");
            this.lblTotSessions.Name = "lblTotSessions";
            // 
            // txtTotSessions
            // 
            resources.ApplyResources(this.txtTotSessions, "txtTotSessions");
            this.txtTotSessions.Name = "txtTotSessions";
            this.txtTotSessions.ReadOnly = true;
            // 
            // lblExplaination
            // 
            resources.ApplyResources(this.lblExplaination, "lblExplaination");
            this.lblExplaination.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblExplaination.Name = "lblExplaination";
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNewCrawl,
            this.vSep});
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            // 
            // btnNewCrawl
            // 
            this.btnNewCrawl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnNewCrawl, "btnNewCrawl");
            this.btnNewCrawl.Name = "btnNewCrawl";
            this.btnNewCrawl.Click += new System.EventHandler(this.btnNewCrawl_Click);
            // 
            // vSep
            // 
            this.vSep.Name = "vSep";
            resources.ApplyResources(this.vSep, "vSep");
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.MarqueeAnimationSpeed = 10;
            this.progressBar.Name = "progressBar";
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // ManageSessionsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.lblExplaination);
            this.Controls.Add(this.txtTotSessions);
            this.Controls.Add(this.lblTotSessions);
            this.Controls.Add(this.grid);
            this.DontUseLoadProgress = true;
            this.Name = "ManageSessionsForm";
            this.Controls.SetChildIndex(this.grid, 0);
            this.Controls.SetChildIndex(this.lblTotSessions, 0);
            this.Controls.SetChildIndex(this.txtTotSessions, 0);
            this.Controls.SetChildIndex(this.lblExplaination, 0);
            this.Controls.SetChildIndex(this.toolStrip, 0);
            this.Controls.SetChildIndex(this.progressBar, 0);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.crawlingSessionBindingSource)).EndInit();
            this.contextMenuGrid.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private BrameVel.WinFormGui.Controls.DataGridViewEx grid;
        private System.Windows.Forms.ToolStripMenuItem miRemoveSession;
        private System.Windows.Forms.ContextMenuStrip contextMenuGrid;
        private System.Windows.Forms.BindingSource crawlingSessionBindingSource;
        private System.Windows.Forms.Label lblTotSessions;
        private System.Windows.Forms.TextBox txtTotSessions;
        private System.Windows.Forms.ToolStripMenuItem miViewAsCrawlSession;
        private System.Windows.Forms.ToolStripMenuItem miViewAsSiteIndex;
        private System.Windows.Forms.ToolStripMenuItem miViewSessionRobotsTxt;
        private System.Windows.Forms.ToolStripSeparator miSeparator1;
        private System.Windows.Forms.ToolStripMenuItem miHtmlSuggestions;
        private System.Windows.Forms.ToolStripSeparator miSeparator2;
        private System.Windows.Forms.ToolStripMenuItem miUrlSuggestions;
        private System.Windows.Forms.ToolStripMenuItem miViewTabular;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem miCreateNewSitemap;
        private System.Windows.Forms.Label lblExplaination;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton btnNewCrawl;
        private System.Windows.Forms.ToolStripSeparator vSep;
        private System.Windows.Forms.ToolStripMenuItem miGASuggestions;
        private System.Windows.Forms.ToolStripMenuItem miCustomFilter;
        private System.Windows.Forms.ToolStripMenuItem miCrawlAgain;
        private System.Windows.Forms.ToolStripSeparator miSeparator0;
        private System.Windows.Forms.ToolStripMenuItem miRenameSession;
        private System.Windows.Forms.DataGridViewTextBoxColumn colId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSessionName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBaseUri;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCrawlType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStartDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn EndDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn FetchedUrls;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCompletionReason;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDomain;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colOverrideCrawlDelay;
        private System.Windows.Forms.DataGridViewTextBoxColumn colForcedCrawlDelay;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMaximumCrawlDepth;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMaximumNumberOfUrls;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMaximumDownloadSizePerUrl;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMaximumNumberOfRedirectsToFollow;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colCaseSensitive;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colUseCompression;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colUseCookies;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colCrawlSubDomains;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colCrawlOutsideStartFolder;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUserAgent;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colIgnoreDisallow;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpiderTrapPath;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.ToolStripMenuItem miPerformanceSuggestions;
        private System.Windows.Forms.ToolStripMenuItem miReadabilitySuggestions;
        private System.Windows.Forms.ToolStripMenuItem miDataExtraction;
        private System.Windows.Forms.ToolStripMenuItem miInternationalSuggestions;
    }
}
