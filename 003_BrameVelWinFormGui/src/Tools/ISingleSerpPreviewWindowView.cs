/*
 * Tells whether it is disposed and returns its SERP item view.
 */
using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.Tools
{
    public interface ISingleSerpPreviewWindowView 
    {
        bool IsSomethingDisposed();
        ISerpItemView GetSerpItemView();
    }
}
