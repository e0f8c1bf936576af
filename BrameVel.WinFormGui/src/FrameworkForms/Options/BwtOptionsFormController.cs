/*
 * Loads and saves the Bing Webmaster Tools API key of the options dialog's Bing page. Until the
 * page has loaded it reports no change and saves nothing.
 */
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public class BwtOptionsFormController
    {
        private readonly IBwtApiKeyFormView view;
        private bool loaded;

        public BwtOptionsFormController(IBwtApiKeyFormView view)
        {
            this.view = view;
        }

        public void OnLoad()
        {
            view.BingApiKeyText = TheApp.Instance.AppState.ApiKeys.BwtCredentials.ApiKey;
            view.SetTxtBingApiKeyAsActiveControl();
            loaded = true;
        }

        public bool IsDirty
        {
            get { return loaded && (view.BingApiKeyText ?? string.Empty) != (TheApp.Instance.AppState.ApiKeys.BwtCredentials.ApiKey ?? string.Empty); }
        }

        public void UpdateState(AppState appState)
        {
            if (!loaded)
                return;
            appState.ApiKeys.BwtCredentials.ApiKey = view.BingApiKeyText;
        }
    }
}
