/*
 * Shows the grid of administered sites with three ways to check ownership: Google webmaster tools,
 * Bing webmaster tools or a custom verification URI. It exposes the choice and inputs to
 * AdministeredSitesFormController through IAdministeredSitesFormView. The controller is created in
 * the constructor, and the form forwards load, check, save-file and close events to it. The three
 * input group boxes are stacked at one location, and the shared radio-button handler shows exactly
 * one of them. EnableCheck and SafeMerge route UI changes through a UI context, so the controller
 * can call them after its await.
 */
#region

using System;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using BrameVel.BL.BWT;
using BrameVel.BL.Sites;
using BrameVel.Spider;
using BrameVel.WinFormGui.FrameworkForms.Options;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

#endregion

namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// Contract through which the controller reads the user's choice and inputs and drives the
    /// dialog without touching controls directly.
    /// </summary>
    public interface IAdministeredSitesFormView
    {
        /// <summary>
        /// IsGwt, IsBwt and IsCustomAuth mirror three radio buttons in one group box, so at most
        /// one of them is true at a time.
        /// </summary>
        bool IsGwt { get; }
        
        bool IsBwt { get; }

        bool IsCustomAuth { get; }
        
        string BingApiKey { get; set; }

        string CustomAuthUri { get; }

        bool IsFormDisposed { get; }

        /// <summary>
        /// Setting false shows the marquee progress bar and disables the check button; setting true
        /// reverses both.
        /// </summary>
        bool EnableCheck { set; }

        void ShowErrorMessage(string msg);

        void ShowInformationMessage(string msg);

        /// <summary>
        /// Runs the action through SafeGui.UIContext.SafeSend, so a change to the bound site list
        /// is made on the UI context.
        /// </summary>
        void SafeMerge(Action action);

        void SetHelpPrefix(string helpPrefix);
    }

    public partial class AdministeredSitesForm : Form, IAdministeredSitesFormView
    {
        #region Fields
        /// <summary>
        /// Created after InitializeComponent, because the controller's constructor calls
        /// SetHelpPrefix, which writes to the grid.
        /// </summary>
        private AdministeredSitesFormController controller;
        /// <summary>
        /// Radio CheckedChanged events are ignored until OnLoad sets this, so visibility is not
        /// switched before the group boxes are repositioned.
        /// </summary>
        private bool processEvents;
        /// <summary>
        /// Captured on the constructing thread and used by EnableCheck to marshal its changes back
        /// to that thread.
        /// </summary>
        private SynchronizationContext syncCtx;
        #endregion

        #region Constructors and Destructors


        /// <summary>
        ///     Initializes a new instance of the <see cref="AdministeredSitesForm" /> class.
        /// </summary>
        public AdministeredSitesForm()
        {
            InitializeComponent();

            controller = new AdministeredSitesFormController(this);
            syncCtx = SynchronizationContext.Current;
            // When no context is installed yet, for example before the message loop has started, a
            // Windows Forms context is created so EnableCheck still has one.
            if (syncCtx == null)
            {
                syncCtx = new WindowsFormsSynchronizationContext();
            }

            Height = MinimumSize.Height;

            ThemeManager.SetActionButtomTheme(btnCheck, ThemeManager.CurrentTheme.ActionButton);
        }

        #endregion

        #region Public Properties

        void IAdministeredSitesFormView.SetHelpPrefix(string helpPrefix)
        {
            grid.HelpPrefix = helpPrefix;
        }

        public void SafeMerge(Action action)
        {
            SafeGui.UIContext.SafeSend(_ => action(), null);
        }

        #endregion

        #region Methods
        /// <summary>
        ///     The on load.
        /// </summary>
        /// <param name="e">
        ///     The e.
        /// </param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            SuspendLayout();
            grid.SuspendLayout();

            // Binds the grid to the application-wide list; a successful check merges into this
            // same list, so the grid reflects it.
            grid.SetDataSource(TheApp.Instance.AdministeredSites);
            
            grid.ResumeLayout();
            ResumeLayout();

            // All three input boxes share the GWT box's position; only one is visible at a time,
            // so they overlay each other.
            grpBingApiKey.Location = grpGwtCredentials.Location;
            grpCustomAuth.Location = grpGwtCredentials.Location;

            // Posted to the message queue, so the visibility switch and focus change run after
            // OnLoad returns.
            BeginInvoke(new Action(() => this.SwitchCheckProviderVisibility()));
            this.processEvents = true;
            
            var authMethodString = new Helpers.EnumViewModel<VerifiedWith>(VerifiedWith.GWT_OAuth2).LocalizedDescription;
            // The explanation embeds the localized captions of the check and invalidate buttons
            // and the localized name of the OAuth2 method, so it stays consistent with them.
            lblGwtOAuth2Explain.Text = string.Format(Strings.AdministeredSitesOAuthExplanationMask, btnCheck.Text, authMethodString, Environment.NewLine, btnInvalidateOAuth2Session.Text);

            // Lets the controller prefill the Bing API key from stored credentials.
            controller.OnFormLoad();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Reports a screen view named after the form.
            TheApp.Instance.RaiseAppEvent(new AppEventArgs { HitType = AppServiceReference.HitType.ScreenView, ScreenName = this.Name});
        }

        [UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
        [UIPermission(SecurityAction.InheritanceDemand, Window = UIPermissionWindow.AllWindows)]
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Esc => close form
            if (ModifierKeys == Keys.None && keyData == Keys.Escape)
            {
                // Returning true marks Esc as handled, so base processing does not see it.
                Close();
                return true;
            }

            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Exactly one input box becomes visible; for Bing and custom the caret moves to the text
        /// box the user must fill. The final branch covers the custom option.
        /// </summary>
        private void SwitchCheckProviderVisibility()
        {
            if (rbGwt.Checked)
            {
                grpGwtCredentials.Visible = true;
                grpBingApiKey.Visible = false;
                grpCustomAuth.Visible = false;
            }
            else if (rbBwt.Checked)
            {
                grpGwtCredentials.Visible = false;
                grpBingApiKey.Visible = true;
                txtBingApiKey.Focus();
                grpCustomAuth.Visible = false;
            }
            else
            {
                grpGwtCredentials.Visible = false;
                grpBingApiKey.Visible = false;
                grpCustomAuth.Visible = true;
                txtCustomAuthUri.Focus();
            }
        }

        /// <summary>
        /// Awaiting keeps the UI thread free while the check runs; the controller disables and
        /// re-enables the button itself.
        /// </summary>
        private async void btnCheck_Click(object sender, EventArgs e)
        {
            await controller.Check();
        }

        #endregion

        #region Implementation of IAdministeredSitesFormView

        public bool IsGwt
        {
            get
            {
                return rbGwt.Checked;
            }
        }

        public bool IsBwt
        {
            get
            {
                return rbBwt.Checked;
            }
        }

        public bool IsCustomAuth
        {
            get
            {
                return rbCustomAuth.Checked;
            }
        }

        public string BingApiKey
        {
            get
            {
                return txtBingApiKey.Text;
            }

            set
            {
                txtBingApiKey.Text = value;
            }
        }

        public string CustomAuthUri
        {
            get
            {
                return txtCustomAuthUri.Text;
            }
        }


        /// <summary>
        /// Both branches use syncCtx, because the controller sets this from the continuation after
        /// awaiting the site check.
        /// </summary>
        public bool EnableCheck
        {
            set
            {
                if (value)
                {
                    syncCtx.SafeSend(
                        delegate 
                        {
                            prgBarWait.Hide();
                            btnCheck.Enabled = true; 
                        },
                        null);
                }
                else
                {
                    syncCtx.SafeSend(
                        delegate
                        {
                            prgBarWait.Show();
                            btnCheck.Enabled = false;
                        },
                        null);
                }
            }
        }

        #endregion

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // Runs after base closing, and the controller persists the site list here.
            controller.OnFormClosed();
        }

        private void txtGwtCredentials_Enter(object sender, EventArgs e)
        {
            AcceptButton = btnCheck;
        }

        /// <summary>
        /// Shared by all three radio buttons; CheckedChanged also fires on the button being
        /// unchecked, and only the newly checked one goes on to switch visibility.
        /// </summary>
        private void rbGwt_CheckedChanged(object sender, EventArgs e)
        {

            if (!processEvents)
            {
                return;
            }

            if (!(sender is RadioButton rb)) return;
            if (!rb.Checked) return;

            processEvents = false;
            processEvents = true;

            SwitchCheckProviderVisibility();
        }


        private void btnSaveVerificationFile_Click(object sender, EventArgs e)
        {
            controller.SaveVerificationFile();
        }

        public void ShowErrorMessage(string msg)
        {
            // Goes through TheApp.Instance.ShowMessageBox with this form as owner.
            TheApp.Instance.ShowMessageBox(
                () => MessageBox.Show(this, msg, Strings.MessageTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error)
            );
        }

        public void ShowInformationMessage(string msg)
        {
            TheApp.Instance.ShowMessageBox(
            () => ShowInformationMessageInner(msg)
            );
        }


        /// <summary>
        /// The message can arrive after the check finishes and the dialog has been closed; a
        /// disposed form shows nothing and reports OK.
        /// </summary>
        private DialogResult ShowInformationMessageInner(string msg)
        {
            if (IsDisposed) return DialogResult.OK;
            return MessageBox.Show(this, msg, Strings.MessageTitleInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        
        private void btnHTTPAuth_Click(object sender, EventArgs e)
        {
            // The controller's parameters are edited in a separate dialog and written back only on
            // OK, so Cancel keeps the previous values.
            using (var authForm = new HttpAuthenticationForm())
            {
                authForm.HttpAuthParams = controller.HttpAuthParams;
                authForm.ShowDialog(this);

                if (authForm.DialogResult == DialogResult.OK)
                    controller.HttpAuthParams = authForm.HttpAuthParams;
            }
        }
        /// <summary>
        /// Read by the controller before it post-processes a check, so a closed dialog is not
        /// updated.
        /// </summary>
        public bool IsFormDisposed
        {
            get
            {
                return IsDisposed;
            }
        }

        private void lblExplain_Click(object sender, EventArgs e)
        {
            // Raises the same help event the controller raises in its constructor.
            controller.RaiseVSSHelpEvent_AdministeredSites();
        }

        /// <summary>
        /// Revokes OAuth2 tokens to invalidate user GWT session.
        /// </summary>
        private async void btnInvalidateOAuth2Session_Click(object sender, EventArgs e)
        {
            // Passes this form so the session-invalidation routine can use it for its UI.
            await GAPIIntegrationFormController.InvalidateOAuth2Session(this);
        }
    }
}
