/*
 * Loads and saves the help preferences through the view, reading and writing the global
 * TheApp.Instance.AppState. The view sets the dirty flag, and both IsDirty and UpdateState require
 * OnLoad to have run first.
 */
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public class HelpPreferencesFormController
    {
        private IHelpPreferencesFormView view;

        private bool isDirty = false;
        /// <summary>
        /// Guards IsDirty and UpdateState so a page that was never shown reports clean and saves
        /// nothing.
        /// </summary>
        private bool loaded = false;

        public HelpPreferencesFormController(IHelpPreferencesFormView view)
        {
            this.view = view;
        }

        public void OnLoad()
        {
            view.CheckbShowHelpDataChecked = TheApp.Instance.AppState.ShowHelpAtStartup;
            view.HelpTheme = TheApp.Instance.AppState.HelpTheme;
            this.loaded = true;
        }

        #region IsDirty

        public bool IsDirty
        {
            get
            {
                // Before loading, false is returned even if the flag was already set by change
                // events.
                if (!this.loaded)
                    return false;

                return this.isDirty;
            }
            set { this.isDirty = value; }
        }
        #endregion

        /// <summary>
        /// Writes to the global state rather than the appState argument, then clears the dirty
        /// flag.
        /// </summary>
        public void UpdateState(AppState appState)
        {
            if (!this.loaded)
                return;

            TheApp.Instance.AppState.ShowHelpAtStartup = view.CheckbShowHelpDataChecked;
            TheApp.Instance.AppState.HelpTheme = view.HelpTheme;

            this.isDirty = false;
        }
    }
}
