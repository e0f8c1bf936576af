using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.Forms {
	partial class ScreenshotsByDomainForm {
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
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScreenshotsByDomainForm));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			this.dgvShots = new DataGridViewEx();
			this.colBitmap = new System.Windows.Forms.DataGridViewImageColumn();
			this.colOriginalWidth = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colOriginalHeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFetchDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colFetchTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colAuthority = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cmGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.miRemoveScreenshot = new System.Windows.Forms.ToolStripMenuItem();
			this.lblTotScreenshots = new System.Windows.Forms.Label();
			this.txtTotScreenshots = new System.Windows.Forms.TextBox();
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.shotViewerTooled = new ShotViewerTooled();
			this.lblScreenshotsFrom = new System.Windows.Forms.Label();
			this.txtScreenshotsFrom = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.dgvShots)).BeginInit();
			this.cmGrid.SuspendLayout();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// dgvShots
			// 
			this.dgvShots.AllowUserToAddRows = false;
			this.dgvShots.AllowUserToDeleteRows = false;
			this.dgvShots.AllowUserToOrderColumns = true;
			this.dgvShots.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvShots.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colBitmap,
            this.colOriginalWidth,
            this.colOriginalHeight,
            this.colFetchDate,
            this.colFetchTime,
            this.colAuthority,
            this.colPath});
			resources.ApplyResources(this.dgvShots, "dgvShots");
			this.dgvShots.EnableColumnsSelection = true;
			this.dgvShots.MandatoryColumns = null;
			this.dgvShots.MultiSelect = false;
			this.dgvShots.Name = "dgvShots";
			this.dgvShots.ReadOnly = true;
			this.dgvShots.RowContextMenu = this.cmGrid;
			this.dgvShots.RowTemplate.Height = 150;
			this.dgvShots.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvShots.ShowRowNumbers = true;
			this.dgvShots.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvShots_CellEnter);
			this.dgvShots.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvShots_CellMouseDown);
			// 
			// colBitmap
			// 
			this.colBitmap.DataPropertyName = "Bitmap";
			resources.ApplyResources(this.colBitmap, "colBitmap");
			this.colBitmap.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
			this.colBitmap.Name = "colBitmap";
			this.colBitmap.ReadOnly = true;
			// 
			// colOriginalWidth
			// 
			this.colOriginalWidth.DataPropertyName = "OriginalWidth";
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.Format = "0 \'px\'";
			this.colOriginalWidth.DefaultCellStyle = dataGridViewCellStyle2;
			resources.ApplyResources(this.colOriginalWidth, "colOriginalWidth");
			this.colOriginalWidth.Name = "colOriginalWidth";
			this.colOriginalWidth.ReadOnly = true;
			// 
			// colOriginalHeight
			// 
			this.colOriginalHeight.DataPropertyName = "OriginalHeight";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle3.Format = "0 \'px\'";
			this.colOriginalHeight.DefaultCellStyle = dataGridViewCellStyle3;
			resources.ApplyResources(this.colOriginalHeight, "colOriginalHeight");
			this.colOriginalHeight.Name = "colOriginalHeight";
			this.colOriginalHeight.ReadOnly = true;
			// 
			// colFetchDate
			// 
			this.colFetchDate.DataPropertyName = "FetchDate";
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colFetchDate.DefaultCellStyle = dataGridViewCellStyle4;
			resources.ApplyResources(this.colFetchDate, "colFetchDate");
			this.colFetchDate.Name = "colFetchDate";
			this.colFetchDate.ReadOnly = true;
			// 
			// colFetchTime
			// 
			this.colFetchTime.DataPropertyName = "FetchTime";
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colFetchTime.DefaultCellStyle = dataGridViewCellStyle5;
			resources.ApplyResources(this.colFetchTime, "colFetchTime");
			this.colFetchTime.Name = "colFetchTime";
			this.colFetchTime.ReadOnly = true;
			// 
			// colAuthority
			// 
			this.colAuthority.DataPropertyName = "Authority";
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colAuthority.DefaultCellStyle = dataGridViewCellStyle6;
			resources.ApplyResources(this.colAuthority, "colAuthority");
			this.colAuthority.Name = "colAuthority";
			this.colAuthority.ReadOnly = true;
			// 
			// colPath
			// 
			this.colPath.DataPropertyName = "Path";
			resources.ApplyResources(this.colPath, "colPath");
			this.colPath.Name = "colPath";
			this.colPath.ReadOnly = true;
			// 
			// cmGrid
			// 
			this.cmGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miRemoveScreenshot});
			this.cmGrid.Name = "cmGrid";
			resources.ApplyResources(this.cmGrid, "cmGrid");
			// 
			// miRemoveScreenshot
			// 
			this.miRemoveScreenshot.Name = "miRemoveScreenshot";
			resources.ApplyResources(this.miRemoveScreenshot, "miRemoveScreenshot");
			this.miRemoveScreenshot.Click += new System.EventHandler(this.miRemoveScreenshot_Click);
			// 
			// lblTotScreenshots
			// 
			resources.ApplyResources(this.lblTotScreenshots, "lblTotScreenshots");
			this.lblTotScreenshots.Name = "lblTotScreenshots";
			// 
			// txtTotScreenshots
			// 
			resources.ApplyResources(this.txtTotScreenshots, "txtTotScreenshots");
			this.txtTotScreenshots.Name = "txtTotScreenshots";
			this.txtTotScreenshots.ReadOnly = true;
			// 
			// splitContainer
			// 
			resources.ApplyResources(this.splitContainer, "splitContainer");
			this.splitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer.Name = "splitContainer";
			// 
			// splitContainer.Panel1
			// 
			this.splitContainer.Panel1.Controls.Add(this.shotViewerTooled);
			// 
			// splitContainer.Panel2
			// 
			this.splitContainer.Panel2.Controls.Add(this.dgvShots);
			// 
			// shotViewerTooled
			// 
			resources.ApplyResources(this.shotViewerTooled, "shotViewerTooled");
			this.shotViewerTooled.Name = "shotViewerTooled";
			this.shotViewerTooled.Screenshot = null;
			// 
			// lblScreenshotsFrom
			// 
			resources.ApplyResources(this.lblScreenshotsFrom, "lblScreenshotsFrom");
			this.lblScreenshotsFrom.Name = "lblScreenshotsFrom";
			// 
			// txtScreenshotsFrom
			// 
			resources.ApplyResources(this.txtScreenshotsFrom, "txtScreenshotsFrom");
			this.txtScreenshotsFrom.Name = "txtScreenshotsFrom";
			this.txtScreenshotsFrom.ReadOnly = true;
			// 
			// ScreenshotsByDomainForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblScreenshotsFrom);
			this.Controls.Add(this.txtScreenshotsFrom);
			this.Controls.Add(this.splitContainer);
			this.Controls.Add(this.lblTotScreenshots);
			this.Controls.Add(this.txtTotScreenshots);
			this.Name = "ScreenshotsByDomainForm";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ScreenshotsByDomainForm_FormClosed);
			this.Load += new System.EventHandler(this.ScreenshotsBySessionForm_Load);
			this.Controls.SetChildIndex(this.txtTotScreenshots, 0);
			this.Controls.SetChildIndex(this.lblTotScreenshots, 0);
			this.Controls.SetChildIndex(this.splitContainer, 0);
			this.Controls.SetChildIndex(this.txtScreenshotsFrom, 0);
			this.Controls.SetChildIndex(this.lblScreenshotsFrom, 0);
			((System.ComponentModel.ISupportInitialize)(this.dgvShots)).EndInit();
			this.cmGrid.ResumeLayout(false);
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		private DataGridViewEx dgvShots;
		private System.Windows.Forms.ContextMenuStrip cmGrid;
		private System.Windows.Forms.ToolStripMenuItem miRemoveScreenshot;
		private System.Windows.Forms.Label lblTotScreenshots;
		private System.Windows.Forms.TextBox txtTotScreenshots;
		private System.Windows.Forms.SplitContainer splitContainer;
		private ShotViewerTooled shotViewerTooled;
		private System.Windows.Forms.DataGridViewImageColumn colBitmap;
		private System.Windows.Forms.DataGridViewTextBoxColumn colOriginalWidth;
		private System.Windows.Forms.DataGridViewTextBoxColumn colOriginalHeight;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFetchDate;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFetchTime;
		private System.Windows.Forms.DataGridViewTextBoxColumn colAuthority;
		private System.Windows.Forms.DataGridViewTextBoxColumn colPath;
		private System.Windows.Forms.Label lblScreenshotsFrom;
		private System.Windows.Forms.TextBox txtScreenshotsFrom;
	}
}
