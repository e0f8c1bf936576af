namespace BrameVel.WinFormGui.FrameworkForms
{
    partial class AboutBox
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
            this.pictureLogo = new System.Windows.Forms.PictureBox();
            this.lblProductName = new System.Windows.Forms.Label();
            this.lblEdition = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblVersionValue = new System.Windows.Forms.Label();
            this.lblHwSignature = new System.Windows.Forms.Label();
            this.lblLicensee = new System.Windows.Forms.Label();
            this.lblLicenseeValue = new System.Windows.Forms.Label();
            this.lblValidUntil = new System.Windows.Forms.Label();
            this.lblValidUntilValue = new System.Windows.Forms.Label();
            this.lblSerialNumber = new System.Windows.Forms.Label();
            this.lblSerialNumberValue = new System.Windows.Forms.Label();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.txtHwSignature = new System.Windows.Forms.TextBox();
            this.lnkWebSite = new System.Windows.Forms.LinkLabel();
            this.tabTexts = new System.Windows.Forms.TabControl();
            this.tabEula = new System.Windows.Forms.TabPage();
            this.tabCredits = new System.Windows.Forms.TabPage();
            this.tbEula = new System.Windows.Forms.RichTextBox();
            this.tbCredits = new System.Windows.Forms.RichTextBox();
            this.btnCheckForUpdates = new System.Windows.Forms.Button();
            this.btnGetProfessionalEdition = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).BeginInit();
            this.tabTexts.SuspendLayout();
            this.tabEula.SuspendLayout();
            this.tabCredits.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureLogo
            // 
            this.pictureLogo.Location = new System.Drawing.Point(12, 12);
            this.pictureLogo.Name = "pictureLogo";
            this.pictureLogo.Size = new System.Drawing.Size(150, 75);
            this.pictureLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureLogo.TabStop = false;
            // 
            // lblProductName
            // 
            this.lblProductName.AutoSize = false;
            this.lblProductName.Location = new System.Drawing.Point(170, 12);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new System.Drawing.Size(300, 17);
            this.lblProductName.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont, System.Drawing.FontStyle.Bold);
            // 
            // lblEdition
            // 
            this.lblEdition.AutoSize = false;
            this.lblEdition.Location = new System.Drawing.Point(170, 32);
            this.lblEdition.Name = "lblEdition";
            this.lblEdition.Size = new System.Drawing.Size(300, 17);
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(170, 56);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Text = "Version:";
            // 
            // lblVersionValue
            // 
            this.lblVersionValue.AutoSize = false;
            this.lblVersionValue.Location = new System.Drawing.Point(290, 56);
            this.lblVersionValue.Name = "lblVersionValue";
            this.lblVersionValue.Size = new System.Drawing.Size(180, 17);
            // 
            // lblHwSignature
            // 
            this.lblHwSignature.AutoSize = true;
            this.lblHwSignature.Location = new System.Drawing.Point(170, 78);
            this.lblHwSignature.Name = "lblHwSignature";
            this.lblHwSignature.Text = "Hardware signature:";
            // 
            // lblLicensee
            // 
            this.lblLicensee.AutoSize = true;
            this.lblLicensee.Location = new System.Drawing.Point(170, 102);
            this.lblLicensee.Name = "lblLicensee";
            this.lblLicensee.Text = "Licensee:";
            // 
            // lblLicenseeValue
            // 
            this.lblLicenseeValue.AutoSize = false;
            this.lblLicenseeValue.Location = new System.Drawing.Point(290, 102);
            this.lblLicenseeValue.Name = "lblLicenseeValue";
            this.lblLicenseeValue.Size = new System.Drawing.Size(180, 17);
            // 
            // lblValidUntil
            // 
            this.lblValidUntil.AutoSize = true;
            this.lblValidUntil.Location = new System.Drawing.Point(170, 122);
            this.lblValidUntil.Name = "lblValidUntil";
            this.lblValidUntil.Text = "Valid until:";
            // 
            // lblValidUntilValue
            // 
            this.lblValidUntilValue.AutoSize = false;
            this.lblValidUntilValue.Location = new System.Drawing.Point(290, 122);
            this.lblValidUntilValue.Name = "lblValidUntilValue";
            this.lblValidUntilValue.Size = new System.Drawing.Size(180, 17);
            // 
            // lblSerialNumber
            // 
            this.lblSerialNumber.AutoSize = true;
            this.lblSerialNumber.Location = new System.Drawing.Point(170, 142);
            this.lblSerialNumber.Name = "lblSerialNumber";
            this.lblSerialNumber.Text = "Serial number:";
            // 
            // lblSerialNumberValue
            // 
            this.lblSerialNumberValue.AutoSize = false;
            this.lblSerialNumberValue.Location = new System.Drawing.Point(290, 142);
            this.lblSerialNumberValue.Name = "lblSerialNumberValue";
            this.lblSerialNumberValue.Size = new System.Drawing.Size(180, 17);
            // 
            // lblCopyright
            // 
            this.lblCopyright.AutoSize = false;
            this.lblCopyright.Location = new System.Drawing.Point(170, 166);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(300, 17);
            // 
            // txtHwSignature
            // 
            this.txtHwSignature.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtHwSignature.Location = new System.Drawing.Point(290, 78);
            this.txtHwSignature.Name = "txtHwSignature";
            this.txtHwSignature.ReadOnly = true;
            this.txtHwSignature.Size = new System.Drawing.Size(180, 13);
            this.txtHwSignature.TabStop = false;
            // 
            // lnkWebSite
            // 
            this.lnkWebSite.AutoSize = true;
            this.lnkWebSite.Location = new System.Drawing.Point(170, 186);
            this.lnkWebSite.Name = "lnkWebSite";
            this.lnkWebSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWebSite_LinkClicked);
            // 
            // tabTexts
            // 
            this.tabTexts.Controls.Add(this.tabEula);
            this.tabTexts.Controls.Add(this.tabCredits);
            this.tabTexts.Location = new System.Drawing.Point(12, 212);
            this.tabTexts.Name = "tabTexts";
            this.tabTexts.SelectedIndex = 0;
            this.tabTexts.Size = new System.Drawing.Size(460, 170);
            // 
            // tabEula
            // 
            this.tabEula.Controls.Add(this.tbEula);
            this.tabEula.Name = "tabEula";
            this.tabEula.Text = "License";
            this.tabEula.UseVisualStyleBackColor = true;
            // 
            // tabCredits
            // 
            this.tabCredits.Controls.Add(this.tbCredits);
            this.tabCredits.Name = "tabCredits";
            this.tabCredits.Text = "Credits";
            this.tabCredits.UseVisualStyleBackColor = true;
            // 
            // tbEula
            // 
            this.tbEula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbEula.Name = "tbEula";
            this.tbEula.ReadOnly = true;
            // 
            // tbCredits
            // 
            this.tbCredits.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbCredits.Name = "tbCredits";
            this.tbCredits.ReadOnly = true;
            // 
            // btnCheckForUpdates
            // 
            this.btnCheckForUpdates.Location = new System.Drawing.Point(12, 392);
            this.btnCheckForUpdates.Name = "btnCheckForUpdates";
            this.btnCheckForUpdates.Size = new System.Drawing.Size(130, 23);
            this.btnCheckForUpdates.Text = "Check for updates";
            this.btnCheckForUpdates.UseVisualStyleBackColor = true;
            this.btnCheckForUpdates.Click += new System.EventHandler(this.btnCheckForUpdates_Click);
            // 
            // btnGetProfessionalEdition
            // 
            this.btnGetProfessionalEdition.Location = new System.Drawing.Point(148, 392);
            this.btnGetProfessionalEdition.Name = "btnGetProfessionalEdition";
            this.btnGetProfessionalEdition.Size = new System.Drawing.Size(160, 23);
            this.btnGetProfessionalEdition.Text = "Get Professional Edition";
            this.btnGetProfessionalEdition.UseVisualStyleBackColor = true;
            this.btnGetProfessionalEdition.Click += new System.EventHandler(this.btnGetProfessionalEdition_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(397, 392);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // AboutBox
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(484, 427);
            this.Controls.Add(this.pictureLogo);
            this.Controls.Add(this.lblProductName);
            this.Controls.Add(this.lblEdition);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblVersionValue);
            this.Controls.Add(this.lblHwSignature);
            this.Controls.Add(this.lblLicensee);
            this.Controls.Add(this.lblLicenseeValue);
            this.Controls.Add(this.lblValidUntil);
            this.Controls.Add(this.lblValidUntilValue);
            this.Controls.Add(this.lblSerialNumber);
            this.Controls.Add(this.lblSerialNumberValue);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.txtHwSignature);
            this.Controls.Add(this.lnkWebSite);
            this.Controls.Add(this.tabTexts);
            this.Controls.Add(this.btnCheckForUpdates);
            this.Controls.Add(this.btnGetProfessionalEdition);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About {0}";
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).EndInit();
            this.tabEula.ResumeLayout(false);
            this.tabCredits.ResumeLayout(false);
            this.tabTexts.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PictureBox pictureLogo;
        private System.Windows.Forms.Label lblProductName;
        private System.Windows.Forms.Label lblEdition;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblVersionValue;
        private System.Windows.Forms.Label lblHwSignature;
        private System.Windows.Forms.Label lblLicensee;
        private System.Windows.Forms.Label lblLicenseeValue;
        private System.Windows.Forms.Label lblValidUntil;
        private System.Windows.Forms.Label lblValidUntilValue;
        private System.Windows.Forms.Label lblSerialNumber;
        private System.Windows.Forms.Label lblSerialNumberValue;
        private System.Windows.Forms.Label lblCopyright;
        private System.Windows.Forms.TextBox txtHwSignature;
        private System.Windows.Forms.LinkLabel lnkWebSite;
        private System.Windows.Forms.TabControl tabTexts;
        private System.Windows.Forms.TabPage tabEula;
        private System.Windows.Forms.TabPage tabCredits;
        private System.Windows.Forms.RichTextBox tbEula;
        private System.Windows.Forms.RichTextBox tbCredits;
        private System.Windows.Forms.Button btnCheckForUpdates;
        private System.Windows.Forms.Button btnGetProfessionalEdition;
        private System.Windows.Forms.Button btnOK;
    }
}
