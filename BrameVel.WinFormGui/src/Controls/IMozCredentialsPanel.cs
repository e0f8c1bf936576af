/*
 * Lets a controller drive a Moz credentials panel: it reads and writes the access ID and secret
 * key, enables the panel, sets errors on each field or on the test button, toggles the test button
 * and its progress bar, and shows message boxes. IsDesignMode and IsDisposed report the control's
 * state.
 */
namespace BrameVel.WinFormGui.Controls
{
    public interface IMozCredentialsPanel
    {
        void SetAccountTypeText(string txt);
        string AccessIdText { get; set; }
        string SecretKeyText { get; set; }

        void SetEnabled(bool enabled);
        void SetTxtAccessIdAsActiveControl();

        bool IsDesignMode { get; }

        bool IsDisposed { get; }

        void SetErrorOnAccessId(string errorMessage);
        void SetErrorOnSecretKey(string errorMessage);
        void SetErrorOnTestButton(string errorMessage);
        void ClearErrorProvider();

        void SetTestButtonEnabled(bool enabled);
        void SetTestProgressBarVisibility(bool visible);

        void ShowInfoMessageBox(string title, string message);
        void ShowErrorMessageBox(string title, string message);
    }
}
