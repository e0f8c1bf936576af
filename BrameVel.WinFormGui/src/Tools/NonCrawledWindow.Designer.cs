namespace BrameVel.WinFormGui.Tools
{
    partial class NonCrawledWindow
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NonCrawledWindow));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miGoToReferrerUrl = new System.Windows.Forms.ToolStripMenuItem();
            this.miShowBlockingRobotsTxt = new System.Windows.Forms.ToolStripMenuItem();
            this.miFindReferrerLink = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsLabelItemsFound = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtItemsFound = new System.Windows.Forms.ToolStripTextBox();
            this.dataGrid = new BrameVel.WinFormGui.Controls.DataGridViewEx();
            this.colIcon = new System.Windows.Forms.DataGridViewImageColumn();
            this.colCrawlingProgressive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCrawlStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUriLeftPart = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPathDecoded = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBlockingDirective = new System.Windows.Forms.DataGridViewLinkColumn();
            this.colReferrerUrlDecoded = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReferrer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReferrerDecoded = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCrawlingDepth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miGoToReferrerUrl,
            this.miShowBlockingRobotsTxt,
            this.miFindReferrerLink});
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            // 
            // miGoToReferrerUrl
            // 
            this.miGoToReferrerUrl.Name = "miGoToReferrerUrl";
            resources.ApplyResources(this.miGoToReferrerUrl, "miGoToReferrerUrl");
            this.miGoToReferrerUrl.Click += new System.EventHandler(this.miGoToReferrerUrl_Click);
            // 
            // miShowBlockingRobotsTxt
            // 
            this.miShowBlockingRobotsTxt.Name = "miShowBlockingRobotsTxt";
            resources.ApplyResources(this.miShowBlockingRobotsTxt, "miShowBlockingRobotsTxt");
            this.miShowBlockingRobotsTxt.Click += new System.EventHandler(this.miShowBlockingRobotsTxt_Click);
            // 
            // miFindReferrerLink
            // 
            this.miFindReferrerLink.Name = "miFindReferrerLink";
            resources.ApplyResources(this.miFindReferrerLink, "miFindReferrerLink");
            this.miFindReferrerLink.Click += new System.EventHandler(this.miFindReferrerLink_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLabelItemsFound,
            this.tsTxtItemsFound});
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            // 
            // tsLabelItemsFound
            // 
            this.tsLabelItemsFound.Name = "tsLabelItemsFound";
            resources.ApplyResources(this.tsLabelItemsFound, "tsLabelItemsFound");
            this.tsLabelItemsFound.Click += new System.EventHandler(this.tsLabelItemsFound_Click);
            // 
            // tsTxtItemsFound
            // 
            resources.ApplyResources(this.tsTxtItemsFound, "tsTxtItemsFound");
            this.tsTxtItemsFound.Name = "tsTxtItemsFound";
            this.tsTxtItemsFound.ReadOnly = true;
            this.tsTxtItemsFound.Click += new System.EventHandler(this.tsTxtItemsFound_Click);
            // 
            // dataGrid
            // 
            this.dataGrid.AllowDrop = true;
            this.dataGrid.AllowUserToAddRows = false;
            this.dataGrid.AllowUserToDeleteRows = false;
            this.dataGrid.AllowUserToOrderColumns = true;
            this.dataGrid.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGrid, "dataGrid");
            this.dataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIcon,
            this.colCrawlingProgressive,
            this.colCrawlStatus,
            this.colUrl,
            this.colUriLeftPart,
            this.colPath,
            this.colPathDecoded,
            this.colBlockingDirective,
            this.colReferrerUrlDecoded,
            this.colReferrer,
            this.colReferrerDecoded,
            this.colCrawlingDepth});
            this.dataGrid.EnableColumnsSelection = true;
            this.dataGrid.MandatoryColumns = null;
            this.dataGrid.MultiSelect = false;
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.ReadOnly = true;
            this.dataGrid.RowContextMenu = null;
            this.dataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGrid.ShowRowNumbers = true;
            this.dataGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_CellContentClick);
            this.dataGrid.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_CellEnter);
            this.dataGrid.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGrid_CellMouseDown);
            // 
            // colIcon
            // 
            this.colIcon.DataPropertyName = "StatusCode";
            resources.ApplyResources(this.colIcon, "colIcon");
            this.colIcon.Name = "colIcon";
            this.colIcon.ReadOnly = true;
            this.colIcon.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colIcon.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colCrawlingProgressive
            // 
            this.colCrawlingProgressive.DataPropertyName = "CrawlingProgressive";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colCrawlingProgressive.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.colCrawlingProgressive, "colCrawlingProgressive");
            this.colCrawlingProgressive.Name = "colCrawlingProgressive";
            this.colCrawlingProgressive.ReadOnly = true;
            // 
            // colCrawlStatus
            // 
            this.colCrawlStatus.DataPropertyName = "CrawlStatus";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colCrawlStatus.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.colCrawlStatus, "colCrawlStatus");
            this.colCrawlStatus.Name = "colCrawlStatus";
            this.colCrawlStatus.ReadOnly = true;
            // 
            // colUrl
            // 
            this.colUrl.DataPropertyName = "Url";
            resources.ApplyResources(this.colUrl, "colUrl");
            this.colUrl.Name = "colUrl";
            this.colUrl.ReadOnly = true;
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
            // colPath
            // 
            this.colPath.DataPropertyName = "Path";
            resources.ApplyResources(this.colPath, "colPath");
            this.colPath.Name = "colPath";
            this.colPath.ReadOnly = true;
            // 
            // colPathDecoded
            // 
            this.colPathDecoded.DataPropertyName = "PathDecoded";
            resources.ApplyResources(this.colPathDecoded, "colPathDecoded");
            this.colPathDecoded.Name = "colPathDecoded";
            this.colPathDecoded.ReadOnly = true;
            // 
            // colBlockingDirective
            // 
            resources.ApplyResources(this.colBlockingDirective, "colBlockingDirective");
            this.colBlockingDirective.Name = "colBlockingDirective";
            this.colBlockingDirective.ReadOnly = true;
            // 
            // colReferrerUrlDecoded
            // 
            this.colReferrerUrlDecoded.DataPropertyName = "ReferrerUrlDecoded";
            resources.ApplyResources(this.colReferrerUrlDecoded, "colReferrerUrlDecoded");
            this.colReferrerUrlDecoded.Name = "colReferrerUrlDecoded";
            this.colReferrerUrlDecoded.ReadOnly = true;
            // 
            // colReferrer
            // 
            this.colReferrer.DataPropertyName = "ReferrerPath";
            resources.ApplyResources(this.colReferrer, "colReferrer");
            this.colReferrer.Name = "colReferrer";
            this.colReferrer.ReadOnly = true;
            // 
            // colReferrerDecoded
            // 
            this.colReferrerDecoded.DataPropertyName = "ReferrerPathDecoded";
            resources.ApplyResources(this.colReferrerDecoded, "colReferrerDecoded");
            this.colReferrerDecoded.Name = "colReferrerDecoded";
            this.colReferrerDecoded.ReadOnly = true;
            // 
            // colCrawlingDepth
            // 
            this.colCrawlingDepth.DataPropertyName = "CrawlingDepth";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colCrawlingDepth.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.colCrawlingDepth, "colCrawlingDepth");
            this.colCrawlingDepth.Name = "colCrawlingDepth";
            this.colCrawlingDepth.ReadOnly = true;
            // 
            // NonCrawledWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.dataGrid);
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom;
            this.Name = "NonCrawledWindow";
            this.contextMenuStrip.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private BrameVel.WinFormGui.Controls.DataGridViewEx dataGrid;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripLabel tsLabelItemsFound;
        private System.Windows.Forms.ToolStripTextBox tsTxtItemsFound;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem miGoToReferrerUrl;
        private System.Windows.Forms.ToolStripMenuItem miShowBlockingRobotsTxt;
        private System.Windows.Forms.ToolStripMenuItem miFindReferrerLink;
        private System.Windows.Forms.DataGridViewImageColumn colIcon;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCrawlingProgressive;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCrawlStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUrl;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUriLeftPart;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPath;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPathDecoded;
        private System.Windows.Forms.DataGridViewLinkColumn colBlockingDirective;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReferrerUrlDecoded;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReferrer;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReferrerDecoded;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCrawlingDepth;
    }
}
