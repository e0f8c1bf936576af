/*
 * Drives the feedback window: it checks that there is a message and, when the user wants an
 * answer, a valid reply address; then it sends the message to the app service, offering to retry
 * after a time-out, thanks the user and closes the window.
 */
using System;
using System.Globalization;
using System.Net.NetworkInformation;
using System.ServiceModel;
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

        /// <summary>
        /// Checks run in order: address, then message, then network, then sending. Each failure
        /// returns early and leaves the window open with the user's input.
        /// </summary>
        public void Send()
        {
            // Stays null when no answer is wanted, so SendMessage never receives the address box's
            // text in that case.
            string replyTo = null;
            if (view.EmailChecked)
            {
                replyTo = view.EMailText;
                if (!ExceptionBoxController.IsValidEmailAddress(replyTo))
                {
                    view.EMailError(string.IsNullOrWhiteSpace(replyTo) ? Strings.EmptyEMailAddress : Strings.InvalidEMailAddress);
                    // Selects all of the text so the user can retype it. A null text is treated as
                    // length 0.
                    view.EMailSelect(0, (replyTo ?? string.Empty).Length);
                    return;
                }
            }
            if (string.IsNullOrWhiteSpace(view.DescriptionText))
            {
                view.DescriptionError(Strings.EmptyFeedbackMessage);
                return;
            }
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                view.ShowMessageBoxWarning(Strings.GiveFeedbackCannotSendNotInternet, Strings.MessageTitleWarning);
                return;
            }
            // Repeats only after a time-out when the user chooses Retry.
            while (true)
            {
                try
                {
                    new AppServiceHelper().SendMessage(view.DescriptionText, replyTo);
                    view.ShowMessageBoxInfo(Strings.GiveFeedbackThankYou, Strings.MessageTitleInformation);
                    view.CloseForm();
                    return;
                }
                catch (TimeoutException)
                {
                    // Cancel keeps the window open and warns that the message was not delivered.
                    if (!view.ShowMessageBoxTryCancel(Strings.GiveFeedbackTimeoutNotDeliveredMayBe, Strings.MessageTitleWarning))
                    {
                        view.ShowMessageBoxWarning(Strings.GiveFeedbackTimeoutNotDelivered, Strings.MessageTitleWarning);
                        return;
                    }
                }
                catch (CommunicationException ex)
                {
                    // Not retried: the error shows the exception's message, and the window stays
                    // open.
                    view.ShowMessageBoxError(string.Format(CultureInfo.CurrentCulture, Strings.GiveFeedbackErrorWeb, ex.Message), Strings.MessageTitleError);
                    return;
                }
            }
        }
    }
}
