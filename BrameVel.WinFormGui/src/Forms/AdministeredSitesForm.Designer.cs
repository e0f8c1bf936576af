namespace BrameVel.WinFormGui.Forms
{
    partial class AdministeredSitesForm
    {
        private BrameVel.WinFormGui.Controls.AdministeredSitesGridView grid;
        private System.Windows.Forms.Button btnCheck;
        private System.Windows.Forms.GroupBox grpGwtCredentials;
        private System.Windows.Forms.Label lblExplain;
        private System.Windows.Forms.GroupBox grpBingApiKey;
        private System.Windows.Forms.TextBox txtBingApiKey;
        private System.Windows.Forms.GroupBox grpCheckUsing;
        private System.Windows.Forms.RadioButton rbBwt;
        private System.Windows.Forms.RadioButton rbGwt;
        private System.Windows.Forms.RadioButton rbCustomAuth;
        private System.Windows.Forms.GroupBox grpCustomAuth;
        private System.Windows.Forms.TextBox txtCustomAuthUri;
        private System.Windows.Forms.ProgressBar prgBarWait;
        private System.Windows.Forms.Button btnSaveVerificationFile;
        private System.Windows.Forms.Button btnHTTPAuth;
        private System.Windows.Forms.Label lblGwtOAuth2Explain;
        private BrameVel.WinFormGui.Controls.GwtAccountSwitcher accountSwitcher;
        private System.Windows.Forms.Button btnInvalidateOAuth2Session;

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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdministeredSitesForm));
            this.btnCheck = new System.Windows.Forms.Button();
            this.grpGwtCredentials = new System.Windows.Forms.GroupBox();
            this.btnInvalidateOAuth2Session = new System.Windows.Forms.Button();
            this.lblGwtOAuth2Explain = new System.Windows.Forms.Label();
            this.lblExplain = new System.Windows.Forms.Label();
            this.grpBingApiKey = new System.Windows.Forms.GroupBox();
            this.txtBingApiKey = new System.Windows.Forms.TextBox();
            this.grpCheckUsing = new System.Windows.Forms.GroupBox();
            this.rbCustomAuth = new System.Windows.Forms.RadioButton();
            this.rbBwt = new System.Windows.Forms.RadioButton();
            this.rbGwt = new System.Windows.Forms.RadioButton();
            this.grpCustomAuth = new System.Windows.Forms.GroupBox();
            this.btnHTTPAuth = new System.Windows.Forms.Button();
            this.btnSaveVerificationFile = new System.Windows.Forms.Button();
            this.txtCustomAuthUri = new System.Windows.Forms.TextBox();
            this.prgBarWait = new System.Windows.Forms.ProgressBar();
            this.accountSwitcher = new BrameVel.WinFormGui.Controls.GwtAccountSwitcher();
            this.grid = new BrameVel.WinFormGui.Controls.AdministeredSitesGridView();
            this.grpGwtCredentials.SuspendLayout();
            this.grpBingApiKey.SuspendLayout();
            this.grpCheckUsing.SuspendLayout();
            this.grpCustomAuth.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCheck
            // 
            resources.ApplyResources(this.btnCheck, "btnCheck");
            this.btnCheck.BackColor = System.Drawing.Color.Lime;
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.UseVisualStyleBackColor = false;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // grpGwtCredentials
            // 
            resources.ApplyResources(this.grpGwtCredentials, "grpGwtCredentials");
            this.grpGwtCredentials.Controls.Add(this.btnInvalidateOAuth2Session);
            this.grpGwtCredentials.Controls.Add(this.accountSwitcher);
            this.grpGwtCredentials.Controls.Add(this.lblGwtOAuth2Explain);
            this.grpGwtCredentials.Name = "grpGwtCredentials";
            this.grpGwtCredentials.TabStop = false;
            this.grpGwtCredentials.Enter += new System.EventHandler(this.txtGwtCredentials_Enter);
            // 
            // btnInvalidateOAuth2Session
            // 
            resources.ApplyResources(this.btnInvalidateOAuth2Session, "btnInvalidateOAuth2Session");
            this.btnInvalidateOAuth2Session.Name = "btnInvalidateOAuth2Session";
            this.btnInvalidateOAuth2Session.UseVisualStyleBackColor = true;
            this.btnInvalidateOAuth2Session.Click += new System.EventHandler(this.btnInvalidateOAuth2Session_Click);
            // 
            // lblGwtOAuth2Explain
            // 
            resources.ApplyResources(this.lblGwtOAuth2Explain, "lblGwtOAuth2Explain");
            this.lblGwtOAuth2Explain.Name = "lblGwtOAuth2Explain";
            // 
            // lblExplain
            // 
            resources.ApplyResources(this.lblExplain, "lblExplain");
            this.lblExplain.Name = "lblExplain";
            this.lblExplain.Click += new System.EventHandler(this.lblExplain_Click);
            // 
            // grpBingApiKey
            // 
            resources.ApplyResources(this.grpBingApiKey, "grpBingApiKey");
            this.grpBingApiKey.Controls.Add(this.txtBingApiKey);
            this.grpBingApiKey.Name = "grpBingApiKey";
            this.grpBingApiKey.TabStop = false;
            // 
            // txtBingApiKey
            // 
            resources.ApplyResources(this.txtBingApiKey, "txtBingApiKey");
            this.txtBingApiKey.Name = "txtBingApiKey";
            // 
            // grpCheckUsing
            // 
            resources.ApplyResources(this.grpCheckUsing, "grpCheckUsing");
            this.grpCheckUsing.Controls.Add(this.rbCustomAuth);
            this.grpCheckUsing.Controls.Add(this.rbBwt);
            this.grpCheckUsing.Controls.Add(this.rbGwt);
            this.grpCheckUsing.Name = "grpCheckUsing";
            this.grpCheckUsing.TabStop = false;
            // 
            // rbCustomAuth
            // 
            resources.ApplyResources(this.rbCustomAuth, "rbCustomAuth");
            this.rbCustomAuth.Name = "rbCustomAuth";
            this.rbCustomAuth.UseVisualStyleBackColor = true;
            this.rbCustomAuth.CheckedChanged += new System.EventHandler(this.rbGwt_CheckedChanged);
            // 
            // rbBwt
            // 
            resources.ApplyResources(this.rbBwt, "rbBwt");
            this.rbBwt.Name = "rbBwt";
            this.rbBwt.UseVisualStyleBackColor = true;
            this.rbBwt.CheckedChanged += new System.EventHandler(this.rbGwt_CheckedChanged);
            // 
            // rbGwt
            // 
            resources.ApplyResources(this.rbGwt, "rbGwt");
            this.rbGwt.Checked = true;
            this.rbGwt.Name = "rbGwt";
            this.rbGwt.TabStop = true;
            this.rbGwt.UseVisualStyleBackColor = true;
            this.rbGwt.CheckedChanged += new System.EventHandler(this.rbGwt_CheckedChanged);
            // 
            // grpCustomAuth
            // 
            resources.ApplyResources(this.grpCustomAuth, "grpCustomAuth");
            this.grpCustomAuth.Controls.Add(this.btnHTTPAuth);
            this.grpCustomAuth.Controls.Add(this.btnSaveVerificationFile);
            this.grpCustomAuth.Controls.Add(this.txtCustomAuthUri);
            this.grpCustomAuth.Name = "grpCustomAuth";
            this.grpCustomAuth.TabStop = false;
            // 
            // btnHTTPAuth
            // 
            this.btnHTTPAuth.Image = BrameVel.WinFormGui.Images.ImgResources.Auth;
            resources.ApplyResources(this.btnHTTPAuth, "btnHTTPAuth");
            this.btnHTTPAuth.Name = "btnHTTPAuth";
            this.btnHTTPAuth.UseVisualStyleBackColor = true;
            this.btnHTTPAuth.Click += new System.EventHandler(this.btnHTTPAuth_Click);
            // 
            // btnSaveVerificationFile
            // 
            this.btnSaveVerificationFile.Image = BrameVel.WinFormGui.Images.ImgResources.saveHS;
            resources.ApplyResources(this.btnSaveVerificationFile, "btnSaveVerificationFile");
            this.btnSaveVerificationFile.Name = "btnSaveVerificationFile";
            this.btnSaveVerificationFile.UseVisualStyleBackColor = true;
            this.btnSaveVerificationFile.Click += new System.EventHandler(this.btnSaveVerificationFile_Click);
            // 
            // txtCustomAuthUri
            // 
            resources.ApplyResources(this.txtCustomAuthUri, "txtCustomAuthUri");
            this.txtCustomAuthUri.Name = "txtCustomAuthUri";
            // 
            // prgBarWait
            // 
            resources.ApplyResources(this.prgBarWait, "prgBarWait");
            this.prgBarWait.MarqueeAnimationSpeed = 10;
            this.prgBarWait.Name = "prgBarWait";
            this.prgBarWait.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // accountSwitcher
            // 
            resources.ApplyResources(this.accountSwitcher, "accountSwitcher");
            this.accountSwitcher.Name = "accountSwitcher";
            // 
            // grid
            // 
            resources.ApplyResources(this.grid, "grid");
            this.grid.HelpPrefix = null;
            this.grid.Name = "grid";
            // 
            // AdministeredSitesForm
            // 
            this.AcceptButton = this.btnCheck;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.prgBarWait);
            this.Controls.Add(this.grpCustomAuth);
            this.Controls.Add(this.grpCheckUsing);
            this.Controls.Add(this.grpBingApiKey);
            this.Controls.Add(this.lblExplain);
            this.Controls.Add(this.grpGwtCredentials);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.grid);
            this.Name = "AdministeredSitesForm";
            this.grpGwtCredentials.ResumeLayout(false);
            this.grpBingApiKey.ResumeLayout(false);
            this.grpBingApiKey.PerformLayout();
            this.grpCheckUsing.ResumeLayout(false);
            this.grpCheckUsing.PerformLayout();
            this.grpCustomAuth.ResumeLayout(false);
            this.grpCustomAuth.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
