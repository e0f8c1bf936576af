/*
 * Drives the administered-sites form: it picks a site checker from the mode chosen in the view,
 * runs that check on a background thread, and merges the found sites into the application's stored
 * list. Check prepares the checker on the calling thread. The worker then fills a fresh
 * Uri-to-site dictionary and always hands it, with any exception, to PostAdministeredSitesCheck,
 * which updates the view and re-enables checking. The checker instances live in fields and are
 * reused across checks, each reconfigured before use. Other methods load and keep the Bing key,
 * save the site list on close and write a verification file.
 */
namespace BrameVel.WinFormGui.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using Resources;
    using BL.ConfigObjects;
    using BL.Sites;
    using BL.BWT;
    using Controls;
    using ObjectModel;
    using Spider;
    using Microsoft.Win32;
    using System.Xml;
    using Helpers;

    public class AdministeredSitesFormController
    {
        private IAdministeredSitesFormView view;
        private GwtAccountSwitcherController accountSwitcher;
        /// <summary>
        /// Set from outside before a custom-auth check; Check hands it to the custom checker
        /// unchanged.
        /// </summary>
        public HttpAuthParams HttpAuthParams { get; set; }

        private GWTChecker gwtChecker = new GWTChecker();
        private BingChecker bingChecker = new BingChecker();
        private CustomChecker customChecker = new CustomChecker();

        public AdministeredSitesFormController(IAdministeredSitesFormView view)
        {
            this.view = view;
            // The account switcher's controller is taken once here and later supplies the selected
            // GWT account.
            this.accountSwitcher = view.GetGwtAccountSwitcherView().Controller;
        }

        #region Form Methods

        public void OnFormLoad()
        {
            // Shows the stored Bing key so it need not be typed again; the view's key is written
            // back only after a successful Bing check.
            var bwtKeyHolder = TheApp.Instance.AppState.ApiKeys.BwtCredentials;
            view.BingApiKey = bwtKeyHolder.ApiKey;
        }

        public void Check()
        {
            ISiteChecker siteChecker = null;
            if (this.view.IsGwt)
            {
                GscTokenHolder gwtAccount = this.accountSwitcher.GetSelectedAccount();
                // With no account selected, the check silently does nothing.
                if (gwtAccount == null)
                {
                    return;
                }
                try
                {
                    // A token refresh failure is reported through the shared UI helper and aborts
                    // the check before the Check control is disabled.
                    gwtChecker.AccessToken = GwtOAuthFormController.GetFreshToken(gwtAccount);
                }
                catch (ApplicationException ex)
                {
                    TheApp.Instance.CommonUIHelper.FireApplicationException(ex);
                    return;
                }
                siteChecker = gwtChecker;
            }
            else if (this.view.IsBwt)
            {
                bingChecker.BingApiKey = this.view.BingApiKey;
                siteChecker = bingChecker;
            }
            else if (this.view.IsCustomAuth)
            {
                customChecker.CustUri = UrlHelper.GetUriFromAddressString(this.view.CustomAuthUri);
                customChecker.HttpAuthParams = this.HttpAuthParams;
                siteChecker = customChecker;
            }

            string cannotRunReason = string.Empty;
            // The checker fills in the reason text only when it refuses; that text is shown and
            // the check stops.
            if (!siteChecker.CanRunCheck(ref cannotRunReason))
            {
                this.view.ShowErrorMessage(cannotRunReason);
                return;
            }

            // A new dictionary per check, keyed by site Uri; the worker fills it, and
            // PostAdministeredSitesCheck reads it afterwards on the same thread.
            var uriSiteCache = new Dictionary<Uri, AdministeredSite>();
            
            // Disabled before the worker starts so a second check cannot overlap. Every path of
            // PostAdministeredSitesCheck that does not find the form disposed enables it again.
            this.view.EnableCheck = false;

            // Captured here and applied inside the worker so localized messages built there use
            // the user's UI language, not the new thread's default.
            var uiCulture = Thread.CurrentThread.CurrentUICulture;
            // The thread is marked as background, so it does not keep the process alive on exit.
            var thread = new Thread(() =>
                                        {
                                            Thread.CurrentThread.CurrentUICulture = uiCulture;
                                            Exception exc = null;

                                            try
                                            {
                                                siteChecker.RunCheck(uriSiteCache);
                                            }
                                            catch (Exception ex)
                                            {
                                                exc = ex;
                                            }
                                            finally
                                            {
                                                // Runs in finally so the view is updated whether
                                                // RunCheck succeeded or threw; note that it executes
                                                // on the worker thread.
                                                this.PostAdministeredSitesCheck(uriSiteCache, exc);
                                            }
                                        }) {IsBackground = true};
            thread.Start();
        }

        private void PostAdministeredSitesCheck(Dictionary<Uri, AdministeredSite> dic, Exception occurredExc)
        {
            // If the form closed while the check ran, the results are dropped and nothing is
            // merged.
            if (this.view.IsFormDisposed)
            {
                return;
            }

            if (occurredExc != null)
            {
                this.view.EnableCheck = true;
                this.view.ShowErrorMessage(occurredExc.Message);
                return;
            }

            IAdministeredSiteCollection<AdministeredSite> originalAdmSites = TheApp.Instance.AdministeredSites;
            // The merge goes through the view's SafeMerge, combining the found sites with the
            // application's current list.
            this.view.SafeMerge(() => AdministeredSite.MergeUpdatedList(originalAdmSites as IList<AdministeredSite>, dic));
            this.view.EnableCheck = true;
            this.view.ShowInformationMessage(Strings.AdministeredSitesUpdated);

            // The Bing key is persisted only after a successful Bing check, and it is read from
            // the view again at this point rather than reusing the value the checker used.
            if (this.view.IsBwt)
            {
                var bwtKeyHolder = TheApp.Instance.AppState.ApiKeys.BwtCredentials;
                bwtKeyHolder.ApiKey = this.view.BingApiKey;
            }
        }

        public void OnFormClosed()
        {
            // Changes merged during the session are saved once, when the form closes.
            TheApp.Instance.AdministeredSites.Save();
        }

        public void SaveVerificationFile()
        {
            // Yields ".xml"; the dialog's default extension becomes "xml".
            string fileExt = Path.GetExtension("BrameVel.SiteAdm.xml");
            // Stays null when the dialog is cancelled or returns an empty name, which ends the
            // method below.
            string fileName = null;
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.DefaultExt = fileExt.TrimStart('.');
                sfd.Filter = Strings.DialogFilterSaveVerificationFile + "|BrameVel.SiteAdm.xml";
                sfd.FileName = "BrameVel.SiteAdm.xml";
                sfd.OverwritePrompt = true;
                sfd.CheckPathExists = true;
                sfd.Title = Strings.DialogTitleSaveVerificationFile;
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    if (sfd.FileName.Length > 0)
                    {
                        fileName = sfd.FileName;
                    }
                }
            }
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            string keyFromHw = HWHelper.GetHWSignature();
            // The XML content comes from GetSiteAdmXml, given this machine's hardware signature.
            XmlDocument xmlDoc = AdministeredSite.GetSiteAdmXml(keyFromHw);
            try
            {
                // An existing file is deleted before saving; the dialog has already asked the user
                // to confirm overwriting it.
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
                xmlDoc.Save(fileName);
            }
            catch (IOException ioex)
            {
                string msg = string.Format(
                    CultureInfo.CurrentCulture, Strings.MessageErrorOccurredMask, ioex.Message);
                this.view.ShowErrorMessage(msg);
            }
            catch (UnauthorizedAccessException uaex)
            {
                string msg = string.Format(
                    CultureInfo.CurrentCulture, Strings.MessageErrorOccurredMask, uaex.Message);
                this.view.ShowErrorMessage(msg);
            }
        }

        #endregion


    
}

    #region SiteCheckers

    /// <summary>
    /// For Bing, an API key is the only precondition, and the search uses the current time and the
    /// application's proxy settings.
    /// </summary>
    internal class BingChecker : ISiteChecker
    {
        public string BingApiKey { get; set; }

        public bool CanRunCheck(ref string message)
        {
            if (string.IsNullOrEmpty(this.BingApiKey))
            {
                message = Strings.NoBWTKey;
                return false;
            }
            return true;
        }

        public void RunCheck(IDictionary<Uri, AdministeredSite> dic)
        {
            ProxySettings proxySettings = TheApp.Instance.AppState.ProxySettings;
            IDictionary<Uri, AdministeredSite> foundDdic = AdministeredSite.FindAdministeredSites(this.BingApiKey, DateTime.Now, proxySettings);
            foreach (KeyValuePair<Uri, AdministeredSite> pair in foundDdic)
            {
                // Indexer assignment overwrites an existing entry for the same Uri instead of
                // throwing, so a later result replaces an earlier one.
                dic[pair.Key] = pair.Value;
            }
        }
    }

    #endregion
}
