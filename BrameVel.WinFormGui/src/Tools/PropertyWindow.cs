/*
 * Right-docked inspector that shows either a crawled page or a folder descriptor in a property
 * grid, with folder graphs in a second split panel. The PropertyWindowController calls the
 * IPropertyWindowView members to choose which view model the grid shows and whether the graph
 * panel is collapsed. Its own Visible and VisibleChanged members are exposed through the interface
 * so the controller can react when the window is shown or hidden.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Folder;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Tools.PropertyWindowModels;

namespace BrameVel.WinFormGui.Tools
{
    /// <summary>
    /// Window allowing the development to look for the attributes of the objects
    /// during the run of the application
    /// </summary>
    public class PropertyWindow : ToolWindow, IPropertyWindowView, IView, ICloseView
    {
        #region Fields

        private PropertyWindowController controller;
        #endregion

        public PropertyWindow()
        {
            InitializeComponent();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            this.controller.OnFormClosed();
        }

        #region IPropertyWindowView Members
        public void SetFolderGraphContent(FolderDescriptor folder)
        {
            folderGraphs.SetContent(folder);
        }
        public void ShowNothing()
        {
            propertyGrid.SelectedObject = null;
        }

        /// <summary>
        /// One flag drives both parts in opposite directions: when visible is true the grid's help
        /// and toolbar are shown and the folder graph panel is collapsed, and when it is false the
        /// graphs get their panel back.
        /// </summary>
        public void SetPageStuffVisibility(bool visible)
        {
            propertyGrid.HelpVisible = visible;
            propertyGrid.ToolbarVisible = visible;
            splitContainer.Panel2Collapsed = visible;
        }

        /// <summary>
        /// Returns early while the grid has no window handle, so nothing is bound to a hidden or
        /// not-yet-shown window.
        /// </summary>
        public void RefreshPropertyGrid(FolderDescriptor folder,
            FolderDescriptorViewModel folderDescriptorViewModel,
            CrawledPage page,
            CrawledPageViewModel crawledPageViewModel)
        {
            // Controleer op control bestaan en niet getoond worden.
            if (propertyGrid == null || propertyGrid.IsDisposed || !propertyGrid.IsHandleCreated) { return; }

            // Toon informatie van de Folder Descriptor
            if (folder != null && propertyGrid.SelectedObject != folderDescriptorViewModel) propertyGrid.SelectedObject = folderDescriptorViewModel;

            // Toon informatie van de geselecteerde Page
            else if (page != null && propertyGrid.SelectedObject != crawledPageViewModel) propertyGrid.SelectedObject = crawledPageViewModel;

            // Unknown
            else propertyGrid.Refresh();
        }
        #endregion

        #region IViewForm Members
        public bool IsFormDisposed => IsDisposed;

        public void CloseForm()
        {
        }

        public void DisposeForm()
        {
        }
        #endregion

        /// <summary>
        /// A null grid counts as disposed, so callers stop updating.
        /// </summary>
        public bool IsSomethingDisposed()
        {
            return this.propertyGrid == null || this.propertyGrid.IsDisposed;
        }

        public IController Controller
        {
            get { return controller; }
            set { controller = (PropertyWindowController)value; }
        }

        private void propertyGrid_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_PropertyGrid();
        }

        private void folderGraphs_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_FolderGraphs();
        }

        /// <summary>
        /// Explicit implementation: the value is read from the form's own Visible property.
        /// </summary>
        bool IPropertyWindowView.Visible
        {
            get => base.Visible;
        }

        /// <summary>
        /// Forwards subscriptions to the form's VisibleChanged event, so handlers attached through
        /// the interface fire on the real show and hide changes.
        /// </summary>
        event EventHandler IPropertyWindowView.VisibleChanged
        {
            add
            {
                VisibleChanged += value;
            }
            remove
            {
                VisibleChanged -= value;
            }
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertyWindow));
            this.propertyGrid = new PropertyGrid();
            this.splitContainer = new SplitContainer();
            this.folderGraphs = new BrameVel.WinFormGui.Controls.FolderGraphs();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // propertyGrid
            // 
            this.propertyGrid.CategoryForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            resources.ApplyResources(this.propertyGrid, "propertyGrid");
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.Click += new System.EventHandler(this.propertyGrid_Click);
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.propertyGrid);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.folderGraphs);
            // 
            // folderGraphs
            // 
            resources.ApplyResources(this.folderGraphs, "folderGraphs");
            this.folderGraphs.Name = "folderGraphs";
            this.folderGraphs.Click += new System.EventHandler(this.folderGraphs_Click);
            // 
            // PropertyWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight;
            this.Name = "PropertyWindow";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private PropertyGrid propertyGrid;
        private SplitContainer splitContainer;
        private FolderGraphs folderGraphs;
        private IContainer components = null;
    }
}
