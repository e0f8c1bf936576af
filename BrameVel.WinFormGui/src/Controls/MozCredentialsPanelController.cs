/*
 * Drives a credentials panel through the IMozCredentialsPanel view. It fills the access ID and
 * secret key boxes from the saved application state, runs a background check of the typed keys,
 * and reports whether the panel differs from what is saved. A validator is created on first use;
 * it holds the current validation result and updates the account-type label whenever that result
 * changes. OnFormLoad must run first, because IsDirty and UpdateState do nothing until it sets
 * loaded. The testingCredentials flag, set by BtnTest_Click and cleared by the success or error
 * callback, keeps IsDirty and UpdateState from reading the validator while a check is running.
 */
using System;
using System.Net;
using BrameVel.BL.Mozscape;
using BrameVel.Spider;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Controls
{
    public class MozCredentialsPanelController
    {
        /// <summary>
        /// Set once in the constructor; every read of the text boxes and every message shown goes
        /// through it.
        /// </summary>
        private IMozCredentialsPanel view;
        /// <summary>
        /// Cached mediator. OnFormLoad and the edition-change handler refresh it, and IsDirty and
        /// UpdateState fetch it if it is still null, as when OnFormLoad ran in design mode and
        /// skipped it.
        /// </summary>
        private IEditionMediator editionMediator;
        /// <summary>
        /// True from the moment a check starts until OnSuccess or OnError runs.
        /// </summary>
        private bool testingCredentials;

        public MozCredentialsPanelController(IMozCredentialsPanel view) {
            this.view = view;
        }

        /// <summary>
        /// Stays false until OnFormLoad ends, so the TextChanged handlers return early for text set
        /// while the boxes are filled from saved state, instead of resetting the validation result.
        /// </summary>
        private bool processEvents;
        /// <summary>
        /// Set together with processEvents at the end of OnFormLoad; IsDirty returns false and
        /// UpdateState returns at once until then.
        /// </summary>
        private bool loaded;

        private MozCredentialValidator validator;
        /// <summary>
        /// Built on first use and seeded with the saved validation result, so an untouched panel
        /// starts with the result stored last time. The change handler is attached only inside this
        /// null check, so exactly one subscription exists.
        /// </summary>
        public MozCredentialValidator CredentialValidator {
            get {
                if (validator == null) {
                    MozCredentialsValidationResult initialResult = GetInitialResult();
                    validator = new MozCredentialValidator(initialResult);
                    validator.ValidationResultChanged += credentialValidator_ValidationResultChanged;
                }
                return validator;
            }
        }

        /// <summary>
        /// Runs on every validator result change, keeping the account-type label in step with the
        /// validator.
        /// </summary>
        private void credentialValidator_ValidationResultChanged(object sender, EventArgs e) {
            PopulateValidationResultText(CredentialValidator.ValidationResult);
        }

        /// <summary>
        /// Maps each known result to a localized label; an enum value not listed falls back to its
        /// ToString name.
        /// </summary>
        private void PopulateValidationResultText(MozCredentialsValidationResult validationResult) {
            string text;
            switch (validationResult) {
                case MozCredentialsValidationResult.NotValidated:
                    text = Strings.MozscapeOptionsFormNotValidated;
                    break;
                case MozCredentialsValidationResult.Free:
                    text = Strings.MozscapeOptionsFormFree;
                    break;
                case MozCredentialsValidationResult.Paid:
                    text = Strings.MozscapeOptionsFormPaid;
                    break;
                case MozCredentialsValidationResult.ErrorOnValidation:
                    text = Strings.MozscapeOptionsFormErrorOnValidation;
                    break;
                case MozCredentialsValidationResult.InvalidCredentials:
                    text = Strings.MozscapeOptionsFormInvalidCredentials;
                    break;
                default:
                    text = validationResult.ToString();
                    break;
            }
            view.SetAccountTypeText(text);
        }

        public const string MozscapeAccessPage = "https://moz.com/products/mozscape/access";
        /// <summary>
        /// The window handle is passed to BrowserLauncher together with the page address.
        /// </summary>
        public void BrowseMozscapeAccessPage(IntPtr handle) {
            BrowserLauncher.Start(MozscapeAccessPage, handle);
        }

        /// <summary>
        /// The mediator is fetched again rather than reused because the edition has changed; the
        /// panel is enabled only when the new edition allows adding these data.
        /// </summary>
        private void theApp_EditionChanged(object sender, EventArgs e) {
            editionMediator = IocContainer.GetEditionMediator();
            view.SetEnabled(editionMediator.CanAddMozscapeData);
        }

        public void OnFormLoad() {
            
            // Focus goes to the access ID box even in design mode, before the design-mode check.
            view.SetTxtAccessIdAsActiveControl();

            //Detect IDE mode
            if (!view.IsDesignMode) {
                //Check edition
                editionMediator = IocContainer.GetEditionMediator();
                view.SetEnabled(editionMediator.CanAddMozscapeData);

                //handle editionChanged events
                TheApp theApp = TheApp.Instance;
                // Removing before adding keeps a single subscription on the TheApp singleton if
                // OnFormLoad runs more than once; otherwise the handler would run once per extra
                // call.
                theApp.EditionChanged -= theApp_EditionChanged;
                theApp.EditionChanged += theApp_EditionChanged;

                // Set data
                if (editionMediator.CanAddMozscapeData)
                {
                    Persistence.AppState appState = TheApp.Instance.AppState;
                    MozCredentialsHolder cred = appState.ApiKeys.MozCredentials;

                    // With no saved holder the boxes keep whatever text they already had.
                    if (cred != null)
                    {
                        view.AccessIdText = cred.Credentials.GetAccessID();
                        view.SecretKeyText = cred.Credentials.GetSecretKey();
                    }

                    // The label shows the saved result here, before the validator exists; the
                    // validator gets the same value when it is first created.
                    MozCredentialsValidationResult validationResult = GetInitialResult();
                    PopulateValidationResultText(validationResult);
                }
            }

            processEvents = true;
            loaded = true;
        }

        /// <summary>
        /// Returns the result stored with the saved credentials, or NotValidated when none are
        /// saved.
        /// </summary>
        private MozCredentialsValidationResult GetInitialResult()
        {
            MozCredentialsValidationResult initialResult = MozCredentialsValidationResult.NotValidated;

            Persistence.AppState appState = TheApp.Instance.AppState;
            MozCredentialsHolder cred = appState.ApiKeys.MozCredentials;
            if (cred != null)
                initialResult = cred.ValidationResult;
            return initialResult;
        }

        /// <summary>
        /// True only when a saved holder exists and the trimmed text or the validator result
        /// differs from it. Example: saved ID "abc" and box text " abc " trim to equal values, so
        /// that alone is not dirty; box text "ABC" differs under the case-sensitive invariant
        /// comparison, so it is dirty. With no saved holder the panel is never dirty.
        /// </summary>
        public bool IsDirty {
            get {
                if (!loaded)
                    return false;

                if (editionMediator == null)
                    editionMediator = IocContainer.GetEditionMediator();

                //Check edition
                if (!editionMediator.CanAddMozscapeData)
                {
                    return false;
                }

                // Si estamos probando no debe dar dirty así garantizamos que las credenciales están actualizadas
                if (testingCredentials)
                {
                    return false;
                }

                Persistence.AppState appState = TheApp.Instance.AppState;
                MozCredentialsHolder cred = appState.ApiKeys.MozCredentials;

                string accessId = view.AccessIdText.Trim();
                string secretKey = view.SecretKeyText.Trim();

                return cred != null && (string.Compare(accessId, cred.Credentials.GetAccessID(), StringComparison.InvariantCulture) != 0
                    || string.Compare(secretKey, cred.Credentials.GetSecretKey(), StringComparison.InvariantCulture) != 0
                    ||
                                        CredentialValidator.ValidationResult != cred.ValidationResult);
            }
        }

        /// <summary>
        /// Copies the trimmed text and the current validator result into the given state's existing
        /// holder. Nothing is written when that holder is null or before OnFormLoad has run.
        /// </summary>
        public void UpdateState(Persistence.AppState appState) {
            if (!loaded)
                return;

            if (editionMediator == null)
                editionMediator = IocContainer.GetEditionMediator();

            // Si estamos probando no actualizamos el estado del credentialValidator porque estará en Validating
            // Además podría haber considerado validos unos datos insertados previos al click de prueba
            if (editionMediator.CanAddMozscapeData && !testingCredentials)
            {
                string accessId = view.AccessIdText.Trim();
                string secretKey = view.SecretKeyText.Trim();

                MozCredentialsHolder cred = appState.ApiKeys.MozCredentials;
                if (cred != null)
                {
                    cred.Credentials.SetAccessID(accessId);
                    cred.Credentials.SetSecretKey(secretKey);
                    cred.ValidationResult = CredentialValidator.ValidationResult;
                }
            }
        }

        /// <summary>
        /// Builds a fresh holder from the trimmed text and the current validator result without
        /// touching the saved application state.
        /// </summary>
        public MozCredentialsHolder ReadUISettings() {
            string accessId = view.AccessIdText.Trim();
            string secretKey = view.SecretKeyText.Trim();

            MozCredentialsHolder cred = new MozCredentialsHolder();
            MozCredentials credentials = cred.Credentials;
            credentials.SetAccessID(accessId);
            credentials.SetSecretKey(secretKey);
            cred.ValidationResult = CredentialValidator.ValidationResult;
            return cred;
        }

        /// <summary>
        /// Whitespace-only text counts as empty because of Trim. Only the first empty field gets an
        /// error mark because the method returns at once, so the secret key is flagged only after
        /// the access ID is filled.
        /// </summary>
        public bool AreCredentialFieldsNotEmpty() {
            string accessId = view.AccessIdText.Trim();
            string secretKey = view.SecretKeyText.Trim();

            if (string.IsNullOrEmpty(accessId))
            {
                view.SetErrorOnAccessId(Strings.ValidationMessageRequiredField);
                return false;
            }

            if (string.IsNullOrEmpty(secretKey))
            {
                view.SetErrorOnSecretKey(Strings.ValidationMessageRequiredField);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Passes only when the current result is Free or Paid; NotValidated, ErrorOnValidation and
        /// InvalidCredentials all put an error on the test button. The holder from ReadUISettings
        /// is used only for its result.
        /// </summary>
        public bool AreCredentialsTested() {
            MozCredentialsHolder cred = ReadUISettings();
            // Solo exigimos que las credenciales se verifiquen
            if (cred.ValidationResult != MozCredentialsValidationResult.Free &&
                cred.ValidationResult != MozCredentialsValidationResult.Paid)
            {
                view.SetErrorOnTestButton(Strings.ValidationMessage_PleaseVerifyCredentials);
                return false;
            }
            return true;
        }

        public void BtnTest_Click() {
            // Earlier error marks are cleared first, so a rerun shows only new ones.
            view.ClearErrorProvider();

            string accessId = view.AccessIdText.Trim();
            string secretKey = view.SecretKeyText.Trim();

            // With an empty field no check starts, and the flag, button and progress bar stay as
            // they were.
            if (!AreCredentialFieldsNotEmpty())
                return;

            MozCredentials credentials = new MozCredentials();
            credentials.SetAccessID(accessId);
            credentials.SetSecretKey(secretKey);

            // Multithreaded testing causes several events happening 
            // when the result changes. We need to know when we are testing
            // to disable events

            testingCredentials = true;

            IWebProxy proxy = TheApp.Instance.AppState.ProxySettings.GetProxy();
            // Configures and starts the same validator instance that holds the panel's result; the
            // two callbacks are the only places that clear testingCredentials.
            CredentialValidator
                .UseProxy(proxy)
                .SetCredentials(credentials)
                .OnSuccess(_ => OnSuccess())
                .OnError(x => OnError(x))
                .Execute();

            // The button stays disabled and the progress bar visible until one of the callbacks
            // restores them.
            view.SetTestButtonEnabled(false);
            view.SetTestProgressBarVisibility(true);
        }

        private void OnSuccess() {
            // The flag is cleared before the view is touched, so IsDirty and UpdateState work
            // again even when the form is already gone.
            testingCredentials = false;

            if (!view.IsDisposed) // If test is performed when form is closed it can throw.
            {
                view.SetTestButtonEnabled(true);
                view.SetTestProgressBarVisibility(false);

                var message = Strings.MessageSuccessExclamative;
                view.ShowInfoMessageBox(Strings.MessageTitleInformation, message);
            }
        }
        
        private void OnError(Exception ex) {
            // The message is built first; the error box is shown only while the view still exists.
            string message = GetErrorMessage(ex);

            testingCredentials = false;

            if (!view.IsDisposed) // If test is performed when form is closed it can throw.
            {
                view.SetTestButtonEnabled(true);
                view.SetTestProgressBarVisibility(false);
                view.ShowErrorMessageBox(Strings.MessageTitleError, message);
            }
        }

        /// <summary>
        /// Turns a failed check into display text. A 401 reply inside a protocol error gives the
        /// invalid-credentials text. Any other protocol error, a status not listed, or an exception
        /// that is not a WebException gives the exception's own Message.
        /// </summary>
        public static string GetErrorMessage(Exception ex) {
            WebException webEx = ex as WebException;
            if (webEx != null) {
                switch (webEx.Status) {
                    case WebExceptionStatus.ProtocolError:
                        HttpWebResponse rsp = webEx.Response as HttpWebResponse;
                        // When the response is missing or not HTTP, the status switch is skipped
                        // and the text falls back to ex.Message.
                        if (rsp != null) {

                            switch (rsp.StatusCode) {
                                case HttpStatusCode.Unauthorized:
                                    // 401
                                    return Strings.MozscapeOptionsFormInvalidCredentials;
                            }
                        }
                        break;
                    case WebExceptionStatus.Success: return LocStrings.NonExploredReasonSuccess;
                    case WebExceptionStatus.NameResolutionFailure: return LocStrings.NonExploredReasonNameResolutionFailure;
                    case WebExceptionStatus.ConnectFailure: return LocStrings.NonExploredReasonConnectFailure;
                    case WebExceptionStatus.ReceiveFailure: return LocStrings.NonExploredReasonReceiveFailure;
                    case WebExceptionStatus.SendFailure: return LocStrings.NonExploredReasonSendFailure;
                    case WebExceptionStatus.PipelineFailure: return LocStrings.NonExploredReasonPipelineFailure;
                    case WebExceptionStatus.RequestCanceled: return LocStrings.NonExploredReasonRequestCanceled;
                    case WebExceptionStatus.ConnectionClosed: return LocStrings.NonExploredReasonConnectionClosed;
                    case WebExceptionStatus.TrustFailure: return LocStrings.NonExploredReasonTrustFailure;
                    case WebExceptionStatus.SecureChannelFailure: return LocStrings.NonExploredReasonSecureChannelFailure;
                    case WebExceptionStatus.ServerProtocolViolation: return LocStrings.NonExploredReasonServerProtocolViolation;
                    case WebExceptionStatus.KeepAliveFailure: return LocStrings.NonExploredReasonKeepAliveFailure;
                    case WebExceptionStatus.Pending: return LocStrings.NonExploredReasonPending;
                    case WebExceptionStatus.Timeout: return LocStrings.NonExploredReasonTimeout;
                    case WebExceptionStatus.ProxyNameResolutionFailure: return LocStrings.NonExploredReasonProxyNameResolutionFailure;
                    case WebExceptionStatus.UnknownError: return LocStrings.NonExploredReasonUnknownError;
                    case WebExceptionStatus.MessageLengthLimitExceeded: return LocStrings.NonExploredReasonMessageLengthLimitExceeded;
                    case WebExceptionStatus.CacheEntryNotFound: return LocStrings.NonExploredReasonCacheEntryNotFound;
                    case WebExceptionStatus.RequestProhibitedByCachePolicy: return LocStrings.NonExploredReasonRequestProhibitedByCachePolicy;
                    case WebExceptionStatus.RequestProhibitedByProxy: return LocStrings.NonExploredReasonRequestProhibitedByProxy;
                }
            }

            return ex.Message;
        }

        /// <summary>
        /// An edit to the ID means the earlier result no longer describes the text, so the
        /// validator's results are reset and the error marks cleared.
        /// </summary>
        public void TextboxAccessId_TextChanged() {
            if (!processEvents)
                return;

            MozCredentialValidator mozCredentialValidator = CredentialValidator;
            mozCredentialValidator.ResetResults();
            view.ClearErrorProvider();
        }

        /// <summary>
        /// Same reset as for the access ID box.
        /// </summary>
        public void TextboxSecretKey_TextChanged() {
            if (!processEvents)
                return;

            MozCredentialValidator mozCredentialValidator = CredentialValidator;
            mozCredentialValidator.ResetResults();
            view.ClearErrorProvider();
        }

        public void BrowseMozMainPage(IntPtr handle) {
            BrowserLauncher.Start("https://moz.com/", handle);
        }
    }
}
