namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public partial class InterractiveCrawlViewForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InterractiveCrawlViewForm));
            this.trackBar = new System.Windows.Forms.TrackBar();
            this.lblExplanation = new System.Windows.Forms.Label();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.txtTextualValue = new System.Windows.Forms.TextBox();
            this.btnSet2Default = new System.Windows.Forms.Button();
            this.lblLow = new System.Windows.Forms.Label();
            this.lblHigh = new System.Windows.Forms.Label();
            this.lblCrawlDelay = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // trackBar
            // 
            resources.ApplyResources(this.trackBar, "trackBar");
            this.trackBar.Maximum = 500000;
            this.trackBar.Minimum = 10000;
            this.trackBar.Name = "trackBar";
            this.trackBar.SmallChange = 1000;
            this.trackBar.TickFrequency = 1000;
            this.trackBar.Value = 333333;
            this.trackBar.ValueChanged += new System.EventHandler(this.trackBar_ValueChanged);
            // 
            // lblExplanation
            // 
            resources.ApplyResources(this.lblExplanation, "lblExplanation");
            this.lblExplanation.Name = "lblExplanation";
            // 
            // txtValue
            // 
            resources.ApplyResources(this.txtValue, "txtValue");
            this.txtValue.Name = "txtValue";
            this.txtValue.ReadOnly = true;
            // 
            // txtTextualValue
            // 
            resources.ApplyResources(this.txtTextualValue, "txtTextualValue");
            this.txtTextualValue.Name = "txtTextualValue";
            this.txtTextualValue.ReadOnly = true;
            // 
            // btnSet2Default
            // 
            resources.ApplyResources(this.btnSet2Default, "btnSet2Default");
            this.btnSet2Default.Name = "btnSet2Default";
            this.btnSet2Default.UseVisualStyleBackColor = true;
            this.btnSet2Default.Click += new System.EventHandler(this.btnSet2Default_Click);
            // 
            // lblLow
            // 
            resources.ApplyResources(this.lblLow, "lblLow");
            this.lblLow.Name = "lblLow";
            // 
            // lblHigh
            // 
            resources.ApplyResources(this.lblHigh, "lblHigh");
            this.lblHigh.Name = "lblHigh";
            // 
            // lblCrawlDelay
            // 
            resources.ApplyResources(this.lblCrawlDelay, "lblCrawlDelay");
            this.lblCrawlDelay.Name = "lblCrawlDelay";
            // 
            // InterractiveCrawlViewForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblCrawlDelay);
            this.Controls.Add(this.lblHigh);
            this.Controls.Add(this.lblLow);
            this.Controls.Add(this.btnSet2Default);
            this.Controls.Add(this.txtTextualValue);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.lblExplanation);
            this.Controls.Add(this.trackBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "InterractiveCrawlViewForm";
            this.Load += new System.EventHandler(this.InterractiveCrawlViewForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.TrackBar trackBar;
        private System.Windows.Forms.Label lblExplanation;
        private System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.TextBox txtTextualValue;
        private System.Windows.Forms.Button btnSet2Default;
        private System.Windows.Forms.Label lblLow;
        private System.Windows.Forms.Label lblHigh;
        private System.Windows.Forms.Label lblCrawlDelay;
    }
}
