/*
 * Shows the credentials dialog modally over the given owner and returns the settings the user
 * entered, or null when the dialog closes with anything other than OK.
 */
using BrameVel.BL.Mozscape;
using System.Windows.Forms;
using BrameVel.WinFormGui.Forms;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.Mozscape
{
    public static class MozUtilsUI
    {
        public delegate MozCredentialsHolder GetMozCredentialsFromFormDelegate(object parent);

        public static MozCredentialsHolder GetMozCredentialsFromForm(object parent)
        {
            // parent must implement IWin32Window, or this cast throws.
            var parentWin32 = (IWin32Window)parent;
            DialogResult dr;
            using (var form = new MozscapeAuthForm())
            {
                dr = form.ShowDialog(parentWin32);
                if (dr != DialogResult.OK)
                {
                    return null;
                }

                return form.ReadUISettings();
            }
        }
    }
}
