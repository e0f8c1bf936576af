/*
 * Proxy options page that shows the controls and forwards load, dirty checks, saving and control
 * events to its controller. The controller is created after InitializeComponent, so the controls
 * it reaches through the view properties already exist. The properties below are the only way the
 * controller reads or changes the controls, and their setters raise the same events the user
 * would.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BrameVel.WinFormGui.Persistence;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public partial class ProxySettingsOptionsForm : Form, IProxySettingsOptionsFormView, IOptionsForm
    {
        private ProxySettingsOptionsFormController controller;

        public ProxySettingsOptionsForm()
        {
            InitializeComponent();
            controller = new ProxySettingsOptionsFormController(this);
        }

        /// <summary>
        /// Calling the controller before base.OnLoad fills the controls before any Load event
        /// handlers run.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            controller.OnLoad();
            base.OnLoad(e);
        }

        public bool IsDirty
        {
            get { return controller.IsDirty; }
        }

        public void UpdateState(AppState appState)
        {
            controller.UpdateState(appState);
        }

        /// <summary>
        /// Shared by all three radios. A switch fires CheckedChanged on the radio being unchecked
        /// and again on the one being checked, so the controller is called twice.
        /// </summary>
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            controller.RadioCheckedChanged();
        }

        /// <summary>
        /// Shared by the address, user name, domain and password boxes, so each keystroke makes the
        /// controller rebuild and compare the whole settings object.
        /// </summary>
        private void txtProxyParam_TextChanged(object sender, EventArgs e)
        {
            controller.ProxyParamTextChanged();
        }

        private void txtProxyAddress_Validating(object sender, CancelEventArgs e)
        {
            // Setting Cancel keeps focus in the address box until the controller accepts the text.
            bool cancel = controller.ProxyAddressValidating();
            if (cancel)
                e.Cancel = true;
        }

        #region IProxySettingsOptionsFormView Members

        /// <summary>
        /// Passing null clears the error icon, which is how the controller removes an earlier
        /// error.
        /// </summary>
        public void SetErrorOnProxyAddress(string text)
        {
            int left = -30; //move icon a bit left
            errorProvider.SetIconPadding(txtProxyAddress, left);
            errorProvider.SetError(txtProxyAddress, text);
        }

        /// <summary>
        /// Setting a radio to true unchecks its siblings, and both changes come back to the
        /// controller through rb_CheckedChanged.
        /// </summary>
        public bool RadioUseSystemProxyChecked
        {
            get
            {
                return rbUseSystemProxy.Checked;
            }
            set
            {
                rbUseSystemProxy.Checked = value;
            }
        }

        public bool RadioUseNoProxyChecked
        {
            get
            {
                return rbUseNoProxy.Checked;
            }
            set
            {
                rbUseNoProxy.Checked = value;
            }
        }

        public bool RadioUseCustomProxyChecked
        {
            get
            {
                return rbUseCustomProxy.Checked;
            }
            set
            {
                rbUseCustomProxy.Checked = value;
            }
        }

        /// <summary>
        /// Disabling the panel also disables every text box inside it, without changing their text.
        /// </summary>
        public bool PanelCustomProxyEnabled
        {
            get
            {
                return pnlCustomProxy.Enabled;
            }
            set
            {
                pnlCustomProxy.Enabled = value;
            }
        }

        /// <summary>
        /// Assigning text raises TextChanged, which reaches ProxyParamTextChanged just as typing
        /// does.
        /// </summary>
        public string TextBoxProxyAddressText
        {
            get
            {
                return txtProxyAddress.Text;
            }
            set
            {
                txtProxyAddress.Text = value;
            }
        }

        public string TextBoxUserNameText
        {
            get
            {
                return txtUserName.Text;
            }
            set
            {
                txtUserName.Text = value;
            }
        }

        public string TextBoxDomainNameText
        {
            get
            {
                return txtDomainName.Text;
            }
            set
            {
                txtDomainName.Text = value;
            }
        }

        public string TextBoxPasswordText
        {
            get
            {
                return txtPassword.Text;
            }
            set
            {
                txtPassword.Text = value;
            }
        }

        #endregion
    }
}
