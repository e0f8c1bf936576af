/*
 * Lists crawled pages grouped by site, and lets the user check which ones go into an XML sitemap
 * export. The controller drives loading: for each site's page list, BuildIndexTreeModel builds a
 * TreeModel of folder and page nodes plus a key dictionary, the controller binds one to the tree
 * with BindTreeToModel, and grid, tree and button events are forwarded back to it. The
 * processEvents flag is shared by every forwarding handler. It is false at start and while check
 * states are being cascaded, so changes made in code do not echo back to the controller. A check
 * change spreads down to all descendants and up through the ancestors before the controller is
 * told, and GetCheckedPages later reads the checked page nodes back for export.
 */
using System.ComponentModel;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BrameVel.BL.XmlSitemaps;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Helpers;
using System.Web;
using BrameVel.BL;
using BrameVel.WinFormGui.ObjectModel;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using System.Diagnostics.CodeAnalysis;

namespace BrameVel.WinFormGui.Forms
{
    public class SitemapCreate : TabFormView, ISitemapCreateView, ICloseView
    {
        /// <summary>
        /// Created in the constructor with this view, so it exists before Load or any event handler
        /// can use it.
        /// </summary>
        private SitemapCreateController controller;
        /// <summary>
        /// Starts false, so handlers ignore events until ProcessEvents is set or a check change
        /// finishes. ValuePushed turns it off for the length of the cascade and back on at the end.
        /// </summary>
        private bool processEvents;
        /// <summary>
        /// Same order as imageList, so a value from SiteTreeController.GetPageImageIndex can index
        /// it directly in SetImage.
        /// </summary>
        private System.Drawing.Bitmap[] icons;

        private System.ComponentModel.IContainer components = null;
        private BrameVel.WinFormGui.Controls.SessionHeadDescriptor sessionHeadDescriptor;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem miCheckAllDescendants;
        private System.Windows.Forms.ToolStripMenuItem miUnCheckAllDescendants;
        private System.Windows.Forms.Panel pnlButtonsIndex;
        private System.Windows.Forms.Button btnCollapseAllIndex;
        private System.Windows.Forms.Button btnExpandAllIndex;
        private Aga.Controls.Tree.TreeViewAdv treeViewAdvIndex;
        private Aga.Controls.Tree.NodeControls.NodeCheckBox nodeCheckBoxIndex;
        private Aga.Controls.Tree.NodeControls.NodeIcon nodeIconIndex;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBoxIndex;
        private BrameVel.WinFormGui.Controls.DataGridViewEx dataGrid;
        private System.Windows.Forms.Button btnExport;
        private BrameVel.WinFormGui.Controls.DataGridViewEx authGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAuthAuthority;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAuthPages;
        private System.Windows.Forms.Label lblSelectedPages;
        private System.Windows.Forms.TextBox txtSelectedPages;
        private BrameVel.WinFormGui.Controls.XmlSitemapExportOptionsUI sitemapOptionsUI;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPath;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCanonical;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDepth;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCrawlingProgressive;

        /// <summary>
        /// Lets the controller silence or re-enable the forwarding handlers around its own updates
        /// of the grids and tree.
        /// </summary>
        public bool ProcessEvents
        {
            get { return this.processEvents; }
            set { this.processEvents = value; }
        }

        public SitemapCreate()
        {
            InitializeComponent();



            this.controller = new SitemapCreateController(this);
            Controller = this.controller; //custom

            sitemapOptionsUI.ShowSkipNon200Option(false);
            sitemapOptionsUI.ShowSkipNoIndexOption(false);

            dataGrid.MandatoryColumns = new List<object>() { colPath };

            // Copied once so SetImage does not go back to the ImageList for each node. The cast
            // assumes every image in the list is a Bitmap.
            this.icons = new Bitmap[this.imageList.Images.Count];
            for (int i = 0; i < this.imageList.Images.Count;  i++)
                this.icons[i] = (Bitmap)this.imageList.Images[i];

            BrameVel.WinFormGui.ObjectModel.ThemeManager.SetActionButtomTheme(this.btnExport, ThemeManager.CurrentTheme.ActionButton2);

            sessionHeadDescriptor.VSSHelpId = ObjectModel.CommandType.SitemapCreate.ToString();

            colAuthAuthority.Tag = "SitemapCreate_AuthGrid_colAuthAuthority";
            colAuthPages.Tag = "SitemapCreate_AuthGrid_colAuthPages";

            colPath.Tag = "SitemapCreate_DataGrid_colPath"; 
            colCanonical.Tag = "SitemapCreate_DataGrid_colCanonical";
            colDepth.Tag = "SitemapCreate_DataGrid_colDepth";
            colCrawlingProgressive.Tag = "SitemapCreate_DataGrid_colCrawlingProgressive";
        }

      

