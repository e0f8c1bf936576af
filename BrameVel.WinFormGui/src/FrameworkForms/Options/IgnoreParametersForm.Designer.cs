namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public partial class IgnoreParametersForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IgnoreParametersForm));
            this.dgvDefaultSessionIDs = new System.Windows.Forms.DataGridView();
            this.sessionIDsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteSessionIdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblIgnoreParameters = new System.Windows.Forms.Label();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabSessionIDs = new System.Windows.Forms.TabPage();
            this.btnAddNewSessionID = new System.Windows.Forms.Button();
            this.txtAddNewSessionID = new System.Windows.Forms.TextBox();
            this.lblAddNewSessionID = new System.Windows.Forms.Label();
            this.tabTagParameters = new System.Windows.Forms.TabPage();
            this.btnNewTag = new System.Windows.Forms.Button();
            this.txtNewTag = new System.Windows.Forms.TextBox();
            this.dgvDefaultTags = new System.Windows.Forms.DataGridView();
            this.tagsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblAddNewTag = new System.Windows.Forms.Label();
            this.tabMiscellaneous = new System.Windows.Forms.TabPage();
            this.btnAddNewMisc = new System.Windows.Forms.Button();
            this.txtAddNewMisc = new System.Windows.Forms.TextBox();
            this.lblAddNewMisc = new System.Windows.Forms.Label();
            this.dgvMisc = new System.Windows.Forms.DataGridView();
            this.parametersContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteParameterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDefaultSessionIDs)).BeginInit();
            this.sessionIDsContextMenuStrip.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabSessionIDs.SuspendLayout();
            this.tabTagParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDefaultTags)).BeginInit();
            this.tagsContextMenuStrip.SuspendLayout();
            this.tabMiscellaneous.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMisc)).BeginInit();
            this.parametersContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvDefaultSessionIDs
            // 
            this.dgvDefaultSessionIDs.AllowUserToResizeColumns = false;
            this.dgvDefaultSessionIDs.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvDefaultSessionIDs, "dgvDefaultSessionIDs");
            this.dgvDefaultSessionIDs.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDefaultSessionIDs.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvDefaultSessionIDs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDefaultSessionIDs.ColumnHeadersVisible = false;
            this.dgvDefaultSessionIDs.ContextMenuStrip = this.sessionIDsContextMenuStrip;
            this.dgvDefaultSessionIDs.Name = "dgvDefaultSessionIDs";
            this.dgvDefaultSessionIDs.RowHeadersVisible = false;
            this.dgvDefaultSessionIDs.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DgvCellFormatting);
            this.dgvDefaultSessionIDs.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DgvCellMouseDown);
            // 
            // sessionIDsContextMenuStrip
            // 
            this.sessionIDsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteSessionIdToolStripMenuItem});
            this.sessionIDsContextMenuStrip.Name = "sessionIDsContextMenuStrip";
            resources.ApplyResources(this.sessionIDsContextMenuStrip, "sessionIDsContextMenuStrip");
            this.sessionIDsContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.SessionIDsContextMenuStripOpening);
            // 
            // deleteSessionIdToolStripMenuItem
            // 
            resources.ApplyResources(this.deleteSessionIdToolStripMenuItem, "deleteSessionIdToolStripMenuItem");
            this.deleteSessionIdToolStripMenuItem.Image = global::BrameVel.WinFormGui.Images.ImgResources.delete_16x;
            this.deleteSessionIdToolStripMenuItem.Name = "deleteSessionIdToolStripMenuItem";
            this.deleteSessionIdToolStripMenuItem.Click += new System.EventHandler(this.DeleteSessionIdToolStripMenuItemClick);
            // 
            // lblIgnoreParameters
            // 
            resources.ApplyResources(this.lblIgnoreParameters, "lblIgnoreParameters");
            this.lblIgnoreParameters.Name = "lblIgnoreParameters";
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.tabSessionIDs);
            this.tabControl.Controls.Add(this.tabTagParameters);
            this.tabControl.Controls.Add(this.tabMiscellaneous);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tabSessionIDs
            // 
            this.tabSessionIDs.Controls.Add(this.btnAddNewSessionID);
            this.tabSessionIDs.Controls.Add(this.txtAddNewSessionID);
            this.tabSessionIDs.Controls.Add(this.lblAddNewSessionID);
            this.tabSessionIDs.Controls.Add(this.dgvDefaultSessionIDs);
            resources.ApplyResources(this.tabSessionIDs, "tabSessionIDs");
            this.tabSessionIDs.Name = "tabSessionIDs";
            this.tabSessionIDs.UseVisualStyleBackColor = true;
            // 
            // btnAddNewSessionID
            // 
            resources.ApplyResources(this.btnAddNewSessionID, "btnAddNewSessionID");
            this.btnAddNewSessionID.Name = "btnAddNewSessionID";
            this.btnAddNewSessionID.UseVisualStyleBackColor = true;
            this.btnAddNewSessionID.Click += new System.EventHandler(this.BtnAddNewSessionIDClick);
            // 
            // txtAddNewSessionID
            // 
            resources.ApplyResources(this.txtAddNewSessionID, "txtAddNewSessionID");
            this.txtAddNewSessionID.Name = "txtAddNewSessionID";
            this.txtAddNewSessionID.TextChanged += new System.EventHandler(this.TxtNewSessionIDTextChanged);
            // 
            // lblAddNewSessionID
            // 
            resources.ApplyResources(this.lblAddNewSessionID, "lblAddNewSessionID");
            this.lblAddNewSessionID.Name = "lblAddNewSessionID";
            // 
            // tabTagParameters
            // 
            this.tabTagParameters.Controls.Add(this.btnNewTag);
            this.tabTagParameters.Controls.Add(this.txtNewTag);
            this.tabTagParameters.Controls.Add(this.dgvDefaultTags);
            this.tabTagParameters.Controls.Add(this.lblAddNewTag);
            resources.ApplyResources(this.tabTagParameters, "tabTagParameters");
            this.tabTagParameters.Name = "tabTagParameters";
            this.tabTagParameters.UseVisualStyleBackColor = true;
            // 
            // btnNewTag
            // 
            resources.ApplyResources(this.btnNewTag, "btnNewTag");
            this.btnNewTag.Name = "btnNewTag";
            this.btnNewTag.UseVisualStyleBackColor = true;
            this.btnNewTag.Click += new System.EventHandler(this.BtnNewTagClick);
            // 
            // txtNewTag
            // 
            resources.ApplyResources(this.txtNewTag, "txtNewTag");
            this.txtNewTag.Name = "txtNewTag";
            this.txtNewTag.TextChanged += new System.EventHandler(this.TxtNewTagTextChanged);
            // 
            // dgvDefaultTags
            // 
            this.dgvDefaultTags.AllowUserToResizeColumns = false;
            this.dgvDefaultTags.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvDefaultTags, "dgvDefaultTags");
            this.dgvDefaultTags.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDefaultTags.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvDefaultTags.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDefaultTags.ColumnHeadersVisible = false;
            this.dgvDefaultTags.ContextMenuStrip = this.tagsContextMenuStrip;
            this.dgvDefaultTags.Name = "dgvDefaultTags";
            this.dgvDefaultTags.RowHeadersVisible = false;
            this.dgvDefaultTags.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DgvCellFormatting);
            this.dgvDefaultTags.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DgvCellMouseDown);
            // 
            // tagsContextMenuStrip
            // 
            this.tagsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteTagToolStripMenuItem});
            this.tagsContextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.tagsContextMenuStrip, "tagsContextMenuStrip");
            this.tagsContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.TagsContextMenuStripOpening);
            // 
            // deleteTagToolStripMenuItem
            // 
            resources.ApplyResources(this.deleteTagToolStripMenuItem, "deleteTagToolStripMenuItem");
            this.deleteTagToolStripMenuItem.Image = global::BrameVel.WinFormGui.Images.ImgResources.delete_16x;
            this.deleteTagToolStripMenuItem.Name = "deleteTagToolStripMenuItem";
            this.deleteTagToolStripMenuItem.Click += new System.EventHandler(this.DeleteTagToolStripMenuItemClick);
            // 
            // lblAddNewTag
            // 
            resources.ApplyResources(this.lblAddNewTag, "lblAddNewTag");
            this.lblAddNewTag.Name = "lblAddNewTag";
            // 
            // tabMiscellaneous
            // 
            this.tabMiscellaneous.Controls.Add(this.btnAddNewMisc);
            this.tabMiscellaneous.Controls.Add(this.txtAddNewMisc);
            this.tabMiscellaneous.Controls.Add(this.lblAddNewMisc);
            this.tabMiscellaneous.Controls.Add(this.dgvMisc);
            resources.ApplyResources(this.tabMiscellaneous, "tabMiscellaneous");
            this.tabMiscellaneous.Name = "tabMiscellaneous";
            this.tabMiscellaneous.UseVisualStyleBackColor = true;
            // 
            // btnAddNewMisc
            // 
            resources.ApplyResources(this.btnAddNewMisc, "btnAddNewMisc");
            this.btnAddNewMisc.Name = "btnAddNewMisc";
            this.btnAddNewMisc.UseVisualStyleBackColor = true;
            this.btnAddNewMisc.Click += new System.EventHandler(this.BtnAddNewMiscClick);
            // 
            // txtAddNewMisc
            // 
            resources.ApplyResources(this.txtAddNewMisc, "txtAddNewMisc");
            this.txtAddNewMisc.Name = "txtAddNewMisc";
            this.txtAddNewMisc.TextChanged += new System.EventHandler(this.TxtAddNewMiscTextChanged);
            // 
            // lblAddNewMisc
            // 
            resources.ApplyResources(this.lblAddNewMisc, "lblAddNewMisc");
            this.lblAddNewMisc.Name = "lblAddNewMisc";
            // 
            // dgvMisc
            // 
            this.dgvMisc.AllowUserToResizeColumns = false;
            this.dgvMisc.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvMisc, "dgvMisc");
            this.dgvMisc.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvMisc.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvMisc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMisc.ColumnHeadersVisible = false;
            this.dgvMisc.ContextMenuStrip = this.parametersContextMenuStrip;
            this.dgvMisc.Name = "dgvMisc";
            this.dgvMisc.RowHeadersVisible = false;
            this.dgvMisc.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DgvCellMouseDown);
            // 
            // parametersContextMenuStrip
            // 
            this.parametersContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteParameterToolStripMenuItem});
            this.parametersContextMenuStrip.Name = "sessionIDsContextMenuStrip";
            resources.ApplyResources(this.parametersContextMenuStrip, "parametersContextMenuStrip");
            this.parametersContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.ParametersContextMenuStripOpening);
            // 
            // deleteParameterToolStripMenuItem
            // 
            resources.ApplyResources(this.deleteParameterToolStripMenuItem, "deleteParameterToolStripMenuItem");
            this.deleteParameterToolStripMenuItem.Image = global::BrameVel.WinFormGui.Images.ImgResources.delete_16x;
            this.deleteParameterToolStripMenuItem.Name = "deleteParameterToolStripMenuItem";
            this.deleteParameterToolStripMenuItem.Click += new System.EventHandler(this.DeleteParameterToolStripMenuItemClick);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // IgnoreParametersForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.lblIgnoreParameters);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "IgnoreParametersForm";
            this.Load += new System.EventHandler(this.IgnoreParametersForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDefaultSessionIDs)).EndInit();
            this.sessionIDsContextMenuStrip.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabSessionIDs.ResumeLayout(false);
            this.tabSessionIDs.PerformLayout();
            this.tabTagParameters.ResumeLayout(false);
            this.tabTagParameters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDefaultTags)).EndInit();
            this.tagsContextMenuStrip.ResumeLayout(false);
            this.tabMiscellaneous.ResumeLayout(false);
            this.tabMiscellaneous.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMisc)).EndInit();
            this.parametersContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.ToolStripMenuItem deleteTagToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip tagsContextMenuStrip;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Label lblAddNewTag;
        private System.Windows.Forms.TextBox txtNewTag;
        private System.Windows.Forms.Button btnNewTag;
        private System.Windows.Forms.DataGridView dgvDefaultSessionIDs;
        private System.Windows.Forms.Label lblIgnoreParameters;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabSessionIDs;
        private System.Windows.Forms.TabPage tabTagParameters;
        private System.Windows.Forms.DataGridView dgvDefaultTags;
        private System.Windows.Forms.Button btnAddNewSessionID;
        private System.Windows.Forms.TextBox txtAddNewSessionID;
        private System.Windows.Forms.Label lblAddNewSessionID;
        private System.Windows.Forms.ContextMenuStrip sessionIDsContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem deleteSessionIdToolStripMenuItem;
        private System.Windows.Forms.TabPage tabMiscellaneous;
        private System.Windows.Forms.Button btnAddNewMisc;
        private System.Windows.Forms.TextBox txtAddNewMisc;
        private System.Windows.Forms.Label lblAddNewMisc;
        private System.Windows.Forms.DataGridView dgvMisc;
        private System.Windows.Forms.ContextMenuStrip parametersContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem deleteParameterToolStripMenuItem;
    }
}
