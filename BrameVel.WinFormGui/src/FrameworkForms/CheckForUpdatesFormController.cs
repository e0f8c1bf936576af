/*
 * Drives the update check window. With no answer handed over it asks the app service, offering to
 * retry when the service cannot be reached. It then shows the installed and the offered version:
 * when a newer release can be downloaded it asks the user to download and install it, and links
 * to the download page; otherwise it says there is no update.
 */
using System;
using System.Globalization;
using BrameVel.WinFormGui.AppServiceReference;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.FrameworkForms
{
    public class CheckForUpdatesFormController
    {
        private readonly ICheckForUpdatesFormView view;

        public CheckForUpdatesFormController(ICheckForUpdatesFormView view)
        {
            this.view = view;
        }

        /// <summary>
        /// The answer of an update check made before the window opened; null makes the window ask.
        /// </summary>
        public ProductReleaseDownloadable LastUpdate { get; set; }

        public void OnLoad()
        {
            // Set before the window opens only at startup, when the program closes after it.
            bool programWillClose = LastUpdate != null;
            while (LastUpdate == null)
            {
                Exception ex;
                ProductReleaseDownloadable update = new AppServiceHelper().CheckForUpdates(out ex);
                if (ex == null)
                {
                    LastUpdate = update;
                    break;
                }
                string message = ex is TimeoutException
                    ? Strings.CheckForUpdatesTimeout
                    : string.Format(CultureInfo.CurrentCulture, Strings.CheckForUpdatesExceptionOccurredMask, ex.Message);
                if (!view.ShowRetryCancelMessageBox(Strings.CheckForUpdates, message))
                {
                    view.CloseIt();
                    return;
                }
            }

            view.CurrentVersionText = AppServiceHelper.GetInstalledProductInfo().Version.ToString();
            view.UpdateVersionText = LastUpdate.ProductVersion ?? string.Empty;
            if (LastUpdate.IsReleaseDownloadable)
            {
                view.MessageText = Strings.CheckForUpdatesNewVersionAvailable + Environment.NewLine + Strings.CheckForUpdatesPleaseDownloadAndInstall
                    + (programWillClose ? Environment.NewLine + Strings.CheckForUpdatesProgramWillClose : string.Empty);
                view.LinkDownloadPageText = SiteURL.GetPageUrl(SiteURL.SitePage.HomePage);
                view.LinkDownloadPageVisible = true;
            }
            else
            {
                view.MessageText = Strings.CheckForUpdatesNoUpdatesAvailable;
                view.LinkDownloadPageVisible = false;
            }
        }

        public void OpenDownloadPage()
        {
            BrowserLauncher.LaunchTaggedUrl(SiteURL.GetPageUrl(SiteURL.SitePage.HomePage), CampaignTag.CheckForUpdates, view.GetHandle());
        }
    }
}
