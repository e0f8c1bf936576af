/*
 * Opens URLs through the shell with ProcessStartInfo, optionally adding campaign query parameters,
 * and parents the system error dialog shown on failure to the given window.
 */
using System;
using System.Diagnostics;
using System.Globalization;

namespace BrameVelHelp
{
    public enum CampaignTag
    {
        MainMenu,
        StartPage,
        AboutBox,
        CheckForUpdates,
        IntegratedHelp
    }

    public class BrowserLauncher
    {
        public static void LaunchTaggedUrl(string url, CampaignTag campaign, IntPtr handle)
        {
            // The enum name becomes the campaign value, e.g. IntegratedHelp, appended after the
            // url with utm_source and utm_medium.
            string tag = string.Format(CultureInfo.InvariantCulture,
            "{0}?utm_source=BrameVelStudio&utm_medium=ClientApp&utm_campaign={1}", url, campaign);

            Start(tag, handle);
        }

        public static void Start(string url, IntPtr handle)
        {
            var psi = new ProcessStartInfo(url)
            {
                ErrorDialog = true
            };

            // always specify the parent handle
            psi.ErrorDialogParentHandle = handle;

            // A failed launch is reported only by the error dialog; the exception itself is
            // swallowed.
            try
            {
                // start the url browser with Process object
                Process.Start(psi);
            }
            catch (System.ComponentModel.Win32Exception) { }
        }
    }
}
