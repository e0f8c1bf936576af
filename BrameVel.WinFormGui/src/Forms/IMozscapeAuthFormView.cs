/*
 * Gives the controller the credentials read from the form and the form's controller.
 */
using BrameVel.BL.Mozscape;

namespace BrameVel.WinFormGui.Forms
{
    public interface IMozscapeAuthFormView
    {
        MozCredentialsHolder ReadUISettings();

        MozscapeAuthFormController Controller { get; }
    }
}
