/*
 * Opens a URL through the shell, optionally first appending fixed tracking query parameters that
 * name the campaign.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Helpers
{
	public class BrowserLauncher
	{
		public static void LaunchTaggedUrl(string url, CampaignTag campaign, IWin32Window owner)
		{
			string taggedUrl = string.Format(CultureInfo.InvariantCulture, "{0}?utm_source=BrameVelStudio&utm_medium=ClientApp&utm_campaign={1}", url, campaign);
			Start(taggedUrl, owner);
		}

		public static void Start(string url, IWin32Window owner)
		{
			// ErrorDialog lets Windows show its own error dialog, owned by the given window when
			// one is passed; the Win32Exception from a failed start is then swallowed.
			ProcessStartInfo startInfo = new ProcessStartInfo(url);
			startInfo.ErrorDialog = true;
			if (owner != null)
			{
				startInfo.ErrorDialogParentHandle = owner.Handle;
			}

			try
			{
				Process.Start(startInfo);
			}
			catch (Win32Exception)
			{
			}
		}
	}
}
