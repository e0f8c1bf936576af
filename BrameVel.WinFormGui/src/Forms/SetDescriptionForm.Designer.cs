namespace BrameVel.WinFormGui.Forms
{
    partial class SetDescriptionForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblFilePath = new System.Windows.Forms.Label();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblSeparator = new System.Windows.Forms.Label();
            this.cmbSeparator = new System.Windows.Forms.ComboBox();
            this.lblHeaderRow = new System.Windows.Forms.Label();
            this.nudHeaderRow = new System.Windows.Forms.NumericUpDown();
            this.lblUrlFieldName = new System.Windows.Forms.Label();
            this.txtUrlFieldName = new System.Windows.Forms.TextBox();
            this.lblUrlFieldIndex = new System.Windows.Forms.Label();
            this.nudUrlFieldIndex = new System.Windows.Forms.NumericUpDown();
            this.chkHasUrlProtocol = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudHeaderRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudUrlFieldIndex)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFilePath
            // 
            this.lblFilePath.AutoSize = true;
            this.lblFilePath.Location = new System.Drawing.Point(12, 15);
            this.lblFilePath.Name = "lblFilePath";
            this.lblFilePath.Text = "File:";
            // 
            // txtFilePath
            // 
            this.txtFilePath.Location = new System.Drawing.Point(180, 12);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.Size = new System.Drawing.Size(300, 20);
            this.txtFilePath.TabIndex = 0;
            this.txtFilePath.ReadOnly = true;
            this.txtFilePath.TabStop = false;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(12, 43);
            this.lblName.Name = "lblName";
            this.lblName.Text = "Format:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(180, 40);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(300, 20);
            this.txtName.TabIndex = 1;
            this.txtName.ReadOnly = true;
            this.txtName.TabStop = false;
            // 
            // lblSeparator
            // 
            this.lblSeparator.AutoSize = true;
            this.lblSeparator.Location = new System.Drawing.Point(12, 71);
            this.lblSeparator.Name = "lblSeparator";
            this.lblSeparator.Text = "Field separator:";
            // 
            // cmbSeparator
            // 
            this.cmbSeparator.Location = new System.Drawing.Point(180, 68);
            this.cmbSeparator.Name = "cmbSeparator";
            this.cmbSeparator.Size = new System.Drawing.Size(120, 20);
            this.cmbSeparator.TabIndex = 2;
            this.cmbSeparator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSeparator.Items.AddRange(new object[] { "Comma ( , )", "Semicolon ( ; )", "Tab", "Pipe ( | )" });
            // 
            // lblHeaderRow
            // 
            this.lblHeaderRow.AutoSize = true;
            this.lblHeaderRow.Location = new System.Drawing.Point(12, 99);
            this.lblHeaderRow.Name = "lblHeaderRow";
            this.lblHeaderRow.Text = "Header row (-1: none):";
            // 
            // nudHeaderRow
            // 
            this.nudHeaderRow.Location = new System.Drawing.Point(180, 96);
            this.nudHeaderRow.Name = "nudHeaderRow";
            this.nudHeaderRow.Size = new System.Drawing.Size(120, 20);
            this.nudHeaderRow.TabIndex = 3;
            this.nudHeaderRow.Minimum = new decimal(new int[] { 1, 0, 0, -2147483648 });
            this.nudHeaderRow.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // lblUrlFieldName
            // 
            this.lblUrlFieldName.AutoSize = true;
            this.lblUrlFieldName.Location = new System.Drawing.Point(12, 127);
            this.lblUrlFieldName.Name = "lblUrlFieldName";
            this.lblUrlFieldName.Text = "Address column name:";
            // 
            // txtUrlFieldName
            // 
            this.txtUrlFieldName.Location = new System.Drawing.Point(180, 124);
            this.txtUrlFieldName.Name = "txtUrlFieldName";
            this.txtUrlFieldName.Size = new System.Drawing.Size(300, 20);
            this.txtUrlFieldName.TabIndex = 4;
            // 
            // lblUrlFieldIndex
            // 
            this.lblUrlFieldIndex.AutoSize = true;
            this.lblUrlFieldIndex.Location = new System.Drawing.Point(12, 155);
            this.lblUrlFieldIndex.Name = "lblUrlFieldIndex";
            this.lblUrlFieldIndex.Text = "Address column (-1: by name):";
            // 
            // nudUrlFieldIndex
            // 
            this.nudUrlFieldIndex.Location = new System.Drawing.Point(180, 152);
            this.nudUrlFieldIndex.Name = "nudUrlFieldIndex";
            this.nudUrlFieldIndex.Size = new System.Drawing.Size(120, 20);
            this.nudUrlFieldIndex.TabIndex = 5;
            this.nudUrlFieldIndex.Minimum = new decimal(new int[] { 1, 0, 0, -2147483648 });
            this.nudUrlFieldIndex.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // chkHasUrlProtocol
            // 
            this.chkHasUrlProtocol.AutoSize = true;
            this.chkHasUrlProtocol.Location = new System.Drawing.Point(180, 180);
            this.chkHasUrlProtocol.Name = "chkHasUrlProtocol";
            this.chkHasUrlProtocol.TabIndex = 6;
            this.chkHasUrlProtocol.Text = "Addresses include http:// or https://";
            this.chkHasUrlProtocol.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(324, 212);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(405, 212);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // SetDescriptionForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(492, 247);
            this.Controls.Add(this.lblFilePath);
            this.Controls.Add(this.txtFilePath);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblSeparator);
            this.Controls.Add(this.cmbSeparator);
            this.Controls.Add(this.lblHeaderRow);
            this.Controls.Add(this.nudHeaderRow);
            this.Controls.Add(this.lblUrlFieldName);
            this.Controls.Add(this.txtUrlFieldName);
            this.Controls.Add(this.lblUrlFieldIndex);
            this.Controls.Add(this.nudUrlFieldIndex);
            this.Controls.Add(this.chkHasUrlProtocol);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetDescriptionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CSV format";
            ((System.ComponentModel.ISupportInitialize)(this.nudHeaderRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudUrlFieldIndex)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblFilePath;
        private System.Windows.Forms.TextBox txtFilePath;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblSeparator;
        private System.Windows.Forms.ComboBox cmbSeparator;
        private System.Windows.Forms.Label lblHeaderRow;
        private System.Windows.Forms.NumericUpDown nudHeaderRow;
        private System.Windows.Forms.Label lblUrlFieldName;
        private System.Windows.Forms.TextBox txtUrlFieldName;
        private System.Windows.Forms.Label lblUrlFieldIndex;
        private System.Windows.Forms.NumericUpDown nudUrlFieldIndex;
        private System.Windows.Forms.CheckBox chkHasUrlProtocol;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
