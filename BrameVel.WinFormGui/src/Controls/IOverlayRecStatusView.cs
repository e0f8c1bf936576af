/*
 * Sets an overlay's status text and circle flag and repaints it through Refresh.
 */
namespace BrameVel.WinFormGui.Controls
{
    public interface IOverlayRecStatusView
    {
        OverlayRecStatusController Controller { get; }
        void SetStatusText(string text);
        bool ShowCircle { get; set; }

        void Refresh();
    }
}
