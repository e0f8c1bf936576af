/*
 * Layout is paused with SuspendLayout and restarted with ResumeLayout, in that order.
 */
namespace BrameVel.WinFormGui.Helpers
{
    public interface ILayoutManager
    {
        void SuspendLayout();
        void ResumeLayout();
    }
}
