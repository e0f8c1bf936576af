namespace BrameVel.WinFormGui.Controls
{
    partial class ExportButtons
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnTabularView = new System.Windows.Forms.Button();
            this.btnExportToCvs = new System.Windows.Forms.Button();
            this.btnExportToExcel = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // btnTabularView
            // 
            this.btnTabularView.Image = global::BrameVel.WinFormGui.Properties.Resources.TableHS;
            this.btnTabularView.Location = new System.Drawing.Point(0, 0);
            this.btnTabularView.Margin = new System.Windows.Forms.Padding(0);
            this.btnTabularView.Name = "btnTabularView";
            this.btnTabularView.Size = new System.Drawing.Size(30, 24);
            this.btnTabularView.TabIndex = 17;
            this.btnTabularView.UseVisualStyleBackColor = true;
            this.btnTabularView.Click += new System.EventHandler(this.btnTabularView_Click);
            // 
            // btnExportToCvs
            // 
            this.btnExportToCvs.Image = global::BrameVel.WinFormGui.Properties.Resources.Export2CSV;
            this.btnExportToCvs.Location = new System.Drawing.Point(72, 0);
            this.btnExportToCvs.Name = "btnExportToCvs";
            this.btnExportToCvs.Size = new System.Drawing.Size(30, 24);
            this.btnExportToCvs.TabIndex = 16;
            this.btnExportToCvs.UseVisualStyleBackColor = true;
            this.btnExportToCvs.Click += new System.EventHandler(this.btnExportToCvs_Click);
            // 
            // btnExportToExcel
            // 
            this.btnExportToExcel.Image = global::BrameVel.WinFormGui.Properties.Resources.Export2Excel;
            this.btnExportToExcel.Location = new System.Drawing.Point(36, 0);
            this.btnExportToExcel.Name = "btnExportToExcel";
            this.btnExportToExcel.Size = new System.Drawing.Size(30, 24);
            this.btnExportToExcel.TabIndex = 15;
            this.btnExportToExcel.UseVisualStyleBackColor = true;
            this.btnExportToExcel.Click += new System.EventHandler(this.btnExportToExcel_Click);
            // 
            // ExportButtons
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnTabularView);
            this.Controls.Add(this.btnExportToCvs);
            this.Controls.Add(this.btnExportToExcel);
            this.Name = "ExportButtons";
            this.Size = new System.Drawing.Size(102, 24);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnTabularView;
        private System.Windows.Forms.Button btnExportToCvs;
        private System.Windows.Forms.Button btnExportToExcel;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
