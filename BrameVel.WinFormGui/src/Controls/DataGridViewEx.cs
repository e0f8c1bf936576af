/*
 * Extends the WinForms grid to list bound items and to grow unbound column groups of per-URL
 * search, inspection, indexing, traffic and link metrics. A DataGridViewExController built in the
 * constructor does the fetching and exporting. It calls back through the explicit
 * IDataGridViewExView members to prompt for criteria or credentials, show progress, add a column
 * group and then register that group's value lambdas in UnboundExportableColumns. Metric values
 * stay in the controller's dictionaries, keyed by each item's encoded URL, and the CellFormatting
 * handler reads them at paint time. SortableBind must run with a URL provider present for the
 * groups to get sort handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using BrameVel.BL.BWT;
using BrameVel.BL.DataExtraction;
using BrameVel.BL.GIA;
using BrameVel.BL.GWT;
using BrameVel.BL.Mozscape;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff.BwtSearchTraffic;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff.CellValueProviders;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff.GIndexinAPI;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff.GSCUrlInspection;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff.Mozscape;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff.SearchAnalytics;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BindingListOfTSortingSearching;

namespace BrameVel.WinFormGui.Controls
{
    /// <summary>
    /// Acts both as the control and as the view side of its controller. Every IDataGridViewExView
    /// member is implemented explicitly, so the controller reaches them only through the interface,
    /// while form code uses the public methods.
    /// </summary>
    public class DataGridViewEx : DataGridView, IDataGridViewExView
    {
        /// <summary>
        /// Created last in the constructor with this grid as its view. It holds the metric
        /// dictionaries and URL provider read by the formatting handler and the exporters, and it
        /// performs the work behind the public Add...Data and Export methods.
        /// </summary>
        private DataGridViewExController controller;

        /// <summary>
        /// Value lambdas of every unbound column family added so far. CreateUnboundedColumnExporter
        /// turns each entry into an exporter, because these columns have no data property that
        /// could be read from the bound item.
        /// </summary>
        public List<IUnboundColumnData> UnboundExportableColumns { get; private set; }

        /// <summary>
        /// Replaced on each SortableBind call; the family handlers built in that same call share
        /// this sorter instance.
        /// </summary>
        private IColumnSorter columnSorter;

        /// <summary>
        /// Set only by SortableBind, and only when the controller has a URL provider. Otherwise it
        /// keeps its earlier value or stays null, and newly added Search Analytics columns are not
        /// handed to a handler. The other four handler properties follow the same rule.
        /// </summary>
        public ISearchAnalyticsColumnsHandler SearchAnalyticsColumnsHandler { get; private set; }

        // This should be the current site, if any.
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public string GwtPreferredSiteProperty { get; set; }

        public IGSCUrlInspectionColumnsHandler GSCUrlInspectionColumnsHandler { get; private set; }

        public IGIndexingAPIColumnsHandler GIndexingAPIColumnsHandler { get; private set; }

        public IUnboundColumnHandler BwtTrafficColumnsHandler { get; private set; }

        public IMozscapeColumnsHandler MozscapeColumnsHandler { get; private set; }

        /// <summary>
        /// Gets the column set wrapper. The column set wrapper is a class that wraps the
        /// column set, i.e. an ordered set of columns, which the DataGridView contains.
        /// </summary>
        /// <returns>the column set wrapper</returns>
        public IColumnSetWrapper GetColumnSet()
        {
            return this.columnSetWrapper;
        }

        /// <summary>
        /// Public delegate field raised by FireColumnVisibilityChanged with this grid as sender;
        /// subscribers attach directly to the field.
        /// </summary>
        public EventHandler<EventArgs> ColumnVisibilityChanged;

        /// <summary>
        /// Context captured when the grid is constructed; binding and list edits are routed through
        /// it so they run against the thread that owns the grid.
        /// </summary>
        private SynchronizationContext syncCtx;

        private ExportContext context;
        /// <summary>
        /// Wraps this grid's Columns for callers that work through the column set wrapper returned
        /// by GetColumnSet rather than with WinForms columns.
        /// </summary>
        private IColumnSetWrapper columnSetWrapper;
        private string helpPrefix;
        /// <summary>
        /// Maps a column's DataPropertyName to a property of the bound item type when bound columns
        /// are exported. It defaults to the standard retriever and can be swapped through
        /// PropertyInfoRetriever.
        /// </summary>
        private IPropertyInfoRetriever propertyInfoRetriever = new StandardPropertyInfoRetriever();

        public DataGridViewEx()
        {
            // InitializeComponent must run first because it creates prgBarWait, which is parented
            // and hooked a few lines below.
            InitializeComponent();

            // Columns are defined explicitly, by the metric groups and by callers, so binding a
            // list must not generate one column per property.
            this.AutoGenerateColumns = false;
            this.EnableColumnsSelection = true;
            this.DoubleBuffered = true;

            // If the constructing thread has no current context, a WinForms context is created
            // here, so syncCtx is never null for the later SafePost and SafeSend calls.
            this.syncCtx = SynchronizationContext.Current;
            if (this.syncCtx == null)
            {
                this.syncCtx = new WindowsFormsSynchronizationContext();
            }

            // The helper is given the grid in Init, receives the help prefix later through
            // VSSHelpPrefix, and is disposed in Dispose.
            this.gridContextMenuHelper = new GridContextMenuHelper();
            this.gridContextMenuHelper.Init(this);

            // Every unbound metric column gets its text from this handler, which reads the
            // controller's dictionaries cell by cell.
            this.CellFormatting += this.dataGrid_CellFormatting;

            this.UnboundExportableColumns = new List<IUnboundColumnData>();

            // Parenting the progress control to the grid makes it draw over the rows; it stays
            // hidden until one of the ShowProgress methods runs.
            this.prgBarWait.Parent = this;
            // A user stop on the progress control is forwarded to the controller through
            // prgBarWait_Stopped.
            this.prgBarWait.Stopped += this.prgBarWait_Stopped;

            this.columnSetWrapper = new ColumnSetWrapperWinForms(this);

            // Constructed last, after every field the view exposes has been set, because the
            // controller is given this grid as its view.
            this.controller = new DataGridViewExController(this);
        }

        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public string VSSHelpPrefix
        {
            get
            {
                return this.helpPrefix;
            }

            set
            {
                // The prefix is mirrored into the context menu helper, so the grid and its menus
                // always hold the same value.
                this.helpPrefix = value;
                this.gridContextMenuHelper.VSSHelpPrefix = value;
            }
        }

        private void prgBarWait_Stopped(object sender, EventArgs e)
        {
            // Only forwards the stop request; the grid itself ends no work.
            this.controller.PrgBarWait_Stopped();
        }

        /// <summary>
        /// When true, OnRowPostPaint draws a one-based, zero-padded number in each row header.
        /// </summary>
        public bool ShowRowNumbers { get; set; }

        public List<object> MandatoryColumns { get; set; }

        public bool EnableColumnsSelection { get; set; }

        public ContextMenuStrip RowContextMenu { get; set; }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public IPropertyInfoRetriever PropertyInfoRetriever
        {
            get
            {
                return this.propertyInfoRetriever;
            }

            set
            {
                this.propertyInfoRetriever = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The base control is disposed before the context menu helper. The field is nulled so
            // that a second Dispose call skips the helper.
            base.Dispose(disposing);

            if (this.gridContextMenuHelper != null)
            {
                this.gridContextMenuHelper.Dispose();
                this.gridContextMenuHelper = null;
            }
        }

        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            base.OnColumnAdded(e);

            // Runs for every added column, including those added by the metric groups, so all
            // headers end up centred.
            e.Column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// The setter discards any value, so the grid's context menu cannot be replaced through
        /// this property. Right-click menus on data cells come from RowContextMenu, shown in
        /// OnCellMouseDown.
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
            // A right click on a data cell while RowContextMenu is set selects that cell and opens
            // the menu; header cells have a negative index and skip this.
            if (e.Button == MouseButtons.Right && this.RowContextMenu != null)
            {
                // only if a data cell (not column headers)
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    if (e.Button == MouseButtons.Right)
                        this.SetCellContextMenu(e, this.RowContextMenu);
                }
            }

            // Row and column index both -1 mean the top-left corner cell; returning here keeps
            // that click away from the base handler.
            if (e.RowIndex == -1 && e.ColumnIndex == -1)
            {
                // click on the upper left cell of the DataGridView
                Debug.WriteLine("upper left cell click");

                // do nothing: the next base OnCellMouseDown would fire an exception
                return;
            }

            // ColumnIndex is not -1 for column headers and data cells alike, so RowIndex -1 tells
            // the headers apart. A left click on the header of a column whose Tag holds a string
            // raises that string as a help code.
            if (e.ColumnIndex != -1 && e.RowIndex == -1)
            {
                // a click on any column header, not upper left cell
                if (e.Button == MouseButtons.Left)
                {
                    string helpCode = this.Columns[e.ColumnIndex].Tag as string;
                    if (helpCode != null)
                        BrameVel.WinFormGui.ObjectModel.TheApp.Instance.RaiseVSSHelpEvent(helpCode);
                }
            }

            // Every other click, including the right click that just opened the row menu, still
            // reaches the base handler.
            base.OnCellMouseDown(e);
        }

        private void SetCellContextMenu(DataGridViewCellMouseEventArgs e, ContextMenuStrip contextMenu)
        {
            // Moving the current cell first makes the menu's commands act on the clicked cell.
            this.CurrentCell = this.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // The mouse position in the event is relative to the cell, so the cell's display
            // rectangle offset is added to get grid coordinates. For a cell at (100, 40) clicked
            // at (5, 3), the menu opens at (105, 43).
            Rectangle rc = this.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
            contextMenu.Show(this, new Point(rc.Left + e.X, rc.Top + e.Y));
        }
        
        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // Right clicks on column headers are swallowed, so they never reach base handling;
            // only other buttons go to the base.
            if (e.Button == MouseButtons.Right)
            {

            }
            else
                base.OnColumnHeaderMouseClick(e);
        }

        public void FireColumnVisibilityChanged()
        {
            // Nothing is raised when no handler is attached.
            if (this.ColumnVisibilityChanged != null)
            {
                this.ColumnVisibilityChanged(this, EventArgs.Empty);
            }
        }

        protected override void OnRowPostPaint(
            DataGridViewRowPostPaintEventArgs e)
        {
            if (this.ShowRowNumbers)
            {
                // Row numbers are one-based and left-padded with zeros to the digit count of
                // RowCount. With 250 rows, row index 6 shows as 007.
                string row = (e.RowIndex + 1).ToString(
                    System.Globalization.CultureInfo.CurrentCulture);
                while (row.Length < this.RowCount.ToString(
                    System.Globalization.CultureInfo.CurrentCulture).Length)
                {
                    row = "0" + row;
                }

                // The header width only ever grows. It is widened to the text width plus 20 pixels
                // when the number does not fit, and it is never shrunk when fewer rows remain.
                SizeF size = e.Graphics.MeasureString(row, this.Font);
                if (this.RowHeadersWidth < (int)(size.Width + 20))
                    this.RowHeadersWidth = (int)(size.Width + 20);

                Brush b = SystemBrushes.ControlText;
                // The number is drawn 15 pixels from the row's left edge and centred vertically
                // within the row's height.
                e.Graphics.DrawString(row, this.Font, b, e.RowBounds.Location.X + 15,
                    e.RowBounds.Location.Y + ((e.RowBounds.Height - size.Height) / 2));
            }

            // Base painting runs after the number has been drawn.
            base.OnRowPostPaint(e);
        }

        /// <summary>
        /// Binds a column-sortable list to the DataGridView.
        /// </summary>
        /// <typeparam name="T">the generic type</typeparam>
        /// <param name="list">the list to be bound</param>
        /// <param name="context">export context</param>
        [SuppressMessage("Microsoft.Design", 
            "CA1062:Validate arguments of public methods", 
            MessageId = "0")]
        public void SortableBind<T>(IEnumerable<T> list, 
            ExportContext context = null) where T : class
        {
            // A new sorter is built for T on every bind, so sort state from an earlier binding is
            // not carried over.
            var cs = new ColumnSorter<T>(this);
            this.columnSorter = cs;

            // The handlers need the URL provider to tie rows to dictionary entries. Without one,
            // all five handler properties keep whatever an earlier bind set, or stay null.
            if (this.Controller.UrlProvider != null)
            {
                // Each handler pairs the shared sorter with a comparer builder that looks up a
                // row's metrics, by URL, in that family's dictionary.
                var comparerBuilder = new SearchAnalyticsColumnComparerBuilder<T>(
                    this.Controller.UrlProvider, this.controller.DicSearchAnalytics);
                this.SearchAnalyticsColumnsHandler =
                    new SearchAnalyticsColumnsHandler<T>(cs, comparerBuilder);

                var gscUrlInspectionComparerBuilder = new GSCUrlInspectionColumnComparerBuilder<T>(
                    this.Controller.UrlProvider, this.controller.DicGSCUrlInspection);
                this.GSCUrlInspectionColumnsHandler =
                    new GSCUrlInspectionColumnsHandler<T>(cs, gscUrlInspectionComparerBuilder);

                var gIndexingAPIComparerBuilder = new GIndexingAPIColumnComparerBuilder<T>(
                    this.Controller.UrlProvider, this.controller.DicGIndexingAPI);
                this.GIndexingAPIColumnsHandler = new GIndexingAPIColumnsHandler<T>(cs, gIndexingAPIComparerBuilder);

                var bwtComparerBuilder = new BwtTrafficColumnComparerBuilder<T>(
                    this.Controller.UrlProvider, this.controller.DicBwtTraffic);
                this.BwtTrafficColumnsHandler =
                    new BwtTrafficColumnHandler<T>(cs, bwtComparerBuilder);

                var mozscapeComparerBuilder = new MozscapeColumnComparerBuilder<T>(
                    this.Controller.UrlProvider, this.controller.DicMozscape);
                this.MozscapeColumnsHandler =
                    new MozscapeColumnsHandler<T>(cs, mozscapeComparerBuilder);

            }

            // Binding runs through the captured context with SafePost, whereas AddItem and
            // RemoveItem use SafeSend. ColumnSorterHelper.BindSortableGrid receives the grid and
            // the list.
            SynchronizationContextTrait.SafePost(
                this.syncCtx,
                obj => ColumnSorterHelper.BindSortableGrid(this, list),
                null);

            // The export context is stored on the controller after the bind has been handed to
            // SafePost; null is stored when the caller passes none.
            this.controller.Context = context;
        }

        public void AddItem<T>(T item)
        {
            // The edit runs through the captured context with SafeSend. If DataSource is not a
            // SortableSearchableList of exactly T, for example before SortableBind, the item is
            // dropped without error.
            SynchronizationContextTrait.SafeSend(
                this.syncCtx,
                obj =>
                {
                    SortableSearchableList<T> list = this.DataSource as SortableSearchableList<T>;
                    if (list != null)
                        list.Add(item);
                },
                null);
        }

        public void RemoveItem<T>(T item)
        {
            // Same pattern as AddItem: removal happens only when DataSource is a
            // SortableSearchableList of exactly T.
            SynchronizationContextTrait.SafeSend(
                this.syncCtx,
                obj =>
                {
                    SortableSearchableList<T> list = this.DataSource as SortableSearchableList<T>;
                    if (list != null)
                        list.Remove(item);
                },
                null);
        }

        #region Visual designer code
        /// <summary>
        /// Creates the progress control hidden, stoppable and at 0 percent; only the ShowProgress
        /// methods make it visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.prgBarWait = new BrameVel.WinFormGui.Controls.SplitProgress();

            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();

            // prgBarWait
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
        #endregion

        /// <summary>
        /// Creates the unbounded column exporter.
        /// </summary>
        /// <typeparam name="T">the generic type</typeparam>
        /// <param name="unboundColumnData">the unbound column</param>
        /// <returns>a column exporter</returns>
        [SuppressMessage("Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0")]
        public IColumnExporter<T> CreateUnboundedColumnExporter<T>(IUnboundColumnData unboundColumnData)
        {
            // The argument is tested against each unbound family type; anything else, including
            // null, yields null.
            var columnSearchAnalytics = unboundColumnData as SearchAnalyticsColumnData;
            var columnBwtTraffic = unboundColumnData as BwtTrafficColumnData;
            var columnMoz = unboundColumnData as MozscapeColumnData;
            var columnGscUrlInspection = unboundColumnData as GSCUrlInspectionColumnData;
            var columnGIndexingAPI = unboundColumnData as GIndexingAPIColumnData;

            if (columnSearchAnalytics == null
                && columnBwtTraffic == null 
                && columnMoz == null
                && columnGscUrlInspection == null
                && columnGIndexingAPI == null)
                return null;

            UnboundColumnData columnDataUnboundFamily = null;
            ICellValueProvider<T> valueProvider = null;

            // The first matching family wins. Each builds a value provider from its row type, the
            // controller's dictionary for that family and the column's lambda, so exports read the
            // same per-URL data the grid shows. A MozscapeColumnData, for instance, reads
            // UrlMetricsResponseRow values from DicMozscape.
            if (columnSearchAnalytics != null)
            {
                valueProvider = new UnboundedColumnCellValueProvider<T, SearchAnalyticsRow>(
                    this.Controller.UrlProvider, this.controller.DicSearchAnalytics,
                    columnSearchAnalytics.Func);

                columnDataUnboundFamily = columnSearchAnalytics;
            }
            else if (columnBwtTraffic != null)
            {
                valueProvider = new UnboundedColumnCellValueProvider<T, PageTrafficInfo>(
                    this.Controller.UrlProvider, this.controller.DicBwtTraffic,
                    columnBwtTraffic.Func);

                columnDataUnboundFamily = columnBwtTraffic;
            }
            else if (columnMoz != null)
            {
                valueProvider = new UnboundedColumnCellValueProvider<T, UrlMetricsResponseRow>(
                    this.Controller.UrlProvider, this.controller.DicMozscape,
                    columnMoz.Func);

                columnDataUnboundFamily = columnMoz;
            }
            else if (columnGscUrlInspection != null)
            {
                valueProvider = new UnboundedColumnCellValueProvider<T, GSCUrlInspectionRow>(
                    this.Controller.UrlProvider, this.controller.DicGSCUrlInspection,
                    columnGscUrlInspection.Func);

                columnDataUnboundFamily = columnGscUrlInspection;
            }
            else if (columnGIndexingAPI != null)
            {
                valueProvider = new UnboundedColumnCellValueProvider<T, GIndexingAPIRow>(
                    this.Controller.UrlProvider, this.controller.DicGIndexingAPI,
                    columnGIndexingAPI.Func);

                columnDataUnboundFamily = columnGIndexingAPI;
            }

            if (valueProvider == null || columnDataUnboundFamily == null)
                return null;

            // The exporter's column type comes from the grid column's ValueType; no Format or Tag
            // is set here, unlike bound exporters.
            IColumnExporter<T> columnExporter = new ColumnExporter<T>(columnDataUnboundFamily.Column, valueProvider)
            {
                ColType = columnDataUnboundFamily.Column.ValueType
            };

            return columnExporter;
        }

        /// <summary>
        /// Creates the column exporter.
        /// </summary>
        /// <typeparam name="T">the generic type</typeparam>
        /// <param name="col">the bound column</param>
        /// <returns>a column exporter</returns>
        [SuppressMessage("Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0")]
        public IColumnExporter<T> CreateBoundedColumnExporter<T>(IColumnWrapper col)
        {
            // NativeColumn must be a DataGridViewColumn, otherwise this cast throws
            // InvalidCastException.
            var nativeColumn = (DataGridViewColumn)col.NativeColumn;
            Type type = typeof(T);
            string columnName = col.DataPropertyName;
            // The property is looked up by the column's DataPropertyName on T through the
            // replaceable retriever; the value provider then reads that property from each item.
            System.Reflection.PropertyInfo pi = this.propertyInfoRetriever.RetrievePropertyInfo(columnName, type);
            var valueProvider = new BoundedColumnCellValueProvider<T>(pi);
            // Type, format and tag are copied from the wrapper, so the export keeps the column's
            // display settings.
            var columnExporter = new ColumnExporter<T>(nativeColumn, valueProvider)
            {
                ColType = col.ItsType,
                Format = col.Format,
                Tag = col.Tag
            };
            
            return columnExporter;
        }

        private GridContextMenuHelper gridContextMenuHelper;

        private SplitProgress prgBarWait;

        /// <summary>
        /// All three exports are carried out by the controller, which received the export context
        /// in SortableBind.
        /// </summary>
        public void ExportToCsv()
        {
            this.controller.ExportToCsv();
        }

        public void ExportToExcel()
        {
            this.controller.ExportToExcel();
        }

        public void ExportToGoogleDrive()
        {
            this.controller.ExportToGoogleDrive();
        }

        public IntPtr GetFormHandle()
        {
            // The Handle is read through SafeGui.SafeSendReturnValue; reading Control.Handle
            // creates the window handle if it does not exist yet.
            return SafeGui.SafeSendReturnValue(() => this.Handle, false);
        }

        public void ShowFindInGridDialog()
        {
            DataGridView grid = this;
            // The find dialog is modal over this grid and is disposed once it closes.
            using (var frmFind = new FindInGridDialog(grid))
                frmFind.ShowDialog(grid);
        }

        /// <summary>
        /// These wrappers await the controller, so exceptions from the controller surface to
        /// whoever awaits them.
        /// </summary>
        public async System.Threading.Tasks.Task AddGSearchAnalyticsData()
        {
            await this.controller.AddGSearchAnalyticsData();
        }

        public async System.Threading.Tasks.Task AddGSCUrlInspectionData(bool skipInspected)
        {
            // skipInspected is passed through unchanged, and the controller's two further
            // arguments are given as null.
            await this.controller.AddGSCUrlInspectionData(skipInspected, null, null);
        }

        public async System.Threading.Tasks.Task AddGIndexingAPIData()
        {
            await this.controller.AddGIndexingAPIData(null);
        }

        #region IDataGridViewExView
        GscTokenHolder IDataGridViewExView.GetGwtAccessToken()
        {
            const bool noInteractiveLogin = false;
            // The grid is passed as the owner window together with the constant, and the returned
            // holder is handed back unchanged.
            return GOAuthHelper.GetGwtAccessToken(this, noInteractiveLogin);
        }

        SearchAnalyticsCriteria IDataGridViewExView.AskSearchAnalyticsCriteria(
            WebmasterToolsService wts, SearchAnalyticsCriteria latestSaCriteria)
        {
            // The dialog is prefilled with the service, the preferred site and the last criteria.
            // Any result other than OK returns null, and the chosen criteria are read before the
            // form is disposed.
            DialogResult dr;
            SearchAnalyticsCriteria ret = null;
            using (var fmr = new GwtSearchAnalyticsSettingsForm())
            {
                fmr.GscService = wts;
                fmr.PreferredSiteProperty = this.GwtPreferredSiteProperty;
                fmr.SetLatesCriteria(latestSaCriteria);
                dr = fmr.ShowDialog(this);
                if (dr != DialogResult.OK)
                    return null;

                ret = fmr.Criteria;
            }

            return ret;
        }

        string IDataGridViewExView.AskGSCProperty(WebmasterToolsService wts)
        {
            // Always returns null; no property is asked for here.
            return null;
        }

        /// <summary>
        /// Marquee mode with percentage-only text; stopping is allowed only when the caller passes
        /// canStop as true.
        /// </summary>
        void IDataGridViewExView.ShowProgressMarqueeProcess(bool canStop = false)
        {
            this.prgBarWait.SetProgressStyle(SplitProgressController.ProgressStyle.Marquee);
            this.prgBarWait.CanStopProcessing = canStop;
            this.prgBarWait.CenterInParent();
            this.prgBarWait.BringToFront();
            this.prgBarWait.ShowPercentageOnly = true;
            this.prgBarWait.Show();
        }

        void IDataGridViewExView.HideProgress()
        {
            this.prgBarWait.Hide();
        }

        /// <summary>
        /// IsUiDisposed and IsUiReady let the controller check the control before touching it;
        /// IsUiReady is false until the window handle exists.
        /// </summary>
        bool IDataGridViewExView.IsUiDisposed
        {
            get { return this.IsDisposed; }
        }

        bool IDataGridViewExView.IsUiReady => this.IsHandleCreated;

        bool IDataGridViewExView.AreSearchAnalyticsColumnsAlreadyThere()
        {
            // The group field doubles as the marker: it is non-null exactly after
            // AddSearchAnalyticsColumns has run once.
            return this.saColumnGroup != null;
        }

        ISaColumnGroupW saColumnGroup;

        #region New SA grid columns style
        void IDataGridViewExView.AddSearchAnalyticsColumns()
        {
            // Creates a fresh group and appends its four columns at the end of the grid. A second
            // call appends another four and replaces the group field.
            this.saColumnGroup = SaColumnGroupW.CreateGSearchAnalyticsColumns(this);
            this.Columns.Add(this.saColumnGroup.Clicks);
            this.Columns.Add(this.saColumnGroup.Impressions);
            this.Columns.Add(this.saColumnGroup.CTR);
            this.Columns.Add(this.saColumnGroup.Position);
        }
        #endregion

        /// <summary>
        /// Requires AddSearchAnalyticsColumns to have run first, since every entry reads a column
        /// from saColumnGroup.
        /// </summary>
        void IDataGridViewExView.AddSaColumnsToUnboundExportableList(bool saColumnsAlreadyThere)
        {
            // New GridSettings style.
            // These lambdas are now placed only here
            // and not in the ColumnsGSMovable constructor.
            var lambdas = new List<IUnboundColumnData>();
            
            // Each entry pairs a grid column with a lambda that converts the row's metric to
            // double for export.
            lambdas.Add(new SearchAnalyticsColumnData
            {
                Column = this.saColumnGroup.Clicks,
                Func = (SearchAnalyticsRow x) => (double)x.Clicks
            });

            lambdas.Add(new SearchAnalyticsColumnData
            {
                Column = this.saColumnGroup.Impressions,
                Func = (SearchAnalyticsRow x) => (double)x.Impressions
            });

            lambdas.Add(new SearchAnalyticsColumnData
            {
                Column = this.saColumnGroup.CTR,
                Func = (SearchAnalyticsRow x) => (double)x.CTR
            });

            lambdas.Add(new SearchAnalyticsColumnData
            {
                Column = this.saColumnGroup.Position,
                Func = (SearchAnalyticsRow x) => (double)x.Position
            });

            // The Clicks column serves as the marker for the whole family: if any entry already
            // matches it, none of the four are added again.
            if (this.UnboundExportableColumns.Find(x => x.MatchesColumn(this.saColumnGroup.Clicks)) == null)
            {
                this.UnboundExportableColumns.AddRange(lambdas);
            }

            // The handler is told only when the columns were newly added and SortableBind has
            // built a handler.
            if (!saColumnsAlreadyThere && this.SearchAnalyticsColumnsHandler != null)
            {
                this.SearchAnalyticsColumnsHandler.HandleSearchAnalyticsColumns(lambdas);
            }
        }

        bool IDataGridViewExView.AreGSCUrlInspectionColumnsAlreadyThere()
        {
            return this.gscUrlInspectionColumnGroup != null;
        }

        /// <summary>
        /// Non-null once AddGSCUrlInspectionColumns has run; its fifteen columns are also matched
        /// by index in the formatting handler.
        /// </summary>
        IGSCUrlInspectionColumnGroupW gscUrlInspectionColumnGroup;

        void IDataGridViewExView.AddGSCUrlInspectionColumns()
        {
            // A second call appends fifteen more columns and replaces the group.
            this.gscUrlInspectionColumnGroup = GSCUrlInspectionColumnGroupW.CreateGSCUrlInspectionColumns(this);

            this.Columns.Add(this.gscUrlInspectionColumnGroup.Verdict);
            this.Columns.Add(this.gscUrlInspectionColumnGroup.IndexingState);
            this.Columns.Add(this.gscUrlInspectionColumnGroup.PageFetchState);
            this.Columns.Add(this.gscUrlInspectionColumnGroup.CoverageState);
            this.Columns.Add(this.gscUrlInspectionColumnGroup.CrawledAs);
            this.Columns.Add(this.gscUrlInspectionColumnGroup.UserCanonical);
            this.Columns.Add(this.gscUrlInspectionColumnGroup.GoogleCanonical);
            this.Columns.Add(this.gscUrlInspectionColumnGroup.LastCrawlTime);
            this.Columns.Add(this.gscUrlInspectionColumnGroup.AmpIssues);
            this.Columns.Add(this.gscUrlInspectionColumnGroup.AmpVerdict);
            this.Columns.Add(this.gscUrlInspectionColumnGroup.MobileUsability);
            this.Columns.Add(this.gscUrlInspectionColumnGroup.MobileUsabilityIssues);
            this.Columns.Add(this.gscUrlInspectionColumnGroup.RichResults);
            this.Columns.Add(this.gscUrlInspectionColumnGroup.RichResultsMessages);
            this.Columns.Add(this.gscUrlInspectionColumnGroup.RichResultsTypes);
        }

        /// <summary>
        /// Requires AddGSCUrlInspectionColumns to have run. These lambdas return the row's values
        /// as they are, with no conversion to double.
        /// </summary>
        void IDataGridViewExView.AddGSCUrlInspectionColumnsToUnboundExportableList(bool gscUrlInspectionColumnsAlreadyThere)
        {
            var lambdas = new List<IUnboundColumnData>();

            lambdas.Add(new GSCUrlInspectionColumnData
            {
                Column = this.gscUrlInspectionColumnGroup.AmpIssues,
                Func = (GSCUrlInspectionRow x) => x.AmpIssues
            });

            lambdas.Add(new GSCUrlInspectionColumnData
            {
                Column = this.gscUrlInspectionColumnGroup.AmpVerdict,
                Func = (GSCUrlInspectionRow x) => x.AmpVerdict
            });

            lambdas.Add(new GSCUrlInspectionColumnData
            {
                Column = this.gscUrlInspectionColumnGroup.CoverageState,
                Func = (GSCUrlInspectionRow x) => x.CoverageState
            });

            lambdas.Add(new GSCUrlInspectionColumnData
            {
                Column = this.gscUrlInspectionColumnGroup.CrawledAs,
                Func = (GSCUrlInspectionRow x) => x.CrawledAs
            });

            lambdas.Add(new GSCUrlInspectionColumnData
            {
                Column = this.gscUrlInspectionColumnGroup.GoogleCanonical,
                Func = (GSCUrlInspectionRow x) => x.GoogleCanonical
            });

            lambdas.Add(new GSCUrlInspectionColumnData
            {
                Column = this.gscUrlInspectionColumnGroup.IndexingState,
                Func = (GSCUrlInspectionRow x) => x.IndexingState
            });

            lambdas.Add(new GSCUrlInspectionColumnData
            {
                Column = this.gscUrlInspectionColumnGroup.LastCrawlTime,
                Func = (GSCUrlInspectionRow x) => x.LastCrawlTime
            });

            lambdas.Add(new GSCUrlInspectionColumnData
            {
                Column = this.gscUrlInspectionColumnGroup.MobileUsability,
                Func = (GSCUrlInspectionRow x) => x.MobileUsability
            });

            lambdas.Add(new GSCUrlInspectionColumnData
            {
                Column = this.gscUrlInspectionColumnGroup.MobileUsabilityIssues,
                Func = (GSCUrlInspectionRow x) => x.MobileUsabilityIssues
            });

            lambdas.Add(new GSCUrlInspectionColumnData
            {
                Column = this.gscUrlInspectionColumnGroup.PageFetchState,
                Func = (GSCUrlInspectionRow x) => x.PageFetchState
            });

            lambdas.Add(new GSCUrlInspectionColumnData
            {
                Column = this.gscUrlInspectionColumnGroup.RichResults,
                Func = (GSCUrlInspectionRow x) => x.RichResults
            });

            lambdas.Add(new GSCUrlInspectionColumnData
            {
                Column = this.gscUrlInspectionColumnGroup.RichResultsMessages,
                Func = (GSCUrlInspectionRow x) => x.RichResultsMessages
            });

            lambdas.Add(new GSCUrlInspectionColumnData
            {
                Column = this.gscUrlInspectionColumnGroup.RichResultsTypes,
                Func = (GSCUrlInspectionRow x) => x.RichResultsTypes
            });

            lambdas.Add(new GSCUrlInspectionColumnData
            {
                Column = this.gscUrlInspectionColumnGroup.UserCanonical,
                Func = (GSCUrlInspectionRow x) => x.UserCanonical
            });

            lambdas.Add(new GSCUrlInspectionColumnData
            {
                Column = this.gscUrlInspectionColumnGroup.Verdict,
                Func = (GSCUrlInspectionRow x) => x.Verdict
            });

            // Unbound family columns need not to go through a CatalogGrid like bound columns.
            // Instead, they're stored in a list for later use at exportation time.
            if (this.UnboundExportableColumns.Find(x => x.MatchesColumn(this.gscUrlInspectionColumnGroup.Verdict)) == null)
            {
                this.UnboundExportableColumns.AddRange(lambdas);
            }

            // As with the other families, the handler is told only about newly added columns, and
            // only if SortableBind created it.
            if (!gscUrlInspectionColumnsAlreadyThere && this.GSCUrlInspectionColumnsHandler != null)
            {
                this.GSCUrlInspectionColumnsHandler.HandleGSCUrlInspectionColumns(lambdas);
            }
        }

        bool IDataGridViewExView.AreGIndexingAPIColumnsAlreadyThere()
        {
            return this.gIndexingAPIColumnGroup != null;
        }

        /// <summary>
        /// Non-null once AddGIndexingAPIColumns has run; this family consists of a single Verdict
        /// column.
        /// </summary>
        IGIndexingAPIColumnGroupW gIndexingAPIColumnGroup;

        void IDataGridViewExView.AddGIndexingAPIColumns()
        {
            this.gIndexingAPIColumnGroup = GIndexingAPIColumnGroupW.CreateGIndexingAPIColumns(this);

            this.Columns.Add(this.gIndexingAPIColumnGroup.Verdict);
        }

        /// <summary>
        /// Requires AddGIndexingAPIColumns to have run; Verdict is both the only entry and the
        /// duplicate marker.
        /// </summary>
        void IDataGridViewExView.AddGIndexingAPIColumnsToUnboundExportableList(bool gIndexingAPIColumnsAlreadyThere)
        {
            var lambdas = new List<IUnboundColumnData>();

            lambdas.Add(new GIndexingAPIColumnData
            {
                Column = this.gIndexingAPIColumnGroup.Verdict,
                Func = (GIndexingAPIRow x) => x.Verdict
            });

            // Unbound family columns need not to go through a CatalogGrid like bound columns.
            // Instead, they're stored in a list for later use at exportation time.
            if (this.UnboundExportableColumns.Find(x => x.MatchesColumn(this.gIndexingAPIColumnGroup.Verdict)) == null)
            {
                this.UnboundExportableColumns.AddRange(lambdas);
            }

            if (!gIndexingAPIColumnsAlreadyThere && this.GIndexingAPIColumnsHandler != null)
            {
                this.GIndexingAPIColumnsHandler.HandleGIndexingAPIColumns(lambdas);
            }
        }

        /// <summary>
        /// AddBwtData and AddMozscapeData return nothing to await, unlike the three Google data
        /// methods above.
        /// </summary>
        public void AddBwtData()
        {
            this.controller.AddBwtData();
        }

        /// <summary>
        /// Criteria are set and read through the form's presenter, which is reached by casting the
        /// form to its view interface. Cancelling leaves ret null.
        /// </summary>
        SearchTrafficCriteria IDataGridViewExView.AskBwtSearchTrafficCriteria(string bingApiKey, 
            SearchTrafficCriteria latestBwtCriteria)
        {
            SearchTrafficCriteria ret = null;
            using (var frm = new BwtSearchTrafficSettingsForm())
            {
                var presenter = ((IBwtSearchTrafficSettingsFormView)frm).Controller;
                presenter.PreferredSite = this.GwtPreferredSiteProperty;
                presenter.SetLatestCriteria(latestBwtCriteria);
                if (frm.ShowDialog(this) == DialogResult.OK)
                    ret = presenter.Criteria;
            }

            return ret;
        }

        bool IDataGridViewExView.AreBwtColumnsAlreadyThere()
        {
            return this.bwtColumnGroup != null;
        }

        IBwtColumnGroupW bwtColumnGroup;

        void IDataGridViewExView.AddBwtTrafficColumns()
        {
            // Five columns: average click and average impression positions come in addition to
            // clicks, impressions and CTR.
            this.bwtColumnGroup = BwtColumnGroupW.CreateBwtTrafficColumn(this);
            this.Columns.Add(this.bwtColumnGroup.Clicks);
            this.Columns.Add(this.bwtColumnGroup.Impressions);
            this.Columns.Add(this.bwtColumnGroup.CTR);
            this.Columns.Add(this.bwtColumnGroup.AvgClickPosition);
            this.Columns.Add(this.bwtColumnGroup.AvgImpressionPosition);
        }

        /// <summary>
        /// Requires AddBwtTrafficColumns to have run. Every call appends all five entries with no
        /// marker lookup, and it informs the handler whenever SortableBind built one.
        /// </summary>
        void IDataGridViewExView.AddBwtColumnsToUnboundExportableList()
        {
            // New GridSettings style.
            // These lambdas are now placed only here
            // and not in the ColumnsGSMovable constructor.
            var lambdas = new List<IUnboundColumnData>();
            // Clicks and Impressions are cast to double; CTR and the two positions are returned as
            // they are.
            lambdas.Add(new BwtTrafficColumnData
            {
                Column = this.bwtColumnGroup.Clicks,
                Func = (PageTrafficInfo x) => (double)x.Clicks
            });

            lambdas.Add(new BwtTrafficColumnData
            {
                Column = this.bwtColumnGroup.Impressions,
                Func = (PageTrafficInfo x) => (double)x.Impressions
            });

            lambdas.Add(new BwtTrafficColumnData
            {
                Column = this.bwtColumnGroup.CTR,
                Func = (PageTrafficInfo x) => x.CTR
            });

            lambdas.Add(new BwtTrafficColumnData
            {
                Column = this.bwtColumnGroup.AvgClickPosition,
                Func = (PageTrafficInfo x) => x.AvgClickPosition
            });

            lambdas.Add(new BwtTrafficColumnData
            {
                Column = this.bwtColumnGroup.AvgImpressionPosition,
                Func = (PageTrafficInfo x) => x.AvgImpressionPosition
            });

            this.UnboundExportableColumns.AddRange(lambdas);

            if (this.BwtTrafficColumnsHandler != null)
            {
                this.BwtTrafficColumnsHandler.HandlesColumns(lambdas);
            }
        }

        /// <summary>
        /// Runs for every painted cell. Header cells, and every cell while the controller has no
        /// URL provider, keep the default formatting.
        /// </summary>
        private void dataGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            int columnIndex = e.ColumnIndex;
            if (columnIndex == -1 || e.RowIndex == -1)
                return;

            if (this.Controller.UrlProvider == null)
                return;

            // Each group branch compares the cell's column with that group's current column
            // indexes, and the first group that matches handles the cell.
            if (this.saColumnGroup != null
                && (
                columnIndex == this.saColumnGroup.Clicks.Index
                || columnIndex == this.saColumnGroup.Impressions.Index
                || columnIndex == this.saColumnGroup.CTR.Index
                || columnIndex == this.saColumnGroup.Position.Index))
            {
                // The cell is blanked and marked formatted before the lookup, so a row with no
                // metrics for its URL shows an empty cell instead of any underlying value.
                e.Value = string.Empty;
                e.FormattingApplied = true;
                DataGridViewRow row = this.Rows[e.RowIndex];
                // Rows are linked to metrics only through the encoded URL of the bound item, which
                // is the dictionary key.
                string itemUrlEncoded = this.Controller.UrlProvider.GetItemUrlEncoded(row.DataBoundItem);

                SearchAnalyticsRow saRow;
                if (!this.controller.DicSearchAnalytics.TryGetValue(itemUrlEncoded, out saRow))
                    return;

                // Numbers use the column's own format and the current culture; with a format of N0
                // under en-US, 1234 clicks show as 1,234.
                string format = this.Columns[columnIndex].DefaultCellStyle.Format;
                if (columnIndex == this.saColumnGroup.Clicks.Index)
                {
                    e.Value = saRow.Clicks.ToString(
                        format, System.Globalization.CultureInfo.CurrentCulture);
                }
                else if (columnIndex == this.saColumnGroup.Impressions.Index)
                {
                    e.Value = saRow.Impressions.ToString(
                        format, System.Globalization.CultureInfo.CurrentCulture);
                }
                else if (columnIndex == this.saColumnGroup.CTR.Index)
                {
                    e.Value = saRow.CTR.ToString(
                        format, System.Globalization.CultureInfo.CurrentCulture);
                }
                else if (columnIndex == this.saColumnGroup.Position.Index)
                {
                    e.Value = saRow.Position.ToString(
                        format, System.Globalization.CultureInfo.CurrentCulture);
                }
            }
            else if (this.gscUrlInspectionColumnGroup != null
                && (
                columnIndex == this.gscUrlInspectionColumnGroup.Verdict.Index
                || columnIndex == this.gscUrlInspectionColumnGroup.IndexingState.Index
                || columnIndex == this.gscUrlInspectionColumnGroup.PageFetchState.Index
                || columnIndex == this.gscUrlInspectionColumnGroup.CoverageState.Index
                || columnIndex == this.gscUrlInspectionColumnGroup.CrawledAs.Index
                || columnIndex == this.gscUrlInspectionColumnGroup.UserCanonical.Index
                || columnIndex == this.gscUrlInspectionColumnGroup.GoogleCanonical.Index
                || columnIndex == this.gscUrlInspectionColumnGroup.LastCrawlTime.Index
                || columnIndex == this.gscUrlInspectionColumnGroup.AmpIssues.Index
                || columnIndex == this.gscUrlInspectionColumnGroup.AmpVerdict.Index
                || columnIndex == this.gscUrlInspectionColumnGroup.MobileUsability.Index
                || columnIndex == this.gscUrlInspectionColumnGroup.MobileUsabilityIssues.Index
                || columnIndex == this.gscUrlInspectionColumnGroup.RichResults.Index
                || columnIndex == this.gscUrlInspectionColumnGroup.RichResultsMessages.Index
                || columnIndex == this.gscUrlInspectionColumnGroup.RichResultsTypes.Index))
            {
                e.Value = string.Empty;
                e.FormattingApplied = true;
                DataGridViewRow row = this.Rows[e.RowIndex];
                string itemUrlEncoded = this.Controller.UrlProvider.GetItemUrlEncoded(row.DataBoundItem);

                GSCUrlInspectionRow gscUrlInspectionRow;
                if (!this.controller.DicGSCUrlInspection.TryGetValue(itemUrlEncoded, out gscUrlInspectionRow))
                    return;

                string format = this.Columns[columnIndex].DefaultCellStyle.Format;
                // Text values are shown as they are, with null shown as an empty string.
                if (columnIndex == this.gscUrlInspectionColumnGroup.AmpIssues.Index)
                {
                    e.Value = gscUrlInspectionRow.AmpIssues == null ? string.Empty : gscUrlInspectionRow.AmpIssues;
                }
                else if (columnIndex == this.gscUrlInspectionColumnGroup.AmpVerdict.Index)
                {
                    e.Value = gscUrlInspectionRow.AmpVerdict == null ? string.Empty : gscUrlInspectionRow.AmpVerdict;
                }
                else if (columnIndex == this.gscUrlInspectionColumnGroup.CoverageState.Index)
                {
                    e.Value = gscUrlInspectionRow.CoverageState == null ? string.Empty : gscUrlInspectionRow.CoverageState;
                }
                else if (columnIndex == this.gscUrlInspectionColumnGroup.CrawledAs.Index)
                {
                    e.Value = gscUrlInspectionRow.CrawledAs == null ? string.Empty : gscUrlInspectionRow.CrawledAs;
                }
                else if (columnIndex == this.gscUrlInspectionColumnGroup.GoogleCanonical.Index)
                {
                    e.Value = gscUrlInspectionRow.GoogleCanonical == null ? string.Empty : gscUrlInspectionRow.GoogleCanonical;
                }
                else if (columnIndex == this.gscUrlInspectionColumnGroup.IndexingState.Index)
                {
                    e.Value = gscUrlInspectionRow.IndexingState == null ? string.Empty : gscUrlInspectionRow.IndexingState;
                }
                else if (columnIndex == this.gscUrlInspectionColumnGroup.LastCrawlTime.Index)
                {
                    // Last crawl time uses the F pattern, full long date and long time, of the
                    // current UI culture rather than the culture used by the numeric columns.
                    e.Value = gscUrlInspectionRow.LastCrawlTime == null ? string.Empty :
                        string.Format(System.Globalization.CultureInfo.CurrentUICulture, "{0:F}", gscUrlInspectionRow.LastCrawlTime);
                }
                else if (columnIndex == this.gscUrlInspectionColumnGroup.MobileUsability.Index)
                {
                    e.Value = gscUrlInspectionRow.MobileUsability == null ? string.Empty : gscUrlInspectionRow.MobileUsability;
                }
                else if (columnIndex == this.gscUrlInspectionColumnGroup.MobileUsabilityIssues.Index)
                {
                    e.Value = gscUrlInspectionRow.MobileUsabilityIssues == null ? string.Empty : gscUrlInspectionRow.MobileUsabilityIssues;
                }
                else if (columnIndex == this.gscUrlInspectionColumnGroup.PageFetchState.Index)
                {
                    e.Value = gscUrlInspectionRow.PageFetchState == null ? string.Empty : gscUrlInspectionRow.PageFetchState;
                }
                else if (columnIndex == this.gscUrlInspectionColumnGroup.RichResults.Index)
                {
                    e.Value = gscUrlInspectionRow.RichResults == null ? string.Empty : gscUrlInspectionRow.RichResults;
                }
                else if (columnIndex == this.gscUrlInspectionColumnGroup.RichResultsMessages.Index)
                {
                    e.Value = gscUrlInspectionRow.RichResultsMessages == null ? string.Empty : gscUrlInspectionRow.RichResultsMessages;
                }
                else if (columnIndex == this.gscUrlInspectionColumnGroup.RichResultsTypes.Index)
                {
                    e.Value = gscUrlInspectionRow.RichResultsTypes == null ? string.Empty : gscUrlInspectionRow.RichResultsTypes;
                }
                else if (columnIndex == this.gscUrlInspectionColumnGroup.UserCanonical.Index)
                {
                    e.Value = gscUrlInspectionRow.UserCanonical == null ? string.Empty : gscUrlInspectionRow.UserCanonical;
                }
                else if (columnIndex == this.gscUrlInspectionColumnGroup.Verdict.Index)
                {
                    e.Value = gscUrlInspectionRow.Verdict == null ? string.Empty : gscUrlInspectionRow.Verdict;
                }
            }
            else if (this.gIndexingAPIColumnGroup != null 
                && columnIndex == this.gIndexingAPIColumnGroup.Verdict.Index)
            {
                // Same blank-first lookup, against the indexing dictionary; a null verdict shows
                // as empty.
                e.Value = string.Empty;
                e.FormattingApplied = true;
                DataGridViewRow row = this.Rows[e.RowIndex];
                string itemUrlEncoded = this.Controller.UrlProvider.GetItemUrlEncoded(row.DataBoundItem);

                GIndexingAPIRow gIndexingApiRow;
                if (!this.controller.DicGIndexingAPI.TryGetValue(itemUrlEncoded, out gIndexingApiRow))
                    return;

                string format = this.Columns[columnIndex].DefaultCellStyle.Format;
                if (columnIndex == this.gIndexingAPIColumnGroup.Verdict.Index)
                {
                    e.Value = gIndexingApiRow.Verdict == null ? string.Empty : gIndexingApiRow.Verdict;
                }
            }
            else if (this.bwtColumnGroup != null
                && (
                columnIndex == this.bwtColumnGroup.Clicks.Index
                || columnIndex == this.bwtColumnGroup.Impressions.Index
                || columnIndex == this.bwtColumnGroup.CTR.Index
                || columnIndex == this.bwtColumnGroup.AvgClickPosition.Index
                || columnIndex == this.bwtColumnGroup.AvgImpressionPosition.Index))
            {
                e.Value = string.Empty;
                e.FormattingApplied = true;
                DataGridViewRow row = this.Rows[e.RowIndex];
                string itemUrlEncoded = this.Controller.UrlProvider.GetItemUrlEncoded(row.DataBoundItem);

                PageTrafficInfo pageTrafficInfo;
                if (!this.controller.DicBwtTraffic.TryGetValue(itemUrlEncoded, out pageTrafficInfo))
                    return;

                string format = this.Columns[columnIndex].DefaultCellStyle.Format;
                if (columnIndex == this.bwtColumnGroup.Clicks.Index)
                {
                    e.Value = pageTrafficInfo.Clicks.ToString(
                        format, System.Globalization.CultureInfo.CurrentCulture);
                }
                else if (columnIndex == this.bwtColumnGroup.Impressions.Index)
                {
                    e.Value = pageTrafficInfo.Impressions.ToString(
                        format, System.Globalization.CultureInfo.CurrentCulture);
                }
                else if (columnIndex == this.bwtColumnGroup.CTR.Index)
                {
                    e.Value = pageTrafficInfo.CTR.ToString(
                        format, System.Globalization.CultureInfo.CurrentCulture);
                }
                else if (columnIndex == this.bwtColumnGroup.AvgClickPosition.Index)
                {
                    // The average click position may be absent, and then it shows as empty; the
                    // other Bing values are always formatted.
                    e.Value = pageTrafficInfo.AvgClickPosition == null ? string.Empty : (pageTrafficInfo.AvgClickPosition.Value.ToString(
                        format, System.Globalization.CultureInfo.CurrentCulture));
                }
                else if (columnIndex == this.bwtColumnGroup.AvgImpressionPosition.Index)
                {
                    e.Value = pageTrafficInfo.AvgImpressionPosition.ToString(
                        format, System.Globalization.CultureInfo.CurrentCulture);
                }
            }
            else if (this.mozColumnGroup != null
                && (
                columnIndex == this.mozColumnGroup.DomainAuthority.Index
                || columnIndex == this.mozColumnGroup.PageAuthority.Index
                || columnIndex == this.mozColumnGroup.Links.Index
                || columnIndex == this.mozColumnGroup.ExternalEquityLinks.Index))
            {
                // Moz metrics follow the same pattern against DicMozscape, with each number
                // formatted by its column's format.
                e.Value = string.Empty;
                e.FormattingApplied = true;
                DataGridViewRow row = this.Rows[e.RowIndex];
                string itemUrlEncoded = this.Controller.UrlProvider.GetItemUrlEncoded(row.DataBoundItem);

                UrlMetricsResponseRow mozRow;
                if (!this.controller.DicMozscape.TryGetValue(itemUrlEncoded, out mozRow))
                    return;

                string format = this.Columns[columnIndex].DefaultCellStyle.Format;
                if (columnIndex == this.mozColumnGroup.DomainAuthority.Index)
                {
                    e.Value = mozRow.DomainAuthority.ToString(
                        format, System.Globalization.CultureInfo.CurrentCulture);
                }
                else if (columnIndex == this.mozColumnGroup.PageAuthority.Index)
                {
                    e.Value = mozRow.PageAuthority.ToString(
                        format, System.Globalization.CultureInfo.CurrentCulture);
                }
                else if (columnIndex == this.mozColumnGroup.Links.Index)
                {
                    e.Value = mozRow.Links.ToString(
                        format, System.Globalization.CultureInfo.CurrentCulture);
                }
                else if (columnIndex == this.mozColumnGroup.ExternalEquityLinks.Index)
                {
                    e.Value = mozRow.ExternalEquityLinks.ToString(
                        format, System.Globalization.CultureInfo.CurrentCulture);
                }
            }
        }

        public void AddMozscapeData()
        {
            this.controller.AddMozscapeData();
        }

        void IDataGridViewExView.DoInvalidate()
        {
            // DoInvalidate only marks the grid for repainting, so formatting reruns on the next
            // paint; DoRefresh repaints at once.
            this.Invalidate();
        }

        void IDataGridViewExView.DoRefresh()
        {
            this.Refresh();
        }

        /// <summary>
        /// Non-null once AddMozscapeColumns has run, and used as the marker by
        /// AreMozColumnsAlreadyThere and the formatting handler.
        /// </summary>
        IMozColumnGroupW mozColumnGroup;

        /// <summary>
        /// Requires AddMozscapeColumns to have run. The list is typed as MozscapeColumnData, and
        /// AddRange accepts it through IEnumerable covariance.
        /// </summary>
        void IDataGridViewExView.AddMozColumnsToUnboundExportableList(bool mozColumnsAlreadyThere)
        {
            // New GridSettings style.
            // These lambdas are now placed only here
            // and not in the ColumnsGSMovable constructor.
            var lambdas = new List<MozscapeColumnData>();
            // DomainAuthority and PageAuthority are returned as they are; Links and
            // ExternalEquityLinks are cast to double.
            lambdas.Add(new MozscapeColumnData
            {
                Column = this.mozColumnGroup.DomainAuthority,
                Func = (UrlMetricsResponseRow x) => x.DomainAuthority
            });

            lambdas.Add(new MozscapeColumnData
            {
                Column = this.mozColumnGroup.PageAuthority,
                Func = (UrlMetricsResponseRow x) => x.PageAuthority
            });

            lambdas.Add(new MozscapeColumnData
            {
                Column = this.mozColumnGroup.Links,
                Func = (UrlMetricsResponseRow x) => (double)x.Links
            });

            lambdas.Add(new MozscapeColumnData
            {
                Column = this.mozColumnGroup.ExternalEquityLinks,
                Func = (UrlMetricsResponseRow x) => (double)x.ExternalEquityLinks
            });

            // Unbound family columns need not to go through a CatalogGrid like bound columns.
            // Instead, they're stored in a list for later use at exportation time.
            if (this.UnboundExportableColumns.Find(x => x.MatchesColumn(this.mozColumnGroup.DomainAuthority)) == null)
            {
                // Skipped when any entry already matches the DomainAuthority column, the family's
                // marker.
                this.UnboundExportableColumns.AddRange(lambdas);
            }

            if (!mozColumnsAlreadyThere && this.MozscapeColumnsHandler != null)
            {
                this.MozscapeColumnsHandler.HandleMozscapeColumns(lambdas);
            }
        }

        void IDataGridViewExView.AddMozscapeColumns()
        {
            // Four columns are appended in this order; a second call appends four more and
            // replaces the group.
            this.mozColumnGroup = MozColumnGroupW.CreateMozscapeColumns(this);
            this.Columns.Add(this.mozColumnGroup.DomainAuthority);
            this.Columns.Add(this.mozColumnGroup.PageAuthority);
            this.Columns.Add(this.mozColumnGroup.Links);
            this.Columns.Add(this.mozColumnGroup.ExternalEquityLinks);
        }

        /// <summary>
        /// Block mode with full text, and stopping always enabled.
        /// </summary>
        void IDataGridViewExView.ShowProgressStoppableProcess()
        {
            this.prgBarWait.SetProgressStyle(SplitProgressController.ProgressStyle.Blocks);
            this.prgBarWait.CanStopProcessing = true;
            this.prgBarWait.CenterInParent();
            this.prgBarWait.BringToFront();
            this.prgBarWait.ShowPercentageOnly = false;
            this.prgBarWait.Show();
        }

        MozCredentialsHolder IDataGridViewExView.GetMozCredentials()
        {
            // The form-based credential prompt is passed as a delegate to
            // MozscapeAuthFormController, together with the grid as owner.
            MozUtilsUI.GetMozCredentialsFromFormDelegate baseGetCredsDelegate =
                MozUtilsUI.GetMozCredentialsFromForm;

            MozCredentialsHolder credsHolder = MozscapeAuthFormController.GetMozCredentials(
                this,
                baseGetCredsDelegate);

            return credsHolder;
        }

        bool IDataGridViewExView.AreMozColumnsAlreadyThere()
        {
            return this.mozColumnGroup != null;
        }

        SplitProgressController IDataGridViewExView.GetProgressBar()
        {
            // Hands out the progress control's own controller rather than the control.
            return this.prgBarWait.Controller;
        }

        IList IDataGridViewExView.GetAllItems()
        {
            // Returns null when DataSource is not an IList, for example before any binding.
            return this.DataSource as IList;
        }
        #endregion

        /// <summary>
        /// Hidden from the designer; exposes the controller created in the constructor, which never
        /// changes.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public DataGridViewExController Controller
        {
            get
            {
                return this.controller;
            }
        }

        #region TEMP
        /// <summary>
        /// Counts the number of rows so far (including filtered ones).
        /// </summary>
        /// <returns>the number of rows</returns>
        public int GetNumRows()
        {
            // Counts every item in the data source, not only visible rows. An unbound grid gives
            // 0, and a DataSource that is not an IList throws on the cast.
            if (this.DataSource == null)
                return 0;

            IList dataSource = (IList)this.DataSource;
            return dataSource.Count;
        }

        /// <summary>
        /// Gets all rows so far (including filtered ones).
        /// </summary>
        /// <typeparam name="T">The generic type.</typeparam>
        /// <returns>the rows</returns>
        public ICollection<T> GetRows<T>()
        {
            // Returns the DataSource itself, cast to ICollection<T>. A null DataSource gives null,
            // and any other element type throws.
            return (ICollection<T>)this.DataSource;
        }

        object IDataGridViewExView.GetOwnerView()
        {
            return this;
        }

        object IDataGridViewExView.GetOwnerParentView()
        {
            // Parent is null when the grid has not been placed in a container.
            return this.Parent;
        }

        /// <summary>
        /// Gets the element type.
        /// </summary>
        /// <returns>the element type</returns>
        public Type GetElementType()
        {
            // Expects an IList DataSource with at least one item; the runtime type of the first
            // item stands for every row.
            IList dataSource = (IList)this.DataSource;
            return dataSource[0].GetType();
        }
        #endregion

        private delegate void SortableBindCallback<T>(List<T> list);
    }
}
