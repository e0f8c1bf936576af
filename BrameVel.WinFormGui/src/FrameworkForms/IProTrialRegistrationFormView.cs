/*
 * Describes the professional trial registration form a controller steps through. The steps mirror
 * the registration wizard states: ask for an e-mail, then ask for the activation code with that
 * e-mail passed along, then end or show an error. Errors are set and cleared separately for the
 * e-mail and the code. The form also reports whether it is available.
 */
using System;
using System.Windows.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.GuiInterfaces;

namespace BrameVel.WinFormGui.FrameworkForms
{
    public interface IProTrialRegistrationFormView
    {
        string ExplainRegistrationText { get; set; }
        /// <summary>
        /// Readable only, unlike the explanation text above it.
        /// </summary>
        string ActivateProfessionalEditionText { get;  }
        string ErrorTitleText { set; }
        string ErrorText { set; }
        bool ShowAtStartupChecked { get; set; }
        string FormText { set; }
        string FormName { get; }
            
        string ActivationCodeText { get; set; }
        string EmailText { get; set; }
        void SetEMailError(string error);
        void ClearEMailError();
        void SetActivationCodeError(string error);
        void ClearActivationCodeError();
        void EnableDisableGetActivationCodeTabControls(bool enable);
        void OnError(Action<Exception> onError, Exception e);
        void OnSucces(Action onSuccess);
        void Wizard_AskForEmail();
        /// <summary>
        /// Takes the e-mail gathered in the previous step.
        /// </summary>
        void Wizard_AskForActivationCode(string eMail);
        void Wizard_End();
        void Wizard_Error();
        bool IsFormAvailable { get; }

    }
}
