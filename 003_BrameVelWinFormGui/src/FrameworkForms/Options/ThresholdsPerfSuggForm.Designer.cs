namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    partial class ThresholdsPerfSuggForm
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
            this.lblMaxPageSize = new System.Windows.Forms.Label();
            this.nudMaxPageSize = new System.Windows.Forms.NumericUpDown();
            this.lblMaxDownloadTime = new System.Windows.Forms.Label();
            this.nudMaxDownloadTime = new System.Windows.Forms.NumericUpDown();
            this.lblMaxTtfb = new System.Windows.Forms.Label();
            this.nudMaxTtfb = new System.Windows.Forms.NumericUpDown();
            this.lblMaxViewStateSize = new System.Windows.Forms.Label();
            this.nudMaxViewStateSize = new System.Windows.Forms.NumericUpDown();
            this.lblImgNrLimit = new System.Windows.Forms.Label();
            this.nudImgNrLimit = new System.Windows.Forms.NumericUpDown();
            this.lblNestedTablesLimit = new System.Windows.Forms.Label();
            this.nudNestedTablesLimit = new System.Windows.Forms.NumericUpDown();
            this.lblDomDepthLimit = new System.Windows.Forms.Label();
            this.nudDomDepthLimit = new System.Windows.Forms.NumericUpDown();
            this.lblDomElementLimit = new System.Windows.Forms.Label();
            this.nudDomElementLimit = new System.Windows.Forms.NumericUpDown();
            this.lblScriptsMoreThanLimit = new System.Windows.Forms.Label();
            this.nudScriptsMoreThanLimit = new System.Windows.Forms.NumericUpDown();
            this.lblBlockingScriptsLimit = new System.Windows.Forms.Label();
            this.nudBlockingScriptsLimit = new System.Windows.Forms.NumericUpDown();
            this.lblDuplicateScriptsLimit = new System.Windows.Forms.Label();
            this.nudDuplicateScriptsLimit = new System.Windows.Forms.NumericUpDown();
            this.lblStylesMoreThanLimit = new System.Windows.Forms.Label();
            this.nudStylesMoreThanLimit = new System.Windows.Forms.NumericUpDown();
            this.lblBlockingStylesLimit = new System.Windows.Forms.Label();
            this.nudBlockingStylesLimit = new System.Windows.Forms.NumericUpDown();
            this.lblDuplicateStylesLimit = new System.Windows.Forms.Label();
            this.nudDuplicateStylesLimit = new System.Windows.Forms.NumericUpDown();
            this.btnRestoreDefaults = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxPageSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxDownloadTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxTtfb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxViewStateSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudImgNrLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNestedTablesLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDomDepthLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDomElementLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScriptsMoreThanLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBlockingScriptsLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDuplicateScriptsLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStylesMoreThanLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBlockingStylesLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDuplicateStylesLimit)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMaxPageSize
            // 
            this.lblMaxPageSize.Name = "lblMaxPageSize";
            this.lblMaxPageSize.AutoSize = true;
            this.lblMaxPageSize.Location = new System.Drawing.Point(12, 14);
            this.lblMaxPageSize.Text = "Largest page size (KB):";
            // 
            // nudMaxPageSize
            // 
            this.nudMaxPageSize.Name = "nudMaxPageSize";
            this.nudMaxPageSize.Location = new System.Drawing.Point(240, 12);
            this.nudMaxPageSize.Size = new System.Drawing.Size(80, 20);
            this.nudMaxPageSize.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            // 
            // lblMaxDownloadTime
            // 
            this.lblMaxDownloadTime.Name = "lblMaxDownloadTime";
            this.lblMaxDownloadTime.AutoSize = true;
            this.lblMaxDownloadTime.Location = new System.Drawing.Point(12, 40);
            this.lblMaxDownloadTime.Text = "Longest download time (ms):";
            // 
            // nudMaxDownloadTime
            // 
            this.nudMaxDownloadTime.Name = "nudMaxDownloadTime";
            this.nudMaxDownloadTime.Location = new System.Drawing.Point(240, 38);
            this.nudMaxDownloadTime.Size = new System.Drawing.Size(80, 20);
            this.nudMaxDownloadTime.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            // 
            // lblMaxTtfb
            // 
            this.lblMaxTtfb.Name = "lblMaxTtfb";
            this.lblMaxTtfb.AutoSize = true;
            this.lblMaxTtfb.Location = new System.Drawing.Point(12, 66);
            this.lblMaxTtfb.Text = "Longest time to first byte (ms):";
            // 
            // nudMaxTtfb
            // 
            this.nudMaxTtfb.Name = "nudMaxTtfb";
            this.nudMaxTtfb.Location = new System.Drawing.Point(240, 64);
            this.nudMaxTtfb.Size = new System.Drawing.Size(80, 20);
            this.nudMaxTtfb.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            // 
            // lblMaxViewStateSize
            // 
            this.lblMaxViewStateSize.Name = "lblMaxViewStateSize";
            this.lblMaxViewStateSize.AutoSize = true;
            this.lblMaxViewStateSize.Location = new System.Drawing.Point(12, 92);
            this.lblMaxViewStateSize.Text = "Largest view state (KB):";
            // 
            // nudMaxViewStateSize
            // 
            this.nudMaxViewStateSize.Name = "nudMaxViewStateSize";
            this.nudMaxViewStateSize.Location = new System.Drawing.Point(240, 90);
            this.nudMaxViewStateSize.Size = new System.Drawing.Size(80, 20);
            this.nudMaxViewStateSize.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            // 
            // lblImgNrLimit
            // 
            this.lblImgNrLimit.Name = "lblImgNrLimit";
            this.lblImgNrLimit.AutoSize = true;
            this.lblImgNrLimit.Location = new System.Drawing.Point(12, 118);
            this.lblImgNrLimit.Text = "Images per page:";
            // 
            // nudImgNrLimit
            // 
            this.nudImgNrLimit.Name = "nudImgNrLimit";
            this.nudImgNrLimit.Location = new System.Drawing.Point(240, 116);
            this.nudImgNrLimit.Size = new System.Drawing.Size(80, 20);
            this.nudImgNrLimit.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            // 
            // lblNestedTablesLimit
            // 
            this.lblNestedTablesLimit.Name = "lblNestedTablesLimit";
            this.lblNestedTablesLimit.AutoSize = true;
            this.lblNestedTablesLimit.Location = new System.Drawing.Point(12, 144);
            this.lblNestedTablesLimit.Text = "Nested tables:";
            // 
            // nudNestedTablesLimit
            // 
            this.nudNestedTablesLimit.Name = "nudNestedTablesLimit";
            this.nudNestedTablesLimit.Location = new System.Drawing.Point(240, 142);
            this.nudNestedTablesLimit.Size = new System.Drawing.Size(80, 20);
            this.nudNestedTablesLimit.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            // 
            // lblDomDepthLimit
            // 
            this.lblDomDepthLimit.Name = "lblDomDepthLimit";
            this.lblDomDepthLimit.AutoSize = true;
            this.lblDomDepthLimit.Location = new System.Drawing.Point(12, 170);
            this.lblDomDepthLimit.Text = "DOM depth:";
            // 
            // nudDomDepthLimit
            // 
            this.nudDomDepthLimit.Name = "nudDomDepthLimit";
            this.nudDomDepthLimit.Location = new System.Drawing.Point(240, 168);
            this.nudDomDepthLimit.Size = new System.Drawing.Size(80, 20);
            this.nudDomDepthLimit.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            // 
            // lblDomElementLimit
            // 
            this.lblDomElementLimit.Name = "lblDomElementLimit";
            this.lblDomElementLimit.AutoSize = true;
            this.lblDomElementLimit.Location = new System.Drawing.Point(12, 196);
            this.lblDomElementLimit.Text = "DOM elements:";
            // 
            // nudDomElementLimit
            // 
            this.nudDomElementLimit.Name = "nudDomElementLimit";
            this.nudDomElementLimit.Location = new System.Drawing.Point(240, 194);
            this.nudDomElementLimit.Size = new System.Drawing.Size(80, 20);
            this.nudDomElementLimit.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            // 
            // lblScriptsMoreThanLimit
            // 
            this.lblScriptsMoreThanLimit.Name = "lblScriptsMoreThanLimit";
            this.lblScriptsMoreThanLimit.AutoSize = true;
            this.lblScriptsMoreThanLimit.Location = new System.Drawing.Point(12, 222);
            this.lblScriptsMoreThanLimit.Text = "Scripts per page:";
            // 
            // nudScriptsMoreThanLimit
            // 
            this.nudScriptsMoreThanLimit.Name = "nudScriptsMoreThanLimit";
            this.nudScriptsMoreThanLimit.Location = new System.Drawing.Point(240, 220);
            this.nudScriptsMoreThanLimit.Size = new System.Drawing.Size(80, 20);
            this.nudScriptsMoreThanLimit.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            // 
            // lblBlockingScriptsLimit
            // 
            this.lblBlockingScriptsLimit.Name = "lblBlockingScriptsLimit";
            this.lblBlockingScriptsLimit.AutoSize = true;
            this.lblBlockingScriptsLimit.Location = new System.Drawing.Point(12, 248);
            this.lblBlockingScriptsLimit.Text = "Render-blocking scripts:";
            // 
            // nudBlockingScriptsLimit
            // 
            this.nudBlockingScriptsLimit.Name = "nudBlockingScriptsLimit";
            this.nudBlockingScriptsLimit.Location = new System.Drawing.Point(240, 246);
            this.nudBlockingScriptsLimit.Size = new System.Drawing.Size(80, 20);
            this.nudBlockingScriptsLimit.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            // 
            // lblDuplicateScriptsLimit
            // 
            this.lblDuplicateScriptsLimit.Name = "lblDuplicateScriptsLimit";
            this.lblDuplicateScriptsLimit.AutoSize = true;
            this.lblDuplicateScriptsLimit.Location = new System.Drawing.Point(12, 274);
            this.lblDuplicateScriptsLimit.Text = "Duplicated scripts:";
            // 
            // nudDuplicateScriptsLimit
            // 
            this.nudDuplicateScriptsLimit.Name = "nudDuplicateScriptsLimit";
            this.nudDuplicateScriptsLimit.Location = new System.Drawing.Point(240, 272);
            this.nudDuplicateScriptsLimit.Size = new System.Drawing.Size(80, 20);
            this.nudDuplicateScriptsLimit.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            // 
            // lblStylesMoreThanLimit
            // 
            this.lblStylesMoreThanLimit.Name = "lblStylesMoreThanLimit";
            this.lblStylesMoreThanLimit.AutoSize = true;
            this.lblStylesMoreThanLimit.Location = new System.Drawing.Point(12, 300);
            this.lblStylesMoreThanLimit.Text = "Style sheets per page:";
            // 
            // nudStylesMoreThanLimit
            // 
            this.nudStylesMoreThanLimit.Name = "nudStylesMoreThanLimit";
            this.nudStylesMoreThanLimit.Location = new System.Drawing.Point(240, 298);
            this.nudStylesMoreThanLimit.Size = new System.Drawing.Size(80, 20);
            this.nudStylesMoreThanLimit.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            // 
            // lblBlockingStylesLimit
            // 
            this.lblBlockingStylesLimit.Name = "lblBlockingStylesLimit";
            this.lblBlockingStylesLimit.AutoSize = true;
            this.lblBlockingStylesLimit.Location = new System.Drawing.Point(12, 326);
            this.lblBlockingStylesLimit.Text = "Render-blocking style sheets:";
            // 
            // nudBlockingStylesLimit
            // 
            this.nudBlockingStylesLimit.Name = "nudBlockingStylesLimit";
            this.nudBlockingStylesLimit.Location = new System.Drawing.Point(240, 324);
            this.nudBlockingStylesLimit.Size = new System.Drawing.Size(80, 20);
            this.nudBlockingStylesLimit.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            // 
            // lblDuplicateStylesLimit
            // 
            this.lblDuplicateStylesLimit.Name = "lblDuplicateStylesLimit";
            this.lblDuplicateStylesLimit.AutoSize = true;
            this.lblDuplicateStylesLimit.Location = new System.Drawing.Point(12, 352);
            this.lblDuplicateStylesLimit.Text = "Duplicated style sheets:";
            // 
            // nudDuplicateStylesLimit
            // 
            this.nudDuplicateStylesLimit.Name = "nudDuplicateStylesLimit";
            this.nudDuplicateStylesLimit.Location = new System.Drawing.Point(240, 350);
            this.nudDuplicateStylesLimit.Size = new System.Drawing.Size(80, 20);
            this.nudDuplicateStylesLimit.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            // 
            // btnRestoreDefaults
            // 
            this.btnRestoreDefaults.Name = "btnRestoreDefaults";
            this.btnRestoreDefaults.Location = new System.Drawing.Point(12, 382);
            this.btnRestoreDefaults.Size = new System.Drawing.Size(120, 23);
            this.btnRestoreDefaults.Text = "Restore defaults";
            this.btnRestoreDefaults.UseVisualStyleBackColor = true;
            this.btnRestoreDefaults.Click += new System.EventHandler(this.btnRestoreDefaults_Click);
            // 
            // ThresholdsPerfSuggForm
            // 
            this.ClientSize = new System.Drawing.Size(480, 416);
            this.Controls.Add(this.lblMaxPageSize);
            this.Controls.Add(this.nudMaxPageSize);
            this.Controls.Add(this.lblMaxDownloadTime);
            this.Controls.Add(this.nudMaxDownloadTime);
            this.Controls.Add(this.lblMaxTtfb);
            this.Controls.Add(this.nudMaxTtfb);
            this.Controls.Add(this.lblMaxViewStateSize);
            this.Controls.Add(this.nudMaxViewStateSize);
            this.Controls.Add(this.lblImgNrLimit);
            this.Controls.Add(this.nudImgNrLimit);
            this.Controls.Add(this.lblNestedTablesLimit);
            this.Controls.Add(this.nudNestedTablesLimit);
            this.Controls.Add(this.lblDomDepthLimit);
            this.Controls.Add(this.nudDomDepthLimit);
            this.Controls.Add(this.lblDomElementLimit);
            this.Controls.Add(this.nudDomElementLimit);
            this.Controls.Add(this.lblScriptsMoreThanLimit);
            this.Controls.Add(this.nudScriptsMoreThanLimit);
            this.Controls.Add(this.lblBlockingScriptsLimit);
            this.Controls.Add(this.nudBlockingScriptsLimit);
            this.Controls.Add(this.lblDuplicateScriptsLimit);
            this.Controls.Add(this.nudDuplicateScriptsLimit);
            this.Controls.Add(this.lblStylesMoreThanLimit);
            this.Controls.Add(this.nudStylesMoreThanLimit);
            this.Controls.Add(this.lblBlockingStylesLimit);
            this.Controls.Add(this.nudBlockingStylesLimit);
            this.Controls.Add(this.lblDuplicateStylesLimit);
            this.Controls.Add(this.nudDuplicateStylesLimit);
            this.Controls.Add(this.btnRestoreDefaults);
            this.Name = "ThresholdsPerfSuggForm";
            this.Text = "Performance thresholds";
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxPageSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxDownloadTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxTtfb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxViewStateSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudImgNrLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNestedTablesLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDomDepthLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDomElementLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScriptsMoreThanLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBlockingScriptsLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDuplicateScriptsLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStylesMoreThanLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBlockingStylesLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDuplicateStylesLimit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblMaxPageSize;
        private System.Windows.Forms.NumericUpDown nudMaxPageSize;
        private System.Windows.Forms.Label lblMaxDownloadTime;
        private System.Windows.Forms.NumericUpDown nudMaxDownloadTime;
        private System.Windows.Forms.Label lblMaxTtfb;
        private System.Windows.Forms.NumericUpDown nudMaxTtfb;
        private System.Windows.Forms.Label lblMaxViewStateSize;
        private System.Windows.Forms.NumericUpDown nudMaxViewStateSize;
        private System.Windows.Forms.Label lblImgNrLimit;
        private System.Windows.Forms.NumericUpDown nudImgNrLimit;
        private System.Windows.Forms.Label lblNestedTablesLimit;
        private System.Windows.Forms.NumericUpDown nudNestedTablesLimit;
        private System.Windows.Forms.Label lblDomDepthLimit;
        private System.Windows.Forms.NumericUpDown nudDomDepthLimit;
        private System.Windows.Forms.Label lblDomElementLimit;
        private System.Windows.Forms.NumericUpDown nudDomElementLimit;
        private System.Windows.Forms.Label lblScriptsMoreThanLimit;
        private System.Windows.Forms.NumericUpDown nudScriptsMoreThanLimit;
        private System.Windows.Forms.Label lblBlockingScriptsLimit;
        private System.Windows.Forms.NumericUpDown nudBlockingScriptsLimit;
        private System.Windows.Forms.Label lblDuplicateScriptsLimit;
        private System.Windows.Forms.NumericUpDown nudDuplicateScriptsLimit;
        private System.Windows.Forms.Label lblStylesMoreThanLimit;
        private System.Windows.Forms.NumericUpDown nudStylesMoreThanLimit;
        private System.Windows.Forms.Label lblBlockingStylesLimit;
        private System.Windows.Forms.NumericUpDown nudBlockingStylesLimit;
        private System.Windows.Forms.Label lblDuplicateStylesLimit;
        private System.Windows.Forms.NumericUpDown nudDuplicateStylesLimit;
        private System.Windows.Forms.Button btnRestoreDefaults;
    }
}
