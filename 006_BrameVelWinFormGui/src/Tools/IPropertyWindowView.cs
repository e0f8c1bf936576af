/*
 * Contract for a property window that shows a folder or a page. RefreshPropertyGrid receives a
 * folder and a page together with their view models, SetPageStuffVisibility toggles the
 * page-specific part, and ShowNothing empties the window. VisibleChanged lets a listener react
 * when the window is shown or hidden.
 */
using System;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Tools.PropertyWindowModels;

namespace BrameVel.WinFormGui.Tools
{
    public interface IPropertyWindowView
    {
        bool IsSomethingDisposed();

        bool Visible { get; }

        void ShowNothing();

        void SetFolderGraphContent(FolderDescriptor folder);

        void RefreshPropertyGrid(FolderDescriptor folder, FolderDescriptorViewModel folderDescriptorViewModel,
            CrawledPage page, CrawledPageViewModel crawledPageViewModel);

        void SetPageStuffVisibility(bool visible);

        event EventHandler VisibleChanged;
    }
}
