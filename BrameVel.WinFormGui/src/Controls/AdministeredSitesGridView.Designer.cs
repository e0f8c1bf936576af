namespace BrameVel.WinFormGui.Controls
{
    partial class AdministeredSitesGridView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdministeredSitesGridView));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.grid = new BrameVel.WinFormGui.Controls.DataGridViewEx();
            this.colBaseUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValid = new System.Windows.Forms.DataGridViewImageColumn();
            this.colLastVerifiedWith = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colExpire = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEditNotes = new System.Windows.Forms.DataGridViewImageColumn();
            this.colDeleteRow = new System.Windows.Forms.DataGridViewImageColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.AllowDrop = true;
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeRows = false;
            this.grid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colBaseUrl,
            this.colValid,
            this.colLastVerifiedWith,
            this.colExpire,
            this.colNotes,
            this.colEditNotes,
            this.colDeleteRow});
            resources.ApplyResources(this.grid, "grid");
            this.grid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.grid.EnableColumnsSelection = false;
            this.grid.MandatoryColumns = null;
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.RowContextMenu = null;
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid.ShowRowNumbers = true;
            this.grid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellClick);
            this.grid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellEndEdit);
            this.grid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grid_CellFormatting);
            this.grid.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.grid_CellToolTipTextNeeded);
            // 
            // colBaseUrl
            // 
            this.colBaseUrl.DataPropertyName = "BaseUrl";
            resources.ApplyResources(this.colBaseUrl, "colBaseUrl");
            this.colBaseUrl.Name = "colBaseUrl";
            this.colBaseUrl.ReadOnly = true;
            // 
            // colValid
            // 
            this.colValid.FillWeight = 45F;
            resources.ApplyResources(this.colValid, "colValid");
            this.colValid.Name = "colValid";
            // 
            // colLastVerifiedWith
            // 
            this.colLastVerifiedWith.DataPropertyName = "LastVerifiedWith";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colLastVerifiedWith.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.colLastVerifiedWith, "colLastVerifiedWith");
            this.colLastVerifiedWith.Name = "colLastVerifiedWith";
            this.colLastVerifiedWith.ReadOnly = true;
            // 
            // colExpire
            // 
            this.colExpire.DataPropertyName = "Expire";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.Format = "dd MMM yyyy";
            this.colExpire.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.colExpire, "colExpire");
            this.colExpire.Name = "colExpire";
            this.colExpire.ReadOnly = true;
            // 
            // colNotes
            // 
            this.colNotes.DataPropertyName = "Notes";
            resources.ApplyResources(this.colNotes, "colNotes");
            this.colNotes.Name = "colNotes";
            // 
            // colEditNotes
            // 
            this.colEditNotes.FillWeight = 45F;
            resources.ApplyResources(this.colEditNotes, "colEditNotes");
            this.colEditNotes.Name = "colEditNotes";
            // 
            // colDeleteRow
            // 
            this.colDeleteRow.FillWeight = 45F;
            resources.ApplyResources(this.colDeleteRow, "colDeleteRow");
            this.colDeleteRow.Name = "colDeleteRow";
            // 
            // AdministeredSitesGridView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grid);
            this.Name = "AdministeredSitesGridView";
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DataGridViewEx grid;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBaseUrl;
        private System.Windows.Forms.DataGridViewImageColumn colValid;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLastVerifiedWith;
        private System.Windows.Forms.DataGridViewTextBoxColumn colExpire;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNotes;
        private System.Windows.Forms.DataGridViewImageColumn colEditNotes;
        private System.Windows.Forms.DataGridViewImageColumn colDeleteRow;
    }
}
