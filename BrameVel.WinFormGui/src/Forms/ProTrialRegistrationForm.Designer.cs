namespace BrameVel.WinFormGui.Forms
{
	partial class ProTrialRegistrationForm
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProTrialRegistrationForm));
			this.eMailErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabGetActivationCode = new System.Windows.Forms.TabPage();
			this.prgBarWait = new System.Windows.Forms.ProgressBar();
			this.btnLater1 = new System.Windows.Forms.Button();
			this.ckbShowAtStartup = new System.Windows.Forms.CheckBox();
			this.txtEmail = new BrameVel.WinFormGui.Controls.WatermarkTextbox();
			this.lblEmail = new System.Windows.Forms.Label();
			this.btnGetProfessionalEdition = new System.Windows.Forms.Button();
			this.lblExplainRegistration = new System.Windows.Forms.Label();
			this.tabActivate = new System.Windows.Forms.TabPage();
			this.lblActivationCode = new System.Windows.Forms.Label();
			this.btnLater2 = new System.Windows.Forms.Button();
			this.btnGetAnotherActivationCode = new System.Windows.Forms.Button();
			this.txtActivationCode = new BrameVel.WinFormGui.Controls.WatermarkTextbox();
			this.btnActivateProfessionalEdition = new System.Windows.Forms.Button();
			this.lblActivateProfessionalEdition = new System.Windows.Forms.Label();
			this.tabCheckLicense = new System.Windows.Forms.TabPage();
			this.pnlGreenCheck = new System.Windows.Forms.Panel();
			this.lblCongratulations = new System.Windows.Forms.Label();
			this.btnFinish = new System.Windows.Forms.Button();
			this.labelGreetings = new System.Windows.Forms.Label();
			this.tabError = new System.Windows.Forms.TabPage();
			this.lblErrorTitle = new System.Windows.Forms.Label();
			this.btnTryAgain = new System.Windows.Forms.Button();
			this.lblErrorFormTitle = new System.Windows.Forms.Label();
			this.lblError = new System.Windows.Forms.Label();
			this.activationCodeErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.eMailErrorProvider)).BeginInit();
			this.tabControl.SuspendLayout();
			this.tabGetActivationCode.SuspendLayout();
			this.tabActivate.SuspendLayout();
			this.tabCheckLicense.SuspendLayout();
			this.tabError.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.activationCodeErrorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// eMailErrorProvider
			// 
			this.eMailErrorProvider.ContainerControl = this;
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabGetActivationCode);
			this.tabControl.Controls.Add(this.tabActivate);
			this.tabControl.Controls.Add(this.tabCheckLicense);
			this.tabControl.Controls.Add(this.tabError);
			resources.ApplyResources(this.tabControl, "tabControl");
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl_Selected);
			// 
			// tabGetActivationCode
			// 
			this.tabGetActivationCode.Controls.Add(this.prgBarWait);
			this.tabGetActivationCode.Controls.Add(this.btnLater1);
			this.tabGetActivationCode.Controls.Add(this.ckbShowAtStartup);
			this.tabGetActivationCode.Controls.Add(this.txtEmail);
			this.tabGetActivationCode.Controls.Add(this.lblEmail);
			this.tabGetActivationCode.Controls.Add(this.btnGetProfessionalEdition);
			this.tabGetActivationCode.Controls.Add(this.lblExplainRegistration);
			resources.ApplyResources(this.tabGetActivationCode, "tabGetActivationCode");
			this.tabGetActivationCode.Name = "tabGetActivationCode";
			this.tabGetActivationCode.UseVisualStyleBackColor = true;
			// 
			// prgBarWait
			// 
			resources.ApplyResources(this.prgBarWait, "prgBarWait");
			this.prgBarWait.MarqueeAnimationSpeed = 10;
			this.prgBarWait.Name = "prgBarWait";
			this.prgBarWait.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			// 
			// btnLater1
			// 
			resources.ApplyResources(this.btnLater1, "btnLater1");
			this.btnLater1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnLater1.Name = "btnLater1";
			this.btnLater1.UseVisualStyleBackColor = true;
			this.btnLater1.Click += new System.EventHandler(this.btnLater_Click);
			// 
			// ckbShowAtStartup
			// 
			resources.ApplyResources(this.ckbShowAtStartup, "ckbShowAtStartup");
			this.ckbShowAtStartup.Name = "ckbShowAtStartup";
			this.ckbShowAtStartup.UseVisualStyleBackColor = true;
			// 
			// txtEmail
			// 
			resources.ApplyResources(this.txtEmail, "txtEmail");
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.TextChanged += new System.EventHandler(this.txtEmail_TextChanged);
			this.txtEmail.VisibleChanged += new System.EventHandler(this.txtEmail_VisibleChanged);
			this.txtEmail.Enter += new System.EventHandler(this.Textbox_Enter);
			// 
			// lblEmail
			// 
			resources.ApplyResources(this.lblEmail, "lblEmail");
			this.lblEmail.Name = "lblEmail";
			// 
			// btnGetProfessionalEdition
			// 
			resources.ApplyResources(this.btnGetProfessionalEdition, "btnGetProfessionalEdition");
			this.btnGetProfessionalEdition.BackColor = System.Drawing.Color.ForestGreen;
			this.btnGetProfessionalEdition.ForeColor = System.Drawing.Color.White;
			this.btnGetProfessionalEdition.Name = "btnGetProfessionalEdition";
			this.btnGetProfessionalEdition.UseVisualStyleBackColor = false;
			this.btnGetProfessionalEdition.Click += new System.EventHandler(this.btnGetProfessionalEdition_Click);
			// 
			// lblExplainRegistration
			// 
			resources.ApplyResources(this.lblExplainRegistration, "lblExplainRegistration");
			this.lblExplainRegistration.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblExplainRegistration.Name = "lblExplainRegistration";
			// 
			// tabActivate
			// 
			this.tabActivate.Controls.Add(this.lblActivationCode);
			this.tabActivate.Controls.Add(this.btnLater2);
			this.tabActivate.Controls.Add(this.btnGetAnotherActivationCode);
			this.tabActivate.Controls.Add(this.txtActivationCode);
			this.tabActivate.Controls.Add(this.btnActivateProfessionalEdition);
			this.tabActivate.Controls.Add(this.lblActivateProfessionalEdition);
			resources.ApplyResources(this.tabActivate, "tabActivate");
			this.tabActivate.Name = "tabActivate";
			this.tabActivate.UseVisualStyleBackColor = true;
			// 
			// lblActivationCode
			// 
			resources.ApplyResources(this.lblActivationCode, "lblActivationCode");
			this.lblActivationCode.Name = "lblActivationCode";
			// 
			// btnLater2
			// 
			resources.ApplyResources(this.btnLater2, "btnLater2");
			this.btnLater2.Name = "btnLater2";
			this.btnLater2.UseVisualStyleBackColor = true;
			this.btnLater2.Click += new System.EventHandler(this.btnLater_Click);
			// 
			// btnGetAnotherActivationCode
			// 
			resources.ApplyResources(this.btnGetAnotherActivationCode, "btnGetAnotherActivationCode");
			this.btnGetAnotherActivationCode.Image = BrameVel.WinFormGui.Images.ImgResources.arrow_previous_16xLG;
			this.btnGetAnotherActivationCode.Name = "btnGetAnotherActivationCode";
			this.btnGetAnotherActivationCode.UseVisualStyleBackColor = true;
			this.btnGetAnotherActivationCode.Click += new System.EventHandler(this.btnSendMeAnotherActivationCode_Click);
			// 
			// txtActivationCode
			// 
			resources.ApplyResources(this.txtActivationCode, "txtActivationCode");
			this.txtActivationCode.Name = "txtActivationCode";
			this.txtActivationCode.TextChanged += new System.EventHandler(this.txtActivationCode_TextChanged);
			this.txtActivationCode.Enter += new System.EventHandler(this.Textbox_Enter);
			// 
			// btnActivateProfessionalEdition
			// 
			resources.ApplyResources(this.btnActivateProfessionalEdition, "btnActivateProfessionalEdition");
			this.btnActivateProfessionalEdition.BackColor = System.Drawing.Color.ForestGreen;
			this.btnActivateProfessionalEdition.ForeColor = System.Drawing.Color.White;
			this.btnActivateProfessionalEdition.Name = "btnActivateProfessionalEdition";
			this.btnActivateProfessionalEdition.UseVisualStyleBackColor = false;
			this.btnActivateProfessionalEdition.Click += new System.EventHandler(this.btnActivateProfessionalEdition_Click);
			// 
			// lblActivateProfessionalEdition
			// 
			resources.ApplyResources(this.lblActivateProfessionalEdition, "lblActivateProfessionalEdition");
			this.lblActivateProfessionalEdition.Name = "lblActivateProfessionalEdition";
			// 
			// tabCheckLicense
			// 
			this.tabCheckLicense.Controls.Add(this.pnlGreenCheck);
			this.tabCheckLicense.Controls.Add(this.lblCongratulations);
			this.tabCheckLicense.Controls.Add(this.btnFinish);
			this.tabCheckLicense.Controls.Add(this.labelGreetings);
			resources.ApplyResources(this.tabCheckLicense, "tabCheckLicense");
			this.tabCheckLicense.Name = "tabCheckLicense";
			this.tabCheckLicense.UseVisualStyleBackColor = true;
			// 
			// pnlGreenCheck
			// 
			this.pnlGreenCheck.BackgroundImage = BrameVel.WinFormGui.Images.ImgResources._112_Tick_Green_64x64_72;
			resources.ApplyResources(this.pnlGreenCheck, "pnlGreenCheck");
			this.pnlGreenCheck.Name = "pnlGreenCheck";
			// 
			// lblCongratulations
			// 
			resources.ApplyResources(this.lblCongratulations, "lblCongratulations");
			this.lblCongratulations.ForeColor = System.Drawing.Color.LimeGreen;
			this.lblCongratulations.Name = "lblCongratulations";
			// 
			// btnFinish
			// 
			resources.ApplyResources(this.btnFinish, "btnFinish");
			this.btnFinish.Name = "btnFinish";
			this.btnFinish.UseVisualStyleBackColor = true;
			this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
			// 
			// labelGreetings
			// 
			resources.ApplyResources(this.labelGreetings, "labelGreetings");
			this.labelGreetings.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelGreetings.Name = "labelGreetings";
			// 
			// tabError
			// 
			this.tabError.Controls.Add(this.lblErrorTitle);
			this.tabError.Controls.Add(this.btnTryAgain);
			this.tabError.Controls.Add(this.lblErrorFormTitle);
			this.tabError.Controls.Add(this.lblError);
			resources.ApplyResources(this.tabError, "tabError");
			this.tabError.Name = "tabError";
			this.tabError.UseVisualStyleBackColor = true;
			// 
			// lblErrorTitle
			// 
			resources.ApplyResources(this.lblErrorTitle, "lblErrorTitle");
			this.lblErrorTitle.Name = "lblErrorTitle";
			// 
			// btnTryAgain
			// 
			resources.ApplyResources(this.btnTryAgain, "btnTryAgain");
			this.btnTryAgain.Image = BrameVel.WinFormGui.Images.ImgResources.arrow_previous_16xLG;
			this.btnTryAgain.Name = "btnTryAgain";
			this.btnTryAgain.UseVisualStyleBackColor = true;
			this.btnTryAgain.Click += new System.EventHandler(this.btnTryAgain_Click);
			// 
			// lblErrorFormTitle
			// 
			resources.ApplyResources(this.lblErrorFormTitle, "lblErrorFormTitle");
			this.lblErrorFormTitle.ForeColor = System.Drawing.Color.Red;
			this.lblErrorFormTitle.Name = "lblErrorFormTitle";
			// 
			// lblError
			// 
			resources.ApplyResources(this.lblError, "lblError");
			this.lblError.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblError.Name = "lblError";
			// 
			// activationCodeErrorProvider
			// 
			this.activationCodeErrorProvider.ContainerControl = this;
			// 
			// ProTrialRegistrationForm
			// 
			this.AcceptButton = this.btnGetProfessionalEdition;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnLater1;
			this.Controls.Add(this.tabControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProTrialRegistrationForm";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.eMailErrorProvider)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.tabGetActivationCode.ResumeLayout(false);
			this.tabGetActivationCode.PerformLayout();
			this.tabActivate.ResumeLayout(false);
			this.tabActivate.PerformLayout();
			this.tabCheckLicense.ResumeLayout(false);
			this.tabCheckLicense.PerformLayout();
			this.tabError.ResumeLayout(false);
			this.tabError.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.activationCodeErrorProvider)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.ErrorProvider eMailErrorProvider;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabGetActivationCode;
		private System.Windows.Forms.Button btnLater1;
		private System.Windows.Forms.CheckBox ckbShowAtStartup;
		private BrameVel.WinFormGui.Controls.WatermarkTextbox txtEmail;
		private System.Windows.Forms.Label lblEmail;
		private System.Windows.Forms.Button btnGetProfessionalEdition;
		private System.Windows.Forms.Label lblExplainRegistration;
		private System.Windows.Forms.TabPage tabActivate;
		private System.Windows.Forms.TabPage tabCheckLicense;
		private System.Windows.Forms.Button btnLater2;
		private System.Windows.Forms.Button btnGetAnotherActivationCode;
		private BrameVel.WinFormGui.Controls.WatermarkTextbox txtActivationCode;
		private System.Windows.Forms.Button btnActivateProfessionalEdition;
		private System.Windows.Forms.Label lblActivateProfessionalEdition;
		private System.Windows.Forms.Label labelGreetings;
		private System.Windows.Forms.ErrorProvider activationCodeErrorProvider;
		private System.Windows.Forms.Button btnFinish;
		private System.Windows.Forms.Panel pnlGreenCheck;
		private System.Windows.Forms.Label lblCongratulations;
		private System.Windows.Forms.ProgressBar prgBarWait;
		private System.Windows.Forms.TabPage tabError;
		private System.Windows.Forms.Label lblError;
		private System.Windows.Forms.Button btnTryAgain;
		private System.Windows.Forms.Label lblErrorFormTitle;
		private System.Windows.Forms.Label lblErrorTitle;
		private System.Windows.Forms.Label lblActivationCode;
	}
}
