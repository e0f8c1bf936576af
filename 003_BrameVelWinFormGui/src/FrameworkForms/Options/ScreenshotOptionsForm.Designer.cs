namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    partial class ScreenshotOptionsForm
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
            this.lblMaxMiniatureWidth = new System.Windows.Forms.Label();
            this.nudMaxMiniatureWidth = new System.Windows.Forms.NumericUpDown();
            this.lblFoldColor = new System.Windows.Forms.Label();
            this.colorCombo = new BrameVel.WinFormGui.Controls.ColorComboBox();
            this.btnRestoreDefaults = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxMiniatureWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMaxMiniatureWidth
            // 
            this.lblMaxMiniatureWidth.Name = "lblMaxMiniatureWidth";
            this.lblMaxMiniatureWidth.AutoSize = true;
            this.lblMaxMiniatureWidth.Location = new System.Drawing.Point(12, 14);
            this.lblMaxMiniatureWidth.Text = "Largest miniature width (pixels):";
            // 
            // nudMaxMiniatureWidth
            // 
            this.nudMaxMiniatureWidth.Name = "nudMaxMiniatureWidth";
            this.nudMaxMiniatureWidth.Location = new System.Drawing.Point(220, 12);
            this.nudMaxMiniatureWidth.Size = new System.Drawing.Size(80, 20);
            this.nudMaxMiniatureWidth.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            // 
            // lblFoldColor
            // 
            this.lblFoldColor.Name = "lblFoldColor";
            this.lblFoldColor.AutoSize = true;
            this.lblFoldColor.Location = new System.Drawing.Point(12, 44);
            this.lblFoldColor.Text = "Colour of the fold line:";
            // 
            // colorCombo
            // 
            this.colorCombo.Name = "colorCombo";
            this.colorCombo.Location = new System.Drawing.Point(220, 41);
            this.colorCombo.Size = new System.Drawing.Size(150, 21);
            // 
            // btnRestoreDefaults
            // 
            this.btnRestoreDefaults.Name = "btnRestoreDefaults";
            this.btnRestoreDefaults.Location = new System.Drawing.Point(12, 80);
            this.btnRestoreDefaults.Size = new System.Drawing.Size(120, 23);
            this.btnRestoreDefaults.Text = "Restore defaults";
            this.btnRestoreDefaults.UseVisualStyleBackColor = true;
            this.btnRestoreDefaults.Click += new System.EventHandler(this.btnRestoreDefaults_Click);
            // 
            // ScreenshotOptionsForm
            // 
            this.ClientSize = new System.Drawing.Size(480, 120);
            this.Controls.Add(this.lblMaxMiniatureWidth);
            this.Controls.Add(this.nudMaxMiniatureWidth);
            this.Controls.Add(this.lblFoldColor);
            this.Controls.Add(this.colorCombo);
            this.Controls.Add(this.btnRestoreDefaults);
            this.Name = "ScreenshotOptionsForm";
            this.Text = "Screenshots";
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxMiniatureWidth)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblMaxMiniatureWidth;
        private System.Windows.Forms.NumericUpDown nudMaxMiniatureWidth;
        private System.Windows.Forms.Label lblFoldColor;
        private BrameVel.WinFormGui.Controls.ColorComboBox colorCombo;
        private System.Windows.Forms.Button btnRestoreDefaults;
    }
}
