using System;
using System.Globalization;
using System.Net;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using BrameVel.WinFormGui.AppServiceReference;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;
using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.Images;
using log4net;
using StructureMap;

namespace BrameVel.WinFormGui.Forms
{
	public partial class ProTrialRegistrationForm : Form, IProTrialRegistrationFormView
	{
		TabControlDecorator tabControlDecorator;
		TextBoxDecorator textBoxDecorator;
		ProTrialRegistrationFormController controller;
		public ProTrialRegistrationForm() 
		{
			// Fields are filled on the first idle of the message loop, and the handler removes
			// itself so this happens only once.
			Application.Idle += new EventHandler (Application_Idle);
			InitializeComponent();
			tabControlDecorator = new TabControlDecorator(tabControl);
			textBoxDecorator = new TextBoxDecorator(txtActivationCode);
			controller = new ProTrialRegistrationFormController(this);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			controller.OnFormLoad();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			// The startup preference is saved on every close, whichever button closed the form.
			controller.OnFormClosed();
		}

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            controller.OnFormShown();
        }

		void Application_Idle(object sender, EventArgs e)
		{
			Application.Idle -= Application_Idle;
			controller.Start();
		}


		void txtEmail_TextChanged(object sender, EventArgs e)
		{
			eMailErrorProvider.Clear();
		}

		void txtActivationCode_TextChanged(object sender, EventArgs e)
		{
			activationCodeErrorProvider.Clear();
		}

		void btnGetProfessionalEdition_Click(object sender, EventArgs e)
		{
			controller.GetProfessionalEdition();
		}

		private void btnSendMeAnotherActivationCode_Click(object sender, EventArgs e)
		{
			// Going back returns to the e-mail step so a new code can be requested.
			controller.SendMeAnotherActivationCode();
		}

		private void btnActivateProfessionalEdition_Click(object sender, EventArgs e)
		{
			controller.ActivateProfessionalEdition();
		}

		private void Textbox_Enter(object sender, EventArgs e)
		{
			TextBox tb = sender as TextBox;
			// Selecting all happens only when there is text, so entering an empty box leaves the
			// caret alone.
			if ((tb == null) || (tb.Text.Trim().Length == 0))
				return;

			tb.SelectAll();
		}
		
		private void btnLater_Click(object sender, EventArgs e)
		{
			Close();
		}

        private void btnFinish_Click(object sender, EventArgs e)
        {
            btnLater_Click(sender, e);
        }

		void btnTryAgain_Click(object sender, EventArgs e)
		{
            controller.TryAgain();
		}

		void tabControl_Selected(object sender, TabControlEventArgs e)
		{
			// Leaving the first tab, by any route, restores the controls disabled during a
			// request.
			if( e.Action == TabControlAction.Selected && e.TabPage != tabGetActivationCode)
			{
				EnableDisableGetActivationCodeTabControls(true);
			}
		}

		public void EnableDisableGetActivationCodeTabControls(bool enable)
		{
			prgBarWait.Visible = !enable;
			btnGetProfessionalEdition.Enabled = enable;
			btnLater1.Enabled = enable;
			txtEmail.Enabled = enable;
			ckbShowAtStartup.Enabled = enable;
		}

		private void txtEmail_VisibleChanged(object sender, EventArgs e)
		{
			if (txtEmail.Visible)
			{
				txtEmail.Select();
			}
		}

		#region IProTrialRegistrationFormView Members

		public string ExplainRegistrationText
		{
			get { return lblExplainRegistration.Text; }
			set { lblExplainRegistration.Text = value; }
		}

		public string ActivateProfessionalEditionText
		{
			get { return lblActivateProfessionalEdition.Text; }
		}

		public string ErrorTitleText
		{
			set { lblErrorTitle.Text = value; }
		}

		public string ErrorText
		{
			set { lblError.Text = value; }
		}

		public bool ShowAtStartupChecked
		{
			get { return ckbShowAtStartup.Checked; }
			set { ckbShowAtStartup.Checked = value; }
		}

		public string FormText
		{
			set { Text = value; }
		}

		public string FormName
		{
			get { return Name; }
		}

		public string ActivationCodeText
		{
			get { return txtActivationCode.Text; }
			set { txtActivationCode.Text = value; }
		}

		public string EmailText
		{
			get { return txtEmail.Text; }
			set { txtEmail.Text = value; }
		}

		public void SetEMailError(string error)
		{
			eMailErrorProvider.SetIconPadding(txtEmail, -20);
			eMailErrorProvider.SetError(txtEmail, error);
		}

		public void ClearEMailError()
		{
			eMailErrorProvider.Clear();
		}

		public void SetActivationCodeError(string error)
		{
			activationCodeErrorProvider.SetIconPadding(txtActivationCode, -20);
			activationCodeErrorProvider.SetError(txtActivationCode, error);
		}

		public void ClearActivationCodeError()
		{
			activationCodeErrorProvider.Clear();
		}

		public void OnError(Action<Exception> onError, Exception e)
		{
			BeginInvoke(onError, e);
		}

		public void OnSucces(Action onSuccess)
		{
			BeginInvoke(onSuccess);
		}

		public void Wizard_AskForEmail()
		{
			tabControl.SelectedTab = tabGetActivationCode;
			AcceptButton = btnGetProfessionalEdition;
			CancelButton = btnLater1;
		}

		public void Wizard_AskForActivationCode(string eMail)
		{
			tabControl.SelectedTab = tabActivate;
			AcceptButton = btnActivateProfessionalEdition;
			CancelButton = btnLater2;
			lblActivateProfessionalEdition.Text = string.Format(Strings.ItShouldBeInYourMailbox, eMail);
		}

		public void Wizard_End()
		{
			tabControl.SelectedTab = tabCheckLicense;
			AcceptButton = null;
			CancelButton = btnFinish;
		}

		public void Wizard_Error()
		{
			tabControl.SelectedTab = tabError;
		}

		public bool IsFormAvailable
		{
			get { return !IsDisposed && !Disposing; }
		}

		#endregion
	}
}
