namespace BrameVel.WinFormGui.Controls {
  partial class CrawlOptionsView {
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
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
      this.dgvCrawlOptions = new System.Windows.Forms.DataGridView();
      ((System.ComponentModel.ISupportInitialize)(this.dgvCrawlOptions)).BeginInit();
      this.SuspendLayout();
      // 
      // dgvCrawlOptions
      // 
      this.dgvCrawlOptions.AllowUserToAddRows = false;
      this.dgvCrawlOptions.AllowUserToDeleteRows = false;
      this.dgvCrawlOptions.AllowUserToResizeRows = false;
      this.dgvCrawlOptions.BackgroundColor = System.Drawing.SystemColors.Control;
      this.dgvCrawlOptions.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.dgvCrawlOptions.CausesValidation = false;
      this.dgvCrawlOptions.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      this.dgvCrawlOptions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dgvCrawlOptions.ColumnHeadersVisible = false;
      dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dgvCrawlOptions.DefaultCellStyle = dataGridViewCellStyle14;
      this.dgvCrawlOptions.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dgvCrawlOptions.Location = new System.Drawing.Point(0, 0);
      this.dgvCrawlOptions.MultiSelect = false;
      this.dgvCrawlOptions.Name = "dgvCrawlOptions";
      this.dgvCrawlOptions.ReadOnly = true;
      this.dgvCrawlOptions.RowHeadersVisible = false;
      this.dgvCrawlOptions.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      this.dgvCrawlOptions.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.dgvCrawlOptions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      this.dgvCrawlOptions.ShowCellErrors = false;
      this.dgvCrawlOptions.ShowCellToolTips = false;
      this.dgvCrawlOptions.ShowEditingIcon = false;
      this.dgvCrawlOptions.ShowRowErrors = false;
      this.dgvCrawlOptions.Size = new System.Drawing.Size(349, 371);
      this.dgvCrawlOptions.TabIndex = 1;
      // 
      // CrawlOptionsView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.dgvCrawlOptions);
      this.Name = "CrawlOptionsView";
      this.Size = new System.Drawing.Size(349, 371);
      ((System.ComponentModel.ISupportInitialize)(this.dgvCrawlOptions)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.DataGridView dgvCrawlOptions;
  }
}
