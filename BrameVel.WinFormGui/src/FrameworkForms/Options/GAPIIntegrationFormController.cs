/*
 * Loads, compares and saves the Google Cloud credentials shown by the integration settings view,
 * working against the global TheApp.Instance.AppState.ApiKeys.GCPCredentials holder. OnLoad copies
 * stored values into the view and sets a loaded flag. IsDirty and UpdateState both depend on that
 * flag and both require an edition mediator that permits Search Analytics data. Helper methods
 * read a service-account JSON file into the view, open console pages in the browser and clear the
 * on-disk OAuth token store.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

using Google.Apis.Util.Store;

using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public class GAPIIntegrationFormController
    {
        /// <summary>
        /// The view is only read or written through its interface properties; the controller never
        /// touches the form's controls directly.
        /// </summary>
        private IGAPIIntegrationFormView view;
        /// <summary>
        /// Resolved lazily from IocContainer on the first IsDirty or UpdateState call and cached
        /// after that.
        /// </summary>
        private IEditionMediator editionMediator;
        
        /// <summary>
        /// Set at the end of OnLoad. Until then IsDirty returns false and UpdateState does nothing,
        /// so empty fields are never saved over stored credentials.
        /// </summary>
        private bool loaded;

        public const string GoogleCloudPlatformCredentialsPage = "https://console.cloud.google.com/apis/credentials";

        #region Constructor of GAPIIntegrationFormController

        public GAPIIntegrationFormController(IGAPIIntegrationFormView view)
        {
            this.view = view;
        }

        #endregion

        #region OnLoad

        public void OnLoad()
        {
            ApiKeyHolder apiKeyHolder = TheApp.Instance.AppState.ApiKeys;
            // The view is filled only when the key holder exists and the GCP credentials holder
            // is non-null. Otherwise the fields keep their designer defaults.
            if (apiKeyHolder != null)
            {
                BrameVel.BL.GWT.GcpCredentialsHolder gcpCredentials = TheApp.Instance.AppState.ApiKeys.GCPCredentials;
                if (gcpCredentials != null)
                {
                    view.GCPClientId = gcpCredentials.Credentials.GetAccessID();
                    view.GCPClientSecret = gcpCredentials.Credentials.GetSecretKey();
                    view.GCPJsonServiceAccount = gcpCredentials.Credentials.GetJsonServiceAccount();
                    // Assigning the quota to the view goes through NumericUpDown.Value, so a
                    // stored value outside the control's range throws here.
                    view.IndexingAPIRequestsPerMin = gcpCredentials.Credentials.IndexingAPIRequestsPerMin;
                }
            }

            // Set even when nothing was copied, so later comparisons run against whatever the
            // fields hold.
            this.loaded = true;
        }

        #endregion

        #region UpdateJsonServiceAccount

        public void UpdateJsonServiceAccount()
        {
            ExportParams exportParams = new ExportParams();
            exportParams.Title = Strings.CrawlUrlListTitleImportFromCsv;
            exportParams.DefaultExt = "*.json";
            exportParams.Filter = "JSON Files|*.json";
            exportParams.Filters = new string[] { "JSON Files|.json" };
            exportParams.DefaultFilterIndex = 0;
            exportParams.FileName = Strings.Untitled;

            // The result is checked with File.Exists, which returns false for a null or empty
            // name, so a cancelled dialog simply returns.
            string jsonFileName = TheApp.Instance.CommonUIHelper.ShowOpenFileDialog(exportParams, view.GetParentWindow());

            if (!File.Exists(jsonFileName))
                return;

            using (FileStream fs = new FileStream(jsonFileName, FileMode.Open, FileAccess.Read))
            {
                using (StreamReader sr = new StreamReader(fs))
                {
                    // Only the view's text changes here. The JSON reaches stored credentials when
                    // UpdateState runs.
                    view.GCPJsonServiceAccount = sr.ReadToEnd();
                }
            }
        }
        #endregion

        public void NavigateGCPCredentialsPage(IntPtr handle)
        {
            BrowserLauncher.Start(GoogleCloudPlatformCredentialsPage, handle);
        }

        public void NavigateToIndexingAPIQuota(IntPtr handle)
        {
            string urlToNavigate = "https://console.cloud.google.com/apis/api/indexing.googleapis.com/quotas";

            BrowserLauncher.Start(urlToNavigate, handle);
        }


        #region SetClientId

        /// <summary>
        /// Unlike UpdateState, these setters write straight into the global credentials and
        /// silently do nothing when the holder is null.
        /// </summary>
        public void SetClientId(string clientId)
        {
            BrameVel.BL.GWT.GcpCredentialsHolder gcpCredentials = TheApp.Instance.AppState.ApiKeys.GCPCredentials;
            if (gcpCredentials != null)
            {
                gcpCredentials.Credentials.SetAccessID(clientId);
            }
        }
        #endregion

        #region SetClientSecret

        public void SetClientSecret(string clientSecret)
        {
            BrameVel.BL.GWT.GcpCredentialsHolder gcpCredentials = TheApp.Instance.AppState.ApiKeys.GCPCredentials;
            if (gcpCredentials != null)
            {
                gcpCredentials.Credentials.SetSecretKey(clientSecret);
            }
        }
        #endregion

        #region SetJsonServiceAccount

        public void SetJsonServiceAccount(string jsonServiceAccount)
        {
            BrameVel.BL.GWT.GcpCredentialsHolder gcpCredentials = TheApp.Instance.AppState.ApiKeys.GCPCredentials;
            if (gcpCredentials != null)
            {
                gcpCredentials.Credentials.SetJsonServiceAccount(jsonServiceAccount);
            }
        }
        #endregion

        #region IsDirty
        public bool IsDirty
        {
            get
            {
                // Order of checks: not loaded, then edition not permitted, then no stored
                // credentials. Each returns false before any field is compared.
                if (!this.loaded)
                {
                    return false;
                }

                this.editionMediator = this.editionMediator ?? IocContainer.GetEditionMediator();
                if (!this.editionMediator.CanAddGSearchAnalyticsData)
                {
                    return false;
                }

                AppState appState = TheApp.Instance.AppState;

                BrameVel.BL.GWT.GcpCredentialsHolder appStateGcpCredentials = appState.ApiKeys.GCPCredentials;

                // The id and secret are trimmed before comparing and saving, but the JSON text is
                // not.
                string gCPClientId = this.view.GCPClientId.Trim();
                string gCPClientSecret = this.view.GCPClientSecret.Trim();
                string gcpJsonServiceAccount = this.view.GCPJsonServiceAccount;
                int indexingAPIRequestsPerMin = this.view.IndexingAPIRequestsPerMin;

                // Dirty when any of the four values differs under an invariant-culture comparison.
                // For example, stored "abc" against typed "abc  " trims to equal and is not dirty,
                // while "Abc" is dirty.
                return ((appStateGcpCredentials != null) && (string.Compare(gCPClientId, appStateGcpCredentials.Credentials.GetAccessID(), StringComparison.InvariantCulture) != 0 || string.Compare(gCPClientSecret, appStateGcpCredentials.Credentials.GetSecretKey(), StringComparison.InvariantCulture) != 0 ||
                    string.Compare(gcpJsonServiceAccount, appStateGcpCredentials.Credentials.GetJsonServiceAccount(), StringComparison.InvariantCulture) != 0 || indexingAPIRequestsPerMin != appStateGcpCredentials.Credentials.IndexingAPIRequestsPerMin));
            }
        }
        #endregion

        #region UpdateState

        /// <summary>
        /// Uses the same gates and trimming as IsDirty, so a change reported as dirty is exactly
        /// what gets written.
        /// </summary>
        public void UpdateState(BrameVel.WinFormGui.Persistence.AppState appState)
        {
            if (!this.loaded)
                return;

            this.editionMediator = this.editionMediator ?? IocContainer.GetEditionMediator();
            if (this.editionMediator.CanAddGSearchAnalyticsData)
            {
                string gCPClientId = this.view.GCPClientId.Trim();
                string gCPClientSecret = this.view.GCPClientSecret.Trim();
                string gcpJsonServiceAccount = this.view.GCPJsonServiceAccount;
                int indexingAPIRequestsPerMin = this.view.IndexingAPIRequestsPerMin;

                // Writes into the passed appState. Nothing is created when its credentials holder
                // is null, so edits are dropped in that case.
                BrameVel.BL.GWT.GcpCredentialsHolder appStateGcpCredentials = appState.ApiKeys.GCPCredentials;
                if (appStateGcpCredentials != null)
                {
                    appStateGcpCredentials.Credentials.SetAccessID(gCPClientId);
                    appStateGcpCredentials.Credentials.SetSecretKey(gCPClientSecret);
                    appStateGcpCredentials.Credentials.SetJsonServiceAccount(gcpJsonServiceAccount);
                    appStateGcpCredentials.Credentials.IndexingAPIRequestsPerMin = indexingAPIRequestsPerMin;
                }
            }
        }

        #region InvalidateOAuth2Session

        /// <summary>
        /// Static because it needs no view or stored state, only an owner for the message box.
        /// </summary>
        public static async Task InvalidateOAuth2Session(object owner)
        {
            // With the second argument false, the folder name is resolved under the user's
            // application-data directory. ClearAsync deletes every file in it, so all cached OAuth
            // tokens are removed and the next API call must ask for consent again.
            FileDataStore fds = new FileDataStore(System.IO.Path.Combine("SampleVendor", "BrameVel", "AuthTokens"), false);
            await fds.ClearAsync();
            // Shown only after ClearAsync completes. If clearing throws, no message appears.
            TheApp.Instance.CommonUIHelper.ShowMessageBoxInfo(owner, Strings.MessageTitleInformation, BrameVel.WinFormGui.Resources.Strings.GAPIIntegration_OAuth2ConsentInvalidated);
        }
        #endregion
        #endregion
    }
}
