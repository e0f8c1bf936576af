/*
 * Runs the activation-code wizard behind IActivationCodeFormView. The code the user types is sent
 * with this machine's hardware signature to the app service, on a background thread; only a
 * subscription that the service returns for that code and that passes its own validity check is
 * stored. The edition then switches and the wizard ends; any failure shows the error page, from
 * which the user can try again.
 */
using System;
using System.Globalization;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using BrameVel.WinFormGui.AppServiceReference;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.FrameworkForms
{
    public class ActivationCodeFormController
    {
        private readonly IActivationCodeFormView view;
        private ActivationWizardState state;

        /// <summary>
        /// Called before the view has built its controls, so the view is only stored here.
        /// </summary>
        public ActivationCodeFormController(IActivationCodeFormView view)
        {
            this.view = view;
        }

        public ActivationWizardState State
        {
            get { return state; }
        }

        public void OnFormLoad()
        {
            SetState(ActivationWizardState.AskForActivationCode);
        }

        /// <summary>
        /// An empty code is refused on the spot; otherwise the entry page is locked while the
        /// service is asked.
        /// </summary>
        public void ActivateProfessionalEdition()
        {
            string activationCode = view.ActivationCodeText.Trim();
            if (activationCode.Length == 0)
            {
                view.SetActivationCodeError(Strings.InvalidActivationCode);
                return;
            }
            view.ClearActivationCodeError();
            view.EnableDisableGetActivationCodeTabControls(false);

            string uiLanguage = TheApp.Instance.CurrentLanguage.Name;
            var uiCulture = Thread.CurrentThread.CurrentUICulture;
            var thread = new Thread(() =>
            {
                Thread.CurrentThread.CurrentUICulture = uiCulture;
                try
                {
                    ProPaidSubscription subscription = RequestSubscription(activationCode, uiLanguage);
                    view.OnSucces(() => Activate(subscription));
                }
                catch (Exception exc)
                {
                    view.OnError(ShowError, exc);
                }
            })
            {
                IsBackground = true
            };
            thread.Start();
        }

        /// <summary>
        /// Accepts only a subscription for the code asked that is valid by its check code and
        /// expiry.
        /// </summary>
        private static ProPaidSubscription RequestSubscription(string activationCode, string uiLanguage)
        {
            if (!NetworkInterface.GetIsNetworkAvailable())
                throw new NoNetworkAvailableException();

            var helper = new AppServiceHelper();
            ProPaidSubscription subscription = helper.GetSubscription(activationCode, HWHelper.GetHWSignature(), uiLanguage);
            if (subscription == null)
                throw new NoSubscriptionReceivedException();
            if (!string.Equals(subscription.LicenseSerialNumber, activationCode, StringComparison.OrdinalIgnoreCase)
                || !subscription.IsValid())
                throw new ApplicationException(Strings.SubscriptionNotValid);
            return subscription;
        }

        /// <summary>
        /// Stores the subscription, rebuilds the edition mediator and tells the program the
        /// edition changed.
        /// </summary>
        private void Activate(ProPaidSubscription subscription)
        {
            TheApp.Instance.AppState.Subscription = subscription;
            TheApp.Instance.AppState.Save();
            IocContainer.ResetEditionMediatorSingleton();
            TheApp.Instance.FireOnEditionChangedEvent();
            SetState(ActivationWizardState.End);
        }

        private void ShowError(Exception exc)
        {
            string title = Strings.AnErrorOccurred;
            string text;
            var webException = exc as WebException;
            if (exc is NoNetworkAvailableException)
            {
                title = Strings.MessageTitleNoNetworkConnection;
                text = Strings.NoInternetConnection;
            }
            else if (exc is NoSubscriptionReceivedException)
            {
                text = Strings.NoActivationCodeReceivedFromTheServer;
            }
            else if (exc is TimeoutException || (webException != null && webException.Status == WebExceptionStatus.Timeout))
            {
                text = Strings.CheckActivationCodeTimeout;
            }
            else if (webException != null)
            {
                var response = webException.Response as HttpWebResponse;
                text = response != null
                    ? string.Format(CultureInfo.CurrentCulture, Strings.CheckActivationCodeErrorWebHttp, (int)response.StatusCode, response.StatusDescription)
                    : string.Format(CultureInfo.CurrentCulture, Strings.CheckActivationCodeErrorWeb, webException.Message);
            }
            else
            {
                title = Strings.AnErrorOccurredCheckingActivationCode;
                text = exc.Message;
            }
            view.ErrorTitleText = title;
            view.ErrorText = text;
            SetState(ActivationWizardState.Error);
        }

        public void TryAgain()
        {
            view.EnableDisableGetActivationCodeTabControls(true);
            SetState(ActivationWizardState.AskForActivationCode);
        }

        /// <summary>
        /// Opens the purchase page, where an activation code is bought; the command runs once the
        /// view has closed.
        /// </summary>
        public void NewMethod()
        {
            view.SafeInvokeCommand(() => TheApp.Instance.Commands.Invoke(CommandType.PurchaseOnVssCom));
        }

        private void SetState(ActivationWizardState newState)
        {
            state = newState;
            switch (newState)
            {
                case ActivationWizardState.AskForActivationCode:
                    view.Wizard_AskForActivationCode();
                    break;
                case ActivationWizardState.End:
                    view.Wizard_End();
                    break;
                case ActivationWizardState.Error:
                    view.Wizard_Error();
                    break;
            }
        }
    }
}
