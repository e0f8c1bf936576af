/*
 * Drives the Preferences dialog. It asks the view for each options page, keeps them in a fixed
 * order under their PnlForms key, drops the performance thresholds page where the edition cannot
 * launch performance suggestions, and on OK writes every changed page into the application state
 * and saves it once. The pages are disposed with the dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrameVel.WinFormGui.FrameworkForms.Options;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms
{
    public class OptionsDialogController
    {
        /// <summary>
        /// The options pages, in the order the dialog lists them; the first is the default page.
        /// </summary>
        public enum PnlForms
        {
            Projects = 0,
            RecentUrls,
            Screenshots,
            IgnoreParameters,
            IgnoreExtensions,
            InterractiveCrawlView,
            Credentials,
            GAPIIntegration,
            ThresholdsHtmlSugg,
            ThresholdsUrlSugg,
            ThresholdsPerfSugg,
            GridCustomization,
            Telemetry,
            HelpPreferences,
            ProxySettings,
            Mozscape,
            BwtKey,
        }

        private readonly IOptionsDialogView view;
        private readonly List<KeyValuePair<PnlForms, IOptionsForm>> pages = new List<KeyValuePair<PnlForms, IOptionsForm>>();

        public OptionsDialogController(IOptionsDialogView view)
        {
            this.view = view;
        }

        /// <summary>
        /// The pages the view returned, in list order; a page the view cannot build is left out.
        /// </summary>
        public IList<KeyValuePair<PnlForms, IOptionsForm>> Pages
        {
            get { return pages; }
        }

        public void OnFormLoad()
        {
            Add(PnlForms.Projects, view.GetProjectsForm);
            Add(PnlForms.RecentUrls, view.GetRecentUrlsForm);
            Add(PnlForms.Screenshots, view.GetScreenshotOptionsForm);
            Add(PnlForms.IgnoreParameters, view.GetIgnoreParametersForm);
            Add(PnlForms.IgnoreExtensions, view.GetIgnoreExtensionsForm);
            Add(PnlForms.InterractiveCrawlView, view.GetInterractiveCrawlViewForm);
            Add(PnlForms.Credentials, view.GetCredentialsForm);
            Add(PnlForms.GAPIIntegration, view.GetGAPIIntegrationForm);
            Add(PnlForms.ThresholdsHtmlSugg, view.GetThresholdsHtmlSuggForm);
            Add(PnlForms.ThresholdsUrlSugg, view.GetThresholdsUrlSuggForm);
            if (IocContainer.GetEditionMediator().CanLaunchPerfSugg)
                Add(PnlForms.ThresholdsPerfSugg, view.GetThresholdsPerfSuggForm);
            else
                view.RemoveLaunchPerfSugg();
            Add(PnlForms.GridCustomization, view.GetGridCustomizationForm);
            Add(PnlForms.Telemetry, view.GetTelemetryForm);
            Add(PnlForms.HelpPreferences, view.GetHelpPreferencesForm);
            Add(PnlForms.ProxySettings, view.GetProxySettingsOptionsForm);
            Add(PnlForms.Mozscape, view.GetMozscapeOptionsForm);
            Add(PnlForms.BwtKey, view.GetBwtOptionsForm);
        }

        private void Add(PnlForms key, Func<IOptionsForm> create)
        {
            IOptionsForm page = create();
            if (page != null)
                pages.Add(new KeyValuePair<PnlForms, IOptionsForm>(key, page));
        }

        /// <summary>
        /// The position of the page to open first: the one asked for, or the first page when it is
        /// not in the list.
        /// </summary>
        public int IndexOf(PnlForms key)
        {
            int index = pages.FindIndex(p => p.Key == key);
            return index < 0 ? 0 : index;
        }

        /// <summary>
        /// Writes every changed page into the application state; the state is saved only when a
        /// page changed.
        /// </summary>
        public void Save()
        {
            AppState appState = TheApp.Instance.AppState;
            bool changed = false;
            foreach (IOptionsForm page in pages.Select(p => p.Value))
            {
                if (page.IsDirty)
                {
                    page.UpdateState(appState);
                    changed = true;
                }
            }
            if (changed)
                appState.Save();
        }

        public void DisposePages()
        {
            foreach (var page in pages)
                page.Value.Dispose();
            pages.Clear();
        }
    }
}
