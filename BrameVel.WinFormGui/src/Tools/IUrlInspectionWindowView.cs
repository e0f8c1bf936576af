/*
 * Shows a URL and its content text, and tells whether it is disposed or visible.
 */
using BrameVel.BL.Helpers;

namespace BrameVel.WinFormGui.Tools
{
    public interface IUrlInspectionWindowView : Forms.IView, GuiInterfaces.ICloseView
    {
        bool IsSomethingDisposed();
        bool IsToolVisible();
        void DisplayContentUrl(string resourceUrl);
        void DisplayContentText(string html);
    }
}
