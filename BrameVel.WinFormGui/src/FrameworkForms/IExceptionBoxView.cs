/*
 * Lets the exception dialog's controller read the e-mail, opt-in flag and description, mark or
 * clear field errors, show message boxes and set the dialog result.
 */
namespace BrameVel.WinFormGui.FrameworkForms
{
    public interface IExceptionBoxView
    {
        string EMailText { get; set; }
        bool EMailEnabled { set; }
        bool EmailChecked { get; }
        void EMailSelect(int pos, int length);
        void EMailSetError(string errorMsg);
        void EMailCancelError();
        string DescriptionText { get; }
        void DescriptionSetError(string errorMsg);
        void DescriptionCancelError();
        bool ShowMessageBoxRetry(string body, string title);
        void ShowMessageBoxError(string body, string title);
        void ShowMessageBoxInfo(string body, string title);
        void SetDialogResult(bool canSurvive);
    }
}
