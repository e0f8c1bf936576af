/*
 * Extends the standard grid into the view for DataGridViewExController, which gets its data and
 * dialogs through the explicit IDataGridViewExView members. SortableBind binds a list through
 * ColumnSorterHelper. It also builds sort handlers for three groups of unbound columns (Search
 * Analytics, BWT traffic and Mozscape). The cells of those columns are not item properties.
 * dataGrid_CellFormatting fills them in by looking up each row's URL-encoded item URL in the
 * controller's dictionaries. Each group follows the same order: its Add...Columns method creates
 * the columns and sets the group field, then its Add...ToUnboundExportableList method registers
 * the columns for export and sorting. The export methods return per-column exporters, and a
 * progress bar overlay, row numbering and message boxes support the controller.
 */
namespace BrameVel.WinFormGui.Controls
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Threading;
    using System.Windows.Forms;

    using BindingListOfTSortingSearching;

    using BrameVel.BL.BWT;
    using BrameVel.BL.DataExtraction;
    using BrameVel.BL.GWT;
    using BrameVel.BL.Mozscape;
    using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
    using BrameVel.WinFormGui.Controls.DataGridViewExStuff.CellValueProviders;
    using BrameVel.WinFormGui.Controls.DataGridViewExStuff.SearchAnalytics;
    using BrameVel.WinFormGui.Controls.DataGridViewExStuff.BwtSearchTraffic;
    using BrameVel.WinFormGui.Controls.DataGridViewExStuff.Mozscape;
    using BrameVel.WinFormGui.ObjectModel;
    using BrameVel.WinFormGui.FrameworkForms;
    using BrameVel.WinFormGui.Helpers;
    using BrameVel.WinFormGui.Forms;
    using System.ServiceModel;
    using System;
    using System.ComponentModel;
    using System.Drawing;

    /// <summary>
    /// The view side of an MVP pair: the grid owns the WinForms controls and dialogs, and
    /// DataGridViewExController holds the data dictionaries, the UrlProvider and the export logic.
    /// </summary>
    public class DataGridViewEx : DataGridView, IDataGridViewExView
    {
        private DataGridViewExController controller;
        /// <summary>
        /// Replaced on every SortableBind call with a sorter typed to the bound element type.
        /// </summary>
        private IColumnSorter columnSorter;
        private GridContextMenuHelper gridContextMenuHelper;
        /// <summary>
        /// A group field stays null until the matching Add...Columns method runs; the
        /// Are...AlreadyThere methods and dataGrid_CellFormatting use that null check to tell
        /// whether the group exists.
        /// </summary>
        private ISaColumnGroupW saColumnGroup;
        private IBwtColumnGroupW bwtColumnGroup;
        private IMozColumnGroupW mozColumnGroup;
        /// <summary>
        /// Public delegate field rather than an event, so outside code can also assign or clear it;
        /// FireColumnVisibilityChanged raises it.
        /// </summary>
        public EventHandler<EventArgs> ColumnVisibilityChanged;
        /// <summary>
        /// Captured at construction and used to marshal binding and list changes onto the thread
        /// that created the grid.
        /// </summary>
        private SynchronizationContext syncCtx;
        private ExportContext context;
        private IColumnSetWrapper columnSetWrapper;
        private SplitProgress prgBarWait;
        /// <summary>
        /// Defaults to StandardPropertyInfoRetriever and can be replaced through
        /// PropertyInfoRetriever; CreateBoundedColumnExporter uses it to resolve a column's
        /// DataPropertyName.
        /// </summary>
        private IPropertyInfoRetriever propertyInfoRetriever = new StandardPropertyInfoRetriever();

        public DataGridViewEx()
        {
            // InitializeComponent must run first because it creates prgBarWait, which is parented
            // and subscribed a few lines below.
            InitializeComponent();
            // Columns are defined explicitly or added later as unbound groups, so automatic
            // generation from the bound item's properties is turned off.
            AutoGenerateColumns = false;
            EnableColumnsSelection = true;
            DoubleBuffered = true;
            // When no context is installed yet on the constructing thread, a
            // WindowsFormsSynchronizationContext is created so SafePost and SafeSend always have a
            // target.
            syncCtx = SynchronizationContext.Current;
            if (syncCtx == null)
            {
                syncCtx = new WindowsFormsSynchronizationContext();
            }
            gridContextMenuHelper = new GridContextMenuHelper();
            gridContextMenuHelper.Init(this);
            CellFormatting += dataGrid_CellFormatting;
            UnboundExportableColumns = new List<IUnboundColumnData>();
            // The progress bar is a child of the grid, so CenterInParent in the Show... methods
            // centers it over the grid.
            prgBarWait.Parent = this;
            prgBarWait.Stopped += prgBarWait_Stopped;
            columnSetWrapper = new ColumnSetWrapperWinForms(this);
            // The controller is created last, after the column set wrapper and progress bar exist.
            controller = new DataGridViewExController(this);
        }

        /// <summary>
        /// Forwards the stop from the progress bar to the controller, which presumably ends the
        /// running stoppable process.
        /// </summary>
        private void prgBarWait_Stopped(object sender, EventArgs e)
        {
            controller.PrgBarWait_Stopped();
        }

        public bool ShowRowNumbers { get; set; }

        public List<object> MandatoryColumns { get; set; }

        public bool EnableColumnsSelection { get; set; }

        public ContextMenuStrip RowContextMenu { get; set; }

        /// <summary>
        /// Holds the unbound column descriptors that CreateUnboundedColumnExporter turns into
        /// exporters; it is filled by the Add...ToUnboundExportableList methods.
        /// </summary>
        public List<IUnboundColumnData> UnboundExportableColumns { get; private set; }

        /// <summary>
        /// Set only by SortableBind, and only when the controller has a UrlProvider; otherwise it
        /// stays null and new Search Analytics columns are not passed to a sort handler.
        /// </summary>
        public ISearchAnalyticsColumnsHandler SearchAnalyticsColumnsHandler { get; private set; }

        /// <summary>
        /// Hidden from designer serialization; passed as the preferred site to both the Search
        /// Analytics and the BWT settings dialogs.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string GwtPreferredSiteProperty { get; set; }

        public IUnboundColumnHandler BwtTrafficColumnsHandler { get; private set; }

        public IMozscapeColumnsHandler MozscapeColumnsHandler { get; private set; }

        public IColumnSetWrapper GetColumnSet()
        {
            return columnSetWrapper;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IPropertyInfoRetriever PropertyInfoRetriever
        {
            get { return propertyInfoRetriever; }
            set { propertyInfoRetriever = value; }
        }

        /// <summary>
        /// The base disposal runs first, then the context menu helper is released; nulling the
        /// field keeps a second Dispose call from disposing it twice.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (gridContextMenuHelper != null)
            {
                gridContextMenuHelper.Dispose();
                gridContextMenuHelper = null;
            }
        }

        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            base.OnColumnAdded(e);
            // Applies to every column added later, including the unbound groups, so all headers
            // are centered.
            e.Column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// Assignments to ContextMenuStrip are discarded, so designers or callers cannot attach a
        /// grid-wide menu; menus shown by this grid come from RowContextMenu or the context menu
        /// helper.
        /// </summary>
        public override ContextMenuStrip ContextMenuStrip
        {
            get
            {
                return base.ContextMenuStrip;
            }
            set
            {
            }
        }

        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            // A right-click on a data cell selects that cell and shows RowContextMenu at the mouse
            // position; header cells (row or column index -1) get no row menu.
            if (e.Button == MouseButtons.Right
                && RowContextMenu != null)
            {
                if (e.RowIndex >= 0
                    && e.ColumnIndex >= 0)
                {
                    if (e.Button == MouseButtons.Right)
                    {
                        SetCellContextMenu(e, RowContextMenu);
                    }
                }
            }
            // Mouse-downs on the top-left corner cell, where both indexes are -1, are swallowed so
            // the base grid does not act on them.
            if (e.RowIndex == -1 && e.ColumnIndex == -1)
            {
                return;
            }
            base.OnCellMouseDown(e);
        }

        /// <summary>
        /// e.X and e.Y are relative to the clicked cell, so the cell's display rectangle origin is
        /// added to get a point in grid coordinates. For example, a cell at (120, 44) clicked at
        /// (5, 3) shows the menu at (125, 47).
        /// </summary>
        private void SetCellContextMenu(DataGridViewCellMouseEventArgs e, ContextMenuStrip contextMenu)
        {
            // The cell is made current first so commands in the menu act on the right-clicked row.
            CurrentCell = Rows[e.RowIndex].Cells[e.ColumnIndex];
            var rectangle = GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
            contextMenu.Show(this, new Point(rectangle.Left + e.X, rectangle.Top + e.Y));
        }

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // Right-clicks on column headers never reach the base handler, so
            // ColumnHeaderMouseClick subscribers only see other buttons.
            if (e.Button == MouseButtons.Right)
            {
                return;
            }
            base.OnColumnHeaderMouseClick(e);
        }

        public void FireColumnVisibilityChanged()
        {
            if (ColumnVisibilityChanged != null)
            {
                ColumnVisibilityChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Row numbers are drawn over the row header after the row paints, 1-based and zero-padded
        /// to the digit count of RowCount. For example, with 250 rows, index 6 is drawn as "007".
        /// </summary>
        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            if (ShowRowNumbers)
            {
                var rowIdx = e.RowIndex + 1;

                var strRowNumber
                    = rowIdx.ToString(CultureInfo.CurrentCulture);

                while (strRowNumber.Length < RowCount.ToString(CultureInfo.CurrentCulture).Length)
                {
                    strRowNumber = "0" + strRowNumber;
                }

                var size = e.Graphics.MeasureString(strRowNumber, Font);
                // The header is widened to the text width plus 20 pixels when it is too narrow,
                // and never shrunk. The text starts 15 pixels in and is centered vertically in the
                // row.
                if (RowHeadersWidth < (int)(size.Width + 20))
                {
                    RowHeadersWidth = (int)(size.Width + 20);
                }

                var b = SystemBrushes.ControlText;

                e.Graphics.DrawString(strRowNumber, Font, b, e.RowBounds.Location.X + 15, e.RowBounds.Location.Y + ((e.RowBounds.Height - size.Height) / 2));
            }
            base.OnRowPostPaint(e);
        }

        private delegate void SortableBindCallback<T>(List<T> list);

        /// <summary>
        /// Must be called after the controller's UrlProvider is set if the unbound column groups
        /// are to get sort handlers, because they are built only here. All three handlers share the
        /// one new sorter.
        /// </summary>
        public void SortableBind<T>(IEnumerable<T> list, ExportContext context = null) where T : class
        {
            var sorter = new ColumnSorter<T>(this);
            columnSorter = sorter;

            if (Controller.UrlProvider != null)
            {
                // Each comparer builder reads the controller's dictionary for its group, keyed by
                // the URL that UrlProvider derives from an item.
                var saCmpBld = new SearchAnalyticsColumnComparerBuilder<T>(Controller.UrlProvider, controller.DicSearchAnalytics);
                SearchAnalyticsColumnsHandler = new SearchAnalyticsColumnsHandler<T>(sorter, saCmpBld);
                var bwtCmpBld = new BwtTrafficColumnComparerBuilder<T>(Controller.UrlProvider, controller.DicBwtTraffic);
                BwtTrafficColumnsHandler = new BwtTrafficColumnHandler<T>(sorter, bwtCmpBld);
                var mozCmpBld = new MozscapeColumnComparerBuilder<T>(Controller.UrlProvider, controller.DicMozscape);
                MozscapeColumnsHandler = new MozscapeColumnsHandler<T>(sorter, mozCmpBld);
            }

            // The actual data binding is handed to syncCtx so it runs on the grid's thread even
            // when SortableBind is called from a worker.
            SynchronizationContextTrait.SafePost(
                syncCtx,
                (o) =>
                {
                    {
                        ColumnSorterHelper.BindSortableGrid(this, list);
                    }
                },
                null);
            // The export context is stored on the controller as soon as the SafePost call has been
            // made.
            controller.Context = context;
        }

        /// <summary>
        /// Acts only when DataSource is a SortableSearchableList of exactly T. For any other data
        /// source, or an item of another type parameter, nothing is added and no error is raised.
        /// </summary>
        public void AddItem<T>(T item)
        {
            SynchronizationContextTrait.SafeSend(
                syncCtx,
                (o) =>
                {
                    var bindingList = DataSource as SortableSearchableList<T>;
                    if (bindingList != null)
                    {
                        bindingList.Add(item);
                    }
                },
                null);
        }

        /// <summary>
        /// Uses the same type check as AddItem; a mismatched DataSource or an item not in the list
        /// leaves the list unchanged.
        /// </summary>
        public void RemoveItem<T>(T item)
        {
            SynchronizationContextTrait.SafeSend(
                syncCtx,
                (o) =>
                {
                    var bindingList = DataSource as SortableSearchableList<T>;
                    if (bindingList != null)
                    {
                        bindingList.Remove(item);
                    }
                },
                null);
        }

        /// <summary>
        /// The progress bar starts hidden at 292x29; ShowProgressMarqueeNonStoppableProcess and
        /// ShowProgressStoppableProcess reconfigure its style and stop button before each showing.
        /// </summary>
        private void InitializeComponent()
        {
            this.prgBarWait = new BrameVel.WinFormGui.Controls.SplitProgress();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // prgBarWait
            // 
            this.prgBarWait.CanStopProcessing = true;
            this.prgBarWait.Location = new System.Drawing.Point(0, 0);
            this.prgBarWait.Name = "prgBarWait";
            this.prgBarWait.Percentage = 0D;
            this.prgBarWait.Size = new System.Drawing.Size(292, 29);
            this.prgBarWait.TabIndex = 0;
            this.prgBarWait.Visible = false;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Picks the cell value source by the runtime class of the descriptor, checking Search
        /// Analytics, then BWT, then Mozscape. Each provider resolves a row through UrlProvider and
        /// the matching controller dictionary, then applies the descriptor's Func. Any other
        /// descriptor class yields null, and every unbound exporter reports its column type as
        /// double.
        /// </summary>
        public IColumnExporter<T> CreateUnboundedColumnExporter<T>(IUnboundColumnData unboundColumnData)
        {
            var saSorter = unboundColumnData as SearchAnalyticsColumnData;
            var bwtSorter = unboundColumnData as BwtTrafficColumnData;
            var mozSorter = unboundColumnData as MozscapeColumnData;

            if (saSorter == null && bwtSorter == null && mozSorter == null)
            {
                return null;
            }

            UnboundColumnData unboundColData = null;
            ICellValueProvider<T> cellValProvider = null;

            if (saSorter != null)
            {
                cellValProvider = new UnboundedColumnCellValueProvider<T, SearchAnalyticsRow>(
                    Controller.UrlProvider,
                    controller.DicSearchAnalytics,
                    saSorter.Func);
                unboundColData = saSorter;
            }
            else if (bwtSorter != null)
            {
                cellValProvider = new UnboundedColumnCellValueProvider<T, PageTrafficInfo>(
                    Controller.UrlProvider,
                    controller.DicBwtTraffic,
                    bwtSorter.Func);
                unboundColData = bwtSorter;
            }
            else if (mozSorter != null)
            {
                cellValProvider = new UnboundedColumnCellValueProvider<T, UrlMetricsResponseRow>(
                    Controller.UrlProvider,
                    controller.DicMozscape,
                    mozSorter.Func);
                unboundColData = mozSorter;
            }

            if (cellValProvider == null || unboundColData == null)
            {
                return null;
            }
            
            return new ColumnExporter<T>(
                unboundColData.Column,
                cellValProvider)
                {
                    ColType = typeof(double)
                };
        }

        /// <summary>
        /// The wrapper's NativeColumn must be a DataGridViewColumn, or the cast throws. Its
        /// DataPropertyName is resolved to a property of T, which supplies the cell values, and the
        /// exported type comes from the wrapper's ItsType.
        /// </summary>
        public IColumnExporter<T> CreateBoundedColumnExporter<T>(IColumnWrapper col)
        {
            var dgvCol = (DataGridViewColumn)col.NativeColumn;

            var elementType = typeof(T);
            var propertyName = dgvCol.DataPropertyName;

            var propertyInfo = propertyInfoRetriever.RetrievePropertyInfo(propertyName, elementType);

            var cellValProvider = new BoundedColumnCellValueProvider<T>(propertyInfo);
            var exporter = new ColumnExporter<T>(
                dgvCol,
                cellValProvider)
                {
                    ColType = col.ItsType
                };

            return exporter;
        }

        public void ExportToCsv()
        {
            controller.ExportToCsv();
        }

        public void ExportToExcel()
        {
            controller.ExportToExcel();
        }

        public IntPtr GetFormHandle()
        {
            return Handle;
        }

        /// <summary>
        /// The find dialog is modal with the grid as owner and is disposed as soon as it closes.
        /// </summary>
        public void ShowFindInGridDialog()
        {
            DataGridView grid = this;
            using (var findForm = new FindInGridDialog(grid))
            {
                findForm.ShowDialog(grid);
            }
        }

        public void AddGSearchAnalyticsData()
        {
            controller.AddGSearchAnalyticsData();
        }

        GscTokenHolder IDataGridViewExView.GetGwtAccessToken()
        {
            return GwtOAuthForm.GetGwtAccessToken(this, false);
        }

        /// <summary>
        /// Returns null when the settings dialog is closed with anything other than OK; otherwise
        /// returns the criteria read from the form before it is disposed.
        /// </summary>
        SearchAnalyticsCriteria IDataGridViewExView.AskSearchAnalyticsCriteria(
            WebmasterToolsService wts, SearchAnalyticsCriteria latestSaCriteria)
        {
            SearchAnalyticsCriteria crit = null;
            using (var anaForm = new GwtSearchAnalyticsSettingsForm())
            {
                anaForm.GscService = wts;
                anaForm.PreferredSiteProperty = GwtPreferredSiteProperty;
                anaForm.SetLatesCriteria(latestSaCriteria);
                DialogResult settingsFormDr = anaForm.ShowDialog(this);
                if (settingsFormDr != DialogResult.OK)
                {
                    return null;
                }
                crit = anaForm.Criteria;
            }
            return crit;
        }

        /// <summary>
        /// Marquee style with no stop button, for work whose length is unknown; the stoppable
        /// variant below uses block style and lets the user stop, which raises prgBarWait_Stopped.
        /// </summary>
        void IDataGridViewExView.ShowProgressMarqueeNonStoppableProcess()
        {
            prgBarWait.SetProgressStyle(SplitProgressController.ProgressStyle.Marquee);
            prgBarWait.CanStopProcessing = false;
            prgBarWait.CenterInParent();
            prgBarWait.BringToFront();
            prgBarWait.ShowPercentageOnly = true;
            prgBarWait.Show();
        }

        bool IDataGridViewExView.IsUiDisposed
        {
            get { return IsDisposed; }
        }

        /// <summary>
        /// Ready means the window handle exists, which is when posting UI work and showing dialogs
        /// over the grid becomes possible.
        /// </summary>
        bool IDataGridViewExView.IsUiReady
        {
            get { return IsHandleCreated; }
        }

        bool IDataGridViewExView.AreSearchAnalyticsColumnsAlreadyThere()
        {
            return saColumnGroup != null;
        }

        /// <summary>
        /// The four columns are appended after any existing ones, and setting saColumnGroup is what
        /// later marks the group as present.
        /// </summary>
        void IDataGridViewExView.AddSearchAnalyticsColumns()
        {
            saColumnGroup = SaColumnGroupW.CreateGSearchAnalyticsColumns(this);
            Columns.Add(saColumnGroup.Clicks);
            Columns.Add(saColumnGroup.Impressions);
            Columns.Add(saColumnGroup.CTR);
            Columns.Add(saColumnGroup.Position);
        }

        /// <summary>
        /// Requires AddSearchAnalyticsColumns to have run, since every entry reads saColumnGroup.
        /// Each entry pairs a column with a selector on SearchAnalyticsRow, which
        /// CreateUnboundedColumnExporter later applies to each item's dictionary row.
        /// </summary>
        void IDataGridViewExView.AddSaColumnsToUnboundExportableList(bool saColumnsAlreadyThere)
        {
            var saUnbounds = new List<IUnboundColumnData>();
            saUnbounds.Add(
                new SearchAnalyticsColumnData
                {
                    Column = saColumnGroup.Clicks,
                    Func = x => x.Clicks
                });
            saUnbounds.Add(
                new SearchAnalyticsColumnData
                {
                    Column = saColumnGroup.Impressions,
                    Func = x => x.Impressions
                });
            saUnbounds.Add(
                new SearchAnalyticsColumnData
                {
                    Column = saColumnGroup.CTR,
                    Func = x => x.CTR
                });
            saUnbounds.Add(
                new SearchAnalyticsColumnData
                {
                    Column = saColumnGroup.Position,
                    Func = x => x.Position
                });
            // The Clicks column is the marker for the whole group: if any registered entry already
            // matches it, none of the four are added again, so repeated calls do not duplicate
            // exports.
            if (UnboundExportableColumns.Find(x => x.MatchesColumn(saColumnGroup.Clicks)) == null)
            {
                UnboundExportableColumns.AddRange(saUnbounds);
            }
            // The sort handler is told about the columns only the first time they are added, and
            // only if SortableBind created a handler.
            if (!saColumnsAlreadyThere
                && SearchAnalyticsColumnsHandler != null)
            {
                SearchAnalyticsColumnsHandler.HandleSearchAnalyticsColumns(saUnbounds);
            }
        }

        public void AddBwtData()
        {
            controller.AddBwtData();
        }

        /// <summary>
        /// Returns the criteria only when the dialog ends with OK, and null otherwise; the dialog's
        /// controller carries the preferred site and the last criteria in and the result out.
        /// </summary>
        SearchTrafficCriteria IDataGridViewExView.AskBwtSearchTrafficCriteria(
            string bingApiKey, SearchTrafficCriteria latestBwtCriteria)
        {
            SearchTrafficCriteria crit = null;
            using (var searchTrafficForm = new BwtSearchTrafficSettingsForm())
            {
                var ctrlBwtTraffic = ((IBwtSearchTrafficSettingsFormView)searchTrafficForm).Controller;
                ctrlBwtTraffic.PreferredSite = GwtPreferredSiteProperty;
                ctrlBwtTraffic.SetLatestCriteria(latestBwtCriteria);
                var qdr = searchTrafficForm.ShowDialog(this);
                if (qdr == DialogResult.OK)
                {
                    crit = ctrlBwtTraffic.Criteria;
                }
            }
            return crit;
        }

        bool IDataGridViewExView.AreBwtColumnsAlreadyThere() { return bwtColumnGroup != null; }

        /// <summary>
        /// Five columns, one more than the other groups, because BWT data carries separate average
        /// click and impression positions.
        /// </summary>
        void IDataGridViewExView.AddBwtTrafficColumns()
        {
            bwtColumnGroup = BwtColumnGroupW.CreateBwtTrafficColumn(this);
            Columns.Add(bwtColumnGroup.Clicks);
            Columns.Add(bwtColumnGroup.Impressions);
            Columns.Add(bwtColumnGroup.CTR);
            Columns.Add(bwtColumnGroup.AvgClickPosition);
            Columns.Add(bwtColumnGroup.AvgImpressionPosition);
        }

        /// <summary>
        /// Requires AddBwtTrafficColumns to have run. Unlike the Search Analytics and Mozscape
        /// versions, this one takes no flag and performs no marker check: every call adds all five
        /// entries and, when a handler exists, passes them to it.
        /// </summary>
        void IDataGridViewExView.AddBwtColumnsToUnboundExportableList()
        {
            var saUnbounds = new List<IUnboundColumnData>();
            saUnbounds.Add(
                new BwtTrafficColumnData
                {
                    Column = bwtColumnGroup.Clicks,
                    Func = x => x.Clicks
                });
            saUnbounds.Add(
                new BwtTrafficColumnData
                {
                    Column = bwtColumnGroup.Impressions,
                    Func = x => x.Impressions
                });
            saUnbounds.Add(
                new BwtTrafficColumnData
                {
                    Column = bwtColumnGroup.CTR,
                    Func = x => x.CTR
                });
            saUnbounds.Add(
                new BwtTrafficColumnData
                {
                    Column = bwtColumnGroup.AvgClickPosition,
                    Func = x => x.AvgClickPosition
                });
            saUnbounds.Add(
                new BwtTrafficColumnData
                {
                    Column = bwtColumnGroup.AvgImpressionPosition,
                    Func = x => x.AvgImpressionPosition
                });
            UnboundExportableColumns.AddRange(saUnbounds);
            if (BwtTrafficColumnsHandler != null)
            {
                BwtTrafficColumnsHandler.HandlesColumns(saUnbounds);
            }
        }

        /// <summary>
        /// Fills only the unbound group columns, leaving bound columns to the grid, and header
        /// cells and grids without a UrlProvider are left alone.
        /// </summary>
        private void dataGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var colIdx = e.ColumnIndex;

            if (colIdx == -1 || e.RowIndex == -1)
            {
                return;
            }

            if (Controller.UrlProvider == null)
            {
                return;
            }

            if (saColumnGroup != null)
            {
                if (colIdx == saColumnGroup.Clicks.Index || colIdx == saColumnGroup.Impressions.Index
                    || colIdx == saColumnGroup.CTR.Index || colIdx == saColumnGroup.Position.Index)
                {
                    // The cell is first set to empty and marked formatted, so a row whose URL has
                    // no entry in the dictionary shows a blank instead of a stale or default
                    // value.
                    e.Value = string.Empty;
                    e.FormattingApplied = true;
                    var r = Rows[e.RowIndex];
                    // The URL-encoded item URL is the key shared with the controller's
                    // dictionaries and the comparers built in SortableBind.
                    var url = Controller.UrlProvider.GetItemUrlEncoded(r.DataBoundItem);
                    SearchAnalyticsRow row;
                    if (!controller.DicSearchAnalytics.TryGetValue(url, out row))
                    {
                        return;
                    }
                    // Each value is formatted with the column's own Format string in the current
                    // culture. For example, with Format "N0", 1234 clicks appear as "1,234" under
                    // an English culture.
                    var format = Columns[colIdx].DefaultCellStyle.Format;
                    if (colIdx == saColumnGroup.Clicks.Index)
                    {
                        e.Value = row.Clicks.ToString(format, CultureInfo.CurrentCulture);
                        return;
                    }
                    if (colIdx == saColumnGroup.Impressions.Index)
                    {
                        e.Value = row.Impressions.ToString(format, CultureInfo.CurrentCulture);
                        return;
                    }
                    if (colIdx == saColumnGroup.CTR.Index)
                    {
                        e.Value = row.CTR.ToString(format, CultureInfo.CurrentCulture);
                        return;
                    }
                    if (colIdx == saColumnGroup.Position.Index)
                    {
                        e.Value = row.Position.ToString(format, CultureInfo.CurrentCulture);
                        return;
                    }
                }
            }
            if (bwtColumnGroup != null)
            {
                if (colIdx == bwtColumnGroup.Clicks.Index
                    || colIdx == bwtColumnGroup.Impressions.Index
                    || colIdx == bwtColumnGroup.CTR.Index
                    || colIdx == bwtColumnGroup.AvgClickPosition.Index
                    || colIdx == bwtColumnGroup.AvgImpressionPosition.Index)
                {
                    // Uses the same blank-first lookup as the Search Analytics block, against the
                    // BWT traffic dictionary.
                    e.Value = string.Empty;
                    e.FormattingApplied = true;
                    var r = Rows[e.RowIndex];
                    var url = Controller.UrlProvider.GetItemUrlEncoded(r.DataBoundItem);
                    PageTrafficInfo row;
                    if (!controller.DicBwtTraffic.TryGetValue(url, out row))
                    {
                        return;
                    }
                    var format = Columns[colIdx].DefaultCellStyle.Format;
                    if (colIdx == bwtColumnGroup.Clicks.Index)
                    {
                        e.Value = row.Clicks.ToString(format, CultureInfo.CurrentCulture);
                        return;
                    }
                    if (colIdx == bwtColumnGroup.Impressions.Index)
                    {
                        e.Value = row.Impressions.ToString(format, CultureInfo.CurrentCulture);
                        return;
                    }
                    if (colIdx == bwtColumnGroup.CTR.Index)
                    {
                        e.Value = row.CTR.ToString(format, CultureInfo.CurrentCulture);
                        return;
                    }
                    if (colIdx == bwtColumnGroup.AvgClickPosition.Index)
                    {
                        // AvgClickPosition is nullable; a missing value shows an empty cell rather
                        // than a number.
                        e.Value = row.AvgClickPosition.HasValue ? row.AvgClickPosition.Value.ToString(format, CultureInfo.CurrentCulture) : string.Empty;
                        return;
                    }
                    if (colIdx == bwtColumnGroup.AvgImpressionPosition.Index)
                    {
                        e.Value = row.AvgImpressionPosition.ToString(format, CultureInfo.CurrentCulture);
                        return;
                    }
                }
            }
            if (mozColumnGroup != null)
            {
                if (colIdx == mozColumnGroup.DomainAuthority.Index
                    || colIdx == mozColumnGroup.PageAuthority.Index
                    || colIdx == mozColumnGroup.Links.Index
                    || colIdx == mozColumnGroup.ExternalEquityLinks.Index)
                {
                    // Uses the same blank-first lookup as the blocks above, against the Mozscape
                    // dictionary.
                    e.Value = string.Empty;
                    e.FormattingApplied = true;
                    var r = Rows[e.RowIndex];
                    var url = Controller.UrlProvider.GetItemUrlEncoded(r.DataBoundItem);
                    UrlMetricsResponseRow row;
                    if (!controller.DicMozscape.TryGetValue(url, out row))
                    {
                        return;
                    }
                    var format = Columns[colIdx].DefaultCellStyle.Format;
                    if (colIdx == mozColumnGroup.DomainAuthority.Index)
                    {
                        e.Value = row.DomainAuthority.ToString(format, CultureInfo.CurrentCulture);
                        return;
                    }
                    if (colIdx == mozColumnGroup.PageAuthority.Index)
                    {
                        e.Value = row.PageAuthority.ToString(format, CultureInfo.CurrentCulture);
                        return;
                    }
                    if (colIdx == mozColumnGroup.Links.Index)
                    {
                        e.Value = row.Links.ToString(format, CultureInfo.CurrentCulture);
                        return;
                    }
                    if (colIdx == mozColumnGroup.ExternalEquityLinks.Index)
                    {
                        e.Value = row.ExternalEquityLinks.ToString(format, CultureInfo.CurrentCulture);
                        return;
                    }
                }
            }
        }

        public void AddMozscapeData()
        {
            controller.AddMozscapeData();
        }

        /// <summary>
        /// Invalidate only queues a repaint, while DoRefresh below repaints at once; either one
        /// re-runs dataGrid_CellFormatting so newly fetched dictionary values appear.
        /// </summary>
        void IDataGridViewExView.DoInvalidate()
        {
            Invalidate();
        }

        void IDataGridViewExView.DoRefresh()
        {
            Refresh();
        }

        /// <summary>
        /// Requires AddMozscapeColumns to have run. As with Search Analytics, the DomainAuthority
        /// column marks the group, so the four entries are registered only once, and the handler is
        /// notified only when the columns are new.
        /// </summary>
        void IDataGridViewExView.AddMozColumnsToUnboundExportableList(bool mozColumnsAlreadyThere)
        {
            var mozUnbounds = new List<MozscapeColumnData>
                {
                    new MozscapeColumnData
                        {
                            Column = mozColumnGroup.DomainAuthority,
                            Func = x => x.DomainAuthority
                        },
                    new MozscapeColumnData
                        {
                            Column = mozColumnGroup.PageAuthority,
                            Func = x => x.PageAuthority
                        },
                    new MozscapeColumnData
                        {
                            Column = mozColumnGroup.Links,
                            Func = x => x.Links
                        },
                    new MozscapeColumnData
                        {
                            Column = mozColumnGroup.ExternalEquityLinks,
                            Func = x => x.ExternalEquityLinks
                        }
                };
            if (UnboundExportableColumns.Find(x => x.MatchesColumn(mozColumnGroup.DomainAuthority)) == null)
            {
                UnboundExportableColumns.AddRange(mozUnbounds);
            }
            if (!mozColumnsAlreadyThere
                && MozscapeColumnsHandler != null)
            {
                MozscapeColumnsHandler.HandleMozscapeColumns(mozUnbounds);
            }
        }

        void IDataGridViewExView.AddMozscapeColumns()
        {
            mozColumnGroup = MozColumnGroupW.CreateMozscapeColumns(this);
            Columns.Add(mozColumnGroup.DomainAuthority);
            Columns.Add(mozColumnGroup.PageAuthority);
            Columns.Add(mozColumnGroup.Links);
            Columns.Add(mozColumnGroup.ExternalEquityLinks);
        }

        void IDataGridViewExView.ShowProgressStoppableProcess()
        {
            prgBarWait.SetProgressStyle(SplitProgressController.ProgressStyle.Blocks);
            prgBarWait.CanStopProcessing = true;
            prgBarWait.CenterInParent();
            prgBarWait.BringToFront();
            prgBarWait.ShowPercentageOnly = false;
            prgBarWait.Show();
        }

        /// <summary>
        /// Passes MozUtilsUI.GetMozCredentialsFromForm as the delegate the auth controller uses to
        /// obtain credentials through a form owned by this grid.
        /// </summary>
        MozCredentialsHolder IDataGridViewExView.GetMozCredentials()
        {
            MozUtilsUI.GetMozCredentialsFromFormDelegate mozApiInfoForUi = MozUtilsUI.GetMozCredentialsFromForm;
            var mozCreds = MozscapeAuthFormController.GetMozCredentials(this, mozApiInfoForUi);
            return mozCreds;
        }

        bool IDataGridViewExView.AreMozColumnsAlreadyThere() { return mozColumnGroup != null; }

        SplitProgressController IDataGridViewExView.GetProgressBar()
        {
            return prgBarWait.Controller;
        }

        /// <summary>
        /// Returns null rather than throwing when DataSource is not an IList.
        /// </summary>
        System.Collections.IList IDataGridViewExView.GetAllItems()
        {
            return this.DataSource as System.Collections.IList;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataGridViewExController Controller { get { return controller; } }

        /// <summary>
        /// Returns 0 without a data source; any non-null DataSource must implement IList, or the
        /// cast throws.
        /// </summary>
        public int GetNumRows()
        {
            if (DataSource == null)
            {
                return 0;
            }
            IList items = (IList)DataSource;
            return items.Count;
        }

        /// <summary>
        /// Returns the data source itself, cast to ICollection&lt;T&gt;, so changes through it
        /// affect the bound list; a DataSource of another shape makes the cast throw.
        /// </summary>
        public ICollection<T> GetRows<T>()
        {
            ICollection<T> collection = (ICollection<T>)DataSource;
            return collection;
        }

        /// <summary>
        /// All message boxes go through TheApp.Instance.ShowMessageBox with the grid as owner,
        /// differing only in icon and buttons.
        /// </summary>
        public void ShowInformationMessageBox(string title, string message)
        {
            TheApp.Instance.ShowMessageBox(() =>
                MessageBox.Show(this, message, title,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information));
        }

        public void ShowWarningMessageBox(string title, string message)
        {
            TheApp.Instance.ShowMessageBox(() =>
                MessageBox.Show(this, message, title,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning));
        }

        public void ShowHandMessageBox(string title, string message)
        {
            TheApp.Instance.ShowMessageBox(() =>
                MessageBox.Show(this, message, title,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Hand));
        }

        public void ShowErrorMessageBox(string title, string message)
        {
            TheApp.Instance.ShowMessageBox(() =>
                MessageBox.Show(this, message, title,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error));
        }

        /// <summary>
        /// The lambda writes into the captured local, which is read after ShowMessageBox returns.
        /// If the delegate has not run by then, dialogResult is still None and the answer counts as
        /// No.
        /// </summary>
        public bool ShowYesNoMessageBox(string title, string message)
        {
            DialogResult dialogResult = DialogResult.None;
            TheApp.Instance.ShowMessageBox(
                () => dialogResult = MessageBox.Show(this, message, title,
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question));
            if (DialogResult.Yes == dialogResult)
            {
                return true;
            }
            return false;
        }

        public string OpenSaveDialog(ExportParams exportParams)
        {
            return CommonUIHelper.OpenSaveDialog(exportParams);
        }

        /// <summary>
        /// Reports the runtime type of the first item, not the list's declared element type, so
        /// DataSource must be a non-empty IList, and a list of mixed subclasses reports only the
        /// first item's class.
        /// </summary>
        public Type GetElementType()
        {
            System.Collections.IList items = (System.Collections.IList)DataSource;
            var elementType = items[0].GetType();
            return elementType;
        }
    }
}
