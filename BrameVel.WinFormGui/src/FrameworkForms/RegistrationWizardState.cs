/*
 * Lists the trial registration wizard's steps: asking for an e-mail comes before asking for the
 * activation code, and None stays 0 as the unset default.
 */
using System.Windows.Forms;
using BrameVel.WinFormGui.AppServiceReference;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.FrameworkForms
{
    public enum RegistrationWizardState
    {
        None = 0,
        AskForEmail,
        AskForActivationCode,
        End,
        Error,
    }
}
