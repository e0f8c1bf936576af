/*
 * Sends the user's feedback to the app service. The message must not be empty and, when a reply
 * is wanted, the e-mail must be well formed; a missing network, a timeout or a web error is told
 * to the user, who may try again after a timeout. The form closes once the message is delivered.
 */
using System;
using System.Globalization;
using System.Net;
using System.Net.NetworkInformation;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.FrameworkForms
{
    public class GiveFeedbackFormController
    {
        private readonly IGiveFeedbackFormView view;

        public GiveFeedbackFormController(IGiveFeedbackFormView view)
        {
            this.view = view;
        }

        public void Send()
        {
            string replyTo = null;
            if (view.EmailChecked)
            {
                replyTo = view.EMailText.Trim();
                if (replyTo.Length == 0)
                {
                    view.EMailError(Strings.EmptyEMailAddress);
                    return;
                }
                if (!ExceptionBoxController.IsValidEmailAddress(replyTo))
                {
                    view.EMailError(Strings.InvalidEMailAddress);
                    view.EMailSelect(0, view.EMailText.Length);
                    return;
                }
            }
            view.EMailError(string.Empty);

            string message = view.DescriptionText;
            if (string.IsNullOrWhiteSpace(message))
            {
                view.DescriptionError(Strings.EmptyFeedbackMessage);
                return;
            }
            view.DescriptionError(string.Empty);

            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                view.ShowMessageBoxWarning(Strings.GiveFeedbackCannotSendNotInternet, Strings.MessageTitleNoNetworkConnection);
                return;
            }

            while (true)
            {
                try
                {
                    new AppServiceHelper().SendMessage(message, replyTo);
                    view.ShowMessageBoxInfo(Strings.GiveFeedbackThankYou, Strings.MessageTitleThankYou);
                    view.CloseForm();
                    return;
                }
                catch (TimeoutException)
                {
                    if (!view.ShowMessageBoxTryCancel(Strings.GiveFeedbackTimeoutNotDeliveredMayBe, Strings.MessageTitleOpsss))
                    {
                        view.ShowMessageBoxWarning(Strings.GiveFeedbackTimeoutNotDelivered, Strings.MessageTitleSorry4TheInconvenience);
                        return;
                    }
                }
                catch (WebException we)
                {
                    var response = we.Response as HttpWebResponse;
                    string text = response != null
                        ? string.Format(CultureInfo.CurrentCulture, Strings.GiveFeedbackErrorWebHttp, (int)response.StatusCode, response.StatusDescription)
                        : string.Format(CultureInfo.CurrentCulture, Strings.GiveFeedbackErrorWeb, we.Message);
                    view.ShowMessageBoxError(text, Strings.MessageTitleOpsss);
                    return;
                }
                catch (Exception ex)
                {
                    view.ShowMessageBoxError(string.Format(CultureInfo.CurrentCulture, Strings.MessageErrorOccurredMask, ex.Message), Strings.MessageTitleOpsss);
                    return;
                }
            }
        }
    }
}
