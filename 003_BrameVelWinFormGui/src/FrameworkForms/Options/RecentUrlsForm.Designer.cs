namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    partial class RecentUrlsForm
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
            this.lblListLength = new System.Windows.Forms.Label();
            this.nudListLength = new System.Windows.Forms.NumericUpDown();
            this.listBoxRecentUrls = new System.Windows.Forms.ListBox();
            this.btnDeleteUrl = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudListLength)).BeginInit();
            this.SuspendLayout();
            // 
            // lblListLength
            // 
            this.lblListLength.Name = "lblListLength";
            this.lblListLength.AutoSize = true;
            this.lblListLength.Location = new System.Drawing.Point(12, 14);
            this.lblListLength.Text = "Addresses to remember:";
            // 
            // nudListLength
            // 
            this.nudListLength.Name = "nudListLength";
            this.nudListLength.Location = new System.Drawing.Point(160, 12);
            this.nudListLength.Size = new System.Drawing.Size(80, 20);
            this.nudListLength.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // listBoxRecentUrls
            // 
            this.listBoxRecentUrls.Name = "listBoxRecentUrls";
            this.listBoxRecentUrls.Location = new System.Drawing.Point(12, 44);
            this.listBoxRecentUrls.Size = new System.Drawing.Size(330, 240);
            this.listBoxRecentUrls.IntegralHeight = false;
            this.listBoxRecentUrls.SelectedIndexChanged += new System.EventHandler(this.listBoxRecentUrls_SelectedIndexChanged);
            // 
            // btnDeleteUrl
            // 
            this.btnDeleteUrl.Name = "btnDeleteUrl";
            this.btnDeleteUrl.Location = new System.Drawing.Point(350, 44);
            this.btnDeleteUrl.Size = new System.Drawing.Size(120, 23);
            this.btnDeleteUrl.Text = "Forget";
            this.btnDeleteUrl.UseVisualStyleBackColor = true;
            this.btnDeleteUrl.Click += new System.EventHandler(this.btnDeleteUrl_Click);
            // 
            // RecentUrlsForm
            // 
            this.ClientSize = new System.Drawing.Size(480, 300);
            this.Controls.Add(this.lblListLength);
            this.Controls.Add(this.nudListLength);
            this.Controls.Add(this.listBoxRecentUrls);
            this.Controls.Add(this.btnDeleteUrl);
            this.Name = "RecentUrlsForm";
            this.Text = "Recent URLs";
            ((System.ComponentModel.ISupportInitialize)(this.nudListLength)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblListLength;
        private System.Windows.Forms.NumericUpDown nudListLength;
        private System.Windows.Forms.ListBox listBoxRecentUrls;
        private System.Windows.Forms.Button btnDeleteUrl;
    }
}
