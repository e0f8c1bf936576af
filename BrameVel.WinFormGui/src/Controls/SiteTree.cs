/*
 * Shows crawled pages as a tree with one top-level node per authority (page.UriLeftPart), and
 * nests each page under its referrer's node when that referrer is already known. Pages arrive in
 * batches through AppendCrawledPage, possibly from another thread, and are marshalled onto the UI
 * thread. State is shared with a SiteTreeController, which owns DicCrawl (authority and page keys
 * mapped to nodes), MaxLevel and Dupes, and which calls back into this view through ISiteTreeView.
 * A right-click goes to the controller, which can then select a node, choose the visible menu
 * items and show the menu; menu clicks are forwarded back to it. Controller must be set before
 * pages or events arrive, and CreateNewModel must run before AddAuthorityNodeToModel and
 * BindModelInUI.
 */
#region Using Directives

using BrameVel.WinFormGui.Properties;
using System;
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;
using System.Globalization;
using BrameVel.Spider.Folder;
using System.Drawing;
using Aga.Controls.Tree;
using System.Linq;
using BrameVel.WinFormGui.Forms;
using System.Windows.Forms;
using Aga.Controls.Tree.NodeControls;

#endregion

namespace BrameVel.WinFormGui.Controls
{
    /// <summary>
    /// WinForms implementation of ISiteTreeView; it holds the tree widgets and forwards all
    /// decisions to the controller.
    /// </summary>
    public class SiteTree : UserControl, ISiteTreeView
    {
        #region fields

        #region private fields

        // ReSharper disable once InconsistentNaming
        private readonly object instanceLock = new object();

        /// <summary>
        /// Assigned only through Controller; nearly every handler dereferences it without a null
        /// check, so it must be set before the user can interact.
        /// </summary>
        private SiteTreeController controller;
        /// <summary>
        /// Stays null until CreateNewModel runs or the first AppendCrawledPage call creates one.
        /// </summary>
        private TreeModel model;
        /// <summary>
        /// Highest MaxLevel seen by model_NodesInserted, so nudLevel is grown only when the tree
        /// gets deeper, not on every insert.
        /// </summary>
        private int lastMax = 0;
        /// <summary>
        /// Locked only around the window in model_NodesInserted where processEvents is off while
        /// nudLevel is set in code.
        /// </summary>
        private object nudLocker = new object();

        /// <summary>
        /// False when change nudLevel value programatically in Code
        /// </summary>
        private bool processEvents;

        /// <summary>
        /// Bitmaps copied from imageList in key order, so an index from
        /// SiteTreeController.GetPageImageIndex maps straight to an icon and must be in the range 0
        /// to Count-1.
        /// </summary>
        private Bitmap[] icons;

        #endregion

        #endregion

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SiteTree"/> class.
        /// </summary>
        public SiteTree()
        {
            // Must run first: it creates imageList and treeViewAdv, which the loop and the event
            // hookups below read.
            InitializeComponent();

            // Taken once so SetImage can index a plain array for every node it creates.
            icons = new Bitmap[imageList.Images.Count];
            for (int i = 0; i < imageList.Images.Count; i++)
                icons[i] = (Bitmap)imageList.Images[i];

            // Handled per node so each page's text can be colored by its status before it is
            // drawn.
            nodeTextBoxUrl.DrawText += nodeTextBox_DrawText;
            treeViewAdv.MouseUp += treeViewAdv_MouseUp;
            treeViewAdv.SelectionChanged += treeViewAdv_SelectionChanged;
            treeViewAdv.ColumnClicked += treeViewAdv_ColumnClicked;
            treeViewAdv.NodeMouseClick += treeViewAdv_NodeMouseClick;
        }

        /// <summary>
        /// Write-only, and the value is silently dropped if no controller is attached yet.
        /// </summary>
        public String VSSHelpId { set { if (Controller != null) Controller.VSSHelpId = value; } }

        /// <summary>
        /// A header click sends the column index so the controller can raise help for that column.
        /// </summary>
        private void treeViewAdv_ColumnClicked(object sender, TreeColumnEventArgs e)
        {
            controller.RaiseVSSHelpEvent(e.Column.Index);
        }

        /// <summary>
        /// A click on a node cell reports the cell's column index; clicks outside any node control
        /// return before the controller is called.
        /// </summary>
        private void treeViewAdv_NodeMouseClick(object sender, TreeNodeAdvMouseEventArgs e)
        {
            // Check if we clicked the empty area of the Tree
            if (e.Control == null || e.Control.ParentColumn == null)
                return;
            controller.RaiseVSSHelpEvent(e.Control.ParentColumn.Index);
        }


        /// <summary>
        /// The column is set directly here because chkShowProgressive_CheckedChanged ignores
        /// changes while processEvents is still false. Without this, a ShowProgressiveAsDefault
        /// value set before load would not reach the column.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            treeColCrawProg.IsVisible = ShowProgressiveAsDefault;
            base.OnLoad(e);
        }

        #region properties

