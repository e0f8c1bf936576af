/*
 * Enables or disables every direct child control of a tab page together.
 */
namespace BrameVel.WinFormGui.Forms
{
    using System.Windows.Forms;

    internal static class TabPageExtension
	{
		public static void EnableTab(this TabPage page, bool enable)
		{
			foreach (Control ctl in page.Controls)
				ctl.Enabled = enable;
		}
	}
}
