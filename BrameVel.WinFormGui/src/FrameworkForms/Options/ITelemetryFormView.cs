/*
 * Holds the single opt-in flag for collecting telemetry data.
 */
namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public interface ITelemetryFormView
    {
        bool CheckbCollectTelemetryDataChecked { get; set; }
    }
}
