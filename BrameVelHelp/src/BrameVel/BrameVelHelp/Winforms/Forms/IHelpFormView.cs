/*
 * Callbacks HelpFormController needs from whatever view shows the help pages.
 */
using System;

namespace BrameVel.BrameVelHelp.Winforms.Forms
{
    public interface IHelpFormView
    {
        void NavigateTo(Uri uri);
        void ScrollToContent();
        bool ShowMessageBoxYesNo(string caption, string message);
    }
}
