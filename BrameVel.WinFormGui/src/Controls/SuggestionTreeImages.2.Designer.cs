namespace BrameVel.WinFormGui.Controls
{
    partial class SuggestionTreeImages
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SuggestionTreeImages));
            this.treeViewAdv = new Aga.Controls.Tree.TreeViewAdv();
            this.treeColName = new Aga.Controls.Tree.TreeColumn();
            this.treeColPageUrl = new Aga.Controls.Tree.TreeColumn();
            this.treeColImageUrl = new Aga.Controls.Tree.TreeColumn();
            this.treeColAltText = new Aga.Controls.Tree.TreeColumn();
            this.treeColTitle = new Aga.Controls.Tree.TreeColumn();
            this.treeColWidth = new Aga.Controls.Tree.TreeColumn();
            this.treeColHeight = new Aga.Controls.Tree.TreeColumn();
            this.nodeStateIcon = new Aga.Controls.Tree.NodeControls.NodeStateIcon();
            this.nodeTextBoxText = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeTextBoxPageUrl = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeTextBoxImageUrl = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeTextBoxAltText = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeTextTitle = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeIntegerTextWidth = new Aga.Controls.Tree.NodeControls.NodeIntegerTextBox();
            this.nodeIntegerTextHeight = new Aga.Controls.Tree.NodeControls.NodeIntegerTextBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miCopyPageURL = new System.Windows.Forms.ToolStripMenuItem();
            this.miBrowsePageURL = new System.Windows.Forms.ToolStripMenuItem();
            this.miCopyImageURL = new System.Windows.Forms.ToolStripMenuItem();
            this.miBrowseImageURL = new System.Windows.Forms.ToolStripMenuItem();
            this.miShowInCode = new System.Windows.Forms.ToolStripMenuItem();
            this.miShowInDOM = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsLblGroups = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtGroups = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsLblItemsFound = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtItemsFound = new System.Windows.Forms.ToolStripTextBox();
            this.sbShowAsContent = new System.Windows.Forms.ToolStripSplitButton();
            this.miContentAsSourcePage = new System.Windows.Forms.ToolStripMenuItem();
            this.miContentAsDestinationImage = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.pieChart = new BreakDownPieGraphStringImages();
            this.pbLoad = new TextProgressBar();
            this.contextMenuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewAdv
            // 
            resources.ApplyResources(this.treeViewAdv, "treeViewAdv");
            this.treeViewAdv.BackColor = System.Drawing.SystemColors.Window;
            this.treeViewAdv.BackColor2 = System.Drawing.SystemColors.Window;
            this.treeViewAdv.BackgroundPaintMode = Aga.Controls.Tree.BackgroundPaintMode.Default;
            this.treeViewAdv.Columns.Add(this.treeColName);
            this.treeViewAdv.Columns.Add(this.treeColPageUrl);
            this.treeViewAdv.Columns.Add(this.treeColImageUrl);
            this.treeViewAdv.Columns.Add(this.treeColAltText);
            this.treeViewAdv.Columns.Add(this.treeColTitle);
            this.treeViewAdv.Columns.Add(this.treeColWidth);
            this.treeViewAdv.Columns.Add(this.treeColHeight);
            this.treeViewAdv.DefaultToolTipProvider = null;
            this.treeViewAdv.DragDropMarkColor = System.Drawing.Color.Black;
            this.treeViewAdv.HighlightColorActive = System.Drawing.SystemColors.Highlight;
            this.treeViewAdv.HighlightColorInactive = System.Drawing.SystemColors.InactiveBorder;
            this.treeViewAdv.LineColor = System.Drawing.SystemColors.ControlDark;
            this.treeViewAdv.Model = null;
            this.treeViewAdv.Name = "treeViewAdv";
            this.treeViewAdv.NodeControls.Add(this.nodeStateIcon);
            this.treeViewAdv.NodeControls.Add(this.nodeTextBoxText);
            this.treeViewAdv.NodeControls.Add(this.nodeTextBoxPageUrl);
            this.treeViewAdv.NodeControls.Add(this.nodeTextBoxImageUrl);
            this.treeViewAdv.NodeControls.Add(this.nodeTextBoxAltText);
            this.treeViewAdv.NodeControls.Add(this.nodeTextTitle);
            this.treeViewAdv.NodeControls.Add(this.nodeIntegerTextWidth);
            this.treeViewAdv.NodeControls.Add(this.nodeIntegerTextHeight);
            this.treeViewAdv.OnVisibleOverride = null;
            this.treeViewAdv.SelectedNode = null;
            this.treeViewAdv.ShowNodeToolTips = true;
            this.treeViewAdv.UseColumns = true;
            this.treeViewAdv.SelectionChanged += new System.EventHandler(this.treeViewAdv_SelectionChanged);
            this.treeViewAdv.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeViewAdv_MouseUp);
            // 
            // treeColName
            // 
            resources.ApplyResources(this.treeColName, "treeColName");
            this.treeColName.SortOrder = System.Windows.Forms.SortOrder.None;
            // 
            // treeColPageUrl
            // 
            resources.ApplyResources(this.treeColPageUrl, "treeColPageUrl");
            this.treeColPageUrl.SortOrder = System.Windows.Forms.SortOrder.None;
            // 
            // treeColImageUrl
            // 
            resources.ApplyResources(this.treeColImageUrl, "treeColImageUrl");
            this.treeColImageUrl.SortOrder = System.Windows.Forms.SortOrder.None;
            // 
            // treeColAltText
            // 
            resources.ApplyResources(this.treeColAltText, "treeColAltText");
            this.treeColAltText.SortOrder = System.Windows.Forms.SortOrder.None;
            // 
            // treeColTitle
            // 
            resources.ApplyResources(this.treeColTitle, "treeColTitle");
            this.treeColTitle.SortOrder = System.Windows.Forms.SortOrder.None;
            // 
            // treeColWidth
            // 
            resources.ApplyResources(this.treeColWidth, "treeColWidth");
            this.treeColWidth.SortOrder = System.Windows.Forms.SortOrder.None;
            // 
            // treeColHeight
            // 
            resources.ApplyResources(this.treeColHeight, "treeColHeight");
            this.treeColHeight.SortOrder = System.Windows.Forms.SortOrder.None;
            // 
            // nodeStateIcon
            // 
            this.nodeStateIcon.DataPropertyName = "Image";
            this.nodeStateIcon.LeftMargin = 1;
            this.nodeStateIcon.ParentColumn = this.treeColName;
            this.nodeStateIcon.ScaleMode = Aga.Controls.Tree.ImageScaleMode.Clip;
            // 
            // nodeTextBoxText
            // 
            this.nodeTextBoxText.DataPropertyName = "Text";
            this.nodeTextBoxText.IncrementalSearchEnabled = true;
            this.nodeTextBoxText.LeftMargin = 3;
            this.nodeTextBoxText.ParentColumn = this.treeColName;
            this.nodeTextBoxText.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            // 
            // nodeTextBoxPageUrl
            // 
            this.nodeTextBoxPageUrl.DataPropertyName = "PageUrl";
            this.nodeTextBoxPageUrl.IncrementalSearchEnabled = true;
            this.nodeTextBoxPageUrl.LeftMargin = 3;
            this.nodeTextBoxPageUrl.ParentColumn = this.treeColPageUrl;
            // 
            // nodeTextBoxImageUrl
            // 
            this.nodeTextBoxImageUrl.DataPropertyName = "ImageUrl";
            this.nodeTextBoxImageUrl.IncrementalSearchEnabled = true;
            this.nodeTextBoxImageUrl.LeftMargin = 3;
            this.nodeTextBoxImageUrl.ParentColumn = this.treeColImageUrl;
            // 
            // nodeTextBoxAltText
            // 
            this.nodeTextBoxAltText.DataPropertyName = "AltText";
            this.nodeTextBoxAltText.IncrementalSearchEnabled = true;
            this.nodeTextBoxAltText.LeftMargin = 3;
            this.nodeTextBoxAltText.ParentColumn = this.treeColAltText;
            // 
            // nodeTextTitle
            // 
            this.nodeTextTitle.DataPropertyName = "Title";
            this.nodeTextTitle.IncrementalSearchEnabled = true;
            this.nodeTextTitle.LeftMargin = 3;
            this.nodeTextTitle.ParentColumn = this.treeColTitle;
            // 
            // nodeIntegerTextWidth
            // 
            this.nodeIntegerTextWidth.DataPropertyName = "Width";
            this.nodeIntegerTextWidth.IncrementalSearchEnabled = true;
            this.nodeIntegerTextWidth.LeftMargin = 3;
            this.nodeIntegerTextWidth.ParentColumn = this.treeColWidth;
            this.nodeIntegerTextWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nodeIntegerTextHeight
            // 
            this.nodeIntegerTextHeight.DataPropertyName = "Height";
            this.nodeIntegerTextHeight.IncrementalSearchEnabled = true;
            this.nodeIntegerTextHeight.LeftMargin = 3;
            this.nodeIntegerTextHeight.ParentColumn = this.treeColHeight;
            this.nodeIntegerTextHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCopyPageURL,
            this.miBrowsePageURL,
            this.miCopyImageURL,
            this.miBrowseImageURL,
            this.miShowInCode,
            this.miShowInDOM});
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
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLblGroups,
            this.tsTxtGroups,
            this.toolStripSeparator1,
            this.tsLblItemsFound,
            this.tsTxtItemsFound,
            this.sbShowAsContent});
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            // 
            // tsLblGroups
            // 
            this.tsLblGroups.Name = "tsLblGroups";
            resources.ApplyResources(this.tsLblGroups, "tsLblGroups");
            // 
            // tsTxtGroups
            // 
            this.tsTxtGroups.Name = "tsTxtGroups";
            this.tsTxtGroups.ReadOnly = true;
            resources.ApplyResources(this.tsTxtGroups, "tsTxtGroups");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsLblItemsFound
            // 
            this.tsLblItemsFound.Name = "tsLblItemsFound";
            resources.ApplyResources(this.tsLblItemsFound, "tsLblItemsFound");
            // 
            // tsTxtItemsFound
            // 
            this.tsTxtItemsFound.Name = "tsTxtItemsFound";
            this.tsTxtItemsFound.ReadOnly = true;
            resources.ApplyResources(this.tsTxtItemsFound, "tsTxtItemsFound");
            // 
            // sbShowAsContent
            // 
            this.sbShowAsContent.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miContentAsSourcePage,
            this.miContentAsDestinationImage});
            this.sbShowAsContent.Image = global::BrameVel.WinFormGui.Images.ImgResources.Resource_Bitmap_16x16;
            resources.ApplyResources(this.sbShowAsContent, "sbShowAsContent");
            this.sbShowAsContent.Name = "sbShowAsContent";
            // 
            // miContentAsSourcePage
            // 
            this.miContentAsSourcePage.Image = global::BrameVel.WinFormGui.Images.ImgResources.Web_HTML_16x16;
            this.miContentAsSourcePage.Name = "miContentAsSourcePage";
            resources.ApplyResources(this.miContentAsSourcePage, "miContentAsSourcePage");
            this.miContentAsSourcePage.Click += new System.EventHandler(this.miContentAsSourcePage_Click);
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
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer.Panel1.Controls.Add(this.pieChart);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer.Panel2.Controls.Add(this.toolStrip);
            this.splitContainer.Panel2.Controls.Add(this.treeViewAdv);
            // 
            // pieChart
            // 
            this.pieChart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pieChart.ConnectLabels = true;
            resources.ApplyResources(this.pieChart, "pieChart");
            this.pieChart.DoNotOverlapLabels = true;
            this.pieChart.MinDistanceFromBorder = 0;
            this.pieChart.Name = "pieChart";
            this.pieChart.ShowLegend = false;
            this.pieChart.UseValues = false;
            this.pieChart.VerticallyAlignLabels = true;
            // 
            // pbLoad
            // 
            this.pbLoad.ActionText = null;
            resources.ApplyResources(this.pbLoad, "pbLoad");
            this.pbLoad.Name = "pbLoad";
            this.pbLoad.ShowPercentageOnly = true;
            this.pbLoad.Step = 1;
            // 
            // SuggestionTreeImages
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pbLoad);
            this.Controls.Add(this.splitContainer);
            this.Name = "SuggestionTreeImages";
            this.contextMenuStrip.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Aga.Controls.Tree.TreeViewAdv treeViewAdv;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBoxText;
        private Aga.Controls.Tree.TreeColumn treeColName;
        private Aga.Controls.Tree.NodeControls.NodeStateIcon nodeStateIcon;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolTip toolTip;
        private TextProgressBar pbLoad;
        private Aga.Controls.Tree.TreeColumn treeColPageUrl;
        private Aga.Controls.Tree.TreeColumn treeColImageUrl;
        private Aga.Controls.Tree.TreeColumn treeColAltText;
        private Aga.Controls.Tree.TreeColumn treeColTitle;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBoxPageUrl;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBoxImageUrl;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBoxAltText;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextTitle;
        private System.Windows.Forms.ToolStripMenuItem miCopyPageURL;
        private System.Windows.Forms.ToolStripMenuItem miBrowsePageURL;
        private System.Windows.Forms.ToolStripMenuItem miCopyImageURL;
        private System.Windows.Forms.ToolStripMenuItem miBrowseImageURL;
        private System.Windows.Forms.ToolStripMenuItem miShowInCode;
        private System.Windows.Forms.ToolStripMenuItem miShowInDOM;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripLabel tsLblGroups;
        private System.Windows.Forms.ToolStripTextBox tsTxtGroups;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel tsLblItemsFound;
        private System.Windows.Forms.ToolStripTextBox tsTxtItemsFound;
        private System.Windows.Forms.SplitContainer splitContainer;
        private BreakDownPieGraphStringImages pieChart;
        private Aga.Controls.Tree.TreeColumn treeColWidth;
        private Aga.Controls.Tree.TreeColumn treeColHeight;
        private Aga.Controls.Tree.NodeControls.NodeIntegerTextBox nodeIntegerTextWidth;
        private Aga.Controls.Tree.NodeControls.NodeIntegerTextBox nodeIntegerTextHeight;
        private System.Windows.Forms.ToolStripSplitButton sbShowAsContent;
        private System.Windows.Forms.ToolStripMenuItem miContentAsSourcePage;
        private System.Windows.Forms.ToolStripMenuItem miContentAsDestinationImage;
    }
}
