/*
 * Contract for a page-images window that binds a sortable image descriptor list and returns the
 * current row, with disposal and visibility checks.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BrameVel.BL.Descriptors;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Tools
{
    public interface IPageImgsWindowView
    {
        void SortableBind(List<ImgDescriptor> list);

        bool IsSomethingDisposed();

        ImgDescriptor GetCurrentRowItemInView();

        bool IsToolVisible();
    }
}
