namespace BrameVel.WinFormGui.Controls
{
    partial class ExpressionsGrid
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExpressionsGrid));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvExpressions = new BrameVel.WinFormGui.Controls.DataGridViewEx();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colColumnsNr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExpressions)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvExpressions
            // 
            this.dgvExpressions.AllowUserToAddRows = false;
            this.dgvExpressions.AllowUserToDeleteRows = false;
            this.dgvExpressions.AllowUserToResizeColumns = false;
            this.dgvExpressions.AllowUserToResizeRows = false;
            this.dgvExpressions.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvExpressions.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvExpressions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvExpressions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colColumnsNr});
            resources.ApplyResources(this.dgvExpressions, "dgvExpressions");
            this.dgvExpressions.EnableColumnsSelection = true;
            this.dgvExpressions.MandatoryColumns = null;
            this.dgvExpressions.MultiSelect = false;
            this.dgvExpressions.Name = "dgvExpressions";
            this.dgvExpressions.ReadOnly = true;
            this.dgvExpressions.RowContextMenu = null;
            this.dgvExpressions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvExpressions.ShowRowNumbers = true;
            this.dgvExpressions.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvExpressions_CellClick);
            this.dgvExpressions.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvExpressions_CellDoubleClick);
            // 
            // colName
            // 
            this.colName.DataPropertyName = "Name";
            this.colName.FillWeight = 103.7374F;
            resources.ApplyResources(this.colName, "colName");
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colColumnsNr
            // 
            this.colColumnsNr.DataPropertyName = "ColumnsNr";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colColumnsNr.DefaultCellStyle = dataGridViewCellStyle1;
            this.colColumnsNr.FillWeight = 26.26263F;
            resources.ApplyResources(this.colColumnsNr, "colColumnsNr");
            this.colColumnsNr.Name = "colColumnsNr";
            this.colColumnsNr.ReadOnly = true;
            // 
            // ExpressionsGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvExpressions);
            this.Name = "ExpressionsGrid";
            ((System.ComponentModel.ISupportInitialize)(this.dgvExpressions)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private BrameVel.WinFormGui.Controls.DataGridViewEx dgvExpressions;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colColumnsNr;
    }
}
