/*
 * Shows the links found on one page in a sortable grid and passes every user action to a
 * PageLinksWindowController. The controller fills the window by calling SortableBind and the
 * Display methods. It reads the filter state back through IsButtonSelectedInternal and
 * IsButtonSelectedExternal. Flag columns are turned into icons while each cell is formatted, and
 * the two robots.txt columns have no bound property, so they are filled by asking the controller
 * for each row. One shared context menu serves every cell, and its items are shown or hidden on
 * each click. The controller must be assigned through the Controller property before the window is
 * entered or closed, because the handlers use it without a null check.
 */
namespace BrameVel.WinFormGui.Tools
{
    using static BrameVel.Spider.RobotsTxt;
    using BrameVel.WinFormGui.GuiInterfaces;
    using BrameVel.Spider;
    using WeifenLuo.WinFormsUI.Docking;
    using BrameVel.Spider.Links;
    using BrameVel.WinFormGui.Controls;
    using BrameVel.WinFormGui.Forms;
    using BrameVel.WinFormGui.Helpers;
    using Images = BrameVel.WinFormGui.Images;
    using BrameVel.WinFormGui.ObjectModel;
    using BrameVel.WinFormGui.Resources;
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Globalization;
    using System.Collections.Generic;
    using BrameVel.BL;
    using System.Linq;
    using BrameVel.BL.RobotsTxtStuff;

    public partial class PageLinksWindow : BrameVel.WinFormGui.Tools.ToolWindow, BrameVel.WinFormGui.Tools.IPageLinksWindow, BrameVel.WinFormGui.GuiInterfaces.ICloseView, BrameVel.WinFormGui.Forms.IView
    {
        /// <summary>
        /// Shared blank 16x16 bitmap used for "follow" and "allowed", so false flags and unblocked
        /// links draw as an empty cell instead of an icon.
        /// </summary>
        static Image emptyImage = new Bitmap(16, 16);
        static Image nofollowIcon = Images.ImgResources.nofollow;
        static Image followIcon = emptyImage;
        static Image blockedIcon = Images.ImgResources.Annotate_Blocked_tiny.ToBitmap(); // Mono's image cells take no Icon
        static Image allowedIcon = emptyImage;
        static Image internalIcon = Images.ImgResources._112_Tick_Grey_16x16_72;
        static Image externalIcon = Images.ImgResources.external_link;
        static Image greenTick = Images.ImgResources._112_Tick_Green_16x16_72;
        /// <summary>
        /// The PageRank column reuses the green tick for true and the nofollow icon for false.
        /// </summary>
        static Image canPassPRIcon = greenTick;
        static Image cannotPassPRIcon = nofollowIcon;

        /// <summary>
        /// Null until the Controller setter runs; Enter, close, button, menu and cell handlers all
        /// call into it.
        /// </summary>
        PageLinksWindowController controller;

        public PageLinksWindow() : base() 
        {
            InitializeComponent();


            // Only the designer columns appear, each bound through its DataPropertyName.
            this.dataGrid.AutoGenerateColumns = false;
            // InitializeComponent has already run, so this overrides the designer's MultiSelect =
            // false; the same goes for MandatoryColumns below, which replaces the designer's null.
            this.dataGrid.MultiSelect = true;
            this.dataGrid.MandatoryColumns = new List<object>() { colLinkNr, colAnchorText };

            colLinkNr.Tag = "PageLinks_colLinkNr";
            colProtocol.Tag = "PageLinks_colProtocol";
            colAuthority.Tag = "PageLinks_colAuthority";
            colPath.Tag = "PageLinks_colPath";
            colAbsoluteUri.Tag = "PageLinks_colAbsoluteUri";
            colAnchorText.Tag = "PageLinks_colAnchorText";
            colHrefValue.Tag = "PageLinks_colHrefValue";
            colCssPath.Tag = "PageLinks_colCssPath";
            colLinkType.Tag = "PageLinks_colLinkType";
            colTitleValue.Tag = "PageLinks_colTitleValue";
            colCanPassPR.Tag = "PageLinks_colCanPassPR";
            colNoFollow.Tag = "PageLinks_colNoFollow";
            colSponsored.Tag = "PageLinks_colSponsored";
            colUgc.Tag = "PageLinks_colUgc";
            colTarget.Tag = "PageLinks_colTarget";
            colLine.Tag = "PageLinks_colLine";
            colPosition.Tag = "PageLinks_colPosition";
            colRobotsTxt.Tag = "PageLinks_colRobotsTxt";
            colBlockingDirective.Tag = "PageLinks_colBlockingDirective";
            colIsInternal.Tag = "PageLinks_colIsInternal";

            // Sorting and each rebind clear the selection, so no row looks selected after the list
            // changes.
            this.dataGrid.Sorted += new EventHandler(this.dataGrid_Sorted);
            this.dataGrid.DataBindingComplete += delegate { this.dataGrid.ClearSelection(); };
            this.dataGrid.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dataGrid_CellFormatting);

