/*
 * Hosts a read-only grid of crawled pages for one suggestion and passes user actions to a
 * SuggestionGridPController, which calls back through the ISuggestionGridPView members to bind
 * rows, set mandatory columns and fill in the count and description. When MaxItemsToShow is set
 * below Int32.MaxValue, rows at or past that index stay bound, but cell formatting blanks them.
 * They are also ignored for selection and for the context menu, and notice cells report how many
 * pages are hidden. Selecting a row sends its page to the controller. Copy, browse and export
 * actions hand all their work to the controller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Resources;
using BrameVel.Spider.Events;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Controls
{
    public partial class SuggestionGridP : UserControl, IView, ISuggestionGridPView
    {
        #region ctor & props

        /// <summary>
        /// Created in the constructor. The Controller setter can replace it, and its cast throws
        /// for any IController that is not a SuggestionGridPController.
        /// </summary>
        private SuggestionGridPController controller;
        public SuggestionGridPController ItsController { get { return controller; } }

        public SuggestionGridP()
        {
            InitializeComponent();

            // Int32.MaxValue means no cap. Every capping check below compares against it, so by
            // default all rows show.
            MaxItemsToShow = Int32.MaxValue;

            // DesignMode is still false inside a constructor because no site is assigned yet, so
            // LicenseManager.UsageMode is checked as well.
            bool isDesignTime = DesignMode || (LicenseManager.UsageMode == LicenseUsageMode.Designtime);
            controller = new SuggestionGridPController(this, isDesignTime);

            grid.CellFormatting += grid_CellFormatting;
        }
        private void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            int colIndex = e.ColumnIndex;
            // An index of -1 marks a header cell, which is left to the grid's own formatting.
            if (colIndex == -1 || e.RowIndex == -1)
                return;

            if (MaxItemsToShow != Int32.MaxValue)
            {
                // Capped rows keep their bound data; only the displayed value is cleared.
                if (e.RowIndex >= MaxItemsToShow)
                {
                    e.Value = String.Empty;
                    // For example, with a cap of 10 and 35 rows, rows 10 to 34 are blank. Rows 10,
                    // 20 and 30 show the notice in the Url column, each giving a residual count of
                    // 25.
                    if (e.ColumnIndex == colUrl.Index && e.RowIndex % MaxItemsToShow == 0)
                    {
                        string s = Strings.SuggestionGridP_ThereAreOtherPagesToSee;
                        int cntResidual = grid.RowCount - MaxItemsToShow;
                        // The hidden-row count is formatted into the localized text with the
                        // current culture, and the licence text is appended after a space.
                        string txt = String.Format(System.Globalization.CultureInfo.CurrentCulture, s, cntResidual) + " " + Strings.SuggestionTree_PurcheseLicense2SeeMore;

                        e.Value = txt;
                        e.CellStyle.ForeColor = Color.Gray;
                        e.CellStyle.Font = new Font(grid.Font, FontStyle.Italic);
                    }

                    // Marking formatting as applied stops the grid from formatting the bound value
                    // over the blank or notice text.
                    e.FormattingApplied = true;
                }
            }
        }

        /// <summary>
        /// Hidden from designer serialization, so InitializeComponent never writes a value over the
        /// default set in the constructor.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int MaxItemsToShow { get; set; }
        #endregion

        #region ISuggestionGridPView Members

        public void SortableBind(List<CrawledPage> list, ExportContext context)
        {
            grid.SortableBind(list, context);
        }

        /// <summary>
        /// Maps each enum value to its column object in input order, skipping values with no case.
        /// A null or empty array leaves the grid's current MandatoryColumns unchanged.
        /// </summary>
        public void SetMandatoryColumns(SuggestionGridPController.ColumnP[] columns)
        {
            if (columns == null || columns.Length == 0)
                return;

            List<object> list = new List<object>();
            foreach (SuggestionGridPController.ColumnP column in columns)
            {
                switch (column)
                {
                    case SuggestionGridPController.ColumnP.UriLeftPart:
                        list.Add(colUriLeftPart);
                        break;
                    case SuggestionGridPController.ColumnP.Url:
                        list.Add(colUrl);
                        break;
                    case SuggestionGridPController.ColumnP.Path:
                        list.Add(colPath);
                        break;
                    case SuggestionGridPController.ColumnP.PathDecoded:
                        list.Add(colPathDecoded);
                        break;
                    case SuggestionGridPController.ColumnP.CanonicalUrl:
                        list.Add(colCanonicalUrl);
                        break;
                    case SuggestionGridPController.ColumnP.CanonicalPath:
                        list.Add(colCanonicalPath);
                        break;
                    case SuggestionGridPController.ColumnP.CanonicalPathDecoded:
                        list.Add(colCanonicalPathDecoded);
                        break;
                    case SuggestionGridPController.ColumnP.Title:
                        list.Add(colTitle);
                        break;
                    case SuggestionGridPController.ColumnP.Description:
                        list.Add(colDescription);
                        break;
                }
            }
            // Replaces the grid's whole mandatory list rather than adding to it.
            grid.MandatoryColumns = list;
        }

        public void SetTxtCount(string cntTxt)
        {
            SafeGui.SetToolStripItemText(toolStrip, tsTxtCount, cntTxt);
        }

        public void SetDescription(string descr)
        {
            // The colon makes the description read as a caption for the count box next to it.
            SafeGui.SetToolStripItemText(toolStrip, tsLblDescr, descr + ":");
        }

        public bool ShowTitle
        {
            get { return colTitle.Visible; }
            set { colTitle.Visible = value; }
        }

        public bool ShowDescription
        {
            get { return colDescription.Visible; }
            set { colDescription.Visible = value; }
        }
        #endregion

        #region grid events

        /// <summary>
        /// For example, Count 12, TotValidPages 480 and Percentage 0.025 give "12 / 480 (2.5%)",
        /// because the % format multiplies by 100. The decimal separator follows the current
        /// culture.
        /// </summary>
        private void SetTxtCount(SuggestionSummaryItem suggItem)
        {
            string txt = String.Format(
                System.Globalization.CultureInfo.CurrentCulture,
                "{0} / {1} ({2:0.##%})",
                suggItem.Count, suggItem.TotValidPages, suggItem.Percentage);

            SafeGui.SetToolStripItemText(toolStrip, tsTxtCount, txt);
        }

        private void grid_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // A header row, or a bound item that is not a CrawledPage, yields null.
            var page = e.RowIndex != -1
                    ? grid.Rows[e.RowIndex].DataBoundItem as CrawledPage
                    : null;

            if (page != null && MaxItemsToShow != Int32.MaxValue)
            {
                // A capped row reports no page, so the controller never receives a hidden page.
                if (e.RowIndex >= MaxItemsToShow)
                    page = null;
            }

            // The controller is notified on every row entry, including with a null page.
            controller.OnPageNodeSelected(sender, new CrawledPageEventArgs(page, null));
        }

        /// <summary>
        /// Unlike grid_RowEnter, this does not check the cap. The context-menu path relies on
        /// grid_CellMouseDown having already rejected capped rows.
        /// </summary>
        public CrawledPage GetSelectedPage()
        {
            if (grid.CurrentRow == null)
                return null;

            return grid.CurrentRow.DataBoundItem as CrawledPage;
        }

        #endregion

        #region ContextMenu

        private void grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;

            // This local shadows the grid field and uses the grid that raised the event.
            var grid = sender as DataGridView;
            if (grid == null)
                return;

            if (MaxItemsToShow != Int32.MaxValue)
            {
                if (e.RowIndex >= MaxItemsToShow)
                    return;
            }

            // Only a right click opens the menu; other buttons keep the grid's default handling.
            if (e.Button == MouseButtons.Right)
                SetCellContextMenu(e, grid, contextMenuStrip);
        }

        protected void SetCellContextMenu(DataGridViewCellMouseEventArgs e, DataGridView grid, ContextMenuStrip contextMenu)
        {
            // Moving the current cell first makes GetSelectedPage return the clicked row. Moving
            // to a new row also raises RowEnter, which notifies the controller.
            grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (!grid.Columns[e.ColumnIndex].IsDataBound)
                return;

            var page = GetSelectedPage();
            if (page == null)
                return;

            var visibleItems = ChoseMenuItemsForPage(page);

            SiteTree.SetMenuItemsVisibility(contextMenu, visibleItems);

            // e.X and e.Y are relative to the cell, so they are offset by the cell's rectangle to
            // get grid coordinates for the menu.
            Rectangle r = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
            contextMenu.Show(grid, r.Left + e.X, r.Top + e.Y);
        }

        /// <summary>
        /// Lists the menu items to show; SetMenuItemsVisibility shows these two.
        /// </summary>
        private List<ToolStripItem> ChoseMenuItemsForPage(CrawledPage page)
        {
            List<ToolStripItem> visibleItems = new List<ToolStripItem>();
            visibleItems.Add(miCopyFullUrl);
            visibleItems.Add(miBrowseUrl);

            return visibleItems;
        }

        private void miCopyFullUrl_Click(object sender, EventArgs e)
        {
            controller.CopyFullUrl();
        }

        private void miBrowseUrl_Click(object sender, EventArgs e)
        {
            controller.BrowseUrl(this.Handle);
        }

        #endregion

        #region crawled pages

        public System.Collections.IList GetCrawledPages()
        {
            // Returns the whole bound list, capped rows included. An unbound grid gives null.
            return (System.Collections.IList)grid.DataSource;
        }

        #endregion

        #region exporting

        public void ShowMessageNoMuchToExport()
        {
            // The MessageBox call is wrapped in a lambda and run by
            // TheApp.Instance.ShowMessageBox. Its caption reuses the tabular-view title.
            TheApp.Instance.ShowMessageBox(
                () =>
                MessageBox.Show(
                    this,
                    Strings.MessageNoMuchToExport,
                    Strings.OpenInTabularView,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand));
        }

        private void tsBtnTabularView_Click(object sender, EventArgs e)
        {
            controller.DoOpenInTabularView();
        }

        private void tsBtnExportToExcel_Click(object sender, EventArgs e)
        {
            controller.ExportToExcel();
        }

        private void tsBtnExportToCvs_Click(object sender, EventArgs e)
        {
            controller.ExportToCsv();
        }

        #endregion

        public void CopyToClipboard(string text)
        {
            // SafeClipboard is handed this control along with the text.
            SafeClipboard.SetText(this, text);
        }

        #region IView Members

        public IDataGridViewExView GetDataGridViewExView()
        {
            // DataGridViewEx is returned directly as the grid view interface.
            return grid;
        }

        public IController Controller
        {
            get { return controller; }
            set { controller = (SuggestionGridPController)value; }
        }

        #endregion
    }
}
