/*
 * Drives the error-report dialog: it checks the reply address when the user wants an answer, sends
 * the report with the exception to the app service (offering to retry when that fails), thanks the
 * user, and ends the dialog telling whether the program can go on. Only a controlled exception
 * lets the program go on; after any other the program shuts down.
 */
using System;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.ServiceModel;
using BrameVel.Spider.Exceptions;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.FrameworkForms
{
    public class ExceptionBoxController
    {
        private readonly IExceptionBoxView view;
        private readonly Exception exception;

        public ExceptionBoxController(IExceptionBoxView view, Exception exception)
        {
            this.view = view;
            this.exception = exception;
        }

        private bool CanSurvive
        {
            get { return exception == null || exception is ControlledException; }
        }

        public static bool IsValidEmailAddress(string eMail)
        {
            if (string.IsNullOrWhiteSpace(eMail))
                return false;
            try
            {
                return new MailAddress(eMail).Address == eMail.Trim();
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// True when the reply address is wanted and is not valid, which keeps the focus there.
        /// </summary>
        public bool EMail_Validating()
        {
            if (!view.EmailChecked || IsValidEmailAddress(view.EMailText))
                return false;
            view.EMailSetError(string.IsNullOrWhiteSpace(view.EMailText) ? Strings.EmptyEMailAddress : Strings.InvalidEMailAddress);
            view.EMailSelect(0, (view.EMailText ?? string.Empty).Length);
            return true;
        }

        public void EMail_Validated()
        {
            view.EMailCancelError();
        }

        /// <summary>
        /// An empty description is pointed out, but does not stop the report.
        /// </summary>
        public void Description_Validating()
        {
            if (string.IsNullOrWhiteSpace(view.DescriptionText))
                view.DescriptionSetError(Strings.MissingExceptionHowToDescription);
        }

        public void Description_Validated()
        {
            if (!string.IsNullOrWhiteSpace(view.DescriptionText))
                view.DescriptionCancelError();
        }

        public void Email_CheckedChanged()
        {
            view.EMailEnabled = view.EmailChecked;
            if (!view.EmailChecked)
                view.EMailCancelError();
        }

        public void TxtExplanation_LinkClicked(string link, IntPtr handle)
        {
            BrowserLauncher.Start(link, handle);
        }

        public void Send()
        {
            if (EMail_Validating())
                return;
            string title = Strings.MessageTitleError;
            string eMail = view.EmailChecked ? view.EMailText : null;
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                view.ShowMessageBoxError(Strings.MessageBodyNoNetworkConnectionCrashReport, title);
                Finish(false);
                return;
            }
            while (true)
            {
                try
                {
                    new AppServiceHelper().SubmitExceptionToCrashServer(exception ?? new Exception(), eMail, view.DescriptionText);
                    Finish(true);
                    return;
                }
                catch (Exception ex) when (ex is CommunicationException || ex is TimeoutException)
                {
                    if (!view.ShowMessageBoxRetry(Strings.ExceptionBoxEvenMoreEmbarassing, title))
                    {
                        Finish(false);
                        return;
                    }
                }
            }
        }

        private void Finish(bool submitted)
        {
            string message = submitted ? Strings.ExceptionBoxThanks4Helping : Strings.ExceptionBoxNoCrashReportSubmitted;
            if (!CanSurvive)
                message += Environment.NewLine + Strings.ExceptionBoxProgramWillShutDown;
            view.ShowMessageBoxInfo(message, Strings.MessageTitleInformation);
            view.SetDialogResult(CanSurvive);
        }
    }
}
