namespace BrameVel.WinFormGui.Forms
{
	partial class SessionPicker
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SessionPicker));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.crawlingSessionBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.grid = new BrameVel.WinFormGui.Controls.DataGridViewEx();
			this.colID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSessionName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colBaseUri = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFetchedUrls = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colStartDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colEndDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.crawlingSessionBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.CausesValidation = false;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// crawlingSessionBindingSource
			// 
			this.crawlingSessionBindingSource.DataSource = typeof(BrameVel.Spider.DB.Entities.CrawlingSession);
			// 
			// grid
			// 
			this.grid.AllowDrop = true;
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.AllowUserToOrderColumns = true;
			this.grid.AllowUserToResizeRows = false;
			resources.ApplyResources(this.grid, "grid");
			this.grid.AutoGenerateColumns = false;
			this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colID,
            this.colSessionName,
            this.colBaseUri,
            this.colFetchedUrls,
            this.colStartDate,
            this.colEndDate});
			this.grid.DataSource = this.crawlingSessionBindingSource;
			this.grid.EnableColumnsSelection = true;
			this.grid.MandatoryColumns = null;
			this.grid.MultiSelect = false;
			this.grid.Name = "grid";
			this.grid.ReadOnly = true;
			this.grid.RowContextMenu = null;
			this.grid.ShowRowNumbers = true;
			this.grid.StandardTab = true;
			this.grid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellDoubleClick);
			this.grid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grid_CellFormatting);
			this.grid.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellMouseLeave);
			this.grid.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grid_CellMouseMove);
			this.grid.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.grid_CellToolTipTextNeeded);
			this.grid.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_RowEnter);
			this.grid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grid_KeyDown);
			// 
			// colID
			// 
			this.colID.DataPropertyName = "Id";
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colID.DefaultCellStyle = dataGridViewCellStyle5;
			resources.ApplyResources(this.colID, "colID");
			this.colID.Name = "colID";
			this.colID.ReadOnly = true;
			// 
			// colSessionName
			// 
			this.colSessionName.DataPropertyName = "SessionName";
			resources.ApplyResources(this.colSessionName, "colSessionName");
			this.colSessionName.Name = "colSessionName";
			this.colSessionName.ReadOnly = true;
			// 
			// colBaseUri
			// 
			this.colBaseUri.DataPropertyName = "BaseUri";
			resources.ApplyResources(this.colBaseUri, "colBaseUri");
			this.colBaseUri.Name = "colBaseUri";
			this.colBaseUri.ReadOnly = true;
			// 
			// colFetchedUrls
			// 
			this.colFetchedUrls.DataPropertyName = "FetchedUrls";
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colFetchedUrls.DefaultCellStyle = dataGridViewCellStyle2;
			resources.ApplyResources(this.colFetchedUrls, "colFetchedUrls");
			this.colFetchedUrls.Name = "colFetchedUrls";
			this.colFetchedUrls.ReadOnly = true;
			// 
			// colStartDate
			// 
			this.colStartDate.DataPropertyName = "StartDate";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colStartDate.DefaultCellStyle = dataGridViewCellStyle3;
			resources.ApplyResources(this.colStartDate, "colStartDate");
			this.colStartDate.Name = "colStartDate";
			this.colStartDate.ReadOnly = true;
			// 
			// colEndDate
			// 
			this.colEndDate.DataPropertyName = "EndDate";
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colEndDate.DefaultCellStyle = dataGridViewCellStyle4;
			resources.ApplyResources(this.colEndDate, "colEndDate");
			this.colEndDate.Name = "colEndDate";
			this.colEndDate.ReadOnly = true;
			// 
			// SessionPicker
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.grid);
			this.Name = "SessionPicker";
			((System.ComponentModel.ISupportInitialize)(this.crawlingSessionBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private BrameVel.WinFormGui.Controls.DataGridViewEx grid;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.BindingSource crawlingSessionBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn colID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSessionName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBaseUri;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFetchedUrls;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStartDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEndDate;
    }
}