        /// <summary>
        /// Hidden from the designer so the controller is not serialized into generated code; it has
        /// to be set at runtime.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility
             (System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public SiteTreeController Controller
        {
            get { return controller; }
            set { controller = value; }
        }

        /// <summary>
        /// Stored in the checkbox itself, so reading it returns whatever the user has since
        /// toggled.
        /// </summary>
        public Boolean ShowProgressiveAsDefault
        {
            get
            {
                return chkShowProgressive.Checked;
            }
            set
            {
                chkShowProgressive.Checked = value;
            }
        }

        #endregion

        #endregion

        #region public methods


        /// <summary>
        /// Replaces the model without binding it; the tree keeps showing the old model until
        /// BindModelInUI is called.
        /// </summary>
        public void CreateNewModel()
        {
            model = new TreeModel();
        }

        /// <summary>
        /// Authority nodes have a null page and carry the authority as their key and text. Unlike
        /// the AppendCrawledPage path, this does not register the node in DicCrawl, so the caller
        /// gets it back to register itself.
        /// </summary>
        public ICrawlNode AddAuthorityNodeToModel(string authority)
        {
            CrawlNode authNode = new CrawlNode(null, authority);
            authNode.Text = authority;
            SetImage(authNode);
            model.Root.Nodes.Add(authNode);
            return authNode;
        }

        /// <summary>
        /// Sizes the level box to the controller's depth, binds the model while the tree is
        /// suspended, then ends the update and layout that the suspend began. processEvents is
        /// turned on last, so the level box starts acting only once the tree is live.
        /// </summary>
        public void BindModelInUI()
        {
            nudLevel.Maximum = controller.MaxLevel;
            SafeGui.SafeTreeSuspend(treeViewAdv);
            SafeGui.SafeTreeBind(treeViewAdv, model);

            // Only a model bound here gets this handler; a model that AppendCrawledPage creates on
            // its own is not subscribed.
            model.NodesInserted += model_NodesInserted;
            treeViewAdv.EndUpdate();
            treeViewAdv.ResumeLayout();
            processEvents = true;

        }

        /// <summary>
        /// Expands the parent of newly inserted nodes so they show at once, then grows nudLevel if
        /// the controller's depth has risen. Example: lastMax 2 and MaxLevel 3 set both Maximum and
        /// Value to 3.
        /// </summary>
        private void model_NodesInserted(object sender, TreeModelEventArgs e)
        {
            // FindNode returns null when the inserted path has no view node yet, and the expand is
            // then skipped.
            var node = treeViewAdv.FindNode(e.Path);
            if (node != null && !node.IsExpanded)
                node.Expand();
            int maxLevel = controller.MaxLevel;
            if (maxLevel > lastMax)
            {
                lastMax = maxLevel;
                // Maximum is raised before Value, because NumericUpDown rejects a Value above its
                // Maximum.
                SafeGui.SetNumericUpDownMaximum(nudLevel, lastMax);
                lock (nudLocker)
                {
                    // With processEvents off, nudLevel_ValueChanged returns early, so this
                    // programmatic change does not re-run ExpandAll over the whole tree.
                    processEvents = false;
                    SafeGui.SetNumericUpDownValue(nudLevel, lastMax);
                    processEvents = true;
                }
            }
        }

        /// <summary>
        /// Resumes drawing that SafeTreeSuspend paused; the percentage argument is not read here.
        /// </summary>
        void ISiteTreeView.SafeTreeResume(double? percentage)
        {
            SafeGui.SafeTreeResume(treeViewAdv);
        }

        void ISiteTreeView.SafeTreeSuspend()
        {
            SafeGui.SafeTreeSuspend(treeViewAdv);
        }

        /// <summary>
        /// Adds the crawled pages into SiteTree
        /// </summary>
        /// <param name="pages"></param>
        public void AppendCrawledPage(List<CrawledPage> pages)
        {
            // Batches can still arrive after the control is closed; touching a disposed control
            // would throw.
            if (this.IsDisposed) return;

            // Created on first use. The same dictionary holds both authority strings and page
            // keys, compared with the invariant culture and case-sensitively.
            if (controller.DicCrawl == null) controller.DicCrawl = new Dictionary<string, ICrawlNode>(StringComparer.InvariantCulture);

            // Pages can arrive before CreateNewModel and BindModelInUI have run, so a model is
            // created and assigned directly on the UI thread.
            if (model == null && !InvokeRequired)
            {
                model = new TreeModel();
                treeViewAdv.Model = model;
            }
            // When called off the UI thread, the method re-enters itself synchronously through
            // Invoke. The checks above then run again on the UI thread, where a missing model is
            // created and bound.
            if (InvokeRequired)
            {
                // Checked again because the control may have been disposed since the first check.
                if (this.IsDisposed) return;
                AppendCrawledPageCallback d = new AppendCrawledPageCallback(AppendCrawledPage);
                this.Invoke(d, new object[] { pages });
            }
            else
            {
                // The whole batch is added inside a single suspend and update, so the tree
                // repaints once instead of once per page.
                treeViewAdv.SuspendLayout();
                treeViewAdv.BeginUpdate();

                // Kept so the level box is updated only if this batch made the tree deeper.
                int oldMax = controller.MaxLevel;
                foreach (CrawledPage page in pages)
                {
                    string authority = page.UriLeftPart;
                    // MaxLevel is kept one above the deepest crawl depth seen. For example, a
                    // batch with depths 0 and 2 leaves MaxLevel at 3.
                    if (page.CrawlingDepth + 1 > controller.MaxLevel)
                    {
                        controller.MaxLevel = (page.CrawlingDepth + 1);
                    }

                    CrawlNode authNode;
                    // An authority node is created the first time its UriLeftPart appears and is
                    // then reused from the dictionary for later pages.
                    if (!controller.DicCrawl.ContainsKey(authority))
                    {

                        authNode = new CrawlNode(null, authority);
                        authNode.Text = authority;
                        SetImage(authNode);
                        model.Root.Nodes.Add(authNode);
                        controller.DicCrawl[authority] = authNode;
                    }
                    else
                        authNode = (CrawlNode)controller.DicCrawl[authority];

                    // The page is nested under its referrer or the authority node, or it is only
                    // counted as a duplicate.
                    AppendTreeNodeAdvInCrawlView(authNode, page, controller.DicCrawl);
                }
                treeViewAdv.EndUpdate();
                treeViewAdv.ResumeLayout();

                // Same Maximum-before-Value order as model_NodesInserted, with processEvents off
                // so no expand or collapse is triggered.
                if (controller.MaxLevel > oldMax)
                {
                    nudLevel.Maximum = controller.MaxLevel;
                    processEvents = false;
                    nudLevel.Value = controller.MaxLevel;
                    processEvents = true;
                }
            }

        }  //AppendCrawledPage (IList)

        /// <summary>
        /// AppendTreeNodeAdvInCrawlView
        /// </summary>
        /// <remarks>
        /// Adds each crawled page in treeviewadv,
        /// First, verify if the page is not already on the hashtable
        /// </remarks>
        private void AppendTreeNodeAdvInCrawlView(CrawlNode authNode, CrawledPage page, Dictionary<string,ICrawlNode> dic)
        {
            //Adds each page in treeviewadv
            string pageKey = SiteTreeController.GetPageKey(page);

            // A key already present means the page was added before; it is counted in Dupes and
            // never added twice.
            if (dic.ContainsKey(pageKey))
            {
                controller.Dupes++;
            }
            else
            {
                // Page is not already present on hash, and I AppendTreeNodeAdv
                AppendCrawledPageTreeNodeAdv(authNode, page, dic, pageKey);
            } //dupe?
        }

        /// <summary>
        /// AppendCrawledPageTreeNodeAdv
        /// </summary>
        /// <remarks>
        /// Appends the crawled page in the Node associated to its Referrer (if the referrer = url associated with another node)
        /// </remarks>
        public void AppendCrawledPageTreeNodeAdv(ICrawlNode authNodeObj, CrawledPage page, Dictionary<string,ICrawlNode> dic, string pageKey)
        {
            // The parent is the referrer's node when the referrer key is known, otherwise the
            // authority node. A page whose referrer arrives later therefore stays under the
            // authority node.
            CrawlNode authNode = (CrawlNode)authNodeObj;
            CrawlNode childNode = new CrawlNode(page, null);
            childNode.Text = GetNodeText(page);
            SetImage(childNode);

            CrawlNode parentNode=null;
            string refKey = SiteTreeController.GetRefKey(page);
            ICrawlNode parentObj = null;
            // TryGetValue fills parentObj on success; the parent is taken from it just below, so
            // the empty branch is intended.
            if (refKey != null && dic.TryGetValue(refKey, out parentObj)) {

            }
            else
            {
               
                parentNode = authNode;
            }
            // On a failed lookup parentObj stays null, and the authority node chosen above is
            // kept.
            if (parentObj != null) parentNode = (CrawlNode)parentObj;
            AddNodeToNode(parentNode, childNode);

            // A parent that just got its first child is expanded so the child is visible; later
            // children need no further expand.
            if (parentNode.Nodes.Count == 1)
            {
                // GetPath returns null if the parent is not reachable in the model, and FindNode
                // returns null if the view has no node for that path.
                var path = model.GetPath(parentNode);
                if (path != null)
                {
                    var node = treeViewAdv.FindNode(path);
                    if (node != null)
                        node.Expand();
                }
            }

            // Registered only after insertion, so later pages naming this page as referrer can
            // nest under it.
            dic[pageKey]= childNode;
            // Lets the controller react to each page as it is actually added; duplicates never
            // reach this line.
            controller.OnPageAdded(page);
        }

        /// <summary>
        /// Sets Tree Icon on each Node
        /// </summary>
        private void SetImage(CrawlNode node)
        {
            // Authority nodes pass a null page here, so the controller picks their icon from a
            // null input.
            CrawledPage page = node.Page;
            int img_index = SiteTreeController.GetPageImageIndex(page);
            node.Icon = icons[img_index];
        }

        /// <summary>
        /// Leaves authority nodes and selected rows in default colors, so the selection highlight
        /// text stays readable. Transparent from the helper also means the default color is kept.
        /// </summary>
        private void nodeTextBox_DrawText(object sender, DrawEventArgs e)
        {
            CrawlNode node = e.Node.Tag as CrawlNode;
            if (node == null) return;
            if (node.Page == null) return;
            if (e.Node.IsSelected) return;
            Color nodeTextColor = Helpers.StatusCodeGuiHelper.GetWinTextColor(node.Page);
            if (nodeTextColor != Color.Transparent)
                e.TextColor = nodeTextColor;
        }

        #region ToolBar functions
        /// <summary>
        /// Expands all nodes usefull for toolbar
        /// </summary>
        private void btnExpandAll_Click(object sender, EventArgs e)
        {
            // processEvents is off so setting nudLevel.Value below does not expand the tree a
            // second time.
            processEvents = false;
            treeViewAdv.SuspendLayout();
            treeViewAdv.BeginUpdate();
            treeViewAdv.ExpandAll();
            treeViewAdv.EndUpdate();
            treeViewAdv.ResumeLayout();
            int max = (int)nudLevel.Maximum;
            // Maximum must be raised first, because setting Value above Maximum throws
            // ArgumentOutOfRangeException.
            if (max < controller.MaxLevel)
            {
                nudLevel.Maximum = controller.MaxLevel;
            }
            nudLevel.Value = controller.MaxLevel;
            processEvents = true;
        }

        /// <summary>
        /// Collapse all nodes
        /// </summary>
        private void btnCollapseAll_Click(object sender, EventArgs e)
        {
            // Sets the level box to 0 to match the collapsed tree, without letting its handler
            // collapse the tree again.
            processEvents = false;
            treeViewAdv.SuspendLayout();
            treeViewAdv.BeginUpdate();
            treeViewAdv.CollapseAll();
            treeViewAdv.EndUpdate();
            treeViewAdv.ResumeLayout();
            nudLevel.Value = 0;
            processEvents = true;
        }
        #endregion

        /// <summary>
        /// The controller decides what a new selection does.
        /// </summary>
        private void treeViewAdv_SelectionChanged(object sender, EventArgs e)
        {
            controller.DoTreeViewSelectionChanged();
        }

        /// <summary>
        /// Value 0 collapses everything and MaxLevel expands everything. Any level in between
        /// collapses the tree and then expands it breadth-first down to that level.
        /// </summary>
        private void nudLevel_ValueChanged(object sender, EventArgs e)
        {
            // Ignores changes made in code while processEvents is off.
            if (!processEvents)
                return;
            int level = (int)nudLevel.Value;
            treeViewAdv.SuspendLayout();
            treeViewAdv.BeginUpdate();
            if (level == 0)
            {
                treeViewAdv.CollapseAll();
            }
            else if (level == controller.MaxLevel)
            {
                treeViewAdv.ExpandAll();
            }
            else
            {
                treeViewAdv.CollapseAll();
                ExpandLevel(treeViewAdv.Root.Children, 0, level);

            }
            treeViewAdv.EndUpdate();
            treeViewAdv.ResumeLayout();
            // Focus goes back to the tree so keyboard navigation continues after using the
            // spinner.
            treeViewAdv.Focus();
        }


        /// <summary>
        /// BFS method: Expand a determined level in the tree
        /// </summary>
        public static void ExpandLevel(ICollection<TreeNodeAdv> nodes, int level, int expLevel)
        {
            // Breadth-first walk using each TreeNodeAdv.Level. The level parameter only decides
            // whether to start at all. With expLevel 2, non-leaf nodes whose Level is below 2 are
            // expanded and their children queued. Nodes at Level 2 are expanded but their children
            // are not queued, so deeper subtrees stay as CollapseAll left them.
            if (level >= expLevel)
                return;
            Queue<TreeNodeAdv> queue = new Queue<TreeNodeAdv>(nodes);
            while (queue.Count != 0)
            {
                TreeNodeAdv cur = queue.Dequeue();
                // Nodes deeper than the target are never expanded.
                if (cur.Level > expLevel)
                    continue;
                // Leaves have nothing to expand.
                if (cur.IsLeaf)
                    continue;
                cur.Expand(true);
                if (cur.Level == expLevel)
                    continue;
                foreach (TreeNodeAdv node2 in cur.Children)
                    queue.Enqueue(node2);
            }
        }

        /// <summary>
        /// Ignored until processEvents is on; OnLoad sets the column's visibility itself.
        /// </summary>
        private void chkShowProgressive_CheckedChanged(object sender, EventArgs e)
        {
            if (!processEvents)
                return;
            treeColCrawProg.IsVisible = chkShowProgressive.Checked;
        }

        private string GetNodeText(CrawledPage page)
        {
            return controller.GetNodeText(page);
        }


        /// <summary>
        /// Lets a caller turn on the level-box and checkbox handlers without calling BindModelInUI.
        /// </summary>
        public void EnableProcessEvents()
        {
            processEvents = true;
        }

        /// <summary>
        /// Nodes that are not CrawlNode, or not in the model, give a null path and nothing is
        /// selected. EnsureVisible expands the ancestors and scrolls to the node before it is
        /// selected.
        /// </summary>
        public void SelectNodeByPagePath(ICrawlNode crawlNode)
        {
            TreePath treePath = model.GetPath(crawlNode as CrawlNode);
            if (treePath != null)
            {
                TreeNodeAdv nodeToSelect = treeViewAdv.FindNode(treePath);
                if (nodeToSelect != null)
                {
                    treeViewAdv.EnsureVisible(nodeToSelect);
                    treeViewAdv.SelectedNode = nodeToSelect;
                }
            }
        }

        public void FindPages()
        {
            controller.FindPages();
        }


        /// <summary>
        /// resList and searchCriteria are changed only when the dialog returns OK, and the dialog
        /// is disposed on exit.
        /// </summary>
        public void GetFindPageDialogOutputs(ICollection<CrawledPage> pagesList, ref ICollection<CrawledPage> resList, ref BrameVel.BL.SearchStuff.SearchPageCriteria searchCriteria)
        {
            using (FindPageDialog formDialog = new FindPageDialog())
            {

                FindPageDialogController findPageDialogController = formDialog.Controller;

                findPageDialogController.InitialList = pagesList;
                
                if (formDialog.ShowDialog(this.FindForm()) == DialogResult.OK)
                {
                    resList = findPageDialogController.ResultList;
                    searchCriteria = findPageDialogController.SearchCriteria;
                }
            }
        }


        /// <summary>
        /// Only the right button triggers the menu; the coordinates are in treeViewAdv's client
        /// space.
        /// </summary>
        private void treeViewAdv_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                controller.DoRightMenuClick(e.Location.X, e.Location.Y);
            }
        }

        /// <summary>
        /// The node under the point is selected, and an empty area clears the selection. Null comes
        /// back for empty space or a node whose tag is not ICrawlNode. Authority nodes return their
        /// null page.
        /// </summary>
        public CrawledPage GetAndSelectPageNodeAt(float mouseX, float mouseY)
        {
            var p = new PointF(mouseX, mouseY);
            var node = treeViewAdv.GetNodeAt(Point.Round(p));
            treeViewAdv.SelectedNode = node;

            //ICrawlNode None must Have options in the menu
            if (node == null) return null;
            ICrawlNode crawlNode = node.Tag as ICrawlNode;
            if (crawlNode == null) return null;
            return crawlNode.Page;
        }

        /// <summary>
        /// Same hit test and selection as the page variant, but it returns the node's Folder.
        /// </summary>
        public FolderDescriptor GetAndSelectFolderNodeAt(float mouseX, float mouseY)
        {
            var p = new PointF(mouseX, mouseY);
            var node = treeViewAdv.GetNodeAt(Point.Round(p));
            treeViewAdv.SelectedNode = node;

            //ICrawlNode None must Have options in the menu
            if (node == null) return null;
            ICrawlNode crawlNode = node.Tag as ICrawlNode;
            if (crawlNode == null) return null;
            return crawlNode.Folder;
        }


        /// <summary>
        /// The menu is placed relative to treeViewAdv, so the controller should pass the
        /// tree-relative coordinates it received.
        /// </summary>
        public void ShowContextMenu(float mouseX, float mouseY)
        {
            var p = new PointF(mouseX, mouseY);
            contextMenuStrip.Show(treeViewAdv, Point.Round(p));
        }


        /// <summary>
        /// Maps controller menu ids to this form's items, keeping their order; each id maps to one
        /// fixed item.
        /// </summary>
        private List<ToolStripItem> GetPlatformSpecificMenuItemList(List<SiteTreeController.ContextMenuItem> menuItemList)
        {
            List<ToolStripItem> returnList = new List<ToolStripItem>();
            foreach (SiteTreeController.ContextMenuItem menuItem in menuItemList)
            {
                returnList.Add(GetPlatformSpecificMenuItem(menuItem));
            }
            return returnList;
        }


        /// <summary>
        /// An id with no matching item throws NotImplementedException instead of being silently
        /// skipped.
        /// </summary>
        private ToolStripItem GetPlatformSpecificMenuItem(SiteTreeController.ContextMenuItem itemEnum)
        {
            switch (itemEnum)
            {
                case SiteTreeController.ContextMenuItem.GoToReferrer:
                    return miGoToReferrer;
                case SiteTreeController.ContextMenuItem.CopyFullUrl:
                    return miCopyFullUrl;
                case SiteTreeController.ContextMenuItem.BrowseUrl:
                    return miBrowseUrl;
                case SiteTreeController.ContextMenuItem.GoToLocation:
                    return miGoToLocationUrl;
                case SiteTreeController.ContextMenuItem.BrowseLocation:
                    return miBrowseLocationUrl;
                case SiteTreeController.ContextMenuItem.TakeScreenshot:
                    return miTakeScreenshot;
                case SiteTreeController.ContextMenuItem.ScreenshotHistory:
                    return miScreenshotHistory;
                case SiteTreeController.ContextMenuItem.FindPagesLinkingToURL:
                    return miFindPagesLinkingToURL;
                case SiteTreeController.ContextMenuItem.FindAllLinksToURL:
                    return miFindAllLinksToURL;
                case SiteTreeController.ContextMenuItem.FindAllLinksToFolder:
                    return miFindAllLinksToFolder;
                case SiteTreeController.ContextMenuItem.FindReferrerLink:
                    return miFindReferrerLink;
                default:
                    throw new NotImplementedException(
                        string.Format(CultureInfo.CurrentCulture, "Menu item for SiteTreeController.ContextMenuItem.{0} is not implemented in WinForms version",
                        itemEnum.ToString()));
            }
        }

        public void SetMenuItemsVisibility(List<SiteTreeController.ContextMenuItem> menuItemList)
        {
            List<ToolStripItem> platformSpecificList = GetPlatformSpecificMenuItemList(menuItemList);
            SetMenuItemsVisibility(contextMenuStrip, platformSpecificList);
        }

        /// <summary>
        /// Every item in the strip is hidden unless it is in the list, so an empty list hides the
        /// whole menu. List order does not change menu order.
        /// </summary>
        public static void SetMenuItemsVisibility(ContextMenuStrip contextMenu, List<ToolStripItem> menuItems)
        {
            foreach (ToolStripItem toolStripItem in contextMenu.Items)
                toolStripItem.Visible = menuItems.Contains(toolStripItem);
        }

        private void miCopyFullUrl_Click(object sender, EventArgs e)
        {
            controller.DoCopyFullUrl();
        }

        private void miTakeScreenshot_Click(object sender, EventArgs e)
        {
            controller.DoTakeScreenshot();
        }
        
        private void miScreenshotHistory_Click(object sender, EventArgs e)
        {
            controller.DoScreenshotHistory();
        }

        /// <summary>
        /// This control's window handle is passed along with the browse request.
        /// </summary>
        private void miBrowseUrl_Click(object sender, EventArgs e)
        {
            controller.DoBrowseUrl(this.Handle);
        }

        private void miGoToReferrer_Click(object sender, EventArgs e)
        {
            controller.DoGoToReferrer();
        }


        private void miGoToLocationUrl_Click(object sender, EventArgs e)
        {
            controller.DoGoToLocationUrl();
        }

        private void miBrowseLocationUrl_Click(object sender, EventArgs e)
        {
            // Receives the same window handle as miBrowseUrl_Click.
            controller.DoBrowseLocationUrl(this.Handle);
        }

        private void miFindAllLinksToURL_Click(object sender, EventArgs e)
        {
            controller.DoFindAllLinksToURL();
        }

        private void miFindAllLinksToFolder_Click(object sender, EventArgs e)
        {
            controller.DoFindAllLinksToFolder();
        }

        private void miFindPagesLinkingToURL_Click(object sender, EventArgs e)
        {
            controller.DoFindPagesLinkingToURL();
        }

        private void miFindReferrerLink_Click(object sender, EventArgs e)
        {
            controller.DoFindReferrerLink();
        }

        /// <summary>
        /// Returns null when nothing is selected or the selected tag is not a CrawlNode.
        /// </summary>
        public ICrawlNode GetSelectedNode()
        {
            if (treeViewAdv.SelectedNode == null)
                return null;
            return treeViewAdv.SelectedNode.Tag as CrawlNode;
        }

        /// <summary>
        /// When nPage is set, the text comes from the page argument, not nPage; otherwise the given
        /// text is used. pathKey becomes the node's key, just as authority nodes get their
        /// authority string.
        /// </summary>
        public ICrawlNode CreateNode(CrawledPage nPage, CrawledPage page, string pathKey, string text)
        {
            CrawlNode newNode = new CrawlNode(nPage, pathKey);
            if (nPage != null)
            {
                newNode.Text = GetNodeText(page);
            }
            else
            {
                newNode.Text = text;
            }
            SetImage(newNode);
            return newNode;
        }

        /// <summary>
        /// Throws InvalidCastException for ICrawlNode types other than CrawlNode.
        /// </summary>
        public void AddNodeToNode(ICrawlNode parent, ICrawlNode child)
        {
            AddNodeToNode((CrawlNode)parent, (CrawlNode)child);
        }

        private void AddNodeToNode(CrawlNode parent, CrawlNode child)
        {
            // Adding to a bound model fires NodesInserted, which expands the parent and may grow
            // nudLevel.
            parent.Nodes.Add(child);
        }

        public void CopyToClipboard(string text)
        {
            Helpers.SafeClipboard.SetText(this, text);
        }

        /// <summary>
        /// Modal to this control; the dialog is disposed after it closes.
        /// </summary>
        public void ShowShotTakerDialog(Uri pageUri)
        {
            using (ShotTakerDialog dlgShotTaker = new ShotTakerDialog())
            {
                dlgShotTaker.SetUri(pageUri);
                dlgShotTaker.ShowDialog(this);
            }
        }

        public void LoadCompleted()
        {
            
        }

        #region delegates and evenhandlers

        /// <summary>
        /// Delegate used by AppendCrawledPage to marshal itself onto the UI thread.
        /// </summary>
        private delegate void AppendCrawledPageCallback(List<CrawledPage> pages);

        #endregion

        #endregion

        #region Component Designer generated code

        private System.Windows.Forms.Label lblExpandToLevel;
        private System.Windows.Forms.NumericUpDown nudLevel;
        private System.Windows.Forms.Button btnCollapseAll;
        private System.Windows.Forms.Button btnExpandAll;
        private System.Windows.Forms.CheckBox chkShowProgressive;
        /// <summary>
        /// The order of the keys set in InitializeComponent fixes the icon indexes used through
        /// icons.
        /// </summary>
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem miCopyFullUrl;
        private System.Windows.Forms.ToolStripMenuItem miTakeScreenshot;
        private System.Windows.Forms.ToolStripMenuItem miBrowseUrl;
        private System.Windows.Forms.ToolStripMenuItem miGoToReferrer;
        private System.Windows.Forms.ToolStripMenuItem miScreenshotHistory;
        private Aga.Controls.Tree.TreeViewAdv treeViewAdv;
        private Aga.Controls.Tree.NodeControls.NodeIcon nodeIcon;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBoxUrl;
        private Legend legend;
        private System.Windows.Forms.ToolStripMenuItem miFindReferrerLink;
        private System.Windows.Forms.ToolStripMenuItem miFindPagesLinkingToURL;
        private System.Windows.Forms.ToolStripMenuItem miFindAllLinksToURL;
        private Aga.Controls.Tree.TreeColumn treeColUrl;
        private Aga.Controls.Tree.TreeColumn treeColTitle;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBoxTitle;
        private Aga.Controls.Tree.TreeColumn treeColCrawProg;
        private Aga.Controls.Tree.NodeControls.NodeIntegerTextBox nodeIntegerTextBoxCrawlProg;
        private Aga.Controls.Tree.TreeColumn treeColStatus;
        private Aga.Controls.Tree.NodeControls.NodeIntegerTextBox nodeIntegerTextBoxStatus;
        private Aga.Controls.Tree.TreeColumn treeColDescription;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextMetaDescription;
        private System.Windows.Forms.ToolStripMenuItem miFindAllLinksToFolder;
        private System.Windows.Forms.ToolStripMenuItem miGoToLocationUrl;
        private System.Windows.Forms.ToolStripMenuItem miBrowseLocationUrl;
        private Aga.Controls.Tree.TreeColumn treeColTruncated;
        private Aga.Controls.Tree.NodeControls.NodeIcon nodeIconTruncated;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds imageList and contextMenuStrip; base.Dispose releases the child
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the widgets. Each node control's DataPropertyName names the CrawlNode property
        /// shown in its column, and the column order here sets the display order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SiteTree));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.lblExpandToLevel = new System.Windows.Forms.Label();
            this.nudLevel = new System.Windows.Forms.NumericUpDown();
            this.btnCollapseAll = new System.Windows.Forms.Button();
            this.btnExpandAll = new System.Windows.Forms.Button();
            this.chkShowProgressive = new System.Windows.Forms.CheckBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miGoToReferrer = new System.Windows.Forms.ToolStripMenuItem();
            this.miCopyFullUrl = new System.Windows.Forms.ToolStripMenuItem();
            this.miBrowseUrl = new System.Windows.Forms.ToolStripMenuItem();
            this.miGoToLocationUrl = new System.Windows.Forms.ToolStripMenuItem();
            this.miBrowseLocationUrl = new System.Windows.Forms.ToolStripMenuItem();
            this.miTakeScreenshot = new System.Windows.Forms.ToolStripMenuItem();
            this.miScreenshotHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.miFindPagesLinkingToURL = new System.Windows.Forms.ToolStripMenuItem();
            this.miFindAllLinksToURL = new System.Windows.Forms.ToolStripMenuItem();
            this.miFindAllLinksToFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.miFindReferrerLink = new System.Windows.Forms.ToolStripMenuItem();
            this.treeViewAdv = new Aga.Controls.Tree.TreeViewAdv();
            this.treeColUrl = new Aga.Controls.Tree.TreeColumn();
            this.treeColCrawProg = new Aga.Controls.Tree.TreeColumn();
            this.treeColStatus = new Aga.Controls.Tree.TreeColumn();
            this.treeColTruncated = new Aga.Controls.Tree.TreeColumn();
            this.treeColTitle = new Aga.Controls.Tree.TreeColumn();
            this.treeColDescription = new Aga.Controls.Tree.TreeColumn();
            this.nodeIcon = new Aga.Controls.Tree.NodeControls.NodeIcon();
            this.nodeTextBoxUrl = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeIntegerTextBoxCrawlProg = new Aga.Controls.Tree.NodeControls.NodeIntegerTextBox();
            this.nodeIntegerTextBoxStatus = new Aga.Controls.Tree.NodeControls.NodeIntegerTextBox();
            this.nodeIconTruncated = new Aga.Controls.Tree.NodeControls.NodeIcon();
            this.nodeTextBoxTitle = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeTextMetaDescription = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.legend = new Legend();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevel)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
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
            // lblExpandToLevel
            // 
            resources.ApplyResources(this.lblExpandToLevel, "lblExpandToLevel");
            this.lblExpandToLevel.Name = "lblExpandToLevel";
            // 
            // nudLevel
            // 
            resources.ApplyResources(this.nudLevel, "nudLevel");
            this.nudLevel.Name = "nudLevel";
            this.nudLevel.ValueChanged += new System.EventHandler(this.nudLevel_ValueChanged);
            // 
            // btnCollapseAll
            // 
            resources.ApplyResources(this.btnCollapseAll, "btnCollapseAll");
            this.btnCollapseAll.Name = "btnCollapseAll";
            this.btnCollapseAll.UseVisualStyleBackColor = true;
            this.btnCollapseAll.Click += new System.EventHandler(this.btnCollapseAll_Click);
            // 
            // btnExpandAll
            // 
            resources.ApplyResources(this.btnExpandAll, "btnExpandAll");
            this.btnExpandAll.Name = "btnExpandAll";
            this.btnExpandAll.UseVisualStyleBackColor = true;
            this.btnExpandAll.Click += new System.EventHandler(this.btnExpandAll_Click);
            // 
            // chkShowProgressive
            // 
            resources.ApplyResources(this.chkShowProgressive, "chkShowProgressive");
            this.chkShowProgressive.Name = "chkShowProgressive";
            this.chkShowProgressive.UseVisualStyleBackColor = true;
            this.chkShowProgressive.CheckedChanged += new System.EventHandler(this.chkShowProgressive_CheckedChanged);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miGoToReferrer,
            this.miCopyFullUrl,
            this.miBrowseUrl,
            this.miGoToLocationUrl,
            this.miBrowseLocationUrl,
            this.miTakeScreenshot,
            this.miScreenshotHistory,
            this.miFindPagesLinkingToURL,
            this.miFindAllLinksToURL,
            this.miFindAllLinksToFolder,
            this.miFindReferrerLink});
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            // 
            // miGoToReferrer
            // 
            this.miGoToReferrer.Name = "miGoToReferrer";
            resources.ApplyResources(this.miGoToReferrer, "miGoToReferrer");
            this.miGoToReferrer.Click += new System.EventHandler(this.miGoToReferrer_Click);
            // 
            // miCopyFullUrl
            // 
            this.miCopyFullUrl.Name = "miCopyFullUrl";
            resources.ApplyResources(this.miCopyFullUrl, "miCopyFullUrl");
            this.miCopyFullUrl.Click += new System.EventHandler(this.miCopyFullUrl_Click);
            // 
            // miBrowseUrl
            // 
            this.miBrowseUrl.Name = "miBrowseUrl";
            resources.ApplyResources(this.miBrowseUrl, "miBrowseUrl");
            this.miBrowseUrl.Click += new System.EventHandler(this.miBrowseUrl_Click);
            // 
            // miGoToLocationUrl
            // 
            this.miGoToLocationUrl.Name = "miGoToLocationUrl";
            resources.ApplyResources(this.miGoToLocationUrl, "miGoToLocationUrl");
            this.miGoToLocationUrl.Click += new System.EventHandler(this.miGoToLocationUrl_Click);
            // 
            // miBrowseLocationUrl
            // 
            this.miBrowseLocationUrl.Name = "miBrowseLocationUrl";
            resources.ApplyResources(this.miBrowseLocationUrl, "miBrowseLocationUrl");
            this.miBrowseLocationUrl.Click += new System.EventHandler(this.miBrowseLocationUrl_Click);
            // 
            // miTakeScreenshot
            // 
            resources.ApplyResources(this.miTakeScreenshot, "miTakeScreenshot");
            this.miTakeScreenshot.Name = "miTakeScreenshot";
            this.miTakeScreenshot.Click += new System.EventHandler(this.miTakeScreenshot_Click);
            // 
            // miScreenshotHistory
            // 
            this.miScreenshotHistory.Name = "miScreenshotHistory";
            resources.ApplyResources(this.miScreenshotHistory, "miScreenshotHistory");
            this.miScreenshotHistory.Click += new System.EventHandler(this.miScreenshotHistory_Click);
            // 
            // miFindPagesLinkingToURL
            // 
            this.miFindPagesLinkingToURL.Name = "miFindPagesLinkingToURL";
            resources.ApplyResources(this.miFindPagesLinkingToURL, "miFindPagesLinkingToURL");
            this.miFindPagesLinkingToURL.Click += new System.EventHandler(this.miFindPagesLinkingToURL_Click);
            // 
            // miFindAllLinksToURL
            // 
            this.miFindAllLinksToURL.Name = "miFindAllLinksToURL";
            resources.ApplyResources(this.miFindAllLinksToURL, "miFindAllLinksToURL");
            this.miFindAllLinksToURL.Click += new System.EventHandler(this.miFindAllLinksToURL_Click);
            // 
            // miFindAllLinksToFolder
            // 
            this.miFindAllLinksToFolder.Name = "miFindAllLinksToFolder";
            resources.ApplyResources(this.miFindAllLinksToFolder, "miFindAllLinksToFolder");
            this.miFindAllLinksToFolder.Click += new System.EventHandler(this.miFindAllLinksToFolder_Click);
            // 
            // miFindReferrerLink
            // 
            this.miFindReferrerLink.Name = "miFindReferrerLink";
            resources.ApplyResources(this.miFindReferrerLink, "miFindReferrerLink");
            this.miFindReferrerLink.Click += new System.EventHandler(this.miFindReferrerLink_Click);
            // 
            // treeViewAdv
            // 
            resources.ApplyResources(this.treeViewAdv, "treeViewAdv");
            this.treeViewAdv.BackColor = System.Drawing.SystemColors.Window;
            this.treeViewAdv.BackColor2 = System.Drawing.SystemColors.Window;
            this.treeViewAdv.BackgroundPaintMode = Aga.Controls.Tree.BackgroundPaintMode.Default;
            this.treeViewAdv.Columns.Add(this.treeColUrl);
            this.treeViewAdv.Columns.Add(this.treeColCrawProg);
            this.treeViewAdv.Columns.Add(this.treeColTruncated);
            this.treeViewAdv.Columns.Add(this.treeColStatus);
            this.treeViewAdv.Columns.Add(this.treeColTitle);
            this.treeViewAdv.Columns.Add(this.treeColDescription);
            this.treeViewAdv.DefaultToolTipProvider = null;
            this.treeViewAdv.DragDropMarkColor = System.Drawing.Color.Black;
            this.treeViewAdv.HighlightColorActive = System.Drawing.SystemColors.Highlight;
            this.treeViewAdv.HighlightColorInactive = System.Drawing.SystemColors.InactiveBorder;
            this.treeViewAdv.LineColor = System.Drawing.SystemColors.ControlDark;
            this.treeViewAdv.Model = null;
            this.treeViewAdv.Name = "treeViewAdv";
            this.treeViewAdv.NodeControls.Add(this.nodeIcon);
            this.treeViewAdv.NodeControls.Add(this.nodeTextBoxUrl);
            this.treeViewAdv.NodeControls.Add(this.nodeIntegerTextBoxCrawlProg);
            this.treeViewAdv.NodeControls.Add(this.nodeIconTruncated);
            this.treeViewAdv.NodeControls.Add(this.nodeIntegerTextBoxStatus);
            this.treeViewAdv.NodeControls.Add(this.nodeTextBoxTitle);
            this.treeViewAdv.NodeControls.Add(this.nodeTextMetaDescription);
            this.treeViewAdv.OnVisibleOverride = null;
            this.treeViewAdv.SelectedNode = null;
            this.treeViewAdv.ShowNodeToolTips = true;
            this.treeViewAdv.UseColumns = true;
            // 
            // treeColUrl
            // 
            resources.ApplyResources(this.treeColUrl, "treeColUrl");
            this.treeColUrl.SortOrder = System.Windows.Forms.SortOrder.None;
            // 
            // treeColCrawProg
            // 
            resources.ApplyResources(this.treeColCrawProg, "treeColCrawProg");
            this.treeColCrawProg.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeColCrawProg.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // treeColStatus
            // 
            resources.ApplyResources(this.treeColStatus, "treeColStatus");
            this.treeColStatus.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeColStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // treeColTruncated
            // 
            resources.ApplyResources(this.treeColTruncated, "treeColTruncated");
            this.treeColTruncated.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeColTruncated.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // treeColTitle
            // 
            resources.ApplyResources(this.treeColTitle, "treeColTitle");
            this.treeColTitle.SortOrder = System.Windows.Forms.SortOrder.None;
            // 
            // treeColDescription
            // 
            resources.ApplyResources(this.treeColDescription, "treeColDescription");
            this.treeColDescription.SortOrder = System.Windows.Forms.SortOrder.None;
            // 
            // nodeIcon
            // 
            this.nodeIcon.DataPropertyName = "Icon";
            this.nodeIcon.LeftMargin = 1;
            this.nodeIcon.ParentColumn = this.treeColUrl;
            this.nodeIcon.ScaleMode = Aga.Controls.Tree.ImageScaleMode.Clip;
            // 
            // nodeTextBoxUrl
            // 
            this.nodeTextBoxUrl.DataPropertyName = "Text";
            this.nodeTextBoxUrl.IncrementalSearchEnabled = true;
            this.nodeTextBoxUrl.LeftMargin = 3;
            this.nodeTextBoxUrl.ParentColumn = this.treeColUrl;
            // 
            // nodeIntegerTextBoxCrawlProg
            // 
            this.nodeIntegerTextBoxCrawlProg.DataPropertyName = "CrawlProg";
            this.nodeIntegerTextBoxCrawlProg.IncrementalSearchEnabled = true;
            this.nodeIntegerTextBoxCrawlProg.LeftMargin = 3;
            this.nodeIntegerTextBoxCrawlProg.ParentColumn = this.treeColCrawProg;
            this.nodeIntegerTextBoxCrawlProg.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nodeIntegerTextBoxStatus
            // 
            this.nodeIntegerTextBoxStatus.DataPropertyName = "Status";
            this.nodeIntegerTextBoxStatus.IncrementalSearchEnabled = true;
            this.nodeIntegerTextBoxStatus.LeftMargin = 3;
            this.nodeIntegerTextBoxStatus.ParentColumn = this.treeColStatus;
            this.nodeIntegerTextBoxStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // nodeIconTruncated
            // 
            this.nodeIconTruncated.DataPropertyName = "TruncatedImg";
            this.nodeIconTruncated.LeftMargin = 18;
            this.nodeIconTruncated.ParentColumn = this.treeColTruncated;
            this.nodeIconTruncated.ScaleMode = Aga.Controls.Tree.ImageScaleMode.Clip;
            // 
            // nodeTextBoxTitle
            // 
            this.nodeTextBoxTitle.DataPropertyName = "Title";
            this.nodeTextBoxTitle.IncrementalSearchEnabled = true;
            this.nodeTextBoxTitle.LeftMargin = 3;
            this.nodeTextBoxTitle.ParentColumn = this.treeColTitle;
            this.nodeTextBoxTitle.VerticalAlign = Aga.Controls.Tree.VerticalAlignment.Top;
            // 
            // nodeTextMetaDescription
            // 
            this.nodeTextMetaDescription.DataPropertyName = "MetaDescription";
            this.nodeTextMetaDescription.IncrementalSearchEnabled = true;
            this.nodeTextMetaDescription.LeftMargin = 3;
            this.nodeTextMetaDescription.ParentColumn = this.treeColDescription;
            this.nodeTextMetaDescription.VerticalAlign = Aga.Controls.Tree.VerticalAlignment.Top;
            // 
            // legend
            // 
            resources.ApplyResources(this.legend, "legend");
            this.legend.Name = "legend";
            // 
            // SiteTree
            // 
            this.Controls.Add(this.legend);
            this.Controls.Add(this.treeViewAdv);
            this.Controls.Add(this.lblExpandToLevel);
            this.Controls.Add(this.nudLevel);
            this.Controls.Add(this.btnExpandAll);
            this.Controls.Add(this.chkShowProgressive);
            this.Controls.Add(this.btnCollapseAll);
            this.Name = "SiteTree";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.nudLevel)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
