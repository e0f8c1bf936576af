namespace BrameVel.WinFormGui.Forms
{
  partial class CsvUrlImporterForm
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CsvUrlImporterForm));
      this.lsbFormats = new System.Windows.Forms.ListBox();
      this.csvGrid = new System.Windows.Forms.DataGridView();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.lblCsvFormat = new System.Windows.Forms.Label();
      this.lblPreview = new System.Windows.Forms.Label();
      this.lblSelectedFile = new System.Windows.Forms.Label();
      this.txtSelectedFile = new System.Windows.Forms.TextBox();
      this.btnChange = new System.Windows.Forms.Button();
      this.lblRows = new System.Windows.Forms.Label();
      this.txtRows = new System.Windows.Forms.TextBox();
      ((System.ComponentModel.ISupportInitialize)(this.csvGrid)).BeginInit();
      this.SuspendLayout();
      // 
      // lsbFormats
      // 
      resources.ApplyResources(this.lsbFormats, "lsbFormats");
      this.lsbFormats.FormattingEnabled = true;
      this.lsbFormats.Name = "lsbFormats";
      this.lsbFormats.SelectedIndexChanged += new System.EventHandler(this.lsbFormats_SelectedIndexChanged);
      // 
      // csvGrid
      // 
      this.csvGrid.AllowUserToAddRows = false;
      this.csvGrid.AllowUserToDeleteRows = false;
      this.csvGrid.AllowUserToOrderColumns = true;
      this.csvGrid.AllowUserToResizeRows = false;
      resources.ApplyResources(this.csvGrid, "csvGrid");
      this.csvGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.csvGrid.MultiSelect = false;
      this.csvGrid.Name = "csvGrid";
      this.csvGrid.ReadOnly = true;
      this.csvGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullColumnSelect;
      // 
      // btnOK
      // 
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Name = "btnOK";
      this.btnOK.UseVisualStyleBackColor = true;
      // 
      // btnCancel
      // 
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.CausesValidation = false;
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // lblCsvFormat
      // 
      resources.ApplyResources(this.lblCsvFormat, "lblCsvFormat");
      this.lblCsvFormat.Name = "lblCsvFormat";
      // 
      // lblPreview
      // 
      resources.ApplyResources(this.lblPreview, "lblPreview");
      this.lblPreview.Name = "lblPreview";
      // 
      // lblSelectedFile
      // 
      resources.ApplyResources(this.lblSelectedFile, "lblSelectedFile");
      this.lblSelectedFile.Name = "lblSelectedFile";
      // 
      // txtSelectedFile
      // 
      resources.ApplyResources(this.txtSelectedFile, "txtSelectedFile");
      this.txtSelectedFile.Name = "txtSelectedFile";
      this.txtSelectedFile.ReadOnly = true;
      // 
      // btnChange
      // 
      resources.ApplyResources(this.btnChange, "btnChange");
      this.btnChange.Name = "btnChange";
      this.btnChange.UseVisualStyleBackColor = true;
      this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
      // 
      // lblRows
      // 
      resources.ApplyResources(this.lblRows, "lblRows");
      this.lblRows.Name = "lblRows";
      // 
      // txtRows
      // 
      resources.ApplyResources(this.txtRows, "txtRows");
      this.txtRows.Name = "txtRows";
      this.txtRows.ReadOnly = true;
      // 
      // CsvUrlImporterForm
      // 
      this.AcceptButton = this.btnOK;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.Controls.Add(this.txtRows);
      this.Controls.Add(this.lblRows);
      this.Controls.Add(this.btnChange);
      this.Controls.Add(this.txtSelectedFile);
      this.Controls.Add(this.lblSelectedFile);
      this.Controls.Add(this.lblPreview);
      this.Controls.Add(this.lblCsvFormat);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.csvGrid);
      this.Controls.Add(this.lsbFormats);
      this.MinimizeBox = false;
      this.Name = "CsvUrlImporterForm";
      this.Load += new System.EventHandler(this.CsvUrlImporter_Load);
      ((System.ComponentModel.ISupportInitialize)(this.csvGrid)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.ListBox lsbFormats;
    private System.Windows.Forms.DataGridView csvGrid;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Label lblCsvFormat;
    private System.Windows.Forms.Label lblPreview;
    private System.Windows.Forms.Label lblSelectedFile;
    private System.Windows.Forms.TextBox txtSelectedFile;
    private System.Windows.Forms.Button btnChange;
    private System.Windows.Forms.Label lblRows;
    private System.Windows.Forms.TextBox txtRows;
  }
}
