namespace BrameVel.WinFormGui.Forms
{
    partial class ViewTabularForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewTabularForm));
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGrid = new BrameVel.WinFormGui.Controls.DataGridViewEx();
            this.colIcon = new System.Windows.Forms.DataGridViewImageColumn();
            this.colCrawlingDepth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCrawlingProgressive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUriLeftPart = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAuthority = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPathDecoded = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPageType = new System.Windows.Forms.DataGridViewImageColumn();
            this.colUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatusCodeInt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatusCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCrawlStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colContentType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCharacterSet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCanonicalUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCanonicalPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCanonicalPathDecoded = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLocation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLocationDecoded = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMetaDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFirstH1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colH1Nr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMetaRobots = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMetaUARobots = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colXRobotsTag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colXRobotsUATag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIndex = new System.Windows.Forms.DataGridViewImageColumn();
            this.colFollow = new System.Windows.Forms.DataGridViewImageColumn();
            this.colMetaKeywords = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMetaRefresh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReferrerPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReferrerPathDecoded = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTTFB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFetchTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFetchDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colContentLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTruncated = new System.Windows.Forms.DataGridViewImageColumn();
            this.colBytes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFileSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnFind = new System.Windows.Forms.Button();
            this.sessionHeadDescriptor = new BrameVel.WinFormGui.Controls.SessionHeadDescriptor();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miGoToReferrer = new System.Windows.Forms.ToolStripMenuItem();
            this.miCopyFullUrl = new System.Windows.Forms.ToolStripMenuItem();
            this.miBrowseUrl = new System.Windows.Forms.ToolStripMenuItem();
            this.miIndexingAPI = new System.Windows.Forms.ToolStripMenuItem();
            this.miVerifyIndexUrlsOnGoogle = new System.Windows.Forms.ToolStripMenuItem();
            this.miIndexUrlsOnGoogle = new System.Windows.Forms.ToolStripMenuItem();
            this.miUnindexUrlsOnGoogle = new System.Windows.Forms.ToolStripMenuItem();
            this.miUrlInspection = new System.Windows.Forms.ToolStripMenuItem();
            this.miShowInspectedUrls = new System.Windows.Forms.ToolStripMenuItem();
            this.miInspectUrlFromHere = new System.Windows.Forms.ToolStripMenuItem();
            this.miInspectUrls = new System.Windows.Forms.ToolStripMenuItem();
            this.miGoToLocationUrl = new System.Windows.Forms.ToolStripMenuItem();
            this.miBrowseLocationUrl = new System.Windows.Forms.ToolStripMenuItem();
            this.miTakeScreenshot = new System.Windows.Forms.ToolStripMenuItem();
            this.miScreenshotHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.miFindPagesLinkingToURL = new System.Windows.Forms.ToolStripMenuItem();
            this.miFindAllLinksToURL = new System.Windows.Forms.ToolStripMenuItem();
            this.miFindReferrerLink = new System.Windows.Forms.ToolStripMenuItem();
            this.legend = new BrameVel.WinFormGui.Controls.Legend();
            this.viewSwitcher = new BrameVel.WinFormGui.Controls.ViewSwitcher();
            this.tsTools = new System.Windows.Forms.ToolStrip();
            this.tsLblFilter = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtFilter = new System.Windows.Forms.ToolStripTextBox();
            this.tsSepFilter = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnShowHideColumns = new System.Windows.Forms.ToolStripButton();
            this.tsBtnFindValueInGrid = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnAddSA = new System.Windows.Forms.ToolStripButton();
            this.tsBtnAddGSCUrlInspection = new System.Windows.Forms.ToolStripButton();
            this.tsBtnAddGIndexingAPI = new System.Windows.Forms.ToolStripButton();
            this.tsBtnAddBwt = new System.Windows.Forms.ToolStripButton();
            this.tsBtnAddMoz = new System.Windows.Forms.ToolStripButton();
            this.tsSepAdd = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnExportToExcel = new System.Windows.Forms.ToolStripButton();
            this.tsBtnExportToCvs = new System.Windows.Forms.ToolStripButton();
            this.tsBtnExportToSitemap = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.tsTools.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGrid
            // 
            this.dataGrid.AllowUserToAddRows = false;
            this.dataGrid.AllowUserToDeleteRows = false;
            this.dataGrid.AllowUserToOrderColumns = true;
            this.dataGrid.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGrid, "dataGrid");
            this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIcon,
            this.colCrawlingDepth,
            this.colCrawlingProgressive,
            this.colUriLeftPart,
            this.colAuthority,
            this.colPath,
            this.colPathDecoded,
            this.colPageType,
            this.colUrl,
            this.colStatusCodeInt,
            this.colStatusCode,
            this.colCrawlStatus,
            this.colTitle,
            this.colContentType,
            this.colCharacterSet,
            this.colCanonicalUrl,
            this.colCanonicalPath,
            this.colCanonicalPathDecoded,
            this.colLocation,
            this.colLocationDecoded,
            this.colMetaDescription,
            this.colFirstH1,
            this.colH1Nr,
            this.colMetaRobots,
            this.colMetaUARobots,
            this.colXRobotsTag,
            this.colXRobotsUATag,
            this.colIndex,
            this.colFollow,
            this.colMetaKeywords,
            this.colMetaRefresh,
            this.colReferrerPath,
            this.colReferrerPathDecoded,
            this.colTTFB,
            this.colFetchTime,
            this.colFetchDate,
            this.colContentLength,
            this.colTruncated,
            this.colBytes,
            this.colFileSize});
            this.dataGrid.EnableColumnsSelection = true;
            this.dataGrid.MandatoryColumns = null;
            this.dataGrid.MultiSelect = false;
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.ReadOnly = true;
            this.dataGrid.RowContextMenu = null;
            this.dataGrid.ShowRowNumbers = true;
            this.dataGrid.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_CellEnter);
            this.dataGrid.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGrid_CellMouseDown);
            // 
            // btnFind
            // 
            this.btnFind.Image = BrameVel.WinFormGui.Properties.Resources.FindHS;
            resources.ApplyResources(this.btnFind, "btnFind");
            this.btnFind.Name = "btnFind";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // sessionHeadDescriptor
            // 
            resources.ApplyResources(this.sessionHeadDescriptor, "sessionHeadDescriptor");
            this.sessionHeadDescriptor.Name = "sessionHeadDescriptor";
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miGoToReferrer,
            this.miCopyFullUrl,
            this.miBrowseUrl,
            this.miIndexingAPI,
            this.miVerifyIndexUrlsOnGoogle,
            this.miIndexUrlsOnGoogle,
            this.miUnindexUrlsOnGoogle,
            this.miUrlInspection,
            this.miShowInspectedUrls,
            this.miInspectUrlFromHere,
            this.miInspectUrls,
            this.miGoToLocationUrl,
            this.miBrowseLocationUrl,
            this.miTakeScreenshot,
            this.miScreenshotHistory,
            this.miFindPagesLinkingToURL,
            this.miFindAllLinksToURL,
            this.miFindReferrerLink});
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            // 
            // miGoToReferrer
            // 
            this.miGoToReferrer.Name = "miGoToReferrer";
            resources.ApplyResources(this.miGoToReferrer, "miGoToReferrer");
            this.miGoToReferrer.Click += new System.EventHandler(this.miGoToReferrer_Click);
            // 
            // miCopyFullUrl
            // 
            this.miCopyFullUrl.Name = "miCopyFullUrl";
            resources.ApplyResources(this.miCopyFullUrl, "miCopyFullUrl");
            this.miCopyFullUrl.Click += new System.EventHandler(this.miCopyFullUrl_Click);
            // 
            // miBrowseUrl
            // 
            this.miBrowseUrl.Name = "miBrowseUrl";
            resources.ApplyResources(this.miBrowseUrl, "miBrowseUrl");
            this.miBrowseUrl.Click += new System.EventHandler(this.miBrowseUrl_Click);
            // 
            // miIndexingAPI
            // 
            this.miIndexingAPI.Image = BrameVel.WinFormGui.Properties.Resources.GoogleAPI_16;
            this.miIndexingAPI.Name = "miIndexingAPI";
            resources.ApplyResources(this.miIndexingAPI, "miIndexingAPI");
            // 
            // miVerifyIndexUrlsOnGoogle
            // 
            this.miVerifyIndexUrlsOnGoogle.Image = BrameVel.WinFormGui.Properties.Resources.GoogleAPI_16;
            this.miVerifyIndexUrlsOnGoogle.Name = "miVerifyIndexUrlsOnGoogle";
            resources.ApplyResources(this.miVerifyIndexUrlsOnGoogle, "miVerifyIndexUrlsOnGoogle");
            this.miVerifyIndexUrlsOnGoogle.Click += new System.EventHandler(this.miVerifyIndexUrlsOnGoogle_Click);
            // 
            // miIndexUrlsOnGoogle
            // 
            this.miIndexUrlsOnGoogle.Image = BrameVel.WinFormGui.Properties.Resources.GoogleAPI_16;
            this.miIndexUrlsOnGoogle.Name = "miIndexUrlsOnGoogle";
            resources.ApplyResources(this.miIndexUrlsOnGoogle, "miIndexUrlsOnGoogle");
            this.miIndexUrlsOnGoogle.Click += new System.EventHandler(this.miIndexUrlsOnGoogle_Click);
            // 
            // miUnindexUrlsOnGoogle
            // 
            this.miUnindexUrlsOnGoogle.Image = BrameVel.WinFormGui.Properties.Resources.GoogleAPI_16;
            this.miUnindexUrlsOnGoogle.Name = "miUnindexUrlsOnGoogle";
            resources.ApplyResources(this.miUnindexUrlsOnGoogle, "miUnindexUrlsOnGoogle");
            this.miUnindexUrlsOnGoogle.Click += new System.EventHandler(this.miUnindexUrlsOnGoogle_Click);
            // 
            // miUrlInspection
            // 
            this.miUrlInspection.Image = BrameVel.WinFormGui.Properties.Resources.GoogleAPI_16;
            this.miUrlInspection.Name = "miUrlInspection";
            resources.ApplyResources(this.miUrlInspection, "miUrlInspection");
            // 
            // miShowInspectedUrls
            // 
            this.miShowInspectedUrls.Image = BrameVel.WinFormGui.Properties.Resources.GoogleAPI_16;
            this.miShowInspectedUrls.Name = "miShowInspectedUrls";
            resources.ApplyResources(this.miShowInspectedUrls, "miShowInspectedUrls");
            this.miShowInspectedUrls.Click += new System.EventHandler(this.miShowInspectedUrls_Click);
            // 
            // miInspectUrlFromHere
            // 
            this.miInspectUrlFromHere.Image = BrameVel.WinFormGui.Properties.Resources.GoogleAPI_16;
            this.miInspectUrlFromHere.Name = "miInspectUrlFromHere";
            resources.ApplyResources(this.miInspectUrlFromHere, "miInspectUrlFromHere");
            this.miInspectUrlFromHere.Click += new System.EventHandler(this.miInspectUrlFromHere_Click);
            // 
            // miInspectUrls
            // 
            this.miInspectUrls.Image = BrameVel.WinFormGui.Properties.Resources.GoogleAPI_16;
            this.miInspectUrls.Name = "miInspectUrls";
            resources.ApplyResources(this.miInspectUrls, "miInspectUrls");
            this.miInspectUrls.Click += new System.EventHandler(this.miInspectUrls_Click);
            // 
            // miGoToLocationUrl
            // 
            this.miGoToLocationUrl.Name = "miGoToLocationUrl";
            resources.ApplyResources(this.miGoToLocationUrl, "miGoToLocationUrl");
            this.miGoToLocationUrl.Click += new System.EventHandler(this.miGoToLocationUrl_Click);
            // 
            // miBrowseLocationUrl
            // 
            this.miBrowseLocationUrl.Name = "miBrowseLocationUrl";
            resources.ApplyResources(this.miBrowseLocationUrl, "miBrowseLocationUrl");
            this.miBrowseLocationUrl.Click += new System.EventHandler(this.miBrowseLocationUrl_Click);
            // 
            // miTakeScreenshot
            // 
            resources.ApplyResources(this.miTakeScreenshot, "miTakeScreenshot");
            this.miTakeScreenshot.Name = "miTakeScreenshot";
            this.miTakeScreenshot.Click += new System.EventHandler(this.miTakeScreenshot_Click);
            // 
            // miScreenshotHistory
            // 
            this.miScreenshotHistory.Name = "miScreenshotHistory";
            resources.ApplyResources(this.miScreenshotHistory, "miScreenshotHistory");
            this.miScreenshotHistory.Click += new System.EventHandler(this.miScreenshotHistory_Click);
            // 
            // miFindPagesLinkingToURL
            // 
            this.miFindPagesLinkingToURL.Name = "miFindPagesLinkingToURL";
            resources.ApplyResources(this.miFindPagesLinkingToURL, "miFindPagesLinkingToURL");
            this.miFindPagesLinkingToURL.Click += new System.EventHandler(this.miFindPagesLinkingToURL_Click);
            // 
            // miFindAllLinksToURL
            // 
            this.miFindAllLinksToURL.Name = "miFindAllLinksToURL";
            resources.ApplyResources(this.miFindAllLinksToURL, "miFindAllLinksToURL");
            this.miFindAllLinksToURL.Click += new System.EventHandler(this.miFindAllLinksToURL_Click);
            // 
            // miFindReferrerLink
            // 
            this.miFindReferrerLink.Name = "miFindReferrerLink";
            resources.ApplyResources(this.miFindReferrerLink, "miFindReferrerLink");
            this.miFindReferrerLink.Click += new System.EventHandler(this.miFindReferrer_Click);
            // 
            // legend
            // 
            resources.ApplyResources(this.legend, "legend");
            this.legend.Name = "legend";
            // 
            // viewSwitcher
            // 
            resources.ApplyResources(this.viewSwitcher, "viewSwitcher");
            this.viewSwitcher.Name = "viewSwitcher";
            this.viewSwitcher.View = BrameVel.WinFormGui.Controls.ViewSwitcherController.Views.Tabular;
            // 
            // tsTools
            // 
            resources.ApplyResources(this.tsTools, "tsTools");
            this.tsTools.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLblFilter,
            this.tsTxtFilter,
            this.tsSepFilter,
            this.tsBtnShowHideColumns,
            this.tsBtnFindValueInGrid,
            this.toolStripSeparator1,
            this.tsBtnAddSA,
            this.tsBtnAddGSCUrlInspection,
            this.tsBtnAddGIndexingAPI,
            this.tsBtnAddBwt,
            this.tsBtnAddMoz,
            this.tsSepAdd,
            this.tsbtnExportToExcel,
            this.tsBtnExportToCvs,
            this.tsBtnExportToSitemap});
            this.tsTools.Name = "tsTools";
            // 
            // tsLblFilter
            // 
            this.tsLblFilter.Name = "tsLblFilter";
            resources.ApplyResources(this.tsLblFilter, "tsLblFilter");
            // 
            // tsTxtFilter
            // 
            resources.ApplyResources(this.tsTxtFilter, "tsTxtFilter");
            this.tsTxtFilter.Name = "tsTxtFilter";
            this.tsTxtFilter.ReadOnly = true;
            // 
            // tsSepFilter
            // 
            this.tsSepFilter.Name = "tsSepFilter";
            resources.ApplyResources(this.tsSepFilter, "tsSepFilter");
            // 
            // tsBtnShowHideColumns
            // 
            this.tsBtnShowHideColumns.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnShowHideColumns.Image = BrameVel.WinFormGui.Properties.Resources.add_remove_columns;
            resources.ApplyResources(this.tsBtnShowHideColumns, "tsBtnShowHideColumns");
            this.tsBtnShowHideColumns.Name = "tsBtnShowHideColumns";
            this.tsBtnShowHideColumns.Click += new System.EventHandler(this.tsBtnShowHideColumns_Click);
            // 
            // tsBtnFindValueInGrid
            // 
            this.tsBtnFindValueInGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnFindValueInGrid.Image = BrameVel.WinFormGui.Properties.Resources.find_in_grid;
            resources.ApplyResources(this.tsBtnFindValueInGrid, "tsBtnFindValueInGrid");
            this.tsBtnFindValueInGrid.Name = "tsBtnFindValueInGrid";
            this.tsBtnFindValueInGrid.Click += new System.EventHandler(this.tsBtnFindValueInGrid_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsBtnAddSA
            // 
            this.tsBtnAddSA.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnAddSA.Image = BrameVel.WinFormGui.Properties.Resources.gwt_search_analytics_16;
            resources.ApplyResources(this.tsBtnAddSA, "tsBtnAddSA");
            this.tsBtnAddSA.Name = "tsBtnAddSA";
            this.tsBtnAddSA.Click += new System.EventHandler(this.tsBtnAddSA_Click);
            // 
            // tsBtnAddGSCUrlInspection
            // 
            this.tsBtnAddGSCUrlInspection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnAddGSCUrlInspection.Image = BrameVel.WinFormGui.Properties.Resources.GoogleAPI_16;
            resources.ApplyResources(this.tsBtnAddGSCUrlInspection, "tsBtnAddGSCUrlInspection");
            this.tsBtnAddGSCUrlInspection.Name = "tsBtnAddGSCUrlInspection";
            this.tsBtnAddGSCUrlInspection.Click += new System.EventHandler(this.tsBtnAddGSCUrlInspection_Click);
            // 
            // tsBtnAddGIndexingAPI
            // 
            this.tsBtnAddGIndexingAPI.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnAddGIndexingAPI.Image = BrameVel.WinFormGui.Properties.Resources.GoogleAPI_16;
            resources.ApplyResources(this.tsBtnAddGIndexingAPI, "tsBtnAddGIndexingAPI");
            this.tsBtnAddGIndexingAPI.Name = "tsBtnAddGIndexingAPI";
            this.tsBtnAddGIndexingAPI.Click += new System.EventHandler(this.tsBtnAddGIndexingAPI_Click);
            // 
            // tsBtnAddBwt
            // 
            this.tsBtnAddBwt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnAddBwt.Image = BrameVel.WinFormGui.Properties.Resources.bwt16;
            resources.ApplyResources(this.tsBtnAddBwt, "tsBtnAddBwt");
            this.tsBtnAddBwt.Name = "tsBtnAddBwt";
            this.tsBtnAddBwt.Click += new System.EventHandler(this.tsBtnAddBwt_Click);
            // 
            // tsBtnAddMoz
            // 
            this.tsBtnAddMoz.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnAddMoz.Image = BrameVel.WinFormGui.Properties.Resources.mozscape16;
            resources.ApplyResources(this.tsBtnAddMoz, "tsBtnAddMoz");
            this.tsBtnAddMoz.Name = "tsBtnAddMoz";
            this.tsBtnAddMoz.Click += new System.EventHandler(this.tsBtnAddMoz_Click);
            // 
            // tsSepAdd
            // 
            this.tsSepAdd.Name = "tsSepAdd";
            resources.ApplyResources(this.tsSepAdd, "tsSepAdd");
            // 
            // tsbtnExportToExcel
            // 
            this.tsbtnExportToExcel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnExportToExcel.Image = BrameVel.WinFormGui.Properties.Resources.Export2Excel;
            resources.ApplyResources(this.tsbtnExportToExcel, "tsbtnExportToExcel");
            this.tsbtnExportToExcel.Name = "tsbtnExportToExcel";
            this.tsbtnExportToExcel.Click += new System.EventHandler(this.btnExportToExcel_Click);
            // 
            // tsBtnExportToCvs
            // 
            this.tsBtnExportToCvs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnExportToCvs.Image = BrameVel.WinFormGui.Properties.Resources.Export2CSV;
            resources.ApplyResources(this.tsBtnExportToCvs, "tsBtnExportToCvs");
            this.tsBtnExportToCvs.Name = "tsBtnExportToCvs";
            this.tsBtnExportToCvs.Click += new System.EventHandler(this.btnExportToCvs_Click);
            // 
            // tsBtnExportToSitemap
            // 
            this.tsBtnExportToSitemap.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnExportToSitemap.Image = BrameVel.WinFormGui.Properties.Resources.SitemapBase;
            resources.ApplyResources(this.tsBtnExportToSitemap, "tsBtnExportToSitemap");
            this.tsBtnExportToSitemap.Name = "tsBtnExportToSitemap";
            this.tsBtnExportToSitemap.Click += new System.EventHandler(this.btnExportToSitemap_Click);
            // 
            // colIcon
            // 
            this.colIcon.DataPropertyName = "StatusCode";
            resources.ApplyResources(this.colIcon, "colIcon");
            this.colIcon.Name = "colIcon";
            this.colIcon.ReadOnly = true;
            this.colIcon.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colCrawlingDepth
            // 
            this.colCrawlingDepth.DataPropertyName = "CrawlingDepth";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colCrawlingDepth.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.colCrawlingDepth, "colCrawlingDepth");
            this.colCrawlingDepth.Name = "colCrawlingDepth";
            this.colCrawlingDepth.ReadOnly = true;
            // 
            // colCrawlingProgressive
            // 
            this.colCrawlingProgressive.DataPropertyName = "CrawlingProgressive";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colCrawlingProgressive.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.colCrawlingProgressive, "colCrawlingProgressive");
            this.colCrawlingProgressive.Name = "colCrawlingProgressive";
            this.colCrawlingProgressive.ReadOnly = true;
            // 
            // colUriLeftPart
            // 
            this.colUriLeftPart.DataPropertyName = "UriLeftPart";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colUriLeftPart.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.colUriLeftPart, "colUriLeftPart");
            this.colUriLeftPart.Name = "colUriLeftPart";
            this.colUriLeftPart.ReadOnly = true;
            // 
            // colAuthority
            // 
            this.colAuthority.DataPropertyName = "Authority";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colAuthority.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.colAuthority, "colAuthority");
            this.colAuthority.Name = "colAuthority";
            this.colAuthority.ReadOnly = true;
            // 
            // colPath
            // 
            this.colPath.DataPropertyName = "Path";
            resources.ApplyResources(this.colPath, "colPath");
            this.colPath.Name = "colPath";
            this.colPath.ReadOnly = true;
            // 
            // colPathDecoded
            // 
            this.colPathDecoded.DataPropertyName = "PathDecodedBeautified";
            resources.ApplyResources(this.colPathDecoded, "colPathDecoded");
            this.colPathDecoded.Name = "colPathDecoded";
            this.colPathDecoded.ReadOnly = true;
            // 
            // colPageType
            // 
            this.colPageType.DataPropertyName = "PageType";
            resources.ApplyResources(this.colPageType, "colPageType");
            this.colPageType.Name = "colPageType";
            this.colPageType.ReadOnly = true;
            this.colPageType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colUrl
            // 
            this.colUrl.DataPropertyName = "Url";
            resources.ApplyResources(this.colUrl, "colUrl");
            this.colUrl.Name = "colUrl";
            this.colUrl.ReadOnly = true;
            // 
            // colStatusCodeInt
            // 
            this.colStatusCodeInt.DataPropertyName = "StatusCodeInt";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colStatusCodeInt.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.colStatusCodeInt, "colStatusCodeInt");
            this.colStatusCodeInt.Name = "colStatusCodeInt";
            this.colStatusCodeInt.ReadOnly = true;
            // 
            // colStatusCode
            // 
            this.colStatusCode.DataPropertyName = "StatusCodeText";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colStatusCode.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.colStatusCode, "colStatusCode");
            this.colStatusCode.Name = "colStatusCode";
            this.colStatusCode.ReadOnly = true;
            // 
            // colCrawlStatus
            // 
            this.colCrawlStatus.DataPropertyName = "CrawlStatus";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colCrawlStatus.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.colCrawlStatus, "colCrawlStatus");
            this.colCrawlStatus.Name = "colCrawlStatus";
            this.colCrawlStatus.ReadOnly = true;
            // 
            // colTitle
            // 
            this.colTitle.DataPropertyName = "Title";
            resources.ApplyResources(this.colTitle, "colTitle");
            this.colTitle.Name = "colTitle";
            this.colTitle.ReadOnly = true;
            // 
            // colContentType
            // 
            this.colContentType.DataPropertyName = "ContentType";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colContentType.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.colContentType, "colContentType");
            this.colContentType.Name = "colContentType";
            this.colContentType.ReadOnly = true;
            // 
            // colCharacterSet
            // 
            this.colCharacterSet.DataPropertyName = "CharacterSet";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colCharacterSet.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.colCharacterSet, "colCharacterSet");
            this.colCharacterSet.Name = "colCharacterSet";
            this.colCharacterSet.ReadOnly = true;
            // 
            // colCanonicalUrl
            // 
            this.colCanonicalUrl.DataPropertyName = "CanonicalUrl";
            resources.ApplyResources(this.colCanonicalUrl, "colCanonicalUrl");
            this.colCanonicalUrl.Name = "colCanonicalUrl";
            this.colCanonicalUrl.ReadOnly = true;
            // 
            // colCanonicalPath
            // 
            this.colCanonicalPath.DataPropertyName = "CanonicalPath";
            resources.ApplyResources(this.colCanonicalPath, "colCanonicalPath");
            this.colCanonicalPath.Name = "colCanonicalPath";
            this.colCanonicalPath.ReadOnly = true;
            // 
            // colCanonicalPathDecoded
            // 
            this.colCanonicalPathDecoded.DataPropertyName = "CanonicalPathDecoded";
            resources.ApplyResources(this.colCanonicalPathDecoded, "colCanonicalPathDecoded");
            this.colCanonicalPathDecoded.Name = "colCanonicalPathDecoded";
            this.colCanonicalPathDecoded.ReadOnly = true;
            // 
            // colLocation
            // 
            this.colLocation.DataPropertyName = "Location";
            resources.ApplyResources(this.colLocation, "colLocation");
            this.colLocation.Name = "colLocation";
            this.colLocation.ReadOnly = true;
            // 
            // colLocationDecoded
            // 
            this.colLocationDecoded.DataPropertyName = "LocationDecoded";
            resources.ApplyResources(this.colLocationDecoded, "colLocationDecoded");
            this.colLocationDecoded.Name = "colLocationDecoded";
            this.colLocationDecoded.ReadOnly = true;
            // 
            // colMetaDescription
            // 
            this.colMetaDescription.DataPropertyName = "MetaDescription";
            resources.ApplyResources(this.colMetaDescription, "colMetaDescription");
            this.colMetaDescription.Name = "colMetaDescription";
            this.colMetaDescription.ReadOnly = true;
            // 
            // colFirstH1
            // 
            this.colFirstH1.DataPropertyName = "FirstH1";
            resources.ApplyResources(this.colFirstH1, "colFirstH1");
            this.colFirstH1.Name = "colFirstH1";
            this.colFirstH1.ReadOnly = true;
            // 
            // colH1Nr
            // 
            this.colH1Nr.DataPropertyName = "H1Nr";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colH1Nr.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(this.colH1Nr, "colH1Nr");
            this.colH1Nr.Name = "colH1Nr";
            this.colH1Nr.ReadOnly = true;
            // 
            // colMetaRobots
            // 
            this.colMetaRobots.DataPropertyName = "MetaRobots";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colMetaRobots.DefaultCellStyle = dataGridViewCellStyle11;
            resources.ApplyResources(this.colMetaRobots, "colMetaRobots");
            this.colMetaRobots.Name = "colMetaRobots";
            this.colMetaRobots.ReadOnly = true;
            // 
            // colMetaUARobots
            // 
            this.colMetaUARobots.DataPropertyName = "MetaUARobots";
            resources.ApplyResources(this.colMetaUARobots, "colMetaUARobots");
            this.colMetaUARobots.Name = "colMetaUARobots";
            this.colMetaUARobots.ReadOnly = true;
            // 
            // colXRobotsTag
            // 
            this.colXRobotsTag.DataPropertyName = "XRobotsTag";
            resources.ApplyResources(this.colXRobotsTag, "colXRobotsTag");
            this.colXRobotsTag.Name = "colXRobotsTag";
            this.colXRobotsTag.ReadOnly = true;
            // 
            // colXRobotsUATag
            // 
            this.colXRobotsUATag.DataPropertyName = "XRobotsUATag";
            resources.ApplyResources(this.colXRobotsUATag, "colXRobotsUATag");
            this.colXRobotsUATag.Name = "colXRobotsUATag";
            this.colXRobotsUATag.ReadOnly = true;
            // 
            // colIndex
            // 
            this.colIndex.DataPropertyName = "Index";
            resources.ApplyResources(this.colIndex, "colIndex");
            this.colIndex.Name = "colIndex";
            this.colIndex.ReadOnly = true;
            this.colIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colFollow
            // 
            this.colFollow.DataPropertyName = "Follow";
            resources.ApplyResources(this.colFollow, "colFollow");
            this.colFollow.Name = "colFollow";
            this.colFollow.ReadOnly = true;
            this.colFollow.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colMetaKeywords
            // 
            this.colMetaKeywords.DataPropertyName = "MetaKeywords";
            resources.ApplyResources(this.colMetaKeywords, "colMetaKeywords");
            this.colMetaKeywords.Name = "colMetaKeywords";
            this.colMetaKeywords.ReadOnly = true;
            // 
            // colMetaRefresh
            // 
            this.colMetaRefresh.DataPropertyName = "MetaRefresh";
            resources.ApplyResources(this.colMetaRefresh, "colMetaRefresh");
            this.colMetaRefresh.Name = "colMetaRefresh";
            this.colMetaRefresh.ReadOnly = true;
            // 
            // colReferrerPath
            // 
            this.colReferrerPath.DataPropertyName = "ReferrerPath";
            resources.ApplyResources(this.colReferrerPath, "colReferrerPath");
            this.colReferrerPath.Name = "colReferrerPath";
            this.colReferrerPath.ReadOnly = true;
            // 
            // colReferrerPathDecoded
            // 
            this.colReferrerPathDecoded.DataPropertyName = "ReferrerPathDecoded";
            resources.ApplyResources(this.colReferrerPathDecoded, "colReferrerPathDecoded");
            this.colReferrerPathDecoded.Name = "colReferrerPathDecoded";
            this.colReferrerPathDecoded.ReadOnly = true;
            // 
            // colTTFB
            // 
            this.colTTFB.DataPropertyName = "TTFBms";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colTTFB.DefaultCellStyle = dataGridViewCellStyle12;
            resources.ApplyResources(this.colTTFB, "colTTFB");
            this.colTTFB.Name = "colTTFB";
            this.colTTFB.ReadOnly = true;
            // 
            // colFetchTime
            // 
            this.colFetchTime.DataPropertyName = "FetchTimeMS";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colFetchTime.DefaultCellStyle = dataGridViewCellStyle13;
            resources.ApplyResources(this.colFetchTime, "colFetchTime");
            this.colFetchTime.Name = "colFetchTime";
            this.colFetchTime.ReadOnly = true;
            // 
            // colFetchDate
            // 
            this.colFetchDate.DataPropertyName = "FetchDate";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colFetchDate.DefaultCellStyle = dataGridViewCellStyle14;
            resources.ApplyResources(this.colFetchDate, "colFetchDate");
            this.colFetchDate.Name = "colFetchDate";
            this.colFetchDate.ReadOnly = true;
            // 
            // colContentLength
            // 
            this.colContentLength.DataPropertyName = "ContentLength";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle15.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.colContentLength.DefaultCellStyle = dataGridViewCellStyle15;
            resources.ApplyResources(this.colContentLength, "colContentLength");
            this.colContentLength.Name = "colContentLength";
            this.colContentLength.ReadOnly = true;
            // 
            // colTruncated
            // 
            this.colTruncated.DataPropertyName = "Truncated";
            resources.ApplyResources(this.colTruncated, "colTruncated");
            this.colTruncated.Name = "colTruncated";
            this.colTruncated.ReadOnly = true;
            this.colTruncated.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colTruncated.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colBytes
            // 
            this.colBytes.DataPropertyName = "Bytes";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle16.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.colBytes.DefaultCellStyle = dataGridViewCellStyle16;
            resources.ApplyResources(this.colBytes, "colBytes");
            this.colBytes.Name = "colBytes";
            this.colBytes.ReadOnly = true;
            // 
            // colFileSize
            // 
            this.colFileSize.DataPropertyName = "Bytes";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle17.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.colFileSize.DefaultCellStyle = dataGridViewCellStyle17;
            resources.ApplyResources(this.colFileSize, "colFileSize");
            this.colFileSize.Name = "colFileSize";
            this.colFileSize.ReadOnly = true;
            // 
            // ViewTabularForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGrid);
            this.Controls.Add(this.tsTools);
            this.Controls.Add(this.viewSwitcher);
            this.Controls.Add(this.legend);
            this.Controls.Add(this.sessionHeadDescriptor);
            this.Controls.Add(this.btnFind);
            this.Name = "ViewTabularForm";
            this.Controls.SetChildIndex(this.btnFind, 0);
            this.Controls.SetChildIndex(this.sessionHeadDescriptor, 0);
            this.Controls.SetChildIndex(this.legend, 0);
            this.Controls.SetChildIndex(this.viewSwitcher, 0);
            this.Controls.SetChildIndex(this.tsTools, 0);
            this.Controls.SetChildIndex(this.dataGrid, 0);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.tsTools.ResumeLayout(false);
            this.tsTools.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private BrameVel.WinFormGui.Controls.DataGridViewEx dataGrid;
        private System.Windows.Forms.Button btnFind;
        private BrameVel.WinFormGui.Controls.SessionHeadDescriptor sessionHeadDescriptor;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem miGoToReferrer;
        private System.Windows.Forms.ToolStripMenuItem miCopyFullUrl;
        private System.Windows.Forms.ToolStripMenuItem miBrowseUrl;
        private System.Windows.Forms.ToolStripMenuItem miTakeScreenshot;
        private System.Windows.Forms.ToolStripMenuItem miScreenshotHistory;
        private BrameVel.WinFormGui.Controls.Legend legend;
        private System.Windows.Forms.ToolStripMenuItem miFindReferrerLink;
        private BrameVel.WinFormGui.Controls.ViewSwitcher viewSwitcher;
        private System.Windows.Forms.ToolStripMenuItem miFindPagesLinkingToURL;
        private System.Windows.Forms.ToolStripMenuItem miFindAllLinksToURL;
        private System.Windows.Forms.ToolStrip tsTools;
        private System.Windows.Forms.ToolStripLabel tsLblFilter;
        private System.Windows.Forms.ToolStripTextBox tsTxtFilter;
        private System.Windows.Forms.ToolStripSeparator tsSepFilter;
        private System.Windows.Forms.ToolStripButton tsbtnExportToExcel;
        private System.Windows.Forms.ToolStripButton tsBtnExportToCvs;
        private System.Windows.Forms.ToolStripButton tsBtnExportToSitemap;
        private System.Windows.Forms.ToolStripButton tsBtnAddSA;
        private System.Windows.Forms.ToolStripButton tsBtnAddMoz;
        private System.Windows.Forms.ToolStripSeparator tsSepAdd;
        private System.Windows.Forms.ToolStripButton tsBtnAddBwt;
        private System.Windows.Forms.ToolStripButton tsBtnShowHideColumns;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsBtnFindValueInGrid;
        private System.Windows.Forms.ToolStripMenuItem miGoToLocationUrl;
        private System.Windows.Forms.ToolStripMenuItem miBrowseLocationUrl;
        private System.Windows.Forms.DataGridViewImageColumn colIcon;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCrawlingDepth;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCrawlingProgressive;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUriLeftPart;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAuthority;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPath;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPathDecoded;
        private System.Windows.Forms.DataGridViewImageColumn colPageType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUrl;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatusCodeInt;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatusCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCrawlStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn colContentType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCharacterSet;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCanonicalUrl;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCanonicalPath;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCanonicalPathDecoded;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLocation;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLocationDecoded;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMetaDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFirstH1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colH1Nr;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMetaRobots;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMetaUARobots;
        private System.Windows.Forms.DataGridViewTextBoxColumn colXRobotsTag;
        private System.Windows.Forms.DataGridViewTextBoxColumn colXRobotsUATag;
        private System.Windows.Forms.DataGridViewImageColumn colIndex;
        private System.Windows.Forms.DataGridViewImageColumn colFollow;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMetaKeywords;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMetaRefresh;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReferrerPath;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReferrerPathDecoded;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTTFB;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFetchTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFetchDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colContentLength;
        private System.Windows.Forms.DataGridViewImageColumn colTruncated;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBytes;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFileSize;
        private System.Windows.Forms.ToolStripButton tsBtnAddGSCUrlInspection;
        private System.Windows.Forms.ToolStripButton tsBtnAddGIndexingAPI;
        private System.Windows.Forms.ToolStripMenuItem miIndexUrlsOnGoogle;
        private System.Windows.Forms.ToolStripMenuItem miUnindexUrlsOnGoogle;
        private System.Windows.Forms.ToolStripMenuItem miInspectUrlFromHere;
        private System.Windows.Forms.ToolStripMenuItem miInspectUrls;
        private System.Windows.Forms.ToolStripMenuItem miVerifyIndexUrlsOnGoogle;
        private System.Windows.Forms.ToolStripMenuItem miShowInspectedUrls;
        private System.Windows.Forms.ToolStripMenuItem miUrlInspection;
        private System.Windows.Forms.ToolStripMenuItem miIndexingAPI;
    }
}
