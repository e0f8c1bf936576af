namespace BrameVel.WinFormGui.FrameworkForms
{
    partial class CheckForUpdatesForm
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
            this.lblCurrentVersion = new System.Windows.Forms.Label();
            this.txtCurrentVersion = new System.Windows.Forms.TextBox();
            this.lblUpdateVersion = new System.Windows.Forms.Label();
            this.txtUpdateVersion = new System.Windows.Forms.TextBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.lnkDownloadPage = new System.Windows.Forms.LinkLabel();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblCurrentVersion
            // 
            this.lblCurrentVersion.AutoSize = true;
            this.lblCurrentVersion.Location = new System.Drawing.Point(12, 15);
            this.lblCurrentVersion.Name = "lblCurrentVersion";
            this.lblCurrentVersion.Text = "Installed version:";
            // 
            // txtCurrentVersion
            // 
            this.txtCurrentVersion.Location = new System.Drawing.Point(130, 12);
            this.txtCurrentVersion.Name = "txtCurrentVersion";
            this.txtCurrentVersion.ReadOnly = true;
            this.txtCurrentVersion.Size = new System.Drawing.Size(150, 20);
            this.txtCurrentVersion.TabStop = false;
            // 
            // lblUpdateVersion
            // 
            this.lblUpdateVersion.AutoSize = true;
            this.lblUpdateVersion.Location = new System.Drawing.Point(12, 41);
            this.lblUpdateVersion.Name = "lblUpdateVersion";
            this.lblUpdateVersion.Text = "Latest version:";
            // 
            // txtUpdateVersion
            // 
            this.txtUpdateVersion.Location = new System.Drawing.Point(130, 38);
            this.txtUpdateVersion.Name = "txtUpdateVersion";
            this.txtUpdateVersion.ReadOnly = true;
            this.txtUpdateVersion.Size = new System.Drawing.Size(150, 20);
            this.txtUpdateVersion.TabStop = false;
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 70);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(400, 70);
            // 
            // lnkDownloadPage
            // 
            this.lnkDownloadPage.AutoSize = true;
            this.lnkDownloadPage.Location = new System.Drawing.Point(12, 145);
            this.lnkDownloadPage.Name = "lnkDownloadPage";
            this.lnkDownloadPage.Visible = false;
            this.lnkDownloadPage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDownloadPage_LinkClicked);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(337, 170);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // CheckForUpdatesForm
            // 
            this.AcceptButton = this.btnClose;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(424, 205);
            this.Controls.Add(this.lblCurrentVersion);
            this.Controls.Add(this.txtCurrentVersion);
            this.Controls.Add(this.lblUpdateVersion);
            this.Controls.Add(this.txtUpdateVersion);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lnkDownloadPage);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CheckForUpdatesForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = BrameVel.WinFormGui.Resources.Strings.CheckForUpdates;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblCurrentVersion;
        private System.Windows.Forms.TextBox txtCurrentVersion;
        private System.Windows.Forms.Label lblUpdateVersion;
        private System.Windows.Forms.TextBox txtUpdateVersion;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.LinkLabel lnkDownloadPage;
        private System.Windows.Forms.Button btnClose;
    }
}
