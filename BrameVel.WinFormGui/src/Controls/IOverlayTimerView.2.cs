/*
 * Declares an overlay timer view with a settable controller, redrawn through SafeInvalidate.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;


namespace BrameVel.WinFormGui.Controls
{
    #region Interfaces

    public interface IOverlayTimerView
    {
        OverlayTimerController Controller { get; set;}
        void SafeInvalidate();
    }

    #endregion
}
