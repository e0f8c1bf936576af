namespace BrameVel.WinFormGui.Tools {
    partial class PageCssJsWindow {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageCssJsWindow));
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
            this.tabScripts = new System.Windows.Forms.TabPage();
            this.gridScripts = new BrameVel.WinFormGui.Controls.DataGridViewEx();
            this.colNrScript = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAbsoluteUrlScript = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSrcScript = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTypeScript = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAsyncScript = new System.Windows.Forms.DataGridViewImageColumn();
            this.colDeferScript = new System.Windows.Forms.DataGridViewImageColumn();
            this.colIsInternalScript = new System.Windows.Forms.DataGridViewImageColumn();
            this.colBlocksScripts = new System.Windows.Forms.DataGridViewImageColumn();
            this.colLineScript = new System.Windows.Forms.DataGridViewLinkColumn();
            this.colPositionScript = new System.Windows.Forms.DataGridViewLinkColumn();
            this.colRobotsTxtScript = new System.Windows.Forms.DataGridViewImageColumn();
            this.colBlockingDirectiveScript = new System.Windows.Forms.DataGridViewLinkColumn();
            this.tabStyles = new System.Windows.Forms.TabPage();
            this.gridStyles = new BrameVel.WinFormGui.Controls.DataGridViewEx();
            this.colNrStyles = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAbsoluteUrlStyles = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHrefStyles = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTypeStyles = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colInlineStyles = new System.Windows.Forms.DataGridViewImageColumn();
            this.colIsInternalStyles = new System.Windows.Forms.DataGridViewImageColumn();
            this.colBlocksStyles = new System.Windows.Forms.DataGridViewImageColumn();
            this.colLineStyles = new System.Windows.Forms.DataGridViewLinkColumn();
            this.colPositionStyles = new System.Windows.Forms.DataGridViewLinkColumn();
            this.colRobotsTxtStyles = new System.Windows.Forms.DataGridViewImageColumn();
            this.colBlockingDirectiveStyles = new System.Windows.Forms.DataGridViewLinkColumn();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miShowInCode = new System.Windows.Forms.ToolStripMenuItem();
            this.miShowInDom = new System.Windows.Forms.ToolStripMenuItem();
            this.miShowBlockingRobotsTxt = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl.SuspendLayout();
            this.tabScripts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridScripts)).BeginInit();
            this.tabStyles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridStyles)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabScripts);
            this.tabControl.Controls.Add(this.tabStyles);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tabScripts
            // 
            this.tabScripts.Controls.Add(this.gridScripts);
            resources.ApplyResources(this.tabScripts, "tabScripts");
            this.tabScripts.Name = "tabScripts";
            this.tabScripts.UseVisualStyleBackColor = true;
            // 
            // gridScripts
            // 
            this.gridScripts.AllowUserToAddRows = false;
            this.gridScripts.AllowUserToDeleteRows = false;
            this.gridScripts.AllowUserToOrderColumns = true;
            this.gridScripts.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridScripts.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.gridScripts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridScripts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNrScript,
            this.colAbsoluteUrlScript,
            this.colSrcScript,
            this.colTypeScript,
            this.colAsyncScript,
            this.colDeferScript,
            this.colIsInternalScript,
            this.colBlocksScripts,
            this.colLineScript,
            this.colPositionScript,
            this.colRobotsTxtScript,
            this.colBlockingDirectiveScript});
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridScripts.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.gridScripts, "gridScripts");
            this.gridScripts.EnableColumnsSelection = true;
            this.gridScripts.MandatoryColumns = null;
            this.gridScripts.MultiSelect = false;
            this.gridScripts.Name = "gridScripts";
            this.gridScripts.ReadOnly = true;
            this.gridScripts.RowContextMenu = null;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridScripts.RowHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.gridScripts.ShowRowNumbers = true;
            this.gridScripts.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellContentClick);
            this.gridScripts.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grid_CellMouseDown);
            // 
            // colNrScript
            // 
            this.colNrScript.DataPropertyName = "ScriptNr";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colNrScript.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.colNrScript, "colNrScript");
            this.colNrScript.Name = "colNrScript";
            this.colNrScript.ReadOnly = true;
            // 
            // colAbsoluteUrlScript
            // 
            this.colAbsoluteUrlScript.DataPropertyName = "AbsoluteUrl";
            resources.ApplyResources(this.colAbsoluteUrlScript, "colAbsoluteUrlScript");
            this.colAbsoluteUrlScript.Name = "colAbsoluteUrlScript";
            this.colAbsoluteUrlScript.ReadOnly = true;
            // 
            // colSrcScript
            // 
            this.colSrcScript.DataPropertyName = "Src";
            resources.ApplyResources(this.colSrcScript, "colSrcScript");
            this.colSrcScript.Name = "colSrcScript";
            this.colSrcScript.ReadOnly = true;
            // 
            // colTypeScript
            // 
            this.colTypeScript.DataPropertyName = "Type";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colTypeScript.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.colTypeScript, "colTypeScript");
            this.colTypeScript.Name = "colTypeScript";
            this.colTypeScript.ReadOnly = true;
            // 
            // colAsyncScript
            // 
            this.colAsyncScript.DataPropertyName = "Async";
            resources.ApplyResources(this.colAsyncScript, "colAsyncScript");
            this.colAsyncScript.Name = "colAsyncScript";
            this.colAsyncScript.ReadOnly = true;
            this.colAsyncScript.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colAsyncScript.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colDeferScript
            // 
            this.colDeferScript.DataPropertyName = "Defer";
            resources.ApplyResources(this.colDeferScript, "colDeferScript");
            this.colDeferScript.Name = "colDeferScript";
            this.colDeferScript.ReadOnly = true;
            this.colDeferScript.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colDeferScript.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colIsInternalScript
            // 
            this.colIsInternalScript.DataPropertyName = "Internal";
            resources.ApplyResources(this.colIsInternalScript, "colIsInternalScript");
            this.colIsInternalScript.Name = "colIsInternalScript";
            this.colIsInternalScript.ReadOnly = true;
            // 
            // colBlocksScripts
            // 
            resources.ApplyResources(this.colBlocksScripts, "colBlocksScripts");
            this.colBlocksScripts.Name = "colBlocksScripts";
            this.colBlocksScripts.ReadOnly = true;
            this.colBlocksScripts.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colBlocksScripts.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colLineScript
            // 
            this.colLineScript.DataPropertyName = "LineNumber";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colLineScript.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(this.colLineScript, "colLineScript");
            this.colLineScript.Name = "colLineScript";
            this.colLineScript.ReadOnly = true;
            // 
            // colPositionScript
            // 
            this.colPositionScript.DataPropertyName = "LinePosition";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colPositionScript.DefaultCellStyle = dataGridViewCellStyle11;
            resources.ApplyResources(this.colPositionScript, "colPositionScript");
            this.colPositionScript.Name = "colPositionScript";
            this.colPositionScript.ReadOnly = true;
            // 
            // colRobotsTxtScript
            // 
            resources.ApplyResources(this.colRobotsTxtScript, "colRobotsTxtScript");
            this.colRobotsTxtScript.Name = "colRobotsTxtScript";
            this.colRobotsTxtScript.ReadOnly = true;
            // 
            // colBlockingDirectiveScript
            // 
            resources.ApplyResources(this.colBlockingDirectiveScript, "colBlockingDirectiveScript");
            this.colBlockingDirectiveScript.Name = "colBlockingDirectiveScript";
            this.colBlockingDirectiveScript.ReadOnly = true;
            this.colBlockingDirectiveScript.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // tabStyles
            // 
            this.tabStyles.Controls.Add(this.gridStyles);
            resources.ApplyResources(this.tabStyles, "tabStyles");
            this.tabStyles.Name = "tabStyles";
            this.tabStyles.UseVisualStyleBackColor = true;
            // 
            // gridStyles
            // 
            this.gridStyles.AllowUserToAddRows = false;
            this.gridStyles.AllowUserToDeleteRows = false;
            this.gridStyles.AllowUserToOrderColumns = true;
            this.gridStyles.AllowUserToResizeRows = false;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridStyles.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle12;
            this.gridStyles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridStyles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNrStyles,
            this.colAbsoluteUrlStyles,
            this.colHrefStyles,
            this.colTypeStyles,
            this.colInlineStyles,
            this.colIsInternalStyles,
            this.colBlocksStyles,
            this.colLineStyles,
            this.colPositionStyles,
            this.colRobotsTxtStyles,
            this.colBlockingDirectiveStyles});
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridStyles.DefaultCellStyle = dataGridViewCellStyle13;
            resources.ApplyResources(this.gridStyles, "gridStyles");
            this.gridStyles.EnableColumnsSelection = true;
            this.gridStyles.MandatoryColumns = null;
            this.gridStyles.MultiSelect = false;
            this.gridStyles.Name = "gridStyles";
            this.gridStyles.ReadOnly = true;
            this.gridStyles.RowContextMenu = null;
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridStyles.RowHeadersDefaultCellStyle = dataGridViewCellStyle14;
            this.gridStyles.ShowRowNumbers = true;
            this.gridStyles.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellContentClick);
            this.gridStyles.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grid_CellMouseDown);
            // 
            // colNrStyles
            // 
            this.colNrStyles.DataPropertyName = "StyleNr";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colNrStyles.DefaultCellStyle = dataGridViewCellStyle15;
            resources.ApplyResources(this.colNrStyles, "colNrStyles");
            this.colNrStyles.Name = "colNrStyles";
            this.colNrStyles.ReadOnly = true;
            // 
            // colAbsoluteUrlStyles
            // 
            this.colAbsoluteUrlStyles.DataPropertyName = "AbsoluteUrl";
            resources.ApplyResources(this.colAbsoluteUrlStyles, "colAbsoluteUrlStyles");
            this.colAbsoluteUrlStyles.Name = "colAbsoluteUrlStyles";
            this.colAbsoluteUrlStyles.ReadOnly = true;
            // 
            // colHrefStyles
            // 
            this.colHrefStyles.DataPropertyName = "Href";
            resources.ApplyResources(this.colHrefStyles, "colHrefStyles");
            this.colHrefStyles.Name = "colHrefStyles";
            this.colHrefStyles.ReadOnly = true;
            // 
            // colTypeStyles
            // 
            this.colTypeStyles.DataPropertyName = "Type";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colTypeStyles.DefaultCellStyle = dataGridViewCellStyle16;
            resources.ApplyResources(this.colTypeStyles, "colTypeStyles");
            this.colTypeStyles.Name = "colTypeStyles";
            this.colTypeStyles.ReadOnly = true;
            // 
            // colInlineStyles
            // 
            this.colInlineStyles.DataPropertyName = "Inline";
            resources.ApplyResources(this.colInlineStyles, "colInlineStyles");
            this.colInlineStyles.Name = "colInlineStyles";
            this.colInlineStyles.ReadOnly = true;
            // 
            // colIsInternalStyles
            // 
            this.colIsInternalStyles.DataPropertyName = "Internal";
            resources.ApplyResources(this.colIsInternalStyles, "colIsInternalStyles");
            this.colIsInternalStyles.Name = "colIsInternalStyles";
            this.colIsInternalStyles.ReadOnly = true;
            this.colIsInternalStyles.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colIsInternalStyles.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colBlocksStyles
            // 
            resources.ApplyResources(this.colBlocksStyles, "colBlocksStyles");
            this.colBlocksStyles.Name = "colBlocksStyles";
            this.colBlocksStyles.ReadOnly = true;
            // 
            // colLineStyles
            // 
            this.colLineStyles.DataPropertyName = "LineNumber";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colLineStyles.DefaultCellStyle = dataGridViewCellStyle17;
            resources.ApplyResources(this.colLineStyles, "colLineStyles");
            this.colLineStyles.Name = "colLineStyles";
            this.colLineStyles.ReadOnly = true;
            this.colLineStyles.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colLineStyles.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colPositionStyles
            // 
            this.colPositionStyles.DataPropertyName = "LinePosition";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colPositionStyles.DefaultCellStyle = dataGridViewCellStyle18;
            resources.ApplyResources(this.colPositionStyles, "colPositionStyles");
            this.colPositionStyles.Name = "colPositionStyles";
            this.colPositionStyles.ReadOnly = true;
            this.colPositionStyles.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colPositionStyles.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colRobotsTxtStyles
            // 
            resources.ApplyResources(this.colRobotsTxtStyles, "colRobotsTxtStyles");
            this.colRobotsTxtStyles.Name = "colRobotsTxtStyles";
            this.colRobotsTxtStyles.ReadOnly = true;
            this.colRobotsTxtStyles.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colRobotsTxtStyles.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colBlockingDirectiveStyles
            // 
            resources.ApplyResources(this.colBlockingDirectiveStyles, "colBlockingDirectiveStyles");
            this.colBlockingDirectiveStyles.Name = "colBlockingDirectiveStyles";
            this.colBlockingDirectiveStyles.ReadOnly = true;
            this.colBlockingDirectiveStyles.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colBlockingDirectiveStyles.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miShowInCode,
            this.miShowInDom,
            this.miShowBlockingRobotsTxt});
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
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
            // PageCssJsWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom;
            this.Name = "PageCssJsWindow";
            this.tabControl.ResumeLayout(false);
            this.tabScripts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridScripts)).EndInit();
            this.tabStyles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridStyles)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabScripts;
        private System.Windows.Forms.TabPage tabStyles;
        private Controls.DataGridViewEx gridScripts;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem miShowInDom;
        private System.Windows.Forms.ToolStripMenuItem miShowInCode;
        private System.Windows.Forms.ToolStripMenuItem miShowBlockingRobotsTxt;
        private Controls.DataGridViewEx gridStyles;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNrScript;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAbsoluteUrlScript;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSrcScript;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTypeScript;
        private System.Windows.Forms.DataGridViewImageColumn colAsyncScript;
        private System.Windows.Forms.DataGridViewImageColumn colDeferScript;
        private System.Windows.Forms.DataGridViewImageColumn colIsInternalScript;
        private System.Windows.Forms.DataGridViewImageColumn colBlocksScripts;
        private System.Windows.Forms.DataGridViewLinkColumn colLineScript;
        private System.Windows.Forms.DataGridViewLinkColumn colPositionScript;
        private System.Windows.Forms.DataGridViewImageColumn colRobotsTxtScript;
        private System.Windows.Forms.DataGridViewLinkColumn colBlockingDirectiveScript;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNrStyles;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAbsoluteUrlStyles;
        private System.Windows.Forms.DataGridViewTextBoxColumn colHrefStyles;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTypeStyles;
        private System.Windows.Forms.DataGridViewImageColumn colInlineStyles;
        private System.Windows.Forms.DataGridViewImageColumn colIsInternalStyles;
        private System.Windows.Forms.DataGridViewImageColumn colBlocksStyles;
        private System.Windows.Forms.DataGridViewLinkColumn colLineStyles;
        private System.Windows.Forms.DataGridViewLinkColumn colPositionStyles;
        private System.Windows.Forms.DataGridViewImageColumn colRobotsTxtStyles;
        private System.Windows.Forms.DataGridViewLinkColumn colBlockingDirectiveStyles;
    }
}
