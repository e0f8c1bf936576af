namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    partial class BwtApiKeyForm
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
            this.lblBingApiKey = new System.Windows.Forms.Label();
            this.txtBingApiKey = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblBingApiKey
            // 
            this.lblBingApiKey.Name = "lblBingApiKey";
            this.lblBingApiKey.AutoSize = true;
            this.lblBingApiKey.Location = new System.Drawing.Point(12, 14);
            this.lblBingApiKey.Text = "Bing Webmaster Tools API key:";
            // 
            // txtBingApiKey
            // 
            this.txtBingApiKey.Name = "txtBingApiKey";
            this.txtBingApiKey.Location = new System.Drawing.Point(12, 34);
            this.txtBingApiKey.Size = new System.Drawing.Size(440, 20);
            // 
            // BwtApiKeyForm
            // 
            this.ClientSize = new System.Drawing.Size(480, 80);
            this.Controls.Add(this.lblBingApiKey);
            this.Controls.Add(this.txtBingApiKey);
            this.Name = "BwtApiKeyForm";
            this.Text = "Bing Webmaster API key";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblBingApiKey;
        private System.Windows.Forms.TextBox txtBingApiKey;
    }
}
