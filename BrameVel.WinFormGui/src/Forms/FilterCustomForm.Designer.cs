namespace BrameVel.WinFormGui.Forms
{
	partial class FilterCustomForm
	{
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterCustomForm));
			this.queryRowBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.grpBooleanOperator = new System.Windows.Forms.GroupBox();
			this.rbOr = new System.Windows.Forms.RadioButton();
			this.rbAnd = new System.Windows.Forms.RadioButton();
			this.lblFilterName = new System.Windows.Forms.Label();
			this.customFiltersEditor = new BrameVel.WinFormGui.Controls.CustomFiltersEditor();
			this.txtFilterName = new System.Windows.Forms.TextBox();
			this.mainToolStrip = new System.Windows.Forms.ToolStrip();
			this.tsLoadButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsSaveButton = new System.Windows.Forms.ToolStripButton();
			this.tsDiscardChangesButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsDeleteButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.tsApplyFilterButton = new System.Windows.Forms.ToolStripButton();
			this.tsNewDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.newFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newFilterFromExistingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.queryRowBindingSource)).BeginInit();
			this.grpBooleanOperator.SuspendLayout();
			this.mainToolStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// queryRowBindingSource
			// 
			this.queryRowBindingSource.DataSource = typeof(BrameVel.Spider.DB.Entities.ExpressionRow);
			// 
			// grpBooleanOperator
			// 
			this.grpBooleanOperator.Controls.Add(this.rbOr);
			this.grpBooleanOperator.Controls.Add(this.rbAnd);
			resources.ApplyResources(this.grpBooleanOperator, "grpBooleanOperator");
			this.grpBooleanOperator.Name = "grpBooleanOperator";
			this.grpBooleanOperator.TabStop = false;
			// 
			// rbOr
			// 
			resources.ApplyResources(this.rbOr, "rbOr");
			this.rbOr.Name = "rbOr";
			this.rbOr.UseVisualStyleBackColor = true;
			this.rbOr.CheckedChanged += new System.EventHandler(this.rbOr_CheckedChanged);
			// 
			// rbAnd
			// 
			resources.ApplyResources(this.rbAnd, "rbAnd");
			this.rbAnd.Checked = true;
			this.rbAnd.Name = "rbAnd";
			this.rbAnd.TabStop = true;
			this.rbAnd.UseVisualStyleBackColor = true;
			this.rbAnd.CheckedChanged += new System.EventHandler(this.rbAnd_CheckedChanged);
			// 
			// lblFilterName
			// 
			resources.ApplyResources(this.lblFilterName, "lblFilterName");
			this.lblFilterName.Name = "lblFilterName";
			// 
			// customFiltersEditor
			// 
			resources.ApplyResources(this.customFiltersEditor, "customFiltersEditor");
			this.customFiltersEditor.Name = "customFiltersEditor";
			// 
			// txtFilterName
			// 
			resources.ApplyResources(this.txtFilterName, "txtFilterName");
			this.txtFilterName.Name = "txtFilterName";
			this.txtFilterName.TextChanged += new System.EventHandler(this.txtFilterName_TextChanged);
			// 
			// mainToolStrip
			// 
			resources.ApplyResources(this.mainToolStrip, "mainToolStrip");
			this.mainToolStrip.CanOverflow = false;
			this.mainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tsNewDropDownButton,
				this.tsLoadButton,
				this.toolStripSeparator1,
				this.tsSaveButton,
				this.tsDiscardChangesButton,
				this.toolStripSeparator2,
				this.tsDeleteButton,
				this.toolStripSeparator3,
				this.tsApplyFilterButton});
			this.mainToolStrip.Name = "mainToolStrip";
			this.mainToolStrip.ShowItemToolTips = false;
			// 
			// tsLoadButton
			// 
			resources.ApplyResources(this.tsLoadButton, "tsLoadButton");
			this.tsLoadButton.Name = "tsLoadButton";
			this.tsLoadButton.Click += new System.EventHandler(this.btnLoadFilter_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// tsSaveButton
			// 
			resources.ApplyResources(this.tsSaveButton, "tsSaveButton");
			this.tsSaveButton.Name = "tsSaveButton";
			this.tsSaveButton.Click += new System.EventHandler(this.btnSaveFilter_Click);
			// 
			// tsDiscardChangesButton
			// 
			resources.ApplyResources(this.tsDiscardChangesButton, "tsDiscardChangesButton");
			this.tsDiscardChangesButton.Name = "tsDiscardChangesButton";
			this.tsDiscardChangesButton.Click += new System.EventHandler(this.btnUndo_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// tsDeleteButton
			// 
			resources.ApplyResources(this.tsDeleteButton, "tsDeleteButton");
			this.tsDeleteButton.Name = "tsDeleteButton";
			this.tsDeleteButton.Click += new System.EventHandler(this.btnDeleteFilter_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			// 
			// tsApplyFilterButton
			// 
			resources.ApplyResources(this.tsApplyFilterButton, "tsApplyFilterButton");
			this.tsApplyFilterButton.Name = "tsApplyFilterButton";
			this.tsApplyFilterButton.Click += new System.EventHandler(this.btnApplyFilter_Click);
			// 
			// tsNewDropDownButton
			// 
			this.tsNewDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.newFilterToolStripMenuItem,
				this.newFilterFromExistingToolStripMenuItem});
			resources.ApplyResources(this.tsNewDropDownButton, "tsNewDropDownButton");
			this.tsNewDropDownButton.Name = "tsNewDropDownButton";
			// 
			// newFilterToolStripMenuItem
			// 
			this.newFilterToolStripMenuItem.Name = "newFilterToolStripMenuItem";
			resources.ApplyResources(this.newFilterToolStripMenuItem, "newFilterToolStripMenuItem");
			this.newFilterToolStripMenuItem.Click += new System.EventHandler(this.btnNewFilter_Click);
			// 
			// newFilterFromExistingToolStripMenuItem
			// 
			this.newFilterFromExistingToolStripMenuItem.Name = "newFilterFromExistingToolStripMenuItem";
			resources.ApplyResources(this.newFilterFromExistingToolStripMenuItem, "newFilterFromExistingToolStripMenuItem");
			this.newFilterFromExistingToolStripMenuItem.Click += new System.EventHandler(this.newFilterFromExistingToolStripMenuItem_Click);
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// FilterCustomForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grpBooleanOperator);
			this.Controls.Add(this.customFiltersEditor);
			this.Controls.Add(this.mainToolStrip);
			this.Controls.Add(this.txtFilterName);
			this.Controls.Add(this.lblFilterName);
			this.Name = "FilterCustomForm";
			this.Controls.SetChildIndex(this.lblFilterName, 0);
			this.Controls.SetChildIndex(this.txtFilterName, 0);
			this.Controls.SetChildIndex(this.mainToolStrip, 0);
			this.Controls.SetChildIndex(this.customFiltersEditor, 0);
			this.Controls.SetChildIndex(this.grpBooleanOperator, 0);
			((System.ComponentModel.ISupportInitialize)(this.queryRowBindingSource)).EndInit();
			this.grpBooleanOperator.ResumeLayout(false);
			this.grpBooleanOperator.PerformLayout();
			this.mainToolStrip.ResumeLayout(false);
			this.mainToolStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.GroupBox grpBooleanOperator;
		private System.Windows.Forms.RadioButton rbOr;
		private System.Windows.Forms.RadioButton rbAnd;
		private System.Windows.Forms.Label lblFilterName;
		private System.Windows.Forms.BindingSource queryRowBindingSource;
		private BrameVel.WinFormGui.Controls.CustomFiltersEditor customFiltersEditor;
		private System.Windows.Forms.TextBox txtFilterName;
		private System.Windows.Forms.ToolStrip mainToolStrip;
		private System.Windows.Forms.ToolStripButton tsLoadButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton tsSaveButton;
		private System.Windows.Forms.ToolStripButton tsDiscardChangesButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton tsDeleteButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton tsApplyFilterButton;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.ToolStripDropDownButton tsNewDropDownButton;
		private System.Windows.Forms.ToolStripMenuItem newFilterToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem newFilterFromExistingToolStripMenuItem;
	}
}
