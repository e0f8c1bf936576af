/*
 * Carries the Google Cloud client ID, secret, service-account JSON and Indexing API per-minute
 * request limit between the options panel and its controller.
 */
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.FrameworkForms.Options
{
    public interface IGAPIIntegrationFormView
    {
        object GetParentWindow();
        string GCPClientId { get; set; }
        string GCPClientSecret { get; set; }
        string GCPJsonServiceAccount { get; set; }
        int IndexingAPIRequestsPerMin { get; set; }
    }
}
