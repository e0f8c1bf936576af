/*
 * Links an overlay timer view to its controller and exposes a SafeInvalidate repaint request.
 */
namespace BrameVel.WinFormGui.Controls
{
    public interface IOverlayTimerView
    {
        OverlayTimerController Controller { get; set; }
        void SafeInvalidate();
    }
}
