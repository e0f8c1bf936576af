/*
 * Keeps the properties window in step with the current selection, which is a crawled page, a
 * folder, or nothing. SetContent stores the selection, updates the folder graph, and switches the
 * window between page mode and folder mode. The property grid is refreshed only while the view is
 * visible; view_VisibleChanged applies the pending refresh when the view becomes visible. Both
 * view models are created on first use and afterwards reused by swapping their content.
 */
using System;
using System.Windows.Forms;
using BrameVel.Spider.Folder;
using BrameVel.WinFormGui.Forms;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Tools.PropertyWindowModels;
using WeifenLuo.WinFormsUI.Docking;

namespace BrameVel.WinFormGui.Tools
{
    public class PropertyWindowController : IController, ICloseController
    {
        IPropertyWindowView view;
        CrawledPage page;
        FolderDescriptor folder;

        CrawledPageViewModel crawledPageViewModel;
        FolderDescriptorViewModel folderDescriptorViewModel;
               
        public PropertyWindowController(IPropertyWindowView view)
        {
            this.view = view;
            ((IView)view).Controller = this;
            this.view.VisibleChanged += view_VisibleChanged;
        }

        public void SetContent(CrawledPage page, FolderDescriptor folder)
        {
            // Checked first, so a disposed view leaves the stored selection unchanged.
            if(((ICloseView)view).IsSomethingDisposed())
            {
                return;
            }
            
            // The same page and folder as before leave nothing to redo.
            if(page ==this.page && folder == this.folder)
            {
                return;
            }
            this.page = page;
            this.folder = folder;

            // The folder graph is updated on every change, whichever mode follows, and receives
            // null when no folder is selected.
            view.SetFolderGraphContent(folder);

            if (this.page == null && this.folder == null)
            {
                view.ShowNothing();
            }
            else if (this.page != null)
            {
                // A page takes precedence over a folder. SetContent(p, f) shows page p and
                // refreshes with the page model, while the folder model keeps its earlier content
                // or stays null.
                view.SetPageStuffVisibility(true);
                if (crawledPageViewModel == null) { crawledPageViewModel = new CrawledPageViewModel(this.page); }
                else { crawledPageViewModel.CrawledPage = this.page; }
                if (view.Visible)
                {
                    view.RefreshPropertyGrid(this.folder, folderDescriptorViewModel, this.page, crawledPageViewModel);
                }
            }
            else
            {
                // Folder-only case: the page-specific parts of the window are hidden.
                view.SetPageStuffVisibility(false);
                if (folderDescriptorViewModel == null) { folderDescriptorViewModel = new FolderDescriptorViewModel(this.folder); }
                else { folderDescriptorViewModel.Folder = this.folder; }
                if (view.Visible)
                {
                    view.RefreshPropertyGrid(this.folder, folderDescriptorViewModel, this.page, crawledPageViewModel);
                }
            }
        }

        void view_VisibleChanged(object sender, EventArgs e)
        {
            // Deferred refresh: a change made while the window was hidden is applied here once the
            // window is shown.
            if(view.Visible)
            {
                view.RefreshPropertyGrid(folder, folderDescriptorViewModel, page, crawledPageViewModel);
            }
        }

        #region ICloseController Members
        public void CloseForm()
        {
            if (!ObjectModel.TheApp.Instance.Eto) { return; }
            ((ICloseView)view).CloseForm();
            ((ICloseView)view).DisposeForm();
            view = null;
        }

        public void OnFormClosed()
        {
            // Detaches the VisibleChanged handler wired in the constructor.
            view.VisibleChanged -= view_VisibleChanged;
        }
        #endregion

        #region IController Members
        public IView View
        {
            get { return (IView)view; }
        }
        #endregion

        internal void RaiseVSSHelpEvent_PropertyGrid()
        {
            ObjectModel.TheApp.Instance.RaiseVSSHelpEvent("Properties_PropertyGrid");
        }

        internal void RaiseVSSHelpEvent_FolderGraphs()
        {
            ObjectModel.TheApp.Instance.RaiseVSSHelpEvent("Properties_FolderGraphs");
        }
    }
}
