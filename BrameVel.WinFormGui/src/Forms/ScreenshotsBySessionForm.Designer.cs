using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.Forms {
	partial class ScreenshotsBySessionForm {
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
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScreenshotsBySessionForm));
			this.dgvShots = new DataGridViewEx();
			this.colOriginalWidth = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colOriginalHeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colBitmap = new System.Windows.Forms.DataGridViewImageColumn();
			this.colAuthority = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.dgvShots)).BeginInit();
			this.SuspendLayout();
			// 
			// dgvShots
			// 
			this.dgvShots.AllowUserToAddRows = false;
			this.dgvShots.AllowUserToDeleteRows = false;
			this.dgvShots.AllowUserToOrderColumns = true;
			this.dgvShots.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dgvShots.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvShots.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colOriginalWidth,
            this.colOriginalHeight,
            this.colBitmap,
            this.colAuthority,
            this.colPath});
			this.dgvShots.Location = new System.Drawing.Point(12, 12);
			this.dgvShots.Name = "dgvShots";
			this.dgvShots.ReadOnly = true;
			this.dgvShots.RowTemplate.Height = 150;
			this.dgvShots.ShowRowNumbers = true;
			this.dgvShots.Size = new System.Drawing.Size(260, 150);
			this.dgvShots.TabIndex = 0;
			// 
			// colOriginalWidth
			// 
			this.colOriginalWidth.DataPropertyName = "OriginalWidth";
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colOriginalWidth.DefaultCellStyle = dataGridViewCellStyle1;
			this.colOriginalWidth.HeaderText = "Width";
			this.colOriginalWidth.Name = "colOriginalWidth";
			this.colOriginalWidth.ReadOnly = true;
			// 
			// colOriginalHeight
			// 
			this.colOriginalHeight.DataPropertyName = "OriginalHeight";
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colOriginalHeight.DefaultCellStyle = dataGridViewCellStyle2;
			this.colOriginalHeight.HeaderText = "Height";
			this.colOriginalHeight.Name = "colOriginalHeight";
			this.colOriginalHeight.ReadOnly = true;
			// 
			// colBitmap
			// 
			this.colBitmap.DataPropertyName = "Bitmap";
			this.colBitmap.HeaderText = "Bitmap";
			this.colBitmap.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
			this.colBitmap.Name = "colBitmap";
			this.colBitmap.ReadOnly = true;
			this.colBitmap.Width = 200;
			// 
			// colAuthority
			// 
			this.colAuthority.DataPropertyName = "Authority";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colAuthority.DefaultCellStyle = dataGridViewCellStyle3;
			this.colAuthority.HeaderText = "Authority";
			this.colAuthority.Name = "colAuthority";
			this.colAuthority.ReadOnly = true;
			// 
			// colPath
			// 
			this.colPath.DataPropertyName = "Path";
			this.colPath.HeaderText = "Path";
			this.colPath.Name = "colPath";
			this.colPath.ReadOnly = true;
			this.colPath.Width = 350;
			// 
			// ScreenshotsBySessionForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 262);
			this.Controls.Add(this.dgvShots);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ScreenshotsBySessionForm";
			this.Text = "Session Screenshots";
			this.Load += new System.EventHandler(this.ScreenshotsBySessionForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgvShots)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
		private DataGridViewEx dgvShots;
		private System.Windows.Forms.DataGridViewTextBoxColumn colOriginalWidth;
		private System.Windows.Forms.DataGridViewTextBoxColumn colOriginalHeight;
		private System.Windows.Forms.DataGridViewImageColumn colBitmap;
		private System.Windows.Forms.DataGridViewTextBoxColumn colAuthority;
		private System.Windows.Forms.DataGridViewTextBoxColumn colPath;
	}
}
