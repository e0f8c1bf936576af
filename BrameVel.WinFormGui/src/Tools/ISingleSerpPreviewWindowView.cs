/*
 * Tells whether it is disposed and returns its SERP item view.
 */
using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.Tools
{
    public interface ISingleSerpPreviewWindowView : Forms.IView, GuiInterfaces.ICloseView
    {
        bool IsSomethingDisposed();
        ISerpItemView GetSerpItemView();
    }
}
