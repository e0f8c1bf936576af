/*
 * Shows the dialog where the user opens the search engine's authorisation page and pastes back the
 * approval code it gives. The link hands the form's window handle to the controller, which builds
 * the request address and launches the browser. Each text change asks the controller to enable OK
 * only while the code box is not empty. ShowIt shows the dialog modally and reports whether it
 * closed with OK. After that, AuthorizationCode gives the pasted code.
 */
#region Directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.Resources;
#endregion // Directives

namespace BrameVel.WinFormGui.Forms
{
    #region GwtOAuthInput class
    public class GwtOAuthInput : Form, IGwtOAuthInputView
    {
        private GwtOAuthInputController controller;

        private Button btnOK;
        private TextBox txtApprovalCode;
        private Label lblApprovalCode;
        private Label lblExplain;
        private LinkLabel lnkLaunchBrowser;
        private IContainer components = null;

        #region lnkLaunchBrowser_LinkClicked event handler
        private void lnkLaunchBrowser_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The form's handle is passed so the browser launch can be tied to this window.
            controller.LaunchBrowser(Handle);
        }
        #endregion // lnkLaunchBrowser_LinkClicked event handler

        #region IGwtOAuthInputView Members

        #region AuthorizationCode property

        /// <summary>
        /// Returns the raw text box contents, untrimmed.
        /// </summary>
        string IGwtOAuthInputView.AuthorizationCode
        {
            get { return txtApprovalCode.Text; }
        }
        #endregion // AuthorizationCode property

        #region SetButtonOKEnabled method

        void IGwtOAuthInputView.SetButtonOKEnabled(bool enabled)
        {
            btnOK.Enabled = enabled;
        }
        #endregion // SetButtonOKEnabled method

        #region ShowIt method

        /// <summary>
        /// The owner must be an IWin32Window or the cast throws. The method returns false for any
        /// close other than OK, including the window's close box.
        /// </summary>
        bool IGwtOAuthInputView.ShowIt(object owner)
        {
            DialogResult result = ShowDialog((IWin32Window)owner);
            return result == DialogResult.OK;
        }
        #endregion // ShowIt method

        #endregion // IGwtOAuthInputView interface

        #region txtApprovalCode_TextChanged event handler

        private void txtApprovalCode_TextChanged(object sender, EventArgs e)
        {
            controller.ApprovalCode_TextChanged();
        }
        #endregion // txtApprovalCode_TextChanged event handler

        #region Dispose method

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion // Dispose method

        #region InitializeComponent method

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GwtOAuthInput));
            btnOK = new Button();
            txtApprovalCode = new TextBox();
            lblApprovalCode = new Label();
            lblExplain = new Label();
            lnkLaunchBrowser = new LinkLabel();
            SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Name = "btnOK";
            btnOK.UseVisualStyleBackColor = true;
            // 
            // txtApprovalCode
            // 
            resources.ApplyResources(txtApprovalCode, "txtApprovalCode");
            txtApprovalCode.Name = "txtApprovalCode";
            txtApprovalCode.TextChanged += txtApprovalCode_TextChanged;
            // 
            // lblApprovalCode
            // 
            resources.ApplyResources(lblApprovalCode, "lblApprovalCode");
            lblApprovalCode.Name = "lblApprovalCode";
            // 
            // lblExplain
            // 
            resources.ApplyResources(lblExplain, "lblExplain");
            lblExplain.Name = "lblExplain";
            // 
            // lnkLaunchBrowser
            // 
            resources.ApplyResources(lnkLaunchBrowser, "lnkLaunchBrowser");
            lnkLaunchBrowser.Name = "lnkLaunchBrowser";
            lnkLaunchBrowser.TabStop = true;
            lnkLaunchBrowser.LinkClicked += lnkLaunchBrowser_LinkClicked;
            // 
            // GwtOAuthInput
            // 
            AcceptButton = btnOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lnkLaunchBrowser);
            Controls.Add(lblExplain);
            Controls.Add(lblApprovalCode);
            Controls.Add(txtApprovalCode);
            Controls.Add(btnOK);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "GwtOAuthInput";
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion // InitializeComponent method

        #region Constructors
        #region Default constructor
        /// <summary>
        /// The controller must be created after InitializeComponent, because its constructor
        /// disables btnOK, which has to exist by then.
        /// </summary>
        public GwtOAuthInput()
        {
            InitializeComponent();
            Icon = ImgResources.BrameVelChameleon;
            controller = new GwtOAuthInputController(this);
        }
        #endregion // Default constructor
        #endregion // Constructors
    }
    #endregion // GwtOAuthInput class
}
