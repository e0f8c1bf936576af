namespace BrameVel.WinFormGui.Controls
{
	partial class HttpAuthPanel
	{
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
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HttpAuthPanel));
			this.rbSpecifyCredentials = new System.Windows.Forms.RadioButton();
			this.pnlHttpCredentials = new System.Windows.Forms.Panel();
			this.pnlAuthType = new System.Windows.Forms.Panel();
			this.chkBasicAuth = new System.Windows.Forms.CheckBox();
			this.chkNtlmAuth = new System.Windows.Forms.CheckBox();
			this.chkDigestAuth = new System.Windows.Forms.CheckBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.lblUserName = new System.Windows.Forms.Label();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtUserName = new System.Windows.Forms.TextBox();
			this.rbAuthUseLoggedUserCredentials = new System.Windows.Forms.RadioButton();
			this.rbAuthNone = new System.Windows.Forms.RadioButton();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.pnlHttpCredentials.SuspendLayout();
			this.pnlAuthType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// rbSpecifyCredentials
			// 
			resources.ApplyResources(this.rbSpecifyCredentials, "rbSpecifyCredentials");
			this.rbSpecifyCredentials.Name = "rbSpecifyCredentials";
			this.rbSpecifyCredentials.UseVisualStyleBackColor = true;
			this.rbSpecifyCredentials.CheckedChanged += new System.EventHandler(this.rbSpecifyCredentials_CheckedChanged);
			// 
			// pnlHttpCredentials
			// 
			this.pnlHttpCredentials.Controls.Add(this.pnlAuthType);
			this.pnlHttpCredentials.Controls.Add(this.txtPassword);
			this.pnlHttpCredentials.Controls.Add(this.lblUserName);
			this.pnlHttpCredentials.Controls.Add(this.lblPassword);
			this.pnlHttpCredentials.Controls.Add(this.txtUserName);
			resources.ApplyResources(this.pnlHttpCredentials, "pnlHttpCredentials");
			this.pnlHttpCredentials.Name = "pnlHttpCredentials";
			// 
			// pnlAuthType
			// 
			this.pnlAuthType.Controls.Add(this.chkBasicAuth);
			this.pnlAuthType.Controls.Add(this.chkNtlmAuth);
			this.pnlAuthType.Controls.Add(this.chkDigestAuth);
			resources.ApplyResources(this.pnlAuthType, "pnlAuthType");
			this.pnlAuthType.Name = "pnlAuthType";
			// 
			// chkBasicAuth
			// 
			resources.ApplyResources(this.chkBasicAuth, "chkBasicAuth");
			this.chkBasicAuth.Name = "chkBasicAuth";
			this.chkBasicAuth.UseVisualStyleBackColor = true;
			// 
			// chkNtlmAuth
			// 
			resources.ApplyResources(this.chkNtlmAuth, "chkNtlmAuth");
			this.chkNtlmAuth.Checked = true;
			this.chkNtlmAuth.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkNtlmAuth.Name = "chkNtlmAuth";
			this.chkNtlmAuth.UseVisualStyleBackColor = true;
			// 
			// chkDigestAuth
			// 
			resources.ApplyResources(this.chkDigestAuth, "chkDigestAuth");
			this.chkDigestAuth.Checked = true;
			this.chkDigestAuth.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkDigestAuth.Name = "chkDigestAuth";
			this.chkDigestAuth.UseVisualStyleBackColor = true;
			// 
			// txtPassword
			// 
			resources.ApplyResources(this.txtPassword, "txtPassword");
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.UseSystemPasswordChar = true;
			// 
			// lblUserName
			// 
			resources.ApplyResources(this.lblUserName, "lblUserName");
			this.lblUserName.Name = "lblUserName";
			// 
			// lblPassword
			// 
			resources.ApplyResources(this.lblPassword, "lblPassword");
			this.lblPassword.Name = "lblPassword";
			// 
			// txtUserName
			// 
			resources.ApplyResources(this.txtUserName, "txtUserName");
			this.txtUserName.Name = "txtUserName";
			// 
			// rbAuthUseLoggedUserCredentials
			// 
			resources.ApplyResources(this.rbAuthUseLoggedUserCredentials, "rbAuthUseLoggedUserCredentials");
			this.rbAuthUseLoggedUserCredentials.Name = "rbAuthUseLoggedUserCredentials";
			this.rbAuthUseLoggedUserCredentials.UseVisualStyleBackColor = true;
			// 
			// rbAuthNone
			// 
			resources.ApplyResources(this.rbAuthNone, "rbAuthNone");
			this.rbAuthNone.Checked = true;
			this.rbAuthNone.Name = "rbAuthNone";
			this.rbAuthNone.TabStop = true;
			this.rbAuthNone.UseVisualStyleBackColor = true;
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// HttpAuthPanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.rbSpecifyCredentials);
			this.Controls.Add(this.pnlHttpCredentials);
			this.Controls.Add(this.rbAuthUseLoggedUserCredentials);
			this.Controls.Add(this.rbAuthNone);
			this.Name = "HttpAuthPanel";
			this.Load += new System.EventHandler(this.HttpAuthPanel_Load);
			this.pnlHttpCredentials.ResumeLayout(false);
			this.pnlHttpCredentials.PerformLayout();
			this.pnlAuthType.ResumeLayout(false);
			this.pnlAuthType.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		
		#endregion

		private System.Windows.Forms.RadioButton rbSpecifyCredentials;
		private System.Windows.Forms.Panel pnlHttpCredentials;
		private System.Windows.Forms.Panel pnlAuthType;
		private System.Windows.Forms.CheckBox chkBasicAuth;
		private System.Windows.Forms.CheckBox chkNtlmAuth;
		private System.Windows.Forms.CheckBox chkDigestAuth;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Label lblUserName;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtUserName;
		private System.Windows.Forms.RadioButton rbAuthUseLoggedUserCredentials;
		private System.Windows.Forms.RadioButton rbAuthNone;
		private System.Windows.Forms.ErrorProvider errorProvider;
	}
}
