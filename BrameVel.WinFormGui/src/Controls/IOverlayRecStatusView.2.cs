/*
 * Declares an overlay that shows a status text, can show a circle, and exposes its controller.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;


namespace BrameVel.WinFormGui.Controls
{
    #region Interfaces

    public interface IOverlayRecStatusView
    {
        OverlayRecStatusController Controller { get;}
        void SetStatusText(string text);
        void Refresh();
        bool ShowCircle { get; set; }
    }

    #endregion
}
