/*
 * Asks the user for link metrics API credentials through a modal MozscapeAuthForm. It returns what
 * the form read, or null when the dialog closes with anything other than OK.
 */
using BrameVel.BL.Mozscape;
using BrameVel.WinFormGui.Forms;

using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.Mozscape
{
    public static class MozUtilsUI
    {
        public delegate MozCredentialsHolder GetMozCredentialsFromFormDelegate(object parent);

        public static MozCredentialsHolder GetMozCredentialsFromForm(object parent)
        {
            // The parent must implement IWin32Window, or this cast throws InvalidCastException.
            IWin32Window win = (System.Windows.Forms.IWin32Window)parent;

            using (var frm = new MozscapeAuthForm())
            {
                var ret = frm.ShowDialog(win);
                if (ret != DialogResult.OK) 
                {
                    return null;
                }

                return frm.ReadUISettings();
            }
        }
    }
}
