/*
 * Keeps a property window in step with the selected crawled page or folder, reusing one view model
 * per kind and refreshing the grid only while the view is visible. SetContent stores the
 * selection, updates the folder graph, toggles page-specific controls and retargets the matching
 * view model. A VisibleChanged handler repeats the refresh when the window reappears, so changes
 * made while it was hidden are shown then. OnFormClosed detaches that handler, and CloseForm
 * disposes the view only when TheApp.Instance.Eto is set.
 */
using System;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Folder;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Tools
{
	using PropertyWindowModels;

	public class PropertyWindowController : BrameVel.WinFormGui.Forms.IController, GuiInterfaces.ICloseController
	{
        IPropertyWindowView view;
        CrawledPage page;
		FolderDescriptor folder;

        CrawledPageViewModel crawledPageViewModel;
        FolderDescriptorViewModel folderDescriptorViewModel;

        public PropertyWindowController(IPropertyWindowView view)
        {
            this.view = view;
			view.Controller = this;

            this.view.VisibleChanged += new EventHandler(view_VisibleChanged);
		}

        public void SetContent(CrawledPage page, FolderDescriptor folder)
        {
            if(view.IsSomethingDisposed())
                return;

            // Reference comparison: selecting the same page and folder objects again does nothing,
            // not even a refresh.
            if(page == this.page && folder == this.folder)
                return;

            this.page = page;
            this.folder = folder;

            // Runs before the null check, so the folder graph also receives null when the
            // selection is cleared.
            this.view.SetFolderGraphContent(folder);

            if(this.page == null && this.folder == null)
            {
                this.view.ShowNothing();
                return;
            }

            if(this.page != null)
            {
                this.view.SetPageStuffVisibility(true);

                // Created on first use and retargeted afterwards, so one instance serves every
                // page selection.
                if(crawledPageViewModel == null)
                    crawledPageViewModel = new CrawledPageViewModel(this.page);
                else
                    crawledPageViewModel.CrawledPage = this.page;

                if(view.Visible)
                    view.RefreshPropertyGrid(folder, folderDescriptorViewModel, this.page, crawledPageViewModel);
            }
            else
            {
                // The folder is non-null here because the both-null case returned above, and the
                // FolderDescriptorViewModel constructor and setter require that.
                this.view.SetPageStuffVisibility(false);

                if(folderDescriptorViewModel == null)
                    folderDescriptorViewModel = new FolderDescriptorViewModel(folder);
                else
                    folderDescriptorViewModel.Folder = folder;

                if(view.Visible)
                    view.RefreshPropertyGrid(folder, folderDescriptorViewModel, this.page, crawledPageViewModel);
            }
        }

        void view_VisibleChanged(object sender, EventArgs e)
        {
            if(view.Visible)
                view.RefreshPropertyGrid(folder, folderDescriptorViewModel, page, crawledPageViewModel);
        }

        #region ICloseController Members

        public void CloseForm()
        {
			if(!TheApp.Instance.Eto)
				return;
			
			view.CloseForm();
			view.DisposeForm();

			this.view = null;
        }

        public void OnFormClosed()
        {
			view.VisibleChanged -= new EventHandler(view_VisibleChanged);
		}

		public BrameVel.WinFormGui.Forms.IView View
		{
			get
			{
				return view;
			}
		}

        #endregion
    }
}
