/*
 * Lists the trial registration wizard's steps: asking for an e-mail comes before asking for the
 * activation code, and None stays 0 as the unset default.
 */
using System.Windows.Forms;
using BrameVel.Common;
using BrameVel.Redistribute;
using BrameVel.Redistribute.Activation;
using BrameVel.WinFormGui.AppServiceReference;
using BrameVel.WinFormGui.Controllers;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.Common.InversionOfControl;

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
