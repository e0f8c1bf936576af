namespace BrameVel.WinFormGui.Tools
{
    partial class PageLinksWindow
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageLinksWindow));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tsBtnInternal = new System.Windows.Forms.ToolStripButton();
            this.tsBtnExternal = new System.Windows.Forms.ToolStripButton();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsLabelLinksFound = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtLinksFound = new System.Windows.Forms.ToolStripTextBox();
            this.tsLabelPagePath = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtPagePath = new BrameVel.WinFormGui.Controls.ToolStripSpringTextBox();
            this.tsLnkFindAllLinksToURL = new System.Windows.Forms.ToolStripLabel();
            this.tsLnkFindPagesLinkingToURL = new System.Windows.Forms.ToolStripLabel();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miGoToUrl = new System.Windows.Forms.ToolStripMenuItem();
            this.miBrowseUrl = new System.Windows.Forms.ToolStripMenuItem();
            this.miShowInCode = new System.Windows.Forms.ToolStripMenuItem();
            this.miShowInDom = new System.Windows.Forms.ToolStripMenuItem();
            this.miShowBlockingRobotsTxt = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGrid = new BrameVel.WinFormGui.Controls.DataGridViewEx();
            this.colLinkNr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProtocol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAuthority = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAbsoluteUri = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAnchorText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHrefValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCssPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLinkType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTitleValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCanPassPR = new System.Windows.Forms.DataGridViewImageColumn();
            this.colNoFollow = new System.Windows.Forms.DataGridViewImageColumn();
            this.colSponsored = new System.Windows.Forms.DataGridViewImageColumn();
            this.colUgc = new System.Windows.Forms.DataGridViewImageColumn();
            this.colTarget = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLine = new System.Windows.Forms.DataGridViewLinkColumn();
            this.colPosition = new System.Windows.Forms.DataGridViewLinkColumn();
            this.colRobotsTxt = new System.Windows.Forms.DataGridViewImageColumn();
            this.colBlockingDirective = new System.Windows.Forms.DataGridViewLinkColumn();
            this.colIsInternal = new System.Windows.Forms.DataGridViewImageColumn();
            this.toolStrip.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // tsBtnInternal
            // 
            resources.ApplyResources(this.tsBtnInternal, "tsBtnInternal");
            this.tsBtnInternal.Checked = true;
            this.tsBtnInternal.CheckOnClick = true;
            this.tsBtnInternal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsBtnInternal.Name = "tsBtnInternal";
            this.tsBtnInternal.CheckStateChanged += new System.EventHandler(this.tsBtnInternal_CheckStateChanged);
            this.tsBtnInternal.Click += new System.EventHandler(this.tsBtnInternal_Click);
            // 
            // tsBtnExternal
            // 
            resources.ApplyResources(this.tsBtnExternal, "tsBtnExternal");
            this.tsBtnExternal.Checked = true;
            this.tsBtnExternal.CheckOnClick = true;
            this.tsBtnExternal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsBtnExternal.Name = "tsBtnExternal";
            this.tsBtnExternal.CheckStateChanged += new System.EventHandler(this.tsBtnExternal_CheckStateChanged);
            this.tsBtnExternal.Click += new System.EventHandler(this.tsBtnExternal_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnInternal,
            this.tsBtnExternal,
            this.tsLabelLinksFound,
            this.tsTxtLinksFound,
            this.tsLabelPagePath,
            this.tsTxtPagePath,
            this.tsLnkFindAllLinksToURL,
            this.tsLnkFindPagesLinkingToURL});
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            // 
            // tsLabelLinksFound
            // 
            this.tsLabelLinksFound.Name = "tsLabelLinksFound";
            resources.ApplyResources(this.tsLabelLinksFound, "tsLabelLinksFound");
            this.tsLabelLinksFound.Click += new System.EventHandler(this.tsLabelLinksFound_Click);
            // 
            // tsTxtLinksFound
            // 
            resources.ApplyResources(this.tsTxtLinksFound, "tsTxtLinksFound");
            this.tsTxtLinksFound.Name = "tsTxtLinksFound";
            this.tsTxtLinksFound.ReadOnly = true;
            this.tsTxtLinksFound.Click += new System.EventHandler(this.tsTxtLinksFound_Click);
            // 
            // tsLabelPagePath
            // 
            this.tsLabelPagePath.Name = "tsLabelPagePath";
            resources.ApplyResources(this.tsLabelPagePath, "tsLabelPagePath");
            this.tsLabelPagePath.Click += new System.EventHandler(this.tsLabelPagePath_Click);
            // 
            // tsTxtPagePath
            // 
            resources.ApplyResources(this.tsTxtPagePath, "tsTxtPagePath");
            this.tsTxtPagePath.Name = "tsTxtPagePath";
            this.tsTxtPagePath.ReadOnly = true;
            this.tsTxtPagePath.Click += new System.EventHandler(this.tsTxtPagePath_Click);
            // 
            // tsLnkFindAllLinksToURL
            // 
            this.tsLnkFindAllLinksToURL.IsLink = true;
            this.tsLnkFindAllLinksToURL.Name = "tsLnkFindAllLinksToURL";
            resources.ApplyResources(this.tsLnkFindAllLinksToURL, "tsLnkFindAllLinksToURL");
            this.tsLnkFindAllLinksToURL.Click += new System.EventHandler(this.tsLnkFindAllLinksToURL_Click);
            // 
            // tsLnkFindPagesLinkingToURL
            // 
            this.tsLnkFindPagesLinkingToURL.IsLink = true;
            this.tsLnkFindPagesLinkingToURL.Name = "tsLnkFindPagesLinkingToURL";
            resources.ApplyResources(this.tsLnkFindPagesLinkingToURL, "tsLnkFindPagesLinkingToURL");
            this.tsLnkFindPagesLinkingToURL.Click += new System.EventHandler(this.tsLnkFindPagesLinkingToURL_Click);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miGoToUrl,
            this.miBrowseUrl,
            this.miShowInCode,
            this.miShowInDom,
            this.miShowBlockingRobotsTxt});
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            // 
            // miGoToUrl
            // 
            this.miGoToUrl.Name = "miGoToUrl";
            resources.ApplyResources(this.miGoToUrl, "miGoToUrl");
            this.miGoToUrl.Click += new System.EventHandler(this.miGoToUrl_Click);
            // 
            // miBrowseUrl
            // 
            this.miBrowseUrl.Name = "miBrowseUrl";
            resources.ApplyResources(this.miBrowseUrl, "miBrowseUrl");
            this.miBrowseUrl.Click += new System.EventHandler(this.miBrowseUrl_Click);
            // 
            // miShowInCode
            // 
            this.miShowInCode.Name = "miShowInCode";
            resources.ApplyResources(this.miShowInCode, "miShowInCode");
            this.miShowInCode.Click += new System.EventHandler(this.miShowInCode_Click);
            // 
            // miShowInDom
            // 
            this.miShowInDom.Name = "miShowInDom";
            resources.ApplyResources(this.miShowInDom, "miShowInDom");
            this.miShowInDom.Click += new System.EventHandler(this.miShowInDom_Click);
            // 
            // miShowBlockingRobotsTxt
            // 
            this.miShowBlockingRobotsTxt.Name = "miShowBlockingRobotsTxt";
            resources.ApplyResources(this.miShowBlockingRobotsTxt, "miShowBlockingRobotsTxt");
            this.miShowBlockingRobotsTxt.Click += new System.EventHandler(this.miShowBlockingRobotsTxt_Click);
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
            this.colLinkNr,
            this.colProtocol,
            this.colAuthority,
            this.colPath,
            this.colAbsoluteUri,
            this.colAnchorText,
            this.colHrefValue,
            this.colCssPath,
            this.colLinkType,
            this.colTitleValue,
            this.colCanPassPR,
            this.colNoFollow,
            this.colSponsored,
            this.colUgc,
            this.colTarget,
            this.colLine,
            this.colPosition,
            this.colRobotsTxt,
            this.colBlockingDirective,
            this.colIsInternal});
            this.dataGrid.EnableColumnsSelection = true;
            this.dataGrid.MandatoryColumns = null;
            this.dataGrid.MultiSelect = false;
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.ReadOnly = true;
            this.dataGrid.RowContextMenu = null;
            this.dataGrid.ShowRowNumbers = true;
            this.dataGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_CellContentClick);
            this.dataGrid.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGrid_CellMouseDown);
            this.dataGrid.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_RowEnter);
            // 
            // colLinkNr
            // 
            this.colLinkNr.DataPropertyName = "LinkNr";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colLinkNr.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.colLinkNr, "colLinkNr");
            this.colLinkNr.Name = "colLinkNr";
            this.colLinkNr.ReadOnly = true;
            // 
            // colProtocol
            // 
            this.colProtocol.DataPropertyName = "Protocol";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colProtocol.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.colProtocol, "colProtocol");
            this.colProtocol.Name = "colProtocol";
            this.colProtocol.ReadOnly = true;
            // 
            // colAuthority
            // 
            this.colAuthority.DataPropertyName = "Authority";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colAuthority.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.colAuthority, "colAuthority");
            this.colAuthority.Name = "colAuthority";
            this.colAuthority.ReadOnly = true;
            // 
            // colPath
            // 
            this.colPath.DataPropertyName = "InternalPath";
            resources.ApplyResources(this.colPath, "colPath");
            this.colPath.Name = "colPath";
            this.colPath.ReadOnly = true;
            // 
            // colAbsoluteUri
            // 
            this.colAbsoluteUri.DataPropertyName = "AbsoluteUrl";
            resources.ApplyResources(this.colAbsoluteUri, "colAbsoluteUri");
            this.colAbsoluteUri.Name = "colAbsoluteUri";
            this.colAbsoluteUri.ReadOnly = true;
            // 
            // colAnchorText
            // 
            this.colAnchorText.DataPropertyName = "AnchorText";
            resources.ApplyResources(this.colAnchorText, "colAnchorText");
            this.colAnchorText.Name = "colAnchorText";
            this.colAnchorText.ReadOnly = true;
            // 
            // colHrefValue
            // 
            this.colHrefValue.DataPropertyName = "HRef";
            resources.ApplyResources(this.colHrefValue, "colHrefValue");
            this.colHrefValue.Name = "colHrefValue";
            this.colHrefValue.ReadOnly = true;
            // 
            // colCssPath
            // 
            this.colCssPath.DataPropertyName = "CssPath";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            this.colCssPath.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.colCssPath, "colCssPath");
            this.colCssPath.Name = "colCssPath";
            this.colCssPath.ReadOnly = true;
            // 
            // colLinkType
            // 
            this.colLinkType.DataPropertyName = "LinkType";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colLinkType.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.colLinkType, "colLinkType");
            this.colLinkType.Name = "colLinkType";
            this.colLinkType.ReadOnly = true;
            // 
            // colTitleValue
            // 
            this.colTitleValue.DataPropertyName = "Title";
            resources.ApplyResources(this.colTitleValue, "colTitleValue");
            this.colTitleValue.Name = "colTitleValue";
            this.colTitleValue.ReadOnly = true;
            // 
            // colCanPassPR
            // 
            this.colCanPassPR.DataPropertyName = "CanPassPR";
            resources.ApplyResources(this.colCanPassPR, "colCanPassPR");
            this.colCanPassPR.Name = "colCanPassPR";
            this.colCanPassPR.ReadOnly = true;
            // 
            // colNoFollow
            // 
            this.colNoFollow.DataPropertyName = "NoFollow";
            resources.ApplyResources(this.colNoFollow, "colNoFollow");
            this.colNoFollow.Name = "colNoFollow";
            this.colNoFollow.ReadOnly = true;
            this.colNoFollow.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colNoFollow.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colSponsored
            // 
            this.colSponsored.DataPropertyName = "Sponsored";
            resources.ApplyResources(this.colSponsored, "colSponsored");
            this.colSponsored.Name = "colSponsored";
            this.colSponsored.ReadOnly = true;
            this.colSponsored.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colUgc
            // 
            this.colUgc.DataPropertyName = "Ugc";
            resources.ApplyResources(this.colUgc, "colUgc");
            this.colUgc.Name = "colUgc";
            this.colUgc.ReadOnly = true;
            this.colUgc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colTarget
            // 
            this.colTarget.DataPropertyName = "Target";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colTarget.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.colTarget, "colTarget");
            this.colTarget.Name = "colTarget";
            this.colTarget.ReadOnly = true;
            // 
            // colLine
            // 
            this.colLine.DataPropertyName = "LineNumber";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colLine.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.colLine, "colLine");
            this.colLine.Name = "colLine";
            this.colLine.ReadOnly = true;
            // 
            // colPosition
            // 
            this.colPosition.DataPropertyName = "LinePosition";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colPosition.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.colPosition, "colPosition");
            this.colPosition.Name = "colPosition";
            this.colPosition.ReadOnly = true;
            // 
            // colRobotsTxt
            // 
            resources.ApplyResources(this.colRobotsTxt, "colRobotsTxt");
            this.colRobotsTxt.Name = "colRobotsTxt";
            this.colRobotsTxt.ReadOnly = true;
            this.colRobotsTxt.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colRobotsTxt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colBlockingDirective
            // 
            resources.ApplyResources(this.colBlockingDirective, "colBlockingDirective");
            this.colBlockingDirective.Name = "colBlockingDirective";
            this.colBlockingDirective.ReadOnly = true;
            // 
            // colIsInternal
            // 
            this.colIsInternal.DataPropertyName = "Internal";
            resources.ApplyResources(this.colIsInternal, "colIsInternal");
            this.colIsInternal.Name = "colIsInternal";
            this.colIsInternal.ReadOnly = true;
            this.colIsInternal.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colIsInternal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // PageLinksWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.dataGrid);
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom;
            this.Name = "PageLinksWindow";
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private BrameVel.WinFormGui.Controls.DataGridViewEx dataGrid;
        private System.Windows.Forms.ToolStripButton tsBtnInternal;
        private System.Windows.Forms.ToolStripButton tsBtnExternal;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripLabel tsLabelLinksFound;
        private System.Windows.Forms.ToolStripTextBox tsTxtLinksFound;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem miGoToUrl;
        private System.Windows.Forms.ToolStripLabel tsLabelPagePath;
        private System.Windows.Forms.ToolStripMenuItem miBrowseUrl;
        private System.Windows.Forms.ToolStripMenuItem miShowInCode;
        private System.Windows.Forms.ToolStripMenuItem miShowInDom;
        private System.Windows.Forms.ToolStripMenuItem miShowBlockingRobotsTxt;
        private System.Windows.Forms.ToolStripLabel tsLnkFindPagesLinkingToURL;
        private System.Windows.Forms.ToolStripLabel tsLnkFindAllLinksToURL;
        private BrameVel.WinFormGui.Controls.ToolStripSpringTextBox tsTxtPagePath;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLinkNr;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProtocol;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAuthority;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPath;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAbsoluteUri;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAnchorText;
        private System.Windows.Forms.DataGridViewTextBoxColumn colHrefValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCssPath;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLinkType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTitleValue;
        private System.Windows.Forms.DataGridViewImageColumn colCanPassPR;
        private System.Windows.Forms.DataGridViewImageColumn colNoFollow;
        private System.Windows.Forms.DataGridViewImageColumn colSponsored;
        private System.Windows.Forms.DataGridViewImageColumn colUgc;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTarget;
        private System.Windows.Forms.DataGridViewLinkColumn colLine;
        private System.Windows.Forms.DataGridViewLinkColumn colPosition;
        private System.Windows.Forms.DataGridViewImageColumn colRobotsTxt;
        private System.Windows.Forms.DataGridViewLinkColumn colBlockingDirective;
        private System.Windows.Forms.DataGridViewImageColumn colIsInternal;
    }
}
