/*
 * Shows a list of crawled pages that matched a search and forwards user actions on that list to a
 * FindResultWindowController. The controller is assigned through the Controller property and calls
 * SetResults, which binds the pages, fills the count and criteria boxes, and then reports back
 * through OnFilled. CellFormatting turns raw status codes and page types into text, icons and
 * tooltips when cells are drawn. A right-click makes the clicked cell current, shows only the menu
 * items that fit that page, and the menu handlers then call controller methods. The controller
 * must be set before the window is closed, filled or clicked, because every handler calls it
 * without a null check.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using System.Collections.Generic;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.Spider.DB.Entities;
using BrameVel.BL.SearchStuff;
using System.Globalization;
using BrameVel.WinFormGui.Forms;

namespace BrameVel.WinFormGui.Tools
{
    public class FindResultWindow : ToolWindow, IFindResultWindowView, ICloseView, IView
    {
        /// <summary>
        /// Set only through the Controller property, and it must be of this concrete type.
        /// </summary>
        private FindResultWindowController controller;

        public FindResultWindow()
        {
            InitializeComponent();

            this.dataGrid.AutoGenerateColumns = false;
            // This has to come after InitializeComponent, because the designer code sets
            // MandatoryColumns to null.
            this.dataGrid.MandatoryColumns = new List<Object>() { colIcon, colUrl };

            // Gives each column its own key string in Tag, prefixed with this window's name.
            this.colIcon.Tag = "FindResults_colIcon";
            this.colCrawlingProgressive.Tag = "FindResults_colCrawlingProgressive";
            this.colStatusCodeInt.Tag = "FindResults_colStatusCodeInt";
            this.colStatusCode.Tag = "FindResults_colStatusCode";
            this.colPageType.Tag = "FindResults_colPageType";
            this.colUrl.Tag = "FindResults_colUrl";
            this.colUriLeftPart.Tag = "FindResults_colUriLeftPart";
            this.colPath.Tag = "FindResults_colPath";
            this.colPathDecoded.Tag = "FindResults_colPathDecoded";
            this.colTitle.Tag = "FindResults_colTitle";
            this.colDescription.Tag = "FindResults_colDescription";

            // Clearing after a sort and after each binding means no cell shows as selected until
            // the user picks one.
            this.dataGrid.Sorted +=
            delegate(object sender, EventArgs e)
            {
                this.dataGrid.ClearSelection();
            };

            this.dataGrid.DataBindingComplete +=
            delegate(object sender, DataGridViewBindingCompleteEventArgs e)
            {
                this.dataGrid.ClearSelection();
            };

            this.dataGrid.CellFormatting += this.dataGrid_CellFormatting;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);

            // The base close runs first, then the controller is told. This throws if no controller
            // was ever assigned.
            this.controller.OnFormClosed();
        }

        private void dataGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // A row index of -1 is the column header row, which has no bound page.
            if (e.RowIndex == -1)
                return;

            DataGridViewRow gridRow = this.dataGrid.Rows[e.RowIndex];
            CrawledPage page = gridRow.DataBoundItem as CrawledPage;
            if (page == null)
                return;

            // StatusCode
            if (e.ColumnIndex == this.colStatusCode.Index && e.Value != null)
            {
                // colStatusCode and colIcon are both bound to StatusCode, so in both branches the
                // raw value is an HttpStatusCode. A code of 404 goes through the helper for its
                // text, while 0 or any negative code shows as an empty cell.
                HttpStatusCode statusCode = (HttpStatusCode)e.Value;
                if ((int)statusCode > 0)
                    e.Value = StatusCodeGuiHelper.GetStatusCodeText(statusCode);
                else
                    e.Value = string.Empty;

                // FormattingApplied stops the grid from converting the value again, and the return
                // skips the other column checks.
                e.FormattingApplied = true;
                return;
            }

            // StatusCodeIcon
            if (e.ColumnIndex == this.colIcon.Index && e.Value != null)
            {
                HttpStatusCode statusCode = (HttpStatusCode)e.Value;
                DataGridViewImageCell cell = (DataGridViewImageCell)gridRow.Cells[this.colIcon.Index];
                // The bitmap is built from the whole page rather than from the code alone. The
                // tooltip uses the full status text, except that a negative code shows the page's
                // CrawlStatus text instead. A code of 0 keeps the full status text.
                cell.ToolTipText = StatusCodeGuiHelper.GetStatusCodeTextFullEx(statusCode);
                e.Value = StatusCodeGuiHelper.GetBitmap(page);
                if ((int)statusCode < 0)
                    cell.ToolTipText = page.CrawlStatus;

                e.FormattingApplied = true;

                return;
            }

            // PageTypeIcon
            if (e.ColumnIndex == this.colPageType.Index)
            {
                // The bound PageType value is replaced by its icon whatever the value is,
                // including null.
                e.Value = PageTypeHelper.GetBitmap(page.PageType);
                e.FormattingApplied = true;

                return;
            }
        }

        #region IFindResultWindowView
        public void SetResults(ICollection<CrawledPage> resultList, SearchPageCriteria searchCriteria)
        {
            // A null criteria shows an empty box. resultList must not be null, because its Count
            // is read below.
            SafeGui.SetToolStripItemText(this.toolStrip, this.tsTxtCriteria,
                                         searchCriteria == null ? string.Empty : searchCriteria.ToString());

            this.dataGrid.SortableBind(resultList, null);

            // With the default int format this gives plain digits, so 1500 is shown as "1500".
            SafeGui.SetToolStripItemText(this.toolStrip, this.tsTxtPagesFound, resultList.Count.ToString(CultureInfo.CurrentCulture));

            // Runs only after the grid and both text boxes have been updated.
            this.controller.OnFilled(EventArgs.Empty);
        }

        public CrawledPage GetCurrentRowItem()
        {
            DataGridViewRow row = this.dataGrid.CurrentRow;
            if (row == null)
                return null;

            // Returns null when there is no current row or when the bound item is not a
            // CrawledPage.
            CrawledPage result = this.dataGrid.Rows[row.Index].DataBoundItem as CrawledPage;
            return result;
        }

        public void CopyToClipboard(string text)
        {
            SafeClipboard.SetText(this, text);
        }

        private void dataGrid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Cell-enter events are dropped while the window is not activated (under Mono, where the
            // docking library activates no pane, while its grid has no focus and no mouse button is
            // down), so a current-cell change the code makes then never reaches the controller.
            if (!this.IsActivated && !(Type.GetType("Mono.Runtime") != null && (this.dataGrid.Focused || MouseButtons != MouseButtons.None)))
                return;

            if (this.dataGrid.CurrentRow == null)
                return;

            CrawledPage page = this.dataGrid.CurrentRow.DataBoundItem as CrawledPage;
            if (page == null)
                return;

            this.controller.dataGrid_CellEnter(page);
        }
        #endregion

        #region Context Menu
        private void miCopyURL_Click(object sender, EventArgs e)
        {
            this.controller.CopyURL();
        }

        private void miBrowseURL_Click(object sender, EventArgs e)
        {
            // Hands this window's handle to the controller.
            this.controller.BrowseURL(this.Handle);
        }

        private void miGoToReferrerUrl_Click(object sender, EventArgs e)
        {
            this.controller.GoToReferrerUrl();
        }

        private void miGoToLocationUrl_Click(object sender, EventArgs e)
        {
            this.controller.GoToLocationUrl();
        }

        private void dataGrid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicks on the row header or column header give a negative index and get no menu.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;

            if (e.Button == MouseButtons.Right)
            {
                // workaround for http://support.microsoft.com/kb/840851
                this.SetCellContextMenu(e, this.dataGrid, this.contextMenuStrip);
            }
        }

        /// <summary>
        ///  Sets context menu in mouse position.
        /// </summary>
        protected void SetCellContextMenu(DataGridViewCellMouseEventArgs e, DataGridView grid, ContextMenuStrip contextMenu)
        {
            // Making the clicked cell current lets GetCurrentRowItem return the right-clicked page
            // when a menu item is chosen. The grid also raises CellEnter for it.
            grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

            DataGridViewColumn column = grid.Columns[e.ColumnIndex];
            // Every designer column has a DataPropertyName, so this only stops menus on columns
            // added without a binding.
            if (!column.IsDataBound)
                return;

            CrawledPage page = grid.Rows[e.RowIndex].DataBoundItem as CrawledPage;
            if (page == null)
                return;

            ToolStripItem[] menuItems = this.ChoseMenuItemsForCell(page);
            SetMenuItemsVisibility(contextMenu, menuItems);

            // e.X and e.Y are relative to the cell, so the cell's top-left corner is added to
            // them. A cell at (120,40) clicked at (5,3) opens the menu at (125,43) in grid
            // coordinates.
            Rectangle r = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
            contextMenu.Show(grid, new Point(r.Left + e.X, r.Top + e.Y));
        }

        /// <summary>
        /// Copy and Browse are always offered. Referrer and Location appear only when those fields
        /// are not empty, so a redirect page with no referrer gets three items.
        /// </summary>
        protected ToolStripItem[] ChoseMenuItemsForCell(CrawledPage page)
        {
            List<ToolStripItem> visibleMenus = new List<ToolStripItem>();

            visibleMenus.Add(this.miCopyURL);
            visibleMenus.Add(this.miBrowseURL);

            if (!String.IsNullOrEmpty(page.ReferrerPath))
                visibleMenus.Add(this.miGoToReferrerUrl);

            if (!String.IsNullOrEmpty(page.Location))
                visibleMenus.Add(this.miGoToLocationUrl);

            return visibleMenus.ToArray();
        }

        private static void SetMenuItemsVisibility(ContextMenuStrip contextMenu, ToolStripItem[] menuItems)
        {
            foreach (ToolStripItem contextMenuItem in contextMenu.Items)
            {
                // The lookup matches by item reference. Menu items missing from the array are
                // hidden, and array items that are not in this menu are ignored.
                int index = Array.IndexOf(menuItems, contextMenuItem);
                contextMenuItem.Visible = index != -1;
            }
        }
        #endregion

        #region IView
        public void CloseForm()
        {
        }

        public void DisposeForm()
        {
        }

        public Boolean IsFormDisposed
        {
            get
            {
                return this.IsDisposed;
            }
        }

        public Boolean IsSomethingDisposed()
        {
            return false;
        }

        public IController Controller
        {
            get
            {
                return this.controller;
            }

            set
            {
                // Throws InvalidCastException for any other IController type, while null is
                // accepted.
                this.controller = (FindResultWindowController)value;
            }
        }
        #endregion

        #region VSSHelp
        /// <summary>
        /// The label and its text box both raise the same help event, so either can be clicked.
        /// </summary>
        private void tsLblPagesFound_Click(object sender, EventArgs e)
        {
            this.controller.RaiseVSSHelpEvent_PageFound();
        }

        private void tsTxtPagesFound_Click(object sender, EventArgs e)
        {
            this.controller.RaiseVSSHelpEvent_PageFound();
        }

        private void tsLblCriteria_Click(object sender, EventArgs e)
        {
            this.controller.RaiseVSSHelpEvent_Criteria();
        }

        private void tsTxtCriteria_Click(object sender, EventArgs e)
        {
            this.controller.RaiseVSSHelpEvent_Criteria();
        }
        #endregion

        #region Designer code
        /// <summary>
        /// DataGridViewEx supplies SortableBind, MandatoryColumns, ShowRowNumbers and column
        /// selection.
        /// </summary>
        private BrameVel.WinFormGui.Controls.DataGridViewEx dataGrid;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem miGoToReferrerUrl;
        private System.Windows.Forms.ToolStripMenuItem miGoToLocationUrl;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripLabel tsLblPagesFound;
        private System.Windows.Forms.ToolStripTextBox tsTxtPagesFound;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel tsLblCriteria;
        private BrameVel.WinFormGui.Controls.ToolStripSpringTextBox tsTxtCriteria;
        private System.Windows.Forms.ToolStripMenuItem miCopyURL;
        private System.Windows.Forms.ToolStripMenuItem miBrowseURL;
        /// <summary>
        /// Bound to StatusCode like colStatusCode, but shown as an icon through CellFormatting.
        /// </summary>
        private System.Windows.Forms.DataGridViewImageColumn colIcon;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCrawlingProgressive;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatusCodeInt;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatusCode;
        private System.Windows.Forms.DataGridViewImageColumn colPageType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUrl;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUriLeftPart;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPath;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPathDecoded;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
        /// <summary>
        /// Owns contextMenuStrip, so disposing this container also disposes the menu.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null if InitializeComponent never ran, which is why it is checked
            // here.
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindResultWindow));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGrid = new BrameVel.WinFormGui.Controls.DataGridViewEx();
            this.colIcon = new System.Windows.Forms.DataGridViewImageColumn();
            this.colCrawlingProgressive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatusCodeInt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatusCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPageType = new System.Windows.Forms.DataGridViewImageColumn();
            this.colUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUriLeftPart = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPathDecoded = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miCopyURL = new System.Windows.Forms.ToolStripMenuItem();
            this.miBrowseURL = new System.Windows.Forms.ToolStripMenuItem();
            this.miGoToReferrerUrl = new System.Windows.Forms.ToolStripMenuItem();
            this.miGoToLocationUrl = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsLblPagesFound = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtPagesFound = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsLblCriteria = new System.Windows.Forms.ToolStripLabel();
            this.tsTxtCriteria = new BrameVel.WinFormGui.Controls.ToolStripSpringTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGrid
            // 
            this.dataGrid.AllowDrop = true;
            this.dataGrid.AllowUserToAddRows = false;
            this.dataGrid.AllowUserToDeleteRows = false;
            this.dataGrid.AllowUserToOrderColumns = true;
            this.dataGrid.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGrid, "dataGrid");
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIcon,
            this.colCrawlingProgressive,
            this.colStatusCodeInt,
            this.colStatusCode,
            this.colPageType,
            this.colUrl,
            this.colUriLeftPart,
            this.colPath,
            this.colPathDecoded,
            this.colTitle,
            this.colDescription});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGrid.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGrid.EnableColumnsSelection = true;
            this.dataGrid.MandatoryColumns = null;
            this.dataGrid.MultiSelect = false;
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.ReadOnly = true;
            this.dataGrid.RowContextMenu = null;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGrid.ShowRowNumbers = true;
            this.dataGrid.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_CellEnter);
            this.dataGrid.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGrid_CellMouseDown);
            // 
            // colIcon
            // 
            this.colIcon.DataPropertyName = "StatusCode";
            resources.ApplyResources(this.colIcon, "colIcon");
            this.colIcon.Name = "colIcon";
            this.colIcon.ReadOnly = true;
            this.colIcon.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colIcon.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colCrawlingProgressive
            // 
            this.colCrawlingProgressive.DataPropertyName = "CrawlingProgressive";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colCrawlingProgressive.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.colCrawlingProgressive, "colCrawlingProgressive");
            this.colCrawlingProgressive.Name = "colCrawlingProgressive";
            this.colCrawlingProgressive.ReadOnly = true;
            // 
            // colStatusCodeInt
            // 
            this.colStatusCodeInt.DataPropertyName = "StatusCodeInt";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colStatusCodeInt.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.colStatusCodeInt, "colStatusCodeInt");
            this.colStatusCodeInt.Name = "colStatusCodeInt";
            this.colStatusCodeInt.ReadOnly = true;
            // 
            // colStatusCode
            // 
            this.colStatusCode.DataPropertyName = "StatusCode";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colStatusCode.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.colStatusCode, "colStatusCode");
            this.colStatusCode.Name = "colStatusCode";
            this.colStatusCode.ReadOnly = true;
            // 
            // colPageType
            // 
            this.colPageType.DataPropertyName = "PageType";
            resources.ApplyResources(this.colPageType, "colPageType");
            this.colPageType.Name = "colPageType";
            this.colPageType.ReadOnly = true;
            // 
            // colUrl
            // 
            this.colUrl.DataPropertyName = "Url";
            resources.ApplyResources(this.colUrl, "colUrl");
            this.colUrl.Name = "colUrl";
            this.colUrl.ReadOnly = true;
            // 
            // colUriLeftPart
            // 
            this.colUriLeftPart.DataPropertyName = "UriLeftPart";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colUriLeftPart.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.colUriLeftPart, "colUriLeftPart");
            this.colUriLeftPart.Name = "colUriLeftPart";
            this.colUriLeftPart.ReadOnly = true;
            // 
            // colPath
            // 
            this.colPath.DataPropertyName = "Path";
            resources.ApplyResources(this.colPath, "colPath");
            this.colPath.Name = "colPath";
            this.colPath.ReadOnly = true;
            // 
            // colPathDecoded
            // 
            this.colPathDecoded.DataPropertyName = "PathDecoded";
            resources.ApplyResources(this.colPathDecoded, "colPathDecoded");
            this.colPathDecoded.Name = "colPathDecoded";
            this.colPathDecoded.ReadOnly = true;
            // 
            // colTitle
            // 
            this.colTitle.DataPropertyName = "Title";
            resources.ApplyResources(this.colTitle, "colTitle");
            this.colTitle.Name = "colTitle";
            this.colTitle.ReadOnly = true;
            // 
            // colDescription
            // 
            this.colDescription.DataPropertyName = "MetaDescription";
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.Name = "colDescription";
            this.colDescription.ReadOnly = true;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCopyURL,
            this.miBrowseURL,
            this.miGoToReferrerUrl,
            this.miGoToLocationUrl});
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            // 
            // miCopyURL
            // 
            this.miCopyURL.Name = "miCopyURL";
            resources.ApplyResources(this.miCopyURL, "miCopyURL");
            this.miCopyURL.Click += new System.EventHandler(this.miCopyURL_Click);
            // 
            // miBrowseURL
            // 
            this.miBrowseURL.Name = "miBrowseURL";
            resources.ApplyResources(this.miBrowseURL, "miBrowseURL");
            this.miBrowseURL.Click += new System.EventHandler(this.miBrowseURL_Click);
            // 
            // miGoToReferrerUrl
            // 
            this.miGoToReferrerUrl.Name = "miGoToReferrerUrl";
            resources.ApplyResources(this.miGoToReferrerUrl, "miGoToReferrerUrl");
            this.miGoToReferrerUrl.Click += new System.EventHandler(this.miGoToReferrerUrl_Click);
            // 
            // miGoToLocationUrl
            // 
            this.miGoToLocationUrl.Name = "miGoToLocationUrl";
            resources.ApplyResources(this.miGoToLocationUrl, "miGoToLocationUrl");
            this.miGoToLocationUrl.Click += new System.EventHandler(this.miGoToLocationUrl_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLblPagesFound,
            this.tsTxtPagesFound,
            this.toolStripSeparator1,
            this.tsLblCriteria,
            this.tsTxtCriteria});
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            // 
            // tsLblPagesFound
            // 
            this.tsLblPagesFound.Name = "tsLblPagesFound";
            resources.ApplyResources(this.tsLblPagesFound, "tsLblPagesFound");
            this.tsLblPagesFound.Click += new System.EventHandler(this.tsLblPagesFound_Click);
            // 
            // tsTxtPagesFound
            // 
            this.tsTxtPagesFound.Name = "tsTxtPagesFound";
            this.tsTxtPagesFound.ReadOnly = true;
            resources.ApplyResources(this.tsTxtPagesFound, "tsTxtPagesFound");
            this.tsTxtPagesFound.Click += new System.EventHandler(this.tsTxtPagesFound_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsLblCriteria
            // 
            this.tsLblCriteria.Name = "tsLblCriteria";
            resources.ApplyResources(this.tsLblCriteria, "tsLblCriteria");
            this.tsLblCriteria.Click += new System.EventHandler(this.tsLblCriteria_Click);
            // 
            // tsTxtCriteria
            // 
            this.tsTxtCriteria.Name = "tsTxtCriteria";
            this.tsTxtCriteria.ReadOnly = true;
            resources.ApplyResources(this.tsTxtCriteria, "tsTxtCriteria");
            this.tsTxtCriteria.Click += new System.EventHandler(this.tsTxtCriteria_Click);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.dataGrid);
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom;
            this.Name = "FindResultWindow";
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
