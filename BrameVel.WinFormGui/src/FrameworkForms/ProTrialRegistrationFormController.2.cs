/*
 * Runs a wizard form that registers a trial of the professional edition. It checks an email
 * address, asks a remote service for an activation code on a background thread, and then accepts
 * the code the user types against the stored subscription. A mediator built from the app's
 * subscription raises state-change events, and the controller turns them into view calls. The
 * controller moves the mediator forward, back, to the first step or to the error step. Background
 * results go through view.OnSucces and view.OnError with callbacks that drive the mediator, and
 * errors become title and text strings by exception type.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.AppServiceReference;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;
using BrameVel.WinFormGui.Resources;
using System.Globalization;
using System.Net.Mail;

namespace BrameVel.WinFormGui.FrameworkForms
{
	public class ProTrialRegistrationFormController
	{
		private IProTrialRegistrationFormView view;
		private ProTrialRegistrationWizardMediator registrationWizardMediator;
		/// <summary>
		/// Holds the view's ActivateProfessionalEditionText as it was at load. It stays null until
		/// OnFormLoad runs.
		/// </summary>
		private string itShouldBeInYourMailboxMask;

		public string ItShouldBeInYourMailboxMask
		{
			get { return itShouldBeInYourMailboxMask; }
		}

		public ProTrialRegistrationFormController(IProTrialRegistrationFormView view)
		{
			this.view = view;
			// The mediator is given the subscription held in AppState at the moment the controller
			// is built.
			this.registrationWizardMediator = new ProTrialRegistrationWizardMediator(TheApp.Instance.AppState.Subscription);
			registrationWizardMediator.StateChanged += new EventHandler<RegistrationWizardEventArgs>(registrationWizardMediator_StateChanged);
		}

		/// <summary>
		/// Maps each wizard state to a view page; any state not listed here is ignored.
		/// </summary>
		public void registrationWizardMediator_StateChanged(object sender, RegistrationWizardEventArgs e)
		{
			switch (e.State)
			{
				case RegistrationWizardState.AskForEmail:
					view.Wizard_AskForEmail();
					break;
				case RegistrationWizardState.AskForActivationCode:
					// Reads the email from the stored licensee, which the background request saved
					// into AppState before the mediator reached this state.
					string emailAddress = TheApp.Instance.AppState.Subscription.Licensee.EMail;
					view.Wizard_AskForActivationCode(emailAddress);
					break;
				case RegistrationWizardState.End:
					// Raises an analytics event labelled ProTrialRegistered before the final page
					// is shown.
					TheApp.Instance.RaiseAppEvent(new Helpers.AppEventArgs
					()
					{
						HitType = BrameVel.WinFormGui.AppServiceReference.HitType.Event,
						Category = BrameVel.WinFormGui.AppServiceReference.EventCategory.UserAction,
						Action = BrameVel.WinFormGui.AppServiceReference.EventAction.ButtonClick,
						EventLabel = "ProTrialRegistered"
					});

					view.Wizard_End();
					break;
				case RegistrationWizardState.Error:
					// Error title and text are filled in first so the error page shows them when
					// Wizard_Error runs.
					SetupUIForErrorNotification(e.WhatHappened);
					view.Wizard_Error();
					break;
			}
		}

		private void SetupUIForErrorNotification(Exception exc)
		{
			log4net.ILog logger = IocContainer.GetRegistrationLogger();

			// Types are compared exactly, so a subclass of any exception listed below falls
			// through to the generic branch at the end.
			var excType = exc.GetType();
			if (excType == typeof(NoNetworkAvailableException))
			{
				if (logger != null) logger.Error("No network connection available");

				view.ErrorTitleText = Resources.Strings.MessageTitleNoNetworkConnection;
				view.ErrorText = String.Format(CultureInfo.CurrentUICulture,
					Resources.Strings.ErrorGettingActivationCode,
					Resources.Strings.NoInternetConnection);
			}
			else if (excType == typeof(TimeoutException))
			{
				view.ErrorTitleText = Resources.Strings.AnErrorOccurred;
				view.ErrorText = Resources.Strings.GetActivationCodeTimeout;
				if (logger != null) logger.ErrorFormat("A TimeoutException occurred trying to check Internet connection: {0}", exc.ToString());
			}
			else if (excType == typeof(WebException))
			{
				WebException wex = exc as WebException;
				// An HTTP error that carries a response shows its status code and description, for
				// example NotFound with "Not Found", in the formatted message.
				if (wex.Status == WebExceptionStatus.ProtocolError && wex.Response != null)
				{
					HttpWebResponse webResponse = (HttpWebResponse)wex.Response;

					string errorText = string.Format(CultureInfo.CurrentCulture,
						Resources.Strings.GetActivationCodeErrorWebHttp,
						webResponse.StatusCode,
						webResponse.StatusDescription);

					view.ErrorTitleText = Resources.Strings.AnErrorOccurred;
					view.ErrorText = errorText;
				}
				else if (wex.Status == WebExceptionStatus.Timeout)
				{
					view.ErrorTitleText = Resources.Strings.AnErrorOccurred;
					view.ErrorText = Resources.Strings.GetActivationCodeTimeoutNotDeliveredMayBe;
				}
				else
				{
					string errorText = string.Format(CultureInfo.CurrentCulture,
						Resources.Strings.GetActivationCodeErrorWeb,
						wex.Message);

					view.ErrorTitleText = Resources.Strings.AnErrorOccurred;
					view.ErrorText = errorText;
				}

				// Each WebException branch logs the full exception after the view text is set.
				if (logger != null) logger.ErrorFormat("A WebException occurred trying to get the activation code: {0}", wex.ToString());
			}
			else if (excType == typeof(NoSubscriptionReceivedException))
			{
				view.ErrorTitleText = Resources.Strings.AnErrorOccurred;
				view.ErrorText = Resources.Strings.AnErrorOccurredGettingActivationCode;
				if (logger != null) logger.ErrorFormat("No activation code received from the server");
			}
            else if (excType == typeof(ProTrialException))
            {
                ProTrialException ptEx = exc as ProTrialException;

                view.ErrorTitleText = Resources.Strings.AnErrorOccurred;
                // Each known result has its own message; any other result value, including
                // UserAlreadyHasProTrial if it ever arrives here, gets the generic text.
                switch (ptEx.Result)
                {
                    case ProTrialSubscriptionResult.ProTrialExpired:
                        view.ErrorText = Resources.Strings.ProTrialRegistration_ProTrialExpired;
                        break;

                    case ProTrialSubscriptionResult.ProTrialNotValid:
                        view.ErrorText = Resources.Strings.ProTrialRegistration_ProTrialNotValid;
                        break;

                    case ProTrialSubscriptionResult.ServerError:
                        view.ErrorText = Resources.Strings.ProTrialRegistration_ServerError;
                        break;

                    case ProTrialSubscriptionResult.UserAlreadyHadProBeta:
                        view.ErrorText = Resources.Strings.ProTrialRegistration_UserAlreadyHadProBeta;
                        break;

                    case ProTrialSubscriptionResult.UserAlreadyHadProPaid:
                        view.ErrorText = Resources.Strings.ProTrialRegistration_UserAlreadyHadProPaid;
                        break;

                    case ProTrialSubscriptionResult.UserAlreadyHasProPaid:
                        view.ErrorText = Resources.Strings.ProTrialRegistration_UserAlreadyHasProPaid;
                        break;

                    default:
                        view.ErrorText = Resources.Strings.ProTrialRegistration_AGenericErrorOccurred;
                        break;
                }
                if (logger != null) logger.ErrorFormat("ProTrialException received from the server: " + ptEx.Result.ToString());
            }
			else
			{
				view.ErrorTitleText = Resources.Strings.AnErrorOccurred;
				view.ErrorText = Resources.Strings.AnErrorOccurredGettingActivationCode;
				if (logger != null) logger.ErrorFormat("Exception occurred trying to get the activation code: {0}", exc.ToString());
			}
		}

		public void OnFormLoad()
		{
			// The trial length is fixed at 15 days and replaces the {0} placeholder in the view's
			// current explanation text. Running this twice would format text that is already
			// formatted.
			int proTrialDays = 15;
			string s = view.ExplainRegistrationText;
			view.ExplainRegistrationText = string.Format(CultureInfo.CurrentCulture, s, proTrialDays);

			itShouldBeInYourMailboxMask = view.ActivateProfessionalEditionText;

			// InitWizard runs last, after the view texts are prepared, because it raises the first
			// state change.
			registrationWizardMediator.InitWizard();
		}

		public void OnFormClosed()
		{
			// Saves the show-at-startup checkbox to the persisted app state when the form closes.
			TheApp.Instance.AppState.ShowLicenseFormAtStartup = view.ShowAtStartupChecked;
			TheApp.Instance.AppState.Save();
		}

		public void OnFormShown()
		{
			TheApp.Instance.RaiseAppEvent(new Helpers.AppEventArgs()
			{
				HitType = HitType.ScreenView,
				ScreenName = view.FormName
			});
		}

		public void Start()
		{
			// Nothing is filled in if the form is not available.
			if (!view.IsFormAvailable)
				return;

			view.FormText = String.Format(Strings.RegisterForTheProduct, Strings.ProfessionalEdition);

			AppState appState = TheApp.Instance.AppState;

			view.ShowAtStartupChecked = appState.ShowLicenseFormAtStartup;

			ProPaidSubscription subscription = appState.Subscription;
			ProPaidLicensee licensee = null;

			// Fills in the code and email only when both a subscription and a licensee exist; a
			// blank stored email leaves the email field unchanged.
			if (subscription != null)
			{
				licensee = subscription.Licensee;
				if (licensee != null)
				{
					view.ActivationCodeText = subscription.LicenseSerialNumber;

					if (!String.IsNullOrWhiteSpace(licensee.EMail))
					{
						view.EmailText = licensee.EMail;
					}
				}
			}
		}

		public void GetProfessionalEdition()
		{
			// Trimmed input that is empty gets its own message before the format check runs.
			string emailAddress = view.EmailText.Trim();
			if (emailAddress.Length == 0)
			{
				view.SetEMailError(Strings.EmptyEMailAddress);
				return;
			}

			bool emailValid = IsEmailValid(emailAddress);
			if (!emailValid)
			{
				view.SetEMailError(Strings.InvalidEMailAddress);
				return;
			}

			view.ClearEMailError();
			// The controls stay disabled until TryAgain re-enables them.
			view.EnableDisableGetActivationCodeTabControls(false);

			// The request runs off the UI thread. Name and surname are empty, the
			// mail-subscription flag is true and the language comes from the current UI language.
			// On success the wizard moves to the next step, and on failure it moves to the error
			// step.
			Thread thread = new Thread(() =>
					GetActivationCodeOnAThreadOtherThanTheUIThread(String.Empty, String.Empty, emailAddress,
							Edition.Professional, true, TheApp.Instance.CurrentLanguage.Name,
							() => registrationWizardMediator.GoToNextStep(),
							(Exception exc) => registrationWizardMediator.GoToErrorStep(exc)));
			// A background thread does not keep the process alive if the form closes mid-request.
			thread.IsBackground = true;
			thread.Start();
		}

		private void GetActivationCodeOnAThreadOtherThanTheUIThread(string name, string surname, string email,
			Edition edition, bool ckbMailSubscriptionChecked, string userUILanguage,
			Action onSuccess, Action<Exception> onError)
		{
			// Waits one second before checking the network.
			Thread.Sleep(1000);

			try
			{
				// A missing network is reported as NoNetworkAvailableException so the
				// no-connection message is shown.
				bool isNetworkAvailable = NetworkInterface.GetIsNetworkAvailable();
				if (!isNetworkAvailable)
				{
					view.OnError(onError, new NoNetworkAvailableException());
					return;
				}
			}
			catch (TimeoutException toexc)
			{
				view.OnError(onError, toexc);
				return;
			}

			try
			{
				AppServiceHelper appServiceHelper = new AppServiceHelper();

				ProTrialSubscription subscr = appServiceHelper.GetProTrialSubscription(name, surname, email,
						edition, userUILanguage, ckbMailSubscriptionChecked);

				if (subscr != null)
				{
                    // OK and UserAlreadyHasProTrial both count as success. The subscription is
                    // stored and saved before the success callback, so the next wizard state can
                    // read the licensee email.
                    if (subscr.Result == ProTrialSubscriptionResult.OK || subscr.Result == ProTrialSubscriptionResult.UserAlreadyHasProTrial)
                    {
                        TheApp.Instance.AppState.Subscription = subscr.Subscription;
                        TheApp.Instance.AppState.Save();
                        view.OnSucces(onSuccess);
                    }
					else
					{
						// Any other result is wrapped so SetupUIForErrorNotification can choose a
						// message per result.
						view.OnError(onError, new ProTrialException(subscr.Result));
					}
				}
				else
				{
					view.OnError(onError, new NoSubscriptionReceivedException());
				}
			}
			catch (WebException webEx)
			{
				view.OnError(onError, webEx);
			}
			catch (TimeoutException toexc)
			{
				view.OnError(onError, toexc);
			}
            catch (Exception exc)
            {
                view.OnError(onError, exc);
            }
		}

		public void SendMeAnotherActivationCode()
		{
			// Returns to the email step so a new request can be sent.
			registrationWizardMediator.GoToPrevStep();
		}

		public void ActivateProfessionalEdition()
		{
			string activationCode = view.ActivationCodeText.Trim();

			ProPaidSubscription subscription = TheApp.Instance.AppState.Subscription;
			// This only checks that a subscription exists and the code is non-empty; the real
			// check is IsValid after the code is assigned.
			bool activationCodeValid = (subscription != null && activationCode.Length > 0);

			if (!activationCodeValid)
			{
				view.SetActivationCodeError(Strings.InvalidActivationCode);
				return;
			}
			else
			{
				view.ClearActivationCodeError();

				// The typed code is assigned before validation. An invalid code stays on the
				// in-memory subscription but is not saved, because Save only runs on the valid
				// path.
				subscription.LicenseSerialNumber = activationCode;

				if (subscription.IsValid())
				{
					TheApp.Instance.AppState.Save();

					// After saving, the wizard advances, the edition mediator singleton is reset
					// and the edition-changed event fires, in that order.
					registrationWizardMediator.GoToNextStep();

					IocContainer.ResetEditionMediatorSingleton();
					TheApp.Instance.FireOnEditionChangedEvent();

					// Usage tracking runs on its own thread and swallows every exception, so a
					// tracking failure cannot undo or block activation.
					ThreadStart threadStart = new ThreadStart(() =>
					{
						try
						{
							AppServiceHelper appServiceHelper = new AppServiceHelper();
							appServiceHelper.TrackProTrialActivationCodeUse();
						}
						catch { }
					});
					Thread thread = new Thread(threadStart);
					thread.Start();
				}
				else
				{
					view.SetActivationCodeError(Strings.InvalidActivationCode);
				}
			}
		}

		private static bool IsEmailValid(string email)
		{
			if (string.IsNullOrEmpty(email))
				return false;

			try
			{
				// Create and validate a new MailAddress
				MailAddress address = new MailAddress(email);
			}
			catch (FormatException)
			{
				return false;
			}

			// if we get here, the email is well-formed.
			string[] components = email.Split('@');
			int index = components[1].IndexOf('.');
			if (index < 0)
				return false;
			if (index > (components[1].Length - 3))
				return false;
			return true;
		}

		public void TryAgain()
		{
			// Re-enables the controls that GetProfessionalEdition disabled and restarts the wizard
			// from its first step.
			view.EnableDisableGetActivationCodeTabControls(true);

			registrationWizardMediator.GoToFirstStep();
		}
	}
}
