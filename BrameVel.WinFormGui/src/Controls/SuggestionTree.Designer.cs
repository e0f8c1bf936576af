namespace BrameVel.WinFormGui.Controls
{
    partial class SuggestionTree
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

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
            controller.Dispose();
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SuggestionTree));
            this.treeViewAdv = new Aga.Controls.Tree.TreeViewAdv();
            this.treeColName = new Aga.Controls.Tree.TreeColumn();
            this.treeColTopChars = new Aga.Controls.Tree.TreeColumn();
            this.treeColTopWords = new Aga.Controls.Tree.TreeColumn();
            this.treeColTopWidth = new Aga.Controls.Tree.TreeColumn();
            this.treeColTopLines = new Aga.Controls.Tree.TreeColumn();
            this.treeColStatusCode = new Aga.Controls.Tree.TreeColumn();
            this.treeColCanonical = new Aga.Controls.Tree.TreeColumn();
            this.treeColReferrer = new Aga.Controls.Tree.TreeColumn();
            this.treeColTitle = new Aga.Controls.Tree.TreeColumn();
            this.nodeStateIcon = new Aga.Controls.Tree.NodeControls.NodeStateIcon();
            this.nodeTextBoxText = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeIntegerTextBoxTopChars = new Aga.Controls.Tree.NodeControls.NodeIntegerTextBox();
            this.nodeIntegerTextBoxTopWords = new Aga.Controls.Tree.NodeControls.NodeIntegerTextBox();
            this.nodeIntegerTextBoxTopWidth = new Aga.Controls.Tree.NodeControls.NodeIntegerTextBox();
            this.nodeIntegerTextBoxTopLines = new Aga.Controls.Tree.NodeControls.NodeIntegerTextBox();
            this.nodeIconStatusCode = new Aga.Controls.Tree.NodeControls.NodeIcon();
            this.nodeTextBoxStatusCode = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeTextBoxReferrer = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeTextBoxCanonical = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeTextTitle = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miCopyFullUrl = new System.Windows.Forms.ToolStripMenuItem();
            this.miBrowseUrl = new System.Windows.Forms.ToolStripMenuItem();
            this.miCopyKey = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsLblAffectedPages = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtAffectedPages = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsLblCriteria = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtCriteria = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsLblItemsText = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtItemsCount = new System.Windows.Forms.ToolStripTextBox();
            this.tsLblSpring = new BrameVel.WinFormGui.Controls.ToolStripSpringLabel();
            this.tsBtnTabularView = new System.Windows.Forms.ToolStripButton();
            this.pbLoad = new BrameVel.WinFormGui.Controls.TextProgressBar();
            this.tsbtnExportToExcel = new System.Windows.Forms.ToolStripButton();
            this.tsBtnExportToCvs = new System.Windows.Forms.ToolStripButton();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewAdv
            // 
            this.treeViewAdv.BackColor = System.Drawing.SystemColors.Window;
            this.treeViewAdv.BackColor2 = System.Drawing.SystemColors.Window;
            this.treeViewAdv.BackgroundPaintMode = Aga.Controls.Tree.BackgroundPaintMode.None;
            this.treeViewAdv.Columns.Add(this.treeColName);
            this.treeViewAdv.Columns.Add(this.treeColTopChars);
            this.treeViewAdv.Columns.Add(this.treeColTopWords);
            this.treeViewAdv.Columns.Add(this.treeColTopWidth);
            this.treeViewAdv.Columns.Add(this.treeColTopLines);
            this.treeViewAdv.Columns.Add(this.treeColStatusCode);
            this.treeViewAdv.Columns.Add(this.treeColCanonical);
            this.treeViewAdv.Columns.Add(this.treeColReferrer);
            this.treeViewAdv.Columns.Add(this.treeColTitle);
            this.treeViewAdv.DefaultToolTipProvider = null;
            resources.ApplyResources(this.treeViewAdv, "treeViewAdv");
            this.treeViewAdv.DragDropMarkColor = System.Drawing.Color.Black;
            this.treeViewAdv.HighlightColorActive = System.Drawing.SystemColors.Highlight;
            this.treeViewAdv.HighlightColorInactive = System.Drawing.SystemColors.InactiveBorder;
            this.treeViewAdv.LineColor = System.Drawing.SystemColors.ControlDark;
            this.treeViewAdv.Model = null;
            this.treeViewAdv.Name = "treeViewAdv";
            this.treeViewAdv.NodeControls.Add(this.nodeStateIcon);
            this.treeViewAdv.NodeControls.Add(this.nodeTextBoxText);
            this.treeViewAdv.NodeControls.Add(this.nodeIntegerTextBoxTopChars);
            this.treeViewAdv.NodeControls.Add(this.nodeIntegerTextBoxTopWords);
            this.treeViewAdv.NodeControls.Add(this.nodeIntegerTextBoxTopWidth);
            this.treeViewAdv.NodeControls.Add(this.nodeIntegerTextBoxTopLines);
            this.treeViewAdv.NodeControls.Add(this.nodeIconStatusCode);
            this.treeViewAdv.NodeControls.Add(this.nodeTextBoxStatusCode);
            this.treeViewAdv.NodeControls.Add(this.nodeTextBoxReferrer);
            this.treeViewAdv.NodeControls.Add(this.nodeTextBoxCanonical);
            this.treeViewAdv.NodeControls.Add(this.nodeTextTitle);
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
            // treeColTopChars
            // 
            resources.ApplyResources(this.treeColTopChars, "treeColTopChars");
            this.treeColTopChars.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeColTopChars.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // treeColTopWords
            // 
            resources.ApplyResources(this.treeColTopWords, "treeColTopWords");
            this.treeColTopWords.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeColTopWords.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // treeColTopWidth
            // 
            resources.ApplyResources(this.treeColTopWidth, "treeColTopWidth");
            this.treeColTopWidth.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeColTopWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // treeColTopLines
            // 
            resources.ApplyResources(this.treeColTopLines, "treeColTopLines");
            this.treeColTopLines.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeColTopLines.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // treeColStatusCode
            // 
            resources.ApplyResources(this.treeColStatusCode, "treeColStatusCode");
            this.treeColStatusCode.SortOrder = System.Windows.Forms.SortOrder.None;
            // 
            // treeColCanonical
            // 
            resources.ApplyResources(this.treeColCanonical, "treeColCanonical");
            this.treeColCanonical.SortOrder = System.Windows.Forms.SortOrder.None;
            // 
            // treeColReferrer
            // 
            resources.ApplyResources(this.treeColReferrer, "treeColReferrer");
            this.treeColReferrer.SortOrder = System.Windows.Forms.SortOrder.None;
            // 
            // treeColTitle
            // 
            resources.ApplyResources(this.treeColTitle, "treeColTitle");
            this.treeColTitle.SortOrder = System.Windows.Forms.SortOrder.None;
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
            // nodeIntegerTextBoxTopChars
            // 
            this.nodeIntegerTextBoxTopChars.DataPropertyName = "TopItemChars";
            this.nodeIntegerTextBoxTopChars.IncrementalSearchEnabled = true;
            this.nodeIntegerTextBoxTopChars.LeftMargin = 3;
            this.nodeIntegerTextBoxTopChars.ParentColumn = this.treeColTopChars;
            this.nodeIntegerTextBoxTopChars.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // nodeIntegerTextBoxTopWords
            // 
            this.nodeIntegerTextBoxTopWords.DataPropertyName = "TopItemWords";
            this.nodeIntegerTextBoxTopWords.IncrementalSearchEnabled = true;
            this.nodeIntegerTextBoxTopWords.LeftMargin = 3;
            this.nodeIntegerTextBoxTopWords.ParentColumn = this.treeColTopWords;
            this.nodeIntegerTextBoxTopWords.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // nodeIntegerTextBoxTopWidth
            // 
            this.nodeIntegerTextBoxTopWidth.DataPropertyName = "TopItemWidth";
            this.nodeIntegerTextBoxTopWidth.IncrementalSearchEnabled = true;
            this.nodeIntegerTextBoxTopWidth.LeftMargin = 3;
            this.nodeIntegerTextBoxTopWidth.ParentColumn = this.treeColTopWidth;
            this.nodeIntegerTextBoxTopWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // nodeIntegerTextBoxTopLines
            // 
            this.nodeIntegerTextBoxTopLines.DataPropertyName = "TopItemLines";
            this.nodeIntegerTextBoxTopLines.IncrementalSearchEnabled = true;
            this.nodeIntegerTextBoxTopLines.LeftMargin = 3;
            this.nodeIntegerTextBoxTopLines.ParentColumn = this.treeColTopLines;
            this.nodeIntegerTextBoxTopLines.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // nodeIconStatusCode
            // 
            this.nodeIconStatusCode.DataPropertyName = "StatusCodeIcon";
            this.nodeIconStatusCode.LeftMargin = 1;
            this.nodeIconStatusCode.ParentColumn = this.treeColStatusCode;
            this.nodeIconStatusCode.ScaleMode = Aga.Controls.Tree.ImageScaleMode.Clip;
            // 
            // nodeTextBoxStatusCode
            // 
            this.nodeTextBoxStatusCode.DataPropertyName = "StatusCodeText";
            this.nodeTextBoxStatusCode.IncrementalSearchEnabled = true;
            this.nodeTextBoxStatusCode.LeftMargin = 3;
            this.nodeTextBoxStatusCode.ParentColumn = this.treeColStatusCode;
            this.nodeTextBoxStatusCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // nodeTextBoxReferrer
            // 
            this.nodeTextBoxReferrer.DataPropertyName = "Referrer";
            this.nodeTextBoxReferrer.IncrementalSearchEnabled = true;
            this.nodeTextBoxReferrer.LeftMargin = 3;
            this.nodeTextBoxReferrer.ParentColumn = this.treeColReferrer;
            this.nodeTextBoxReferrer.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            // 
            // nodeTextBoxCanonical
            // 
            this.nodeTextBoxCanonical.DataPropertyName = "Canonical";
            this.nodeTextBoxCanonical.IncrementalSearchEnabled = true;
            this.nodeTextBoxCanonical.LeftMargin = 3;
            this.nodeTextBoxCanonical.ParentColumn = this.treeColCanonical;
            this.nodeTextBoxCanonical.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            // 
            // nodeTextTitle
            // 
            this.nodeTextTitle.DataPropertyName = "Title";
            this.nodeTextTitle.IncrementalSearchEnabled = true;
            this.nodeTextTitle.LeftMargin = 3;
            this.nodeTextTitle.ParentColumn = this.treeColTitle;
            this.nodeTextTitle.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCopyFullUrl,
            this.miBrowseUrl,
            this.miCopyKey});
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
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
            // miCopyKey
            // 
            this.miCopyKey.Name = "miCopyKey";
            resources.ApplyResources(this.miCopyKey, "miCopyKey");
            this.miCopyKey.Click += new System.EventHandler(this.miCopyKey_Click);
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.toolStrip);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.pbLoad);
            this.splitContainer.Panel2.Controls.Add(this.treeViewAdv);
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLblAffectedPages,
            this.tsTxtAffectedPages,
            this.toolStripSeparator2,
            this.tsLblCriteria,
            this.tsTxtCriteria,
            this.toolStripSeparator1,
            this.tsLblItemsText,
            this.tsTxtItemsCount,
            this.tsLblSpring,
            this.tsBtnTabularView,
            this.tsbtnExportToExcel,
            this.tsBtnExportToCvs});
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            // 
            // tsLblAffectedPages
            // 
            this.tsLblAffectedPages.Name = "tsLblAffectedPages";
            resources.ApplyResources(this.tsLblAffectedPages, "tsLblAffectedPages");
            // 
            // tsTxtAffectedPages
            // 
            this.tsTxtAffectedPages.Name = "tsTxtAffectedPages";
            this.tsTxtAffectedPages.ReadOnly = true;
            resources.ApplyResources(this.tsTxtAffectedPages, "tsTxtAffectedPages");
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tsLblCriteria
            // 
            this.tsLblCriteria.Name = "tsLblCriteria";
            resources.ApplyResources(this.tsLblCriteria, "tsLblCriteria");
            // 
            // tsTxtCriteria
            // 
            this.tsTxtCriteria.Name = "tsTxtCriteria";
            this.tsTxtCriteria.ReadOnly = true;
            resources.ApplyResources(this.tsTxtCriteria, "tsTxtCriteria");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsLblItemsText
            // 
            this.tsLblItemsText.Name = "tsLblItemsText";
            resources.ApplyResources(this.tsLblItemsText, "tsLblItemsText");
            // 
            // tsTxtItemsCount
            // 
            this.tsTxtItemsCount.Name = "tsTxtItemsCount";
            this.tsTxtItemsCount.ReadOnly = true;
            resources.ApplyResources(this.tsTxtItemsCount, "tsTxtItemsCount");
            // 
            // tsLblSpring
            // 
            this.tsLblSpring.Name = "tsLblSpring";
            resources.ApplyResources(this.tsLblSpring, "tsLblSpring");
            // 
            // tsBtnTabularView
            // 
            this.tsBtnTabularView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnTabularView.Image = global::BrameVel.WinFormGui.Properties.Resources.TableHS;
            resources.ApplyResources(this.tsBtnTabularView, "tsBtnTabularView");
            this.tsBtnTabularView.Name = "tsBtnTabularView";
            this.tsBtnTabularView.Click += new System.EventHandler(this.btnTabularView_Click);
            // 
            // pbLoad
            // 
            this.pbLoad.ActionText = null;
            resources.ApplyResources(this.pbLoad, "pbLoad");
            this.pbLoad.Name = "pbLoad";
            this.pbLoad.ShowPercentageOnly = true;
            this.pbLoad.Step = 1;
            // 
            // tsbtnExportToExcel
            // 
            this.tsbtnExportToExcel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnExportToExcel.Image = global::BrameVel.WinFormGui.Properties.Resources.Export2Excel;
            resources.ApplyResources(this.tsbtnExportToExcel, "tsbtnExportToExcel");
            this.tsbtnExportToExcel.Name = "tsbtnExportToExcel";
            this.tsbtnExportToExcel.Click += new System.EventHandler(this.tsbtnExportToExcel_Click);
            // 
            // tsBtnExportToCvs
            // 
            this.tsBtnExportToCvs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnExportToCvs.Image = global::BrameVel.WinFormGui.Properties.Resources.Export2CSV;
            resources.ApplyResources(this.tsBtnExportToCvs, "tsBtnExportToCvs");
            this.tsBtnExportToCvs.Name = "tsBtnExportToCvs";
            this.tsBtnExportToCvs.Click += new System.EventHandler(this.tsBtnExportToCvs_Click);
            // 
            // SuggestionTree
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Name = "SuggestionTree";
            this.contextMenuStrip.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel1.PerformLayout();
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Aga.Controls.Tree.TreeViewAdv treeViewAdv;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBoxText;
        private Aga.Controls.Tree.TreeColumn treeColName;
        private Aga.Controls.Tree.NodeControls.NodeStateIcon nodeStateIcon;
        private Aga.Controls.Tree.NodeControls.NodeIcon nodeIconStatusCode;
        private Aga.Controls.Tree.TreeColumn treeColTopChars;
        private Aga.Controls.Tree.NodeControls.NodeIntegerTextBox nodeIntegerTextBoxTopChars;
        private Aga.Controls.Tree.TreeColumn treeColTopWords;
        private Aga.Controls.Tree.NodeControls.NodeIntegerTextBox nodeIntegerTextBoxTopWords;
        private Aga.Controls.Tree.TreeColumn treeColStatusCode;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBoxStatusCode;
        private Aga.Controls.Tree.TreeColumn treeColReferrer;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBoxReferrer;
        private Aga.Controls.Tree.TreeColumn treeColTopWidth;
        private Aga.Controls.Tree.NodeControls.NodeIntegerTextBox nodeIntegerTextBoxTopWidth;
        private Aga.Controls.Tree.TreeColumn treeColTopLines;
        private Aga.Controls.Tree.NodeControls.NodeIntegerTextBox nodeIntegerTextBoxTopLines;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem miCopyFullUrl;
        private System.Windows.Forms.ToolStripMenuItem miBrowseUrl;
        private System.Windows.Forms.ToolTip toolTip;
        private Aga.Controls.Tree.TreeColumn treeColCanonical;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBoxCanonical;
        private Aga.Controls.Tree.TreeColumn treeColTitle;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextTitle;
        private BrameVel.WinFormGui.Controls.TextProgressBar pbLoad;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripLabel tsLblItemsText;
        private System.Windows.Forms.ToolStripTextBox tsTxtItemsCount;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel tsLblAffectedPages;
        private System.Windows.Forms.ToolStripTextBox tsTxtAffectedPages;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel tsLblCriteria;
        private System.Windows.Forms.ToolStripTextBox tsTxtCriteria;
        private BrameVel.WinFormGui.Controls.ToolStripSpringLabel tsLblSpring;
        private System.Windows.Forms.ToolStripButton tsBtnTabularView;
        private System.Windows.Forms.ToolStripMenuItem miCopyKey;
        private System.Windows.Forms.ToolStripButton tsbtnExportToExcel;
        private System.Windows.Forms.ToolStripButton tsBtnExportToCvs;
    }
}
