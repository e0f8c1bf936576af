/*
 * Hosts a pie chart and a multi-column tree of image descriptors, and passes configuration through
 * to a controller and a background model builder. Callers set the dictionary, the Show* flags and
 * the label functions first, then call BuildModel. BuildModel binds a fresh TreeModel to the tree
 * and starts the builder, which fills it while its progress events expand the first node, repaint
 * the tree and advance the centred progress bar. Work that must reach the UI is posted through a
 * SynchronizationContext captured at construction. Selected tree nodes are resolved to
 * ImgDescriptor values, and from those to a CrawledPage through the controller's TreePagePicker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using BrameVel.Spider.Folder;
using BrameVel.BL;
using BrameVel.BL.Breakdown;
using BrameVel.WinFormGui.Forms;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using BrameVel.BL.Descriptors;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Controls
{
    /// <summary>
    /// Tree of suggestion for image(s)
    /// </summary>
    public partial class SuggestionTreeImages: UserControl, ISuggestionTreeImagesView, IView
    {
        #region Private Members
        private readonly SuggestionTreeImagesController controller;
        /// <summary>
        /// The setter is empty, so assignments are silently ignored and the getter keeps returning
        /// the controller created in the constructor, which Dispose later disposes.
        /// </summary>
        public IController Controller { get { return this.controller; } set { } }

        /// <summary>
        /// Replaced by BuildModel and CreateNewModel; only BuildModel also binds the new model to
        /// the tree and hands it to the builder to fill.
        /// </summary>
        private TreeModel model;

        /// <summary>
        /// Model builder
        /// </summary>
        private SuggestionTreeImagesModelBuilder builder;

        /// <summary>
        /// Captured in the constructor. When no context is current, a plain SynchronizationContext
        /// is used, and its Post queues delegates to the thread pool rather than to the UI thread.
        /// </summary>
        SynchronizationContext synchronizationContext;

        // Attributes displayed in tree of Images
        public bool ShowPageUrl { get; set; }
        public bool ShowImageUrl { get; set; }
        public bool ShowAltText { get; set; }
        public bool ShowTitle { get; set; }
        public bool ShowWidth { get; set; }
        public bool ShowHeight { get; set; }

        /// <summary>
        /// Stays null until SetSubColValueFunc is called, and is read only when BuildModel passes
        /// it to builder.Start.
        /// </summary>
        private Func<ImgDescriptor, string> subColTextFunc = null;
        /// <summary>
        /// Invoked only inside SetGroupLabelTextFunc, so the group label is computed once, at the
        /// moment the function is set.
        /// </summary>
        private Func<string> grpLabelTextFunc = null;

        // Italic font for dummy nodes, built from the tree font it was derived from
        private Font italicFont = null;
        /// <summary>
        /// Compared by reference, so a new Font object forces a rebuild of italicFont even if it
        /// equals the old one.
        /// </summary>
        private Font italicBaseFont = null;
        #endregion Private Members

        #region Constructor
        public SuggestionTreeImages()
        {
            // The controller is created with this view before InitializeComponent, so it exists
            // before any designer-wired handler can fire.
            controller = new SuggestionTreeImagesController(this);

            // If the constructor runs on the UI thread, delegates posted later through this
            // context run on that thread.
            synchronizationContext = SynchronizationContext.Current;
            if (synchronizationContext == null)
            {
                synchronizationContext = new SynchronizationContext();
            }

            InitializeComponent();

            // Runs after InitializeComponent, so it replaces the designer value of 0 with 50.
            pieChart.MinDistanceFromBorder = 50;
            builder = new SuggestionTreeImagesModelBuilder();
            // Subscribed once here; the same builder instance is stopped and restarted on every
            // BuildModel.
            builder.PercentageChanged += builder_PercentageChanged;

            nodeTextBoxText.DrawText += nodeTextBoxText_DrawText;
        }

        /// <summary>
        /// Draws only dummy SuggNodeImage nodes in italic, and in gray when they are not selected;
        /// every other node is drawn unchanged.
        /// </summary>
        void nodeTextBoxText_DrawText(object sender, DrawEventArgs e)
        {
            if (e.Node == null) return;

            var image = e.Node.Tag as SuggNodeImage;
            if (image == null)
                return;

            if (!image.IsDummy)
                return;

            // The italic font is built on first use or when the tree hands over a different font
            // object; the previous one is disposed before being replaced.
            if (italicFont == null || !ReferenceEquals(italicBaseFont, e.Font))
            {
                if (italicFont != null)
                    italicFont.Dispose();
                italicBaseFont = e.Font;
                italicFont = new Font(e.Font, FontStyle.Italic);
            }
            e.Font = italicFont;
            // Gray applies only to unselected dummy nodes; a selected one keeps the colour the
            // tree picks.
            if (!e.Node.IsSelected)
                e.TextColor = Color.Gray;
        }

        public bool UseValues 
        { 
            get { return pieChart.UseValues; }
            set { pieChart.UseValues = value; }
        }

        /// <summary>
        /// The label function is also stored on the controller, and BuildModel copies it to the
        /// builder, so this must be called before BuildModel for the labels to take effect.
        /// </summary>
        public void SetPieChartParameters(PieChartParameters<string, ImgDescriptor> pieChartParams)
        {
            pieChart.SetParameters(pieChartParams);
            controller.LabelFunc = pieChartParams.LabelFunc;
        }

        public void SetPieChartLegendVisibility(bool visible)
        {
            pieChart.ShowLegend = visible;
        }

        public void SetEmptyTextFuncText(Func<string> emptyTextFunc)
        {
            controller.EmptyTextFunc = emptyTextFunc;
        }

        public void SetSubColValueFunc(Func<ImgDescriptor, string> subColTextFunc)
        {
            this.subColTextFunc = subColTextFunc;
        }

        public void SetGroupLabelTextFunc(Func<string> grpLabelTextFunc)
        {
            this.grpLabelTextFunc = grpLabelTextFunc;

            // With a null function the label text is left as it was.
            if(this.grpLabelTextFunc!=null)
            { // safer code.
                SafeGui.SetToolStripItemText(this, this.tsLblGroups, grpLabelTextFunc() );
            }
        }

        #endregion Constructor

        #region Instance Members
        public void GraphPieChart()
        {
            if (pieChart != null)
            {
                pieChart.GraphBreakDown();
            }
        }

        public void SetDistributionBreakdown(DistributionBreakdown<string, ImgDescriptor> breakDown)
        {
            if (pieChart != null)
            {
                pieChart.SetDistributionBreakdown(breakDown);
            }
        }

        /// <summary>
        /// Showing only sets IsVisible. Hiding removes the column and node control from the tree
        /// and clears ParentColumn, so a later call for the same control returns at the null check
        /// and cannot bring the column back.
        /// </summary>
        private static void SetColumnVisibility(bool showIt, NodeControl nodeControl)
        {
            TreeColumn treeColumn = nodeControl.ParentColumn;
            if (treeColumn == null)
                return;
            // The tree is read from the node control before the control is removed from it.
            TreeViewAdv tvTree = nodeControl.Parent;
            treeColumn.IsVisible = showIt;
            if (!showIt)
            {
                nodeControl.ParentColumn = null;
                tvTree.Columns.Remove(treeColumn);
                tvTree.NodeControls.Remove(nodeControl);
            }
        }

        /// <summary>
        /// BuildModel later reads these values back as controller.Dic and
        /// controller.PreComputedTotal.
        /// </summary>
        public void SetDictionary(Dictionary<string, List<ImgDescriptor>> dic, int preComputedTotal)
        {
            controller.SetDictionary(dic, preComputedTotal);
        }

        /// <summary>
        /// Reading Handle forces the window handle to be created if it does not yet exist; the
        /// local only receives the value.
        /// </summary>
        public void DoCreateHandle()
        {
            IntPtr handle;
            if (!this.IsHandleCreated)
            {
                handle = this.Handle;
            }
        }

        public void SetTxtGroupsText(string text)
        {
            SafeGui.SetToolStripItemText(this, this.tsTxtGroups, text);
        }

        public void SetTxtImagesFoundText(string text)
        {
            SafeGui.SetToolStripItemText(this, this.tsTxtItemsFound, text);
        }

        /// <summary>
        /// The function is called at once to set the header, so it must be non-null; the controller
        /// keeps it for later use.
        /// </summary>
        public void SetDupValueName(Func<string> dupValueNameFunc)
        {
            controller.DupValueNameFunc = dupValueNameFunc;
            treeColName.Header = dupValueNameFunc();
        }

        /// <summary>
        /// Must follow assignment of the Show* flags. A column hidden here is removed for good, as
        /// SetColumnVisibility describes.
        /// </summary>
        public void SetAllColumnsVisibility()
        {
            SetColumnVisibility(ShowPageUrl, nodeTextBoxPageUrl);
            SetColumnVisibility(ShowImageUrl, nodeTextBoxImageUrl);
            SetColumnVisibility(ShowAltText, nodeTextBoxAltText);
            SetColumnVisibility(ShowTitle, nodeTextTitle);
            SetColumnVisibility(ShowWidth, nodeIntegerTextWidth);
            SetColumnVisibility(ShowHeight, nodeIntegerTextHeight);
        }

        /// <summary>
        /// Whenever the progress bar advance, we might expand the first node
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void builder_PercentageChanged(object sender, ProgressionEventArgs e)
        {
            // Each progress step tries once more to expand the first node. The resume then suspend
            // pair lets nodes added so far be painted before the tree is suspended again for
            // further additions.
            SafeExpandFirst();
            
            this.SafeTreeResume();
            this.SafeTreeSuspend();

            pbLoad.Controller.Percentage = e.Percentage;
        }

        TreeNodeAdv first = null;
        /// <summary>
        /// After first is set, this returns immediately, so later progress events neither re-select
        /// nor re-expand.
        /// </summary>
        private void SafeExpandFirst()
        {
            if (first != null) return;

            synchronizationContext.SafePost(
                delegate
                {
                    lock (treeViewAdv)
                    {
                        // Rechecked under the lock because several posts can be queued before the
                        // first of them runs.
                        if (first != null) return;
                        if (treeViewAdv.AllNodes == null) return;
                        // Until the builder adds a node this yields null, first stays null, and a
                        // later progress event tries again.
                        first = treeViewAdv.AllNodes.FirstOrDefault();
                        if (first != null)
                        {
                            treeViewAdv.SelectedNode = first;
                            first.Expand();

                            treeViewAdv.EnsureVisible(first);
                        }
                    }
                }, null);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            controller.OnLoad();
        }

        public bool IsDesignMode
        {
            // LicenseManager.UsageMode also reports design time while the control is being
            // constructed, when DesignMode is still false.
            get { return this.DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime; }
        }

        /// <summary>
        /// This allows me to delay the loading of a tab until it's actually selected by the user
        /// </summary>
        public void PrepareIfNeeded()
        {
            controller.PrepareIfNeeded();
        }

        /// <summary>
        /// This allow me to stop a partial progress by a progress bar we might want to cancel
        /// </summary>
        public void StopPartialProgressIfAny()
        {
            this.builder.Stop();
        }

        public void InvalidateOldModel()
        {
            controller.InvalidateOldModel();
        }

        public void StopBuilder()
        {
            this.builder.Stop();
        }

        public void CreateNewModel()
        {
            // The new model is stored but not bound to the tree; nothing is displayed from it
            // until something binds it.
            TreeModel model = new TreeModel();
            this.model = model;
        }

        public void SetIsSelectedFunc(Func<bool> isSelectedFunc)
        {
            this.controller.SetIsSelectedFunc(isSelectedFunc);
        }

        protected override void OnResize(EventArgs e)
        {
            // The progress bar is recentred on every resize, before the base handler runs.
            SetLoadProgressPosition();
            base.OnResize(e);
        }

        public void SetLoadProgressPosition()
        {
            var clientSize = this.ClientSize;
            var pbSize = this.pbLoad.Size;

            // Integer centring: a 400x300 client area and a 200x20 bar give the location (100,
            // 140). A bar larger than the client area gets negative coordinates.
            var xLocation = (clientSize.Width - pbSize.Width) / 2;
            var yLocaltion = (clientSize.Height - pbSize.Height) / 2;

            var newLocation = new Point(xLocation, yLocaltion);
            this.pbLoad.Location = newLocation;
        }

        public void SetWaitCursor()
        {
            Cursor = System.Windows.Forms.Cursors.WaitCursor;
        }

        public void SetProgressBarToMaxValue()
        {
            SafeGui.ProgressBarSetValue(this.pbLoad, pbLoad.Maximum);
        }

        /// <summary>
        /// This method will build the tree, and launch the builder to progressively load pictures
        /// </summary>
        public void BuildModel()
        {
            // Columns are used only when at least one extra attribute is shown; otherwise the tree
            // shows only the name column.
            treeViewAdv.UseColumns = ShowPageUrl || ShowImageUrl || ShowAltText
                                || ShowTitle || ShowWidth || ShowHeight;
            
            SafeGui.ProgressBarSetValue(this.pbLoad, 0);
            SafeGui.ProgressBarSetVisible(this.pbLoad, true);

            // Every build starts from an empty model, so nodes from an earlier build are not
            // carried over.
            TreeModel model = new TreeModel();
            this.model = model;

            // The model is bound while updates are suspended; the resume then suspend pair that
            // follows lets the tree show the empty model before the builder starts adding nodes.
            SafeTreeSuspend();
            SafeTreeBind(model);

            SafeTreeResume();
            SafeTreeSuspend();

            if (controller.Dic != null)
            {
                // Stop halts any earlier run before the builder restarts on the new model. The
                // label and empty-text functions are copied now, so changing them on the
                // controller later does not affect this run.
                builder.Stop();
                builder.EmptyTextFunc = controller.EmptyTextFunc;
                builder.LabelFunc = controller.LabelFunc;
                // With no dictionary set, no builder runs and the tree stays empty while the
                // progress bar, already reset to 0, remains visible.
                builder.Start(model, controller.Dic, controller.PreComputedTotal, subColTextFunc);
            }
            
            SafeTreeResume();
        }

        private void SafeTreeBind(TreeModel model)
        {
            SafeGui.SafeTreeBind(this.treeViewAdv, model);
        }
        private void SafeTreeResume()
        {
            SafeGui.SafeTreeResume(this.treeViewAdv);
        }
        private void SafeTreeSuspend()
        {
            SafeGui.SafeTreeSuspend(this.treeViewAdv);
        }

        public void ElapsedOneLastTime()
        {
            // Checked again inside the posted delegate, because the control may be disposed
            // between posting and running.
            if (pbLoad == null || pbLoad.IsDisposed) return;
            synchronizationContext.SafePost(delegate(object obj)
            {
                if (pbLoad == null || pbLoad.IsDisposed) return;

                IntPtr handle;
                if (!this.IsHandleCreated)
                {
                    // Forces handle creation before Visible is changed, as in DoCreateHandle.
                    handle = this.Handle;
                }
                pbLoad.Visible = false;
            }, null);
        }

        public void SuggestionTree_DataIsReady()
        {
            // Posted through the captured context, unlike SetWaitCursor, which sets the cursor
            // directly.
            synchronizationContext.SafePost(delegate(object obj)
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }, null);
        }

        #endregion Instance Members

        #region Instance Event Handlers
        private void treeViewAdv_SelectionChanged(object sender, EventArgs e)
        {
            // Resolves the newly selected node to a page and reports it, with the tree as sender,
            // whenever the selection changes, including when it is cleared.
            CrawledPage crawledPage = GetSelectedPage(true);
            controller.OnPageNodeSelected(sender, new CrawledPageEventArgs(crawledPage, null));
        }

        public void CopyToClipboard(string text)
        {
            SafeClipboard.SetText(this, text);
        }

        private void miCopyPageURL_Click(object sender, EventArgs e)
        {
            controller.CopyPageURL();
        }

        private void miBrowsePageURL_Click(object sender, EventArgs e)
        {
            controller.BrowsePageURL(this.Handle);
        }

        private void miCopyImageURL_Click(object sender, EventArgs e)
        {
            controller.CopyImageURL();
        }

        private void miBrowseImageURL_Click(object sender, EventArgs e)
        {
            controller.BrowseImageURL(this.Handle);
        }

        private void miShowInCode_Click(object sender, EventArgs e)
        {
            controller.OnShowInSomewhere(controller.OnShowInCode);
        }

        private void miShowInDOM_Click(object sender, EventArgs e)
        {
            controller.OnShowInSomewhere(controller.OnShowInDom);
        }

        void ISuggestionTreeImagesView.SelectCurrentSource()
        {
            // Assumes TreePagePicker is non-null. It saves the current UseDestination value,
            // forces source mode for a single page lookup, and then restores the value; the lock
            // keeps the mode menu handlers from switching modes in between.
            lock (controller.TreePagePicker)
            {
                bool useSource = controller.TreePagePicker.UseDestination;
                controller.TreePagePicker.UseDestination = false;
                CrawledPage crawledPage = GetSelectedPage();
                controller.OnPageNodeSelected(this, new CrawledPageEventArgs(crawledPage, null));
                controller.TreePagePicker.UseDestination = useSource;
            }
        }

        public CrawledPage GetSelectedPage()
        {
            return GetSelectedPage(true);
        }

        /// <summary>
        /// Resolves the selected image, falling back to the first item of a group node, and asks
        /// the picker for its page; returns null when there is no picker.
        /// </summary>
        public CrawledPage GetSelectedPage(bool alsoInList)
        {
            ImgDescriptor imgDescriptor = GetSelectedImage(true);

            CrawledPage crawledPage = (controller.TreePagePicker != null ? controller.TreePagePicker.GetSelectedPage(imgDescriptor) : null);
            return crawledPage;
        }

        /// <summary>
        /// A node's SuggNodeImage.Tag is either one ImgDescriptor or a List&lt;ImgDescriptor&gt;.
        /// With alsoInList set, a group holding three descriptors yields the first one; an empty
        /// list, a non-SuggNodeImage tag or no selection gives null.
        /// </summary>
        private ImgDescriptor GetSelectedImage(bool alsoInList)
        {
            TreeNodeAdv nodeAdv = this.treeViewAdv.SelectedNode;
            if (nodeAdv == null)
                return null;
            ImgDescriptor ret;
            SuggNodeImage suggNodeImage = nodeAdv.Tag as SuggNodeImage;
            if (suggNodeImage == null)
                return null;
            ret = suggNodeImage.Tag as ImgDescriptor;
            if (ret == null)
            {
                if (alsoInList)
                {
                    List<ImgDescriptor> imgDescriptorList = suggNodeImage.Tag as List<ImgDescriptor>;
                    if (imgDescriptorList != null)
                    {
                        if (imgDescriptorList.Count != 0)
                        {
                            ret = imgDescriptorList[0];
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Passes false, so a selected group node yields null; only nodes tagged with a single
        /// ImgDescriptor return a value.
        /// </summary>
        public ImgDescriptor GetSelectedImage()
        {
            return GetSelectedImage(false);
        }

        private void treeViewAdv_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // On a right click the controller receives the point and decides which items to show,
            // calling back SetMenuItemsVisibility and ShowContextMenu.
            if (e.Button == MouseButtons.Right)
            {
                controller.DoRightMenuClick(e.Location.X, e.Location.Y);
            }
        }

        ImgDescriptor ISuggestionTreeImagesView.GetAndSelectImageNodeAt(float mouseX, float mouseY)
        {
            PointF point = new PointF(mouseX, mouseY);
            TreeNodeAdv nodeAdv = this.treeViewAdv.GetNodeAt(Point.Round(point));
            // The node under the point is selected even when it is null, which clears the
            // selection; only a single-image node returns a descriptor.
            this.treeViewAdv.SelectedNode = nodeAdv;
            if (nodeAdv == null)
                return null;
            ImgDescriptor imgDescriptor = GetSelectedImage();
            return imgDescriptor;
        }

        void ISuggestionTreeImagesView.SetMenuItemsVisibility(List<SuggestionTreeImagesController.ContextMenuItem> menuItemList)
        {
            // The controller's enum values are mapped to this control's menu items before the
            // SiteTree helper applies their visibility.
            List<ToolStripItem> platformMenuItemList = GetPlatformSpecificMenuItemList(menuItemList);
            SiteTree.SetMenuItemsVisibility(this.contextMenuStrip, platformMenuItemList);
        }

       void ISuggestionTreeImagesView.ShowContextMenu(float mouseX, float mouseY)
        {
            PointF point = new PointF(mouseX, mouseY);
            // The coordinates are taken relative to the tree, which are the ones
            // treeViewAdv_MouseUp passed to the controller.
            this.contextMenuStrip.Show(this.treeViewAdv, Point.Round(point));
        }

        private List<ToolStripItem> GetPlatformSpecificMenuItemList(List<SuggestionTreeImagesController.ContextMenuItem> menuItemList)
        {
            List<ToolStripItem> platformSpecificMenuItemList = new List<ToolStripItem>();
            foreach (SuggestionTreeImagesController.ContextMenuItem itemEnum in menuItemList)
            {
                platformSpecificMenuItemList.Add(GetPlatformSpecificMenuItem(itemEnum));
            }
            return platformSpecificMenuItemList;
        }

        private ToolStripItem GetPlatformSpecificMenuItem(SuggestionTreeImagesController.ContextMenuItem itemEnum)
        {
            // Each enum value maps to one designer menu item; any other value reaches the
            // exception below.
            switch(itemEnum)
            {
                case SuggestionTreeImagesController.ContextMenuItem.CopyPageURL: return miCopyPageURL;
                case SuggestionTreeImagesController.ContextMenuItem.BrowsePageURL: return miBrowsePageURL;
                case SuggestionTreeImagesController.ContextMenuItem.CopyImageURL: return miCopyImageURL;
                case SuggestionTreeImagesController.ContextMenuItem.BrowseImageURL: return miBrowseImageURL;
                case SuggestionTreeImagesController.ContextMenuItem.ShowInCode: return miShowInCode;
                case SuggestionTreeImagesController.ContextMenuItem.ShowInDOM: return miShowInDOM;
            }
            throw new NotImplementedException(String.Format(CultureInfo.CurrentCulture, "Menu item for SiteTreeController.ContextMenuItem.{0} is not implemented in WinForms version", itemEnum));
        }

        private void miContentAsSourcePage_Click(object sender, EventArgs e)
        {
            // Without a picker the handler returns before anything changes, check marks and split
            // button image included.
            if(controller.TreePagePicker==null)
            {
                return;
            }
            lock(controller.TreePagePicker)
            {
                controller.TreePagePicker.UseDestination= false;
                CrawledPage crawledPage = GetSelectedPage(true);
                controller.OnPageNodeSelected(sender, new CrawledPageEventArgs(crawledPage, null));
            }
            // After the page is reselected in source mode, the check marks and split button image
            // are updated to match. The destination handler below mirrors this.
            miContentAsSourcePage.Checked = true;
            miContentAsDestinationImage.Checked = false;
            sbShowAsContent.Image = miContentAsSourcePage.Image;
        }

        private void miContentAsDestinationImage_Click(object sender, EventArgs e)
        {
            if (controller.TreePagePicker == null)
            {
                return;
            }
            lock (controller.TreePagePicker)
            {
                controller.TreePagePicker.UseDestination = true;
                CrawledPage crawledPage = GetSelectedPage(true);
                controller.OnPageNodeSelected(sender, new CrawledPageEventArgs(crawledPage, null));
            }
            miContentAsSourcePage.Checked = false;
            miContentAsDestinationImage.Checked = true;
            sbShowAsContent.Image = miContentAsDestinationImage.Image;
        }


        #endregion Instance Event Handlers

        /// <summary>
        /// Exposes the controller typed as SuggestionTreeImagesController, unlike the IController
        /// property.
        /// </summary>
        SuggestionTreeImagesController ISuggestionTreeImagesView.ItsController
        {
            get { return this.controller; }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && italicFont != null)
            {
                italicFont.Dispose();
                // Cleared so that a later DrawText builds a new font instead of reusing the
                // disposed one.
                italicFont = null;
            }
            // The controller is disposed for both values of disposing, before the base Dispose
            // runs.
            this.controller.Dispose();
            base.Dispose(disposing);
        }
    }
}