            // The content is reloaded every time the window gets focus, not only once when it is
            // created.
            this.Enter += PageLinksWindow_Enter;
        }
        protected override void OnFormClosed(System.Windows.Forms.FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // The base close handling runs first, then the controller is told the window is
            // closed.
            this.controller.OnFormClosed();
        }
        #region IPageLinksWindow Members
       
        public bool IsToolVisible()
        {
            // True only while this window is the orchestrator's current bottom tool; the designer
            // lets it dock only at the bottom.
            return (TabToolsOrchestrator.CurrentBottomTool == this);
        }
        public void DisplayPageURL(string pagePath)
        {
            SafeGui.SetToolStripItemText(this, tsTxtPagePath, pagePath);
        }

        void PageLinksWindow_Enter(object sender, EventArgs e)
        {
            this.controller.LoadContent();
        }
        
        public void DisplayTotItemsCount(int totLinks)
        {
            SafeGui.SetToolStripItemText(this, tsTxtLinksFound, totLinks.ToString(CultureInfo.CurrentCulture));
        }

        public void DisplayCountInternals(int totInternal)
        {
            SetBtnCounterText(tsBtnInternal, totInternal, Strings.btnInternalLinksCountText);
        }

        public void DisplayCountExternals(int totExternal)
        {
            SetBtnCounterText(tsBtnExternal, totExternal, Strings.btnExternalLinksCountText);
        }
        private void SetBtnCounterText(ToolStripButton tsButton, int counter, string mask)
        {
            // The mask is a composite format string that receives the count; for example, a mask
            // "Internal ({0})" with 12 gives "Internal (12)".
            string btnText = string.Format(CultureInfo.CurrentCulture, mask, counter);
            SafeGui.SetToolStripItemText(this, tsButton, btnText);
        }
        
        private void dataGrid_RowEnter(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dataGrid_Sorted(object sender, EventArgs e)
        {
            this.dataGrid.ClearSelection();
        }

        private void dataGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells have a negative index and are left alone; rows not bound to a
            // LinkDescriptor also keep their raw value.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;

            DataGridViewRow row = dataGrid.Rows[e.RowIndex];
            LinkDescriptor link = row.DataBoundItem as LinkDescriptor;
            if (link == null) return;

            if (e.ColumnIndex == this.colIsInternal.Index)
            {
                // The bound Internal bool is replaced by the internal or external icon;
                // FormattingApplied stops the grid from converting the value itself.
                e.Value=(link.Internal) ? internalIcon : externalIcon;
                e.FormattingApplied = true;
            }
            else if (e.ColumnIndex == this.colCanPassPR.Index)
            {
                e.Value = (link.CanPassPR) ? canPassPRIcon : cannotPassPRIcon;
                e.FormattingApplied = true;
            }
            
            else if (e.ColumnIndex == this.colNoFollow.Index)
            {
                e.Value = (link.NoFollow) ? nofollowIcon : followIcon;
                e.FormattingApplied = true;
            }
            else if (e.ColumnIndex == this.colSponsored.Index)
            {
                // Sponsored and Ugc reuse the nofollow icon for true and the blank image for
                // false.
                e.Value = (link.Sponsored) ? nofollowIcon : followIcon;
                e.FormattingApplied = true;
            }
            else if (e.ColumnIndex == this.colUgc.Index)
            {
                e.Value = (link.Ugc) ? nofollowIcon : followIcon;
                e.FormattingApplied = true;
            }
            
            else if (e.ColumnIndex == colRobotsTxt.Index || e.ColumnIndex == colBlockingDirective.Index)
            {
                // These two columns have no DataPropertyName, so the value is set here as the
                // formatted value, and the controller is asked again each time the cell is
                // formatted.
                DataGridViewCell cell= row.Cells[e.ColumnIndex];

                RobotsTxtBlockResult blockResult = controller.GetBlockingPathDirectiveItem(link);

                // A null result from the controller counts as allowed with no directive.
                bool allowed =(blockResult!=null) ?blockResult.Allowed : true;
                PathDirectiveItem blockingDirective = (blockResult != null) ? blockResult.BlockingDirective : null;

                // Only a disallowed result that names a directive shows as blocked; an allowed
                // result, or a missing directive, shows the blank image and an empty directive
                // cell.
                if (allowed || blockingDirective==null)
                {
                    if (e.ColumnIndex == colRobotsTxt.Index)
                    {
                        e.Value = allowedIcon;
                    }
                    else
                    {
                        e.Value = null;
                    }
                }
                else
                {
                    if (e.ColumnIndex == colRobotsTxt.Index)
                    {
                        e.Value = blockedIcon;
                    }
                    else
                    {
                        e.Value = string.Format(CultureInfo.CurrentCulture, LocStrings.BlockingDirectiveDetail, blockingDirective.LineNumber, blockingDirective.LineText);
                    }
                }
            }
        }
        /// <summary>
        /// Both buttons start checked (CheckOnClick), so both kinds of link show at first; each
        /// toggle makes the controller rebind the filtered list.
        /// </summary>
        private void tsBtnInternal_CheckStateChanged(object sender, EventArgs e)
        {
            this.controller.BindFilteredList();
        }
        private void tsBtnExternal_CheckStateChanged(object sender, EventArgs e)
        {
            this.controller.BindFilteredList();
        }
        public void SortableBind(List<LinkDescriptor> list)
        {
            this.dataGrid.SortableBind<LinkDescriptor>(list, null);
        }
        public bool IsButtonSelectedInternal()
        {
            return (tsBtnInternal.CheckState == CheckState.Checked);
        }
        public bool IsButtonSelectedExternal()
        {
            return (tsBtnExternal.CheckState == CheckState.Checked);
        }

