namespace BrameVel.WinFormGui.Forms
{
    partial class LinksInspectorForm
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LinksInspectorForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.pnlTabs = new System.Windows.Forms.Panel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabSummary = new System.Windows.Forms.TabPage();
            this.panelSummary = new System.Windows.Forms.Panel();
            this.lnkHostName = new System.Windows.Forms.LinkLabel();
            this.pieHostName = new BrameVel.WinFormGui.Controls.BreakDownPieGraphStringLinks();
            this.pieFollowNoFollow = new BrameVel.WinFormGui.Controls.BreakDownPieGraphBoolLinks();
            this.pieLinkType = new BrameVel.WinFormGui.Controls.BreakDownPieGraphStringLinks();
            this.pieRootDomain = new BrameVel.WinFormGui.Controls.BreakDownPieGraphStringLinks();
            this.lnkLinkType = new System.Windows.Forms.LinkLabel();
            this.lnkAnchorText = new System.Windows.Forms.LinkLabel();
            this.pieAnchorText = new BrameVel.WinFormGui.Controls.BreakDownPieGraphStringLinks();
            this.pieCanPassPR = new BrameVel.WinFormGui.Controls.BreakDownPieGraphBoolLinks();
            this.lnkRootDomain = new System.Windows.Forms.LinkLabel();
            this.tsSummary = new System.Windows.Forms.ToolStrip();
            this.tsLnkViewLinkList = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtSummaryLinksFound = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsLnkViewMatchingPages = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtSummaryMatchingPages = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsLnkViewNonMatchingPages = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtSummaryNonMatchingPages = new System.Windows.Forms.ToolStripTextBox();
            this.tabLinkList = new System.Windows.Forms.TabPage();
            this.tsLinkList = new System.Windows.Forms.ToolStrip();
            this.tsLblLinksFound = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtLinksFound = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsLblShowWhat = new System.Windows.Forms.ToolStripLabel();
            this.tsCmbShowWhat = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsLblShown = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtShown = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnShowHideColumns = new System.Windows.Forms.ToolStripButton();
            this.tsDrpExportTo = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsMiExportToExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMiExportToCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.tsDrpAddSA = new System.Windows.Forms.ToolStripDropDownButton();
            this.miAddSaSourceURL = new System.Windows.Forms.ToolStripMenuItem();
            this.miAddSaDestinationURL = new System.Windows.Forms.ToolStripMenuItem();
            this.tsDrpAddBwt = new System.Windows.Forms.ToolStripDropDownButton();
            this.miAddBwtSourceURL = new System.Windows.Forms.ToolStripMenuItem();
            this.miAddBwtDestinationURL = new System.Windows.Forms.ToolStripMenuItem();
            this.tsDrpAddMoz = new System.Windows.Forms.ToolStripDropDownButton();
            this.miAddMozSourceURL = new System.Windows.Forms.ToolStripMenuItem();
            this.miAddMozDestinationURL = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsLblMatchingPages = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtMatchingPages = new System.Windows.Forms.ToolStripTextBox();
            this.grid = new BrameVel.WinFormGui.Controls.DataGridViewEx();
            this.tabLinksByLinkType = new System.Windows.Forms.TabPage();
            this.suggTreeLinksByLinkType = new BrameVel.WinFormGui.Controls.SuggestionTreeLinks();
            this.tabLinksByAnchorText = new System.Windows.Forms.TabPage();
            this.suggTreeLinksByAnchorText = new BrameVel.WinFormGui.Controls.SuggestionTreeLinks();
            this.tabLinksByRootDomain = new System.Windows.Forms.TabPage();
            this.suggTreeLinksByRootDomain = new BrameVel.WinFormGui.Controls.SuggestionTreeLinks();
            this.tabLinksByHostName = new System.Windows.Forms.TabPage();
            this.suggTreeLinksByHostName = new BrameVel.WinFormGui.Controls.SuggestionTreeLinks();
            this.tabMatchingPages = new System.Windows.Forms.TabPage();
            this.suggGridMatchingPages = new BrameVel.WinFormGui.Controls.SuggestionGridP();
            this.tabNonMatchingPages = new System.Windows.Forms.TabPage();
            this.suggGridNonMatchingPages = new BrameVel.WinFormGui.Controls.SuggestionGridP();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblUrlMatchType = new System.Windows.Forms.Label();
            this.lblUrlToMatch = new System.Windows.Forms.Label();
            this.btnCompute = new System.Windows.Forms.Button();
            this.txtUrlToMatch = new BrameVel.WinFormGui.Controls.WatermarkTextbox();
            this.cmbUrlMatchType = new System.Windows.Forms.ComboBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miCopySourceURL = new System.Windows.Forms.ToolStripMenuItem();
            this.miBrowseSourceURL = new System.Windows.Forms.ToolStripMenuItem();
            this.miCopyDestinationURL = new System.Windows.Forms.ToolStripMenuItem();
            this.miBrowseDestinationURL = new System.Windows.Forms.ToolStripMenuItem();
            this.miShowInCode = new System.Windows.Forms.ToolStripMenuItem();
            this.miShowInDOM = new System.Windows.Forms.ToolStripMenuItem();
            this.colSourceUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSourcePageTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDestinationUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAnchorText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCssPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLinkType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPageLinksComputingPR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCanPassPR = new System.Windows.Forms.DataGridViewImageColumn();
            this.colDestinationReceivesPR = new System.Windows.Forms.DataGridViewImageColumn();
            this.colDestinationWastesPR = new System.Windows.Forms.DataGridViewImageColumn();
            this.colNoFollow = new System.Windows.Forms.DataGridViewImageColumn();
            this.colSponsored = new System.Windows.Forms.DataGridViewImageColumn();
            this.colUgc = new System.Windows.Forms.DataGridViewImageColumn();
            this.colSourcePageIndex = new System.Windows.Forms.DataGridViewImageColumn();
            this.colSourcePageFollow = new System.Windows.Forms.DataGridViewImageColumn();
            this.colSourceIsCanonical = new System.Windows.Forms.DataGridViewImageColumn();
            this.colDestinationPageIndex = new System.Windows.Forms.DataGridViewImageColumn();
            this.colDestinationPageFollow = new System.Windows.Forms.DataGridViewImageColumn();
            this.colDestinationPageIsCanonical = new System.Windows.Forms.DataGridViewImageColumn();
            this.colDestinationHopsText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTitleValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTarget = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLine = new System.Windows.Forms.DataGridViewLinkColumn();
            this.colPosition = new System.Windows.Forms.DataGridViewLinkColumn();
            this.colHRef = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSourceLanguage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDestinationLanguage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanel.SuspendLayout();
            this.pnlTabs.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabSummary.SuspendLayout();
            this.panelSummary.SuspendLayout();
            this.tsSummary.SuspendLayout();
            this.tabLinkList.SuspendLayout();
            this.tsLinkList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.tabLinksByLinkType.SuspendLayout();
            this.tabLinksByAnchorText.SuspendLayout();
            this.tabLinksByRootDomain.SuspendLayout();
            this.tabLinksByHostName.SuspendLayout();
            this.tabMatchingPages.SuspendLayout();
            this.tabNonMatchingPages.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.pnlTabs, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.pnlTop, 0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // pnlTabs
            // 
            this.pnlTabs.Controls.Add(this.tabControl);
            resources.ApplyResources(this.pnlTabs, "pnlTabs");
            this.pnlTabs.Name = "pnlTabs";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabSummary);
            this.tabControl.Controls.Add(this.tabLinkList);
            this.tabControl.Controls.Add(this.tabLinksByLinkType);
            this.tabControl.Controls.Add(this.tabLinksByAnchorText);
            this.tabControl.Controls.Add(this.tabLinksByRootDomain);
            this.tabControl.Controls.Add(this.tabLinksByHostName);
            this.tabControl.Controls.Add(this.tabMatchingPages);
            this.tabControl.Controls.Add(this.tabNonMatchingPages);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl_Selecting);
            this.tabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl_Selected);
            // 
            // tabSummary
            // 
            resources.ApplyResources(this.tabSummary, "tabSummary");
            this.tabSummary.Controls.Add(this.panelSummary);
            this.tabSummary.Controls.Add(this.tsSummary);
            this.tabSummary.Name = "tabSummary";
            this.tabSummary.UseVisualStyleBackColor = true;
            // 
            // panelSummary
            // 
            resources.ApplyResources(this.panelSummary, "panelSummary");
            this.panelSummary.Controls.Add(this.lnkHostName);
            this.panelSummary.Controls.Add(this.pieHostName);
            this.panelSummary.Controls.Add(this.pieFollowNoFollow);
            this.panelSummary.Controls.Add(this.pieLinkType);
            this.panelSummary.Controls.Add(this.pieRootDomain);
            this.panelSummary.Controls.Add(this.lnkLinkType);
            this.panelSummary.Controls.Add(this.lnkAnchorText);
            this.panelSummary.Controls.Add(this.pieAnchorText);
            this.panelSummary.Controls.Add(this.pieCanPassPR);
            this.panelSummary.Controls.Add(this.lnkRootDomain);
            this.panelSummary.Name = "panelSummary";
            this.panelSummary.Resize += new System.EventHandler(this.panelSummary_Resize);
            // 
            // lnkHostName
            // 
            resources.ApplyResources(this.lnkHostName, "lnkHostName");
            this.lnkHostName.Name = "lnkHostName";
            this.lnkHostName.TabStop = true;
            // 
            // pieHostName
            // 
            resources.ApplyResources(this.pieHostName, "pieHostName");
            this.pieHostName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pieHostName.ConnectLabels = true;
            this.pieHostName.DoNotOverlapLabels = true;
            this.pieHostName.MinDistanceFromBorder = 0;
            this.pieHostName.Name = "pieHostName";
            this.pieHostName.ShowLegend = false;
            this.pieHostName.UseValues = false;
            this.pieHostName.VerticallyAlignLabels = true;
            // 
            // pieFollowNoFollow
            // 
            resources.ApplyResources(this.pieFollowNoFollow, "pieFollowNoFollow");
            this.pieFollowNoFollow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pieFollowNoFollow.ConnectLabels = true;
            this.pieFollowNoFollow.DoNotOverlapLabels = true;
            this.pieFollowNoFollow.MinDistanceFromBorder = 0;
            this.pieFollowNoFollow.Name = "pieFollowNoFollow";
            this.pieFollowNoFollow.ShowLegend = false;
            this.pieFollowNoFollow.UseValues = false;
            this.pieFollowNoFollow.VerticallyAlignLabels = true;
            // 
            // pieLinkType
            // 
            resources.ApplyResources(this.pieLinkType, "pieLinkType");
            this.pieLinkType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pieLinkType.ConnectLabels = true;
            this.pieLinkType.DoNotOverlapLabels = true;
            this.pieLinkType.MinDistanceFromBorder = 0;
            this.pieLinkType.Name = "pieLinkType";
            this.pieLinkType.ShowLegend = false;
            this.pieLinkType.UseValues = false;
            this.pieLinkType.VerticallyAlignLabels = true;
            // 
            // pieRootDomain
            // 
            resources.ApplyResources(this.pieRootDomain, "pieRootDomain");
            this.pieRootDomain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pieRootDomain.ConnectLabels = true;
            this.pieRootDomain.DoNotOverlapLabels = true;
            this.pieRootDomain.MinDistanceFromBorder = 0;
            this.pieRootDomain.Name = "pieRootDomain";
            this.pieRootDomain.ShowLegend = false;
            this.pieRootDomain.UseValues = false;
            this.pieRootDomain.VerticallyAlignLabels = true;
            // 
            // lnkLinkType
            // 
            resources.ApplyResources(this.lnkLinkType, "lnkLinkType");
            this.lnkLinkType.Name = "lnkLinkType";
            this.lnkLinkType.TabStop = true;
            // 
            // lnkAnchorText
            // 
            resources.ApplyResources(this.lnkAnchorText, "lnkAnchorText");
            this.lnkAnchorText.Name = "lnkAnchorText";
            this.lnkAnchorText.TabStop = true;
            // 
            // pieAnchorText
            // 
            resources.ApplyResources(this.pieAnchorText, "pieAnchorText");
            this.pieAnchorText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pieAnchorText.ConnectLabels = true;
            this.pieAnchorText.DoNotOverlapLabels = true;
            this.pieAnchorText.MinDistanceFromBorder = 0;
            this.pieAnchorText.Name = "pieAnchorText";
            this.pieAnchorText.ShowLegend = false;
            this.pieAnchorText.UseValues = false;
            this.pieAnchorText.VerticallyAlignLabels = true;
            // 
            // pieCanPassPR
            // 
            resources.ApplyResources(this.pieCanPassPR, "pieCanPassPR");
            this.pieCanPassPR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pieCanPassPR.ConnectLabels = true;
            this.pieCanPassPR.DoNotOverlapLabels = true;
            this.pieCanPassPR.MinDistanceFromBorder = 0;
            this.pieCanPassPR.Name = "pieCanPassPR";
            this.pieCanPassPR.ShowLegend = false;
            this.pieCanPassPR.UseValues = false;
            this.pieCanPassPR.VerticallyAlignLabels = true;
            // 
            // lnkRootDomain
            // 
            resources.ApplyResources(this.lnkRootDomain, "lnkRootDomain");
            this.lnkRootDomain.Name = "lnkRootDomain";
            this.lnkRootDomain.TabStop = true;
            // 
            // tsSummary
            // 
            this.tsSummary.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsSummary.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLnkViewLinkList,
            this.tsTxtSummaryLinksFound,
            this.toolStripSeparator2,
            this.tsLnkViewMatchingPages,
            this.tsTxtSummaryMatchingPages,
            this.toolStripSeparator4,
            this.tsLnkViewNonMatchingPages,
            this.tsTxtSummaryNonMatchingPages});
            resources.ApplyResources(this.tsSummary, "tsSummary");
            this.tsSummary.Name = "tsSummary";
            // 
            // tsLnkViewLinkList
            // 
            this.tsLnkViewLinkList.IsLink = true;
            this.tsLnkViewLinkList.Name = "tsLnkViewLinkList";
            resources.ApplyResources(this.tsLnkViewLinkList, "tsLnkViewLinkList");
            // 
            // tsTxtSummaryLinksFound
            // 
            resources.ApplyResources(this.tsTxtSummaryLinksFound, "tsTxtSummaryLinksFound");
            this.tsTxtSummaryLinksFound.Name = "tsTxtSummaryLinksFound";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tsLnkViewMatchingPages
            // 
            this.tsLnkViewMatchingPages.IsLink = true;
            this.tsLnkViewMatchingPages.Name = "tsLnkViewMatchingPages";
            resources.ApplyResources(this.tsLnkViewMatchingPages, "tsLnkViewMatchingPages");
            // 
            // tsTxtSummaryMatchingPages
            // 
            this.tsTxtSummaryMatchingPages.Name = "tsTxtSummaryMatchingPages";
            this.tsTxtSummaryMatchingPages.ReadOnly = true;
            resources.ApplyResources(this.tsTxtSummaryMatchingPages, "tsTxtSummaryMatchingPages");
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // tsLnkViewNonMatchingPages
            // 
            this.tsLnkViewNonMatchingPages.IsLink = true;
            this.tsLnkViewNonMatchingPages.Name = "tsLnkViewNonMatchingPages";
            resources.ApplyResources(this.tsLnkViewNonMatchingPages, "tsLnkViewNonMatchingPages");
            // 
            // tsTxtSummaryNonMatchingPages
            // 
            this.tsTxtSummaryNonMatchingPages.Name = "tsTxtSummaryNonMatchingPages";
            this.tsTxtSummaryNonMatchingPages.ReadOnly = true;
            resources.ApplyResources(this.tsTxtSummaryNonMatchingPages, "tsTxtSummaryNonMatchingPages");
            // 
            // tabLinkList
            // 
            this.tabLinkList.Controls.Add(this.tsLinkList);
            this.tabLinkList.Controls.Add(this.grid);
            resources.ApplyResources(this.tabLinkList, "tabLinkList");
            this.tabLinkList.Name = "tabLinkList";
            this.tabLinkList.UseVisualStyleBackColor = true;
            // 
            // tsLinkList
            // 
            this.tsLinkList.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsLinkList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLblLinksFound,
            this.tsTxtLinksFound,
            this.toolStripSeparator1,
            this.tsLblShowWhat,
            this.tsCmbShowWhat,
            this.toolStripSeparator5,
            this.tsLblShown,
            this.tsTxtShown,
            this.toolStripSeparator6,
            this.tsBtnShowHideColumns,
            this.tsDrpExportTo,
            this.tsDrpAddSA,
            this.tsDrpAddBwt,
            this.tsDrpAddMoz,
            this.toolStripSeparator3,
            this.tsLblMatchingPages,
            this.tsTxtMatchingPages});
            resources.ApplyResources(this.tsLinkList, "tsLinkList");
            this.tsLinkList.Name = "tsLinkList";
            // 
            // tsLblLinksFound
            // 
            this.tsLblLinksFound.Name = "tsLblLinksFound";
            resources.ApplyResources(this.tsLblLinksFound, "tsLblLinksFound");
            // 
            // tsTxtLinksFound
            // 
            this.tsTxtLinksFound.Name = "tsTxtLinksFound";
            this.tsTxtLinksFound.ReadOnly = true;
            resources.ApplyResources(this.tsTxtLinksFound, "tsTxtLinksFound");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsLblShowWhat
            // 
            this.tsLblShowWhat.Name = "tsLblShowWhat";
            resources.ApplyResources(this.tsLblShowWhat, "tsLblShowWhat");
            // 
            // tsCmbShowWhat
            // 
            this.tsCmbShowWhat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tsCmbShowWhat.DropDownWidth = 400;
            this.tsCmbShowWhat.Name = "tsCmbShowWhat";
            resources.ApplyResources(this.tsCmbShowWhat, "tsCmbShowWhat");
            this.tsCmbShowWhat.SelectedIndexChanged += new System.EventHandler(this.tsCmbShowWhat_SelectedIndexChanged);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // tsLblShown
            // 
            this.tsLblShown.Name = "tsLblShown";
            resources.ApplyResources(this.tsLblShown, "tsLblShown");
            // 
            // tsTxtShown
            // 
            this.tsTxtShown.Name = "tsTxtShown";
            this.tsTxtShown.ReadOnly = true;
            resources.ApplyResources(this.tsTxtShown, "tsTxtShown");
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // tsBtnShowHideColumns
            // 
            this.tsBtnShowHideColumns.Image = global::BrameVel.WinFormGui.Properties.Resources.add_remove_columns;
            resources.ApplyResources(this.tsBtnShowHideColumns, "tsBtnShowHideColumns");
            this.tsBtnShowHideColumns.Name = "tsBtnShowHideColumns";
            this.tsBtnShowHideColumns.Click += new System.EventHandler(this.tsBtnShowHideColumns_Click);
            // 
            // tsDrpExportTo
            // 
            this.tsDrpExportTo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMiExportToExcel,
            this.tsMiExportToCSV});
            this.tsDrpExportTo.Image = global::BrameVel.WinFormGui.Properties.Resources.Export2Excel;
            this.tsDrpExportTo.Name = "tsDrpExportTo";
            resources.ApplyResources(this.tsDrpExportTo, "tsDrpExportTo");
            // 
            // tsMiExportToExcel
            // 
            this.tsMiExportToExcel.Image = global::BrameVel.WinFormGui.Properties.Resources.Export2Excel;
            this.tsMiExportToExcel.Name = "tsMiExportToExcel";
            resources.ApplyResources(this.tsMiExportToExcel, "tsMiExportToExcel");
            this.tsMiExportToExcel.Click += new System.EventHandler(this.tsMiExportToExcel_Click);
            // 
            // tsMiExportToCSV
            // 
            this.tsMiExportToCSV.Image = global::BrameVel.WinFormGui.Properties.Resources.Export2CSV;
            this.tsMiExportToCSV.Name = "tsMiExportToCSV";
            resources.ApplyResources(this.tsMiExportToCSV, "tsMiExportToCSV");
            this.tsMiExportToCSV.Click += new System.EventHandler(this.tsMiExportToCSV_Click);
            // 
            // tsDrpAddSA
            // 
            this.tsDrpAddSA.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsDrpAddSA.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAddSaSourceURL,
            this.miAddSaDestinationURL});
            this.tsDrpAddSA.Image = global::BrameVel.WinFormGui.Properties.Resources.gwt_search_analytics_16;
            resources.ApplyResources(this.tsDrpAddSA, "tsDrpAddSA");
            this.tsDrpAddSA.Name = "tsDrpAddSA";
            // 
            // miAddSaSourceURL
            // 
            this.miAddSaSourceURL.Name = "miAddSaSourceURL";
            resources.ApplyResources(this.miAddSaSourceURL, "miAddSaSourceURL");
            this.miAddSaSourceURL.Click += new System.EventHandler(this.miAddSaSourceURL_Click);
            // 
            // miAddSaDestinationURL
            // 
            this.miAddSaDestinationURL.Name = "miAddSaDestinationURL";
            resources.ApplyResources(this.miAddSaDestinationURL, "miAddSaDestinationURL");
            this.miAddSaDestinationURL.Click += new System.EventHandler(this.miAddSaDestinationURL_Click);
            // 
            // tsDrpAddBwt
            // 
            this.tsDrpAddBwt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsDrpAddBwt.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAddBwtSourceURL,
            this.miAddBwtDestinationURL});
            this.tsDrpAddBwt.Image = global::BrameVel.WinFormGui.Properties.Resources.bwt16;
            resources.ApplyResources(this.tsDrpAddBwt, "tsDrpAddBwt");
            this.tsDrpAddBwt.Name = "tsDrpAddBwt";
            // 
            // miAddBwtSourceURL
            // 
            this.miAddBwtSourceURL.Name = "miAddBwtSourceURL";
            resources.ApplyResources(this.miAddBwtSourceURL, "miAddBwtSourceURL");
            this.miAddBwtSourceURL.Click += new System.EventHandler(this.addBingSearchTrafficDatasourceURLToolStripMenuItem_Click);
            // 
            // miAddBwtDestinationURL
            // 
            this.miAddBwtDestinationURL.Name = "miAddBwtDestinationURL";
            resources.ApplyResources(this.miAddBwtDestinationURL, "miAddBwtDestinationURL");
            this.miAddBwtDestinationURL.Click += new System.EventHandler(this.miAddBwtDestinationURL_Click);
            // 
            // tsDrpAddMoz
            // 
            this.tsDrpAddMoz.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsDrpAddMoz.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAddMozSourceURL,
            this.miAddMozDestinationURL});
            this.tsDrpAddMoz.Image = global::BrameVel.WinFormGui.Properties.Resources.mozscape16;
            resources.ApplyResources(this.tsDrpAddMoz, "tsDrpAddMoz");
            this.tsDrpAddMoz.Name = "tsDrpAddMoz";
            // 
            // miAddMozSourceURL
            // 
            this.miAddMozSourceURL.Name = "miAddMozSourceURL";
            resources.ApplyResources(this.miAddMozSourceURL, "miAddMozSourceURL");
            this.miAddMozSourceURL.Click += new System.EventHandler(this.miAddMozSourceURL_Click);
            // 
            // miAddMozDestinationURL
            // 
            this.miAddMozDestinationURL.Name = "miAddMozDestinationURL";
            resources.ApplyResources(this.miAddMozDestinationURL, "miAddMozDestinationURL");
            this.miAddMozDestinationURL.Click += new System.EventHandler(this.miAddMozDestinationURL_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // tsLblMatchingPages
            // 
            this.tsLblMatchingPages.Name = "tsLblMatchingPages";
            resources.ApplyResources(this.tsLblMatchingPages, "tsLblMatchingPages");
            // 
            // tsTxtMatchingPages
            // 
            this.tsTxtMatchingPages.Name = "tsTxtMatchingPages";
            this.tsTxtMatchingPages.ReadOnly = true;
            resources.ApplyResources(this.tsTxtMatchingPages, "tsTxtMatchingPages");
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToOrderColumns = true;
            this.grid.AllowUserToResizeRows = false;
            resources.ApplyResources(this.grid, "grid");
            this.grid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSourceUrl,
            this.colSourcePageTitle,
            this.colDestinationUrl,
            this.colAnchorText,
            this.colCssPath,
            this.colLinkType,
            this.colPageLinksComputingPR,
            this.colCanPassPR,
            this.colDestinationReceivesPR,
            this.colDestinationWastesPR,
            this.colNoFollow,
            this.colSponsored,
            this.colUgc,
            this.colSourcePageIndex,
            this.colSourcePageFollow,
            this.colSourceIsCanonical,
            this.colDestinationPageIndex,
            this.colDestinationPageFollow,
            this.colDestinationPageIsCanonical,
            this.colDestinationHopsText,
            this.colTitleValue,
            this.colTarget,
            this.colRel,
            this.colLine,
            this.colPosition,
            this.colHRef,
            this.colSourceLanguage,
            this.colDestinationLanguage});
            this.grid.EnableColumnsSelection = true;
            this.grid.MandatoryColumns = null;
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowContextMenu = null;
            this.grid.ShowRowNumbers = true;
            this.grid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellContentClick);
            this.grid.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grid_CellMouseDown);
            // 
            // tabLinksByLinkType
            // 
            this.tabLinksByLinkType.Controls.Add(this.suggTreeLinksByLinkType);
            resources.ApplyResources(this.tabLinksByLinkType, "tabLinksByLinkType");
            this.tabLinksByLinkType.Name = "tabLinksByLinkType";
            this.tabLinksByLinkType.UseVisualStyleBackColor = true;
            // 
            // suggTreeLinksByLinkType
            // 
            resources.ApplyResources(this.suggTreeLinksByLinkType, "suggTreeLinksByLinkType");
            this.suggTreeLinksByLinkType.Name = "suggTreeLinksByLinkType";
            this.suggTreeLinksByLinkType.ShowAnchorText = true;
            this.suggTreeLinksByLinkType.ShowCanPassPR = true;
            this.suggTreeLinksByLinkType.ShowDestinationReceivesPR = true;
            this.suggTreeLinksByLinkType.ShowDestinationUrl = true;
            this.suggTreeLinksByLinkType.ShowDestinationWastesPR = true;
            this.suggTreeLinksByLinkType.ShowLinkType = false;
            this.suggTreeLinksByLinkType.ShowNoFollow = true;
            this.suggTreeLinksByLinkType.ShowSponsored = true;
            this.suggTreeLinksByLinkType.ShowUgc = true;
            this.suggTreeLinksByLinkType.ShowSourceUrl = false;
            this.suggTreeLinksByLinkType.ShowTitle = true;
            this.suggTreeLinksByLinkType.ShowTopItemChars = false;
            this.suggTreeLinksByLinkType.ShowTopItemWords = false;
            this.suggTreeLinksByLinkType.UseValues = true;
            // 
            // tabLinksByAnchorText
            // 
            this.tabLinksByAnchorText.Controls.Add(this.suggTreeLinksByAnchorText);
            resources.ApplyResources(this.tabLinksByAnchorText, "tabLinksByAnchorText");
            this.tabLinksByAnchorText.Name = "tabLinksByAnchorText";
            this.tabLinksByAnchorText.UseVisualStyleBackColor = true;
            // 
            // suggTreeLinksByAnchorText
            // 
            resources.ApplyResources(this.suggTreeLinksByAnchorText, "suggTreeLinksByAnchorText");
            this.suggTreeLinksByAnchorText.Name = "suggTreeLinksByAnchorText";
            this.suggTreeLinksByAnchorText.ShowAnchorText = false;
            this.suggTreeLinksByAnchorText.ShowCanPassPR = true;
            this.suggTreeLinksByAnchorText.ShowDestinationReceivesPR = true;
            this.suggTreeLinksByAnchorText.ShowDestinationUrl = true;
            this.suggTreeLinksByAnchorText.ShowDestinationWastesPR = true;
            this.suggTreeLinksByAnchorText.ShowLinkType = true;
            this.suggTreeLinksByAnchorText.ShowNoFollow = true;
            this.suggTreeLinksByAnchorText.ShowSponsored = true;
            this.suggTreeLinksByAnchorText.ShowUgc = true;
            this.suggTreeLinksByAnchorText.ShowSourceUrl = false;
            this.suggTreeLinksByAnchorText.ShowTitle = true;
            this.suggTreeLinksByAnchorText.ShowTopItemChars = true;
            this.suggTreeLinksByAnchorText.ShowTopItemWords = true;
            this.suggTreeLinksByAnchorText.UseValues = true;
            // 
            // tabLinksByRootDomain
            // 
            this.tabLinksByRootDomain.Controls.Add(this.suggTreeLinksByRootDomain);
            resources.ApplyResources(this.tabLinksByRootDomain, "tabLinksByRootDomain");
            this.tabLinksByRootDomain.Name = "tabLinksByRootDomain";
            this.tabLinksByRootDomain.UseVisualStyleBackColor = true;
            // 
            // suggTreeLinksByRootDomain
            // 
            resources.ApplyResources(this.suggTreeLinksByRootDomain, "suggTreeLinksByRootDomain");
            this.suggTreeLinksByRootDomain.Name = "suggTreeLinksByRootDomain";
            this.suggTreeLinksByRootDomain.ShowAnchorText = true;
            this.suggTreeLinksByRootDomain.ShowCanPassPR = true;
            this.suggTreeLinksByRootDomain.ShowDestinationReceivesPR = true;
            this.suggTreeLinksByRootDomain.ShowDestinationUrl = true;
            this.suggTreeLinksByRootDomain.ShowDestinationWastesPR = true;
            this.suggTreeLinksByRootDomain.ShowLinkType = true;
            this.suggTreeLinksByRootDomain.ShowNoFollow = true;
            this.suggTreeLinksByRootDomain.ShowSponsored = true;
            this.suggTreeLinksByRootDomain.ShowUgc = true;
            this.suggTreeLinksByRootDomain.ShowSourceUrl = false;
            this.suggTreeLinksByRootDomain.ShowTitle = true;
            this.suggTreeLinksByRootDomain.ShowTopItemChars = false;
            this.suggTreeLinksByRootDomain.ShowTopItemWords = false;
            this.suggTreeLinksByRootDomain.UseValues = true;
            // 
            // tabLinksByHostName
            // 
            this.tabLinksByHostName.Controls.Add(this.suggTreeLinksByHostName);
            resources.ApplyResources(this.tabLinksByHostName, "tabLinksByHostName");
            this.tabLinksByHostName.Name = "tabLinksByHostName";
            this.tabLinksByHostName.UseVisualStyleBackColor = true;
            // 
            // suggTreeLinksByHostName
            // 
            resources.ApplyResources(this.suggTreeLinksByHostName, "suggTreeLinksByHostName");
            this.suggTreeLinksByHostName.Name = "suggTreeLinksByHostName";
            this.suggTreeLinksByHostName.ShowAnchorText = true;
            this.suggTreeLinksByHostName.ShowCanPassPR = true;
            this.suggTreeLinksByHostName.ShowDestinationReceivesPR = true;
            this.suggTreeLinksByHostName.ShowDestinationUrl = true;
            this.suggTreeLinksByHostName.ShowDestinationWastesPR = true;
            this.suggTreeLinksByHostName.ShowLinkType = true;
            this.suggTreeLinksByHostName.ShowNoFollow = true;
            this.suggTreeLinksByHostName.ShowSponsored = true;
            this.suggTreeLinksByHostName.ShowUgc = true;
            this.suggTreeLinksByHostName.ShowSourceUrl = false;
            this.suggTreeLinksByHostName.ShowTitle = true;
            this.suggTreeLinksByHostName.ShowTopItemChars = false;
            this.suggTreeLinksByHostName.ShowTopItemWords = false;
            this.suggTreeLinksByHostName.UseValues = true;
            // 
            // tabMatchingPages
            // 
            this.tabMatchingPages.Controls.Add(this.suggGridMatchingPages);
            resources.ApplyResources(this.tabMatchingPages, "tabMatchingPages");
            this.tabMatchingPages.Name = "tabMatchingPages";
            this.tabMatchingPages.UseVisualStyleBackColor = true;
            // 
            // suggGridMatchingPages
            // 
            resources.ApplyResources(this.suggGridMatchingPages, "suggGridMatchingPages");
            this.suggGridMatchingPages.Name = "suggGridMatchingPages";
            this.suggGridMatchingPages.ShowDescription = true;
            this.suggGridMatchingPages.ShowTitle = true;
            // 
            // tabNonMatchingPages
            // 
            this.tabNonMatchingPages.Controls.Add(this.suggGridNonMatchingPages);
            resources.ApplyResources(this.tabNonMatchingPages, "tabNonMatchingPages");
            this.tabNonMatchingPages.Name = "tabNonMatchingPages";
            this.tabNonMatchingPages.UseVisualStyleBackColor = true;
            // 
            // suggGridNonMatchingPages
            // 
            resources.ApplyResources(this.suggGridNonMatchingPages, "suggGridNonMatchingPages");
            this.suggGridNonMatchingPages.Name = "suggGridNonMatchingPages";
            this.suggGridNonMatchingPages.ShowDescription = true;
            this.suggGridNonMatchingPages.ShowTitle = true;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblUrlMatchType);
            this.pnlTop.Controls.Add(this.lblUrlToMatch);
            this.pnlTop.Controls.Add(this.btnCompute);
            this.pnlTop.Controls.Add(this.txtUrlToMatch);
            this.pnlTop.Controls.Add(this.cmbUrlMatchType);
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Name = "pnlTop";
            // 
            // lblUrlMatchType
            // 
            resources.ApplyResources(this.lblUrlMatchType, "lblUrlMatchType");
            this.lblUrlMatchType.Name = "lblUrlMatchType";
            // 
            // lblUrlToMatch
            // 
            resources.ApplyResources(this.lblUrlToMatch, "lblUrlToMatch");
            this.lblUrlToMatch.Name = "lblUrlToMatch";
            // 
            // btnCompute
            // 
            this.btnCompute.BackColor = System.Drawing.Color.Lime;
            resources.ApplyResources(this.btnCompute, "btnCompute");
            this.btnCompute.Image = global::BrameVel.WinFormGui.Images.ImgResources.link_inspector_16_img;
            this.btnCompute.Name = "btnCompute";
            this.btnCompute.UseVisualStyleBackColor = false;
            this.btnCompute.Click += new System.EventHandler(this.btnCompute_Click);
            // 
            // txtUrlToMatch
            // 
            resources.ApplyResources(this.txtUrlToMatch, "txtUrlToMatch");
            this.txtUrlToMatch.Name = "txtUrlToMatch";
            this.txtUrlToMatch.Validating += new System.ComponentModel.CancelEventHandler(this.txtLinkUrl_Validating);
            // 
            // cmbUrlMatchType
            // 
            this.cmbUrlMatchType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUrlMatchType.DropDownWidth = 151;
            this.cmbUrlMatchType.FormattingEnabled = true;
            resources.ApplyResources(this.cmbUrlMatchType, "cmbUrlMatchType");
            this.cmbUrlMatchType.Name = "cmbUrlMatchType";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCopySourceURL,
            this.miBrowseSourceURL,
            this.miCopyDestinationURL,
            this.miBrowseDestinationURL,
            this.miShowInCode,
            this.miShowInDOM});
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            // 
            // miCopySourceURL
            // 
            this.miCopySourceURL.Name = "miCopySourceURL";
            resources.ApplyResources(this.miCopySourceURL, "miCopySourceURL");
            this.miCopySourceURL.Click += new System.EventHandler(this.miCopySourceURL_Click);
            // 
            // miBrowseSourceURL
            // 
            this.miBrowseSourceURL.Name = "miBrowseSourceURL";
            resources.ApplyResources(this.miBrowseSourceURL, "miBrowseSourceURL");
            this.miBrowseSourceURL.Click += new System.EventHandler(this.miBrowseSourceURL_Click);
            // 
            // miCopyDestinationURL
            // 
            this.miCopyDestinationURL.Name = "miCopyDestinationURL";
            resources.ApplyResources(this.miCopyDestinationURL, "miCopyDestinationURL");
            this.miCopyDestinationURL.Click += new System.EventHandler(this.miCopyDestinationURL_Click);
            // 
            // miBrowseDestinationURL
            // 
            this.miBrowseDestinationURL.Name = "miBrowseDestinationURL";
            resources.ApplyResources(this.miBrowseDestinationURL, "miBrowseDestinationURL");
            this.miBrowseDestinationURL.Click += new System.EventHandler(this.miBrowseDestinationURL_Click);
            // 
            // miShowInCode
            // 
            this.miShowInCode.Name = "miShowInCode";
            resources.ApplyResources(this.miShowInCode, "miShowInCode");
            this.miShowInCode.Click += new System.EventHandler(this.miShowInCode_Click);
            // 
            // miShowInDOM
            // 
            this.miShowInDOM.Name = "miShowInDOM";
            resources.ApplyResources(this.miShowInDOM, "miShowInDOM");
            this.miShowInDOM.Click += new System.EventHandler(this.miShowInDOM_Click);
            // 
            // colSourceUrl
            // 
            this.colSourceUrl.DataPropertyName = "SourceUrl";
            resources.ApplyResources(this.colSourceUrl, "colSourceUrl");
            this.colSourceUrl.Name = "colSourceUrl";
            this.colSourceUrl.ReadOnly = true;
            // 
            // colSourcePageTitle
            // 
            this.colSourcePageTitle.DataPropertyName = "SourcePageTitle";
            resources.ApplyResources(this.colSourcePageTitle, "colSourcePageTitle");
            this.colSourcePageTitle.Name = "colSourcePageTitle";
            this.colSourcePageTitle.ReadOnly = true;
            // 
            // colDestinationUrl
            // 
            this.colDestinationUrl.DataPropertyName = "AbsoluteUrl";
            resources.ApplyResources(this.colDestinationUrl, "colDestinationUrl");
            this.colDestinationUrl.Name = "colDestinationUrl";
            this.colDestinationUrl.ReadOnly = true;
            // 
            // colAnchorText
            // 
            this.colAnchorText.DataPropertyName = "AnchorText";
            this.colAnchorText.DividerWidth = 2;
            resources.ApplyResources(this.colAnchorText, "colAnchorText");
            this.colAnchorText.Name = "colAnchorText";
            this.colAnchorText.ReadOnly = true;
            // 
            // colCssPath
            // 
            this.colCssPath.DataPropertyName = "CssPath";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colCssPath.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.colCssPath, "colCssPath");
            this.colCssPath.Name = "colCssPath";
            this.colCssPath.ReadOnly = true;
            // 
            // colLinkType
            // 
            this.colLinkType.DataPropertyName = "LinkType";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colLinkType.DefaultCellStyle = dataGridViewCellStyle2;
            this.colLinkType.DividerWidth = 2;
            resources.ApplyResources(this.colLinkType, "colLinkType");
            this.colLinkType.Name = "colLinkType";
            this.colLinkType.ReadOnly = true;
            // 
            // colPageLinksComputingPR
            // 
            this.colPageLinksComputingPR.DataPropertyName = "PageLinksComputingPR";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colPageLinksComputingPR.DefaultCellStyle = dataGridViewCellStyle3;
            this.colPageLinksComputingPR.DividerWidth = 2;
            resources.ApplyResources(this.colPageLinksComputingPR, "colPageLinksComputingPR");
            this.colPageLinksComputingPR.Name = "colPageLinksComputingPR";
            this.colPageLinksComputingPR.ReadOnly = true;
            // 
            // colCanPassPR
            // 
            this.colCanPassPR.DataPropertyName = "CanPassPR";
            resources.ApplyResources(this.colCanPassPR, "colCanPassPR");
            this.colCanPassPR.Name = "colCanPassPR";
            this.colCanPassPR.ReadOnly = true;
            this.colCanPassPR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colDestinationReceivesPR
            // 
            this.colDestinationReceivesPR.DataPropertyName = "DestinationReceivesPR";
            resources.ApplyResources(this.colDestinationReceivesPR, "colDestinationReceivesPR");
            this.colDestinationReceivesPR.Name = "colDestinationReceivesPR";
            this.colDestinationReceivesPR.ReadOnly = true;
            this.colDestinationReceivesPR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colDestinationWastesPR
            // 
            this.colDestinationWastesPR.DataPropertyName = "DestinationWastesPR";
            this.colDestinationWastesPR.DividerWidth = 2;
            resources.ApplyResources(this.colDestinationWastesPR, "colDestinationWastesPR");
            this.colDestinationWastesPR.Name = "colDestinationWastesPR";
            this.colDestinationWastesPR.ReadOnly = true;
            this.colDestinationWastesPR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colNoFollow
            // 
            this.colNoFollow.DataPropertyName = "NoFollow";
            resources.ApplyResources(this.colNoFollow, "colNoFollow");
            this.colNoFollow.Name = "colNoFollow";
            this.colNoFollow.ReadOnly = true;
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
            // colSourcePageIndex
            // 
            this.colSourcePageIndex.DataPropertyName = "SourcePageIndex";
            resources.ApplyResources(this.colSourcePageIndex, "colSourcePageIndex");
            this.colSourcePageIndex.Name = "colSourcePageIndex";
            this.colSourcePageIndex.ReadOnly = true;
            this.colSourcePageIndex.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colSourcePageIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colSourcePageFollow
            // 
            this.colSourcePageFollow.DataPropertyName = "SourcePageFollow";
            resources.ApplyResources(this.colSourcePageFollow, "colSourcePageFollow");
            this.colSourcePageFollow.Name = "colSourcePageFollow";
            this.colSourcePageFollow.ReadOnly = true;
            this.colSourcePageFollow.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colSourcePageFollow.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colSourceIsCanonical
            // 
            this.colSourceIsCanonical.DataPropertyName = "SourcePageIsCanonical";
            this.colSourceIsCanonical.DividerWidth = 2;
            resources.ApplyResources(this.colSourceIsCanonical, "colSourceIsCanonical");
            this.colSourceIsCanonical.Name = "colSourceIsCanonical";
            this.colSourceIsCanonical.ReadOnly = true;
            this.colSourceIsCanonical.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colDestinationPageIndex
            // 
            this.colDestinationPageIndex.DataPropertyName = "DestinationPageIndex";
            resources.ApplyResources(this.colDestinationPageIndex, "colDestinationPageIndex");
            this.colDestinationPageIndex.Name = "colDestinationPageIndex";
            this.colDestinationPageIndex.ReadOnly = true;
            this.colDestinationPageIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colDestinationPageFollow
            // 
            this.colDestinationPageFollow.DataPropertyName = "DestinationPageFollow";
            resources.ApplyResources(this.colDestinationPageFollow, "colDestinationPageFollow");
            this.colDestinationPageFollow.Name = "colDestinationPageFollow";
            this.colDestinationPageFollow.ReadOnly = true;
            this.colDestinationPageFollow.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colDestinationPageIsCanonical
            // 
            this.colDestinationPageIsCanonical.DataPropertyName = "DestinationPageIsCanonical";
            resources.ApplyResources(this.colDestinationPageIsCanonical, "colDestinationPageIsCanonical");
            this.colDestinationPageIsCanonical.Name = "colDestinationPageIsCanonical";
            this.colDestinationPageIsCanonical.ReadOnly = true;
            this.colDestinationPageIsCanonical.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colDestinationHopsText
            // 
            this.colDestinationHopsText.DataPropertyName = "DestinationHopsText";
            this.colDestinationHopsText.DividerWidth = 2;
            resources.ApplyResources(this.colDestinationHopsText, "colDestinationHopsText");
            this.colDestinationHopsText.Name = "colDestinationHopsText";
            this.colDestinationHopsText.ReadOnly = true;
            // 
            // colTitleValue
            // 
            this.colTitleValue.DataPropertyName = "Title";
            resources.ApplyResources(this.colTitleValue, "colTitleValue");
            this.colTitleValue.Name = "colTitleValue";
            this.colTitleValue.ReadOnly = true;
            // 
            // colTarget
            // 
            this.colTarget.DataPropertyName = "Target";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colTarget.DefaultCellStyle = dataGridViewCellStyle4;
            this.colTarget.DividerWidth = 2;
            resources.ApplyResources(this.colTarget, "colTarget");
            this.colTarget.Name = "colTarget";
            this.colTarget.ReadOnly = true;
            // 
            // colRel
            // 
            this.colRel.DataPropertyName = "Rel";
            resources.ApplyResources(this.colRel, "colRel");
            this.colRel.Name = "colRel";
            this.colRel.ReadOnly = true;
            // 
            // colLine
            // 
            this.colLine.DataPropertyName = "LineNumber";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colLine.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.colLine, "colLine");
            this.colLine.Name = "colLine";
            this.colLine.ReadOnly = true;
            this.colLine.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colPosition
            // 
            this.colPosition.DataPropertyName = "LinePosition";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colPosition.DefaultCellStyle = dataGridViewCellStyle6;
            this.colPosition.DividerWidth = 2;
            resources.ApplyResources(this.colPosition, "colPosition");
            this.colPosition.Name = "colPosition";
            this.colPosition.ReadOnly = true;
            this.colPosition.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colHRef
            // 
            this.colHRef.DataPropertyName = "HRef";
            resources.ApplyResources(this.colHRef, "colHRef");
            this.colHRef.Name = "colHRef";
            this.colHRef.ReadOnly = true;
            // 
            // colSourceLanguage
            // 
            resources.ApplyResources(this.colSourceLanguage, "colSourceLanguage");
            this.colSourceLanguage.Name = "colSourceLanguage";
            this.colSourceLanguage.ReadOnly = true;
            // 
            // colDestinationLanguage
            // 
            resources.ApplyResources(this.colDestinationLanguage, "colDestinationLanguage");
            this.colDestinationLanguage.Name = "colDestinationLanguage";
            this.colDestinationLanguage.ReadOnly = true;
            // 
            // LinksInspectorForm
            // 
            this.AcceptButton = this.btnCompute;
            this.AutoHideBottomPanes = true;
            this.AutoHideRightPanes = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "LinksInspectorForm";
            this.Controls.SetChildIndex(this.tableLayoutPanel, 0);
            this.tableLayoutPanel.ResumeLayout(false);
            this.pnlTabs.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabSummary.ResumeLayout(false);
            this.tabSummary.PerformLayout();
            this.panelSummary.ResumeLayout(false);
            this.panelSummary.PerformLayout();
            this.tsSummary.ResumeLayout(false);
            this.tsSummary.PerformLayout();
            this.tabLinkList.ResumeLayout(false);
            this.tabLinkList.PerformLayout();
            this.tsLinkList.ResumeLayout(false);
            this.tsLinkList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.tabLinksByLinkType.ResumeLayout(false);
            this.tabLinksByAnchorText.ResumeLayout(false);
            this.tabLinksByRootDomain.ResumeLayout(false);
            this.tabLinksByHostName.ResumeLayout(false);
            this.tabMatchingPages.ResumeLayout(false);
            this.tabNonMatchingPages.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Panel pnlTop;
        private BrameVel.WinFormGui.Controls.WatermarkTextbox txtUrlToMatch;
        private System.Windows.Forms.ComboBox cmbUrlMatchType;
        private System.Windows.Forms.Button btnCompute;
        private BrameVel.WinFormGui.Controls.DataGridViewEx grid;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabLinkList;
        private System.Windows.Forms.TabPage tabLinksByRootDomain;
        private System.Windows.Forms.TabPage tabLinksByAnchorText;
        private System.Windows.Forms.Label lblUrlMatchType;
        private System.Windows.Forms.Label lblUrlToMatch;
        private System.Windows.Forms.TabPage tabLinksByHostName;
        private BrameVel.WinFormGui.Controls.SuggestionTreeLinks suggTreeLinksByRootDomain;
        private BrameVel.WinFormGui.Controls.SuggestionTreeLinks suggTreeLinksByHostName;
        private BrameVel.WinFormGui.Controls.SuggestionTreeLinks suggTreeLinksByAnchorText;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem miCopySourceURL;
        private System.Windows.Forms.ToolStripMenuItem miBrowseSourceURL;
        private System.Windows.Forms.ToolStripMenuItem miCopyDestinationURL;
        private System.Windows.Forms.ToolStripMenuItem miBrowseDestinationURL;
        private System.Windows.Forms.TabPage tabSummary;
        private BrameVel.WinFormGui.Controls.BreakDownPieGraphStringLinks pieRootDomain;
        private BrameVel.WinFormGui.Controls.BreakDownPieGraphStringLinks pieHostName;
        private BrameVel.WinFormGui.Controls.BreakDownPieGraphStringLinks pieAnchorText;
        private BrameVel.WinFormGui.Controls.BreakDownPieGraphBoolLinks pieFollowNoFollow;
        private System.Windows.Forms.ToolStrip tsLinkList;
        private System.Windows.Forms.ToolStripLabel tsLblLinksFound;
        private System.Windows.Forms.ToolStripTextBox tsTxtLinksFound;
        private System.Windows.Forms.Panel pnlTabs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private BrameVel.WinFormGui.Controls.BreakDownPieGraphBoolLinks pieCanPassPR;
        private System.Windows.Forms.ToolStripMenuItem miShowInCode;
        private System.Windows.Forms.ToolStripMenuItem miShowInDOM;
        private System.Windows.Forms.ToolStripDropDownButton tsDrpExportTo;
        private System.Windows.Forms.ToolStripMenuItem tsMiExportToExcel;
        private System.Windows.Forms.ToolStripMenuItem tsMiExportToCSV;
        private System.Windows.Forms.ToolStripLabel tsLblMatchingPages;
        private System.Windows.Forms.ToolStripTextBox tsTxtMatchingPages;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.LinkLabel lnkRootDomain;
        private System.Windows.Forms.LinkLabel lnkHostName;
        private System.Windows.Forms.LinkLabel lnkAnchorText;
        private System.Windows.Forms.TabPage tabNonMatchingPages;
        private BrameVel.WinFormGui.Controls.SuggestionGridP suggGridNonMatchingPages;
        private System.Windows.Forms.TabPage tabMatchingPages;
        private BrameVel.WinFormGui.Controls.SuggestionGridP suggGridMatchingPages;
        private BrameVel.WinFormGui.Controls.BreakDownPieGraphStringLinks pieLinkType;
        private System.Windows.Forms.TabPage tabLinksByLinkType;
        private BrameVel.WinFormGui.Controls.SuggestionTreeLinks suggTreeLinksByLinkType;
        private System.Windows.Forms.LinkLabel lnkLinkType;
        private System.Windows.Forms.ToolStrip tsSummary;
        private System.Windows.Forms.ToolStripLabel tsLnkViewLinkList;
        private System.Windows.Forms.ToolStripTextBox tsTxtSummaryLinksFound;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel tsLnkViewMatchingPages;
        private System.Windows.Forms.ToolStripTextBox tsTxtSummaryMatchingPages;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripLabel tsLnkViewNonMatchingPages;
        private System.Windows.Forms.ToolStripTextBox tsTxtSummaryNonMatchingPages;
        private System.Windows.Forms.ToolStripButton tsBtnShowHideColumns;
        private System.Windows.Forms.ToolStripLabel tsLblShowWhat;
        private System.Windows.Forms.ToolStripComboBox tsCmbShowWhat;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripLabel tsLblShown;
        private System.Windows.Forms.ToolStripTextBox tsTxtShown;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripDropDownButton tsDrpAddSA;
        private System.Windows.Forms.ToolStripMenuItem miAddSaSourceURL;
        private System.Windows.Forms.ToolStripMenuItem miAddSaDestinationURL;
        private System.Windows.Forms.ToolStripDropDownButton tsDrpAddMoz;
        private System.Windows.Forms.ToolStripMenuItem miAddMozSourceURL;
        private System.Windows.Forms.ToolStripMenuItem miAddMozDestinationURL;
        private System.Windows.Forms.ToolStripDropDownButton tsDrpAddBwt;
        private System.Windows.Forms.ToolStripMenuItem miAddBwtSourceURL;
        private System.Windows.Forms.ToolStripMenuItem miAddBwtDestinationURL;
        private System.Windows.Forms.Panel panelSummary;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSourceUrl;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSourcePageTitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDestinationUrl;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAnchorText;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCssPath;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLinkType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPageLinksComputingPR;
        private System.Windows.Forms.DataGridViewImageColumn colCanPassPR;
        private System.Windows.Forms.DataGridViewImageColumn colDestinationReceivesPR;
        private System.Windows.Forms.DataGridViewImageColumn colDestinationWastesPR;
        private System.Windows.Forms.DataGridViewImageColumn colNoFollow;
        private System.Windows.Forms.DataGridViewImageColumn colSponsored;
        private System.Windows.Forms.DataGridViewImageColumn colUgc;
        private System.Windows.Forms.DataGridViewImageColumn colSourcePageIndex;
        private System.Windows.Forms.DataGridViewImageColumn colSourcePageFollow;
        private System.Windows.Forms.DataGridViewImageColumn colSourceIsCanonical;
        private System.Windows.Forms.DataGridViewImageColumn colDestinationPageIndex;
        private System.Windows.Forms.DataGridViewImageColumn colDestinationPageFollow;
        private System.Windows.Forms.DataGridViewImageColumn colDestinationPageIsCanonical;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDestinationHopsText;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTitleValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTarget;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRel;
        private System.Windows.Forms.DataGridViewLinkColumn colLine;
        private System.Windows.Forms.DataGridViewLinkColumn colPosition;
        private System.Windows.Forms.DataGridViewTextBoxColumn colHRef;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSourceLanguage;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDestinationLanguage;
    }
}
