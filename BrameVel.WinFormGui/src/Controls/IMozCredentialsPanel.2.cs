/*
 * Declares the Mozscape credentials panel. It covers access ID and secret key text, the account
 * type label, error display per field and on the test button, test button and progress bar state,
 * and message boxes. IsDesignMode and IsDisposed report whether the panel is live.
 */
using System.Windows.Forms;

using BrameVel.WinFormGui.Helpers; 
using BrameVel.BL.Mozscape;
using BrameVel.Spider.DB.Trees;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Controls
{
    #region interfaces
    
    public interface IMozCredentialsPanel
    {
        void SetAccountTypeText(string txt);
        string AccessIdText { get; set; }
        string SecretKeyText { get; set; }
        void SetEnabled(bool enabled);
        void SetTxtAccessIdAsActiveControl();
        bool IsDesignMode { get;}
        void SetErrorOnAccessId(string errorMessage);
        void SetErrorOnSecretKey(string errorMessage);
        void SetErrorOnTestButton(string errorMessage);
        void ClearErrorProvider();
        void SetTestButtonEnabled(bool enabled);
        void SetTestProgressBarVisibility(bool visible);
        void ShowInfoMessageBox(string title, string message);
        void ShowErrorMessageBox(string title, string message);
        bool IsDisposed { get;}
    }
   
    #endregion
}
