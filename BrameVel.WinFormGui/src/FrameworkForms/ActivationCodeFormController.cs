/*
 * Defines the activation-code wizard's steps and the view a controller drives through them.
 */
using System;
using System.Windows.Forms;
using BrameVel.WinFormGui.AppServiceReference;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.FrameworkForms
{
    /// <summary>
    /// None is 0, the default of an unset field; each later state has a matching Wizard_ method on
    /// the view that shows that step.
    /// </summary>
    public enum ActivationWizardState
    {
        None = 0,
        AskForActivationCode,
        End,
        Error,
    }
    public interface IActivationCodeFormView
    {
        void Wizard_AskForActivationCode();
        void Wizard_End();
        void Wizard_Error();
        string ErrorTitleText { set; }
        string ErrorText { set; }
        /// <summary>
        /// The code is read-only here; errors on it are set and cleared through the two methods
        /// below.
        /// </summary>
        string ActivationCodeText { get; }
        void ClearActivationCodeError();
        void SetActivationCodeError(string error);
        void EnableDisableGetActivationCodeTabControls(bool enable);
        void OnError(Action<Exception> onError, Exception e);
        void OnSucces(Action onSuccess);
        void SafeInvokeCommand(Action action);
    }

}
