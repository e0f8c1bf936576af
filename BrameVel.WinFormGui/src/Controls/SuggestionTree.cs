/*
 * Works as the view half of a view/controller pair. The constructor creates a
 * SuggestionTreeController, and the control passes it selection changes, context-menu clicks and
 * toolbar clicks. In return it exposes callbacks the controller uses, many of them sent through
 * SafeGui helpers or through the SynchronizationContext captured at construction. Loading starts
 * in OnLoad through PrepareDataMain. CreateModelBuilder hands out a builder and keeps the
 * TreeModel it fills, and the Suspend, Bind and Resume calls later put that model into the tree.
 * Export reads the same shared state: GetColumns lists only node controls still attached to a
 * column after SetColumnVisibilities, and GetRows2Export walks the stored model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Reflection;
using System.Threading;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using BrameVel.BL.DataExtraction;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using BrameVel.Spider.Folder;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff.CellValueProviders;
using BrameVel.WinFormGui.Controls.SuggTreeStuff;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Properties;

namespace BrameVel.WinFormGui.Controls
{
    public partial class SuggestionTree : UserControl, IView, ISuggestionTreeView
    {
        /// <summary>
        /// Created in the constructor with this view, replaced only through the Controller setter,
        /// and disposed in Dispose.
        /// </summary>
        private SuggestionTreeController controller;
        /// <summary>
        /// Assigned only by CreateModelBuilder, so SafeTreeBind and GetRows2Export need that call
        /// to have happened first.
        /// </summary>
        private TreeModel model;
        /// <summary>
        /// Captured before any control exists. When the creating thread has no context, a plain
        /// SynchronizationContext is used, whose Send runs the delegate on the calling thread and
        /// whose Post queues it to the thread pool.
        /// </summary>
        private SynchronizationContext synchronizationContext;

        /// <summary>
        /// Looks up ISuggNode properties by name when column exporters are built.
        /// </summary>
        private IPropertyInfoRetriever propertyInfoRetriever =
            new StandardPropertyInfoRetriever();

        private static char[] newLineMarker = new char[] {'\r', '\n'};

        /// <summary>
        /// These flags default to false, so each optional column is removed by
        /// SetColumnVisibilities unless its flag is set first; SafeTreeBind also reads them to
        /// decide whether columns are used at all.
        /// </summary>
        public bool ShowTopItemChars { get; set; }
        
        public bool ShowTopItemWords { get; set; }

        public bool ShowTopItemWidth { get; set; }
        public bool ShowTopItemLines { get; set; }

        public bool ShowStatusCode { get; set; }

        public bool ShowCanonical { get; set; }
        public bool ShowReferrer { get; set; }

        public bool ShowCriteria { get; set; }

        public bool ShowTitle { get; set; }

        public string CriteriaText { get; set; }

        public SuggestionTree()
        {
            // Taken before InitializeComponent so that the control creation below does not change
            // which context is captured.
            synchronizationContext = SynchronizationContext.Current;
            if (synchronizationContext == null)
            {
                synchronizationContext = new SynchronizationContext();
            }

            InitializeComponent();

            // The criteria items are hidden only at run time, so they stay visible in the
            // designer; SetCriteriaFields shows them again.
            if (!DesignMode &&
                LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                SafeGui.SetToolStripItemVisible(toolStrip, tsTxtCriteria, false);
                SafeGui.SetToolStripItemVisible(toolStrip, tsLblCriteria, false);
                SafeGui.SetToolStripItemVisible(toolStrip, toolStripSeparator2, false);
            }

            nodeTextBoxText.DrawText += nodeTextBoxText_DrawText;
            
            // Created last, after every child control exists, because it receives this fully built
            // view.
            controller = new SuggestionTreeController(this);
        }

        private Font dummyBaseFont;
        private Font dummyItalicFont;

        /// <summary>
        /// Draws dummy nodes in gray italic, but only while they are not selected, so the selection
        /// highlight keeps its normal colors; other nodes are drawn unchanged.
        /// </summary>
        private void nodeTextBoxText_DrawText(object sender, DrawEventArgs e)
        {
            if (e.Node == null)
                return;
            
            if (e.Node.IsSelected)
                return;

            SuggNode nodeTag = e.Node.Tag as SuggNode;
            
            if (nodeTag == null)
                return;

            if (!nodeTag.IsDummy)
                return;

            
            e.TextColor = Color.Gray;
            // The italic Font is built once from the current one and rebuilt only when that font changes.
            if (dummyItalicFont == null ||
                (!ReferenceEquals(dummyBaseFont, e.Font) && !ReferenceEquals(dummyItalicFont, e.Font)))
            {
                if (dummyItalicFont != null)
                    dummyItalicFont.Dispose();
                dummyBaseFont = e.Font;
                dummyItalicFont = new Font(e.Font, FontStyle.Italic);
            }
            e.Font = dummyItalicFont;
        }

        /// <summary>
        /// Hiding does more than clear IsVisible: it detaches the node control from its column and
        /// removes both from the tree. A column hidden this way is never re-added by a later call
        /// with true.
        /// </summary>
        private static void SetColumnVisibility(bool showIt, NodeControl nodeControl)
        {
            TreeColumn col = nodeControl.ParentColumn;
            if (col == null)
                return;
            // The tree is read from the node control here, while it is still attached, because the
            // removal below detaches it.
            TreeViewAdv tree = nodeControl.Parent;
            col.IsVisible = showIt;
            if (!showIt)
            {
                // Clearing ParentColumn is what makes GetColumns skip this control during export.
                nodeControl.ParentColumn = null;
                tree.Columns.Remove(col);
                tree.NodeControls.Remove(nodeControl);
            }
        }


        /// <summary>
        /// Only these eight node controls are affected; the name column with its state icon and
        /// text always stays.
        /// </summary>
        public void SetColumnVisibilities()
        {
            SetColumnVisibility(ShowTopItemChars, nodeIntegerTextBoxTopChars);

            SetColumnVisibility(ShowTopItemWords, nodeIntegerTextBoxTopWords);

            SetColumnVisibility(ShowTopItemWidth, nodeIntegerTextBoxTopWidth);
            SetColumnVisibility(ShowTopItemLines, nodeIntegerTextBoxTopLines);

            SetColumnVisibility(ShowStatusCode, nodeTextBoxStatusCode);

            SetColumnVisibility(ShowCanonical, nodeTextBoxCanonical);
            SetColumnVisibility(ShowReferrer, nodeTextBoxReferrer);

            SetColumnVisibility(ShowTitle, nodeTextTitle);
        }


        public void SetColName(Func<string> dupValueNameFunc)
        {         
            // Returns quietly when the controller calls in after the control has been disposed; a
            // null function leaves the header unchanged.
            if (IsDisposed)
                return;
            if (dupValueNameFunc != null)
                treeColName.Header = dupValueNameFunc();
        }

        /// <summary>
        /// Each call builds a fresh TreeModel and overwrites the stored one, so the model bound
        /// later is always the one behind the most recently returned builder.
        /// </summary>
        public ISuggestionTreeModelBuilder CreateModelBuilder()
        {
            TreeModel model = new TreeModel();
            ITreeModelHandler<ISuggNode> treeModelHandler =
                new TreeModelHanderWin<ISuggNode, SuggNode>(model);
            ITreeModelBitmapProvider bitmapProvider =
                new TreeModelBitmapProviderWin();

            ISuggestionTreeModelBuilder treeModelBuilder =
                new SuggestionTreeModelBuilder(treeModelHandler,
                    bitmapProvider);
            this.model = model;

            return treeModelBuilder;
        }

        public void SafeTreeSuspend()
        {
            SafeGui.SafeTreeSuspend(treeViewAdv);

        }

        public void SafeTreeBind()
        {
            // UseColumns is set on the captured context. When every Show flag is false, the tree
            // shows a plain hierarchy without column headers.
            synchronizationContext.SafeSend(obj =>
            {
                treeViewAdv.UseColumns = ShowTopItemChars ||
                                         ShowTopItemWords ||
                                         ShowStatusCode ||
                                         ShowCanonical ||
                                         ShowReferrer ||
                                         ShowTitle ||
                                         ShowTopItemWidth ||
                                         ShowTopItemLines;
            }, null);

            SafeGui.SafeTreeBind(treeViewAdv, model);

        }

        public void SafeTreeResume()
        {
            SafeGui.SafeTreeResume(treeViewAdv);

        }


        /// <summary>
        /// Acts as a one-time latch: once a node has been found, SelectAndExpandFirst does nothing
        /// for the rest of the control's life.
        /// </summary>
        private Aga.Controls.Tree.TreeNodeAdv first;
        public void SelectAndExpandFirst()
        {
            // Quick check on the calling thread; the check is repeated inside the lock because
            // another call may set the field between this test and the Send.
            if (first != null)
                return;
            synchronizationContext.SafeSend(obj =>
            {
                lock (treeViewAdv)
                {
                    if (first != null)
                    {
                        return;
                    }
                    first = treeViewAdv.AllNodes.FirstOrDefault();
                    // With an empty tree nothing is latched, so a later call after nodes arrive
                    // will still select the first one.
                    if (first == null)
                        return;
                    treeViewAdv.SelectedNode = first;
                    first.Expand();
                    treeViewAdv.EnsureVisible(first);
                }
            }, null);
        }

        public int GetProgressValue()
        {
            return pbLoad.GetValue();
        }

        #region Gui event handlers

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Centers the progress bar before data preparation starts; preparation is skipped in
            // the designer.
            SetLoadProgressPosition();

            if (!DesignMode)
                controller.PrepareDataMain();
        }

        protected override void OnResize(EventArgs e)
        {
            // Recenters the progress bar before the base resize logic runs.
            SetLoadProgressPosition();
            base.OnResize(e);
        }

        private void SetLoadProgressPosition()
        {
            Size clientSize = ClientSize;
            Size pbLoadSize = pbLoad.Size;

            // Centers the bar in the client area, for example a 400x300 client with a 200x20 bar
            // gives location (100, 140); a bar larger than the client gets negative coordinates.
            Point location = new Point((clientSize.Width - pbLoadSize.Width) / 2,
                (clientSize.Height - pbLoadSize.Height) / 2);
            pbLoad.Location = location;
        }

        public void SetItemText(string txt)
        {
            SafeGui.SetToolStripItemText(toolStrip,tsLblItemsText, txt);
        }

        public void SetItemCount(string txt)
        {
            SafeGui.SetToolStripItemText(toolStrip, tsTxtItemsCount, txt);
        }

        public void SetAffectedPages(string txt)
        {
            SafeGui.SetToolStripItemText(toolStrip, tsTxtAffectedPages, txt);
        }

        public void SetCriteriaFields(string text)
        {
            SafeGui.SetToolStripItemText(toolStrip, tsTxtCriteria, text);
            // Shows the three criteria items hidden in the constructor, together, alongside the
            // new text.
            SafeGui.SetToolStripItemVisible(toolStrip, tsTxtCriteria, true);
            SafeGui.SetToolStripItemVisible(toolStrip, tsLblCriteria, true);
            SafeGui.SetToolStripItemVisible(toolStrip, toolStripSeparator2, true);
        }


        /// <summary>
        /// Reports the page behind the selection: the page itself for a page node, or the first
        /// page when the node holds a list of pages. Otherwise, including when nothing is selected,
        /// the controller still gets an event with a null page.
        /// </summary>
        private void treeViewAdv_SelectionChanged(object sender, EventArgs e)
        {
            TreeNodeAdv selectedNode = treeViewAdv.SelectedNode;
            CrawledPage selectedPage = null;
            if (selectedNode != null)
            {
                SuggNode nodeTag = selectedNode.Tag as SuggNode;
                if (nodeTag != null)
                {
                    selectedPage = nodeTag.Tag as CrawledPage;
                    if (selectedPage == null)
                    {
                        List<CrawledPage> selectedPages =
                            nodeTag.Tag as List<CrawledPage>;
                        if (selectedPages != null && selectedPages.Count > 0)
                            selectedPage = selectedPages[0];
                    }
                }
            }
            controller.OnPageNodeSelected(sender,
                new CrawledPageEventArgs(selectedPage, (FolderDescriptor)null));
        }

        private void miCopyFullUrl_Click(object sender, EventArgs e)
        {
            controller.CopyFullUrl();
        }

        private void miBrowseUrl_Click(object sender, EventArgs e)
        {
            controller.BrowseUrl(Handle);
        }

        private void miCopyKey_Click(object sender, EventArgs e)
        {
            controller.CopyKey();
        }

        public CrawledPage GetSelectedPage()
        {
            return GetSelectedPage(true);
        }
        /// <summary>
        /// With alsoInList false, only nodes whose tag is directly a CrawledPage yield a page;
        /// MouseUp uses this to tell page nodes apart from group nodes.
        /// </summary>
        public CrawledPage GetSelectedPage(bool alsoInList)
        {
            if (treeViewAdv.SelectedNode == null)
                return null;
            SuggNode selNode = treeViewAdv.SelectedNode.Tag as SuggNode;
            if (selNode == null)
                return null;
            CrawledPage page = selNode.Tag as CrawledPage;
            if (page == null && alsoInList)
            {
                List<CrawledPage> selPages = selNode.Tag as List<CrawledPage>;
                if (selPages != null && selPages.Count > 0)
                    page = selPages[0];
            }
            return page;
        }

        private void treeViewAdv_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right click first selects the node under the pointer, so the menu commands act
                // on that node; clicking empty space clears the selection and shows no menu.
                treeViewAdv.SelectedNode = treeViewAdv.GetNodeAt(e.Location);
                if (treeViewAdv.SelectedNode != null)
                {
                    SuggNode node = treeViewAdv.SelectedNode.Tag as SuggNode;
                    if (node == null)
                        return;
                    CrawledPage page = GetSelectedPage(false);
                    // The menu appears for page nodes and for non-leaf nodes; a leaf without a
                    // page tag gets no menu.
                    if (page != null || !node.MyIsLeaf)
                    {
                        List<ToolStripItem> menuItems = ChoseMenuItemsForPage(page);
                        SiteTree.SetMenuItemsVisibility(contextMenuStrip, menuItems);
                        contextMenuStrip.Show(treeViewAdv, e.Location);
                    }
                }
            }
        }

        /// <summary>
        /// Page nodes offer copy-URL and browse-URL, and every other node offers copy-key;
        /// SiteTree.SetMenuItemsVisibility applies this choice to the strip.
        /// </summary>
        private List<ToolStripItem> ChoseMenuItemsForPage(CrawledPage page)
        {
            List<ToolStripItem> menuItems = new List<ToolStripItem>();
            if (page != null)
            {
                menuItems.Add(miCopyFullUrl);
                menuItems.Add(miBrowseUrl);
            }
            else
            {
                menuItems.Add(miCopyKey);
            }
            return menuItems;
        }
        
        private void btnTabularView_Click(object sender, EventArgs e)
        {
            controller.TabularView();
        }

        #endregion

        #region Implementation of ISuggestionTreeView

        public void CopyToClipboard(string text)
        {
            // Goes through SafeClipboard with this control as the owner rather than calling
            // Clipboard directly.
            SafeClipboard.SetText(this, text);
        }

        public ITextProgressBarView GetTextProgressBarView()
        {
            return pbLoad;
        }

        public bool IsFormHandleCreated
        {
            get { return IsHandleCreated; }
        }

        public void ProgressVisible(bool visible)
        {
            SafeGui.ProgressBarSetVisible(pbLoad, visible);
        }

        #endregion

        #region Implementation of IView

        public void SetWaitCursor()
        {
            // Posted rather than sent, so the method returns before the cursor actually changes;
            // the same holds for SetDefaultCursor.
            synchronizationContext.SafePost(obj =>
            {
                Cursor = Cursors.WaitCursor;
            }, null);
        }

        public void SetDefaultCursor()
        {
            synchronizationContext.SafePost(obj =>
            {
                Cursor = Cursors.Default;
            }, null);
        }

        #endregion

        /// <summary>
        /// Returns the GroupValue of non-leaf nodes only; leaves, nodes without a SuggNode tag, and
        /// an empty selection all return null.
        /// </summary>
        string ISuggestionTreeView.GetSelectedKey()
        {
            if (treeViewAdv.SelectedNode == null)
                return null;
            SuggNode selNode = treeViewAdv.SelectedNode.Tag as SuggNode;
            if (selNode == null)
                return null;
            if (selNode.MyIsLeaf)
                return null;
            return selNode.GroupValue;

        }

        /// <summary>
        /// Collects exactly the second level of the model: top-level nodes and anything below their
        /// direct children are left out. Each child is cast to ISuggNode by the foreach, so a child
        /// of another type throws InvalidCastException.
        /// </summary>
        ICollection<ISuggNode> ISuggestionTreeView.GetRows2Export()
        {
            List<ISuggNode> rows = new List<ISuggNode>();
            foreach (Node node in model.Root.Nodes)
            {
                foreach (ISuggNode subNode in node.Nodes)
                {
                    rows.Add(subNode);
                }
            }

            return rows;
        }

        IEnumerable<IColumnWrapper> ISuggestionTreeView.GetColumns()
        {
            // A dummy string column always comes first, before the tree's own columns.
            List<IColumnWrapper> result = new List<IColumnWrapper>();
            result.Add(new ColumnWrapperTreeColumnDummy<ISuggNode>()
                {ItsType = typeof (string)});

            // Walks the node controls in tree order and skips any whose column was removed.
            // Integer boxes are tested before plain text boxes so that they are typed int, and
            // icon controls fall through and are skipped.
            foreach (NodeControl control in treeViewAdv.NodeControls)
            {
                TreeColumn col = control.ParentColumn;
                if (col == null)
                    continue;
                Type ctl;

                if (control is NodeIntegerTextBox)
                    ctl = typeof (int);
                else if (control is NodeTextBox)
                    ctl = typeof(string);
                else
                {
                    continue;
                }
                BindableControl bindableControl = control as BindableControl;
                if(bindableControl == null)
                    continue;
                result.Add(
                    new ColumnWrapperWinTreeColumn(col, bindableControl)
                        {ItsType = ctl});
            }
            return result;
        }
        IColumnExporter<ISuggNode> ISuggestionTreeView.CreateDataBoundColumnExporter(IColumnWrapper col)
        {
            TreeColumn tree = (TreeColumn)col.NativeColumn;
            
            Type type = typeof (ISuggNode);

            // The name column binds to Text, which is exported from ISuggNode's GroupedValue; any
            // other column, such as TopItemChars, uses its own property name.
            string propName = col.DataPropertyName;
            if (propName == @"Text")
                propName = @"GroupedValue";
            
            PropertyInfo pi = propertyInfoRetriever.RetrievePropertyInfo(propName, type);
            BoundedColumnCellValueProvider<ISuggNode> cellValueProvider =
                new BoundedColumnCellValueProvider<ISuggNode>(pi);
            TreeColumnExporter<ISuggNode> exporter =
                new TreeColumnExporter<ISuggNode>(tree, cellValueProvider)
                {
                    ColType = col.ItsType,
                    Format = col.Format
                };       
            return exporter;
        }

        IntPtr ISuggestionTreeView.GetFormHandle()
        {
            return Handle;
        }

        object ISuggestionTreeView.GetOwnerView()
        {
            return this;
        }

        object ISuggestionTreeView.GetOwnerParentView()
        {
            return Parent;
        }

        #region Implementation of IView

        public IController Controller
        {
            get { return controller; }
            // The cast throws InvalidCastException if the value is not a SuggestionTreeController.
            set { controller = (SuggestionTreeController) value; }
        }

        #endregion

        private void tsbtnExportToExcel_Click(object sender, EventArgs e)
        {
            // The export itself is done entirely by the controller, which reads rows and columns
            // back through the ISuggestionTreeView methods above; the CSV button below follows the
            // same path.
            controller.ExportToExcel();
        }

        private void tsBtnExportToCvs_Click(object sender, EventArgs e)
        {
            controller.ExportToCsv();
        }

    }
}
