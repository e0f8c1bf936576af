/*
 * Shows the signed-in search-console tokens from the app state in a drop-down and reports which
 * one the user picks. On load it binds the combo to the token list through the binding source and
 * preselects the token flagged Selected. Only after that does it let selection changes through.
 * Each change goes to the controller, which records and saves the choice and then calls
 * OnAccountChanged to raise AccountChanged. The add-account link gets a new token and selects it
 * in the combo.
 */
using System.Linq;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.Spider;

namespace BrameVel.WinFormGui.Controls
{
    public partial class GwtAccountSwitcher : System.Windows.Forms.UserControl, IGwtAccountSwitcherView
    {
        private GwtAccountSwitcherController controller;

        public GwtAccountSwitcher()
        {
            this.InitializeComponent();

            this.controller = new GwtAccountSwitcherController(this);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            if (this.DesignMode) return;

            LoadAccountList();
        }

        /// <summary>
        /// Stays false until the list is bound, so the selection changes WinForms raises while
        /// DataSource is assigned never reach the controller.
        /// </summary>
        private bool processEvents;
        private void LoadAccountList()
        {
            var keysHolder = TheApp.Instance.AppState.ApiKeys;

            // With no keys or no token list the combo stays empty and processEvents stays false,
            // so no selection is ever reported.
            if (keysHolder == null || keysHolder.GscTokens == null) return;

            this.bindingSource.DataSource = keysHolder.GscTokens;

            GscTokenHolder dummyTokenHolder = null;
            // DisplayName is named through an expression rather than a literal string, so the
            // binding follows the property.
            this.cmbAccount.DisplayMember = ObjectTrait.ExtractPropertyName<string>(dummyTokenHolder, () => dummyTokenHolder.DisplayName);
            this.cmbAccount.DataSource = this.bindingSource;

            // Enabled before the preselection below, so setting SelectedIndex is reported to the
            // controller like a user pick.
            this.processEvents = true;

            // Combo indices match list positions because the combo is bound to this same list; -1
            // (no token flagged) leaves the index binding gave.
            var index = keysHolder.GscTokens.ToList().FindIndex(x => x.Selected);
            if (index != -1) this.cmbAccount.SelectedIndex = index;
        }

        private void cmbAccount_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!this.processEvents) return;
            var account = this.GetSelectedAccount();

            controller.SelectedAccountChanged(account);
        }

        #region IGwtAccountSwitcherView Members

        public GwtAccountSwitcherController Controller
        {
            get
            {
                return this.controller;
            }
        }

        /// <summary>
        /// Returns null both when nothing is selected and when the item at the index is not a
        /// GscTokenHolder.
        /// </summary>
        public GscTokenHolder GetSelectedAccount()
        {
            // cmbAccount.SelectedItem may not be of this type
            if (this.cmbAccount.SelectedIndex == -1) return null;

            return this.cmbAccount.Items[this.cmbAccount.SelectedIndex] as GscTokenHolder;
        }

        #endregion

        private void lnkAddAccount_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // this control is not UserControlSEO but we have an extension method for WinFormControl/UserControl that does the same
            var newKey = this.GetGwtAccessToken(true);
            // No new token means the current selection is left unchanged.
            if (newKey == null) return;

            // If the combo holds this item, the change raises SelectedIndexChanged and so passes
            // through the controller.
            this.cmbAccount.SelectedItem = newKey;
        }

        #region IGwtAccountSwitcherView Members

        public event System.EventHandler<ItemEventArgs<GscTokenHolder>> AccountChanged;
        /// <summary>
        /// Public so the controller can raise the event through the view interface; the handler is
        /// copied first so an unsubscribe between the check and the call cannot leave it null.
        /// </summary>
        public void OnAccountChanged(ItemEventArgs<GscTokenHolder> e)
        {
            var handler = this.AccountChanged;
            if (handler != null) handler(this, e);
        }

        #endregion
    }
}