        private void miGoToUrl_Click(object sender, EventArgs e)
        {
            controller.DoGoToUrl();
        }

        /// <summary>
        /// Returns the item of the grid's current row; SetCellContextMenu moves the current cell
        /// before it opens the menu.
        /// </summary>
        public LinkDescriptor GetCurrentRowItem()
        {
            return GridToolsHelper.GetCurrentRowItem<LinkDescriptor>(this.dataGrid);
        }

        private void miBrowseUrl_Click(object sender, EventArgs e)
        {
            // The window handle is passed along with the request.
            this.controller.BrowseUrl(this.Handle);
        }
        private void miShowInCode_Click(object sender, EventArgs e)
        {
            this.controller.DoShowInCode();
        }

        private void miShowInDom_Click(object sender, EventArgs e)
        {
            this.controller.DoShowInDom();
        }

        private void miShowBlockingRobotsTxt_Click(object sender, EventArgs e)
        {
            controller.DoShowBlockingRobotsTxt();
        }

        private void dataGrid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicks on row or column headers are ignored, and only the right button opens the
            // menu.
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;

            if (e.Button == MouseButtons.Right)
                SetCellContextMenu(e, dataGrid, contextMenuStrip);
        }
        protected void SetCellContextMenu(DataGridViewCellMouseEventArgs e, DataGridView grid, ContextMenuStrip contextMenu)
        {
            // The clicked cell becomes the current cell before the menu opens, because the menu
            // handlers call the controller without passing a row.
            grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];


            // Rows without a LinkDescriptor get no menu.
            LinkDescriptor link = grid.Rows[e.RowIndex].DataBoundItem as LinkDescriptor;
            if (link == null) return;
            

            ToolStripItem[] menuItems = ChoseMenuItemsForCell(link);
            if (menuItems.Length == 0) return;

            SetMenuItemsVisibility(contextMenu, menuItems);

            Rectangle rect = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
            // GetCellDisplayRectangle is in grid coordinates and e.X/e.Y are relative to the cell,
            // so the sum is the click point; a cell at (200,40) clicked at (15,6) opens the menu
            // at (215,46).
            contextMenu.Show(grid, new Point(rect.Left + e.X, rect.Top + e.Y));
        }

        protected ToolStripItem[] ChoseMenuItemsForCell(LinkDescriptor link)
        {
            List<ToolStripItem> menuItems = new List<ToolStripItem>();

            // "Show in code" and "Show in DOM" are always added, so the returned array is never
            // empty; "Go to URL" is added only for internal links, "Browse" only for browsable
            // ones, and the robots.txt item only when the controller allows it.
            if (link.Internal) menuItems.Add(this.miGoToUrl);
            if(link.IsBrowsable) menuItems.Add(this.miBrowseUrl);
            menuItems.Add(this.miShowInCode);
            menuItems.Add(this.miShowInDom);
            if (controller.ShouldAddShowBlockingRobotsTxtMenuItem(link)) menuItems.Add(this.miShowBlockingRobotsTxt);
            return menuItems.ToArray();
        }
        /// <summary>
        /// Every menu item not found in the array (by Array.IndexOf) is hidden and every found one
        /// is shown; array entries that are not in the menu are ignored.
        /// </summary>
        public static void SetMenuItemsVisibility(ContextMenuStrip contextMenu, ToolStripItem[] menuItems)
        {
            foreach (ToolStripItem item in contextMenu.Items)
            {
                int idx = Array.IndexOf(menuItems, item);
                item.Visible = (idx == -1) ? false : true;
            }
        }

        private void dataGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report -1 and are ignored.
            if (e.ColumnIndex == -1 || e.RowIndex == -1) return;

            if (e.ColumnIndex == this.colBlockingDirective.Index)
            {
                DataGridViewRow row = dataGrid.Rows[e.RowIndex];
                LinkDescriptor link = row.DataBoundItem as LinkDescriptor;
                if (link == null) return;

                // The link check only guards against unbound rows; the controller is called
                // without the link.
                controller.DoShowBlockingRobotsTxt();
            }
            else if (e.ColumnIndex == colLine.Index || e.ColumnIndex == colPosition.Index )
            {
                // Clicking a line or position link shows only the code and DOM items.
                List<ToolStripItem> menuItems = new List<ToolStripItem>();
                menuItems.Add(this.miShowInCode);
                menuItems.Add(this.miShowInDom);
                ToolStripItem[] menuItemsArr = menuItems.ToArray();

                SetMenuItemsVisibility(contextMenuStrip, menuItemsArr);

                Rectangle rect = dataGrid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);

                DataGridViewCell cell = dataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];

                // Unlike a right-click, the menu opens at the centre of the cell; a cell at
                // (300,60) that is 80x22 opens it at (340,71).
                contextMenuStrip.Show(dataGrid, new Point(rect.Left + (cell.Size.Width / 2), rect.Top + (cell.Size.Height / 2)));

            }

        }
        private void tsLnkFindPagesLinkingToURL_Click(object sender, EventArgs e)
        {
            controller.FindPagesLinkingToURL();
        }

        private void tsLnkFindAllLinksToURL_Click(object sender, EventArgs e)
        {
            controller.FindAllLinksToURL();
        }
        public void ShowMessageBox(string message)
        {
            // The MessageBox call is handed to the application as a lambda, with this window as
            // the owner and a warning icon.
            TheApp.Instance.ShowMessageBox(() => MessageBox.Show(this, message, Strings.MessageTitleWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning));
        }

        #endregion
        #region IView Members

        /// <summary>
        /// Both methods are empty, so the IView close and dispose requests do nothing here.
        /// </summary>
        public void CloseForm() { }
        public void DisposeForm() { }
        public bool IsFormDisposed { get { return base.IsDisposed; } }
        public bool IsSomethingDisposed()
        {
            // Only the grid is checked, not the window itself.
            return dataGrid.IsDisposed;
        }
        /// <summary>
        /// The setter casts, so any IController that is not a PageLinksWindowController throws
        /// InvalidCastException; null is accepted.
        /// </summary>
        public BrameVel.WinFormGui.Forms.IController Controller { get { return controller; } set { controller = (PageLinksWindowController)value; } }
        #endregion

        private void tsBtnInternal_Click(object sender, EventArgs e)
        {
            // With CheckOnClick, one click on a filter button both rebinds the list
            // (CheckStateChanged) and raises this help event.
            this.controller.RaiseVSSHelpEvent_BtnInternal();
        }

        private void tsBtnExternal_Click(object sender, EventArgs e)
        {
            this.controller.RaiseVSSHelpEvent_BtnExternal();
        }

        private void tsLabelLinksFound_Click(object sender, EventArgs e)
        {
            // The label and the count box raise the same help event, and so do the page-path label
            // and its box.
            this.controller.RaiseVSSHelpEvent_LinksFound();
        }

        private void tsTxtLinksFound_Click(object sender, EventArgs e)
        {
            this.controller.RaiseVSSHelpEvent_LinksFound();
        }

        private void tsLabelPagePath_Click(object sender, EventArgs e)
        {
            this.controller.RaiseVSSHelpEvent_PageUrl();
        }

        private void tsTxtPagePath_Click(object sender, EventArgs e)
        {
            this.controller.RaiseVSSHelpEvent_PageUrl();
        }
    }
}
