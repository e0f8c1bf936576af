/*
 * Holds the logic of the error-report dialog. It checks the optional reply e-mail and the
 * description, sends the exception with them to the crash server (offering a retry when the
 * server cannot be reached), and then closes the dialog through SetDialogResult, telling the
 * caller whether the program can go on running. Links in the explanation open in the browser.
 */
using System;
using System.Net.Mail;
using System.Net.NetworkInformation;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.FrameworkForms
{
    public class ExceptionBoxController
    {
        private readonly IExceptionBoxView view;
        private readonly Exception exception;

        /// <summary>
        /// Called by the view before its controls exist, so nothing here touches the view.
        /// </summary>
        public ExceptionBoxController(IExceptionBoxView view, Exception exception)
        {
            this.view = view;
            this.exception = exception;
        }

        /// <summary>
        /// Sends the report and closes the dialog. A bad e-mail keeps the dialog open; a failed
        /// send that the user does not retry closes it with the report not submitted.
        /// </summary>
        public void Send()
        {
            if (EMail_Validating())
                return;

            if (exception != null)
            {
                string eMail = view.EmailChecked ? view.EMailText.Trim() : null;
                string description = view.DescriptionText;
                bool retry = true;
                while (retry)
                {
                    retry = false;
                    if (!NetworkInterface.GetIsNetworkAvailable())
                    {
                        retry = view.ShowMessageBoxRetry(Strings.MessageBodyNoNetworkConnectionCrashReport, Strings.MessageTitleNoNetworkConnection);
                        if (!retry)
                            view.ShowMessageBoxError(Strings.ExceptionBoxNoCrashReportSubmitted, Strings.MessageTitleSorry4TheInconvenience);
                        continue;
                    }
                    try
                    {
                        new AppServiceHelper().SubmitExceptionToCrashServer(exception, eMail, description);
                    }
                    catch (Exception ex)
                    {
                        retry = view.ShowMessageBoxRetry(
                            string.Format(Strings.MessageErrorOccurredMask, ex.Message) + Environment.NewLine + Strings.RetryOrContactSoftwareProducer,
                            Strings.MessageTitleOpsss);
                        if (!retry)
                            view.ShowMessageBoxError(Strings.ExceptionBoxNoCrashReportSubmitted, Strings.MessageTitleSorry4TheInconvenience);
                    }
                }
            }

            view.SetDialogResult(CanSurvive(exception));
        }

        /// <summary>
        /// After running out of memory the program is left in no state to go on.
        /// </summary>
        private static bool CanSurvive(Exception exception)
        {
            return !(exception is OutOfMemoryException);
        }

        /// <summary>
        /// Returns true when the reply address is wanted but empty or malformed; the error is then
        /// shown on the box and its text selected.
        /// </summary>
        public bool EMail_Validating()
        {
            if (!view.EmailChecked)
                return false;

            string eMail = view.EMailText.Trim();
            if (eMail.Length == 0)
            {
                view.EMailSetError(Strings.EmptyEMailAddress);
                return true;
            }
            if (!IsValidEmailAddress(eMail))
            {
                view.EMailSetError(Strings.InvalidEMailAddress);
                view.EMailSelect(0, view.EMailText.Length);
                return true;
            }
            return false;
        }

        public void EMail_Validated()
        {
            view.EMailCancelError();
        }

        /// <summary>
        /// An empty description is only flagged; the report can still be sent.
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

        /// <summary>
        /// The e-mail box is usable only while the reply box is ticked; unticking it drops its
        /// error.
        /// </summary>
        public void Email_CheckedChanged()
        {
            view.EMailEnabled = view.EmailChecked;
            if (!view.EmailChecked)
                view.EMailCancelError();
        }

        public void TxtExplanation_LinkClicked(string linkText, IntPtr handle)
        {
            BrowserLauncher.Start(linkText, handle);
        }

        /// <summary>
        /// A well-formed address whose domain has a dot followed by at least two characters.
        /// </summary>
        public static bool IsValidEmailAddress(string eMail)
        {
            if (string.IsNullOrWhiteSpace(eMail))
                return false;
            try
            {
                var address = new MailAddress(eMail);
                if (address.Address != eMail.Trim())
                    return false;
            }
            catch (FormatException)
            {
                return false;
            }
            string domain = eMail.Substring(eMail.LastIndexOf('@') + 1);
            int dot = domain.LastIndexOf('.');
            return dot > 0 && dot <= domain.Length - 3;
        }
    }
}
