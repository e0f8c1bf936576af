using BrameVel.WinFormGui.FrameworkForms.Options;

namespace BrameVel.WinFormGui.FrameworkForms
{
    /// <summary>
    /// Returns each options page as an IOptionsForm, so the dialog can treat every page alike
    /// through one dirty flag, one state update and one title.
    /// </summary>
    public interface IOptionsDialogView
    {
        void RemoveLaunchPerfSugg();
        /// <summary>
        /// Every page returned is disposable, since IOptionsForm extends IDisposable.
        /// </summary>
        IOptionsForm GetProjectsForm();
        IOptionsForm GetRecentUrlsForm();
        IOptionsForm GetScreenshotOptionsForm();
        IOptionsForm GetIgnoreParametersForm();
        IOptionsForm GetIgnoreExtensionsForm();
        IOptionsForm GetInterractiveCrawlViewForm();
        IOptionsForm GetCredentialsForm();
        IOptionsForm GetGAPIIntegrationForm();
        IOptionsForm GetThresholdsHtmlSuggForm();
        IOptionsForm GetThresholdsUrlSuggForm();
        IOptionsForm GetThresholdsPerfSuggForm();
        IOptionsForm GetGridCustomizationForm();
        IOptionsForm GetTelemetryForm();
        IOptionsForm GetHelpPreferencesForm();
        IOptionsForm GetProxySettingsOptionsForm();
        IOptionsForm GetMozscapeOptionsForm();
        IOptionsForm GetBwtOptionsForm();
    }
}
