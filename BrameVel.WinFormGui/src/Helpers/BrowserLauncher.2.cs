/*
 * Opens a URL through Process.Start, optionally first appending UTM query parameters that name the
 * source, the medium and a campaign tag.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;

namespace BrameVel.WinFormGui.Helpers
{
    public class BrowserLauncher
    {
        public static void LaunchTaggedUrl(string url, CampaignTag campaign, IntPtr handle)
        {
            string brameVelSiteTaggedUrl = string.Format(CultureInfo.InvariantCulture,
                "{0}?utm_source=BrameVelStudio&utm_medium=ClientApp&utm_campaign={1}",
                url, campaign);

            Start(brameVelSiteTaggedUrl, handle);
        }

        public static void Start(string url, IntPtr handle)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(url);
            // ErrorDialog asks Windows to show its own error message, owned by the given window,
            // if the URL cannot be opened; the Win32Exception from the start is then caught here.
            startInfo.ErrorDialog = true;
            startInfo.ErrorDialogParentHandle = handle;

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
