/*
 * Binds image descriptors sortably, returns the current row in view, and opens an optimise dialog
 * for an ImageResource.
 */
using System.Collections.Generic;
using BrameVel.BL.Descriptors;
using BrameVel.BL.Images;

namespace BrameVel.WinFormGui.Tools
{
    public interface IPageImgsWindowView : Forms.IView
    {
        void SortableBind(List<ImgDescriptor> list);
        bool IsSomethingDisposed();
        ImgDescriptor GetCurrentRowItemInView();
        bool IsToolVisible();
        void ShowImageOptimizeDialog(ImageResource imgResource);
    }
}
