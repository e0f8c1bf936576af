/*
 * Binds heading descriptors sortably, shows their count and the page URL, and returns the current
 * row in view.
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
