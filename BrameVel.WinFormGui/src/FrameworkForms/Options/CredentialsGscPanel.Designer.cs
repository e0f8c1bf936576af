namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    partial class CredentialsGscPanel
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CredentialsGscPanel));
            this.gridGsc = new System.Windows.Forms.DataGridView();
            this.colGscEMail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGscSelected = new System.Windows.Forms.DataGridViewImageColumn();
            this.colGscDisplayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGscEdit = new System.Windows.Forms.DataGridViewImageColumn();
            this.colGscDelete = new System.Windows.Forms.DataGridViewImageColumn();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.lnkAddAccount = new System.Windows.Forms.LinkLabel();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miSetAsActive = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.gridGsc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridGsc
            // 
            this.gridGsc.AllowUserToAddRows = false;
            this.gridGsc.AllowUserToDeleteRows = false;
            this.gridGsc.AllowUserToResizeRows = false;
            resources.ApplyResources(this.gridGsc, "gridGsc");
            this.gridGsc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridGsc.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colGscEMail,
            this.colGscSelected,
            this.colGscDisplayName,
            this.colGscEdit,
            this.colGscDelete});
            this.gridGsc.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.gridGsc.MultiSelect = false;
            this.gridGsc.Name = "gridGsc";
            this.gridGsc.RowHeadersVisible = false;
            this.gridGsc.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridGsc.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.gridGsc_CellBeginEdit);
            this.gridGsc.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridGsc_CellClick);
            this.gridGsc.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridGsc_CellEndEdit);
            this.gridGsc.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridGsc_CellFormatting);
            this.gridGsc.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridGsc_CellMouseDown);
            this.gridGsc.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.gridGsc_CellToolTipTextNeeded);
            this.gridGsc.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.gridGsc_CellValidating);
            // 
            // colGscEMail
            // 
            this.colGscEMail.DataPropertyName = "EMail";
            resources.ApplyResources(this.colGscEMail, "colGscEMail");
            this.colGscEMail.Name = "colGscEMail";
            // 
            // colGscSelected
            // 
            this.colGscSelected.DataPropertyName = "Selected";
            resources.ApplyResources(this.colGscSelected, "colGscSelected");
            this.colGscSelected.Name = "colGscSelected";
            // 
            // colGscDisplayName
            // 
            this.colGscDisplayName.DataPropertyName = "DisplayName";
            resources.ApplyResources(this.colGscDisplayName, "colGscDisplayName");
            this.colGscDisplayName.Name = "colGscDisplayName";
            // 
            // colGscEdit
            // 
            resources.ApplyResources(this.colGscEdit, "colGscEdit");
            this.colGscEdit.Name = "colGscEdit";
            // 
            // colGscDelete
            // 
            resources.ApplyResources(this.colGscDelete, "colGscDelete");
            this.colGscDelete.Name = "colGscDelete";
            // 
            // lnkAddAccount
            // 
            resources.ApplyResources(this.lnkAddAccount, "lnkAddAccount");
            this.lnkAddAccount.Name = "lnkAddAccount";
            this.lnkAddAccount.TabStop = true;
            this.lnkAddAccount.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAddAccount_LinkClicked);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSetAsActive});
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            // 
            // miSetAsActive
            // 
            this.miSetAsActive.Name = "miSetAsActive";
            resources.ApplyResources(this.miSetAsActive, "miSetAsActive");
            this.miSetAsActive.Click += new System.EventHandler(this.miSetAsActive_Click);
            // 
            // CredentialsGscPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lnkAddAccount);
            this.Controls.Add(this.gridGsc);
            this.Name = "CredentialsGscPanel";
            ((System.ComponentModel.ISupportInitialize)(this.gridGsc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView gridGsc;
        private System.Windows.Forms.BindingSource bindingSource;
        private System.Windows.Forms.LinkLabel lnkAddAccount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGscEMail;
        private System.Windows.Forms.DataGridViewImageColumn colGscSelected;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGscDisplayName;
        private System.Windows.Forms.DataGridViewImageColumn colGscEdit;
        private System.Windows.Forms.DataGridViewImageColumn colGscDelete;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem miSetAsActive;

    }
}
