/*
 * Runs a two-step trial sign-up wizard behind a view interface. It checks an e-mail address,
 * requests a trial subscription from the vendor service on a background thread, and then checks
 * and stores the activation code the user types. The wizard mediator reports each step through its
 * StateChanged event, and the controller turns each step into a call on the view. A failure
 * arrives as an exception and becomes an error title and text on the view. The subscription and
 * the startup flag live in TheApp.Instance.AppState and are saved after each change; OnFormLoad
 * must run first because it starts the wizard.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using BrameVel.WinFormGui.ObjectModel;
using System.Security.Principal;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Net.Mail;
using System.Globalization;
using log4net;
using log4net.Config;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Persistence;
using BrameVel.WinFormGui.AppServiceReference;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.FrameworkForms
{
    /// <summary>
    /// Holds no Windows Forms types itself, so every screen change goes through the view interface.
    /// </summary>
    public class ProTrialRegistrationFormController
    {
        private IProTrialRegistrationFormView view;
        private ProTrialRegistrationWizardMediator registrationWizardMediator;

        /// <summary>
        /// Set once in OnFormLoad from the view's activation text; it stays null until then.
        /// </summary>
        private string itShouldBeInYourMailboxMask;
        public string ItShouldBeInYourMailboxMask
        {
            get { return itShouldBeInYourMailboxMask; }
        }

        /// <summary>
        /// The mediator gets the subscription as it is when the controller is built; the handler is
        /// wired here so it hears the states that follow OnFormLoad's InitWizard.
        /// </summary>
        public ProTrialRegistrationFormController(IProTrialRegistrationFormView view)
        {
            this.view = view;
            this.registrationWizardMediator = new ProTrialRegistrationWizardMediator(TheApp.Instance.AppState.Subscription);
            registrationWizardMediator.StateChanged += new EventHandler<RegistrationWizardEventArgs>(registrationWizardMediator_StateChanged);
        }

        /// <summary>
        /// Maps each wizard state to one view method; any other state value is ignored.
        /// </summary>
        public void registrationWizardMediator_StateChanged(object sender, RegistrationWizardEventArgs e)
        {
            switch (e.State)
            {
                case RegistrationWizardState.AskForEmail:
                    this.view.Wizard_AskForEmail();
                    break;
                case RegistrationWizardState.AskForActivationCode:
                    // Reads the e-mail from the stored subscription's licensee, so both
                    // Subscription and Licensee must be non-null here, as the worker leaves them
                    // after a successful request.
                    string pEmail = TheApp.Instance.AppState.Subscription.Licensee.EMail;
                    this.view.Wizard_AskForActivationCode(pEmail);
                    break;
                case RegistrationWizardState.End:

                    // The analytics event is raised before the view moves to its end screen.
                    TheApp.Instance.RaiseAppEvent(new AppEventArgs
                    {
                        HitType = HitType.Event,
                        Action = EventAction.ButtonClick,
                        Category = EventCategory.UserAction,
                        EventLabel = "ProTrialRegistered"
                    });

                    this.view.Wizard_End();
                    break;
                case RegistrationWizardState.Error:
                    // The error title and text are set first so the view has them when
                    // Wizard_Error shows the error screen.
                    SetupUIForErrorNotification(e.WhatHappened);
                    this.view.Wizard_Error();
                    break;
            }
        }

        /// <summary>
        /// Compares the exact runtime type, so a subclass of one of these exceptions gets the
        /// generic message in the last branch; the logger may be null, so every log call is
        /// guarded.
        /// </summary>
        private void SetupUIForErrorNotification(Exception exc)
        {
            ILog LicenseFormlogger = IocContainer.GetRegistrationLogger();

            Type excType = exc.GetType();
            if (excType == typeof(NoNetworkAvailableException))
            {
                if (LicenseFormlogger != null)
                {
                    LicenseFormlogger.Error("No network connection available");
                }
                this.view.ErrorTitleText = Strings.MessageTitleNoNetworkConnection;
                this.view.ErrorText = string.Format(
                    CultureInfo.CurrentUICulture,
                    Strings.ErrorGettingActivationCode,
                    Strings.NoInternetConnection
                );
            }
            else if (excType == typeof(System.TimeoutException))
            {
                this.view.ErrorTitleText = Strings.AnErrorOccurred;
                this.view.ErrorText = Strings.GetActivationCodeTimeout;
                if (LicenseFormlogger != null)
                {
                    LicenseFormlogger.ErrorFormat("A TimeoutException occurred trying to check Internet connection: {0}", exc.ToString());
                }
            }
            else if (excType == typeof(WebException))
            {
                WebException we = exc as WebException;
                // A protocol error that has a response means the server answered with an HTTP
                // error, and its code and description go into the message, e.g. 404 with "Not
                // Found".
                if (we.Status == WebExceptionStatus.ProtocolError && we.Response != null)
                {
                    HttpWebResponse httpResponse = (HttpWebResponse)we.Response;
                    string errorText = string.Format(
                        CultureInfo.CurrentCulture,
                        Strings.GetActivationCodeErrorWebHttp,
                        httpResponse.StatusCode,
                        httpResponse.StatusDescription
                    );
                    this.view.ErrorTitleText = Strings.AnErrorOccurred;
                    this.view.ErrorText = errorText;
                }
                else if (we.Status == WebExceptionStatus.Timeout)
                {
                    // A timeout gets a message saying the code may still have been sent.
                    this.view.ErrorTitleText = Strings.AnErrorOccurred;
                    this.view.ErrorText = Strings.GetActivationCodeTimeoutNotDeliveredMayBe;
                }
                else
                {
                    // Any other WebException status, such as a failed connection, shows the
                    // exception's own message.
                    string errorText = String.Format(CultureInfo.CurrentCulture, Strings.GetActivationCodeErrorWeb, we.Message);
                    this.view.ErrorTitleText = Strings.AnErrorOccurred;
                    this.view.ErrorText = errorText;
                }
                if (LicenseFormlogger != null)
                {
                    LicenseFormlogger.ErrorFormat("A WebException occurred trying to get the activation code: {0}", we.ToString());
                }
            }
            else if (excType == typeof(NoSubscriptionReceivedException))
            {
                this.view.ErrorTitleText = Strings.AnErrorOccurred;
                this.view.ErrorText = Strings.AnErrorOccurredGettingActivationCode;
                if (LicenseFormlogger != null)
                {
                    LicenseFormlogger.ErrorFormat("No activation code received from the server");
                }
            }
            else if (excType == typeof(ProTrialException))
            {
                // Result codes not listed below, including OK and UserAlreadyHasProTrial, fall to
                // the generic text.
                ProTrialException ex = exc as ProTrialException;
                this.view.ErrorTitleText = Strings.AnErrorOccurred;
                switch (ex.Result)
                {
                    case ProTrialSubscriptionResult.ProTrialExpired:
                        this.view.ErrorText = Strings.ProTrialRegistration_ProTrialExpired;
                        break;
                    case ProTrialSubscriptionResult.ProTrialNotValid:
                        this.view.ErrorText = Strings.ProTrialRegistration_ProTrialNotValid;
                        break;
                    case ProTrialSubscriptionResult.ServerError:
                        this.view.ErrorText = Strings.ProTrialRegistration_ServerError;
                        break;
                    case ProTrialSubscriptionResult.UserAlreadyHadProBeta:
                        this.view.ErrorText = Strings.ProTrialRegistration_UserAlreadyHadProBeta;
                        break;
                    case ProTrialSubscriptionResult.UserAlreadyHadProPaid:
                        this.view.ErrorText = Strings.ProTrialRegistration_UserAlreadyHadProPaid;
                        break;
                    case ProTrialSubscriptionResult.UserAlreadyHasProPaid:
                        this.view.ErrorText = Strings.ProTrialRegistration_UserAlreadyHasProPaid;
                        break;
                    default:
                        this.view.ErrorText = Strings.ProTrialRegistration_AGenericErrorOccurred;
                        break;
                }
                if (LicenseFormlogger != null)
                {
                    LicenseFormlogger.ErrorFormat("ProTrialException received from the server: " + ex.Result.ToString());
                }
            }
            else
            {
                this.view.ErrorTitleText = Strings.AnErrorOccurred;
                this.view.ErrorText = Strings.AnErrorOccurredGettingActivationCode;

                if (LicenseFormlogger != null)
                {
                    LicenseFormlogger.ErrorFormat("Exception occurred trying to get the activation code: {0}", exc.ToString());
                }
            }
        }

        /// <summary>
        /// Treats the view's explanation text as a format string whose {0} takes the trial length,
        /// so "Try it for {0} days" becomes "Try it for 15 days"; a second call would format text
        /// that is already formatted.
        /// </summary>
        public void OnFormLoad()
        {
            int ProTrialDays = 15;
            string x = view.ExplainRegistrationText;
            view.ExplainRegistrationText = String.Format(CultureInfo.CurrentCulture, x, ProTrialDays);
            // Takes the mask before InitWizard starts the wizard and raises the first state.
            itShouldBeInYourMailboxMask = view.ActivateProfessionalEditionText;
            registrationWizardMediator.InitWizard();
        }

        /// <summary>
        /// Stores the checkbox state and saves the whole application state when the form closes.
        /// </summary>
        public void OnFormClosed()
        {
            // This is done here instead of in GUI codebehind 
            // in order to keep class under test decoupled from Windows Forms framework
            TheApp.Instance.AppState.ShowLicenseFormAtStartup = view.ShowAtStartupChecked;
            TheApp.Instance.AppState.Save();
        }

        /// <summary>
        /// Sends a screen-view analytics hit named after the view's FormName.
        /// </summary>
        public void OnFormShown()
        {
            TheApp.Instance.RaiseAppEvent(new AppEventArgs
            {
                HitType = HitType.ScreenView,
                ScreenName = this.view.FormName
            });
        }

        /// <summary>
        /// Does nothing when the view is not available; otherwise it sets the title and checkbox
        /// and fills in the fields from any stored subscription.
        /// </summary>
        public void Start()
        {
            if (!view.IsFormAvailable) return;

            view.FormText = String.Format(Strings.RegisterForTheProduct, Strings.ProfessionalEdition);

            AppState appState = TheApp.Instance.AppState;
            view.ShowAtStartupChecked = appState.ShowLicenseFormAtStartup;

            ProPaidSubscription licence = appState.Subscription;
            ProPaidLicensee licensee;
            // The licensee is assigned inside the condition, only after the licence is known to be
            // non-null; an empty or blank stored e-mail leaves the e-mail field as it is.
            if (
                (licence != null) &&
                ((licensee = licence.Licensee) != null)
            )
            {
                view.ActivationCodeText = licence.LicenseSerialNumber;
                if (!String.IsNullOrWhiteSpace( licensee.EMail))
                {
                    view.EmailText = licensee.EMail;
                }
            }
        }

        /// <summary>
        /// Checks the trimmed address: an empty one and an invalid one each get their own error.
        /// Otherwise the request runs off the UI thread with the tab's controls disabled, and in
        /// this class only TryAgain enables them again.
        /// </summary>
        public void GetProfessionalEdition()
        {
            string emailAddress = view.EmailText.Trim();
            if (emailAddress.Length == 0)
            {
                view.SetEMailError(Strings.EmptyEMailAddress);
            }
            else
            {
                bool EMailAddressIsValid = IsEmailValid(emailAddress);
                if (!EMailAddressIsValid)
                {
                    view.SetEMailError(Strings.InvalidEMailAddress);
                }
                else
                {
                    view.ClearEMailError();
                    view.EnableDisableGetActivationCodeTabControls(false);
                    // Name and surname are sent empty; the callbacks move the mediator forward on
                    // success or to its error step on failure.
                    Thread thread = new Thread(
                        () => GetActivationCodeOnAThreadOtherThanTheUIThread(
                            String.Empty,
                            String.Empty,
                            emailAddress,
                            Edition.Professional, // Edition SKU
                            true, // mail subscription
                            TheApp.Instance.CurrentLanguage.Name, // user UI language
                            onSuccess: () => registrationWizardMediator.GoToNextStep(),
                            onError: (exc) => registrationWizardMediator.GoToErrorStep(exc)
                        )
                    );
                    // A background thread does not keep the process alive if the application exits
                    // while the request is still running.
                    thread.IsBackground = true;
                    thread.Start();
                }
            }
        }

        /// <summary>
        /// Every outcome goes to the view's OnSucces or OnError together with the callback to run,
        /// and nothing is returned to the caller.
        /// </summary>
        private void GetActivationCodeOnAThreadOtherThanTheUIThread(
            string name, 
            string surname,
            string email, 
            Edition edition,
            bool ckbMailSubscriptionChecked,
            string userUILanguage,
            Action onSuccess,
            Action<Exception> onError
        )
        {
            // Every request waits one second before the network check.
            Thread.Sleep(1000);

            try
            {
                // GetIsNetworkAvailable only reports whether some network interface is up; if the
                // service cannot be reached, that shows up later as a WebException or
                // TimeoutException from the service call.
                bool IsNetworkAvailable = NetworkInterface.GetIsNetworkAvailable();
                if (!IsNetworkAvailable)
                {
                    view.OnError(onError, new NoNetworkAvailableException());
                    return;
                }
            }
            catch (TimeoutException exc)
            {
                view.OnError(onError, exc);
                return;
            }

            ProTrialSubscription pSubscription = null;
            try
            {
                // Invoke the WCF service

                AppServiceHelper helper = new AppServiceHelper();
                
                // The helper returns either null or a subscription result carrying a result code.
                pSubscription = helper.GetProTrialSubscription(
                        name,
                        surname,
                        email, 
                        edition, // Edition SKU
                        userUILanguage, // user UI language
                        ckbMailSubscriptionChecked // Mail Subscription
                );

                // OK we have a Subscription object or null

                if (pSubscription != null)
                {
                    // An existing trial counts as success too; the subscription is stored and
                    // saved before onSuccess, because the next wizard state reads the licensee's
                    // e-mail from it.
                    if (
                        (pSubscription.Result == ProTrialSubscriptionResult.OK) ||
                        (pSubscription.Result == ProTrialSubscriptionResult.UserAlreadyHasProTrial)
                       )
                    {
                        TheApp.Instance.AppState.Subscription = pSubscription.Subscription;
                        TheApp.Instance.AppState.Save();

                        view.OnSucces(onSuccess);
                    }
                    else
                    {
                        // Any other result code is wrapped so that SetupUIForErrorNotification can
                        // pick the matching message.
                        view.OnError(onError, new ProTrialException(pSubscription.Result));
                    }
                }
                else
                {
                    // Something odd
                    view.OnError(onError, new NoSubscriptionReceivedException());
                }
            }
            catch(WebException exc)
            {
                // All three catches pass the exception on unchanged; its type is sorted out later
                // by SetupUIForErrorNotification.
                view.OnError(onError, exc);
            }
            catch (TimeoutException exc)
            {
                view.OnError(onError, exc);
            }
            catch (Exception exc)
            {
                view.OnError(onError, exc);
            }
        }

        public void SendMeAnotherActivationCode()
        {
            // Steps the wizard back so a new code can be requested.
            registrationWizardMediator.GoToPrevStep();
        }

        /// <summary>
        /// Needs a stored subscription and a non-empty code. The code is written into the
        /// subscription before IsValid checks it, so an invalid code also stays on the in-memory
        /// object; Save runs only when the check passes.
        /// </summary>
        public void ActivateProfessionalEdition()
        {
            string activationCode = view.ActivationCodeText.Trim();
            ProPaidSubscription sub = TheApp.Instance.AppState.Subscription;
            Boolean validCodeFormat = (null != sub) && (activationCode.Length > 0);
            if (!validCodeFormat)
            {
                view.SetActivationCodeError(Strings.InvalidActivationCode);
            }
            else
            {
                view.ClearActivationCodeError();
                sub.LicenseSerialNumber = activationCode;
                bool IsSubscriptionValid = sub.IsValid();
                if (IsSubscriptionValid)
                {
                    TheApp.Instance.AppState.Save();

                    // After the wizard ends, the edition mediator is reset and the edition-changed
                    // event fires, so features follow the newly activated edition.
                    this.registrationWizardMediator.GoToNextStep();

                    // Restore default edition feature checker
                    IocContainer.ResetEditionMediatorSingleton();
                    TheApp.Instance.FireOnEditionChangedEvent();

                    // Tell the server that
                    // someone has used an activation code
                    Thread thread = new Thread(
                        () => 
                        {
                            // Any failure of the tracking call is swallowed so it cannot affect
                            // activation. Unlike the request worker, this thread is not marked as
                            // a background thread.
                            try
                            {
                                AppServiceHelper helper = new AppServiceHelper();
                                helper.TrackProTrialActivationCodeUse();
                            }
                            catch
                            {
                                // Ignore
                            }
                        }
                    );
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
            if (String.IsNullOrEmpty(email))
            {
                return false;
            }

            try
            {
                // The MailAddress instance is thrown away; only its constructor's FormatException
                // matters.
                MailAddress m = new MailAddress(email);
            }
            catch (FormatException)
            {
                return false;
            }

            // Second step to check that the ending is
            // (dot) + (at least 2 chars) after the at sign
            String[] parts = email.Split('@');
            // parts[1] is the text after the first '@'. The first dot must sit no later than
            // Length-3: for "b.com" the dot is at 1 and 1 ≤ 2 passes, while for "b.c" 1 > 0 fails.
            int indexOfFirstDotInDomainName = parts[1].IndexOf('.');
            if (indexOfFirstDotInDomainName < 0)
            {
                return false;
            }
            else if (indexOfFirstDotInDomainName > (parts[1].Length - 3))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Turns back on the controls that GetProfessionalEdition disabled before returning the
        /// wizard to its first step.
        /// </summary>
        public void TryAgain()
        {
            view.EnableDisableGetActivationCodeTabControls(true);
            registrationWizardMediator.GoToFirstStep();
        }
    }
}
