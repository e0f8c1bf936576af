/*
 * Shows and saves the anonymous telemetry choice. The dirty flag is set from outside through the
 * IsDirty setter and reads false until OnLoad has run.
 */
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Persistence;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public class TelemetryFormController
    {
        private ITelemetryFormView view;
        private bool isDirty;
        private bool loaded;

        public TelemetryFormController(ITelemetryFormView view)
        {
            this.view = view;
        }

        public void OnLoad()
        {
            view.CheckbCollectTelemetryDataChecked = TheApp.Instance.AppState.AnonymousTelemetryData;
            loaded = true;
        }

        public bool IsDirty
        {
            get
            {
                if (!loaded) return false;
                return isDirty;
            }
            set { isDirty = value; }
        }

        public void UpdateState(AppState appState)
        {
            if (!loaded)
            {
                return;
            }
            // The value goes to TheApp.Instance.AppState, not to the appState argument, and the
            // dirty flag is then cleared.
            TheApp.Instance.AppState.AnonymousTelemetryData = view.CheckbCollectTelemetryDataChecked;
            isDirty = false;
        }
    }
}
