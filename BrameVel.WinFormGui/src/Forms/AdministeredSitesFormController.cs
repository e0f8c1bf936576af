/*
 * Runs an ownership check with the checker matching the user's choice, then merges the results
 * into the shared administered site list. Each check configures its checker from stored app
 * credentials or from the view, fills a fresh dictionary keyed by site URI, and merges only when
 * the run succeeded. The HTTP authentication parameters are set by the form's dialog and passed to
 * the custom checker. The controller also writes the verification file, loads and stores the Bing
 * API key, and saves the list when the dialog closes.
 */
#region

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using BrameVel.BL.ConfigObjects;
using BrameVel.BL.Sites;
using BrameVel.Spider;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

#endregion

namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// RunCheck fills the given dictionary keyed by site URI; CanRunCheck returns false and sets
    /// the message when the checker lacks what it needs.
    /// </summary>
    public interface ISiteChecker
    {
        Task RunCheck(IDictionary<Uri, AdministeredSite> dic);

        bool CanRunCheck(ref string message);
    }

    public class AdministeredSitesFormController
    {
        #region Fields

        private IAdministeredSitesFormView view;

        /// <summary>
        /// HTTP authentication parameters.
        /// </summary>
        private HttpAuthParams httpAuthParams;

        #endregion

        #region Public Properties

        /// <summary>
        /// HTTP authentication parameters.
        /// </summary>
        public HttpAuthParams HttpAuthParams
        {
            get
            {
                return httpAuthParams;
            }

            set
            {
                this.httpAuthParams = value;
            }
        }

        #endregion

        /// <summary>
        /// One instance of each checker lives as long as the controller and is reconfigured at the
        /// start of every Check.
        /// </summary>
        GWTChecker gwtChecker = new GWTChecker();
        BingChecker bingChecker = new BingChecker();
        CustomChecker customChecker = new CustomChecker();

        #region Constructors and Destructors

        /// <summary>
        ///   Initializes a new instance of the <see cref="AdministeredSitesFormController" /> class.
        /// </summary>
        /// <param name="view"> </param>
        public AdministeredSitesFormController(IAdministeredSitesFormView view)
        {
            this.view = view;
            // The help prefix is the name of the AdministeredSites command.
            this.view.SetHelpPrefix(CommandType.AdministeredSites.ToString());
            RaiseVSSHelpEvent_AdministeredSites();
        }

        #endregion

        #region Public Methods and Operators

        public void OnFormLoad()
        {
            // Prefills the view from stored Bing credentials; the key is written back only after a
            // successful Bing check.
            var bingCredentials = TheApp.Instance.AppState.ApiKeys.BwtCredentials;
            view.BingApiKey = bingCredentials.ApiKey;
        }

        public async Task Check()
        {

            ISiteChecker siteChecker = null;

            if (view.IsGwt)
            {
                try
                {
                    // The credential getters may throw ApplicationException; it is reported and
                    // Check returns before the button is disabled, so the dialog stays usable.
                    gwtChecker.GCPClientId = TheApp.Instance.AppState.ApiKeys.GCPCredentials.Credentials.GetAccessID();
                    gwtChecker.GCPClientSecret = TheApp.Instance.AppState.ApiKeys.GCPCredentials.Credentials.GetSecretKey();
                    gwtChecker.GCPJsonServiceAccount = TheApp.Instance.AppState.ApiKeys.GCPCredentials.Credentials.GetJsonServiceAccount();

                }
                catch (ApplicationException ex)
                {
                    TheApp.Instance.CommonUIHelper.FireApplicationException(ex);
                    return;
                }

                siteChecker = gwtChecker;
            }
            else if (view.IsBwt)
            {
                bingChecker.BingApiKey = view.BingApiKey;
                siteChecker = bingChecker;
            }
            else if (view.IsCustomAuth)
            {
                // The typed address is converted to a Uri before the checker receives it.
                customChecker.CustUri = UrlHelper.GetUriFromAddressString(view.CustomAuthUri);
                customChecker.HttpAuthParams = httpAuthParams;
                siteChecker = customChecker;
            }

            // The checker is asked first; its message is shown and nothing is sent when it cannot run.
            string message = null;
            if (!siteChecker.CanRunCheck(ref message))
            {
                view.ShowErrorMessage(message);
                return;
            }

            // Each run gets a new dictionary, so the merge sees only this run's results.
            var uriSiteCache = new Dictionary<Uri, AdministeredSite>();

            view.EnableCheck = false;

            var currentUICulture = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = currentUICulture;
            Exception occurredExc = null;
            try
            {
                // Any exception from the checker is kept rather than rethrown, so the finally
                // block can report it after re-enabling the UI.
                await siteChecker.RunCheck(uriSiteCache);
            }
            catch (Exception exc)
            {
                occurredExc = exc;
                
            }
            finally
            {
                PostAdministeredSitesCheck(uriSiteCache, occurredExc);
            }
        }

        private void PostAdministeredSitesCheck(Dictionary<Uri, AdministeredSite> dic, Exception occurredExc)
        {
            // A dialog closed during the check gets no merge, no message and no key update.
            if (view.IsFormDisposed) return;
            if (occurredExc != null)
            {
                // On failure the stored list is left unchanged and only the button is restored.
                view.EnableCheck = true;
                view.ShowErrorMessage(occurredExc.Message);
            }
            else
            {
                var originalAdmSites = TheApp.Instance.AdministeredSites;

                // Action execution order matters: merge must go first.
                view.SafeMerge(() =>
                    AdministeredSite.MergeUpdatedList(originalAdmSites as IList<AdministeredSite>, dic));
                view.EnableCheck = true;

                view.ShowInformationMessage(Strings.AdministeredSitesUpdated);

                // The key is stored only after a successful Bing check, so a key whose check threw
                // is not remembered.
                if (view.IsBwt)
                {
                    var bingCredentials = TheApp.Instance.AppState.ApiKeys.BwtCredentials;
                    bingCredentials.ApiKey = view.BingApiKey;
                }
            }
        }

        public void OnFormClosed()
        {
            // Persists the list, including any merges made while the dialog was open.
            TheApp.Instance.AdministeredSites.Save();
        }

        public void SaveVerificationFile()
        {
            // The extension comes from the fixed file name, which also serves as the filter
            // pattern and default name.
            var extension = Path.GetExtension("BrameVel.SiteAdm.xml");
            string fileName = null;

            using (var sfd = new SaveFileDialog())
            {
                sfd.DefaultExt = extension.TrimStart('.');
                sfd.Filter = Strings.DialogFilterSaveVerificationFile + "|" + "BrameVel.SiteAdm.xml";
                sfd.FileName = "BrameVel.SiteAdm.xml";
                sfd.OverwritePrompt = true;
                sfd.CheckPathExists = true;
                sfd.Title = Strings.DialogTitleSaveVerificationFile;
                // Cancelling, or an empty name, leaves fileName null, and the method then returns
                // without writing.
                if (sfd.ShowDialog() == DialogResult.OK && sfd.FileName.Length > 0)
                {
                    fileName = sfd.FileName;
                }
            }

            if (String.IsNullOrEmpty(fileName)) return;

            // The verification document is built from this machine's hardware signature.
            var hwSignature = HWHelper.GetHWSignature();
            var document = AdministeredSite.GetSiteAdmXml(hwSignature);

            try
            {
                // An existing file is deleted before saving; IO and access errors are shown in the
                // view, and other exceptions propagate.
                if (File.Exists(fileName)) File.Delete(fileName);
                document.Save(fileName);
            }
            catch (IOException e)
            {
                var errMsg = String.Format(CultureInfo.CurrentCulture, Strings.MessageErrorOccurredMask, e.Message);
                view.ShowErrorMessage(errMsg);
            }
            catch (UnauthorizedAccessException e)
            {
                var errMsg = String.Format(CultureInfo.CurrentCulture, Strings.MessageErrorOccurredMask, e.Message);
                view.ShowErrorMessage(errMsg);
            }
        }

        #endregion

        internal void RaiseVSSHelpEvent_AdministeredSites()
        {
            TheApp.Instance.RaiseVSSHelpEvent(CommandType.AdministeredSites.ToString());
        }
    }
}
