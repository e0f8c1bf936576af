/*
 * Options page for the Bing Webmaster Tools API key. BwtOptionsFormController loads and saves it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    /// <summary>
    /// The form only holds the key text box; IsDirty and UpdateState go to the controller, which
    /// compares that box with the key kept in TheApp.Instance.AppState and writes the box's text
    /// back.
    /// </summary>
    public class BwtOptionsForm : Form, IBwtApiKeyFormView, IOptionsForm
    {
        private readonly BwtOptionsFormController controller;
        private readonly Label lblBingApiKey = new Label();
        private readonly TextBox txtBingApiKey = new TextBox();

        public BwtOptionsForm()
        {
            InitializeComponent();
            // The controller only keeps the view here; it first reads or sets the text box in
            // OnLoad, after InitializeComponent has built it.
            controller = new BwtOptionsFormController(this);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In the designer the controller is not loaded, so it never reaches TheApp.Instance;
            // it then stays unloaded, IsDirty stays false and UpdateState writes nothing.
            if (!IsDesignMode)
                controller.OnLoad();
        }

        /// <summary>
        /// True only after loading and when the box differs from the stored key, with null read as
        /// empty: a null stored key and an empty box are not dirty.
        /// </summary>
        public bool IsDirty
        {
            get { return controller.IsDirty; }
        }

        /// <summary>
        /// Copies the box's text into the given state's Bing credentials; before OnLoad it leaves
        /// the state untouched.
        /// </summary>
        public void UpdateState(AppState appState)
        {
            controller.UpdateState(appState);
        }

        public string BingApiKeyText
        {
            get { return txtBingApiKey.Text; }
            set { txtBingApiKey.Text = value; }
        }

        public void SetTxtBingApiKeyAsActiveControl()
        {
            ActiveControl = txtBingApiKey;
        }

        public bool IsDesignMode
        {
            get { return LicenseManager.UsageMode == LicenseUsageMode.Designtime; }
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Text = "Bing Webmaster Tools";
            ClientSize = new Size(460, 300);
            lblBingApiKey.SetBounds(12, 14, 120, 20);
            lblBingApiKey.Text = "API key:";
            txtBingApiKey.SetBounds(140, 12, 308, 22);
            Controls.AddRange(new Control[] { lblBingApiKey, txtBingApiKey });
            ResumeLayout(false);
        }
    }
}
