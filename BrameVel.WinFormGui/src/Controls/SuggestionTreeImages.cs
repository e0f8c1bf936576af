/*
 * Hosts a two-pane panel: a pie chart of image groups on one side, and on the other a TreeViewAdv
 * listing the groups and their images under a toolbar and a right-click menu. Callers give the
 * controller a T-keyed dictionary of ImgDescriptor lists through SetDictionary, set the column
 * flags and label functions, then call BuildModel, which binds a fresh TreeModel and starts the
 * model builder. Builder progress events flush the tree, expand the first group and move the
 * progress bar. Pie data is keyed by T but converted to string keys for the chart, with a supplied
 * function mapping each key back. Menu clicks, selection changes and exports go to
 * SuggestionTreeImagesController, which calls back through the ISuggestionTreeImagesView members
 * here to read the selection, show menus and collect export rows and columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.BL.Descriptors;
using BrameVel.BL;
using BrameVel.BL.Breakdown;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using System.Linq;
using BrameVel.Spider.Events;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.Controls.SuggTreeStuff;
using BrameVel.BL.DataExtraction;
using System.Reflection;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff.CellValueProviders;
using System.Threading;
using BrameVel.BL.Images;
using BrameVel.Spider.Folder;

namespace BrameVel.WinFormGui.Controls
{
    public partial class SuggestionTreeImages<T> : UserControl, ISuggestionTreeImagesView<T>,
        BrameVel.WinFormGui.Forms.IView
    {
        #region Private Fields

        /// <summary>
        /// Created in the constructor with this view, and disposed in Dispose.
        /// </summary>
        private SuggestionTreeImagesController<T> controller;
        /// <summary>
        /// The TreeModel being filled by the current build; GetRows2Export reads it, so it must be
        /// the model BuildModel bound.
        /// </summary>
        private TreeModel model = null;
        /// <summary>
        /// Fills the bound model in steps and raises PercentageChanged as it goes.
        /// </summary>
        private SuggestionTreeImagesModelBuilder<T> builder;
        /// <summary>
        /// Wraps the current model for the builder; BuildModel replaces it on every build.
        /// </summary>
        private ITreeModelHandler<ISuggNodeImage> modelHandler = null;
        /// <summary>
        /// Resolves node properties by name via reflection when building export column exporters.
        /// </summary>
        private IPropertyInfoRetriever propertyInfoRetriever = new StandardPropertyInfoRetriever();
        /// <summary>
        /// Captured on the constructing thread, so posted delegates run where the control was
        /// created.
        /// </summary>
        private SynchronizationContext synchronizationContext;
        /// <summary>
        /// First top-level node auto-selected during a build; null means that step has not happened
        /// yet.
        /// </summary>
        private TreeNodeAdv first = null;
        /// <summary>
        /// Handed to builder.Start on each build; null unless SetSubColValueFunc was called.
        /// </summary>
        private Func<ImgDescriptor, string> subColTextFunc = null;
        /// <summary>
        /// Italic font for dummy nodes, reused across draws and disposed in Dispose.
        /// </summary>
        private Font italicFont = null;
        private Font italicBaseFont = null;

        #endregion Private Fields

        #region Constructors

        public SuggestionTreeImages()
            : base()
        {
            // Created before InitializeComponent, so the controller exists before any
            // designer-wired event handler can fire.
            controller = new SuggestionTreeImagesController<T>(this);

            // base() has already run, and the Control constructor installs the WinForms context,
            // so on a UI thread Current is the WinForms context here.
            synchronizationContext = SynchronizationContext.Current;

            // In a console application
            if (synchronizationContext == null)
            {
                // A plain SynchronizationContext queues posted work to the thread pool instead of
                // a UI message loop.
                synchronizationContext = new SynchronizationContext();
            }
            InitializeComponent();

            // These pie settings must follow InitializeComponent, because the designer sets
            // NavigateEnabled to false, MinDistanceFromBorder to 0 and a FixedSingle border.
            pieChart.MinDistanceFromBorder = 50;
            ITreeModelBitmapProvider bitmapProvider = new TreeModelBitmapProviderWin();
            builder = new SuggestionTreeImagesModelBuilder<T>(bitmapProvider);
            // Progress events drive incremental tree refreshes and the auto-expansion of the first
            // group; see builder_PercentageChanged.
            builder.PercentageChanged += new EventHandler<ProgressionEventArgs>(builder_PercentageChanged);
            nodeTextBoxText.DrawText += new EventHandler<Aga.Controls.Tree.NodeControls.DrawEventArgs>(nodeTextBoxText_DrawText);
            pieChart.GraphClicked += new EventHandler(PieChart_GraphClicked);
            pieChart.NavigateEnabled = true;
            pieChart.BorderStyle = BorderStyle.None;
            pieChart.LegendPosition = LegendPositionEnum.Bottom;
        }

        private void PieChart_GraphClicked(object sender, EventArgs e)
        {
            // Clicks are ignored while navigation is off, so the chart only selects tree nodes
            // when NavigateEnabled is true.
            if (!pieChart.NavigateEnabled)
                return;
            // HighlightedPieIndex is the slice under the pointer, or -1 when the click hit no
            // slice.
            int highI = pieChart.HighlightedPieIndex;
            SelectNode(highI);
        }

        /// <summary>
        /// Selects, expands and scrolls to the top-level node at position idx, so a slice index
        /// maps directly to a group node. For example, slice 2 selects the third group; -1 does
        /// nothing.
        /// </summary>
        public void SelectNode(int idx)
        {
            if (idx == -1)
                return;
            SafeGui.SafePost(() =>
            {
                // The model's top-level Nodes are looked up by index, which relies on slice order
                // matching group node order.
                Aga.Controls.Tree.Node node = ((TreeModel)treeViewAdv.Model).Nodes[idx];
                TreeNodeAdv tn = treeViewAdv.FindNodeByTag(node);
                treeViewAdv.SelectedNode = tn;
                tn.Expand();
                treeViewAdv.EnsureVisible(tn);
            });
        }

        /// <summary>
        /// Draws placeholder (dummy) group nodes in italic, and in gray unless selected; other
        /// nodes keep their default look.
        /// </summary>
        private void nodeTextBoxText_DrawText(object sender, Aga.Controls.Tree.NodeControls.DrawEventArgs e)
        {
            if (e.Node == null) return;
            SuggNodeImage node = e.Node.Tag as SuggNodeImage;
            if (node == null) return;

            if (node.IsDummy)
            {
                if (italicFont == null || italicBaseFont != e.Font)
                {
                    if (italicFont != null)
                        italicFont.Dispose();
                    italicFont = new Font(e.Font, FontStyle.Italic);
                    italicBaseFont = e.Font;
                }
                e.Font = italicFont;
                // A selected dummy node keeps the default text color against the highlight; only
                // its font changes.
                if (e.Node.IsSelected)
                    return;
                e.TextColor = Color.Gray;
            }
        }

        /// <summary>
        /// Passed straight through to the pie chart; the designer starts it as false.
        /// </summary>
        public bool UseValues
        {
            get
            {
                return this.pieChart.UseValues;
            }
            set
            {
                this.pieChart.UseValues = value;
            }
        }

        #endregion Constructors

        #region Public methods

        /// <summary>
        /// Converts T-keyed chart parameters into the string-keyed form the pie chart takes. Slice
        /// keys become key.ToString(), and fromStringtoTFunc maps them back before the caller's
        /// LabelFunc runs; with T = int, key 200 becomes slice "200", and its label comes from
        /// LabelFunc(fromStringtoTFunc("200")).
        /// </summary>
        public void SetPieChartParameters(BreakDownPie.PieChartParameters<T, ImgDescriptor> pieChartParams, Func<string, T> fromStringtoTFunc)
        {
            BreakDownPie.PieChartParameters<string, ImgDescriptor> pieChartParams_;
            pieChartParams_ = new BreakDownPie.PieChartParameters<string, ImgDescriptor>()
            {
                EmptyLabelFunc = pieChartParams.EmptyLabelFunc,
                OthersLabelFunc = pieChartParams.OthersLabelFunc,
                TitleFunc = pieChartParams.TitleFunc
            };

            if (pieChartParams.LabelFunc != null)
            {
                // The wrapper is only built when a label function exists; otherwise the string
                // parameters keep no LabelFunc.
                pieChartParams_.LabelFunc = (x) => pieChartParams.LabelFunc.Invoke(fromStringtoTFunc.Invoke(x));
            }
            Dictionary<string, UIColor> sliceColors_ = null;
            if (pieChartParams.SliceColors != null)
            {
                sliceColors_ = new Dictionary<string, UIColor>();
                // Keys whose ToString results are equal land in the same slot, and the later color
                // wins.
                foreach (var key in pieChartParams.SliceColors.Keys)
                {
                    sliceColors_[key.ToString()] = pieChartParams.SliceColors[key];
                }
                pieChartParams_.SliceColors = sliceColors_;
            }

            this.pieChart.SetParameters(pieChartParams_);

            // The controller keeps the original T-typed label function; BuildModel copies it into
            // the builder for group node text.
            this.controller.LabelFunc = pieChartParams.LabelFunc;
        }

        public void SetPieChartLegendVisibility(bool visible)
        {
            this.pieChart.ShowLegend = visible;
        }

        public void SetEmptyTextFuncText(Func<string> emptyTextFunc)
        {
            // Stored on the controller and copied into the builder at the next BuildModel, so set
            // it before building.
            controller.EmptyTextFunc = emptyTextFunc;
        }

        public void SetSubColValueFunc(Func<ImgDescriptor, string> subColTextFunc)
        {
            // Takes effect only at the next BuildModel, which passes it to builder.Start.
            this.subColTextFunc = subColTextFunc;
        }

        void ISuggestionTreeImagesView<T>.SetGroupLabelText(string grpLabelText)
        {
            SafeGui.SetToolStripItemText(this, tsLblGroups, grpLabelText);
        }

        public void GraphPieChart()
        {
            if (this.pieChart != null)
                this.pieChart.GraphBreakDown();
        }

        /// <summary>
        /// Rebuilds the T-keyed breakdown as a string-keyed one for the chart. The ImgDescriptor
        /// lists are shared by reference rather than copied; Sum and MaxItems pass through
        /// unchanged, and the name function converts each string key back to T before calling the
        /// original FuncName.
        /// </summary>
        public void SetDistributionBreakdown(DistributionBreakdown<T, ImgDescriptor> breakDown,
             Func<string, T> fromStringtoTFunc)
        {
            if (this.pieChart != null)
            {
                var rawDictionary = breakDown.RawDictionary;
                Dictionary<string, List<ImgDescriptor>> newDic = new Dictionary<string, List<ImgDescriptor>>();
                foreach (T key in rawDictionary.Keys)
                {
                    // Keys with equal ToString results overwrite each other here, leaving one
                    // slice with the last list.
                    newDic[key.ToString()] = rawDictionary[key];
                }

                DistributionBreakdown<string, ImgDescriptor> breakDown2 = 
                    new DistributionBreakdown<string, ImgDescriptor>(newDic, breakDown.Sum,
                         (x) => breakDown.FuncName.Invoke(fromStringtoTFunc.Invoke(x)), breakDown.MaxItems);
                this.pieChart.SetDistributionBreakdown(breakDown2);
            }
        }

        /// <summary>
        /// Hiding removes both the column and its node control from the tree instead of only
        /// clearing IsVisible, so hidden columns no longer show in the tree and are skipped by
        /// GetColumns during export.
        /// </summary>
        private static void SetColumnVisibility(bool showIt, NodeControl nodeControl)
        {

            TreeColumn col = nodeControl.ParentColumn;
            if (col == null)
                return;
            TreeViewAdv view = nodeControl.Parent;
            col.IsVisible = showIt;

            if (!showIt)
            {
                // The node control is detached from its column before either is removed from the
                // view's collections.
                nodeControl.ParentColumn = null;
                view.Columns.Remove(col);
                view.NodeControls.Remove(nodeControl);
            }
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Only stores the data and its total on the controller; nothing is displayed until
        /// BuildModel reads controller.Dic and PreComputedTotal.
        /// </summary>
        public void SetDictionary(Dictionary<T, List<ImgDescriptor>> dic, int preComputedTotal)
        {
            controller.SetDictionary(dic, preComputedTotal);
        }

        public void DoCreateHandle()
        {
            // Reading Handle forces the window handle to be created if it does not exist yet, so
            // code that marshals work onto this control has a handle to target.
            IntPtr unused = IntPtr.Zero;
            if (!IsHandleCreated)
                unused = this.Handle;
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
        /// Bind the column header to the name of the duplicated value.
        /// Example: "Url" or "Content hash" or "Title ...ETC".  
        /// </summary>
        /// <param name="dupValueNameFunc"></param>
        public void SetDupValueName(Func<string> dupValueNameFunc)
        {
            // Returns early once disposed, so the controller is not touched after Dispose.
            if (IsDisposed) return;
            this.controller.DupValueNameFunc = dupValueNameFunc;

            // Freeze facility. Makes maintenance of lots of code regarding dups much easier.  
            if (dupValueNameFunc != null)
                this.treeColName.Header = dupValueNameFunc();
        }

        /// <summary>
        /// Show or hide these columns accordingly to showPageUrl, showAltTitle, showTitle
        /// If not shown, they are completely removed from the Tree.   
        /// We don't just set "IsVisible = false", because then the Visible property
        /// still counts.  
        /// </summary>
        public void SetAllColumnsVisibility()
        {
            // The Show* flags are auto-properties that default to false, so calling this before
            // setting them removes all six optional columns and leaves only the name column.
            SetColumnVisibility(ShowPageUrl, nodeTextBoxPageUrl);
            SetColumnVisibility(ShowImageUrl, nodeTextBoxImageUrl);
            SetColumnVisibility(ShowAltText, nodeTextBoxAltText);
            SetColumnVisibility(ShowTitle, nodeTextTitle);
            SetColumnVisibility(ShowWidth, nodeIntegerTextWidth);
            SetColumnVisibility(ShowHeight, nodeIntegerTextHeight);
        }

        public bool ShowPageUrl { get; set; }

        public bool ShowImageUrl { get; set; }

        public bool ShowAltText { get; set;  }

        public bool ShowTitle { get; set; }

        public bool ShowWidth { get; set; }

        public bool ShowHeight { get; set; }

        /// <summary>
        /// Each builder progress step tries to expand the first group, then resumes and re-suspends
        /// the tree so rows added so far are painted before building continues, and finally updates
        /// the progress bar.
        /// </summary>
        private void builder_PercentageChanged(object sender, ProgressionEventArgs e)
        {
            SafeExpandFirst();
            SafeTreeResume();
            SafeTreeSuspend();
            pbLoad.Controller.Percentage = e.Percentage;
        }

        /// <summary>
        /// The outer check avoids posting once a first node is known; the check repeated under the
        /// lock covers posts queued before first was set. If the tree is still empty, first stays
        /// null and the next progress event tries again.
        /// </summary>
        private void SafeExpandFirst()
        {
            if (first != null)
                return;
            synchronizationContext.SafePost((obj) =>
            {
                lock (treeViewAdv)
                {
                    if (first != null)
                    {
                        return;
                    }
                    if (treeViewAdv.AllNodes == null)
                        return;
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

            // The controller's load step runs after the base OnLoad has raised the Load event.
            controller.OnLoad();
        }

        public bool IsDesignMode
        {
            // DesignMode alone reports false in constructors and nested controls, so the license
            // usage mode is also checked to catch designer hosting.
            get { return this.DesignMode || (LicenseManager.UsageMode == LicenseUsageMode.Designtime); }
        }


        public void PrepareIfNeeded()
        {
            controller.PrepareIfNeeded();
        }

        public void StopPartialProgressIfAny()
        {
            builder.Stop();
        }
        public void InvalidateOldModel()
        {
            // Clearing first lets the next build auto-select and expand its first group again.
            first = null;
            controller.InvalidateOldModel();
        }

        public void StopBuilder()
        {
            builder.Stop();
        }

        /// <summary>
        /// Replaces the stored model without binding it to the tree; BuildModel creates and binds
        /// its own model anyway.
        /// </summary>
        public void CreateNewModel()
        {
            TreeModel treeModel = new TreeModel();
            this.model = treeModel;
        }

        public void SetIsSelectedFunc(Func<bool> isSelectedFunc)
        {
            controller.SetIsSelectedFunc(isSelectedFunc);
        }

        #region Progress methods

        protected override void OnResize(EventArgs e)
        {
            // The bar is recentered before the base class raises Resize, so Resize handlers see it
            // already placed.
            SetLoadProgressPosition();
            base.OnResize(e);
        }

        public void SetLoadProgressPosition()
        {
            // Put the progress bar in the middle
            Size clientSize = this.ClientSize;
            Size pbSize = pbLoad.Size;
            // Centers the bar in the client area; with a 400x300 client and a 200x20 bar the
            // location is (100, 140).
            Point newP = new Point((clientSize.Width - pbSize.Width) / 2, (clientSize.Height - pbSize.Height) / 2);
            pbLoad.Location = newP;
        }

        public void SetWaitCursor()
        {
            // Restored to the default cursor by SuggestionTree_DataIsReady.
            this.Cursor = Cursors.WaitCursor;
        }

        /// <summary>
        /// Apparently, when building the statistics fast enough, serious race conditions
        /// can happen due to threading.  
        /// One of these race conditions is registered as a bug and works as follows:  
        /// After calling treeView.EndUpdate. the visible nodes are still not updated
        /// for real-world use by the program. 
        /// The only way to fix the visible nodes is to repaint which seems heavy handed.  
        /// However,if the building logic  repaints the tree nodes at a 
        /// certain percentage, the visible nodes are correct. 
        /// However,the call performed to TreeViewAdv causes serious flickering. 
        /// If instead we hide the pbLoad progressbar, and then we make the call, the visible
        /// nodes are correct in this situation as well.  
        /// </summary>
        public void SetProgressBarToMaxValue()
        {
            // Sets the bar's value to its Maximum through SafeGui.
            SafeGui.ProgressBarSetValue(pbLoad, pbLoad.Maximum);
        }

        #endregion Progress methods

        public void BuildModel()
        {

            // With no optional column shown, the tree switches to plain mode without column
            // headers.
            synchronizationContext.SafeSend((obj) => treeViewAdv.UseColumns = ShowPageUrl || ShowImageUrl || ShowAltText || ShowTitle || ShowWidth || ShowHeight, null);

            SafeGui.ProgressBarSetValue(pbLoad, 0);
            SafeGui.ProgressBarSetVisible(pbLoad, true);

            TreeModel model = new TreeModel();
            this.model = model;

            // The new model is bound inside its own suspend/resume pair, so the tree repaints
            // empty before building starts.
            SafeTreeSuspend();
            SafeTreeBind(model);
            SafeTreeResume();

            SafeTreeSuspend();
            if (controller.Dic != null)
            {
                // Any earlier build is stopped first, so it does not keep writing while the
                // builder is pointed at the new model.
                builder.Stop();
                // The label functions are copied at every build, so setter calls made after
                // BuildModel only apply to the next build.
                builder.EmptyTextFunc = controller.EmptyTextFunc;
                builder.LabelFunc = controller.LabelFunc; 
                modelHandler = new TreeModelHanderWin<ISuggNodeImage, SuggNodeImage>(model);
                builder.SetModelHandler(modelHandler);
                // Without a dictionary the builder is not started, and the tree stays bound to the
                // empty model.
                builder.Start(controller.Dic, controller.PreComputedTotal, subColTextFunc);
            }
            SafeTreeResume();
        }

        private void SafeTreeBind(TreeModel model)
        {
            SafeGui.SafeTreeBind(treeViewAdv, model);
        }

        private void SafeTreeResume()
        {
            SafeGui.SafeTreeResume(treeViewAdv);
        }

        private void SafeTreeSuspend()
        {
            SafeGui.SafeTreeSuspend(treeViewAdv);
        }

        /// <summary>
        /// Hides the load progress bar on the captured context. pbLoad is checked before posting
        /// and again inside the posted delegate, since the control may be disposed by the time it
        /// runs.
        /// </summary>
        public void ElapsedOneLastTime()
        {
            if (pbLoad != null && !pbLoad.IsDisposed)
            {
                synchronizationContext.SafePost((obj) =>
                {
                    if (pbLoad == null || pbLoad.IsDisposed)
                    {
                        // It is dangerous to use the "pbLoad" variable from a thread 
                        // other than the main thread.   
                        // For example it may be disposed when we are here.  
                    }
                    else
                    {
                        // Reading Handle creates the window handle first, if needed, before the
                        // bar's visibility changes.
                        IntPtr unused = IntPtr.Zero;
                        if (!this.IsHandleCreated)
                            unused = this.Handle;
                        pbLoad.Visible = false;
                    }
                }, null);
            }
        }

        public void SuggestionTree_DataIsReady()
        {
            // Posted so the cursor change runs on the captured context, whatever thread signals
            // readiness.
            synchronizationContext.SafePost((obj) =>
            {
                this.Cursor = Cursors.Default;
            }, null);
        }

        private void treeViewAdv_SelectionChanged(object sender, EventArgs e)
        {
            // The page comes from the controller's page picker for the selected image; with
            // nothing selected it is whatever the picker returns for a null image.
            CrawledPage cpage = GetSelectedPage(true);
            controller.OnPageNodeSelected(sender, new CrawledPageEventArgs(cpage));
        }

        public void CopyToClipboard(string text)
        {
            SafeClipboard.SetText(this, text);
        }

        #region Context menu methods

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
            // The controller's show-in-code handler is passed as a callback and invoked by
            // OnShowInSomewhere.
            controller.OnShowInSomewhere(controller.OnShowInCode);
        }

        private void miShowInDOM_Click(object sender, EventArgs e)
        {
            controller.OnShowInSomewhere(controller.OnShowInDom);
        }

        private void miOptimizeImage_Click(object sender, EventArgs e)
        {
            controller.DoOptimizeImage();
        }

        private void miCopyKey_Click(object sender, EventArgs e)
        {
            controller.CopyKey();
        }

        void ISuggestionTreeImagesView<T>.ShowImageOptimizeDialog(ImageResource imgResource)
        {
            // Shown modally; the using block disposes the dialog when it closes.
            using (var dlg = new WinFormGui.FrameworkForms.ImageOptimizerDialog())
            {
                var ctrl = ((WinFormGui.FrameworkForms.IImageOptimizerDialogView)dlg).GetController();
                ctrl.SetImageResource(imgResource);
                dlg.ShowDialog(this);
            }
        }

        void ISuggestionTreeImagesView<T>.SelectCurrentSource()
        {
            // Temporarily switches the picker to source mode, reports the selected node's page,
            // then restores the previous mode. The lock keeps the content-mode menu handlers,
            // which lock the same picker, from interleaving.
            if (controller.TreePagePicker == null)
                return;
            lock (controller.TreePagePicker)
            {
                bool bOldValue = controller.TreePagePicker.UseDestination;

                controller.TreePagePicker.UseDestination = false;
                CrawledPage cpage = GetSelectedPage();
                controller.OnPageNodeSelected(this, new CrawledPageEventArgs(cpage));

                controller.TreePagePicker.UseDestination = bOldValue;
            }
        }

        /// <summary>
        /// Returns the last page in the list of this image.  
        /// </summary>
        /// <returns></returns>
        public CrawledPage GetSelectedPage()
        {
            return GetSelectedPage(true);
        }

        /// <summary>
        /// The selected image comes from GetSelectedImage(true), so a group node resolves to its
        /// first image before the picker maps it to a page.
        /// </summary>
        public CrawledPage GetSelectedPage(bool alsoInList)
        {
            ImgDescriptor img = GetSelectedImage(true);
            return controller.TreePagePicker?.GetSelectedPage(img);
        }

        /// <summary>
        /// Leaf nodes carry an ImgDescriptor in their Tag, and group nodes carry a
        /// List&lt;ImgDescriptor&gt;. With alsoInList true, a selected group with images yields its
        /// first image; an empty or non-list group yields null.
        /// </summary>
        private ImgDescriptor GetSelectedImage(bool alsoInList)
        {
            TreeNodeAdv tn = treeViewAdv.SelectedNode;
            if (tn == null)
                return null;
            SuggNodeImage sugg = tn.Tag as SuggNodeImage;
            if (sugg == null)
                return null;
            ImgDescriptor img = sugg.Tag as ImgDescriptor;
            if (img == null)
            {
                if (alsoInList)
                {
                    IEnumerable<ImgDescriptor> images = sugg.Tag as List<ImgDescriptor>;
                    if (images != null && images.Count() != 0)
                        img = images.First();
                }
                if (img == null)
                    return null;
            }
            return img;
        }

        public ImgDescriptor GetSelectedImage()
        {
            // Passes false, so only leaf nodes yield an image and group nodes return null.
            return GetSelectedImage(false);
        }

        private void treeViewAdv_MouseUp(object sender, MouseEventArgs e)
        {
            // Right-click coordinates are relative to treeViewAdv, the same space GetNodeAt and
            // ShowContextMenu use.
            if (e.Button == MouseButtons.Right)
            {
                controller.DoRightMenuClick(e.Location.X, e.Location.Y);
            }
        }

        ImgDescriptor ISuggestionTreeImagesView<T>.GetAndSelectImageNodeAt(float mouseX, float mouseY)
        {
            PointF pf = new PointF(mouseX, mouseY);
            TreeNodeAdv treeNode = treeViewAdv.GetNodeAt(Point.Round(pf));
            // The node under the pointer is selected before anything is read, so a right-click
            // retargets the selection; clicking empty space clears it.
            treeViewAdv.SelectedNode = treeNode;
            if (treeNode == null)
                return null;
            // Uses the leaf-only lookup, so right-clicking a group node selects it but returns
            // null.
            return GetSelectedImage();
        }

        bool ISuggestionTreeImagesView<T>.IsFirstLevelNode(float mouseX, float mouseY)
        {
            PointF pf = new PointF(mouseX, mouseY);
            TreeNodeAdv treeNode = treeViewAdv.GetNodeAt(Point.Round(pf));
            if (treeNode == null)
                return false;
            SuggNodeImage node_ = treeNode.Tag as SuggNodeImage;
            if (node_ == null)
                return false;
            // Group nodes are the non-leaf nodes, so this is true exactly for a group row.
            return !node_.MyIsLeaf;
        }

        string ISuggestionTreeImagesView<T>.GetSelectedKey()
        {
            if (this.treeViewAdv.SelectedNode == null)
                return null;
            // We are dealing with the first level parent nodes here usually. 
            SuggNodeImage node_ = this.treeViewAdv.SelectedNode.Tag as SuggNodeImage;
            if (node_ == null)
                return null;
            // Leaf rows have no group key, so null is returned for them.
            if (node_.MyIsLeaf)
                return null;

            return node_.GroupValue;
        }

        void ISuggestionTreeImagesView<T>.SetMenuItemsVisibility(List<MenuItemExch<SuggestionTreeImagesController<T>.ContextMenuItem>> menuItemList)
        {
            // The enum list from the controller is mapped to this control's menu items before
            // SiteTree sets their visibility.
            List<ToolStripItem> menuItems = GetPlatformSpecificMenuItemList( menuItemList);
            SiteTree.SetMenuItemsVisibility(this.contextMenuStrip, menuItems);
        }

        void ISuggestionTreeImagesView<T>.ShowContextMenu(float mouseX, float mouseY)
        {
            PointF pf = new PointF(mouseX, mouseY);
            contextMenuStrip.Show(treeViewAdv, Point.Round(pf));
        }

        private List<ToolStripItem> GetPlatformSpecificMenuItemList(List<MenuItemExch<SuggestionTreeImagesController<T>.ContextMenuItem>> menuItemList)
        {
            List<ToolStripItem> result = new List<ToolStripItem>();
            foreach (var mnuItem in menuItemList)
            {
                ToolStripItem entry = GetPlatformSpecificMenuItem(mnuItem.MenuItemEnum);
                // Separators keep their enabled state; every other item takes the controller's
                // enabled flag.
                if (!(entry is ToolStripSeparator))
                {
                    entry.Enabled = mnuItem.Enabled;
                }
                result.Add(entry);
            }
            return result;
        }

        private ToolStripItem GetPlatformSpecificMenuItem(SuggestionTreeImagesController<T>.ContextMenuItem itemEnum)
        {
            switch (itemEnum)
            {
                case SuggestionTreeImagesController<T>.ContextMenuItem.CopyPageURL:
                    return miCopyPageURL;
                case SuggestionTreeImagesController<T>.ContextMenuItem.BrowsePageURL:
                    return miBrowsePageURL;
                case SuggestionTreeImagesController<T>.ContextMenuItem.CopyImageURL:
                    return miCopyImageURL;
                case SuggestionTreeImagesController<T>.ContextMenuItem.BrowseImageURL:
                    return miBrowseImageURL;
                case SuggestionTreeImagesController<T>.ContextMenuItem.ShowInCode:
                    return miShowInCode;
                case SuggestionTreeImagesController<T>.ContextMenuItem.ShowInDOM:
                    return miShowInDOM;
                case SuggestionTreeImagesController<T>.ContextMenuItem.OptimizeImage_Sep:
                    return miOptimizeImage_Sep;
                case SuggestionTreeImagesController<T>.ContextMenuItem.OptimizeImage:
                    return miOptimizeImage;
                case SuggestionTreeImagesController<T>.ContextMenuItem.CopyKey:
                    return miCopyKey;
                default:
                    // Every ContextMenuItem value needs a case here; an unmapped value throws as
                    // soon as the menu is prepared.
                    throw new NotImplementedException(string.Format("Menu item for " +
                        "SiteTreeController.ContextMenuItem.{0} is not implemented in WinForms version", itemEnum));
            }
        }


        #endregion Context menu methods

        private void miContentAsSourcePage_Click(object sender, EventArgs e)
        {
            if (controller.TreePagePicker == null)
                return;
            lock (controller.TreePagePicker)
            {
                // Switches the page picker to source mode and re-reports the page for the current
                // selection, so the content view updates at once.
                controller.TreePagePicker.UseDestination = false;
                CrawledPage cpage = GetSelectedPage(true);
                controller.OnPageNodeSelected(sender, new CrawledPageEventArgs(cpage));
            }
            // The check marks act as a pair, and the split button takes the chosen item's icon;
            // the designer starts with the destination item checked.
            miContentAsSourcePage.Checked = true;
            miContentAsDestinationImage.Checked = false;
            sbShowAsContent.Image = miContentAsSourcePage.Image;
        }

        private void miContentAsDestinationImage_Click(object sender, EventArgs e)
        {
            if (controller.TreePagePicker == null)
                return;
            lock (controller.TreePagePicker)
            {
                // Destination mode: the picker is asked for the image's own resource rather than
                // the page that contains it.
                controller.TreePagePicker.UseDestination = true;
                CrawledPage cpage = GetSelectedPage(true);
                controller.OnPageNodeSelected(sender, new CrawledPageEventArgs(cpage));
            }

            miContentAsSourcePage.Checked = false;
            miContentAsDestinationImage.Checked = true;
            sbShowAsContent.Image = miContentAsDestinationImage.Image;
        }

        #region "Export to Excel" support

        private void tsbtnExportToExcel_Click(object sender, EventArgs e)
        {
            controller.ExportToExcel();
        }

        private void tsBtnExportToCvs_Click(object sender, EventArgs e)
        {
            controller.ExportToCsv();
        }
      
        ICollection<ISuggNodeImage> ISuggestionTreeImagesView<T>.GetRows2Export()
        {
            List<ISuggNodeImage> rows = new List<ISuggNodeImage>();
            // Only second-level nodes, the images under each group, are exported; the group rows
            // themselves are not. Rows come from the model field, so the export reflects the most
            // recently bound model.
            foreach (Node n in model.Root.Nodes)
            {
                foreach (ISuggNodeImage item in n.Nodes)
                {
                    rows.Add(item);
                }
            }
            return rows;
        }

        IEnumerable<IColumnWrapper> ISuggestionTreeImagesView<T>.GetColumns()
        {
            List<IColumnWrapper> columns = new List<IColumnWrapper>();
            // The leading dummy string column carries the group text, ahead of the tree's own
            // columns.
            columns.Add(new ColumnWrapperTreeColumnDummy<ISuggNodeImage>() { ItsType = typeof(string) });

            foreach (NodeControl nc in this.treeViewAdv.NodeControls)
            {
                TreeColumn col = nc.ParentColumn;
                // Node controls removed by SetColumnVisibility are no longer in NodeControls, and
                // any that have no column are skipped here.
                if (col == null) continue;
               
                Type type;
                // The integer box is tested first so it wins over the NodeTextBox branch; width
                // and height export as int, the text columns as string.
                if (nc is NodeIntegerTextBox)
                    type = typeof(int);
                else  if (nc is NodeTextBox )
                    type = typeof(string);
                else
                {
                    /// Unsupported node type for data export. 
                    continue;
                }
                BindableControl bc = nc as BindableControl;
                if (bc == null)
                {
                    /// This node control doesn't display the contents of an item,
                    /// therefore we will not include in the export.   
                    continue;
                }
                columns.Add(new ColumnWrapperWinTreeColumn(col, bc) { ItsType = type });
            }
            return columns;
        }


        IColumnExporter<ISuggNodeImage> ISuggestionTreeImagesView<T>.CreateDataBoundColumnExporter(IColumnWrapper col)
        {
            TreeColumn treeColumn = (TreeColumn)col.NativeColumn;
            Type type = typeof(ISuggNodeImage);
            string propName = col.DataPropertyName;
            // The tree's text binding is exported from the GroupedValue property, because the
            // export resolves properties on ISuggNodeImage by name.
            if (propName == "Text")
                propName = "GroupedValue";
            PropertyInfo prop = propertyInfoRetriever.RetrievePropertyInfo(propName, type);
            
            var valueProvider = new BoundedColumnCellValueProvider<ISuggNodeImage>(prop);
            var colExporter = new TreeColumnExporter<ISuggNodeImage>(treeColumn, valueProvider)
            {
                ColType = col.ItsType,
                Format = col.Format
            };
            return colExporter;
         }

        #endregion "Export to Excel" support

        IntPtr ISuggestionTreeImagesView<T>.GetFormHandle()
        {
            return this.Handle;
        }

        object ISuggestionTreeImagesView<T>.GetOwnerView()
        {
            return this;
        }

        object ISuggestionTreeImagesView<T>.GetOwnerParentView()
        {
            // Null while the control has no parent.
            return this.Parent;
        }

        #endregion Private methods

        #region Internal methods

        SuggestionTreeImagesController<T> ISuggestionTreeImagesView<T>.ItsController
        {
            get { return this.controller; }
        }

        #endregion  Internal methods

        #region IView Members

        public BrameVel.WinFormGui.Forms.IController Controller
        {
            get
            {
                return controller;
            }
            set
            {

            }
        }

        #endregion

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The controller is disposed on every Dispose call, after the designer components, and
            // before the base class releases the window and child controls.
            this.controller.Dispose();
            if (disposing && italicFont != null)
            {
                italicFont.Dispose();
                italicFont = null;
            }
            base.Dispose(disposing);
        }

        #endregion
    }

}
