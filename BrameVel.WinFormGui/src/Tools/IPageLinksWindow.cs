/*
 * Lists a page's links sortably and shows the total, internal and external counts; it reports
 * which filter button is selected, returns the current row and shows message boxes.
 */
using System.Collections.Generic;
using BrameVel.Spider.Links;

namespace BrameVel.WinFormGui.Tools
{
    public interface IPageLinksWindow : Forms.IView
    {
        void SortableBind(List<LinkDescriptor> list);
        bool IsButtonSelectedInternal();
        bool IsButtonSelectedExternal();
        bool IsSomethingDisposed();
        void DisplayTotItemsCount(int count);
        void DisplayCountInternals(int totInternal);
        void DisplayCountExternals(int totExternal);
        void DisplayPageURL(string pagePath);
        LinkDescriptor GetCurrentRowItem();
        bool IsToolVisible();
        void ShowMessageBox(string message);
    }
}
