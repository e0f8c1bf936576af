/*
 * A property window for a folder or a page: it fills a folder graph, refreshes its grid, toggles
 * page-specific parts, or shows nothing.
 */
using System;
using BrameVel.Spider.Folder;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Tools.PropertyWindowModels;

namespace BrameVel.WinFormGui.Tools
{
    public interface IPropertyWindowView 
    {
        bool Visible { get; }
        void ShowNothing();
        void SetFolderGraphContent(FolderDescriptor folder);
        /// <summary>
        /// Takes the folder and the page together, each with its own view model.
        /// </summary>
        void RefreshPropertyGrid(FolderDescriptor folder, FolderDescriptorViewModel folderDescriptorViewModel, CrawledPage page, CrawledPageViewModel crawledPageViewModel);
        void SetPageStuffVisibility(bool visible);
        event EventHandler VisibleChanged;
    }
}
