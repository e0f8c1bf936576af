/*
 * Lets the feedback form's controller read the e-mail, opt-in flag and description, flag field
 * errors, select e-mail text, show message boxes and close the form; unlike the exception dialog,
 * it has no member for clearing an error.
 */
namespace BrameVel.WinFormGui.FrameworkForms
{
    public interface IGiveFeedbackFormView
    {
        string EMailText { get;  }
        bool EmailChecked { get;  }
        void EMailError(string message);
        void EMailSelect(int start, int length);
        string DescriptionText { get;  }
        void DescriptionError(string message);
        bool ShowMessageBoxTryCancel(string message, string title);
        void ShowMessageBoxWarning(string message, string title);
        void ShowMessageBoxError(string message, string title);
        void ShowMessageBoxInfo(string message, string title);
        void CloseForm();
    }
}
