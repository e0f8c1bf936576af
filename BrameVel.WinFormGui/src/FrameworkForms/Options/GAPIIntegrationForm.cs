/*
 * Hosts the Google API credential settings page: an OAuth client id and secret, a pasted or loaded
 * service-account JSON, and a per-minute Indexing API request quota. The form exposes these
 * controls as plain properties and hands every decision to a GAPIIntegrationFormController built
 * in the constructor. On load the controller fills the fields from application state. The options
 * dialog later asks IsDirty and calls UpdateState to write the fields back. Link and button clicks
 * are passed to controller methods that open browser pages, read a JSON file or clear stored
 * sign-in tokens.
 */
using System;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    /// <summary>
    /// Borderless form that is embedded as one page of the options dialog through IOptionsForm.
    /// </summary>
    public class GAPIIntegrationForm : Form, IGAPIIntegrationFormView, IOptionsForm
    {
        private GAPIIntegrationFormController controller;

        private Label lblClientId;
        private TextBox txbClientId;
        private TextBox txbClientSecret;
        private Label lblClientSecret;
        private TextBox txbJsonServiceAccount;
        private Button btnJsonServiceAccount;
        private Label lblIndexingAPIRequestPerMin;
        private NumericUpDown nudIndexingAPIRequestPerMin;
        private LinkLabel lnkIndexingAPIQuota;
        private Label lblOAuthClientID;
        private Label lblJsonServiceAccount;
        private TabControl tabControl1;
        private TabPage tabOAuthClientID;
        private TabPage tabJsonServiceAccount;
        private TabPage tabQuotas;
        private LinkLabel lnkLblToGetOAuthCredentials;
        private LinkLabel lnkLblToGetSACredentials;
        private Label lblInvalidateOAuth2Session;
        private System.Windows.Forms.Button btnInvalidateOAuth2Session;
        private System.ComponentModel.IContainer components = null;

        public GAPIIntegrationForm()
        {
            InitializeComponent();

            // Built after InitializeComponent so the view's controls exist before the controller
            // can read or write them.
            controller = new GAPIIntegrationFormController(this);

            // associate link in the label using placeholders
            string s = lnkLblToGetOAuthCredentials.Text;
            // The link label's resource text must hold one {…} pair around the clickable words.
            // For example, with "See {here} now", start is 4 and end is 9.
            int start = s.IndexOf('{');
            int end = s.IndexOf('}');
            s = s.Replace("{", "").Replace("}", "");
            // Removing '{' shifts every later character one place left, so end now points just
            // past the link text: 9 becomes 8, and the length 8 − 4 = 4 covers "here".
            end--;
            lnkLblToGetOAuthCredentials.Text = s;
            lnkLblToGetOAuthCredentials.LinkArea = new System.Windows.Forms.LinkArea(start, end - start);
            // Both credential link labels share one handler, because both open the same
            // credentials page.
            lnkLblToGetOAuthCredentials.LinkClicked += lnkLblToGetCredentials_LinkClicked;

            // associate link in the label using placeholders
            s = lnkLblToGetSACredentials.Text;
            // Same brace-to-LinkArea conversion as above, for the service-account tab's label.
            start = s.IndexOf('{');
            end = s.IndexOf('}');
            s = s.Replace("{", "").Replace("}", "");
            end--;
            lnkLblToGetSACredentials.Text = s;
            lnkLblToGetSACredentials.LinkArea = new System.Windows.Forms.LinkArea(start, end - start);
            lnkLblToGetSACredentials.LinkClicked += lnkLblToGetCredentials_LinkClicked;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Runs after base.OnLoad, so the controller fills the fields and sets its loaded flag
            // only when the form is first shown, not when it is constructed.
            controller.OnLoad();
        }

        #region IGAPIIntegrationFormView Members

        /// <summary>
        /// Returns no owner, so the controller's file dialog is opened with a null parent window.
        /// </summary>
        public object GetParentWindow()
        {
            return null;
        }

        public string GCPClientId
        {
            get { return this.txbClientId.Text; }
            set { this.txbClientId.Text = value; }
        }

        public string GCPClientSecret
        {
            get { return this.txbClientSecret.Text; }
            set { this.txbClientSecret.Text = value; }
        }

        /// <summary>
        /// The getter truncates the control's decimal Value to int. The setter throws
        /// ArgumentOutOfRangeException if the value lies outside the control's Minimum–Maximum
        /// range, which comes from the resources.
        /// </summary>
        public int IndexingAPIRequestsPerMin
        {
            get { return (int)this.nudIndexingAPIRequestPerMin.Value; }
            set { this.nudIndexingAPIRequestPerMin.Value = value; }
        }

        /// <summary>
        /// Holds the full service-account JSON text, not a file path.
        /// </summary>
        public string GCPJsonServiceAccount
        {
            get { return this.txbJsonServiceAccount.Text; }
            set { this.txbJsonServiceAccount.Text = value; }
        }

        #endregion

        #region Event Handlers

        private void lnkLblToGetCredentials_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Passes this form's window handle so the browser launcher has an owner window.
            controller.NavigateGCPCredentialsPage(this.Handle);
        }

        private void btnJsonServiceAccount_Click(object sender, EventArgs e)
        {
            controller.UpdateJsonServiceAccount();
        }

        private void lnkIndexingAPIQuota_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            controller.NavigateToIndexingAPIQuota(this.Handle);
        }


        #endregion

        #region IOptionsForm Members

        /// <summary>
        /// Delegates entirely to the controller, which reports false until OnLoad has run.
        /// </summary>
        public bool IsDirty
        {
            get { return controller.IsDirty; }
        }

        public void UpdateState(global::BrameVel.WinFormGui.Persistence.AppState appState)
        {
            controller.UpdateState(appState);
        }

        #endregion

        /// <summary>
        /// async void handler: the info message appears only after the token store has been
        /// cleared.
        /// </summary>
        private async void btnInvalidateOAuth2Session_Click(object sender, EventArgs e)
        {
            await GAPIIntegrationFormController.InvalidateOAuth2Session(this);
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GAPIIntegrationForm));
            this.lblClientId = new System.Windows.Forms.Label();
            this.txbClientId = new System.Windows.Forms.TextBox();
            this.txbClientSecret = new System.Windows.Forms.TextBox();
            this.lblClientSecret = new System.Windows.Forms.Label();
            this.txbJsonServiceAccount = new System.Windows.Forms.TextBox();
            this.btnJsonServiceAccount = new System.Windows.Forms.Button();
            this.lblIndexingAPIRequestPerMin = new System.Windows.Forms.Label();
            this.nudIndexingAPIRequestPerMin = new System.Windows.Forms.NumericUpDown();
            this.lnkIndexingAPIQuota = new System.Windows.Forms.LinkLabel();
            this.lblOAuthClientID = new System.Windows.Forms.Label();
            this.lblJsonServiceAccount = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabOAuthClientID = new System.Windows.Forms.TabPage();
            this.lnkLblToGetOAuthCredentials = new System.Windows.Forms.LinkLabel();
            this.tabJsonServiceAccount = new System.Windows.Forms.TabPage();
            this.lnkLblToGetSACredentials = new System.Windows.Forms.LinkLabel();
            this.tabQuotas = new System.Windows.Forms.TabPage();
            this.btnInvalidateOAuth2Session = new System.Windows.Forms.Button();
            this.lblInvalidateOAuth2Session = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudIndexingAPIRequestPerMin)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabOAuthClientID.SuspendLayout();
            this.tabJsonServiceAccount.SuspendLayout();
            this.tabQuotas.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblClientId
            // 
            resources.ApplyResources(this.lblClientId, "lblClientId");
            this.lblClientId.Name = "lblClientId";
            // 
            // txbClientId
            // 
            resources.ApplyResources(this.txbClientId, "txbClientId");
            this.txbClientId.Name = "txbClientId";
            // 
            // txbClientSecret
            // 
            resources.ApplyResources(this.txbClientSecret, "txbClientSecret");
            this.txbClientSecret.Name = "txbClientSecret";
            // 
            // lblClientSecret
            // 
            resources.ApplyResources(this.lblClientSecret, "lblClientSecret");
            this.lblClientSecret.Name = "lblClientSecret";
            // 
            // txbJsonServiceAccount
            // 
            resources.ApplyResources(this.txbJsonServiceAccount, "txbJsonServiceAccount");
            this.txbJsonServiceAccount.Name = "txbJsonServiceAccount";
            // 
            // btnJsonServiceAccount
            // 
            resources.ApplyResources(this.btnJsonServiceAccount, "btnJsonServiceAccount");
            this.btnJsonServiceAccount.Name = "btnJsonServiceAccount";
            this.btnJsonServiceAccount.UseVisualStyleBackColor = true;
            this.btnJsonServiceAccount.Click += new System.EventHandler(this.btnJsonServiceAccount_Click);
            // 
            // lblIndexingAPIRequestPerMin
            // 
            resources.ApplyResources(this.lblIndexingAPIRequestPerMin, "lblIndexingAPIRequestPerMin");
            this.lblIndexingAPIRequestPerMin.Name = "lblIndexingAPIRequestPerMin";
            // 
            // nudIndexingAPIRequestPerMin
            // 
            resources.ApplyResources(this.nudIndexingAPIRequestPerMin, "nudIndexingAPIRequestPerMin");
            this.nudIndexingAPIRequestPerMin.Name = "nudIndexingAPIRequestPerMin";
            // 
            // lnkIndexingAPIQuota
            // 
            resources.ApplyResources(this.lnkIndexingAPIQuota, "lnkIndexingAPIQuota");
            this.lnkIndexingAPIQuota.Name = "lnkIndexingAPIQuota";
            this.lnkIndexingAPIQuota.TabStop = true;
            this.lnkIndexingAPIQuota.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkIndexingAPIQuota_LinkClicked);
            // 
            // lblOAuthClientID
            // 
            resources.ApplyResources(this.lblOAuthClientID, "lblOAuthClientID");
            this.lblOAuthClientID.Name = "lblOAuthClientID";
            // 
            // lblJsonServiceAccount
            // 
            resources.ApplyResources(this.lblJsonServiceAccount, "lblJsonServiceAccount");
            this.lblJsonServiceAccount.Name = "lblJsonServiceAccount";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabOAuthClientID);
            this.tabControl1.Controls.Add(this.tabJsonServiceAccount);
            this.tabControl1.Controls.Add(this.tabQuotas);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabOAuthClientID
            // 
            this.tabOAuthClientID.Controls.Add(this.lblInvalidateOAuth2Session);
            this.tabOAuthClientID.Controls.Add(this.btnInvalidateOAuth2Session);
            this.tabOAuthClientID.Controls.Add(this.lnkLblToGetOAuthCredentials);
            this.tabOAuthClientID.Controls.Add(this.lblOAuthClientID);
            this.tabOAuthClientID.Controls.Add(this.lblClientId);
            this.tabOAuthClientID.Controls.Add(this.txbClientId);
            this.tabOAuthClientID.Controls.Add(this.txbClientSecret);
            this.tabOAuthClientID.Controls.Add(this.lblClientSecret);
            resources.ApplyResources(this.tabOAuthClientID, "tabOAuthClientID");
            this.tabOAuthClientID.Name = "tabOAuthClientID";
            this.tabOAuthClientID.UseVisualStyleBackColor = true;
            // 
            // lnkLblToGetOAuthCredentials
            // 
            resources.ApplyResources(this.lnkLblToGetOAuthCredentials, "lnkLblToGetOAuthCredentials");
            this.lnkLblToGetOAuthCredentials.Name = "lnkLblToGetOAuthCredentials";
            this.lnkLblToGetOAuthCredentials.TabStop = true;
            // 
            // tabJsonServiceAccount
            // 
            this.tabJsonServiceAccount.Controls.Add(this.lnkLblToGetSACredentials);
            this.tabJsonServiceAccount.Controls.Add(this.lblJsonServiceAccount);
            this.tabJsonServiceAccount.Controls.Add(this.txbJsonServiceAccount);
            this.tabJsonServiceAccount.Controls.Add(this.btnJsonServiceAccount);
            resources.ApplyResources(this.tabJsonServiceAccount, "tabJsonServiceAccount");
            this.tabJsonServiceAccount.Name = "tabJsonServiceAccount";
            this.tabJsonServiceAccount.UseVisualStyleBackColor = true;
            // 
            // lnkLblToGetSACredentials
            // 
            resources.ApplyResources(this.lnkLblToGetSACredentials, "lnkLblToGetSACredentials");
            this.lnkLblToGetSACredentials.Name = "lnkLblToGetSACredentials";
            this.lnkLblToGetSACredentials.TabStop = true;
            // 
            // tabQuotas
            // 
            this.tabQuotas.Controls.Add(this.lblIndexingAPIRequestPerMin);
            this.tabQuotas.Controls.Add(this.nudIndexingAPIRequestPerMin);
            this.tabQuotas.Controls.Add(this.lnkIndexingAPIQuota);
            resources.ApplyResources(this.tabQuotas, "tabQuotas");
            this.tabQuotas.Name = "tabQuotas";
            this.tabQuotas.UseVisualStyleBackColor = true;
            // 
            // btnInvalidateOAuth2Session
            // 
            resources.ApplyResources(this.btnInvalidateOAuth2Session, "btnInvalidateOAuth2Session");
            this.btnInvalidateOAuth2Session.Name = "btnInvalidateOAuth2Session";
            this.btnInvalidateOAuth2Session.UseVisualStyleBackColor = true;
            this.btnInvalidateOAuth2Session.Click += new System.EventHandler(this.btnInvalidateOAuth2Session_Click);
            // 
            // lblInvalidateOAuth2Session
            // 
            resources.ApplyResources(this.lblInvalidateOAuth2Session, "lblInvalidateOAuth2Session");
            this.lblInvalidateOAuth2Session.Name = "lblInvalidateOAuth2Session";
            // 
            // GAPIIntegrationForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "GAPIIntegrationForm";
            ((System.ComponentModel.ISupportInitialize)(this.nudIndexingAPIRequestPerMin)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabOAuthClientID.ResumeLayout(false);
            this.tabOAuthClientID.PerformLayout();
            this.tabJsonServiceAccount.ResumeLayout(false);
            this.tabJsonServiceAccount.PerformLayout();
            this.tabQuotas.ResumeLayout(false);
            this.tabQuotas.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
