namespace BrameVel.WinFormGui.Forms
{
    using BrameVel.WinFormGui.Images;
    using BrameVel.WinFormGui.ObjectModel;
    using BrameVel.WinFormGui.Properties;
    using BrameVel.WinFormGui.Resources;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Web;
    using System.Windows.Forms;
    using Strings = Resources.Strings;
    public partial class ProTrialExpiredForm : Form, IProTrialExpiredFormView
    {
        #region Private Fields

        private ProTrialExpiredFormController controller;

        #endregion Private Fields
        #region Public Fields

        public string Heading
        {
            get
            {
                return LblHeader.Text;
            }
            set
            {
                LblHeader.Text = value;
            }
        }

        public string Message
        {
            get
            {
                return lblContinueCommunity.Text;
            }
            set
            {
                lblContinueCommunity.Text = value;
            }
        }

        public string LabelTitleText
        {
            set
            {
                lblTitle.Text = value;
            }
        }

        public string ButtonCommunityText
        {
            set
            {
                btnCommunity.Text = value;
            }
        }

        public string ButtonProfessionalText
        {
            set
            {
                btnProfessional.Text = value;
            }
        }
        #endregion
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region Construction
        public ProTrialExpiredForm()
        {
            InitializeComponent();

            controller = new ProTrialExpiredFormController(this);

            Icon = ImgResources.BrameVelChameleon;

            ThemeManager.SetActionButtomTheme(btnProfessional, ThemeManager.CurrentTheme.ActionButton);
        }
        #endregion

        #region Events Handlers
        private void btnProfessional_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.controller.Result = true;
        }
        #endregion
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProTrialExpiredForm));
            this.LblHeader = new System.Windows.Forms.Label();
            this.lblContinueCommunity = new System.Windows.Forms.Label();
            this.btnProfessional = new System.Windows.Forms.Button();
            this.btnCommunity = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // LblHeader
            // 
            resources.ApplyResources(this.LblHeader, "LblHeader");
            this.LblHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(250)))), ((int)(((byte)(229)))));
            this.LblHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(70)))), ((int)(((byte)(69)))));
            this.LblHeader.Name = "LblHeader";
            // 
            // lblContinueCommunity
            // 
            resources.ApplyResources(this.lblContinueCommunity, "lblContinueCommunity");
            this.lblContinueCommunity.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(250)))), ((int)(((byte)(229)))));
            this.lblContinueCommunity.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(70)))), ((int)(((byte)(69)))));
            this.lblContinueCommunity.Name = "lblContinueCommunity";
            // 
            // btnProfessional
            // 
            this.btnProfessional.BackColor = System.Drawing.Color.Lime;
            resources.ApplyResources(this.btnProfessional, "btnProfessional");
            this.btnProfessional.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnProfessional.Name = "btnProfessional";
            this.btnProfessional.UseVisualStyleBackColor = false;
            this.btnProfessional.Click += new System.EventHandler(this.btnProfessional_Click);
            // 
            // btnCommunity
            // 
            this.btnCommunity.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(217)))));
            this.btnCommunity.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCommunity, "btnCommunity");
            this.btnCommunity.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCommunity.Name = "btnCommunity";
            this.btnCommunity.UseVisualStyleBackColor = false;
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(250)))), ((int)(((byte)(229)))));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(70)))), ((int)(((byte)(69)))));
            this.lblTitle.Name = "lblTitle";
            // 
            // ProTrialExpiredForm
            // 
            this.AcceptButton = this.btnProfessional;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = BrameVel.WinFormGui.Properties.Resources.ProTrialExpiredForm;
            this.CancelButton = this.btnCommunity;
            this.Controls.Add(this.btnCommunity);
            this.Controls.Add(this.btnProfessional);
            this.Controls.Add(this.lblContinueCommunity);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.LblHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ProTrialExpiredForm";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label LblHeader;
        private System.Windows.Forms.Label lblContinueCommunity;
        private System.Windows.Forms.Button btnProfessional;
        private System.Windows.Forms.Button btnCommunity;
        private System.Windows.Forms.Label lblTitle;
    }
}
