/*
 * Drives the options dialog: it names the option pages, creates each page through the view the
 * first time it is shown, and on OK writes every changed page into the application state and saves
 * it once. Editions that cannot run performance suggestions do not offer their thresholds page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrameVel.WinFormGui.FrameworkForms.Options;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms
{
    public class OptionsDialogController : IDisposable
    {
        /// <summary>
        /// The option pages; Projects, the first, opens when no page is asked for.
        /// </summary>
        public enum PnlForms
        {
            Projects,
            RecentUrls,
            ScreenshotOptions,
            IgnoreParameters,
            IgnoreExtensions,
            InterractiveCrawlView,
            ProxySettings,
            Credentials,
            GAPIIntegration,
            Mozscape,
            BwtKey,
            ThresholdsHtmlSugg,
            ThresholdsUrlSugg,
            ThresholdsPerfSugg,
            GridCustomization,
            Telemetry,
            HelpPreferences
        }

        private readonly IOptionsDialogView view;
        private readonly Dictionary<PnlForms, IOptionsForm> pages = new Dictionary<PnlForms, IOptionsForm>();

        public OptionsDialogController(IOptionsDialogView view)
        {
            this.view = view;
            if (!IocContainer.GetEditionMediator().CanLaunchPerfSugg)
            {
                view.RemoveLaunchPerfSugg();
            }
        }

        /// <summary>
        /// The page, created the first time it is asked for.
        /// </summary>
        public IOptionsForm GetPage(PnlForms pnlForm)
        {
            IOptionsForm page;
            if (!pages.TryGetValue(pnlForm, out page))
            {
                page = CreatePage(pnlForm);
                pages.Add(pnlForm, page);
            }
            return page;
        }

        /// <summary>
        /// True when some page shown so far has changes.
        /// </summary>
        public bool IsDirty
        {
            get { return pages.Values.Any(p => p.IsDirty); }
        }

        /// <summary>
        /// Writes the changed pages into the application state and saves it.
        /// </summary>
        public void Save()
        {
            AppState appState = TheApp.Instance.AppState;
            foreach (IOptionsForm page in pages.Values.Where(p => p.IsDirty))
            {
                page.UpdateState(appState);
            }
            appState.Save();
        }

        public void Dispose()
        {
            foreach (IOptionsForm page in pages.Values)
            {
                page.Dispose();
            }
            pages.Clear();
        }

        private IOptionsForm CreatePage(PnlForms pnlForm)
        {
            switch (pnlForm)
            {
                case PnlForms.Projects: return view.GetProjectsForm();
                case PnlForms.RecentUrls: return view.GetRecentUrlsForm();
                case PnlForms.ScreenshotOptions: return view.GetScreenshotOptionsForm();
                case PnlForms.IgnoreParameters: return view.GetIgnoreParametersForm();
                case PnlForms.IgnoreExtensions: return view.GetIgnoreExtensionsForm();
                case PnlForms.InterractiveCrawlView: return view.GetInterractiveCrawlViewForm();
                case PnlForms.ProxySettings: return view.GetProxySettingsOptionsForm();
                case PnlForms.Credentials: return view.GetCredentialsForm();
                case PnlForms.GAPIIntegration: return view.GetGAPIIntegrationForm();
                case PnlForms.Mozscape: return view.GetMozscapeOptionsForm();
                case PnlForms.BwtKey: return view.GetBwtOptionsForm();
                case PnlForms.ThresholdsHtmlSugg: return view.GetThresholdsHtmlSuggForm();
                case PnlForms.ThresholdsUrlSugg: return view.GetThresholdsUrlSuggForm();
                case PnlForms.ThresholdsPerfSugg: return view.GetThresholdsPerfSuggForm();
                case PnlForms.GridCustomization: return view.GetGridCustomizationForm();
                case PnlForms.Telemetry: return view.GetTelemetryForm();
                case PnlForms.HelpPreferences: return view.GetHelpPreferencesForm();
                default: throw new ArgumentOutOfRangeException("pnlForm");
            }
        }
    }
}
