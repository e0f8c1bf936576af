/*
 * Options page that shows a single CredentialsGscPanel and creates a CredentialsFormController in
 * its constructor. Its IsDirty and UpdateState only forward to that controller, which reports no
 * changes and writes nothing, so whatever the panel itself stores is not handled here. The form
 * has no OnLoad override and no event handlers of its own.
 */
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    /// <summary>
    /// The Credentials Form.
    /// </summary>
    public partial class CredentialsForm : System.Windows.Forms.Form, ICredentialsFormView, IOptionsForm
    {
        /// <summary>
        /// Created in the constructor and never replaced.
        /// </summary>
        private CredentialsFormController controller;

        /// <summary>
        /// Initializes a new instance of the <see cref="CredentialsForm"/> class.
        /// </summary>
        public CredentialsForm()
        {
            this.InitializeComponent();

            // Created after InitializeComponent, so the panel already exists when the controller
            // is built.
            this.controller = new CredentialsFormController(this);
        }

        #region Implementation of IOptionsForm

        /// <summary>
        /// Gets a value indicating whether this instance is dirty.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is dirty; otherwise, <c>false</c>.
        /// </value>
        public bool IsDirty
        {
            // Always false, because the controller's IsDirty returns a constant.
            get { return this.controller.IsDirty; }
        }

        /// <summary>
        /// Updates the state.
        /// </summary>
        /// <param name="appState">State of the _app.</param>
        public void UpdateState(AppState appState)
        {
            // Leaves appState unchanged, because the controller's UpdateState has an empty body.
            this.controller.UpdateState(appState);
        }

        #endregion
    }

    partial class CredentialsForm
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
            // InitializeComponent never assigns components, so only base.Dispose does any work
            // here.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CredentialsForm));
            this.gscPanel = new CredentialsGscPanel();
            this.SuspendLayout();
            // 
            // gscPanel
            // 
            resources.ApplyResources(this.gscPanel, "gscPanel");
            this.gscPanel.Name = "gscPanel";
            // 
            // CredentialsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gscPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CredentialsForm";
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// The only control on the form; its layout comes from the resources.
        /// </summary>
        private CredentialsGscPanel gscPanel;
    }
}
