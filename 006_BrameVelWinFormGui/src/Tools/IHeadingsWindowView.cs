/*
 * Contract for a headings window that binds a sortable heading list, shows the page URL and
 * heading count, and returns the current row.
 */
using System.Collections.Generic;
using BrameVel.BL.Descriptors;

namespace BrameVel.WinFormGui.Tools
{
    public interface IHeadingsWindowView
    {
        void SortableBind(List<HeadingDescriptor> list);

        bool IsSomethingDisposed();

        void DisplayHeadingsCount(int count);

        HeadingDescriptor GetCurrentRowItemInView();

        bool IsToolVisible();

        void DisplayPageURL(string pageUrl);
    }
}
