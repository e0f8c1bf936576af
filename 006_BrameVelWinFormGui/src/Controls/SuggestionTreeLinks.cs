/*
 * Shows groups of links (a map from a group key to its link descriptors) as a tree with optional
 * columns, beside a pie chart of the breakdown. A caller passes data with SetDictionary, picks
 * columns with the Show* properties and SetAllColumnsVisibility, and supplies a selection
 * callback. The tree model is built on a background thread when the control loads, when
 * PrepareIfNeeded runs, or when InvalidateOldModel runs while the control is selected. The builder
 * fills a fresh TreeModel and reports progress, and each report briefly resumes and then
 * re-suspends tree drawing so partial results appear. Tree and cursor changes from worker threads
 * are posted through the captured synchronization context, and the selected node's tag is mapped
 * back to a link and its source page for the selection and context-menu events.
 */
#define DEBUG

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Helpers;
using BrameVel.Spider.Links;
using BrameVel.BL.Links;
using BrameVel.BL;
using log4net;
using Aga.Controls.Tree;
using BrameVel.WinFormGui.Forms;
using Filter = BrameVel.Spider.DB.Entities.Filter;
using Timer = System.Timers.Timer;
using BrameVel.WinFormGui.GuiInterfaces;
using ItemEventArgs = BrameVel.Spider.ItemEventArgs<BrameVel.WinFormGui.Forms.CodeCoord>;
using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.Controls
{
    public class SuggestionTreeLinks : UserControl, IPageSelector
    {
        /// <summary>
        /// Group key to its links, set by SetDictionary and read by the worker thread; while null,
        /// a build produces an empty model.
        /// </summary>
        Dictionary<string, List<LinkDescriptor>> dic;
        /// <summary>
        /// Link total shown in the toolbar and passed unchanged to the builder.
        /// </summary>
        private int preComputedTotal;
        TreeModel model;
        /// <summary>
        /// Both flags are written under buildLocker; OnLoad and PrepareIfNeeded read them to avoid
        /// starting a build when one is done or running.
        /// </summary>
        bool modelBuilt = false;
        bool modelBuilding = false;
        Func<string> emptyTextFunc;
        SuggestionTreeLinksModelBuilder builder;
        Timer timer;
        /// <summary>
        /// Captured on the constructing thread; when that thread has no context, a plain
        /// SynchronizationContext is used instead.
        /// </summary>
        SynchronizationContext synchronizationContext;
        Func<string> dupValueNameFunc;
        /// <summary>
        /// Width divided by height of the pie chart at its designer size, kept when the chart is
        /// refitted to the panel.
        /// </summary>
        double chartRatioWH;
        /// <summary>
        /// All column flags start false; any flag set to true turns on UseColumns at the next
        /// build.
        /// </summary>
        private bool showTopItemChars = false;
        private bool showTopItemWords = false;
        private bool showSourceUrl = false;
        private bool showDestinationUrl = false;
        private bool showAnchorText = false;
        private bool showNoFollow = false;
        private bool showCanPassPR = false;
        private bool showDestinationReceivesPR = false;
        private bool showDestinationWastesPR = false;
        private bool showTitle = false;
        private bool showLinkType = false;
        /// <summary>
        /// InvalidateOldModel calls this without a null check, so it must be set before that method
        /// is used.
        /// </summary>
        private Func<bool> isSelectedFunc;
        /// <summary>
        /// Serializes the worker body of each build and the model reset in InvalidateOldModel.
        /// </summary>
        private object buildLocker = new object();

        /// <summary>
        /// Setting a Show* property only stores the flag; columns change when
        /// SetAllColumnsVisibility runs, and the builder reads ShowTopItemWords only at the next
        /// build.
        /// </summary>
        public bool ShowTopItemChars
        {
            get { return showTopItemChars; }
            set { showTopItemChars = value; }
        }

        public bool ShowTopItemWords
        {
            get { return showTopItemWords; }
            set { showTopItemWords = value; }
        }

        public bool ShowSourceUrl
        {
            get { return showSourceUrl; }
            set { showSourceUrl = value; }
        }

        public bool ShowDestinationUrl
        {
            get { return showDestinationUrl; }
            set { showDestinationUrl = value; }
        }

        public bool ShowAnchorText
        {
            get { return showAnchorText; }
            set { showAnchorText = value; }
        }

        public bool ShowNoFollow
        {
            get { return showNoFollow; }
            set { showNoFollow = value; }
        }

        public bool ShowCanPassPR
        {
            get { return showCanPassPR; }
            set { showCanPassPR = value; }
        }

        public bool ShowDestinationReceivesPR
        {
            get { return showDestinationReceivesPR; }
            set { showDestinationReceivesPR = value; }
        }

        public bool ShowDestinationWastesPR
        {
            get { return showDestinationWastesPR; }
            set { showDestinationWastesPR = value; }
        }

        public bool ShowTitle
        {
            get { return showTitle; }
            set { showTitle = value; }
        }

        public bool ShowLinkType
        {
            get
            {
                return showLinkType;
            }
            set
            {
                showLinkType = value;
            }
        }

        #region Ctor and SetPieChart

        public SuggestionTreeLinks()
        {
            // Captured before anything else so that later posts from worker and timer threads
            // reach the thread that created the control.
            synchronizationContext = SynchronizationContext.Current;
            if (synchronizationContext == null)
            {
                synchronizationContext = new SynchronizationContext();
            }

            InitializeComponent();
            
            DataIsReady += SuggestionTree_DataIsReady;
            
            // Taken from the designer size before the first refit below; for example a 300 by 200
            // chart gives 1.5.
            chartRatioWH = (double)pieChart.Width / (double)pieChart.Height;

            splitContainer.Panel1.ClientSizeChanged += Panel1_ClientSizeChanged;
            // Runs the refit once so the chart fits the panel before any resize happens.
            Panel1_ClientSizeChanged(this, EventArgs.Empty);

            builder = new SuggestionTreeLinksModelBuilder();
            builder.PercentageChanged += builder_PercentageChanged;
        }

        /// <summary>
        /// Fits the chart to the panel height and derives the width from the stored ratio, clamps
        /// to the chart's minimum size and then to the panel width, and centres it horizontally.
        /// For example, with a 400 by 206 panel and ratio 1.5: h = 200, w = 300, left = 50; with a
        /// 250-wide panel, w = 250 and left = 0.
        /// </summary>
        private void Panel1_ClientSizeChanged(object sender, EventArgs e)
        {
            // A collapsed panel has no useful size to fit to.
            if (splitContainer.Panel1Collapsed) return;

            var clientRect = splitContainer.Panel1.ClientRectangle; //in child coordinates
            
            var h = clientRect.Height - 6; //special offset for panel1
            var w = (int)Math.Round(h * chartRatioWH);

            var size = pieChart.MinimumSize;
            if (h < size.Height) h = size.Height;
            if (w < size.Width) w = size.Width;
            // Applied after the minimum clamp, so the panel width wins when the two conflict.
            if (w > clientRect.Width) w = clientRect.Width;

            var top = 3;
            var left = (clientRect.Width - w) / 2;
            if (left < 0) left = 3;

            pieChart.Location = new Point(left, top);
            pieChart.Size = new Size(w, h);
        }

        public void SetPieChartParameters(PieChartParameters<string, LinkDescriptor> pieChartParams)
        {
            pieChart.SetParameters(pieChartParams);
        }

        public void SetPieChartLegendVisibility(bool visible)
        {
            pieChart.ShowLegend = visible;
        }
        
        /// <summary>
        /// Stored only; the builder receives it at the start of the next build.
        /// </summary>
        public void SetEmptyTextFuncText(Func<string> emptyTextFunc)
        {
            this.emptyTextFunc = emptyTextFunc;
        }

        #endregion

        public void GraphPieChart()
        {
            if (pieChart != null) pieChart.GraphBreakDown();
        }

        public void TakeDistributionBreakdown(LinkFinder linkFinder)
        {
            if (pieChart != null) pieChart.TakeDistributionBreakdown(linkFinder);
        }

        /// <summary>
        /// Showing a column only sets IsVisible. Hiding it detaches the node control and removes
        /// both the column and the node control from the tree, and nothing here adds them back.
        /// </summary>
        private static void SetColumnVisibility(bool showIt, NodeControl nodeControl)
        {
            var treeColumn = nodeControl.ParentColumn;

            var treeViewAdv = nodeControl.Parent;

            treeColumn.IsVisible = showIt;

            if (!showIt)
            {
                nodeControl.ParentColumn = null;
                treeViewAdv.Columns.Remove(treeColumn);
                treeViewAdv.NodeControls.Remove(nodeControl);
            }
        }

        /// <summary>
        /// Updates the toolbar counts and stores the data without rebuilding; a later
        /// PrepareIfNeeded, InvalidateOldModel or first load builds from it. The dictionary must
        /// not be null here. For example, 3 keys and a total of 42 show "3" and "42".
        /// </summary>
        public void SetDictionary(Dictionary<string, List<LinkDescriptor>> dic, int preComputedTotal)
        {
            if (!IsHandleCreated)
            {
                // Reading Handle creates the window handle when it does not exist yet.
                var handle = Handle; //to restore ownership to main thread
            }

            int groups = dic.Keys.Count;

            SafeGui.SetToolStripItemText(this, tsTxtGroups, groups.ToString(CultureInfo.CurrentCulture));
            SafeGui.SetToolStripItemText(this, tsTxtLinksFound, preComputedTotal.ToString(CultureInfo.CurrentCulture));

            this.dic = dic;
            this.preComputedTotal = preComputedTotal;
        }

        public void SetDupValueName(Func<string> dupValueNameFunc)
        {
            this.dupValueNameFunc = dupValueNameFunc;
            // The callback is evaluated once, here, to set the name column header.
            treeColName.Header = dupValueNameFunc();
        }
        
        /// <summary>
        /// Meant to be called once, after the Show* flags are set, because hiding removes columns
        /// from the tree.
        /// </summary>
        public void SetAllColumnsVisibility()
        {
            SetColumnVisibility(ShowTopItemChars, nodeIntegerTextBoxTopChars);
            SetColumnVisibility(ShowTopItemWords, nodeIntegerTextBoxTopWords);
            SetColumnVisibility(ShowSourceUrl, nodeTextBoxSourceUrl);
            SetColumnVisibility(ShowDestinationUrl, nodeTextBoxDestinationUrl);
            SetColumnVisibility(ShowAnchorText, nodeTextBoxAnchorText);
            SetColumnVisibility(ShowNoFollow, nodeIconNoFollow);
            SetColumnVisibility(ShowCanPassPR, nodeIconCanPassPR);
            SetColumnVisibility(ShowDestinationReceivesPR, nodeIconDestinationReceivesPR);
            SetColumnVisibility(ShowDestinationWastesPR, nodeIconDestinationWastesPR);
            SetColumnVisibility(ShowTitle, nodeTextTitle);
            SetColumnVisibility(ShowLinkType, nodeTextLinkType);
        }
        
        /// <summary>
        /// While the bar still reads 0, which PrepareDataMainAsynch sets at the start of a build,
        /// the first report also selects and expands the first node.
        /// </summary>
        void builder_PercentageChanged(object sender, ProgressionEventArgs e)
        {
            int val = SafeGui.ProgressBarGetValue(pbLoad);
            if (val == 0)
            {
                SafeExpandFirst();
            }

            // Resume then suspend lets the tree paint the nodes added so far and then freezes
            // drawing again for the next batch, keeping the suspend and resume calls paired.
            SafeTreeResume();
            SafeTreeSuspend();
            
            pbLoad.Percentage = e.Percentage;
        }

        private void SafeExpandFirst()
        {
            // Posted because the tree may only be touched on its own thread; AllNodes is
            // null-checked for the case where no model is bound.
            synchronizationContext.SafePost((object obj) =>
            {
                if (treeViewAdv.AllNodes == null) return;

                var first = treeViewAdv.AllNodes.FirstOrDefault();

                if (first != null)
                {
                    treeViewAdv.SelectedNode = first;
                    first.Expand();
                    treeViewAdv.EnsureVisible(first);
                }

            }, null);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!DesignMode)
            {
                // The pie panel stays collapsed while there is no group to chart.
                bool hasData = dic != null && dic.Keys.Count > 0;
                SafeGui.SetSplitContainerPanel1Collapsed(splitContainer, !hasData);
            }

            SetLoadProgressPosition();

            // The first load starts the build unless one is done or running; the designer never
            // builds.
            if (!DesignMode && !modelBuilt && !modelBuilding)
            {
                PrepareDataMain();
            }
        }

        public void PrepareIfNeeded()
        {
            if (!modelBuilt && !modelBuilding)
            {
                PrepareDataMain();
            }
        }

        public void StopPartialProgessIfAny()
        {
            builder.Stop();
        }

        /// <summary>
        /// Stops any running builder, then under the lock replaces the model field with an empty
        /// one and clears both flags so the next PrepareIfNeeded or load rebuilds. The tree keeps
        /// its bound model until a build binds a new one. It rebuilds at once only when the
        /// selection callback returns true.
        /// </summary>
        public void InvalidateOldModel()
        {
            builder.Stop(); //stop eventual partial progress

            lock (buildLocker)
            {
                modelBuilding = true;
                model = new TreeModel(); //pass a partial or empty model (needed to erase the old model)
                modelBuilt = false;
                modelBuilding = false;
            }

            if (isSelectedFunc())
            {
                PrepareDataMain();
            }
        }

        public void SetIsSelectedFunc(Func<bool> isSelectedFunc)
        {
            this.isSelectedFunc = isSelectedFunc;
        }

        private bool IsSelected()
        {
            return isSelectedFunc();
        }

        protected override void OnResize(EventArgs e)
        {
            // Recentres the load bar before the base class raises Resize.
            SetLoadProgressPosition();
            base.OnResize(e);
        }

        /// <summary>
        /// Centres the load bar in the client area; for example, a 600 by 400 client and a 200 by
        /// 30 bar give (200, 185).
        /// </summary>
        private void SetLoadProgressPosition()
        {
            Size clientSize = this.ClientSize;
            Size progSize = pbLoad.Size;
            Point progLoc = new Point((clientSize.Width - progSize.Width) / 2, (clientSize.Height - progSize.Height) / 2);
            pbLoad.Location = progLoc;
        }

        /// <summary>
        /// Shows the wait cursor and runs the build on a background thread that copies the UI
        /// thread's cultures, so text made during the build uses the same formatting. The
        /// DataIsReady handler restores the cursor.
        /// </summary>
        protected void PrepareDataMain()
        {
            Cursor = Cursors.WaitCursor;

            Thread thread = new Thread(PrepareDataMainAsynch);
            thread.CurrentCulture = CultureInfo.CurrentCulture;
            thread.CurrentUICulture = CultureInfo.CurrentUICulture;
            // A background thread does not keep the process alive if the application exits during
            // a build.
            thread.IsBackground = true;
            
            thread.Start();
        }

        private void PrepareDataMainAsynch()
        {
            lock (buildLocker)
            {
                modelBuilt = false;
                modelBuilding = true;

                // Any single column flag switches the tree to multicolumn mode.
                bool useColumns = showTopItemChars || showTopItemWords || showSourceUrl || showDestinationUrl || showAnchorText || showNoFollow || ShowCanPassPR || ShowDestinationReceivesPR || ShowDestinationWastesPR || ShowTitle || showLinkType;
                synchronizationContext.SafePost((object obj) =>
                {
                    treeViewAdv.UseColumns = useColumns;
                }, null);

                // Resetting to 0 is what builder_PercentageChanged uses to spot the first progress
                // report.
                SafeGui.ProgressBarSetValue(pbLoad, 0);
                SafeGui.ProgressBarSetVisible(pbLoad, true);

                var model = new TreeModel();
                this.model = model; //assign to 'this' because 'model' var is captured by lambda at dispatch time

                // Binds the empty model between a suspend and resume pair, then suspends again so
                // that filling the model is not drawn node by node; the resume after the builder
                // call closes this last pair.
                SafeTreeSuspend(); //do this on the main thread
                SafeTreeBind(model);
                SafeTreeResume(); //do this on the main thread
                SafeTreeSuspend(); //do this on the main thread

                // With no dictionary, the empty model stays bound and the build is still marked
                // done.
                if (dic != null)
                {
                    // Stops any earlier run before this builder instance is reused with new
                    // settings.
                    builder.Stop();

                    builder.EmptyTextFunc = emptyTextFunc;
                    builder.ShowTopItemWords = showTopItemWords;
                    builder.Start(model, dic, preComputedTotal);
                }

                SafeTreeResume(); //do this on the main thread

                modelBuilt = true;
                modelBuilding = false;
            }

            // Runs outside the lock; it collapses the pie panel again when the data is empty.
            bool hasData = dic != null && dic.Keys.Count > 0;
            
            SafeGui.SetSplitContainerPanel1Collapsed(splitContainer, !hasData);

            SafeGui.ProgressBarSetValue(pbLoad, pbLoad.Maximum);

            // A one-shot timer hides the bar one second after the build; on reuse, the old handler
            // is detached first so exactly one handler stays attached.
            if (timer == null)
            {
                timer = new Timer();
            }
            else
            {
                timer.Stop();
                timer.Enabled = false;
                timer.Elapsed -= timer_ElapsedOneLastTime;
            }
            timer.Interval = 1000;
            timer.AutoReset = false;
            timer.Elapsed += timer_ElapsedOneLastTime;
            timer.Enabled = true;

            // Raised on the worker thread, so handlers must post any GUI work, as
            // SuggestionTree_DataIsReady does.
            OnDataIsReady(EventArgs.Empty);
        }

        private void SafeTreeBind(TreeModel model)
        {
            // Clearing Model first makes the tree drop the previous model before it takes the new
            // one.
            synchronizationContext.SafePost((object obj) =>
            {
                treeViewAdv.Model = null;
                treeViewAdv.Model = model;

            }, null);
        }

        private void SafeTreeResume()
        {
            synchronizationContext.SafePost((object obj) =>
            {
                treeViewAdv.EndUpdate();
                treeViewAdv.ResumeLayout();

            }, null);
        }

        private void SafeTreeSuspend()
        {
            synchronizationContext.SafePost((object obj) =>
            {
                treeViewAdv.SuspendLayout();
                treeViewAdv.BeginUpdate(); //stops any changes made to the tree from being drawn (call it before you start changing a lot at once). Basically, you won't be able to see any tree changes till call EndUpdate()

            }, null);
        }

        /// <summary>
        /// Raised on a timer thread; disposal is checked again inside the posted callback because
        /// the control may be disposed between the post and the run.
        /// </summary>
        void timer_ElapsedOneLastTime(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (pbLoad != null && !pbLoad.IsDisposed)
            {
                synchronizationContext.SafePost((object obj) =>
                    {
                        if (pbLoad == null || pbLoad.IsDisposed) return;
                        if (!IsHandleCreated) Handle.IgnoreVariable();
                        pbLoad.Visible = false;
                    }, null);
            }

            // Stops the timer explicitly, on top of AutoReset being false, so it stays off until
            // the next build re-enables it.
            if (timer != null)
            {
                timer.Enabled = false;
                timer.Stop();
            }
        }

        /// <summary>
        /// The control subscribes to its own event in the constructor to restore the cursor after a
        /// build.
        /// </summary>
        protected event EventHandler DataIsReady;

        protected virtual void OnDataIsReady(EventArgs e)
        {
            EventHandler handler = DataIsReady;
            if (handler != null)
                handler(this, e);
        }

        void SuggestionTree_DataIsReady(object sender, EventArgs e)
        {
            synchronizationContext.SafePost((object obj) =>
            {
                Cursor = Cursors.Default;
            }, null);
        }

        /// <summary>
        /// A node's tag is a SuggNodeLink whose own tag is either one LinkDescriptor or a list of
        /// them for a group; a group uses its first link.
        /// </summary>
        void treeViewAdv_SelectionChanged(object sender, EventArgs e)
        {
            var node = treeViewAdv.SelectedNode;
            LinkDescriptor link = null;

            if (node != null)
            {
                SuggNodeLink sugg = node.Tag as SuggNodeLink;
                if (sugg != null)
                {
                    link = sugg.Tag as LinkDescriptor;
                    if (link == null)
                    {
                        var l = sugg.Tag as List<LinkDescriptor>;
                        if (l != null && l.Count > 0)
                        {
                            link = l[0];
                        }
                    }
                }
            }
            
            // Raised with a null page too when nothing resolves, so listeners can clear what they
            // show.
            var page = link != null ? link.SourcePage : null;
            OnPageNodeSelected(sender, new CrawledPageEventArgs(page, null));
        }

        protected void OnPageNodeSelected(object sender, CrawledPageEventArgs e)
        {
            EventHandler<CrawledPageEventArgs> handler = PageNodeSelected;
            if (handler != null) handler(sender, e);
        }

        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;

        private void miCopySourceURL_Click(object sender, EventArgs e)
        {
            // With alsoInList false, only single-link nodes give a page, so the menu item does
            // nothing on group nodes.
            CrawledPage page = GetSelectedPage(alsoInList: false);
            if (page == null) return;

            Uri uri = page.GetPageFullUri();
            SafeClipboard.SetText(this, uri.ToString());
        }

        private void miBrowseSourceURL_Click(object sender, EventArgs e)
        {
            CrawledPage page = GetSelectedPage(alsoInList: false);
            if (page == null) return;

            Uri uri = page.GetPageFullUri();
            BrowserLauncher.Start(uri.ToString(), this);
        }

        private void miCopyDestinationURL_Click(object sender, EventArgs e)
        {
            // Null for group nodes, which carry a list rather than one link.
            LinkDescriptor link = GetSelectedLink();
            if (link == null) return;

            SafeClipboard.SetText(this, link.Url.ToString());
        }

        private void miBrowseDestinationURL_Click(object sender, EventArgs e)
        {
            LinkDescriptor link = GetSelectedLink();
            if (link == null) return;

            BrowserLauncher.Start(link.Url.ToString(), this);
        }

        private void miShowInCode_Click(object sender, EventArgs e)
        {
            OnShowInSomewhere(OnShowInCode);
        }

        private void miShowInDOM_Click(object sender, EventArgs e)
        {
            OnShowInSomewhere(OnShowInDom);
        }

        /// <summary>
        /// Shared by both "show in" menu items; the delegate chooses which event receives the
        /// link's code coordinates.
        /// </summary>
        private void OnShowInSomewhere(OnShowInDelegate onShowInDelegate)
        {
            LinkDescriptor link = GetSelectedLink();
            CodeCoord codeCoord = CodeCoord.GetCodeCoord(link);
            onShowInDelegate(new ItemEventArgs(codeCoord));
        }
        
        private delegate void OnShowInDelegate(ItemEventArgs e);
        
        public event EventHandler<ItemEventArgs> ShowInCode;

        protected virtual void OnShowInCode(ItemEventArgs e)
        {
            EventHandler<ItemEventArgs> handler = ShowInCode;
            if (handler != null) handler(this, e);
        }
        
        public event EventHandler<ItemEventArgs> ShowInDom;

        protected virtual void OnShowInDom(ItemEventArgs e)
        {
            EventHandler<ItemEventArgs> handler = ShowInDom;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Defaults to also searching group lists, so a group node yields its first link's source
        /// page.
        /// </summary>
        public CrawledPage GetSelectedPage()
        {
            return GetSelectedPage(true);
        }

        /// <summary>
        /// A single-link node yields its link's source page. A group node yields the first list
        /// entry's page only when alsoInList is true and the list is non-empty; otherwise the
        /// result is null.
        /// </summary>
        public CrawledPage GetSelectedPage(bool alsoInList)
        {
            if (treeViewAdv.SelectedNode == null) return null;

            SuggNodeLink sugg = treeViewAdv.SelectedNode.Tag as SuggNodeLink;
            if (sugg == null) return null;

            LinkDescriptor link = GetSelectedLink();
            var page = link != null ? link.SourcePage : null;
            
            if (page == null)
            {
                if (alsoInList)
                {
                    var links = sugg.Tag as List<LinkDescriptor>;
                    if (links != null && links.Count > 0)
                    {
                        page = links[0].SourcePage;
                    }
                }
            }

            return page;
        }

        /// <summary>
        /// Returns a link only when the node's inner tag is a single LinkDescriptor.
        /// </summary>
        public LinkDescriptor GetSelectedLink()
        {
            if (treeViewAdv.SelectedNode == null) return null;

            SuggNodeLink sugg = treeViewAdv.SelectedNode.Tag as SuggNodeLink;
            if (sugg == null) return null;

            return sugg.Tag as LinkDescriptor;
        }

        private void treeViewAdv_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right click selects the node under the pointer, or clears the selection when
                // there is none, before the menu is considered.
                treeViewAdv.SelectedNode = treeViewAdv.GetNodeAt(e.Location);
                if (treeViewAdv.SelectedNode != null)
                {
                    var page = GetSelectedPage(alsoInList: false);
                    // The menu opens only over single-link nodes with a source page, since group
                    // nodes give null with alsoInList false.
                    if (page != null)
                    {
                        List<ToolStripItem> itemsToShow = ChoseMenuItemsForPage(page);
                        
                        SiteTree.SetMenuItemsVisibility(contextMenuStrip, itemsToShow);

                        this.contextMenuStrip.Show(treeViewAdv, e.Location);
                    }

                }
            }
        }

        /// <summary>
        /// The same six items are returned for every page.
        /// </summary>
        private List<ToolStripItem> ChoseMenuItemsForPage(CrawledPage page)
        {
            return new List<ToolStripItem>()
            {
                miCopySourceURL,
                miBrowseSourceURL,
                miCopyDestinationURL,
                miBrowseDestinationURL,
                miShowInCode,
                miShowInDOM
            };
        }

        #region Disposed

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The timer is stopped and released whether or not disposing is true, and the field is
            // nulled, which timer_ElapsedOneLastTime checks.
            if (timer != null)
            {
                timer.Enabled = false;
                timer.Stop();
                timer.Close();
                ((IDisposable)timer).Dispose();
                timer = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Holds the context menu and tooltip, which are created with this container, so disposing
        /// it disposes both.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Aga.Controls.Tree.TreeViewAdv treeViewAdv;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBoxText;
        private Aga.Controls.Tree.TreeColumn treeColName;
        private Aga.Controls.Tree.NodeControls.NodeStateIcon nodeStateIcon;
        private Aga.Controls.Tree.TreeColumn treeColTopChars;
        private Aga.Controls.Tree.NodeControls.NodeIntegerTextBox nodeIntegerTextBoxTopChars;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// Sits in Panel2 over the tree and is centred by SetLoadProgressPosition.
        /// </summary>
        private TextProgressBar pbLoad;
        private Aga.Controls.Tree.TreeColumn treeColSourceUrl;
        private Aga.Controls.Tree.TreeColumn treeColDestinationUrl;
        private Aga.Controls.Tree.TreeColumn treeColAnchorText;
        private Aga.Controls.Tree.TreeColumn treeColNoFollow;
        private Aga.Controls.Tree.TreeColumn treeColTitle;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBoxSourceUrl;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBoxDestinationUrl;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBoxAnchorText;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextTitle;
        private Aga.Controls.Tree.TreeColumn treeColTopWords;
        private Aga.Controls.Tree.NodeControls.NodeIntegerTextBox nodeIntegerTextBoxTopWords;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripLabel tsLblGroups;
        private System.Windows.Forms.ToolStripTextBox tsTxtGroups;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel tsLblLinksFound;
        private System.Windows.Forms.ToolStripTextBox tsTxtLinksFound;
        private System.Windows.Forms.SplitContainer splitContainer;
        private BreakDownPieGraphStringLinks pieChart;
        private Aga.Controls.Tree.NodeControls.NodeIcon nodeIconNoFollow;
        private System.Windows.Forms.ToolStripMenuItem miCopySourceURL;
        private System.Windows.Forms.ToolStripMenuItem miBrowseSourceURL;
        private System.Windows.Forms.ToolStripMenuItem miCopyDestinationURL;
        private System.Windows.Forms.ToolStripMenuItem miBrowseDestinationURL;
        private System.Windows.Forms.ToolStripMenuItem miShowInCode;
        private System.Windows.Forms.ToolStripMenuItem miShowInDOM;
        private Aga.Controls.Tree.TreeColumn treeColCanPassPR;
        private Aga.Controls.Tree.TreeColumn treeColDestinationReceivesPR;
        private Aga.Controls.Tree.TreeColumn treeColDestinationWastesPR;
        private Aga.Controls.Tree.NodeControls.NodeIcon nodeIconCanPassPR;
        private Aga.Controls.Tree.NodeControls.NodeIcon nodeIconDestinationReceivesPR;
        private Aga.Controls.Tree.NodeControls.NodeIcon nodeIconDestinationWastesPR;
        private Aga.Controls.Tree.TreeColumn treeColLinkType;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextLinkType;

        /// <summary>
        /// Builds the designer layout: a tree with twelve columns and thirteen node controls, each
        /// bound to a node property by DataPropertyName, with the state icon and text sharing the
        /// name column. The pie chart sits in the fixed Panel1, while Panel2 holds the load bar,
        /// the toolbar with read-only counts, and the tree. Sizes and texts come from the
        /// resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SuggestionTreeLinks));
            this.treeViewAdv = new Aga.Controls.Tree.TreeViewAdv();
            this.treeColName = new Aga.Controls.Tree.TreeColumn();
            this.treeColTopChars = new Aga.Controls.Tree.TreeColumn();
            this.treeColTopWords = new Aga.Controls.Tree.TreeColumn();
            this.treeColSourceUrl = new Aga.Controls.Tree.TreeColumn();
            this.treeColDestinationUrl = new Aga.Controls.Tree.TreeColumn();
            this.treeColAnchorText = new Aga.Controls.Tree.TreeColumn();
            this.treeColCanPassPR = new Aga.Controls.Tree.TreeColumn();
            this.treeColDestinationReceivesPR = new Aga.Controls.Tree.TreeColumn();
            this.treeColDestinationWastesPR = new Aga.Controls.Tree.TreeColumn();
            this.treeColNoFollow = new Aga.Controls.Tree.TreeColumn();
            this.treeColTitle = new Aga.Controls.Tree.TreeColumn();
            this.nodeStateIcon = new Aga.Controls.Tree.NodeControls.NodeStateIcon();
            this.nodeTextBoxText = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeIntegerTextBoxTopChars = new Aga.Controls.Tree.NodeControls.NodeIntegerTextBox();
            this.nodeIntegerTextBoxTopWords = new Aga.Controls.Tree.NodeControls.NodeIntegerTextBox();
            this.nodeTextBoxSourceUrl = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeTextBoxDestinationUrl = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeTextBoxAnchorText = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeIconCanPassPR = new Aga.Controls.Tree.NodeControls.NodeIcon();
            this.nodeIconDestinationReceivesPR = new Aga.Controls.Tree.NodeControls.NodeIcon();
            this.nodeIconDestinationWastesPR = new Aga.Controls.Tree.NodeControls.NodeIcon();
            this.nodeIconNoFollow = new Aga.Controls.Tree.NodeControls.NodeIcon();
            this.nodeTextTitle = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miCopySourceURL = new System.Windows.Forms.ToolStripMenuItem();
            this.miBrowseSourceURL = new System.Windows.Forms.ToolStripMenuItem();
            this.miCopyDestinationURL = new System.Windows.Forms.ToolStripMenuItem();
            this.miBrowseDestinationURL = new System.Windows.Forms.ToolStripMenuItem();
            this.miShowInCode = new System.Windows.Forms.ToolStripMenuItem();
            this.miShowInDOM = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsLblGroups = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtGroups = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsLblLinksFound = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtLinksFound = new System.Windows.Forms.ToolStripTextBox();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.pieChart = new BrameVel.WinFormGui.Controls.BreakDownPieGraphStringLinks();
            this.pbLoad = new TextProgressBar();
            this.treeColLinkType = new Aga.Controls.Tree.TreeColumn();
            this.nodeTextLinkType = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.contextMenuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewAdv
            // 
            resources.ApplyResources(this.treeViewAdv, "treeViewAdv");
            this.treeViewAdv.BackColor = System.Drawing.SystemColors.Window;
            this.treeViewAdv.Columns.Add(this.treeColName);
            this.treeViewAdv.Columns.Add(this.treeColTopChars);
            this.treeViewAdv.Columns.Add(this.treeColTopWords);
            this.treeViewAdv.Columns.Add(this.treeColSourceUrl);
            this.treeViewAdv.Columns.Add(this.treeColDestinationUrl);
            this.treeViewAdv.Columns.Add(this.treeColAnchorText);
            this.treeViewAdv.Columns.Add(this.treeColCanPassPR);
            this.treeViewAdv.Columns.Add(this.treeColDestinationReceivesPR);
            this.treeViewAdv.Columns.Add(this.treeColDestinationWastesPR);
            this.treeViewAdv.Columns.Add(this.treeColLinkType);
            this.treeViewAdv.Columns.Add(this.treeColNoFollow);
            this.treeViewAdv.Columns.Add(this.treeColTitle);
            this.treeViewAdv.DefaultToolTipProvider = null;
            this.treeViewAdv.DragDropMarkColor = System.Drawing.Color.Black;
            this.treeViewAdv.LineColor = System.Drawing.SystemColors.ControlDark;
            this.treeViewAdv.Model = null;
            this.treeViewAdv.Name = "treeViewAdv";
            this.treeViewAdv.NodeControls.Add(this.nodeStateIcon);
            this.treeViewAdv.NodeControls.Add(this.nodeTextBoxText);
            this.treeViewAdv.NodeControls.Add(this.nodeIntegerTextBoxTopChars);
            this.treeViewAdv.NodeControls.Add(this.nodeIntegerTextBoxTopWords);
            this.treeViewAdv.NodeControls.Add(this.nodeTextBoxSourceUrl);
            this.treeViewAdv.NodeControls.Add(this.nodeTextBoxDestinationUrl);
            this.treeViewAdv.NodeControls.Add(this.nodeTextBoxAnchorText);
            this.treeViewAdv.NodeControls.Add(this.nodeIconCanPassPR);
            this.treeViewAdv.NodeControls.Add(this.nodeIconDestinationReceivesPR);
            this.treeViewAdv.NodeControls.Add(this.nodeIconDestinationWastesPR);
            this.treeViewAdv.NodeControls.Add(this.nodeTextLinkType);
            this.treeViewAdv.NodeControls.Add(this.nodeIconNoFollow);
            this.treeViewAdv.NodeControls.Add(this.nodeTextTitle);
            this.treeViewAdv.SelectedNode = null;
            this.treeViewAdv.ShowNodeToolTips = true;
            this.treeViewAdv.UseColumns = true;
            this.treeViewAdv.SelectionChanged += new System.EventHandler(this.treeViewAdv_SelectionChanged);
            this.treeViewAdv.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeViewAdv_MouseUp);
            // 
            // treeColName
            // 
            resources.ApplyResources(this.treeColName, "treeColName");
            this.treeColName.SortOrder = System.Windows.Forms.SortOrder.None;
            // 
            // treeColTopChars
            // 
            resources.ApplyResources(this.treeColTopChars, "treeColTopChars");
            this.treeColTopChars.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeColTopChars.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // treeColTopWords
            // 
            resources.ApplyResources(this.treeColTopWords, "treeColTopWords");
            this.treeColTopWords.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeColTopWords.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // treeColSourceUrl
            // 
            resources.ApplyResources(this.treeColSourceUrl, "treeColSourceUrl");
            this.treeColSourceUrl.SortOrder = System.Windows.Forms.SortOrder.None;
            // 
            // treeColDestinationUrl
            // 
            resources.ApplyResources(this.treeColDestinationUrl, "treeColDestinationUrl");
            this.treeColDestinationUrl.SortOrder = System.Windows.Forms.SortOrder.None;
            // 
            // treeColAnchorText
            // 
            resources.ApplyResources(this.treeColAnchorText, "treeColAnchorText");
            this.treeColAnchorText.SortOrder = System.Windows.Forms.SortOrder.None;
            // 
            // treeColCanPassPR
            // 
            resources.ApplyResources(this.treeColCanPassPR, "treeColCanPassPR");
            this.treeColCanPassPR.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeColCanPassPR.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // treeColDestinationReceivesPR
            // 
            resources.ApplyResources(this.treeColDestinationReceivesPR, "treeColDestinationReceivesPR");
            this.treeColDestinationReceivesPR.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeColDestinationReceivesPR.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // treeColDestinationWastesPR
            // 
            resources.ApplyResources(this.treeColDestinationWastesPR, "treeColDestinationWastesPR");
            this.treeColDestinationWastesPR.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeColDestinationWastesPR.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // treeColNoFollow
            // 
            resources.ApplyResources(this.treeColNoFollow, "treeColNoFollow");
            this.treeColNoFollow.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeColNoFollow.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // treeColTitle
            // 
            resources.ApplyResources(this.treeColTitle, "treeColTitle");
            this.treeColTitle.SortOrder = System.Windows.Forms.SortOrder.None;
            // 
            // nodeStateIcon
            // 
            this.nodeStateIcon.DataPropertyName = "Image";
            this.nodeStateIcon.LeftMargin = 1;
            this.nodeStateIcon.ParentColumn = this.treeColName;
            this.nodeStateIcon.ScaleMode = Aga.Controls.Tree.ImageScaleMode.Clip;
            // 
            // nodeTextBoxText
            // 
            this.nodeTextBoxText.DataPropertyName = "Text";
            this.nodeTextBoxText.IncrementalSearchEnabled = true;
            this.nodeTextBoxText.LeftMargin = 3;
            this.nodeTextBoxText.ParentColumn = this.treeColName;
            this.nodeTextBoxText.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            // 
            // nodeIntegerTextBoxTopChars
            // 
            this.nodeIntegerTextBoxTopChars.DataPropertyName = "TopItemChars";
            this.nodeIntegerTextBoxTopChars.IncrementalSearchEnabled = true;
            this.nodeIntegerTextBoxTopChars.LeftMargin = 3;
            this.nodeIntegerTextBoxTopChars.ParentColumn = this.treeColTopChars;
            this.nodeIntegerTextBoxTopChars.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // nodeIntegerTextBoxTopWords
            // 
            this.nodeIntegerTextBoxTopWords.DataPropertyName = "TopItemWords";
            this.nodeIntegerTextBoxTopWords.IncrementalSearchEnabled = true;
            this.nodeIntegerTextBoxTopWords.LeftMargin = 3;
            this.nodeIntegerTextBoxTopWords.ParentColumn = this.treeColTopWords;
            this.nodeIntegerTextBoxTopWords.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // nodeTextBoxSourceUrl
            // 
            this.nodeTextBoxSourceUrl.DataPropertyName = "SourceUrl";
            this.nodeTextBoxSourceUrl.IncrementalSearchEnabled = true;
            this.nodeTextBoxSourceUrl.LeftMargin = 3;
            this.nodeTextBoxSourceUrl.ParentColumn = this.treeColSourceUrl;
            // 
            // nodeTextBoxDestinationUrl
            // 
            this.nodeTextBoxDestinationUrl.DataPropertyName = "DestinationUrl";
            this.nodeTextBoxDestinationUrl.IncrementalSearchEnabled = true;
            this.nodeTextBoxDestinationUrl.LeftMargin = 3;
            this.nodeTextBoxDestinationUrl.ParentColumn = this.treeColDestinationUrl;
            // 
            // nodeTextBoxAnchorText
            // 
            this.nodeTextBoxAnchorText.DataPropertyName = "AnchorText";
            this.nodeTextBoxAnchorText.IncrementalSearchEnabled = true;
            this.nodeTextBoxAnchorText.LeftMargin = 3;
            this.nodeTextBoxAnchorText.ParentColumn = this.treeColAnchorText;
            // 
            // nodeIconCanPassPR
            // 
            this.nodeIconCanPassPR.DataPropertyName = "CanPassPRImg";
            this.nodeIconCanPassPR.LeftMargin = 18;
            this.nodeIconCanPassPR.ParentColumn = this.treeColCanPassPR;
            this.nodeIconCanPassPR.ScaleMode = Aga.Controls.Tree.ImageScaleMode.Clip;
            // 
            // nodeIconDestinationReceivesPR
            // 
            this.nodeIconDestinationReceivesPR.DataPropertyName = "DestinationReceivesPRImg";
            this.nodeIconDestinationReceivesPR.LeftMargin = 18;
            this.nodeIconDestinationReceivesPR.ParentColumn = this.treeColDestinationReceivesPR;
            this.nodeIconDestinationReceivesPR.ScaleMode = Aga.Controls.Tree.ImageScaleMode.Clip;
            // 
            // nodeIconDestinationWastesPR
            // 
            this.nodeIconDestinationWastesPR.DataPropertyName = "DestinationWastesPRImg";
            this.nodeIconDestinationWastesPR.LeftMargin = 18;
            this.nodeIconDestinationWastesPR.ParentColumn = this.treeColDestinationWastesPR;
            this.nodeIconDestinationWastesPR.ScaleMode = Aga.Controls.Tree.ImageScaleMode.Clip;
            // 
            // nodeIconNoFollow
            // 
            this.nodeIconNoFollow.DataPropertyName = "NoFollowImg";
            this.nodeIconNoFollow.LeftMargin = 18;
            this.nodeIconNoFollow.ParentColumn = this.treeColNoFollow;
            this.nodeIconNoFollow.ScaleMode = Aga.Controls.Tree.ImageScaleMode.Clip;
            // 
            // nodeTextTitle
            // 
            this.nodeTextTitle.DataPropertyName = "Title";
            this.nodeTextTitle.IncrementalSearchEnabled = true;
            this.nodeTextTitle.LeftMargin = 3;
            this.nodeTextTitle.ParentColumn = this.treeColTitle;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCopySourceURL,
            this.miBrowseSourceURL,
            this.miCopyDestinationURL,
            this.miBrowseDestinationURL,
            this.miShowInCode,
            this.miShowInDOM});
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            // 
            // miCopySourceURL
            // 
            this.miCopySourceURL.Name = "miCopySourceURL";
            resources.ApplyResources(this.miCopySourceURL, "miCopySourceURL");
            this.miCopySourceURL.Click += new System.EventHandler(this.miCopySourceURL_Click);
            // 
            // miBrowseSourceURL
            // 
            this.miBrowseSourceURL.Name = "miBrowseSourceURL";
            resources.ApplyResources(this.miBrowseSourceURL, "miBrowseSourceURL");
            this.miBrowseSourceURL.Click += new System.EventHandler(this.miBrowseSourceURL_Click);
            // 
            // miCopyDestinationURL
            // 
            this.miCopyDestinationURL.Name = "miCopyDestinationURL";
            resources.ApplyResources(this.miCopyDestinationURL, "miCopyDestinationURL");
            this.miCopyDestinationURL.Click += new System.EventHandler(this.miCopyDestinationURL_Click);
            // 
            // miBrowseDestinationURL
            // 
            this.miBrowseDestinationURL.Name = "miBrowseDestinationURL";
            resources.ApplyResources(this.miBrowseDestinationURL, "miBrowseDestinationURL");
            this.miBrowseDestinationURL.Click += new System.EventHandler(this.miBrowseDestinationURL_Click);
            // 
            // miShowInCode
            // 
            this.miShowInCode.Name = "miShowInCode";
            resources.ApplyResources(this.miShowInCode, "miShowInCode");
            this.miShowInCode.Click += new System.EventHandler(this.miShowInCode_Click);
            // 
            // miShowInDOM
            // 
            this.miShowInDOM.Name = "miShowInDOM";
            resources.ApplyResources(this.miShowInDOM, "miShowInDOM");
            this.miShowInDOM.Click += new System.EventHandler(this.miShowInDOM_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLblGroups,
            this.tsTxtGroups,
            this.toolStripSeparator1,
            this.tsLblLinksFound,
            this.tsTxtLinksFound});
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            // 
            // tsLblGroups
            // 
            this.tsLblGroups.Name = "tsLblGroups";
            resources.ApplyResources(this.tsLblGroups, "tsLblGroups");
            // 
            // tsTxtGroups
            // 
            this.tsTxtGroups.Name = "tsTxtGroups";
            this.tsTxtGroups.ReadOnly = true;
            resources.ApplyResources(this.tsTxtGroups, "tsTxtGroups");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsLblLinksFound
            // 
            this.tsLblLinksFound.Name = "tsLblLinksFound";
            resources.ApplyResources(this.tsLblLinksFound, "tsLblLinksFound");
            // 
            // tsTxtLinksFound
            // 
            this.tsTxtLinksFound.Name = "tsTxtLinksFound";
            this.tsTxtLinksFound.ReadOnly = true;
            resources.ApplyResources(this.tsTxtLinksFound, "tsTxtLinksFound");
            // 
            // splitContainer
            // 
            this.splitContainer.BackColor = System.Drawing.SystemColors.ActiveBorder;
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer.Panel1.Controls.Add(this.pieChart);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer.Panel2.Controls.Add(this.pbLoad);
            this.splitContainer.Panel2.Controls.Add(this.toolStrip);
            this.splitContainer.Panel2.Controls.Add(this.treeViewAdv);
            // 
            // pieChart
            // 
            resources.ApplyResources(this.pieChart, "pieChart");
            this.pieChart.Name = "pieChart";
            this.pieChart.ShowLegend = false;
            // 
            // pbLoad
            // 
            this.pbLoad.ActionText = null;
            resources.ApplyResources(this.pbLoad, "pbLoad");
            this.pbLoad.Name = "pbLoad";
            this.pbLoad.ShowPercentageOnly = true;
            this.pbLoad.Step = 1;
            this.pbLoad.TextMask = "{3}{0} / {1} ({2:0.##%})";
            // 
            // treeColLinkType
            // 
            resources.ApplyResources(this.treeColLinkType, "treeColLinkType");
            this.treeColLinkType.SortOrder = System.Windows.Forms.SortOrder.None;
            // 
            // nodeTextLinkType
            // 
            this.nodeTextLinkType.DataPropertyName = "LinkType";
            this.nodeTextLinkType.IncrementalSearchEnabled = true;
            this.nodeTextLinkType.LeftMargin = 3;
            this.nodeTextLinkType.ParentColumn = this.treeColLinkType;
            // 
            // SuggestionTreeLinks
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Name = "SuggestionTreeLinks";
            this.contextMenuStrip.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
