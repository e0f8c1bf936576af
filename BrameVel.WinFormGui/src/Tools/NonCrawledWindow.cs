/*
 * Docked grid that lists CrawledPage rows, which the controller supplies through AddItem or
 * SortableBind, with a read-only count in the tool strip. Most columns bind to page properties by
 * name. The status icon and the blocking-rule text are worked out per cell during CellFormatting
 * by asking the NonCrawledWindowController. That controller arrives through the Controller setter
 * and has to be set before any grid event fires. Entering a cell, the right-click menu and clicks
 * on the rule link all pass to controller actions that take no page argument. The ICloseView
 * members do nothing apart from reporting IsDisposed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using BrameVel.BL.RobotsTxtStuff;
using BrameVel.WinFormGui.Controls;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.Spider;
using static BrameVel.Spider.RobotsTxt;
using ContextMenuStrip = System.Windows.Forms.ContextMenuStrip;
using DataGridView = System.Windows.Forms.DataGridView;
using DataGridViewCell = System.Windows.Forms.DataGridViewCell;
using DataGridViewCellContextMenuStripNeededEventArgs = System.Windows.Forms.DataGridViewCellContextMenuStripNeededEventArgs;
using DataGridViewCellMouseEventArgs = System.Windows.Forms.DataGridViewCellMouseEventArgs;
using DataGridViewCellStyle = System.Windows.Forms.DataGridViewCellStyle;
using DataGridViewColumn = System.Windows.Forms.DataGridViewColumn;
using DataGridViewContentAlignment = System.Windows.Forms.DataGridViewContentAlignment;
using DataGridViewImageCell = System.Windows.Forms.DataGridViewImageCell;
using DataGridViewLinkColumn = System.Windows.Forms.DataGridViewLinkColumn;
using DataGridViewRow = System.Windows.Forms.DataGridViewRow;
using DataGridViewSelectionMode = System.Windows.Forms.DataGridViewSelectionMode;
using DataGridViewTextBoxColumn = System.Windows.Forms.DataGridViewTextBoxColumn;
using DataGridViewTriState = System.Windows.Forms.DataGridViewTriState;
using DataGridViewImageColumn = System.Windows.Forms.DataGridViewImageColumn;
using FormClosedEventArgs = System.Windows.Forms.FormClosedEventArgs;
using FormContextMenu = System.Windows.Forms.ContextMenu;
using ToolStrip = System.Windows.Forms.ToolStrip;
using ToolStripItem = System.Windows.Forms.ToolStripItem;
using ToolStripLabel = System.Windows.Forms.ToolStripLabel;
using ToolStripMenuItem = System.Windows.Forms.ToolStripMenuItem;
using ToolStripTextBox = System.Windows.Forms.ToolStripTextBox;

namespace BrameVel.WinFormGui.Tools
{
    public partial class NonCrawledWindow : ToolWindow, INonCrawledWindowView, ICloseView
    {
        /// <summary>
        /// Assigned only through the Controller property setter.
        /// </summary>
        private NonCrawledWindowController controller;

        public NonCrawledWindow()
        {
            InitializeComponent();

            dataGrid.AutoGenerateColumns = false;
            // The designer sets MandatoryColumns to null, so this assignment after
            // InitializeComponent is the one that takes effect for these three columns.
            dataGrid.MandatoryColumns = new List<object>
            {
                colIcon,
                colCrawlStatus,
                colUrl
            };

            // Each column gets a string Tag made of "NonCrawled_" and its field name.
            colIcon.Tag = "NonCrawled_colIcon";
            colCrawlingProgressive.Tag = "NonCrawled_colCrawlingProgressive";
            colCrawlStatus.Tag = "NonCrawled_colCrawlStatus";
            colUrl.Tag = "NonCrawled_colUrl";
            colUriLeftPart.Tag = "NonCrawled_colUriLeftPart";
            colPath.Tag = "NonCrawled_colPath";
            colPathDecoded.Tag = "NonCrawled_colPathDecoded";
            colBlockingDirective.Tag = "NonCrawled_colBlockingDirective";
            colReferrerUrlDecoded.Tag = "NonCrawled_colReferrerUrlDecoded";
            colReferrer.Tag = "NonCrawled_colReferrer";
            colReferrerDecoded.Tag = "NonCrawled_colReferrerDecoded";
            colCrawlingDepth.Tag = "NonCrawled_colCrawlingDepth";

            dataGrid.Sorted += dataGrid_Sorted;

            // Runs after every bind, so a fresh list starts with nothing highlighted.
            dataGrid.DataBindingComplete += delegate
                {
                    // Dear Microsoft: How insane you are!
                    // voodoo magic (without it Control.CurrentCell == null, although rows are highlighted for unkwown reason)
                    dataGrid.ClearSelection();
                };

            dataGrid.CellFormatting += dataGrid_CellFormatting;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);

            controller.OnFormClosed();
        }

        private void dataGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) 
        {
            // Header cells have an index of -1. Those cells, and rows with no CrawledPage behind
            // them, keep the default formatting.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            var row = dataGrid.Rows[e.RowIndex];
            var page = row.DataBoundItem as CrawledPage;
            if (page == null)
                return;

            if (e.ColumnIndex == colIcon.Index && e.Value != null)
            {
                // colIcon binds StatusCode, so e.Value holds the page's HttpStatusCode. The cell
                // shows a bitmap in its place, and the tooltip gives the full status text.
                var statusCode = (HttpStatusCode)e.Value;
                var cell = row.Cells[colIcon.Index] as DataGridViewImageCell;
                cell.ToolTipText = controller.GetStatusCodeTextFullEx(statusCode);
                e.Value = controller.GetPageStatusCodeBitmap(page);
                // A negative code is not an HTTP status, so the tooltip shows the page's crawl
                // status instead of the code text.
                if ((int)statusCode < 0)
                    cell.ToolTipText = controller.GetPageCrawlStatus(page);

                // Tells the grid that the bitmap replaces the raw enum value.
                e.FormattingApplied = true;
            }
            else if (e.ColumnIndex == colBlockingDirective.Index)
            {
                // colBlockingDirective has no DataPropertyName, so its text is set here. A null
                // value leaves the link cell empty when no rule is found.
                var cell = row.Cells[e.ColumnIndex];
                var result = controller.GetBlockingPathDirectiveItem(page);
                var item = result?.BlockingDirective;
                if (item == null)
                {
                    e.Value = null;
                }
                else
                {
                    // The localized pattern is filled with the robots.txt rule's line number and
                    // its line text.
                    e.Value = string.Format(CultureInfo.CurrentCulture, LocStrings.BlockingDirectiveDetail,
                        item.LineNumber, item.LineText);
                }
            }
        }

        private void dataGrid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Page selection is passed on only while the window is activated (under Mono, where the
            // docking library activates no pane, while its grid has the focus or a mouse button is
            // down, as in a click on a row).
            if (!IsActivated && !(Type.GetType("Mono.Runtime") != null && (dataGrid.Focused || MouseButtons != MouseButtons.None)))
                return;

            controller.DoSelectPage();
        }

        private void dataGrid_Sorted(object sender, EventArgs e)
        {
            // After a sort, the highlight is cleared so that no row looks selected at its new
            // position.
            dataGrid.ClearSelection();
        }

        private void miGoToReferrerUrl_Click(object sender, EventArgs e)
        {
            controller.GoToReferrerUrl();
        }
        private void miFindReferrerLink_Click(object sender, EventArgs e)
        {
            controller.DoFindReferrerLink();
        }
        private void dataGrid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;

            // Only the right button opens the menu. Header cells were already filtered out above.
            if (e.Button == MouseButtons.Right)
                SetCellContextMenu(e, dataGrid, contextMenuStrip);
        }

        #region Context menu for cell
        protected void SetCellContextMenu(DataGridViewCellMouseEventArgs e, DataGridView grid, ContextMenuStrip contextMenu)
        {
            // CurrentCell moves to the clicked cell first, so GetSelectedPage and the controller's
            // menu actions work on this row.
            grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            var page = grid.Rows[e.RowIndex].DataBoundItem as CrawledPage;
            if (page == null)
                return;
            var menuItems = ChoseMenuItemsForCell(page);
            SetMenuItemsVisibility(contextMenu, menuItems);

            var rect = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
            // The display rectangle is relative to the grid and e.X, e.Y are relative to the cell.
            // For example, a cell at (120, 40) clicked at (5, 3) opens the menu at (125, 43).
            contextMenu.Show(grid, new Point(rect.Left + e.X, rect.Top + e.Y));
        }

        /// <summary>
        /// Go-to-referrer and find-referrer both need a non-empty ReferrerPath, while show-rule
        /// needs a blocking directive. The order does not matter because visibility is matched by
        /// membership.
        /// </summary>
        protected ToolStripItem[] ChoseMenuItemsForCell(CrawledPage page)
        {
            var menuItems = new List<ToolStripItem>();

            if (!string.IsNullOrEmpty(page.ReferrerPath))
                menuItems.Add(miGoToReferrerUrl);

            var result = controller.GetBlockingPathDirectiveItem(page);
            var item = result?.BlockingDirective;
            if (item != null)
                menuItems.Add(miShowBlockingRobotsTxt);

            if (!string.IsNullOrEmpty(page.ReferrerPath))
                menuItems.Add(miFindReferrerLink);

            return menuItems.ToArray();
        }

        private static void SetMenuItemsVisibility(ContextMenuStrip contextMenu, ToolStripItem[] menuItems)
        {
            foreach (ToolStripItem item in contextMenu.Items)
            {
                // Any strip item not found in menuItems is hidden. With an empty array, every item
                // is hidden.
                var index = Array.IndexOf(menuItems, item);
                item.Visible = (index != -1);
            }
        }
        #endregion

        private void miShowBlockingRobotsTxt_Click(object sender, EventArgs e)
        {
            controller.DoShowBlockingRobotsTxt();
        }

        private void dataGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == -1 || e.RowIndex == -1)
                return;

            // Only the rule link column reacts to content clicks. The page check just skips rows
            // with no CrawledPage, since the action reads the selection itself.
            if (e.ColumnIndex == colBlockingDirective.Index)
            {
                var row = dataGrid.Rows[e.RowIndex];
                var page = row.DataBoundItem as CrawledPage;
                if (page == null)
                    return;

                controller.DoShowBlockingRobotsTxt();
            }
        }

        #region INonCrawledWindowView members
        public void AddItem(CrawledPage crawledPage)
        {
            dataGrid.AddItem(crawledPage);
        }

        public void DisplayTotItemsFound(int cnt)
        {
            // The count is formatted for the current culture and written through SafeGui, which is
            // given this form.
            SafeGui.SetToolStripItemText(this, tsTxtItemsFound, cnt.ToString(CultureInfo.CurrentCulture));
        }

        public CrawledPage GetSelectedPage()
        {
            // Reads the page bound to the current row, which follows CurrentCell.
            return dataGrid.GetCurrentRowItem<CrawledPage>();
        }

        public void SortableBind(List<CrawledPage> list)
        {
            dataGrid.SortableBind(list);
        }
        #endregion

        #region ICloseView
        public void CloseForm()
        {
        }

        public void DisposeForm()
        {
        }

        public bool IsFormDisposed
        {
            get
            {
                return IsDisposed;
            }
        }

        /// <summary>
        /// Always false, so a check on it never stops work for this window.
        /// </summary>
        public bool IsSomethingDisposed()
        {
            return false;
        }
        #endregion

        #region IView Members
        /// <summary>
        /// Hides the base Controller. The setter casts, so any value that is not a
        /// NonCrawledWindowController throws.
        /// </summary>
        public new IController Controller
        {
            set { controller = (NonCrawledWindowController)value; }
            get { return controller; }
        }
        #endregion

        #region Help
        /// <summary>
        /// Both the label and the count box raise the same help event.
        /// </summary>
        private void tsLabelItemsFound_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_ItemsFound();
        }

        private void tsTxtItemsFound_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_ItemsFound();
        }
        #endregion
    }
}
