namespace BrameVel.WinFormGui.Controls
{
    partial class CustomFiltersGrid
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomFiltersGrid));
            this.customFilterBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dgvCustomFilters = new BrameVel.WinFormGui.Controls.DataGridViewEx();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.customFilterBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCustomFilters)).BeginInit();
            this.SuspendLayout();
            // 
            // customFilterBindingSource
            // 
            this.customFilterBindingSource.DataSource = typeof(BrameVel.Spider.DB.Entities.CustomFilter);
            // 
            // dgvCustomFilters
            // 
            this.dgvCustomFilters.AllowUserToAddRows = false;
            this.dgvCustomFilters.AllowUserToDeleteRows = false;
            this.dgvCustomFilters.AllowUserToResizeColumns = false;
            this.dgvCustomFilters.AllowUserToResizeRows = false;
            this.dgvCustomFilters.AutoGenerateColumns = false;
            this.dgvCustomFilters.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCustomFilters.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvCustomFilters.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvCustomFilters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCustomFilters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName});
            this.dgvCustomFilters.DataSource = this.customFilterBindingSource;
            resources.ApplyResources(this.dgvCustomFilters, "dgvCustomFilters");
            this.dgvCustomFilters.EnableColumnsSelection = true;
            this.dgvCustomFilters.MandatoryColumns = null;
            this.dgvCustomFilters.Name = "dgvCustomFilters";
            this.dgvCustomFilters.ReadOnly = true;
            this.dgvCustomFilters.RowContextMenu = null;
            this.dgvCustomFilters.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCustomFilters.ShowRowNumbers = true;
            this.dgvCustomFilters.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCustomFilters_CellClick);
            this.dgvCustomFilters.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCustomFilters_CellDoubleClick);
            // 
            // colName
            // 
            this.colName.DataPropertyName = "Name";
            this.colName.FillWeight = 50F;
            resources.ApplyResources(this.colName, "colName");
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // CustomFiltersGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvCustomFilters);
            this.Name = "CustomFiltersGrid";
            ((System.ComponentModel.ISupportInitialize)(this.customFilterBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCustomFilters)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private BrameVel.WinFormGui.Controls.DataGridViewEx dgvCustomFilters;
        private System.Windows.Forms.BindingSource customFilterBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;



    }
}
