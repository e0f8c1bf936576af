/*
 * Moves the thumbnail maximum width and the fold colour between AppState and the view of the
 * screenshot options page. Load sets the width range and default from AppState constants, applies
 * the stored values and marks the page loaded. Until then IsDirty is false and UpdateState does
 * nothing. The colour is a VssColor in the view and a System.Drawing.Color in AppState, converted
 * each way with ToVssColor and ToColor.
 */
using System;
using System.Linq;

using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    /// <summary>
    /// Controller for screenshot options page
    /// </summary>
    public class ScreenshotOptionsFormController
    {
        private IScreenshotOptionsFormView view;
        private bool loaded = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="ScreenshotOptionsFormController"/> class.
        /// </summary>
        /// <param name="view">The view.</param>
        public ScreenshotOptionsFormController(IScreenshotOptionsFormView view)
        {
            this.view = view;
        }

        /// <summary>
        /// Called when [load].
        /// </summary>
        public void ScreenshotOptionsForm_Load()
        {
            // The range is set before any value, so the values written next fall inside it.
            view.NudMaxMiniatureWidthMinimum = AppState.MinMiniaturesMaxWidth;
            view.NudMaxMiniatureWidthMaximum = AppState.MaxMiniaturesMaxWidth;
            view.NudMaxMiniatureWidthValue = AppState.DefMiniaturesMaxWidth;

            AppState appState = TheApp.Instance.AppState;

            view.ColorComboSelectedColor = appState.FoldColor.ToVssColor();

            // A stored width of 0 leaves the default in place. Any other stored width is raised to
            // at least the minimum.
            if (appState.MiniaturesMaxWidth != 0)
                view.NudMaxMiniatureWidthValue = Math.Max((int)view.NudMaxMiniatureWidthMinimum, appState.MiniaturesMaxWidth);

            loaded = true;
        }

        /// <summary>
        /// Restores the defaults.
        /// </summary>
        public void RestoreDefaults()
        {
            view.NudMaxMiniatureWidthValue = AppState.DefMiniaturesMaxWidth;
            view.ColorComboSelectedColor = AppState.DefMiniaturesFoldColor.ToVssColor();

            // Asks the view to redraw the colour combo after its selection has been set in code.
            view.ColorComboRefresh();
        }

        /// <summary>
        /// Gets a value indicating whether this instance is dirty.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                if (!loaded)
                    return false;

                VssColor selectedColor = view.ColorComboSelectedColor;
                // Converted back so it can be compared with the stored System.Drawing.Color. That
                // type's == operator also compares named-colour state, not only the ARGB value.
                System.Drawing.Color fromColor = selectedColor.ToColor();

                return (fromColor != TheApp.Instance.AppState.FoldColor) || (view.NudMaxMiniatureWidthValue != TheApp.Instance.AppState.MiniaturesMaxWidth);
            }
        }

        /// <summary>
        /// Updates the state.
        /// </summary>
        /// <param name="appState">State of the application.</param>
        public void UpdateState(AppState appState)
        {
            if (!loaded)
                return;

            VssColor selectedColor = view.ColorComboSelectedColor;
            System.Drawing.Color fromColor = selectedColor.ToColor();

            appState.FoldColor = fromColor;
            // The int cast drops any fraction of the picker value.
            appState.MiniaturesMaxWidth = (int)view.NudMaxMiniatureWidthValue;
        }
    }
}
