using System;
using BrameVel.BL.Filters;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Forms;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Tools.PropertyWindowModels;

namespace BrameVel.WinFormGui.Tools
{
    /// <summary>
    /// Shows properties of either the selected page or, when no page is selected, the selected
    /// folder.
    /// </summary>
    public class PropertyWindowController : IController
    {
        /// <summary>
        /// The view being wired
        /// </summary>
        private IPropertyWindowView view;

        /// <summary>
        /// A currently selected page (if any)
        /// </summary>
        CrawledPage page;

        FolderDescriptor folder;

        CrawledPageViewModel crawledPageViewModel;

        FolderDescriptorViewModel folderDescriptorViewModel;
            
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="view"></param>
        public PropertyWindowController(IPropertyWindowView view)
        {
            this.view = view;
            view.Controller = this;
            
            // Hooks an event for the case where the window pops up from being auto hidden
            this.view.VisibleChanged += new EventHandler(view_VisibleChanged);
        }

        /// <summary>
        /// Set currently selected item
        /// </summary>
        /// <param name="page"></param>
        /// <param name="folder"></param>
        public void SetContent(CrawledPage page, FolderDescriptor folder)
        {
            // Discontinue the process if the grid has been disposed
            if (view.IsSomethingDisposed())
            {
                return;
            }

            // Reference comparison: reselecting the same objects does no work, including no view
            // refresh.
            if (page == this.page && folder == this.folder)
            {
                return; // No actual change happened
            }
            this.page = page;
            this.folder = folder;
            
            // Set that the control pan should be visible
            view.SetPageStuffVisibility(true);
            // The folder graph is set even when page is also set, so it always tracks the selected
            // folder.
            view.SetFolderGraphContent(folder);

            if (this.page == null && this.folder == null)
            {
                view.ShowNothing();

                return;
            }

            if (this.page != null)
            {
                if (crawledPageViewModel == null)
                {
                    // View models are created once and then repointed, so the grid keeps the same
                    // bound objects.
                    crawledPageViewModel = new CrawledPageViewModel(this.page);
                }
                else
                {
                    crawledPageViewModel.CrawledPage = this.page;
                }

                // While hidden, the view model is updated but the grid is refreshed later by
                // view_VisibleChanged.
                if (view.Visible)
                {                    
                    view.RefreshPropertyGrid(
                        this.folder,
                        folderDescriptorViewModel,
                        this.page,
                        crawledPageViewModel);
                }
            }
            else
            {
                // The current tab has been deselected. Hides the page stuff pan
                view.SetPageStuffVisibility(false);

                // else refresh folder stuff
                if (folderDescriptorViewModel == null)
                {
                    // Only updated when no page is selected; with a page selected, the folder
                    // model can still hold an older folder.
                    folderDescriptorViewModel = new FolderDescriptorViewModel(this.folder);
                }
                else
                {
                    folderDescriptorViewModel.Folder = this.folder;
                }

                if (view.Visible)
                {
                    view.RefreshPropertyGrid(
                        this.folder,
                        folderDescriptorViewModel,
                        this.page,
                        crawledPageViewModel);
                }
            }
        }
        
        void view_VisibleChanged(object sender, EventArgs e)
        {            
            if (view.Visible)
            {
                // The folder view model may still be null here if no folder-only selection has
                // happened yet.
                view.RefreshPropertyGrid(
                    folder,
                    folderDescriptorViewModel,
                    page,
                    crawledPageViewModel);
            }
        }

        #region IController Members

        public IView View
        {
            get { return this.view; }
        }

        #endregion
    }
}
