/*
 * Contract for a page-links window that binds link descriptors and shows the total, internal and
 * external counts and the page URL. It reports which of the internal and external toggle buttons
 * is selected, returns the current row, and reports its disposal and visibility.
 */
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Enums;
using BrameVel.Spider.Links;

namespace BrameVel.WinFormGui.Tools
{
    public interface IPageLinksWindow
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
    }
}
