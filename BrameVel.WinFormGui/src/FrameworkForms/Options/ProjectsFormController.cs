/*
 * Loads and saves project options: the open-last-project and start-page flags, where project
 * databases are stored, and whether an exported sheet is offered for opening. OnLoad copies
 * AppState into the view, gets the edition mediator that UpdateState later relies on, and records
 * which folder radio was selected. The export choice is a nullable flag shown as three radios.
 * IsDirty and UpdateState do nothing before OnLoad, and saving a changed folder path shows a
 * restart warning.
 */
using System;
using BrameVel.Spider.DB;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public class ProjectsFormController
    {
        private IProjectsFormView view;
        private IEditionMediator editionMediator;
        /// <summary>
        /// Snapshot taken at load. A switch between custom and default location that leaves the
        /// path text unchanged is detected only by comparing against this.
        /// </summary>
        private bool radioDefaultLocationWasSelected;

        private bool loaded = false;

        public ProjectsFormController(IProjectsFormView view)
        {
            this.view = view;
        }

        public void OnLoad()
        {
            AppState appState = TheApp.Instance.AppState;
            view.CheckOpenLastPrjChecked = appState.OpenLastProject;
            view.CheckShowStartWindowChecked = appState.OpenStartPage;
            editionMediator = IocContainer.GetEditionMediator();
            if (editionMediator.CanSaveDbInAnotherFolder)
            {
                view.GroupProjectsFolderEnabled = true;

                // A saved path equal to the default DB projects path counts as the default
                // location. In that case the custom radio stays off and the text box is empty.
                if (!string.IsNullOrWhiteSpace(appState.CustomProjectPath) && (appState.CustomProjectPath != DBBuilder.GetDbProjectsPath()))
                {
                    // Inside this branch the value is always true.
                    view.RadioCustomLocationChecked = editionMediator.CanSaveDbInAnotherFolder;
                    view.ProjectsFolderPathText = appState.CustomProjectPath;
                }
                else
                {
                    view.RadioCustomLocationChecked = false;
                    view.ProjectsFolderPathText = string.Empty;
                }
            }
            else
            {
                view.GroupProjectsFolderEnabled = false;
                view.ProjectsFolderPathText = string.Empty;
            }
            // Read after the radios are set above, so it reflects the loaded state.
            radioDefaultLocationWasSelected = view.RadioDefaultLocationChecked;

            // export data options, radios
            if (appState.ExportToSheetOfferToOpen.HasValue)
            {
                // true selects Always and false selects Never, while no value selects Ask below.
                // GetViewExportToSheetOfferToOpenOption maps the radios back the same way.
                if (appState.ExportToSheetOfferToOpen.Value)
                {
                    view.RadioExportToSheetOfferToOpenAlwaysChecked = true;
                }
                else
                {
                    view.RadioExportToSheetOfferToOpenNeverChecked = true;
                }
            }
            else
            {
                view.RadioExportToSheetOfferToOpenAskChecked = true;
            }

            loaded = true;
        }

        public void btnProjectsFolderPath_Click()
        {
            string path = view.ProjectsFolderPathText;
            // The current text is passed by ref, so the dialog can start from it and return the
            // new choice. A blank selection or a cancelled dialog leaves the text and radios
            // unchanged.
            bool ok = view.ShowFolderBrowserDialog(ref path);
            if (ok)
            {
                string selected = path;
                if (!string.IsNullOrWhiteSpace(selected))
                {
                    view.RadioCustomLocationChecked = true;
                    view.ProjectsFolderPathText = selected;
                }
            }
        }

        /// <summary>
        /// Runs on every toggle of the custom radio. Turning it on restores the saved custom path
        /// only when that path is non-blank and differs from the default. In every other case,
        /// including turning it off, the text is cleared.
        /// </summary>
        public void radioCustomLocation_CheckedChanged()
        {
            if (view.RadioCustomLocationChecked && TheApp.Instance.AppState.CustomProjectPath != null && TheApp.Instance.AppState.CustomProjectPath.Trim().Length > 0 && TheApp.Instance.AppState.CustomProjectPath != DBBuilder.GetDbProjectsPath())
            {
                view.ProjectsFolderPathText = TheApp.Instance.AppState.CustomProjectPath;
            }
            else
            {
                view.ProjectsFolderPathText = string.Empty;
            }
        }

        /// <summary>
        /// Ask takes priority. Otherwise Always gives true, and anything else gives false,
        /// including the case where no radio is checked.
        /// </summary>
        private bool? GetViewExportToSheetOfferToOpenOption()
        {
            if (view.RadioExportToSheetOfferToOpenAskChecked)
            {
                return null;
            }
            else
            {
                if (view.RadioExportToSheetOfferToOpenAlwaysChecked)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool IsDirty
        {
            get 
            { 
                if (!loaded) return false;

                AppState appState = TheApp.Instance.AppState;
                // The path text is compared only while the custom radio is on. For the export
                // option, a lifted nullable comparison treats null and false as different, so a
                // change from Ask to Never counts as dirty.
                return (
                    view.CheckOpenLastPrjChecked != appState.OpenLastProject ||
                    view.CheckShowStartWindowChecked != appState.OpenStartPage ||
                    (view.RadioCustomLocationChecked && view.ProjectsFolderPathText != appState.CustomProjectPath) ||
                    (radioDefaultLocationWasSelected != view.RadioDefaultLocationChecked) || 
                    (GetViewExportToSheetOfferToOpenOption() != appState.ExportToSheetOfferToOpen));
            }
        }

        public void UpdateState(AppState appState)
        {
            if (!loaded) return;

            appState.OpenLastProject = view.CheckOpenLastPrjChecked;
            appState.OpenStartPage = view.CheckShowStartWindowChecked;
            appState.ExportToSheetOfferToOpen = GetViewExportToSheetOfferToOpenOption();
            // The restart warning appears when the path differs, ignoring case, and before the new
            // path is stored. Editions that cannot use another folder always store an empty path.
            if (editionMediator.CanSaveDbInAnotherFolder)
            {
                string storedPath = (string.IsNullOrWhiteSpace(appState.CustomProjectPath) || appState.CustomProjectPath == DBBuilder.GetDbProjectsPath()) ? string.Empty : appState.CustomProjectPath;
                if (string.Compare(storedPath, view.ProjectsFolderPathText, StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    view.ShowWarningMessageBox(Strings.RestartAppToSeeChanges, Strings.MessageTitleWarning);
                }
                if (storedPath != view.ProjectsFolderPathText)
                    appState.CustomProjectPath = view.ProjectsFolderPathText;
            }
            else
                appState.CustomProjectPath = string.Empty;
        }
    }
}