        /// <summary>
        /// The virtual-mode handlers are attached before controller.Load, so nodes built during
        /// load already read their CrawlNode.CheckState. SelectionChanged is attached only after
        /// load, so selection changes made while loading never reach the controller.
        /// </summary>
        private void SitemapCreate_Load(object sender, EventArgs e)
        {
            nodeTextBoxIndex.DrawText += new EventHandler<DrawEventArgs>(nodeTextBox_DrawText);

            nodeCheckBoxIndex.VirtualMode = true;
            nodeCheckBoxIndex.ValuePushed += new EventHandler<NodeControlValueEventArgs>(nodeCheckBoxIndex_ValuePushed);
            nodeCheckBoxIndex.ValueNeeded += new EventHandler<NodeControlValueEventArgs>(nodeCheckBoxIndex_ValueNeeded);            

            controller.Load();

            treeViewAdvIndex.SelectionChanged += new EventHandler(treeViewAdv_SelectionChanged);
        }

        private void treeViewAdv_SelectionChanged(object sender, EventArgs e)
        {
            if (!this.processEvents)
                return;

            this.controller.treeViewAdv_SelectionChanged();
        }

        /// <summary>
        /// Compares pages by reference. It returns early when the grid is empty or the current row
        /// already holds this page, which avoids resetting the current cell and raising CellEnter
        /// again. If no row holds the page, the selection is left as it is.
        /// </summary>
        public void SelectPageOnGrid(CrawledPage page)
        {
            if (this.dataGrid.Rows.Count == 0)
                return;

            if (this.dataGrid.CurrentRow != null)
            {
                var cp = this.dataGrid.CurrentRow.DataBoundItem as CrawledPage;
                if (cp == page)
                    return;
            }

            // CurrentCell must be a visible cell, so the first visible column is used instead of
            // column 0, which the user may have hidden.
            // Mono's GetFirstColumn finds no column: the first visible one in display order is taken here.
            var index = dataGrid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).First().Index;

            foreach (DataGridViewRow row in this.dataGrid.Rows)
            {
                var cp = row.DataBoundItem as CrawledPage;
                if (cp == page)
                {
                    this.dataGrid.ClearSelection();
                    row.Selected = true;
                    this.dataGrid.CurrentCell = row.Cells[index];
                    break;
                }
            }
        }

        /// <summary>
        /// Returns null when nothing is selected or the tag is not a CrawlNode. It also returns
        /// null for folder nodes, whose Page is null.
        /// </summary>
        public BrameVel.Spider.DB.Entities.CrawledPage GetSelectedPageOnTree()
        {
            if (this.treeViewAdvIndex.SelectedNode == null)
                return null;

            CrawlNode crawlNode = this.treeViewAdvIndex.SelectedNode.Tag as CrawlNode;
            if (crawlNode == null)
                return null;

            return crawlNode.Page;
        }

