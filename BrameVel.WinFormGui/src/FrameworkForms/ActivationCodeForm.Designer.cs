namespace BrameVel.WinFormGui.FrameworkForms
{
    partial class ActivationCodeForm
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivationCodeForm));
            this.lblActivationCode = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.activationCodeErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabActivate = new System.Windows.Forms.TabPage();
            this.btnGetAnActivationCode = new System.Windows.Forms.Button();
            this.lblExplanation = new System.Windows.Forms.Label();
            this.prgBarWait = new System.Windows.Forms.ProgressBar();
            this.btnActivateProfessionalEdition = new System.Windows.Forms.Button();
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
            this.txtActivationCode = new BrameVel.WinFormGui.Controls.WatermarkTextbox();
            ((System.ComponentModel.ISupportInitialize)(this.activationCodeErrorProvider)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabActivate.SuspendLayout();
            this.tabCheckLicense.SuspendLayout();
            this.tabError.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblActivationCode
            // 
            resources.ApplyResources(this.lblActivationCode, "lblActivationCode");
            this.lblActivationCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lblActivationCode.Name = "lblActivationCode";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // activationCodeErrorProvider
            // 
            this.activationCodeErrorProvider.ContainerControl = this;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabActivate);
            this.tabControl.Controls.Add(this.tabCheckLicense);
            this.tabControl.Controls.Add(this.tabError);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl_Selected);
            // 
            // tabActivate
            // 
            this.tabActivate.Controls.Add(this.btnGetAnActivationCode);
            this.tabActivate.Controls.Add(this.lblExplanation);
            this.tabActivate.Controls.Add(this.prgBarWait);
            this.tabActivate.Controls.Add(this.btnActivateProfessionalEdition);
            this.tabActivate.Controls.Add(this.lblActivationCode);
            this.tabActivate.Controls.Add(this.txtActivationCode);
            resources.ApplyResources(this.tabActivate, "tabActivate");
            this.tabActivate.Name = "tabActivate";
            this.tabActivate.UseVisualStyleBackColor = true;
            // 
            // btnGetAnActivationCode
            // 
            resources.ApplyResources(this.btnGetAnActivationCode, "btnGetAnActivationCode");
            this.btnGetAnActivationCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(217)))));
            this.btnGetAnActivationCode.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnGetAnActivationCode.Name = "btnGetAnActivationCode";
            this.btnGetAnActivationCode.UseVisualStyleBackColor = false;
            this.btnGetAnActivationCode.Click += new System.EventHandler(this.btnGetAnActivationCode_Click);
            // 
            // lblExplanation
            // 
            resources.ApplyResources(this.lblExplanation, "lblExplanation");
            this.lblExplanation.Name = "lblExplanation";
            // 
            // prgBarWait
            // 
            resources.ApplyResources(this.prgBarWait, "prgBarWait");
            this.prgBarWait.MarqueeAnimationSpeed = 10;
            this.prgBarWait.Name = "prgBarWait";
            this.prgBarWait.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // btnActivateProfessionalEdition
            // 
            resources.ApplyResources(this.btnActivateProfessionalEdition, "btnActivateProfessionalEdition");
            this.btnActivateProfessionalEdition.BackColor = System.Drawing.Color.Lime;
            this.btnActivateProfessionalEdition.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnActivateProfessionalEdition.Name = "btnActivateProfessionalEdition";
            this.btnActivateProfessionalEdition.UseVisualStyleBackColor = false;
            this.btnActivateProfessionalEdition.Click += new System.EventHandler(this.btnActivateProfessionalEdition_Click);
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
            this.btnFinish.BackColor = System.Drawing.Color.Lime;
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.UseVisualStyleBackColor = false;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // labelGreetings
            // 
            resources.ApplyResources(this.labelGreetings, "labelGreetings");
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
            this.btnTryAgain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(217)))));
            this.btnTryAgain.Image = BrameVel.WinFormGui.Images.ImgResources.arrow_previous_16xLG;
            this.btnTryAgain.Name = "btnTryAgain";
            this.btnTryAgain.UseVisualStyleBackColor = false;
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
            // txtActivationCode
            // 
            resources.ApplyResources(this.txtActivationCode, "txtActivationCode");
            this.txtActivationCode.Name = "txtActivationCode";
            this.txtActivationCode.TextChanged += new System.EventHandler(this.txtActivationCode_TextChanged);
            this.txtActivationCode.VisibleChanged += new System.EventHandler(this.txtActivationCode_VisibleChanged);
            this.txtActivationCode.Enter += new System.EventHandler(this.Textbox_Enter);
            // 
            // ActivationCodeForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActivationCodeForm";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.activationCodeErrorProvider)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabActivate.ResumeLayout(false);
            this.tabActivate.PerformLayout();
            this.tabCheckLicense.ResumeLayout(false);
            this.tabCheckLicense.PerformLayout();
            this.tabError.ResumeLayout(false);
            this.tabError.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblActivationCode;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ErrorProvider activationCodeErrorProvider;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabActivate;
        private System.Windows.Forms.TabPage tabCheckLicense;
        private System.Windows.Forms.TabPage tabError;
        private System.Windows.Forms.Button btnActivateProfessionalEdition;
        private System.Windows.Forms.Panel pnlGreenCheck;
        private System.Windows.Forms.Label lblCongratulations;
        private System.Windows.Forms.Button btnFinish;
        private System.Windows.Forms.Label labelGreetings;
        private System.Windows.Forms.Label lblErrorTitle;
        private System.Windows.Forms.Button btnTryAgain;
        private System.Windows.Forms.Label lblErrorFormTitle;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.ProgressBar prgBarWait;
        private System.Windows.Forms.Label lblExplanation;
        private BrameVel.WinFormGui.Controls.WatermarkTextbox txtActivationCode;
        private System.Windows.Forms.Button btnGetAnActivationCode;
    }
}
