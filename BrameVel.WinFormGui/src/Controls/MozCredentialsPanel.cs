/*
 * Forms the view half of a credentials panel whose logic lives in a controller that the
 * constructor creates. Every UI event is forwarded to that controller, which calls back through
 * the explicit IMozCredentialsPanel members to set text, errors, button state and progress-bar
 * visibility, mostly through SafeGui helpers. Message boxes are passed as delegates to
 * TheApp.Instance.ShowMessageBox rather than shown directly. The link label's resource text marks
 * its clickable span with braces, and the constructor turns that span into a LinkArea.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Controls
{
    public class MozCredentialsPanel : UserControl, IMozCredentialsPanel
    {
        private MozCredentialsPanelController controller;
        private Panel panelMozBrand;
        private ProgressBar progressBarTest;
        private TextBox txtAccessId;
        private Button btnTest;
        private Label lblAccessId;
        private TextBox txtSecretKey;
        private Label lblSecretKey;
        private ErrorProvider errorProvider;
        private Label lblNote;
        private LinkLabel lnkLblToGetCredentials;
        private TextBox txtAccountType;
        private Label lblAccountType;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Hidden from the designer and not serialized; the setter can replace the controller that
        /// the constructor built.
        /// </summary>
        [Browsable(false),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MozCredentialsPanelController Controller
        {
            get { return controller; }
            set { controller = value; }
        }

        public MozCredentialsPanel()
        {
            InitializeComponent();
            controller = new MozCredentialsPanelController(this);
            // Needs one '{' before one '}' in the resource text. For "Get keys {here} now", start
            // is 9 and end is 14; the braces are removed, end becomes 13, and LinkArea(9, 4)
            // covers "here".
            string txt = lnkLblToGetCredentials.Text;
            int start = txt.IndexOf('{');
            int end = txt.IndexOf('}');
            txt = txt.Replace("{", "").Replace("}", "");
            end --;
            lnkLblToGetCredentials.Text = txt;
            lnkLblToGetCredentials.LinkArea = new LinkArea(start, end - start);
            // Attached in code rather than in InitializeComponent.
            lnkLblToGetCredentials.LinkClicked += lnkLblToGetCredentials_LinkClicked;
        }

        #region Overriden Methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs after base.OnLoad, so Load event subscribers run before the controller starts.
            controller.OnFormLoad();
        }
        #endregion

        #region IMozCredentialsPanel Members

        public bool IsDirty
        {
            // Dirty state is kept only by the controller.
            get { return controller.IsDirty; }
        }

        public void UpdateState(AppState appState)
        {
            controller.UpdateState(appState);
        }

        private void lnkLblToGetCredentials_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passes this panel's window handle to the controller.
            controller.BrowseMozscapeAccessPage(this.Handle);
        }

        #endregion

        private void btnTest_Click(object sender, EventArgs e)
        {
            controller.BtnTest_Click();
        }

        private void txtAccessId_TextChanged(object sender, EventArgs e)
        {
            controller.TextboxAccessId_TextChanged();
        }

        private void txtSecretKey_TextChanged(object sender, EventArgs e)
        {
            controller.TextboxSecretKey_TextChanged();
        }

        private void panelMozBrand_Click(object sender, EventArgs e)
        {
            controller.BrowseMozMainPage(this.Handle);
        }

        #region IMozCredentialsPanel Members
        void IMozCredentialsPanel.SetTxtAccessIdAsActiveControl()
        {
            this.ActiveControl = txtAccessId;
        }

        void IMozCredentialsPanel.SetAccountTypeText(string txt)
        {
            SafeGui.SetText(txtAccountType, txt);
        }

        string IMozCredentialsPanel.AccessIdText
        {
            get { return txtAccessId.Text; }
            set { SafeGui.SetText(txtAccessId, value); }
        }

        string IMozCredentialsPanel.SecretKeyText
        {
            get { return txtSecretKey.Text; }
            set { SafeGui.SetText(txtSecretKey, value); }
        }

        void IMozCredentialsPanel.SetEnabled(bool enabled)
        {
            this.Enabled = enabled;
        }

        bool IMozCredentialsPanel.IsDesignMode
        {
            // Also checks LicenseManager because DesignMode can be false in constructors and for
            // nested controls while they are being designed.
            get { return DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime; }
        }

        void IMozCredentialsPanel.SetErrorOnAccessId(string errorMessage)
        {
            SetErrorOnTextBox(errorProvider, txtAccessId, errorMessage);
        }

        void IMozCredentialsPanel.SetErrorOnSecretKey(string errorMessage)
        {
            SetErrorOnTextBox(errorProvider, txtSecretKey, errorMessage);
        }

        /// <summary>
        /// A padding of -30 draws the error icon inside the text box's right edge, and then focus
        /// moves to that box.
        /// </summary>
        static private void SetErrorOnTextBox(ErrorProvider errorProvider, TextBox textBox, string errorMessage)
        {
            errorProvider.SetIconPadding(textBox, -30);
            errorProvider.SetError(textBox, errorMessage);
            textBox.Focus();
        }

        void IMozCredentialsPanel.SetErrorOnTestButton(string errorMessage)
        {
            // Positive padding places the icon 10 pixels outside the button.
            errorProvider.SetIconPadding(btnTest, 10);
            errorProvider.SetError(btnTest, errorMessage);
            btnTest.Focus();
        }

        void IMozCredentialsPanel.SetTestButtonEnabled(bool enabled)
        {
            SafeGui.SetEnable(btnTest, enabled);
        }

        void IMozCredentialsPanel.SetTestProgressBarVisibility(bool visible)
        {
            SafeGui.ProgressBarSetVisible(progressBarTest, visible);
        }

        void IMozCredentialsPanel.ShowInfoMessageBox(string title, string message)
        {
            // The box is owned by this panel; TheApp decides when the delegate runs.
            TheApp.Instance.ShowMessageBox(
                  () => MessageBox.Show(this, message, title,
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk));
        }

        void IMozCredentialsPanel.ShowErrorMessageBox(string title, string message)
        {
            TheApp.Instance.ShowMessageBox(
                  () => MessageBox.Show(this, message, title,
                                        MessageBoxButtons.OK, MessageBoxIcon.Error));
        }

        void IMozCredentialsPanel.ClearErrorProvider()
        {
            // Clears every error this provider holds, on both text boxes and the Test button.
            errorProvider.Clear();
        }

        bool IMozCredentialsPanel.IsDisposed
        {
            // Lets the controller check Control.IsDisposed through the interface.
            get => this.IsDisposed;
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the error provider.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The progress bar uses Marquee style, so showing it signals activity without needing a
        /// value. The account-type box is read-only and is filled only through SetAccountTypeText.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MozCredentialsPanel));
            this.panelMozBrand = new System.Windows.Forms.Panel();
            this.progressBarTest = new System.Windows.Forms.ProgressBar();
            this.txtAccessId = new System.Windows.Forms.TextBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.lblAccessId = new System.Windows.Forms.Label();
            this.txtSecretKey = new System.Windows.Forms.TextBox();
            this.lblSecretKey = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.lnkLblToGetCredentials = new System.Windows.Forms.LinkLabel();
            this.lblNote = new System.Windows.Forms.Label();
            this.lblAccountType = new System.Windows.Forms.Label();
            this.txtAccountType = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMozBrand
            // 
            resources.ApplyResources(this.panelMozBrand, "panelMozBrand");
            this.panelMozBrand.BackColor = System.Drawing.Color.White;
            this.panelMozBrand.BackgroundImage = Properties.Resources.moz_blue;
            this.panelMozBrand.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelMozBrand.Name = "panelMozBrand";
            this.panelMozBrand.Click += new System.EventHandler(this.panelMozBrand_Click);
            // 
            // progressBarTest
            // 
            resources.ApplyResources(this.progressBarTest, "progressBarTest");
            this.progressBarTest.Name = "progressBarTest";
            this.progressBarTest.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // txtAccessId
            // 
            resources.ApplyResources(this.txtAccessId, "txtAccessId");
            this.txtAccessId.Name = "txtAccessId";
            this.txtAccessId.TextChanged += new System.EventHandler(this.txtAccessId_TextChanged);
            // 
            // btnTest
            // 
            resources.ApplyResources(this.btnTest, "btnTest");
            this.btnTest.Name = "btnTest";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // lblAccessId
            // 
            resources.ApplyResources(this.lblAccessId, "lblAccessId");
            this.lblAccessId.Name = "lblAccessId";
            // 
            // txtSecretKey
            // 
            resources.ApplyResources(this.txtSecretKey, "txtSecretKey");
            this.txtSecretKey.Name = "txtSecretKey";
            this.txtSecretKey.TextChanged += new System.EventHandler(this.txtSecretKey_TextChanged);
            // 
            // lblSecretKey
            // 
            resources.ApplyResources(this.lblSecretKey, "lblSecretKey");
            this.lblSecretKey.Name = "lblSecretKey";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // lnkLblToGetCredentials
            // 
            resources.ApplyResources(this.lnkLblToGetCredentials, "lnkLblToGetCredentials");
            this.lnkLblToGetCredentials.Name = "lnkLblToGetCredentials";
            this.lnkLblToGetCredentials.TabStop = true;
            // 
            // lblNote
            // 
            resources.ApplyResources(this.lblNote, "lblNote");
            this.lblNote.Name = "lblNote";
            // 
            // lblAccountType
            // 
            resources.ApplyResources(this.lblAccountType, "lblAccountType");
            this.lblAccountType.Name = "lblAccountType";
            // 
            // txtAccountType
            // 
            resources.ApplyResources(this.txtAccountType, "txtAccountType");
            this.txtAccountType.Name = "txtAccountType";
            this.txtAccountType.ReadOnly = true;
            // 
            // MozCredentialsPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtAccountType);
            this.Controls.Add(this.lblAccountType);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.progressBarTest);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.txtAccessId);
            this.Controls.Add(this.txtSecretKey);
            this.Controls.Add(this.lnkLblToGetCredentials);
            this.Controls.Add(this.lblSecretKey);
            this.Controls.Add(this.lblAccessId);
            this.Controls.Add(this.panelMozBrand);
            this.Name = "MozCredentialsPanel";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
