/*
 * A user control that shows crawled-page counters in a read-only grid, with a count box, a
 * criteria box, a description label and export buttons above it. Callers fill it through SetList,
 * which stores the session, page total, list and text in fields and then binds the grid, the
 * summary boxes and the export buttons from them. SetMandatoryColumns turns Column values into
 * grid columns. Entering a row raises PageNodeSelected with that row's page. Right-clicking a
 * data-bound cell selects it and opens a menu that copies or opens the page's full URL. The
 * control subscribes to the application's language change when built and unsubscribes in Dispose,
 * so it can refresh the count header.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Globalization;
using BrameVel.BL;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Forms;

#endregion

namespace BrameVel.WinFormGui.Controls
{
    public class SuggestionGrid : UserControl, IPageSelector, IExportable
    {
        public SuggestionGrid()
        {
            InitializeComponent();
            // This ties the control to the application-wide instance until Dispose removes the
            // handler, so the control must be disposed to be released.
            ObjectModel.TheApp.Instance.LanguageChanged += Instance_LanguageChanged;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                ObjectModel.TheApp.Instance.LanguageChanged -= Instance_LanguageChanged;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// After a language switch, CountName is applied again as the count column header. When
        /// CountName is null, the header loaded from resources stays.
        /// </summary>
        void Instance_LanguageChanged(object sender, EventArgs e)
        {
            if (CountName != null)
            {
                colCount.HeaderText = CountName;
            }
        }

        [XmlRoot("Column", Namespace = "http://app.example/schemas/Column")]
        public enum Column
        {
            /// <summary>
            /// Each member has an explicit number, so reordering members does not change the values
            /// they carry.
            /// </summary>
            UriLeftPart = 0,
            Url = 1,
            Path = 2,
            PathDecoded = 3,
            Title = 4,
            Count = 5,
            CanonicalUrl = 6,
            CanonicalPath = 7,
            CanonicalPathDecoded = 8,
        }

        List<CrawledPageCounter> list;
        CrawlingSession crawlSession;
        /// <summary>
        /// Holds -1 until SetList supplies a total, which is then passed on to the export buttons.
        /// </summary>
        int totPages = -1;
        string text;

        /// <summary>
        /// The fields must be assigned first, because BindExportButtons reads crawlSession,
        /// totPages and text from them rather than from these parameters.
        /// </summary>
        public void SetList(List<CrawledPageCounter> list, SuggestionSummaryItem suggItem, string text, CrawlingSession crawlSession, int totPages)
        {
            this.crawlSession = crawlSession;
            this.totPages = totPages;
            this.list = list;
            this.text = text;

            var ctx = new DataGridViewEx.ExportContext()
                            {
                                ReportName = this.CalculateExportName(this.text, crawlSession),
                            };
            // The export context carries a report name built from the filter text and the session,
            // so exports from the grid are named for this list.
            grid.SortableBind(this.list, ctx);

            // suggItem must not be null, because SetTxtCount reads its properties directly.
            SetTxtCount(suggItem);

            lblDescr.SetText(text);

            BindExportButtons();

            if (CountName != null)
            {
                colCount.HeaderText = CountName;
            }
        }

        /// <summary>
        /// A null or empty array returns early and leaves the grid's current mandatory columns
        /// untouched. Otherwise the whole set is replaced, in input order, and a value given twice
        /// adds its column twice.
        /// </summary>
        public void SetMandatoryColumns(Column[] columns)
        {
            if (columns == null || columns.Length == 0)
                return;

            var dgCols = new List<DataGridViewColumn>();
            foreach (Column c in columns)
            {
                switch (c)
                {
                    case Column.UriLeftPart:
                        dgCols.Add(colUriLeftPart);
                        break;

                    case Column.Url:
                        dgCols.Add(colUrl);
                        break;

                    case Column.Path:
                        dgCols.Add(colPath);
                        break;

                    case Column.PathDecoded:
                        dgCols.Add(colPathDecoded);
                        break;

                    case Column.Title:
                        dgCols.Add(colTitle);
                        break;

                    case Column.Count:
                        dgCols.Add(colCount);
                        break;

                    case Column.CanonicalUrl:
                        dgCols.Add(colCanonicalUrl);
                        break;

                    case Column.CanonicalPath:
                        dgCols.Add(colCanonicalPath);
                        break;

                    case Column.CanonicalPathDecoded:
                        dgCols.Add(colCanonicalPathDecoded);
                        break;
                }
            }

            // Replaces any earlier list rather than adding to it.
            grid.MandatoryColumns = dgCols;
        }

        void SetTxtCount(SuggestionSummaryItem suggItem)
        {
            // Percentage is a fraction, because the % format multiplies by 100. For example, Count
            // 12, TotValidPages 400 and Percentage 0.0312 give "12 / 400 (3.12%)" under an English
            // culture, and 0.03 gives "3%".
            string countString = String.Format(CultureInfo.CurrentCulture, "{0} / {1} ({2:0.##%})",
                                   suggItem.Count,
                                   suggItem.TotValidPages,
                                   suggItem.Percentage);

            txtCount.SetText(countString);
        }

        public void SetCriteriaFields(string mask, int limit)
        {
            // mask is a composite format with {0} standing for limit; for example, "Max {0} chars"
            // with 70 shows "Max 70 chars". A mask with {1} or higher throws a FormatException.
            txtCriteria.SetText(String.Format(CultureInfo.CurrentCulture, mask, limit));
        }

        #region Export Buttons

        void BindExportButtons()
        {
            // Need to use the windows Invoke ... because this
            // method is sometimes called from within the Async worker thread
            if (InvokeRequired)
            {
                var d = new BindExportButtonsCallback(BindExportButtons);
                Invoke(d);
                // Returning here means the binding runs only once, on the UI thread, through the
                // re-entrant call above.
                return;
            }

            BindExportButtonCtrl(exportButtons, grid, text);
        }

        /// <summary>
        /// Copies the grid, filter text, session and page total to the export buttons. filterText
        /// becomes their Text.
        /// </summary>
        void BindExportButtonCtrl(ExportButtons exportBtns, DataGridViewEx grid, string filterText)
        {
            exportBtns.Grid = grid;
            exportBtns.Text = filterText;
            exportBtns.CrawlSession = crawlSession;
            exportBtns.TotPages = totPages;
        }

        private delegate void BindExportButtonsCallback();

        /// <summary>
        /// Being localizable, the designer can store a per-culture value in resources. SetList and
        /// the language handler use it to override the count column header.
        /// </summary>
        [Localizable(true)]
        public string CountName { get; set; }

        #endregion

        /// <summary>
        /// The header row (index -1), or a row whose bound item is not a CrawledPageCounter, still
        /// raises the event, but with a null page, so subscribers must accept null.
        /// </summary>
        private void grid_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            CrawledPage p = null;
            if (e.RowIndex != -1)
            {
                var pc = grid.Rows[e.RowIndex].DataBoundItem as CrawledPageCounter;
                if (pc != null)
                    p = pc.Page;
            }

            // The grid, not this control, is passed as the sender.
            OnPageNodeSelected(sender, new CrawledPageEventArgs(p));
        }

        protected void OnPageNodeSelected(object sender, CrawledPageEventArgs e)
        {
            // Copying to a local keeps a handler that unsubscribes between the null check and the
            // call from causing a NullReferenceException.
            var handler = PageNodeSelected;
            if (handler != null) handler(sender, e);
        }

        public event EventHandler<CrawledPageEventArgs> PageNodeSelected;

        #region IPageSelector members
        /// <summary>
        /// Returns null when there is no current row or when the row's bound item is not a
        /// CrawledPageCounter.
        /// </summary>
        public CrawledPage GetSelectedPage()
        {
            if (grid.CurrentRow == null) { return null; }

            var cpc = grid.CurrentRow.DataBoundItem as CrawledPageCounter;
            if (cpc == null) { return null; }

            return cpc.Page;
        }
        #endregion

        #region Page Context Menu

        private void grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicks on headers (negative indexes) are ignored. Only the right button does
            // anything below.
            if (e.ColumnIndex < 0 || e.RowIndex < 0) { return; }

            var grid = sender as DataGridView;
            if (grid == null) { return; }

            if (e.Button == MouseButtons.Right)
            {
                SetCellContextMenu(e, grid, contextMenuStrip);
            }
        }

        protected void SetCellContextMenu(DataGridViewCellMouseEventArgs e, DataGridView grid, ContextMenuStrip contextMenu)
        {
            // The current cell must move first, so that GetSelectedPage reads the clicked row.
            // Moving to another row can also raise RowEnter and PageNodeSelected.
            grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

            // Only for databound DataGridView columns
            if (!grid.Columns[e.ColumnIndex].IsDataBound) { return; }

            var selPage = GetSelectedPage();
            if (selPage == null) { return; }

            var menuItems = ChoseMenuItemsForPage(selPage);
            SiteTree.SetMenuItemsVisibility(contextMenu, menuItems);

            // Find the tr Cell Display Pos
            Rectangle r = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
            // Cell origin plus the mouse offset inside the cell gives grid coordinates. For
            // example, a cell at (120, 40) clicked at (15, 6) opens the menu at (135, 46).
            contextMenu.Show(grid, new System.Drawing.Point(r.Left + e.X, r.Top + e.Y));
        }

        /// <summary>
        /// Both menu items are offered for every page.
        /// </summary>
        private List<ToolStripItem> ChoseMenuItemsForPage(CrawledPage page)
        {
            return new List<ToolStripItem>
            {
                miCopyFullUrl,
                miBrowseUrl,
            };
        }

        private void miCopyFullUrl_Click(object sender, EventArgs e)
        {
            var selPage = GetSelectedPage();
            if (selPage == null) { return; }

            // The URL is built from the page when clicked, so it follows the row that the
            // right-click made current.
            var url = selPage.GetPageFullUri();
            Helpers.SafeClipboard.SetText(this, url.ToString());
        }

        private void miBrowseUrl_Click(object sender, EventArgs e)
        {
            var selPage = GetSelectedPage();
            if (selPage == null) { return; }

            var url = selPage.GetPageFullUri();
            Helpers.BrowserLauncher.Start(url.ToString(), this);
        }

        #endregion

        #region Component Designer generated code

        private IContainer components;
        private ExportButtons exportButtons;
        private TextBox txtCriteria;
        private Label lblCriteria;
        private TextBox txtCount;
        private DataGridViewEx grid;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem miCopyFullUrl;
        private ToolStripMenuItem miBrowseUrl;
        private Label lblDescr;
        private DataGridViewTextBoxColumn colUriLeftPart;
        private DataGridViewTextBoxColumn colUrl;
        private DataGridViewTextBoxColumn colPath;
        private DataGridViewTextBoxColumn colPathDecoded;
        private DataGridViewTextBoxColumn colCount;
        private DataGridViewTextBoxColumn colTitle;
        private DataGridViewTextBoxColumn colCanonicalUrl;
        private DataGridViewTextBoxColumn colCanonicalPath;
        private DataGridViewTextBoxColumn colCanonicalPathDecoded;
        private SplitContainer splitContainer;

        /// <summary>
        /// Builds the child controls, applies localized resources, binds each column to a
        /// CrawledPageCounter property by DataPropertyName, and hooks CellMouseDown and RowEnter.
        /// Layout stays suspended until every control is added.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SuggestionGrid));
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle uriLeftPartCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle countCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.txtCriteria = new System.Windows.Forms.TextBox();
            this.lblCriteria = new System.Windows.Forms.Label();
            this.txtCount = new System.Windows.Forms.TextBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miCopyFullUrl = new System.Windows.Forms.ToolStripMenuItem();
            this.miBrowseUrl = new System.Windows.Forms.ToolStripMenuItem();
            this.lblDescr = new System.Windows.Forms.Label();
            this.exportButtons = new ExportButtons();
            this.grid = new DataGridViewEx();
            this.colUriLeftPart = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPathDecoded = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCanonicalUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCanonicalPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCanonicalPathDecoded = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtCriteria
            // 
            resources.ApplyResources(this.txtCriteria, "txtCriteria");
            this.txtCriteria.Name = "txtCriteria";
            this.txtCriteria.ReadOnly = true;
            // 
            // lblCriteria
            // 
            resources.ApplyResources(this.lblCriteria, "lblCriteria");
            this.lblCriteria.Name = "lblCriteria";
            // 
            // txtCount
            // 
            resources.ApplyResources(this.txtCount, "txtCount");
            this.txtCount.Name = "txtCount";
            this.txtCount.ReadOnly = true;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCopyFullUrl,
            this.miBrowseUrl});
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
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
            // lblDescr
            // 
            this.lblDescr.AutoEllipsis = true;
            this.lblDescr.BackColor = System.Drawing.SystemColors.Control;
            this.lblDescr.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblDescr, "lblDescr");
            this.lblDescr.Name = "lblDescr";
            // 
            // exportButtons
            // 
            this.exportButtons.CrawlSession = null;
            resources.ApplyResources(this.exportButtons, "exportButtons");
            this.exportButtons.Grid = null;
            this.exportButtons.Name = "exportButtons";
            this.exportButtons.TotPages = 0;
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToOrderColumns = true;
            this.grid.AllowUserToResizeRows = false;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = System.Drawing.SystemColors.Control;
            headerCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grid.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colUriLeftPart,
            this.colUrl,
            this.colPath,
            this.colPathDecoded,
            this.colCount,
            this.colTitle,
            this.colCanonicalUrl,
            this.colCanonicalPath,
            this.colCanonicalPathDecoded});
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grid.DefaultCellStyle = defaultCellStyle;
            resources.ApplyResources(this.grid, "grid");
            this.grid.EnableColumnsSelection = true;
            this.grid.MandatoryColumns = null;
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowContextMenu = null;
            this.grid.ShowRowNumbers = true;
            this.grid.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grid_CellMouseDown);
            this.grid.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_RowEnter);
            // 
            // colUriLeftPart
            // 
            this.colUriLeftPart.DataPropertyName = "UriLeftPart";
            uriLeftPartCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colUriLeftPart.DefaultCellStyle = uriLeftPartCellStyle;
            resources.ApplyResources(this.colUriLeftPart, "colUriLeftPart");
            this.colUriLeftPart.Name = "colUriLeftPart";
            this.colUriLeftPart.ReadOnly = true;
            // 
            // colUrl
            // 
            this.colUrl.DataPropertyName = "Url";
            resources.ApplyResources(this.colUrl, "colUrl");
            this.colUrl.Name = "colUrl";
            this.colUrl.ReadOnly = true;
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
            // colCount
            // 
            this.colCount.DataPropertyName = "Count";
            countCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colCount.DefaultCellStyle = countCellStyle;
            resources.ApplyResources(this.colCount, "colCount");
            this.colCount.Name = "colCount";
            this.colCount.ReadOnly = true;
            // 
            // colTitle
            // 
            this.colTitle.DataPropertyName = "Title";
            resources.ApplyResources(this.colTitle, "colTitle");
            this.colTitle.Name = "colTitle";
            this.colTitle.ReadOnly = true;
            // 
            // colCanonicalUrl
            // 
            this.colCanonicalUrl.DataPropertyName = "CanonicalUrl";
            resources.ApplyResources(this.colCanonicalUrl, "colCanonicalUrl");
            this.colCanonicalUrl.Name = "colCanonicalUrl";
            this.colCanonicalUrl.ReadOnly = true;
            // 
            // colCanonicalPath
            // 
            this.colCanonicalPath.DataPropertyName = "CanonicalPath";
            resources.ApplyResources(this.colCanonicalPath, "colCanonicalPath");
            this.colCanonicalPath.Name = "colCanonicalPath";
            this.colCanonicalPath.ReadOnly = true;
            // 
            // colCanonicalPathDecoded
            // 
            this.colCanonicalPathDecoded.DataPropertyName = "CanonicalPathDecoded";
            resources.ApplyResources(this.colCanonicalPathDecoded, "colCanonicalPathDecoded");
            this.colCanonicalPathDecoded.Name = "colCanonicalPathDecoded";
            this.colCanonicalPathDecoded.ReadOnly = true;
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.txtCount);
            this.splitContainer.Panel1.Controls.Add(this.lblCriteria);
            this.splitContainer.Panel1.Controls.Add(this.lblDescr);
            this.splitContainer.Panel1.Controls.Add(this.exportButtons);
            this.splitContainer.Panel1.Controls.Add(this.txtCriteria);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.grid);
            // 
            // SuggestionGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Name = "SuggestionGrid";
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel1.PerformLayout();
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
