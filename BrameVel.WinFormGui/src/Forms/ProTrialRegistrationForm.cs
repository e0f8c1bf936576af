/*
 * Runs a four-page wizard that registers a professional trial: ask for an e-mail address, enter
 * the activation code, confirm success, or report an error. Lifecycle overrides and button clicks
 * hand work to a controller built with this form as its view. The controller then drives the form
 * through the IProTrialRegistrationFormView members: page switches through the Wizard_ methods,
 * label texts, error icons, and worker-thread outcomes marshalled back with BeginInvoke. The
 * controller's Start runs once, on the first Application.Idle after construction, once the message
 * loop has a moment free. A mediator bound to the app's subscription can also switch pages through
 * its StateChanged event, turning a failure into a title and message with
 * SetupUIForErrorNotification.
 */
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
		bool notValidEmail;
		TabControlDecorator tabControlDecorator;
		TextBoxDecorator textBoxDecorator;
		ProTrialRegistrationWizardMediator registrationWizardMediator;
		ProTrialRegistrationFormController controller;
		public ProTrialRegistrationForm() 
		{
			// Application.Idle is a static event, so this subscription keeps the form referenced
			// until Application_Idle removes it on its first run.
			Application.Idle += new EventHandler (Application_Idle);
			InitializeComponent();
			// The decorators wrap controls that InitializeComponent creates, so they must be built
			// after it; before it both fields are still null.
			tabControlDecorator = new TabControlDecorator(tabControl);
			textBoxDecorator = new TextBoxDecorator(txtActivationCode);
			// The mediator reads the subscription held in app state at construction time, and its
			// StateChanged event is wired to the handler below.
			registrationWizardMediator = new ProTrialRegistrationWizardMediator (TheApp.Instance.AppState.Subscription);
			registrationWizardMediator.StateChanged += registrationWizardMediator_StateChanged;
			// The controller runs the wizard; the handlers below hand over to it.
			controller = new ProTrialRegistrationFormController(this);
		}

		/// <summary>
		/// Maps each wizard state to a tab page and to the buttons that Enter and Escape trigger on
		/// that page; a state not listed here leaves the form unchanged.
		/// </summary>
		void registrationWizardMediator_StateChanged(object sender, RegistrationWizardEventArgs e)
		{
			switch (e.State)
			{
				case RegistrationWizardState.AskForEmail:
					tabControl.SelectedTab = tabGetActivationCode;
					AcceptButton = btnGetProfessionalEdition;
					CancelButton = btnLater1;
					break;
				case RegistrationWizardState.AskForActivationCode:
					tabControl.SelectedTab = tabActivate;
					AcceptButton = btnActivateProfessionalEdition;
					CancelButton = btnLater2;
                    // Reads Subscription.Licensee.EMail, so by this state both the subscription
                    // and its licensee must be set, or a NullReferenceException is thrown.
                    lblActivateProfessionalEdition.Text = string.Format(Strings.ItShouldBeInYourMailbox,
                                                                        TheApp.Instance.AppState.Subscription.Licensee.EMail);
					break;
				case RegistrationWizardState.End:
					tabControl.SelectedTab = tabCheckLicense;
                    // The success is reported as an app event labelled "ProTrialRegistered" before
                    // the buttons are switched.
                    TheApp.Instance.RaiseAppEvent(new AppEventArgs()
                    {
                        HitType = HitType.Event,
                        Action = EventAction.ButtonClick,
                        Category = EventCategory.UserAction,
                        EventLabel = "ProTrialRegistered"
                    });
                    // With no AcceptButton, Enter presses nothing on the final page, while Escape
                    // presses btnFinish, which closes the form.
                    AcceptButton = null;
                    CancelButton = btnFinish;
					break;
                // The labels are filled before the page is selected, so the error page never shows
                // stale text. AcceptButton and CancelButton keep the values of the page before it.
                case RegistrationWizardState.Error:
                    SetupUIForErrorNotification(e.WhatHappened);
                    tabControl.SelectedTab = tabError;
                    break;

			}
		}

        /// <summary>
        /// Picks a title and message for the error page by exact runtime type, then logs when a
        /// logger exists. A subclass of any listed type falls through to the generic last branch.
        /// Exc must not be null, since GetType is called on it at once.
        /// </summary>
        void SetupUIForErrorNotification(Exception exc)
        {
            // The logger may be null, so every log call below is guarded.
            var logger = IocContainer.GetRegistrationLogger();
            var exceptionType = exc.GetType();
            if (exceptionType == typeof(NoNetworkAvailableException))
            {
                if (logger != null) logger.Error("No network connection available");
                lblErrorTitle.Text = Strings.MessageTitleNoNetworkConnection;
                // This branch formats with the UI culture; the web branches below use
                // CurrentCulture.
                lblError.Text = string.Format(CultureInfo.CurrentUICulture, Strings.ErrorGettingActivationCode, 
                    Strings.NoInternetConnection);
            }
            else if (exceptionType == typeof(TimeoutException))
            {
                lblErrorTitle.Text = Strings.MessageTitleOpsss;
                lblError.Text = Strings.GetActivationCodeTimeout;
                if (logger != null) logger.ErrorFormat("A TimeoutException occurred trying to check Internet connection: {0}", exc.ToString());
            }
            else if (exceptionType == typeof(WebException))
            {
                var webException = exc as WebException;
                // A protocol error carries the server's reply, e.g. status 404 with its
                // description, which is formatted into the message; without a Response the generic
                // web message is used instead.
                if ((webException.Status == WebExceptionStatus.ProtocolError) &&
                    (webException.Response != null))
                {
                    // The cast assumes the response is an HttpWebResponse, which holds for HTTP
                    // requests.
                    var response = (HttpWebResponse)webException.Response;
                    var error = string.Format(CultureInfo.CurrentCulture, Strings.GetActivationCodeErrorWebHttp, response.StatusCode, response.StatusDescription);
                    lblErrorTitle.Text = Strings.MessageTitleOpsss;
                    lblError.Text = error;
                }
                else if (webException.Status == WebExceptionStatus.Timeout)
                {
                    lblErrorTitle.Text = Strings.MessageTitleOpsss;
                    lblError.Text = Strings.GetActivationCodeTimeoutNotDeliveredMayBe;
                }
                else
                {
                    var error = string.Format(CultureInfo.CurrentCulture, Strings.GetActivationCodeErrorWeb, webException.Message);
                    lblErrorTitle.Text = Strings.MessageTitleOpsss;
                    lblError.Text = error;
                }
                // Each of the three WebException cases is logged with the full exception text.
                if (logger != null) logger.ErrorFormat("A WebException occurred trying to get the activation code: {0}", webException.ToString());
            }
            else if (exceptionType == typeof(NoSubscriptionReceivedException))
            {
                lblErrorTitle.Text = Strings.MessageTitleOpsss;
                lblError.Text = Strings.AnErrorOccurredGettingActivationCode;
                if (logger != null) logger.ErrorFormat("No activation code received from the server");
            }
            else if (exceptionType == typeof(ProTrialException))
            {
                var proTrialException = exc as ProTrialException;
                lblErrorTitle.Text = Strings.MessageTitleOpsss;
                // Each rejection result the server can send maps to one message. Any result not
                // listed, e.g. one added later, gets the generic message.
                switch (proTrialException.Result)
                {
                    case ProTrialSubscriptionResult.ProTrialExpired:
                        lblError.Text = Strings.ProTrialRegistration_ProTrialExpired;
                        break;
                    case ProTrialSubscriptionResult.ProTrialNotValid:
                        lblError.Text = Strings.ProTrialRegistration_ProTrialNotValid;
                        break;
                    case ProTrialSubscriptionResult.ServerError:
                        lblError.Text = Strings.ProTrialRegistration_ServerError;
                        break;
                    case ProTrialSubscriptionResult.UserAlreadyHadProBeta:
                        lblError.Text = Strings.ProTrialRegistration_UserAlreadyHadProBeta;
                        break;
                    case ProTrialSubscriptionResult.UserAlreadyHadProPaid:
                        lblError.Text = Strings.ProTrialRegistration_UserAlreadyHadProPaid;
                        break;
                    case ProTrialSubscriptionResult.UserAlreadyHasProPaid:
                        lblError.Text = Strings.ProTrialRegistration_UserAlreadyHasProPaid;
                        break;
                    default:
                        lblError.Text = Strings.ProTrialRegistration_AGenericErrorOccurred;
                        break;
                }
                if (logger != null) logger.ErrorFormat("ProTrialException received from the server: " + proTrialException.Result.ToString());
            }
            else
            {
                lblErrorTitle.Text = Strings.MessageTitleOpsss;
                lblError.Text = Strings.AnErrorOccurredGettingActivationCode;
                if (logger != null) logger.ErrorFormat("Exception occurred trying to get the activation code: {0}", exc.ToString());
            }
        }

		/// <summary>
		/// The base call comes first, so Load handlers run before the controller's load step.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			controller.OnFormLoad();
			return;
			registrationWizardMediator.InitWizard();
		}

		/// <summary>
		/// The controller is told after the base class has raised FormClosed.
		/// </summary>
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			controller.OnFormClosed();
			return;
			TheApp.Instance.AppState.ShowLicenseFormAtStartup = ckbShowAtStartup.Checked;
			TheApp.Instance.AppState.Save();
		}

        /// <summary>
        /// Shown fires once, the first time the form is displayed, and the controller hears of it
        /// after the base class.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            controller.OnFormShown();
            return;
            TheApp.Instance.RaiseAppEvent(new AppEventArgs()
            {
                HitType = HitType.ScreenView,
                ScreenName = this.Name
            });
        }

		/// <summary>
		/// Unsubscribing first makes this a one-shot handler, so the controller starts once even
		/// though Idle fires repeatedly.
		/// </summary>
		void Application_Idle(object sender, EventArgs e)
		{
			Application.Idle -= Application_Idle;
			controller.Start();
			return;
			Text = string.Format(Strings.RegisterForTheProduct, Strings.ProfessionalEdition);
			AppState app = TheApp.Instance.AppState;
			ckbShowAtStartup.Checked = app.ShowLicenseFormAtStartup;

			ProPaidSubscription sub = app.Subscription;
			ProPaidLicensee lic = null;
			if (sub != null)
			{
				lic = sub.Licensee;
				if (lic != null)
				{
					txtActivationCode.Text = sub.LicenseSerialNumber;
					if (! string.IsNullOrWhiteSpace(lic.EMail))
					{
						txtEmail.Text = lic.EMail;
					}
				}
			}
		}


		/// <summary>
		/// Any edit removes the e-mail error icon, so a stale warning never sits beside new input.
		/// </summary>
		void txtEmail_TextChanged(object sender, EventArgs e)
		{
			eMailErrorProvider.Clear();
		}

		/// <summary>
		/// Same as the e-mail box: typing clears the activation-code error.
		/// </summary>
		void txtActivationCode_TextChanged(object sender, EventArgs e)
		{
			activationCodeErrorProvider.Clear();
		}

		/// <summary>
		/// Validation and the network request are left to the controller.
		/// </summary>
		void btnGetProfessionalEdition_Click(object sender, EventArgs e)
		{
			controller.GetProfessionalEdition();
			return;
			if (txtEmail.Text.Trim().Length == 0)
			{
				eMailErrorProvider.SetIconPadding(txtEmail, -20);
				eMailErrorProvider.SetError(txtEmail, Strings.EmptyEMailAddress);
				return;
			}

			string emailAddress = txtEmail.Text.Trim();
			bool isValid = IsEmailValid(emailAddress);
			notValidEmail = !isValid;

			if (notValidEmail)
			{
				eMailErrorProvider.SetIconPadding(txtEmail, -20);
				eMailErrorProvider.SetError(txtEmail, Strings.InvalidEMailAddress);
				return;
			}

			eMailErrorProvider.Clear();
			EnableDisableGetActivationCodeTabControls(false);
            var thread = new Thread(new ThreadStart(delegate()
            {
                GetActivationCodeOnAThreadOtherThanTheUIThread(string.Empty, string.Empty, emailAddress,
                    AppServiceReference.Edition.Professional, true,
                    TheApp.Instance.CurrentLanguage.Name, 
                    delegate()
                    {
                        registrationWizardMediator.GoToNextStep();
                    }, delegate(Exception exc)
                    {
                        registrationWizardMediator.GoToErrorStep(exc);
                        return;
                    });
            }));
            thread.IsBackground = true;
            thread.Start();
		}

        private void GetActivationCodeOnAThreadOtherThanTheUIThread(string name, string surname, string email, Edition edition, 
            bool ckbMailSubscriptionChecked, string userUILanguage, Action onSuccess, Action<Exception> onError)
        {
            Thread.Sleep (1000);
            try
            {
                bool ok = NetworkInterface.GetIsNetworkAvailable ();
                if (!ok)
                {
                    BeginInvoke(onError, new NoNetworkAvailableException());
                    return;
                }
            }
            catch (TimeoutException le)
            {
                BeginInvoke (onError, le);
                return;
            }

            try
            {
                var appServiceHelper = new AppServiceHelper();
                var proTrialSub = appServiceHelper.GetProTrialSubscription(name, surname, email, edition, userUILanguage, ckbMailSubscriptionChecked);
                if (proTrialSub != null)
                {
                    if ((proTrialSub.Result == ProTrialSubscriptionResult.OK) ||
                        (proTrialSub.Result == ProTrialSubscriptionResult.UserAlreadyHasProTrial))
                    {
                        TheApp.Instance.AppState.Subscription = proTrialSub.Subscription;
                        TheApp.Instance.AppState.Save();
                        BeginInvoke(onSuccess);
                    }
                    else
                    {
                        BeginInvoke(onError, new ProTrialException(proTrialSub.Result));
                    }
                }
                else
                {
                    BeginInvoke(onError, new NoSubscriptionReceivedException());
                }
            }
            catch (WebException ex)
            {
                BeginInvoke(onError, ex);
            }
            catch (TimeoutException te)
            {
                BeginInvoke(onError, te);
            }
            catch (Exception exc)
            {
                BeginInvoke(onError, exc);
            }
        }

		/// <summary>
		/// The controller decides how to return to the e-mail page.
		/// </summary>
		private void btnSendMeAnotherActivationCode_Click(object sender, EventArgs e)
		{
			controller.SendMeAnotherActivationCode();
			return;
			registrationWizardMediator.GoToPrevStep();
		}

		/// <summary>
		/// Checking and storing the code is left to the controller.
		/// </summary>
		private void btnActivateProfessionalEdition_Click(object sender, EventArgs e)
		{
			controller.ActivateProfessionalEdition();
			return;
			ProPaidSubscription subscription = TheApp.Instance.AppState.Subscription;
			bool availableActivationCode = ( subscription != null ) && ( txtActivationCode.Text.Trim().Length > 0 );
			if (! availableActivationCode)
			{
				activationCodeErrorProvider.SetIconPadding(txtActivationCode, -20);
				activationCodeErrorProvider.SetError(txtActivationCode, Strings.InvalidActivationCode);
				return;
			}
			activationCodeErrorProvider.Clear();
			subscription.LicenseSerialNumber = txtActivationCode.Text.Trim();
			bool subValid = subscription.IsValid();
			if (subValid)
			{
				TheApp.Instance.AppState.Save();
				registrationWizardMediator.GoToNextStep();
				IocContainer.ResetEditionMediatorSingleton();
				TheApp.Instance.FireOnEditionChangedEvent();
			}
			else
			{
				activationCodeErrorProvider.SetIconPadding(txtActivationCode, -20);
				activationCodeErrorProvider.SetError(txtActivationCode, Strings.InvalidActivationCode);
			}
		}

		bool IsEmailValid(string email)
		{
			if (string.IsNullOrEmpty(txtEmail.Text))
			{
				return false;
			}
			try
			{
				MailAddress ma = new MailAddress(txtEmail.Text);
			}
			catch (FormatException)
			{
				return false;
			}
			string[] pieces = txtEmail.Text.Split('@');
			int pos = pieces[1].IndexOf('.');
			if (pos < 0)
				return false;
			// There should be space for at least an extension after the .
			if (pos > (pieces[1].Length - 3))
				return false;
			return true;
		}

		/// <summary>
		/// Selects the whole text on entry so typing replaces it. Empty or blank text is left
		/// alone, and a sender that is not a TextBox is ignored.
		/// </summary>
		private void Textbox_Enter(object sender, EventArgs e)
		{
			TextBox tb = sender as TextBox;
			if ((tb == null) || (tb.Text.Trim().Length == 0))
				return;

			tb.SelectAll();
		}
		
		/// <summary>
		/// Closing raises FormClosed, which reaches controller.OnFormClosed, so postponing and
		/// finishing share one exit path.
		/// </summary>
		private void btnLater_Click(object sender, EventArgs e)
		{
			Close();
		}

        /// <summary>
        /// Finishing reuses the postpone handler, so both buttons end the same way.
        /// </summary>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            btnLater_Click(sender, e);
        }

		/// <summary>
		/// Restarting the wizard is left to the controller.
		/// </summary>
		void btnTryAgain_Click(object sender, EventArgs e)
		{
			controller.TryAgain();
			return;
			EnableDisableGetActivationCodeTabControls(true);
            registrationWizardMediator.GoToFirstStep();
		}

		/// <summary>
		/// When any page other than the first is selected, the first page's inputs are enabled
		/// again and the progress bar hidden. A return there, e.g. after an error, then never finds
		/// them locked from an earlier request.
		/// </summary>
		void tabControl_Selected(object sender, TabControlEventArgs e)
		{
			if( e.Action == TabControlAction.Selected && e.TabPage != tabGetActivationCode)
			{
				EnableDisableGetActivationCodeTabControls(true);
			}
		}

		/// <summary>
		/// False shows the marquee bar and locks the e-mail page's inputs while a request runs;
		/// true reverses both.
		/// </summary>
		private void EnableDisableGetActivationCodeTabControls(bool enable)
		{
			prgBarWait.Visible = !enable;
			btnGetProfessionalEdition.Enabled = enable;
			btnLater1.Enabled = enable;
			txtEmail.Enabled = enable;
			ckbShowAtStartup.Enabled = enable;
		}

		/// <summary>
		/// Focuses the e-mail box each time it becomes visible, such as when its page is shown.
		/// </summary>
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

		/// <summary>
		/// Read-only here; its text is set by Wizard_AskForActivationCode.
		/// </summary>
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

		/// <summary>
		/// Lets the controller load and save the show-at-startup choice without touching the check
		/// box.
		/// </summary>
		public bool ShowAtStartupChecked
		{
			get { return ckbShowAtStartup.Checked; }
			set { ckbShowAtStartup.Checked = value; }
		}

		public string FormText
		{
			set { Text = value; }
		}

		/// <summary>
		/// Exposes the form's Name, e.g. for the controller to use as a screen name.
		/// </summary>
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

		/// <summary>
		/// Negative padding draws the icon 20 pixels back over the text box's right edge, not
		/// beside it.
		/// </summary>
		public void SetEMailError(string error)
		{
			eMailErrorProvider.SetIconPadding(txtEmail, -20);
			eMailErrorProvider.SetError(txtEmail, error);
		}

		/// <summary>
		/// Clear removes every error this provider shows; the provider serves only the e-mail box.
		/// </summary>
		public void ClearEMailError()
		{
			eMailErrorProvider.Clear();
		}

		/// <summary>
		/// Same layout as the e-mail error, on the activation-code box.
		/// </summary>
		public void SetActivationCodeError(string error)
		{
			activationCodeErrorProvider.SetIconPadding(txtActivationCode, -20);
			activationCodeErrorProvider.SetError(txtActivationCode, error);
		}

		public void ClearActivationCodeError()
		{
			activationCodeErrorProvider.Clear();
		}

		/// <summary>
		/// An explicit implementation, so the private method is reachable only through the view
		/// interface.
		/// </summary>
		void IProTrialRegistrationFormView.EnableDisableGetActivationCodeTabControls(bool enable)
		{
			EnableDisableGetActivationCodeTabControls(enable);
		}

		/// <summary>
		/// The controller's request runs on a worker thread; its outcome is handled on the UI
		/// thread.
		/// </summary>
		public void OnError(Action<Exception> onError, Exception e)
		{
			// BeginInvoke queues the call and returns at once; it needs the window handle, which
			// IsFormAvailable helps check.
			BeginInvoke(onError, e);
		}

		/// <summary>
		/// The success callback is posted to the UI thread the same way as OnError.
		/// </summary>
		public void OnSucces(Action onSuccess)
		{
			BeginInvoke(onSuccess);
		}

		/// <summary>
		/// The first page makes its own buttons the targets of Enter and Escape.
		/// </summary>
		public void Wizard_AskForEmail()
		{
			tabControl.SelectedTab = tabGetActivationCode;
			AcceptButton = btnGetProfessionalEdition;
			CancelButton = btnLater1;
		}

		/// <summary>
		/// The address is passed in, not read from the subscription, and is shown in the page's
		/// explanation.
		/// </summary>
		public void Wizard_AskForActivationCode(string eMail)
		{
			tabControl.SelectedTab = tabActivate;
			AcceptButton = btnActivateProfessionalEdition;
			CancelButton = btnLater2;
			lblActivateProfessionalEdition.Text = string.Format(Strings.ItShouldBeInYourMailbox, eMail);
		}

		/// <summary>
		/// Enter does nothing on the final page; Escape closes through btnFinish.
		/// </summary>
		public void Wizard_End()
		{
			tabControl.SelectedTab = tabCheckLicense;
			AcceptButton = null;
			CancelButton = btnFinish;
		}

		/// <summary>
		/// Only switches the page; the title and message must already be set through ErrorTitleText
		/// and ErrorText, and Enter and Escape keep their previous buttons.
		/// </summary>
		public void Wizard_Error()
		{
			tabControl.SelectedTab = tabError;
		}

		/// <summary>
		/// False once disposal has started or finished, when posting to the form through
		/// BeginInvoke no longer works.
		/// </summary>
		public bool IsFormAvailable
		{
			get { return !IsDisposed && !Disposing; }
		}

		#endregion
	}
}