        /// <summary>
        /// Runs when the user clicks a checkbox. Because the control is in virtual mode, the value
        /// is stored on the CrawlNode rather than in the control.
        /// </summary>
        private void nodeCheckBoxIndex_ValuePushed(object sender, NodeControlValueEventArgs e)
        {
            if (e.Node.Tag == null)
                return;

            CrawlNode node = e.Node.Tag as CrawlNode;
            if (node == null)
                return;

            // Cleared so that node changes made during the cascade are not forwarded to the
            // controller by the selection handler.
            this.processEvents = false;

            TreeViewAdv tree = e.Node.Tree;
            tree.SuspendLayout();
            tree.BeginUpdate();

            // Read before the node is overwritten, because the two-state toggle below depends on
            // it.
            var originalState = node.CheckState;

            // Check and change parity of value            
            if ((CheckState)e.Value == CheckState.Indeterminate)
            {
                // A three-state checkbox can offer Indeterminate, but users only toggle. Checked
                // becomes Unchecked, Unchecked becomes Checked, and a partly checked folder
                // (Indeterminate) becomes Unchecked.
                switch(originalState)
                {
                    case CheckState.Checked:
                        e.Value = CheckState.Unchecked;
                        break;
                    case CheckState.Unchecked:
                        e.Value = CheckState.Checked;
                        break;
                    case CheckState.Indeterminate:
                        e.Value = CheckState.Unchecked;
                        break;
                }
            }

            var newState = (CheckState)e.Value;
            node.CheckState = newState;

            // Check all descendants if has 
            if (node.Nodes != null && node.Nodes.Count != 0)
            {
                // Forces the whole subtree to the new state, so unchecking a folder drops every
                // page under it from GetCheckedPages.
                SetDescendandsCheck(node, newState);
            }

            // Update all ascendants unless indeterminate
            if(newState != CheckState.Indeterminate)
                SetAscendantsCheck(node, newState);

            tree.EndUpdate();
            tree.ResumeLayout();




            this.processEvents = true;

            // Called only after the flag is restored and painting has resumed, so the controller
            // sees the final states.
            this.controller.OnCheckedPagesChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Walks upward from the changed node. Each parent takes checkState if every node in its
        /// subtree matches it, otherwise Indeterminate. Example: folder /a holds pages /a/b and
        /// /a/c, both checked. Unchecking /a/b finds /a/c still Checked, so /a becomes
        /// Indeterminate. Every higher ancestor then also becomes Indeterminate, since its subtree
        /// now contains /a. The walk stops once a parent has no parent or is not a CrawlNode.
        /// </summary>
        private void SetAscendantsCheck(CrawlNode loopNode, CheckState checkState)
        {
            while (loopNode != null && loopNode.Parent != null)
            {
                // If all another subnodes does not match found state set indeterminate
                if(HasDescendandsDifferentFrom(loopNode.Parent, checkState))
                    loopNode.Parent.CheckState = CheckState.Indeterminate;
                else
                    loopNode.Parent.CheckState = checkState;

                loopNode = loopNode.Parent as CrawlNode;
            }
        }

        /// <summary>
        /// Supplies the checkbox value in virtual mode. For nodes without a CrawlNode tag, e.Value
        /// is left untouched.
        /// </summary>
        private void nodeCheckBoxIndex_ValueNeeded(object sender, NodeControlValueEventArgs e)
        {
            if (e.Node.Tag != null)
            {
                CrawlNode crawlNode = e.Node.Tag as CrawlNode;
                if (crawlNode != null)
                    e.Value = crawlNode.CheckState;
            }
        }

        public override bool ShouldIBeActivated(object parameter)
        {
            return this.controller.ShouldIBeActivated(parameter);
        }
        
        /// <summary>
        /// Binds the sites, then selects the first row whose Authority equals startAuth, ignoring
        /// case. A null startAuth or no match leaves the grid's default selection.
        /// </summary>
        public void AuthGridSortableBind(List<SitemapCreateController.ModelAndDic> data, string startAuth)
        {
            this.authGrid.SortableBind<SitemapCreateController.ModelAndDic>(data,null);

            foreach (DataGridViewRow row in this.authGrid.Rows)
            {
                string auth = ((SitemapCreateController.ModelAndDic)(row.DataBoundItem)).Authority;
                if ((startAuth != null) && (String.Compare(auth, startAuth, StringComparison.InvariantCultureIgnoreCase) == 0))
                {
                    this.authGrid.ClearSelection();
                    row.Selected = true;
                    break;
                }
            }
        }

        public void BindTreeToModel(object model)
        {
            this.BindTreeToModel(this.treeViewAdvIndex, (TreeModel)model);
        }

        /// <summary>
        /// Builds one site's tree. index becomes DicIndex and holds root keys and page nodes;
        /// strTreeIndex holds root and folder nodes, and only its nodes can become parents. Keys
        /// are case-sensitive. Pages whose GetPageKey is already in index are skipped and counted
        /// in controller.Dupes. Dupes and MaxLevel live on the controller, and this method only
        /// ever raises them.
        /// </summary>
        public SitemapCreateController.ModelAndDic BuildIndexTreeModel(string auth, List<CrawledPage> pagesList)
        {
            var model = new TreeModel();

            Dictionary<string, ICrawlNode> index = new Dictionary<string, ICrawlNode>(StringComparer.InvariantCulture);

            var modelAndDic = new SitemapCreateController.ModelAndDic
            {
                Authority = auth,
                Model = model,
                DicIndex = index
            };

            var strTreeIndex = new Dictionary<string, CrawlNode>(StringComparer.InvariantCulture);

            char[] delimiterChars = { '/' };

            foreach (CrawledPage cp in pagesList)
            {
                var key = SiteTreeController.GetPageKey(cp); 
                if (index.ContainsKey(key))
                {
                    this.controller.Dupes++;
                    continue;
                }

                var rootDirKey = cp.UriLeftPart;
                CrawlNode rootDir;
                if (!index.ContainsKey(rootDirKey))
                {
                    rootDir = new CrawlNode(null, rootDirKey);
                    // New nodes start Checked, so every page is included until the user unchecks
                    // it.
                    rootDir.CheckState = CheckState.Checked;								
                    rootDir.Text = rootDirKey;
                    SetImage(rootDir);
                    
                    model.Root.Nodes.Add(rootDir);
                    index[rootDirKey] = rootDir;

                    strTreeIndex[rootDirKey] = rootDir;
                }
                else
                    rootDir = (CrawlNode)index[rootDirKey];



                string path = cp.Path;
                string p;
                // Only one leading slash is removed, so Split does not produce an empty first
                // segment.
                if (path.Length > 0 && path[0] == '/')
                    p = path.Substring(1);
                else
                    p = path;
                // The query is cut off before splitting on '/', so slashes inside it do not create
                // folders. It is put back onto the last segment below.
                int queryStart = p.IndexOf('?');
                string queryPart = string.Empty;
                if (queryStart != -1)
                {
                    queryPart = p.Substring(queryStart);
                    p = p.Substring(0, queryStart);
                }
                var nodes = p.Split(delimiterChars);
                var n = nodes.Length;
                string loopKey = string.Empty;
                string loopKeyParent = string.Empty;
                // Example: root R with path "/a/b?x=1" gives segments "a" and "b". Step 0 makes or
                // reuses folder R/a under the root. Step 1 builds loopKey "/a/b?x=1", which equals
                // the path, so it becomes the page node under R/a.
                for (int i = 0; i < n; i++)
                {
                    loopKeyParent = loopKey;
                    var pathPart = nodes[i];
                    if (queryStart != -1 && i == n - 1)
                        pathPart += queryPart;
                    loopKey += '/' + pathPart;
                    var loopCurrKey = rootDirKey + loopKey;

                    // Intermediate segments reuse an existing folder. The last segment always
                    // creates a new node, so a page "/a" added after folder "/a" appears as a
                    // separate sibling.
                    if (i < n - 1) //not the last part, I have append the query to the last
                    {
                        if (strTreeIndex.ContainsKey(loopCurrKey))
                            continue;
                    }

                    // A page is attached only when the rebuilt key equals cp.Path exactly.
                    // Otherwise, for example a path without a leading slash, the last node becomes
                    // a page-less folder entry.
                    CrawledPage crawledPage = (loopKey == path) ? cp : null;
                    var pageNode = new CrawlNode(crawledPage,loopKey);
                    pageNode.CheckState = CheckState.Checked;
                    if (crawledPage != null)
                    {
                        pageNode.Tag = cp;
                        pageNode.Text = cp.PathDecoded;
                        index[loopCurrKey] = pageNode;
                    }
                    else
                    {
                        // Folder labels are the URL-decoded cumulative path, such as "/a/b", not
                        // just the last segment.
                        pageNode.Text = System.Web.HttpUtility.UrlDecode(loopKey);
                        strTreeIndex[loopCurrKey] = pageNode;
                    }
                    
                    SetImage(pageNode);

                    CrawlNode pNodeNew;
                    // The first segment, or any segment whose parent folder is not found, is
                    // attached directly under the site root.
                    if (!string.IsNullOrEmpty(loopKeyParent) && strTreeIndex.TryGetValue(rootDirKey + loopKeyParent, out pNodeNew))
                        pNodeNew.Nodes.Add(pageNode);
                    else
                        rootDir.Nodes.Add(pageNode);
                }

                // MaxLevel records the largest segment count seen, for example 2 for "/a/b?x=1".
                if (n > this.controller.MaxLevel)
                    this.controller.MaxLevel = n;
                
            }

            // This value fills the authGrid Pages column.
            modelAndDic.Pages = pagesList.Count - this.controller.Dupes;

            return modelAndDic;
        }

        /// <summary>
        /// Swapping the model between BeginUpdate and EndUpdate keeps the tree from repainting for
        /// each node while the new model loads.
        /// </summary>
        private void BindTreeToModel(TreeViewAdv treeView, TreeModel model)
        {
            treeView.SuspendLayout();
            treeView.BeginUpdate();
            
            treeView.Model = model;
            SiteTree.ExpandLevel(this.treeViewAdvIndex.Root.Children, 0, 1);

            treeView.EndUpdate();
            treeView.ResumeLayout();
        }

        /// <summary>
        /// Recolors only page nodes, using a color from their page. Selected nodes are skipped so
        /// they keep the highlight text color, and Transparent means no override.
        /// </summary>
        void nodeTextBox_DrawText(object sender, DrawEventArgs e)
        {
            CrawlNode node = e.Node.Tag as CrawlNode; //if the node exists in Dic it should have a relative page
            if (node == null)
                return;
            if (node.Page == null)
                return;

            if (e.Node.IsSelected)
                return;

            System.Drawing.Color color = StatusCodeGuiHelper.GetWinTextColor(node.Page);
            if (color != Color.Transparent)
                e.TextColor = color;
        }

        /// <summary>
        /// Folder nodes pass a null page. The returned index must lie within the icon array, which
        /// holds one entry per image in the list.
        /// </summary>
        private void SetImage(CrawlNode node)
        {
            CrawledPage page = node.Page;

            int index = SiteTreeController.GetPageImageIndex(page);

            node.Icon = this.icons[index];
        }

        private void btnExpandAllIndex_Click(object sender, EventArgs e)
        {
            if (!processEvents)
                return;

            this.treeViewAdvIndex.ExpandAll();
        }

        private void btnCollapseAllIndex_Click(object sender, EventArgs e)
        {
            if (!processEvents)
                return;

            this.treeViewAdvIndex.CollapseAll();
        }

        private void miCheckAllDescendants_Click(object sender, EventArgs e)
        {
            
        }

        private void miUnCheckAllDescendants_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Uses an explicit stack instead of recursion, so very deep trees cannot exhaust the call
        /// stack. Every node below pNode is set, but pNode itself is not.
        /// </summary>
        private void SetDescendandsCheck(Node pNode, CheckState checkState)
        {
            if (pNode == null)
                return;

            if (pNode.Nodes == null && pNode.Nodes.Count == 0)
                return;

            var dirs = new Stack<Node>();
            dirs.Push(pNode);

            do
            {
                Node currNode = dirs.Pop();
                if (currNode != pNode)
                    currNode.CheckState = checkState;

                if (currNode.Nodes != null && currNode.Nodes.Count != 0)
                {
                    foreach (Node subNode in currNode.Nodes)
                        dirs.Push(subNode);
                }

            } while (dirs.Count > 0);
        }

        /// <summary>
        /// Same stack walk as SetDescendandsCheck. It returns true at the first descendant whose
        /// state differs, and false when all match or there are none.
        /// </summary>
        private bool HasDescendandsDifferentFrom(Node pNode, CheckState checkState)
        {
            if (pNode == null)
                return false;

            if (pNode.Nodes == null && pNode.Nodes.Count == 0)
                return false;

            var dirs = new Stack<Node>();
            dirs.Push(pNode);

            do
            {
                Node currNode = dirs.Pop();
                if (currNode != pNode)
                {
                    if (currNode.CheckState != checkState)
                        return true;
                }

                if (currNode.Nodes != null && currNode.Nodes.Count != 0)
                {
                    foreach (Node subNode in currNode.Nodes)
                        dirs.Push(subNode);
                }

            } while (dirs.Count > 0);

            return false;
        }


        /// <summary>
        /// Maps the model node to its tree node through the model path, brings it into view, then
        /// selects it. A node missing from the current model is ignored.
        /// </summary>
        public void SelectNodeByPagePath(ICrawlNode obj)
        {
            var cn = obj as CrawlNode;
            if (cn == null)
                return;

            var p = ((TreeModel)this.treeViewAdvIndex.Model).GetPath(cn);
            if (p != null)
            {
                var n = this.treeViewAdvIndex.FindNode(p);
                if (n != null)
                {
                    this.treeViewAdvIndex.EnsureVisible(n);
                    this.treeViewAdvIndex.SelectedNode = n;
                }
            }
        }

        public XmlSitemapExportOptions GetSitemapOptions()
        {
            XmlSitemapExportOptions op = this.sitemapOptionsUI.GetSitemapOptions();

            return op;
        }

        public void DataGridSortableBind(List<CrawledPage> pages)
        {
            this.dataGrid.SortableBind<CrawledPage>(pages, null);
        }

        public void SetSelectedPagesText(string text)
        {
            this.txtSelectedPages.Text = text;
        }

        /// <summary>
        /// Walks every tree node, not only visible ones. Folders and any page not fully Checked are
        /// skipped. With skipNonCanonical set, it also drops pages whose non-empty canonical
        /// differs from the crawled URL. The result follows tree order.
        /// </summary>
        public List<CrawledPage> GetCheckedPages(bool skipNonCanonical)
        {
            var result = new List<CrawledPage>();

            foreach (TreeNodeAdv node in this.treeViewAdvIndex.AllNodes)
            {
                var crawlNode = node.Tag as CrawlNode;
                if (crawlNode == null)
                    continue;

                CrawledPage cp = crawlNode.Page;
                if (cp == null)
                    continue;

                if (crawlNode.CheckState != CheckState.Checked)
                    continue;

                if (skipNonCanonical && !string.IsNullOrEmpty(cp.CanonicalPath) && cp.PageHasCanonicalDifferentFromCrawledUrl(false))
                    continue;

                result.Add(cp);
                
            }

            return result;
        }

        /// <summary>
        /// Gated like the other handlers, so SelectPageOnGrid moving the current cell while the
        /// flag is off does not loop back.
        /// </summary>
        private void dataGrid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (!this.processEvents)
                return;

            this.controller.DataGridCellEnter();
        }

