/*
 * Drives the update dialog. A release handed in through LastUpdate (as at startup) is shown as
 * it is, with the notice that the program will close; otherwise the app service is asked for the
 * latest release, with retry or cancel when the network or the service fails. A downloadable
 * release shows its version and a link to the download page.
 */
using System;
using System.Globalization;
using System.Net.NetworkInformation;
using BrameVel.WinFormGui.AppServiceReference;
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
        /// Set by a caller that already holds the latest release; the dialog then shows it without
        /// asking the service and announces the forced update.
        /// </summary>
        public ProductReleaseDownloadable LastUpdate { get; set; }

        public void OnFormShown()
        {
            view.CurrentVersionText = AboutBoxController.AssemblyVersion.ToString();
            bool forced = LastUpdate != null;
            if (!forced && !AskLatestRelease())
            {
                view.CloseIt();
                return;
            }

            ProductReleaseDownloadable release = LastUpdate;
            view.UpdateVersionText = release.ProductVersion ?? string.Empty;
            if (release.IsReleaseDownloadable)
            {
                string advice = forced
                    ? Strings.CheckForUpdatesUpdateWillBeForced + Environment.NewLine + Strings.CheckForUpdatesProgramWillClose
                    : Strings.CheckForUpdatesUpdateIsRecommended;
                view.MessageText = Strings.CheckForUpdatesNewVersionAvailable + Environment.NewLine + advice
                    + Environment.NewLine + Strings.CheckForUpdatesPleaseDownloadAndInstall;
                view.LinkDownloadPageText = SiteURL.GetPageUrl(SiteURL.SitePage.HomePage);
                view.LinkDownloadPageVisible = true;
            }
            else
            {
                view.MessageText = Strings.CheckForUpdatesNoUpdatesAvailable;
                view.LinkDownloadPageVisible = false;
            }
        }

        /// <summary>
        /// Returns false when the user gives up after a failure.
        /// </summary>
        private bool AskLatestRelease()
        {
            while (true)
            {
                if (!NetworkInterface.GetIsNetworkAvailable())
                {
                    if (view.ShowRetryCancelMessageBox(Strings.MessageTitleNoNetworkConnection, Strings.MessageBodyNoNetworkConnectionCheck4Updates))
                        continue;
                    return false;
                }

                Exception occurredException;
                ProductReleaseDownloadable release = new AppServiceHelper().CheckForUpdates(out occurredException);
                if (occurredException == null && release != null)
                {
                    LastUpdate = release;
                    return true;
                }

                string message = occurredException is TimeoutException
                    ? Strings.CheckForUpdatesTimeout
                    : string.Format(CultureInfo.CurrentCulture, Strings.CheckForUpdatesExceptionOccurredMask,
                        occurredException != null ? occurredException.Message : string.Empty);
                if (!view.ShowRetryCancelMessageBox(Strings.CheckForUpdates, message))
                    return false;
            }
        }

        public void LinkDownloadPageClicked()
        {
            BrowserLauncher.LaunchTaggedUrl(SiteURL.GetPageUrl(SiteURL.SitePage.HomePage), CampaignTag.CheckForUpdates, view.GetHandle());
        }
    }
}
