/*
 * Options page for the Bing Webmaster API key that the Bing traffic columns and the Bing site check
 * use. It is changed when the text differs from the stored key, and saving stores the trimmed
 * text.
 */
using System;
using System.Windows.Forms;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public partial class BwtApiKeyForm : Form, IBwtApiKeyFormView, IOptionsForm
    {
        public BwtApiKeyForm()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            BingApiKeyText = StoredKey ?? string.Empty;
            SetTxtBingApiKeyAsActiveControl();
        }

        private static string StoredKey
        {
            get { return TheApp.Instance.AppState.ApiKeys.BwtCredentials.ApiKey; }
        }

        public bool IsDirty
        {
            get { return BingApiKeyText.Trim() != (StoredKey ?? string.Empty); }
        }

        public void UpdateState(AppState appState)
        {
            appState.ApiKeys.BwtCredentials.ApiKey = BingApiKeyText.Trim();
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
            get { return DesignMode; }
        }
    }
}
