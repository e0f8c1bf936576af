/*
 * Serves as the view of a three-page activation wizard whose logic sits in
 * ActivationCodeFormController. Its public members switch between the entry, success and error
 * pages, expose the typed code and set or clear its error icon. Form load and button clicks call
 * back into the controller. Callbacks from background work are posted through the synchronization
 * context captured at construction.
 */
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.FrameworkForms
{
    using BrameVel.WinFormGui.Forms;
    using BrameVel.WinFormGui.ObjectModel;

    /// <summary>
    /// Dialog used to activate the Professional Edition. it works under an MVC sorta pattern. It relies on this class
    /// script part which takes care of the View(s), and on ActivationCodeFormController.cs which instead deals with the 
    /// Controller(s)
    /// </summary>
    public partial class ActivationCodeForm : Form, IActivationCodeFormView {

        private TabControlDecorator tabControlDecorator;
        private SynchronizationContext syncCtx;
        private ActivationCodeFormController controller;

        public ActivationCodeForm() {
            // The controller is built before InitializeComponent, so it receives this form while
            // none of its controls exist yet.
            controller = new ActivationCodeFormController(this);

            // Captured on the constructing thread. When that thread has no context, a default
            // SynchronizationContext is used, whose Post runs callbacks on the thread pool.
            syncCtx = SynchronizationContext.Current;
            if (syncCtx == null) {
                syncCtx = new SynchronizationContext();
            }



            InitializeComponent();
            tabControlDecorator = new TabControlDecorator(tabControl);
            ThemeManager.SetActionButtomTheme(btnActivateProfessionalEdition, ThemeManager.CurrentTheme.ActionButton);
            ThemeManager.SetActionButtomTheme(btnFinish, ThemeManager.CurrentTheme.ActionButton);
        }

        /// <summary>
        /// Each Wizard_ method shows one page and rebinds Enter to that page's main button, keeping
        /// Esc on Cancel.
        /// </summary>
        public void Wizard_AskForActivationCode()
        {
            tabControl.SelectedTab = tabActivate; 
            AcceptButton = btnActivateProfessionalEdition;
            CancelButton = btnCancel;
        }

        public void Wizard_End() {
            tabControl.SelectedTab = tabCheckLicense;
            AcceptButton = btnFinish;
            CancelButton = btnCancel;
        }

        public void Wizard_Error()
        {
            tabControl.SelectedTab = tabError; AcceptButton = btnTryAgain;
            CancelButton = btnCancel;
        }

        public string ErrorTitleText
        {
            set
            {
                lblErrorTitle.Text = value;
            }
        }

        public string ErrorText
        {
            set
            {
                lblError.Text = value;
            }
        }

        public string ActivationCodeText
        {
            get { return txtActivationCode.Text; }
        }

        public void ClearActivationCodeError()
        {
            activationCodeErrorProvider.Clear();
        }

        /// <summary>
        /// OnError, OnSucces and SafeInvokeCommand post the callback through the captured context
        /// instead of running it on the calling thread.
        /// </summary>
        public void OnError(Action<Exception> onError, Exception e)
        {
            syncCtx.SafePost((s) => onError(e), null);
        }

        public void OnSucces(Action onSuccess)
        {
            syncCtx.SafePost((s) => onSuccess(), null);
        }


        public void SetActivationCodeError(string error)
        {
            // A negative padding of -20 moves the error icon inside the right edge of the text
            // box.
            activationCodeErrorProvider.SetIconPadding(txtActivationCode, -20);
            activationCodeErrorProvider.SetError(txtActivationCode, error);
        }

        public void SafeInvokeCommand(Action action)
        {
            syncCtx.SafePost((s) => action(), null);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            controller.OnFormLoad();
        }

        /// <summary>
        /// Selects the whole text on entry so typing replaces an existing code; blank or
        /// whitespace-only text is left unselected.
        /// </summary>
        private void Textbox_Enter(object sender, EventArgs e)
        {
            var textBox = sender as TextBox;
            if (textBox == null || textBox.Text.Trim().Length == 0) return;
            textBox.SelectAll();
        }

        private void txtActivationCode_TextChanged(object sender, EventArgs e)
        {
            // Any edit removes the error icon set by SetActivationCodeError.
            activationCodeErrorProvider.Clear();
        }


        private void btnActivateProfessionalEdition_Click(object sender, EventArgs e)
        {
            controller.ActivateProfessionalEdition();
        }

        private void btnFinish_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnTryAgain_Click(object sender, EventArgs e)
        {
            controller.TryAgain();
        }

        private void tabControl_Selected(object sender, TabControlEventArgs e)
        {
            // Leaving the entry page re-enables its input and hides the progress bar, so the page
            // is usable if it is shown again later.
            if (e.Action == TabControlAction.Selected && e.TabPage != tabActivate)
            {
                EnableDisableGetActivationCodeTabControls(true);
            }

        }

        public void EnableDisableGetActivationCodeTabControls(bool enable)
        {

            // The marquee bar is visible exactly while the code box and the activate button are
            // disabled.
            prgBarWait.Visible = !enable;
            btnActivateProfessionalEdition.Enabled = enable;
            txtActivationCode.Enabled = enable;
        }

        //Focus custom code

        private void txtActivationCode_VisibleChanged(object sender, EventArgs e)
        {
            // Focuses the code box whenever it becomes visible, such as when its page is shown.
            if (txtActivationCode.Visible)
            {
                txtActivationCode.Select();
            }
        }

        private void btnGetAnActivationCode_Click(object sender, EventArgs e)
        {
            controller.NewMethod();
            Close();
        }
    }
}
