namespace BrameVel.WinFormGui.Forms
{
	using System.Windows.Forms;
    using System;
	using BrameVel.WinFormGui.Controls;
    using BrameVel.WinFormGui.Controls.BreakDownPie;

    partial class ImagesInspectorForm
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
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImagesInspectorForm));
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabSummary = new System.Windows.Forms.TabPage();
            this.histFilterSummary = new BrameVel.WinFormGui.Controls.HistogramGraphWrapper();
            this.tsSummary = new System.Windows.Forms.ToolStrip();
            this.tsLnkSummaryImgTagsFound = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtSummaryImgTagsFound = new System.Windows.Forms.ToolStripTextBox();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lnkDetailsImagesByDomain = new System.Windows.Forms.LinkLabel();
            this.pieImagesByDomain = new BrameVel.WinFormGui.Controls.BreakDownPie.BreakDownPieGraphStringImages();
            this.piePagesByImage = new BrameVel.WinFormGui.Controls.BreakDownPie.BreakDownPieGraphStringImages();
            this.pieImagesByProtocol = new BrameVel.WinFormGui.Controls.BreakDownPie.BreakDownPieGraphStringImages();
            this.lnkDetailsPagesByImage = new System.Windows.Forms.LinkLabel();
            this.lnkDetailsImagesByProtocol = new System.Windows.Forms.LinkLabel();
            this.pieImagesByStatusCode2 = new BrameVel.WinFormGui.Controls.BreakDownPie.BreakDownPieGraphStatusCodeEnumImages();
            this.lnkDetailsImagesByStatusCode = new System.Windows.Forms.LinkLabel();
            this.pieAltPresence = new BrameVel.WinFormGui.Controls.BreakDownPie.BreakDownPieGraphBoolImages();
            this.pieTitlePresence = new BrameVel.WinFormGui.Controls.BreakDownPie.BreakDownPieGraphBoolImages();
            this.tabImageList = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.histFilter = new BrameVel.WinFormGui.Controls.HistogramGraphWrapper();
            this.grid = new BrameVel.WinFormGui.Controls.DataGridViewEx();
            this.colPageUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colImageUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colImageSrc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colImageAlt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colImageTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colImageWidth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colImageHeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colActImageWidth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colActImageHeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colActImageWeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colImgFileSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colImageStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colImageStatusCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colImageContentType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLine = new System.Windows.Forms.DataGridViewLinkColumn();
            this.colPosition = new System.Windows.Forms.DataGridViewLinkColumn();
            this.tsImageList = new System.Windows.Forms.ToolStrip();
            this.tsLblShowWhat = new System.Windows.Forms.ToolStripLabel();
            this.tsCmbShowWhat = new System.Windows.Forms.ToolStripComboBox();
            this.tsLblShown = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtShown = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.sbShowAsContent = new System.Windows.Forms.ToolStripSplitButton();
            this.miContentAsSourcePage = new System.Windows.Forms.ToolStripMenuItem();
            this.miContentAsDestinationImage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnOptimizeImage = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnShowHideColumns = new System.Windows.Forms.ToolStripButton();
            this.tsDrpExportTo = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsMiExportToExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMiExportToCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnAddSA = new System.Windows.Forms.ToolStripButton();
            this.tsBtnAddBwt = new System.Windows.Forms.ToolStripButton();
            this.tsBtnAddMoz = new System.Windows.Forms.ToolStripButton();
            this.tabPagesByImages = new System.Windows.Forms.TabPage();
            this.suggTreePagesByImage = new BrameVel.WinFormGui.Controls.SuggestionTreeImagesString();
            this.tabImagesByDomain = new System.Windows.Forms.TabPage();
            this.suggTreeImagesByDomain = new BrameVel.WinFormGui.Controls.SuggestionTreeImagesString();
            this.tabImagesByProtocol = new System.Windows.Forms.TabPage();
            this.suggTreeImagesByProtocol = new BrameVel.WinFormGui.Controls.SuggestionTreeImagesString();
            this.tabImagesByStatusCode = new System.Windows.Forms.TabPage();
            this.suggTreeImagesByStatusCode = new BrameVel.WinFormGui.Controls.SuggestionTreeImagesStatusCodeEnum();
            this.tabUniqueUrls = new System.Windows.Forms.TabPage();
            this.gridImgUrls = new BrameVel.WinFormGui.Controls.DataGridViewEx();
            this.colAbsoluteUri = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWidth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBytes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFileSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatusCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCrawlStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colContentType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miCopyPageURL = new System.Windows.Forms.ToolStripMenuItem();
            this.miBrowsePageURL = new System.Windows.Forms.ToolStripMenuItem();
            this.miCopyImageURL = new System.Windows.Forms.ToolStripMenuItem();
            this.miBrowseImageURL = new System.Windows.Forms.ToolStripMenuItem();
            this.miShowInCode = new System.Windows.Forms.ToolStripMenuItem();
            this.miShowInDOM = new System.Windows.Forms.ToolStripMenuItem();
            this.miOptimizeImage_Sep = new System.Windows.Forms.ToolStripSeparator();
            this.miOptimizeImage = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuImgRes = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miCopyImageURL_ImgRes = new System.Windows.Forms.ToolStripMenuItem();
            this.miBrowseImage_ImgRes = new System.Windows.Forms.ToolStripMenuItem();
            this.miOptimizeImage_Sep_ImgRes = new System.Windows.Forms.ToolStripSeparator();
            this.miOptimizeImage_ImgRes = new System.Windows.Forms.ToolStripMenuItem();
            this.lnkShowSummary = new System.Windows.Forms.LinkLabel();
            this.tabControl.SuspendLayout();
            this.tabSummary.SuspendLayout();
            this.tsSummary.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.tabImageList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.tsImageList.SuspendLayout();
            this.tabPagesByImages.SuspendLayout();
            this.tabImagesByDomain.SuspendLayout();
            this.tabImagesByProtocol.SuspendLayout();
            this.tabImagesByStatusCode.SuspendLayout();
            this.tabUniqueUrls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridImgUrls)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.contextMenuImgRes.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.tabSummary);
            this.tabControl.Controls.Add(this.tabImageList);
            this.tabControl.Controls.Add(this.tabPagesByImages);
            this.tabControl.Controls.Add(this.tabImagesByDomain);
            this.tabControl.Controls.Add(this.tabImagesByProtocol);
            this.tabControl.Controls.Add(this.tabImagesByStatusCode);
            this.tabControl.Controls.Add(this.tabUniqueUrls);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl_Selecting);
            this.tabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl_Selected);
            // 
            // tabSummary
            // 
            this.tabSummary.Controls.Add(this.histFilterSummary);
            this.tabSummary.Controls.Add(this.tsSummary);
            this.tabSummary.Controls.Add(this.tableLayoutPanel);
            resources.ApplyResources(this.tabSummary, "tabSummary");
            this.tabSummary.Name = "tabSummary";
            this.tabSummary.UseVisualStyleBackColor = true;
            // 
            // histFilterSummary
            // 
            resources.ApplyResources(this.histFilterSummary, "histFilterSummary");
            this.histFilterSummary.BorderColor = System.Drawing.Color.Black;
            this.histFilterSummary.CenterXAxis = false;
            this.histFilterSummary.KeepSelection = true;
            this.histFilterSummary.LabelsAlwaysVertical = false;
            this.histFilterSummary.Mode = BrameVel.WinFormGui.Controls.HistogramGraph2.MouseMode.Zoom;
            this.histFilterSummary.Name = "histFilterSummary";
            this.histFilterSummary.NavigateEnabled = false;
            this.histFilterSummary.NoGraphAvailable = null;
            this.histFilterSummary.SelectedBarIndex = -1;
            this.histFilterSummary.ShowBorder = false;
            this.histFilterSummary.TitleFont = null;
            this.histFilterSummary.Type = BrameVel.WinFormGui.Controls.HistogramGraph2.ChartType.Cylinders3D;
            // 
            // tsSummary
            // 
            this.tsSummary.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsSummary.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLnkSummaryImgTagsFound,
            this.tsTxtSummaryImgTagsFound});
            resources.ApplyResources(this.tsSummary, "tsSummary");
            this.tsSummary.Name = "tsSummary";
            // 
            // tsLnkSummaryImgTagsFound
            // 
            this.tsLnkSummaryImgTagsFound.IsLink = true;
            this.tsLnkSummaryImgTagsFound.Name = "tsLnkSummaryImgTagsFound";
            resources.ApplyResources(this.tsLnkSummaryImgTagsFound, "tsLnkSummaryImgTagsFound");
            // 
            // tsTxtSummaryImgTagsFound
            // 
            resources.ApplyResources(this.tsTxtSummaryImgTagsFound, "tsTxtSummaryImgTagsFound");
            this.tsTxtSummaryImgTagsFound.Name = "tsTxtSummaryImgTagsFound";
            this.tsTxtSummaryImgTagsFound.ReadOnly = true;
            this.tsTxtSummaryImgTagsFound.Click += new System.EventHandler(this.tsTxtSummaryImgTagsFound_Click);
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.lnkDetailsImagesByDomain, 2, 1);
            this.tableLayoutPanel.Controls.Add(this.pieImagesByDomain, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.piePagesByImage, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.pieImagesByProtocol, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.lnkDetailsPagesByImage, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.lnkDetailsImagesByProtocol, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.pieImagesByStatusCode2, 2, 2);
            this.tableLayoutPanel.Controls.Add(this.lnkDetailsImagesByStatusCode, 2, 3);
            this.tableLayoutPanel.Controls.Add(this.pieAltPresence, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.pieTitlePresence, 2, 4);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // lnkDetailsImagesByDomain
            // 
            resources.ApplyResources(this.lnkDetailsImagesByDomain, "lnkDetailsImagesByDomain");
            this.lnkDetailsImagesByDomain.Name = "lnkDetailsImagesByDomain";
            this.lnkDetailsImagesByDomain.TabStop = true;
            // 
            // pieImagesByDomain
            // 
            this.pieImagesByDomain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pieImagesByDomain.ConnectLabels = true;
            resources.ApplyResources(this.pieImagesByDomain, "pieImagesByDomain");
            this.pieImagesByDomain.DoNotOverlapLabels = true;
            this.pieImagesByDomain.LegendPosition = BrameVel.WinFormGui.Controls.LegendPositionEnum.Top;
            this.pieImagesByDomain.MinDistanceFromBorder = 0;
            this.pieImagesByDomain.Name = "pieImagesByDomain";
            this.pieImagesByDomain.NavigateEnabled = false;
            this.pieImagesByDomain.ShowLegend = false;
            this.pieImagesByDomain.UseValues = false;
            this.pieImagesByDomain.VerticallyAlignLabels = true;
            // 
            // piePagesByImage
            // 
            this.piePagesByImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.piePagesByImage.ConnectLabels = true;
            resources.ApplyResources(this.piePagesByImage, "piePagesByImage");
            this.piePagesByImage.DoNotOverlapLabels = true;
            this.piePagesByImage.LegendPosition = BrameVel.WinFormGui.Controls.LegendPositionEnum.Top;
            this.piePagesByImage.MinDistanceFromBorder = 0;
            this.piePagesByImage.Name = "piePagesByImage";
            this.piePagesByImage.NavigateEnabled = false;
            this.piePagesByImage.ShowLegend = false;
            this.piePagesByImage.UseValues = false;
            this.piePagesByImage.VerticallyAlignLabels = true;
            // 
            // pieImagesByProtocol
            // 
            this.pieImagesByProtocol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pieImagesByProtocol.ConnectLabels = true;
            resources.ApplyResources(this.pieImagesByProtocol, "pieImagesByProtocol");
            this.pieImagesByProtocol.DoNotOverlapLabels = true;
            this.pieImagesByProtocol.LegendPosition = BrameVel.WinFormGui.Controls.LegendPositionEnum.Top;
            this.pieImagesByProtocol.MinDistanceFromBorder = 0;
            this.pieImagesByProtocol.Name = "pieImagesByProtocol";
            this.pieImagesByProtocol.NavigateEnabled = false;
            this.pieImagesByProtocol.ShowLegend = false;
            this.pieImagesByProtocol.UseValues = false;
            this.pieImagesByProtocol.VerticallyAlignLabels = true;
            // 
            // lnkDetailsPagesByImage
            // 
            resources.ApplyResources(this.lnkDetailsPagesByImage, "lnkDetailsPagesByImage");
            this.lnkDetailsPagesByImage.Name = "lnkDetailsPagesByImage";
            this.lnkDetailsPagesByImage.TabStop = true;
            // 
            // lnkDetailsImagesByProtocol
            // 
            resources.ApplyResources(this.lnkDetailsImagesByProtocol, "lnkDetailsImagesByProtocol");
            this.lnkDetailsImagesByProtocol.Name = "lnkDetailsImagesByProtocol";
            this.lnkDetailsImagesByProtocol.TabStop = true;
            // 
            // pieImagesByStatusCode2
            // 
            this.pieImagesByStatusCode2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pieImagesByStatusCode2.ConnectLabels = true;
            resources.ApplyResources(this.pieImagesByStatusCode2, "pieImagesByStatusCode2");
            this.pieImagesByStatusCode2.DoNotOverlapLabels = true;
            this.pieImagesByStatusCode2.LegendPosition = BrameVel.WinFormGui.Controls.LegendPositionEnum.Top;
            this.pieImagesByStatusCode2.MinDistanceFromBorder = 0;
            this.pieImagesByStatusCode2.Name = "pieImagesByStatusCode2";
            this.pieImagesByStatusCode2.NavigateEnabled = false;
            this.pieImagesByStatusCode2.ShowLegend = false;
            this.pieImagesByStatusCode2.UseValues = false;
            this.pieImagesByStatusCode2.VerticallyAlignLabels = true;
            // 
            // lnkDetailsImagesByStatusCode
            // 
            resources.ApplyResources(this.lnkDetailsImagesByStatusCode, "lnkDetailsImagesByStatusCode");
            this.lnkDetailsImagesByStatusCode.Name = "lnkDetailsImagesByStatusCode";
            this.lnkDetailsImagesByStatusCode.TabStop = true;
            // 
            // pieAltPresence
            // 
            this.pieAltPresence.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pieAltPresence.ConnectLabels = true;
            resources.ApplyResources(this.pieAltPresence, "pieAltPresence");
            this.pieAltPresence.DoNotOverlapLabels = true;
            this.pieAltPresence.LegendPosition = BrameVel.WinFormGui.Controls.LegendPositionEnum.Top;
            this.pieAltPresence.MinDistanceFromBorder = 0;
            this.pieAltPresence.Name = "pieAltPresence";
            this.pieAltPresence.NavigateEnabled = false;
            this.pieAltPresence.ShowLegend = false;
            this.pieAltPresence.UseValues = false;
            this.pieAltPresence.VerticallyAlignLabels = true;
            // 
            // pieTitlePresence
            // 
            this.pieTitlePresence.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pieTitlePresence.ConnectLabels = true;
            resources.ApplyResources(this.pieTitlePresence, "pieTitlePresence");
            this.pieTitlePresence.DoNotOverlapLabels = true;
            this.pieTitlePresence.LegendPosition = BrameVel.WinFormGui.Controls.LegendPositionEnum.Top;
            this.pieTitlePresence.MinDistanceFromBorder = 0;
            this.pieTitlePresence.Name = "pieTitlePresence";
            this.pieTitlePresence.NavigateEnabled = false;
            this.pieTitlePresence.ShowLegend = false;
            this.pieTitlePresence.UseValues = false;
            this.pieTitlePresence.VerticallyAlignLabels = true;
            // 
            // tabImageList
            // 
            this.tabImageList.Controls.Add(this.splitContainer1);
            this.tabImageList.Controls.Add(this.tsImageList);
            resources.ApplyResources(this.tabImageList, "tabImageList");
            this.tabImageList.Name = "tabImageList";
            this.tabImageList.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.histFilter);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.grid);
            // 
            // histFilter
            // 
            resources.ApplyResources(this.histFilter, "histFilter");
            this.histFilter.BorderColor = System.Drawing.Color.Black;
            this.histFilter.CenterXAxis = false;
            this.histFilter.KeepSelection = true;
            this.histFilter.LabelsAlwaysVertical = false;
            this.histFilter.Mode = BrameVel.WinFormGui.Controls.HistogramGraph2.MouseMode.Zoom;
            this.histFilter.Name = "histFilter";
            this.histFilter.NavigateEnabled = false;
            this.histFilter.NoGraphAvailable = null;
            this.histFilter.SelectedBarIndex = -1;
            this.histFilter.ShowBorder = true;
            this.histFilter.TitleFont = null;
            this.histFilter.Type = BrameVel.WinFormGui.Controls.HistogramGraph2.ChartType.Cylinders3D;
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
            this.colPageUrl,
            this.colImageUrl,
            this.colImageSrc,
            this.colImageAlt,
            this.colImageTitle,
            this.colImageWidth,
            this.colImageHeight,
            this.colActImageWidth,
            this.colActImageHeight,
            this.colActImageWeight,
            this.colImgFileSize,
            this.colImageStatus,
            this.colImageStatusCode,
            this.colImageContentType,
            this.colLine,
            this.colPosition});
            this.grid.EnableColumnsSelection = true;
            this.grid.MandatoryColumns = null;
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowContextMenu = null;
            this.grid.ShowRowNumbers = true;
            this.grid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grid_CellFormatting);
            this.grid.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grid_CellMouseDown);
            this.grid.SelectionChanged += new System.EventHandler(this.grid_SelectionChanged);
            // 
            // colPageUrl
            // 
            this.colPageUrl.DataPropertyName = "SourceUrl";
            resources.ApplyResources(this.colPageUrl, "colPageUrl");
            this.colPageUrl.Name = "colPageUrl";
            this.colPageUrl.ReadOnly = true;
            // 
            // colImageUrl
            // 
            this.colImageUrl.DataPropertyName = "Url";
            resources.ApplyResources(this.colImageUrl, "colImageUrl");
            this.colImageUrl.Name = "colImageUrl";
            this.colImageUrl.ReadOnly = true;
            // 
            // colImageSrc
            // 
            this.colImageSrc.DataPropertyName = "Src";
            resources.ApplyResources(this.colImageSrc, "colImageSrc");
            this.colImageSrc.Name = "colImageSrc";
            this.colImageSrc.ReadOnly = true;
            // 
            // colImageAlt
            // 
            this.colImageAlt.DataPropertyName = "Alt";
            resources.ApplyResources(this.colImageAlt, "colImageAlt");
            this.colImageAlt.Name = "colImageAlt";
            this.colImageAlt.ReadOnly = true;
            // 
            // colImageTitle
            // 
            this.colImageTitle.DataPropertyName = "Title";
            resources.ApplyResources(this.colImageTitle, "colImageTitle");
            this.colImageTitle.Name = "colImageTitle";
            this.colImageTitle.ReadOnly = true;
            // 
            // colImageWidth
            // 
            this.colImageWidth.DataPropertyName = "Width";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.colImageWidth.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.colImageWidth, "colImageWidth");
            this.colImageWidth.Name = "colImageWidth";
            this.colImageWidth.ReadOnly = true;
            // 
            // colImageHeight
            // 
            this.colImageHeight.DataPropertyName = "Height";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.colImageHeight.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.colImageHeight, "colImageHeight");
            this.colImageHeight.Name = "colImageHeight";
            this.colImageHeight.ReadOnly = true;
            // 
            // colActImageWidth
            // 
            this.colActImageWidth.DataPropertyName = "ImgWidth";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.colActImageWidth.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.colActImageWidth, "colActImageWidth");
            this.colActImageWidth.Name = "colActImageWidth";
            this.colActImageWidth.ReadOnly = true;
            // 
            // colActImageHeight
            // 
            this.colActImageHeight.DataPropertyName = "ImgHeight";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.colActImageHeight.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.colActImageHeight, "colActImageHeight");
            this.colActImageHeight.Name = "colActImageHeight";
            this.colActImageHeight.ReadOnly = true;
            // 
            // colActImageWeight
            // 
            this.colActImageWeight.DataPropertyName = "ImgBytes";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.colActImageWeight.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.colActImageWeight, "colActImageWeight");
            this.colActImageWeight.Name = "colActImageWeight";
            this.colActImageWeight.ReadOnly = true;
            // 
            // colImgFileSize
            // 
            this.colImgFileSize.DataPropertyName = "ImgBytes";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.colImgFileSize.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.colImgFileSize, "colImgFileSize");
            this.colImgFileSize.Name = "colImgFileSize";
            this.colImgFileSize.ReadOnly = true;
            // 
            // colImageStatus
            // 
            this.colImageStatus.DataPropertyName = "ImageStatusCodeInt";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colImageStatus.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.colImageStatus, "colImageStatus");
            this.colImageStatus.Name = "colImageStatus";
            this.colImageStatus.ReadOnly = true;
            // 
            // colImageStatusCode
            // 
            this.colImageStatusCode.DataPropertyName = "ImageStatusCodeText";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colImageStatusCode.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.colImageStatusCode, "colImageStatusCode");
            this.colImageStatusCode.Name = "colImageStatusCode";
            this.colImageStatusCode.ReadOnly = true;
            // 
            // colImageContentType
            // 
            this.colImageContentType.DataPropertyName = "ContentType";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colImageContentType.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.colImageContentType, "colImageContentType");
            this.colImageContentType.Name = "colImageContentType";
            this.colImageContentType.ReadOnly = true;
            // 
            // colLine
            // 
            this.colLine.DataPropertyName = "LineNumber";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colLine.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(this.colLine, "colLine");
            this.colLine.Name = "colLine";
            this.colLine.ReadOnly = true;
            // 
            // colPosition
            // 
            this.colPosition.DataPropertyName = "LinePosition";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colPosition.DefaultCellStyle = dataGridViewCellStyle11;
            resources.ApplyResources(this.colPosition, "colPosition");
            this.colPosition.Name = "colPosition";
            this.colPosition.ReadOnly = true;
            // 
            // tsImageList
            // 
            this.tsImageList.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsImageList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLblShowWhat,
            this.tsCmbShowWhat,
            this.tsLblShown,
            this.tsTxtShown,
            this.toolStripSeparator5,
            this.sbShowAsContent,
            this.toolStripSeparator2,
            this.tsBtnOptimizeImage,
            this.toolStripSeparator6,
            this.tsBtnShowHideColumns,
            this.tsDrpExportTo,
            this.toolStripSeparator3,
            this.tsBtnAddSA,
            this.tsBtnAddBwt,
            this.tsBtnAddMoz});
            resources.ApplyResources(this.tsImageList, "tsImageList");
            this.tsImageList.Name = "tsImageList";
            // 
            // tsLblShowWhat
            // 
            this.tsLblShowWhat.Name = "tsLblShowWhat";
            resources.ApplyResources(this.tsLblShowWhat, "tsLblShowWhat");
            this.tsLblShowWhat.Click += new System.EventHandler(this.tsLblShowWhat_Click);
            // 
            // tsCmbShowWhat
            // 
            this.tsCmbShowWhat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tsCmbShowWhat.DropDownWidth = 440;
            this.tsCmbShowWhat.Name = "tsCmbShowWhat";
            resources.ApplyResources(this.tsCmbShowWhat, "tsCmbShowWhat");
            this.tsCmbShowWhat.SelectedIndexChanged += new System.EventHandler(this.tsCmbShowWhat_SelectedIndexChanged);
            this.tsCmbShowWhat.Click += new System.EventHandler(this.tsCmbShowWhat_Click);
            // 
            // tsLblShown
            // 
            this.tsLblShown.Name = "tsLblShown";
            resources.ApplyResources(this.tsLblShown, "tsLblShown");
            this.tsLblShown.Click += new System.EventHandler(this.tsLblShown_Click);
            // 
            // tsTxtShown
            // 
            resources.ApplyResources(this.tsTxtShown, "tsTxtShown");
            this.tsTxtShown.Name = "tsTxtShown";
            this.tsTxtShown.ReadOnly = true;
            this.tsTxtShown.Click += new System.EventHandler(this.tsTxtShown_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // sbShowAsContent
            // 
            this.sbShowAsContent.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miContentAsSourcePage,
            this.miContentAsDestinationImage});
            this.sbShowAsContent.Image = global::BrameVel.WinFormGui.Images.ImgResources.Resource_Bitmap_16x16;
            resources.ApplyResources(this.sbShowAsContent, "sbShowAsContent");
            this.sbShowAsContent.Name = "sbShowAsContent";
            this.sbShowAsContent.Click += new System.EventHandler(this.sbShowAsContent_Click);
            // 
            // miContentAsSourcePage
            // 
            this.miContentAsSourcePage.Image = global::BrameVel.WinFormGui.Images.ImgResources.Web_HTML_16x16;
            this.miContentAsSourcePage.Name = "miContentAsSourcePage";
            resources.ApplyResources(this.miContentAsSourcePage, "miContentAsSourcePage");
            this.miContentAsSourcePage.Click += new System.EventHandler(this.miContentAsSsourcePage_Click);
            // 
            // miContentAsDestinationImage
            // 
            this.miContentAsDestinationImage.Checked = true;
            this.miContentAsDestinationImage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.miContentAsDestinationImage.Image = global::BrameVel.WinFormGui.Images.ImgResources.Resource_Bitmap_16x16;
            this.miContentAsDestinationImage.Name = "miContentAsDestinationImage";
            resources.ApplyResources(this.miContentAsDestinationImage, "miContentAsDestinationImage");
            this.miContentAsDestinationImage.Click += new System.EventHandler(this.miContentAsDestinationImage_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tsBtnOptimizeImage
            // 
            this.tsBtnOptimizeImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsBtnOptimizeImage, "tsBtnOptimizeImage");
            this.tsBtnOptimizeImage.Image = global::BrameVel.WinFormGui.Images.ImgResources.Resource_Bitmap__Opt_16x16;
            this.tsBtnOptimizeImage.Name = "tsBtnOptimizeImage";
            this.tsBtnOptimizeImage.Click += new System.EventHandler(this.tsBtnOptimizeImage_Click);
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
            resources.ApplyResources(this.tsDrpExportTo, "tsDrpExportTo");
            this.tsDrpExportTo.Name = "tsDrpExportTo";
            this.tsDrpExportTo.Click += new System.EventHandler(this.tsDrpExportTo_Click);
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
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // tsBtnAddSA
            // 
            this.tsBtnAddSA.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnAddSA.Image = global::BrameVel.WinFormGui.Properties.Resources.gwt_search_analytics_16;
            resources.ApplyResources(this.tsBtnAddSA, "tsBtnAddSA");
            this.tsBtnAddSA.Name = "tsBtnAddSA";
            this.tsBtnAddSA.Click += new System.EventHandler(this.tsBtnAddSA_Click);
            // 
            // tsBtnAddBwt
            // 
            this.tsBtnAddBwt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnAddBwt.Image = global::BrameVel.WinFormGui.Properties.Resources.bwt16;
            resources.ApplyResources(this.tsBtnAddBwt, "tsBtnAddBwt");
            this.tsBtnAddBwt.Name = "tsBtnAddBwt";
            this.tsBtnAddBwt.Click += new System.EventHandler(this.tsBtnAddBwt_Click);
            // 
            // tsBtnAddMoz
            // 
            this.tsBtnAddMoz.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnAddMoz.Image = global::BrameVel.WinFormGui.Properties.Resources.mozscape16;
            resources.ApplyResources(this.tsBtnAddMoz, "tsBtnAddMoz");
            this.tsBtnAddMoz.Name = "tsBtnAddMoz";
            this.tsBtnAddMoz.Click += new System.EventHandler(this.tsBtnAddMoz_Click);
            // 
            // tabPagesByImages
            // 
            this.tabPagesByImages.Controls.Add(this.suggTreePagesByImage);
            resources.ApplyResources(this.tabPagesByImages, "tabPagesByImages");
            this.tabPagesByImages.Name = "tabPagesByImages";
            this.tabPagesByImages.UseVisualStyleBackColor = true;
            // 
            // suggTreePagesByImage
            // 
            resources.ApplyResources(this.suggTreePagesByImage, "suggTreePagesByImage");
            this.suggTreePagesByImage.Name = "suggTreePagesByImage";
            this.suggTreePagesByImage.ShowAltText = true;
            this.suggTreePagesByImage.ShowHeight = true;
            this.suggTreePagesByImage.ShowImageUrl = false;
            this.suggTreePagesByImage.ShowPageUrl = false;
            this.suggTreePagesByImage.ShowTitle = true;
            this.suggTreePagesByImage.ShowWidth = true;
            this.suggTreePagesByImage.UseValues = true;
            // 
            // tabImagesByDomain
            // 
            this.tabImagesByDomain.Controls.Add(this.suggTreeImagesByDomain);
            resources.ApplyResources(this.tabImagesByDomain, "tabImagesByDomain");
            this.tabImagesByDomain.Name = "tabImagesByDomain";
            this.tabImagesByDomain.UseVisualStyleBackColor = true;
            // 
            // suggTreeImagesByDomain
            // 
            resources.ApplyResources(this.suggTreeImagesByDomain, "suggTreeImagesByDomain");
            this.suggTreeImagesByDomain.Name = "suggTreeImagesByDomain";
            this.suggTreeImagesByDomain.ShowAltText = true;
            this.suggTreeImagesByDomain.ShowHeight = true;
            this.suggTreeImagesByDomain.ShowImageUrl = false;
            this.suggTreeImagesByDomain.ShowPageUrl = true;
            this.suggTreeImagesByDomain.ShowTitle = true;
            this.suggTreeImagesByDomain.ShowWidth = true;
            this.suggTreeImagesByDomain.UseValues = true;
            // 
            // tabImagesByProtocol
            // 
            this.tabImagesByProtocol.Controls.Add(this.suggTreeImagesByProtocol);
            resources.ApplyResources(this.tabImagesByProtocol, "tabImagesByProtocol");
            this.tabImagesByProtocol.Name = "tabImagesByProtocol";
            this.tabImagesByProtocol.UseVisualStyleBackColor = true;
            // 
            // suggTreeImagesByProtocol
            // 
            resources.ApplyResources(this.suggTreeImagesByProtocol, "suggTreeImagesByProtocol");
            this.suggTreeImagesByProtocol.Name = "suggTreeImagesByProtocol";
            this.suggTreeImagesByProtocol.ShowAltText = true;
            this.suggTreeImagesByProtocol.ShowHeight = true;
            this.suggTreeImagesByProtocol.ShowImageUrl = false;
            this.suggTreeImagesByProtocol.ShowPageUrl = true;
            this.suggTreeImagesByProtocol.ShowTitle = true;
            this.suggTreeImagesByProtocol.ShowWidth = true;
            this.suggTreeImagesByProtocol.UseValues = true;
            // 
            // tabImagesByStatusCode
            // 
            this.tabImagesByStatusCode.Controls.Add(this.suggTreeImagesByStatusCode);
            resources.ApplyResources(this.tabImagesByStatusCode, "tabImagesByStatusCode");
            this.tabImagesByStatusCode.Name = "tabImagesByStatusCode";
            this.tabImagesByStatusCode.UseVisualStyleBackColor = true;
            // 
            // suggTreeImagesByStatusCode
            // 
            resources.ApplyResources(this.suggTreeImagesByStatusCode, "suggTreeImagesByStatusCode");
            this.suggTreeImagesByStatusCode.Name = "suggTreeImagesByStatusCode";
            this.suggTreeImagesByStatusCode.ShowAltText = true;
            this.suggTreeImagesByStatusCode.ShowHeight = true;
            this.suggTreeImagesByStatusCode.ShowImageUrl = false;
            this.suggTreeImagesByStatusCode.ShowPageUrl = true;
            this.suggTreeImagesByStatusCode.ShowTitle = true;
            this.suggTreeImagesByStatusCode.ShowWidth = true;
            this.suggTreeImagesByStatusCode.UseValues = true;
            // 
            // tabUniqueUrls
            // 
            this.tabUniqueUrls.Controls.Add(this.gridImgUrls);
            resources.ApplyResources(this.tabUniqueUrls, "tabUniqueUrls");
            this.tabUniqueUrls.Name = "tabUniqueUrls";
            this.tabUniqueUrls.UseVisualStyleBackColor = true;
            // 
            // gridImgUrls
            // 
            this.gridImgUrls.AllowUserToAddRows = false;
            this.gridImgUrls.AllowUserToDeleteRows = false;
            this.gridImgUrls.AllowUserToOrderColumns = true;
            this.gridImgUrls.AllowUserToResizeRows = false;
            resources.ApplyResources(this.gridImgUrls, "gridImgUrls");
            this.gridImgUrls.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridImgUrls.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colAbsoluteUri,
            this.colWidth,
            this.colHeight,
            this.colBytes,
            this.colFileSize,
            this.colStatus,
            this.colStatusCode,
            this.colCrawlStatus,
            this.colContentType});
            this.gridImgUrls.EnableColumnsSelection = true;
            this.gridImgUrls.MandatoryColumns = null;
            this.gridImgUrls.MultiSelect = false;
            this.gridImgUrls.Name = "gridImgUrls";
            this.gridImgUrls.ReadOnly = true;
            this.gridImgUrls.RowContextMenu = null;
            this.gridImgUrls.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridImgUrls.ShowRowNumbers = true;
            this.gridImgUrls.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridImgUrls_CellFormatting);
            this.gridImgUrls.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridImgUrls_CellMouseDown);
            // 
            // colAbsoluteUri
            // 
            this.colAbsoluteUri.DataPropertyName = "Url";
            resources.ApplyResources(this.colAbsoluteUri, "colAbsoluteUri");
            this.colAbsoluteUri.Name = "colAbsoluteUri";
            this.colAbsoluteUri.ReadOnly = true;
            // 
            // colWidth
            // 
            this.colWidth.DataPropertyName = "Width";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.colWidth.DefaultCellStyle = dataGridViewCellStyle12;
            resources.ApplyResources(this.colWidth, "colWidth");
            this.colWidth.Name = "colWidth";
            this.colWidth.ReadOnly = true;
            // 
            // colHeight
            // 
            this.colHeight.DataPropertyName = "Height";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.colHeight.DefaultCellStyle = dataGridViewCellStyle13;
            resources.ApplyResources(this.colHeight, "colHeight");
            this.colHeight.Name = "colHeight";
            this.colHeight.ReadOnly = true;
            // 
            // colBytes
            // 
            this.colBytes.DataPropertyName = "ImgBytes";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle14.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.colBytes.DefaultCellStyle = dataGridViewCellStyle14;
            resources.ApplyResources(this.colBytes, "colBytes");
            this.colBytes.Name = "colBytes";
            this.colBytes.ReadOnly = true;
            // 
            // colFileSize
            // 
            this.colFileSize.DataPropertyName = "ImgBytes";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle15.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.colFileSize.DefaultCellStyle = dataGridViewCellStyle15;
            resources.ApplyResources(this.colFileSize, "colFileSize");
            this.colFileSize.Name = "colFileSize";
            this.colFileSize.ReadOnly = true;
            // 
            // colStatus
            // 
            this.colStatus.DataPropertyName = "StatusCodeInt";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colStatus.DefaultCellStyle = dataGridViewCellStyle16;
            resources.ApplyResources(this.colStatus, "colStatus");
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            // 
            // colStatusCode
            // 
            this.colStatusCode.DataPropertyName = "StatusCodeText";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colStatusCode.DefaultCellStyle = dataGridViewCellStyle17;
            resources.ApplyResources(this.colStatusCode, "colStatusCode");
            this.colStatusCode.Name = "colStatusCode";
            this.colStatusCode.ReadOnly = true;
            // 
            // colCrawlStatus
            // 
            this.colCrawlStatus.DataPropertyName = "CrawlStatus";
            resources.ApplyResources(this.colCrawlStatus, "colCrawlStatus");
            this.colCrawlStatus.Name = "colCrawlStatus";
            this.colCrawlStatus.ReadOnly = true;
            // 
            // colContentType
            // 
            this.colContentType.DataPropertyName = "ContentType";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colContentType.DefaultCellStyle = dataGridViewCellStyle18;
            resources.ApplyResources(this.colContentType, "colContentType");
            this.colContentType.Name = "colContentType";
            this.colContentType.ReadOnly = true;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCopyPageURL,
            this.miBrowsePageURL,
            this.miCopyImageURL,
            this.miBrowseImageURL,
            this.miShowInCode,
            this.miShowInDOM,
            this.miOptimizeImage_Sep,
            this.miOptimizeImage});
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            // 
            // miCopyPageURL
            // 
            this.miCopyPageURL.Name = "miCopyPageURL";
            resources.ApplyResources(this.miCopyPageURL, "miCopyPageURL");
            this.miCopyPageURL.Click += new System.EventHandler(this.miCopyPageURL_Click);
            // 
            // miBrowsePageURL
            // 
            this.miBrowsePageURL.Name = "miBrowsePageURL";
            resources.ApplyResources(this.miBrowsePageURL, "miBrowsePageURL");
            this.miBrowsePageURL.Click += new System.EventHandler(this.miBrowsePageURL_Click);
            // 
            // miCopyImageURL
            // 
            this.miCopyImageURL.Name = "miCopyImageURL";
            resources.ApplyResources(this.miCopyImageURL, "miCopyImageURL");
            this.miCopyImageURL.Click += new System.EventHandler(this.miCopyImageURL_Click);
            // 
            // miBrowseImageURL
            // 
            this.miBrowseImageURL.Name = "miBrowseImageURL";
            resources.ApplyResources(this.miBrowseImageURL, "miBrowseImageURL");
            this.miBrowseImageURL.Click += new System.EventHandler(this.miBrowseImageURL_Click);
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
            // miOptimizeImage_Sep
            // 
            this.miOptimizeImage_Sep.Name = "miOptimizeImage_Sep";
            resources.ApplyResources(this.miOptimizeImage_Sep, "miOptimizeImage_Sep");
            // 
            // miOptimizeImage
            // 
            this.miOptimizeImage.Image = global::BrameVel.WinFormGui.Images.ImgResources.Resource_Bitmap__Opt_16x16;
            this.miOptimizeImage.Name = "miOptimizeImage";
            resources.ApplyResources(this.miOptimizeImage, "miOptimizeImage");
            this.miOptimizeImage.Click += new System.EventHandler(this.miOptimizeImage_Click);
            // 
            // contextMenuImgRes
            // 
            this.contextMenuImgRes.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCopyImageURL_ImgRes,
            this.miBrowseImage_ImgRes,
            this.miOptimizeImage_Sep_ImgRes,
            this.miOptimizeImage_ImgRes});
            this.contextMenuImgRes.Name = "contextMenuImgRes";
            resources.ApplyResources(this.contextMenuImgRes, "contextMenuImgRes");
            // 
            // miCopyImageURL_ImgRes
            // 
            this.miCopyImageURL_ImgRes.Name = "miCopyImageURL_ImgRes";
            resources.ApplyResources(this.miCopyImageURL_ImgRes, "miCopyImageURL_ImgRes");
            this.miCopyImageURL_ImgRes.Click += new System.EventHandler(this.miCopyImageURL_ImgRes_Click);
            // 
            // miBrowseImage_ImgRes
            // 
            this.miBrowseImage_ImgRes.Name = "miBrowseImage_ImgRes";
            resources.ApplyResources(this.miBrowseImage_ImgRes, "miBrowseImage_ImgRes");
            this.miBrowseImage_ImgRes.Click += new System.EventHandler(this.miBrowseImage_ImgRes_Click);
            // 
            // miOptimizeImage_Sep_ImgRes
            // 
            this.miOptimizeImage_Sep_ImgRes.Name = "miOptimizeImage_Sep_ImgRes";
            resources.ApplyResources(this.miOptimizeImage_Sep_ImgRes, "miOptimizeImage_Sep_ImgRes");
            // 
            // miOptimizeImage_ImgRes
            // 
            this.miOptimizeImage_ImgRes.Image = global::BrameVel.WinFormGui.Images.ImgResources.Resource_Bitmap__Opt_16x16;
            this.miOptimizeImage_ImgRes.Name = "miOptimizeImage_ImgRes";
            resources.ApplyResources(this.miOptimizeImage_ImgRes, "miOptimizeImage_ImgRes");
            this.miOptimizeImage_ImgRes.Click += new System.EventHandler(this.miOptimizeImage_ImgRes_Click);
            // 
            // lnkShowSummary
            // 
            resources.ApplyResources(this.lnkShowSummary, "lnkShowSummary");
            this.lnkShowSummary.Name = "lnkShowSummary";
            this.lnkShowSummary.TabStop = true;
            this.lnkShowSummary.Click += new System.EventHandler(this.lnkShowSummary_Click);
            // 
            // ImagesInspectorForm
            // 
            this.AutoHideRightPanes = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lnkShowSummary);
            this.Controls.Add(this.tabControl);
            this.Name = "ImagesInspectorForm";
            this.Controls.SetChildIndex(this.tabControl, 0);
            this.Controls.SetChildIndex(this.lnkShowSummary, 0);
            this.tabControl.ResumeLayout(false);
            this.tabSummary.ResumeLayout(false);
            this.tabSummary.PerformLayout();
            this.tsSummary.ResumeLayout(false);
            this.tsSummary.PerformLayout();
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.tabImageList.ResumeLayout(false);
            this.tabImageList.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.tsImageList.ResumeLayout(false);
            this.tsImageList.PerformLayout();
            this.tabPagesByImages.ResumeLayout(false);
            this.tabImagesByDomain.ResumeLayout(false);
            this.tabImagesByProtocol.ResumeLayout(false);
            this.tabImagesByStatusCode.ResumeLayout(false);
            this.tabUniqueUrls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridImgUrls)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.contextMenuImgRes.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private TabControl tabControl;
        private TabPage tabSummary;
        private TabPage tabImageList;
        private BrameVel.WinFormGui.Controls.DataGridViewEx grid;
        private TabPage tabUniqueUrls;
        private BrameVel.WinFormGui.Controls.DataGridViewEx gridImgUrls;
        private TabPage tabPagesByImages;
        private BrameVel.WinFormGui.Controls.SuggestionTreeImagesString suggTreePagesByImage;
        private TabPage tabImagesByDomain;
        private BrameVel.WinFormGui.Controls.SuggestionTreeImagesString suggTreeImagesByDomain;
        private TabPage tabImagesByProtocol;
        private BrameVel.WinFormGui.Controls.SuggestionTreeImagesString suggTreeImagesByProtocol;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem miCopyPageURL;
        private ToolStripMenuItem miBrowsePageURL;
        private ToolStripMenuItem miCopyImageURL;
        private ToolStripMenuItem miBrowseImageURL;
        private ToolStripMenuItem miShowInCode;
        private ToolStripMenuItem miShowInDOM;
        private TableLayoutPanel tableLayoutPanel;
        private ToolStrip tsSummary;
        private BrameVel.WinFormGui.Controls.BreakDownPie.BreakDownPieGraphStringImages piePagesByImage;
        private BrameVel.WinFormGui.Controls.BreakDownPie.BreakDownPieGraphStringImages pieImagesByDomain;
        private BrameVel.WinFormGui.Controls.BreakDownPie.BreakDownPieGraphStringImages pieImagesByProtocol;
        private LinkLabel lnkDetailsImagesByDomain;
        private LinkLabel lnkDetailsPagesByImage;
        private LinkLabel lnkDetailsImagesByProtocol;
        private BrameVel.WinFormGui.Controls.BreakDownPie.BreakDownPieGraphStatusCodeEnumImages pieImagesByStatusCode2;
        private LinkLabel lnkDetailsImagesByStatusCode;
        private TabPage tabImagesByStatusCode;
        private BrameVel.WinFormGui.Controls.SuggestionTreeImagesStatusCodeEnum suggTreeImagesByStatusCode;
        private ContextMenuStrip contextMenuImgRes;
        private ToolStripMenuItem miCopyImageURL_ImgRes;
        private ToolStripMenuItem miBrowseImage_ImgRes;
        private ToolStrip tsImageList;
        private ToolStripSplitButton sbShowAsContent;
        private ToolStripMenuItem miContentAsSourcePage;
        private ToolStripMenuItem miContentAsDestinationImage;
        private ToolStripButton tsBtnShowHideColumns;
        private ToolStripDropDownButton tsDrpExportTo;
        private ToolStripMenuItem tsMiExportToExcel;
        private ToolStripMenuItem tsMiExportToCSV;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tsBtnAddSA;
        private ToolStripButton tsBtnAddBwt;
        private ToolStripButton tsBtnAddMoz;
        private ToolStripLabel tsLblShowWhat;
        private ToolStripComboBox tsCmbShowWhat;
        private ToolStripLabel tsLblShown;
        private ToolStripTextBox tsTxtShown;
        private ToolStripSeparator toolStripSeparator5;
        private BreakDownPieGraphBoolImages pieAltPresence;
        private BreakDownPieGraphBoolImages pieTitlePresence;
        private ToolStripLabel tsLnkSummaryImgTagsFound;
        private ToolStripTextBox tsTxtSummaryImgTagsFound;
        private LinkLabel lnkShowSummary;
        private ToolStripMenuItem miOptimizeImage;
        private DataGridViewTextBoxColumn colPageUrl;
        private DataGridViewTextBoxColumn colImageUrl;
        private DataGridViewTextBoxColumn colImageSrc;
        private DataGridViewTextBoxColumn colImageAlt;
        private DataGridViewTextBoxColumn colImageTitle;
        private DataGridViewTextBoxColumn colImageWidth;
        private DataGridViewTextBoxColumn colImageHeight;
        private DataGridViewTextBoxColumn colActImageWidth;
        private DataGridViewTextBoxColumn colActImageHeight;
        private DataGridViewTextBoxColumn colActImageWeight;
        private DataGridViewTextBoxColumn colImgFileSize;
        private DataGridViewTextBoxColumn colImageStatus;
        private DataGridViewTextBoxColumn colImageStatusCode;
        private DataGridViewTextBoxColumn colImageContentType;
        private DataGridViewLinkColumn colLine;
        private DataGridViewLinkColumn colPosition;
        private DataGridViewTextBoxColumn colAbsoluteUri;
        private DataGridViewTextBoxColumn colWidth;
        private DataGridViewTextBoxColumn colHeight;
        private DataGridViewTextBoxColumn colBytes;
        private DataGridViewTextBoxColumn colFileSize;
        private DataGridViewTextBoxColumn colStatus;
        private DataGridViewTextBoxColumn colStatusCode;
        private DataGridViewTextBoxColumn colCrawlStatus;
        private DataGridViewTextBoxColumn colContentType;
        private ToolStripMenuItem miOptimizeImage_ImgRes;
        private ToolStripSeparator miOptimizeImage_Sep_ImgRes;
        private ToolStripSeparator miOptimizeImage_Sep;
        private ToolStripButton tsBtnOptimizeImage;
        private ToolStripSeparator toolStripSeparator6;
        private BrameVel.WinFormGui.Controls.HistogramGraphWrapper histFilter;
        private SplitContainer splitContainer1;
        private BrameVel.WinFormGui.Controls.HistogramGraphWrapper histFilterSummary;

        private int piePagesByImageIdx = -1;
        private int pieImagesByDomainIdx = -1;
        private int pieImagesByProtocolIdx = -1;
        private int pieImagesByStatusCodeIdx = -1;
        private int pieAltPresenceIdx = -1;
        private int pieTitlePresenceIdx = -1;
	}
}
