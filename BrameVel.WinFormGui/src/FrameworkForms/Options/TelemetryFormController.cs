/*
 * Links the telemetry checkbox to AppState.AnonymousTelemetryData. Unlike the threshold pages, it
 * keeps an explicit dirty flag instead of comparing values. The view sets the flag whenever the
 * checkbox changes, and UpdateState clears it after writing the value back.
 */
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    /// <summary>
    /// Controller for telemetry options page
    /// </summary>
    public class TelemetryFormController
    {
        private ITelemetryFormView view;
        /// <summary>
        /// Set by the view through the IsDirty setter. It is reported only once OnLoad has run.
        /// </summary>
        private bool isDirty = false;
        private bool loaded = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="TelemetryFormController"/> class.
        /// </summary>
        /// <param name="view">The view.</param>
        public TelemetryFormController(ITelemetryFormView view)
        {
            this.view = view;
        }

        /// <summary>
        /// Called when [load].
        /// </summary>
        public void OnLoad()
        {
            view.CheckbCollectTelemetryDataChecked = TheApp.Instance.AppState.AnonymousTelemetryData;

            loaded = true;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is dirty.
        /// </summary>
        public bool IsDirty
        {
            get 
            {
                if (!loaded)
                    return false;

                return isDirty; 
            }
            set { isDirty = value; }
        }

        /// <summary>
        /// Updates the state.
        /// </summary>
        /// <param name="appState">State of the application.</param>
        public void UpdateState(AppState appState)
        {
            if (!loaded)
                return;
            
            // Writes to the shared TheApp.Instance.AppState, then clears the flag so the page
            // reads as saved.
            TheApp.Instance.AppState.AnonymousTelemetryData = view.CheckbCollectTelemetryDataChecked;
            isDirty = false;
        }

    }
}
