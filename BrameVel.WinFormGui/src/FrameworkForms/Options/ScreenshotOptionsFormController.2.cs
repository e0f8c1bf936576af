/*
 * Moves the miniature settings, a fold color and a maximum width, between the application state
 * and an options view. ScreenshotOptionsForm_Load fills the view and then sets the loaded flag.
 * Until that flag is set, IsDirty returns false and UpdateState writes nothing. Colors pass
 * through VssColorHelper in both directions: ToVssColor on the way into the view and ToColor on
 * the way back.
 */
using System;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public class ScreenshotOptionsFormController
    {
        private IScreenshotOptionsFormView view;
        /// <summary>
        /// Set only at the end of load, so dirty checks and writes made before it are skipped.
        /// </summary>
        private bool loaded;

        public ScreenshotOptionsFormController(IScreenshotOptionsFormView view)
        {
            this.view = view;
        }

        public void ScreenshotOptionsForm_Load()
        {
            view.NudMaxMiniatureWidthMinimum = AppState.MinMiniaturesMaxWidth;
            view.NudMaxMiniatureWidthMaximum = AppState.MaxMiniaturesMaxWidth;
            view.NudMaxMiniatureWidthValue = AppState.DefMiniaturesMaxWidth;

            var appState = TheApp.Instance.AppState;
            view.ColorComboSelectedColor = VssColorHelper.ToVssColor(appState.FoldColor);

            // A stored width of 0 leaves the default in place. Any other value is raised to the
            // minimum, so with a minimum of 100 a stored 80 shows as 100. The maximum is not
            // applied here.
            if (appState.MiniaturesMaxWidth != 0)
            {
                view.NudMaxMiniatureWidthValue = Math.Max((int) view.NudMaxMiniatureWidthMinimum, appState.MiniaturesMaxWidth);
            }

            loaded = true;
        }

        public void RestoreDefaults()
        {
            // Only the view changes; the state keeps its values until UpdateState runs.
            view.NudMaxMiniatureWidthValue = AppState.DefMiniaturesMaxWidth;
            view.ColorComboSelectedColor = VssColorHelper.ToVssColor(AppState.DefMiniaturesFoldColor);

            view.ColorComboRefresh();
        }

        public bool IsDirty
        {
            get
            {
                if (!loaded)
                {
                    return false;
                }

                return
                    (VssColorHelper.ToColor(view.ColorComboSelectedColor) != TheApp.Instance.AppState.FoldColor) ||
                    (view.NudMaxMiniatureWidthValue != TheApp.Instance.AppState.MiniaturesMaxWidth);
            }
        }
        
        public void UpdateState(AppState appState)
        {
            if (!loaded)
            {
                return;
            }
            
            var selectedColor = this.view.ColorComboSelectedColor;
            var color = VssColorHelper.ToColor(selectedColor);
            appState.FoldColor = color;
            appState.MiniaturesMaxWidth = (int) view.NudMaxMiniatureWidthValue;
        }
    }
}
