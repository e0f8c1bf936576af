/*
 * Enables or disables each direct child control of a tab page, leaving the page's own Enabled flag
 * unchanged.
 */
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Forms
{
    static class TabPageExtension
    {
        public static void EnableTab(this TabPage page, bool enable)
        {
            foreach (Control ctl in page.Controls)
                ctl.Enabled = enable;
        }
    }
}