        public CrawledPage GetCurrentPage()
        {
            if (this.dataGrid.CurrentRow == null)
                return null;

            return this.dataGrid.CurrentRow.DataBoundItem as CrawledPage;
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            if (!this.processEvents)
                return;

            this.controller.DoExport();
            
        }

        public ICommonUIHelper GetUIHelper()
        {
            return CommonUIHelper.Instance;
        }

        public object GetFormAsObject()
        {
            return this;
        }

        public object GetParentWindow()
        {
            return null;
        }

        /// <summary>
        /// Also requires the tab to be active (under Mono, where the docking library activates no
        /// content, the host grid to have the focus). It ignores a negative row index, which is not
        /// a data row.
        /// </summary>
        private void authGrid_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (!this.processEvents)
                return;
            if (!this.IsActivated && !(Type.GetType("Mono.Runtime") != null && authGrid.Focused))
                return;
            if (e.RowIndex < 0)
                return;
            
            this.controller.AuthGridRowEnter(e.RowIndex);
        }

        /// <summary>
        /// Returns the object bound to that row, or null if the row holds something else.
        /// </summary>
        public SitemapCreateController.ModelAndDic GetModel(int rowIndex)
        {
            var row = this.authGrid.Rows[rowIndex];
            var model = row.DataBoundItem as SitemapCreateController.ModelAndDic;

            return model;
        }


        public ISessionHeadDescriptorView GetSessionHeadDescriptorView()
        {
            return sessionHeadDescriptor;
        }

        public IXmlSitemapExportOptionsUIView GetXmlSitemapExportOptionsUIView()
        {
            return sitemapOptionsUI;
        }

        public void CloseForm()
        {
        }

        public void DisposeForm()
        {
        }

        public bool IsFormDisposed
        {
            get { return base.IsDisposed; }
        }

        public bool IsSomethingDisposed()
        {
            return false;
        }

        /// <summary>
        /// Clicking the label or the text box raises the same help event.
        /// </summary>
        private void lblSelectedPages_Click(object sender, EventArgs e)
        {
            this.controller.RaiseVSSHelpEvent_SelectedPages();
        }

        private void txtSelectedPages_Click(object sender, EventArgs e)
        {
            this.controller.RaiseVSSHelpEvent_SelectedPages();
        }
		
		/// <summary>
		/// components owns the image list and the context menu, so both are released here.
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
        /// Builds the controls and wires their events. The checkbox is ThreeState and in
        /// VirtualMode, so its value comes from ValueNeeded. Grid columns bind to CrawledPage or
        /// ModelAndDic properties by DataPropertyName. The image list order set here is the index
        /// order used by the icon array.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "VSDesigner specific methods")]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SitemapCreate));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.sessionHeadDescriptor = new BrameVel.WinFormGui.Controls.SessionHeadDescriptor();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miCheckAllDescendants = new System.Windows.Forms.ToolStripMenuItem();
            this.miUnCheckAllDescendants = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlButtonsIndex = new System.Windows.Forms.Panel();
            this.btnCollapseAllIndex = new System.Windows.Forms.Button();
            this.btnExpandAllIndex = new System.Windows.Forms.Button();
            this.treeViewAdvIndex = new Aga.Controls.Tree.TreeViewAdv();
            this.nodeCheckBoxIndex = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
            this.nodeIconIndex = new Aga.Controls.Tree.NodeControls.NodeIcon();
            this.nodeTextBoxIndex = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.dataGrid = new BrameVel.WinFormGui.Controls.DataGridViewEx();
            this.colPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCanonical = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDepth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCrawlingProgressive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnExport = new System.Windows.Forms.Button();
            this.authGrid = new BrameVel.WinFormGui.Controls.DataGridViewEx();
            this.colAuthAuthority = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAuthPages = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblSelectedPages = new System.Windows.Forms.Label();
            this.txtSelectedPages = new System.Windows.Forms.TextBox();
            this.sitemapOptionsUI = new BrameVel.WinFormGui.Controls.XmlSitemapExportOptionsUI();
            this.contextMenuStrip.SuspendLayout();
            this.pnlButtonsIndex.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.authGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // sessionHeadDescriptor
            // 
            resources.ApplyResources(this.sessionHeadDescriptor, "sessionHeadDescriptor");
            this.sessionHeadDescriptor.Name = "sessionHeadDescriptor";
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "Folder.ico");
            this.imageList.Images.SetKeyName(1, "Web_HTML.ico");
            this.imageList.Images.SetKeyName(2, "Annotate_Complete.ico");
            this.imageList.Images.SetKeyName(3, "Annotate_Default.ico");
            this.imageList.Images.SetKeyName(4, "Annotate_Error.ico");
            this.imageList.Images.SetKeyName(5, "Annotate_Warning.ico");
            this.imageList.Images.SetKeyName(6, "Likely_unavail.ico");
            this.imageList.Images.SetKeyName(7, "Robby.ico");
            this.imageList.Images.SetKeyName(8, "XmlFile.ico");
            this.imageList.Images.SetKeyName(9, "non-crawled.ico");
            this.imageList.Images.SetKeyName(10, "teapot.ico");
            this.imageList.Images.SetKeyName(11, "Resource_Bitmap.ico");
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCheckAllDescendants,
            this.miUnCheckAllDescendants});
            this.contextMenuStrip.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            // 
            // miCheckAllDescendants
            // 
            this.miCheckAllDescendants.Name = "miCheckAllDescendants";
            resources.ApplyResources(this.miCheckAllDescendants, "miCheckAllDescendants");
            this.miCheckAllDescendants.Click += new System.EventHandler(this.miCheckAllDescendants_Click);
            // 
            // miUnCheckAllDescendants
            // 
            this.miUnCheckAllDescendants.Name = "miUnCheckAllDescendants";
            resources.ApplyResources(this.miUnCheckAllDescendants, "miUnCheckAllDescendants");
            this.miUnCheckAllDescendants.Click += new System.EventHandler(this.miUnCheckAllDescendants_Click);
            // 
            // pnlButtonsIndex
            // 
            this.pnlButtonsIndex.Controls.Add(this.btnCollapseAllIndex);
            this.pnlButtonsIndex.Controls.Add(this.btnExpandAllIndex);
            resources.ApplyResources(this.pnlButtonsIndex, "pnlButtonsIndex");
            this.pnlButtonsIndex.Name = "pnlButtonsIndex";
            // 
            // btnCollapseAllIndex
            // 
            resources.ApplyResources(this.btnCollapseAllIndex, "btnCollapseAllIndex");
            this.btnCollapseAllIndex.Name = "btnCollapseAllIndex";
            this.btnCollapseAllIndex.UseVisualStyleBackColor = true;
            this.btnCollapseAllIndex.Click += new System.EventHandler(this.btnCollapseAllIndex_Click);
            // 
            // btnExpandAllIndex
            // 
            resources.ApplyResources(this.btnExpandAllIndex, "btnExpandAllIndex");
            this.btnExpandAllIndex.Name = "btnExpandAllIndex";
            this.btnExpandAllIndex.UseVisualStyleBackColor = true;
            this.btnExpandAllIndex.Click += new System.EventHandler(this.btnExpandAllIndex_Click);
            // 
            // treeViewAdvIndex
            // 
            resources.ApplyResources(this.treeViewAdvIndex, "treeViewAdvIndex");
            this.treeViewAdvIndex.BackColor = System.Drawing.SystemColors.Window;
            this.treeViewAdvIndex.BackColor2 = System.Drawing.SystemColors.Window;
            this.treeViewAdvIndex.BackgroundPaintMode = Aga.Controls.Tree.BackgroundPaintMode.Default;
            this.treeViewAdvIndex.DefaultToolTipProvider = null;
            this.treeViewAdvIndex.DragDropMarkColor = System.Drawing.Color.Black;
            this.treeViewAdvIndex.HighlightColorActive = System.Drawing.SystemColors.Highlight;
            this.treeViewAdvIndex.HighlightColorInactive = System.Drawing.SystemColors.InactiveBorder;
            this.treeViewAdvIndex.LineColor = System.Drawing.SystemColors.ControlDark;
            this.treeViewAdvIndex.Model = null;
            this.treeViewAdvIndex.Name = "treeViewAdvIndex";
            this.treeViewAdvIndex.NodeControls.Add(this.nodeCheckBoxIndex);
            this.treeViewAdvIndex.NodeControls.Add(this.nodeIconIndex);
            this.treeViewAdvIndex.NodeControls.Add(this.nodeTextBoxIndex);
            this.treeViewAdvIndex.OnVisibleOverride = null;
            this.treeViewAdvIndex.SelectedNode = null;
            // 
            // nodeCheckBoxIndex
            // 
            this.nodeCheckBoxIndex.DataPropertyName = "CheckState";
            this.nodeCheckBoxIndex.EditEnabled = true;
            this.nodeCheckBoxIndex.LeftMargin = 0;
            this.nodeCheckBoxIndex.ParentColumn = null;
            this.nodeCheckBoxIndex.ThreeState = true;
            this.nodeCheckBoxIndex.VirtualMode = true;
            // 
            // nodeIconIndex
            // 
            this.nodeIconIndex.DataPropertyName = "Icon";
            this.nodeIconIndex.LeftMargin = 1;
            this.nodeIconIndex.ParentColumn = null;
            this.nodeIconIndex.ScaleMode = Aga.Controls.Tree.ImageScaleMode.Clip;
            // 
            // nodeTextBoxIndex
            // 
            this.nodeTextBoxIndex.DataPropertyName = "Text";
            this.nodeTextBoxIndex.IncrementalSearchEnabled = true;
            this.nodeTextBoxIndex.LeftMargin = 3;
            this.nodeTextBoxIndex.ParentColumn = null;
            // 
            // dataGrid
            // 
            this.dataGrid.AllowUserToAddRows = false;
            this.dataGrid.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dataGrid, "dataGrid");
            this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPath,
            this.colCanonical,
            this.colDepth,
            this.colCrawlingProgressive});
            this.dataGrid.EnableColumnsSelection = true;
            this.dataGrid.MandatoryColumns = null;
            this.dataGrid.MultiSelect = false;
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.ReadOnly = true;
            this.dataGrid.RowContextMenu = null;
            this.dataGrid.ShowRowNumbers = true;
            this.dataGrid.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_CellEnter);
            // 
            // colPath
            // 
            this.colPath.DataPropertyName = "PathDecoded";
            resources.ApplyResources(this.colPath, "colPath");
            this.colPath.Name = "colPath";
            this.colPath.ReadOnly = true;
            // 
            // colCanonical
            // 
            this.colCanonical.DataPropertyName = "CanonicalPathDecoded";
            resources.ApplyResources(this.colCanonical, "colCanonical");
            this.colCanonical.Name = "colCanonical";
            this.colCanonical.ReadOnly = true;
            // 
            // colDepth
            // 
            this.colDepth.DataPropertyName = "CrawlingDepth";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colDepth.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.colDepth, "colDepth");
            this.colDepth.Name = "colDepth";
            this.colDepth.ReadOnly = true;
            // 
            // colCrawlingProgressive
            // 
            this.colCrawlingProgressive.DataPropertyName = "CrawlingProgressive";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colCrawlingProgressive.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.colCrawlingProgressive, "colCrawlingProgressive");
            this.colCrawlingProgressive.Name = "colCrawlingProgressive";
            this.colCrawlingProgressive.ReadOnly = true;
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.BackColor = System.Drawing.Color.Lime;
            this.btnExport.Name = "btnExport";
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // authGrid
            // 
            this.authGrid.AllowUserToAddRows = false;
            this.authGrid.AllowUserToDeleteRows = false;
            this.authGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.authGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colAuthAuthority,
            this.colAuthPages});
            this.authGrid.EnableColumnsSelection = true;
            resources.ApplyResources(this.authGrid, "authGrid");
            this.authGrid.MandatoryColumns = null;
            this.authGrid.MultiSelect = false;
            this.authGrid.Name = "authGrid";
            this.authGrid.ReadOnly = true;
            this.authGrid.RowContextMenu = null;
            this.authGrid.ShowRowNumbers = false;
            this.authGrid.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.authGrid_RowEnter);
            // 
            // colAuthAuthority
            // 
            this.colAuthAuthority.DataPropertyName = "Authority";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colAuthAuthority.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.colAuthAuthority, "colAuthAuthority");
            this.colAuthAuthority.Name = "colAuthAuthority";
            this.colAuthAuthority.ReadOnly = true;
            // 
            // colAuthPages
            // 
            this.colAuthPages.DataPropertyName = "Pages";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colAuthPages.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.colAuthPages, "colAuthPages");
            this.colAuthPages.Name = "colAuthPages";
            this.colAuthPages.ReadOnly = true;
            // 
            // lblSelectedPages
            // 
            resources.ApplyResources(this.lblSelectedPages, "lblSelectedPages");
            this.lblSelectedPages.Name = "lblSelectedPages";
            this.lblSelectedPages.Click += new System.EventHandler(this.lblSelectedPages_Click);
            // 
            // txtSelectedPages
            // 
            resources.ApplyResources(this.txtSelectedPages, "txtSelectedPages");
            this.txtSelectedPages.Name = "txtSelectedPages";
            this.txtSelectedPages.ReadOnly = true;
            this.txtSelectedPages.Click += new System.EventHandler(this.txtSelectedPages_Click);
            // 
            // sitemapOptionsUI
            // 
            this.sitemapOptionsUI.Controller = null;
            resources.ApplyResources(this.sitemapOptionsUI, "sitemapOptionsUI");
            this.sitemapOptionsUI.Name = "sitemapOptionsUI";
            this.sitemapOptionsUI.OrderByAlphabet_Checked = false;
            this.sitemapOptionsUI.OrderByCrawlProg_Checked = true;
            // 
            // SitemapCreate
            // 
            this.AcceptButton = this.btnExport;
            this.AutoHideRightPanes = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sitemapOptionsUI);
            this.Controls.Add(this.authGrid);
            this.Controls.Add(this.txtSelectedPages);
            this.Controls.Add(this.lblSelectedPages);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.dataGrid);
            this.Controls.Add(this.treeViewAdvIndex);
            this.Controls.Add(this.sessionHeadDescriptor);
            this.Controls.Add(this.pnlButtonsIndex);
            this.Name = "SitemapCreate";
            this.Load += new System.EventHandler(this.SitemapCreate_Load);
            this.Controls.SetChildIndex(this.pnlButtonsIndex, 0);
            this.Controls.SetChildIndex(this.sessionHeadDescriptor, 0);
            this.Controls.SetChildIndex(this.treeViewAdvIndex, 0);
            this.Controls.SetChildIndex(this.dataGrid, 0);
            this.Controls.SetChildIndex(this.btnExport, 0);
            this.Controls.SetChildIndex(this.lblSelectedPages, 0);
            this.Controls.SetChildIndex(this.txtSelectedPages, 0);
            this.Controls.SetChildIndex(this.authGrid, 0);
            this.Controls.SetChildIndex(this.sitemapOptionsUI, 0);
            this.contextMenuStrip.ResumeLayout(false);
            this.pnlButtonsIndex.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.authGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
