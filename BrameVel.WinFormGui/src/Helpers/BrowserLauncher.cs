/*
 * Opens a URL through the Windows shell, optionally after appending campaign tracking query
 * parameters.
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
            // Appends a new query string starting with "?", so url is expected to carry none of
            // its own; the campaign is written as its ToString text.
            string taggedUrl = string.Format( CultureInfo.InvariantCulture, "{0}?utm_source=CrawlerDeskApp&utm_medium=ClientApp&utm_campaign={1}", url,campaign );
            Start(taggedUrl, handle);
        }

        public static void Start(string url, IntPtr handle)
        {
            ProcessStartInfo sInfo = new ProcessStartInfo(url);
            // With ErrorDialog set, the shell reports launch failures in a dialog owned by the
            // window behind handle.
            sInfo.ErrorDialog = true;
            // A Win32Exception from the launch is swallowed, so the caller gets no failure signal.
            try
            {
                sInfo.ErrorDialogParentHandle = handle;
                Process.Start(sInfo);
            }
            catch (Win32Exception)
            {
                // uac disabled
            }
        }


    }
}
