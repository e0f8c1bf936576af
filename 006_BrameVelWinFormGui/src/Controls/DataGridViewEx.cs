/*
 * Extends the WinForms grid with sortable binding of item lists, optional row numbers, a
 * right-click menu for data cells, export of the visible columns to CSV or Excel, and four extra
 * columns filled with search analytics data fetched on a background thread. SortableBind comes
 * first: it installs the column sorter, the analytics column handler when a URL provider is set,
 * and the export context that shapes default file names. Binding and item changes are sent to the
 * UI thread through the synchronization context captured at construction. Export reads the bound
 * list through a generic method built by reflection. The analytics flow fills a dictionary keyed
 * by URL, and both cell formatting and export read the four unbound columns from it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrameVel.BL;
using BrameVel.BL.CSV;
using BrameVel.BL.DataExtraction;
using BrameVel.BL.GWT;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff.CellValueProviders;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;
using BindingListOfTSortingSearching;

namespace BrameVel.WinFormGui.Controls
{
    public class DataGridViewEx : DataGridView
    {
        private IContainer components;
        /// <summary>
        /// Replaced on every SortableBind call by a sorter for that call's item type.
        /// </summary>
        private IColumnSorter columnSorter;
        private GridContextMenuHelper gridContextMenuHelper;
        /// <summary>
        /// Criteria of the last successful analytics fetch. They are handed back to the settings
        /// form so the next fetch starts from them; null before the first one.
        /// </summary>
        private SearchAnalyticsCriteria latestSaeCriteria;

        /// <summary>
        /// These are public delegate fields rather than events. ColumnVisibilityChanged is raised
        /// through FireColumnVisibilityChanged, and ExtraColumnsAdded through OnExtraColumnsAdded
        /// after analytics columns are added or refreshed.
        /// </summary>
        public EventHandler<EventArgs> ColumnVisibilityChanged;
        public EventHandler<EventArgs> ExtraColumnsAdded;

        private delegate void GridAllItemsCallback<T>();
        private delegate void GridItemCallback<T>(T item);
        private delegate void GridItemInsertCallback<T>(int index, T item);

        private delegate void SortableBindCallback<T>(List<T> list);

        protected virtual void OnExtraColumnsAdded()
        {
            var handler = this.ExtraColumnsAdded;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        private IPropertyInfoRetriever propertyInfoRetriever = new StandardPropertyInfoRetriever();
        /// <summary>
        /// Maps the first key of each fetched analytics row to that row. It is cleared and refilled
        /// after every fetch, and cell formatting and the export value providers read it.
        /// Comparison is case-sensitive, so a URL that differs only in case is a miss.
        /// </summary>
        private Dictionary<string, SearchAnalyticsRow> dicSearchAnalytics = new Dictionary<string, SearchAnalyticsRow>(StringComparer.InvariantCulture);
        /// <summary>
        /// UI-thread context that binding and item changes are sent through, so callers on other
        /// threads reach the grid safely.
        /// </summary>
        private SynchronizationContext syncCtx;
        private ProgressBar prgBarWait;
        /// <summary>
        /// Set by SortableBind. When it is non-null, its report name replaces the fixed default
        /// export file name.
        /// </summary>
        private ExportContext context;
        /// <summary>
        /// The four analytics columns stay null until the first fetch creates them. From then on, a
        /// non-null colGwtClicks marks each later fetch as a refresh that reuses them.
        /// </summary>
        private DataGridViewColumn colGwtClicks;
        private DataGridViewColumn colGwtImpressions;
        private DataGridViewColumn colGwtCTR;
        private DataGridViewColumn colGwtPosition;

        /// <summary>
        /// Carries the report name that FormatName turns into the default export file name.
        /// </summary>
        public class ExportContext
        {
            private string reportName;
            public string ReportName
            {
                get { return this.reportName; }
                set
                {
                    this.reportName = value;
                    // A name longer than 70 characters keeps only its first 70, so a 75-character
                    // name loses its last 5 characters. Null stays null.
                    this.reportName = (this.reportName != null && this.reportName.Length > 70) ?
                        this.reportName.Substring(0, 70) : this.reportName;
                }
            }
        }

        /// <summary>
        /// Bundles the save-dialog settings and the target format that ExportToCsv or ExportToExcel
        /// hands to ExportToFormat.
        /// </summary>
        private class ExportParams
        {
            public ExportType ExportType { get; set; }
            public string Title { get; set; }
            public string DefaultExt { get; set; }
            public string Filter { get; set; }
            public string FileName { get; set; }
        }

        private enum ExportType
        {
            Excel,
            Csv
        }

        // Public fields ************************************************************

        public bool ShowRowNumbers { get; set; }
        public List<DataGridViewColumn> MandatoryColumns { get; set; }
        public bool EnableColumnsSelection { get; set; }
        public ContextMenuStrip RowContextMenu { get; set; }
        public IDataGridViewUrlProvider UrlProvider { get; set; }
        /// <summary>
        /// Created by SortableBind only when UrlProvider is set. It receives the analytics column
        /// data once, when those columns are first created.
        /// </summary>
        public ISearchAnalyticsColumnsHandler SearchAnalyticsColumnsHandler { get; private set; }
        public string GwtPreferredSiteProperty { get; set; }

        /// <summary>
        /// The unbound columns that export may include. After the first analytics fetch it holds
        /// the four analytics columns. Unbound columns not listed here are left out of every
        /// export.
        /// </summary>
        public List<UnboundColumnData> UnboundExportableColumns { get; private set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IPropertyInfoRetriever PropertyInfoRetriever
        {
            get { return propertyInfoRetriever; }
            set { propertyInfoRetriever = value; }
        }

        // Interface ****************************************************************
        public DataGridViewEx()
        {
            // Creates prgBarWait, so it must run before the progress bar's parent is set at the
            // end of the constructor.
            InitializeComponent();

            // Columns are defined by the caller, so binding a list never generates columns from
            // item properties.
            this.AutoGenerateColumns = false;
            this.EnableColumnsSelection = true;

            this.DoubleBuffered = true;

            // Captured on the constructing thread. When that thread has no context, a WinForms
            // context is created so SafeSend always has a target.
            this.syncCtx = SynchronizationContext.Current;
            if (this.syncCtx == null)
            {
                this.syncCtx = new WindowsFormsSynchronizationContext();
            }

            gridContextMenuHelper = new GridContextMenuHelper();
            // The helper attaches its own menus to this grid. That is why the ContextMenuStrip
            // setter below ignores assignments.
            gridContextMenuHelper.Init(this);

            // Cell formatting fills the unbound analytics columns from dicSearchAnalytics.
            this.CellFormatting += dataGrid_CellFormatting;

            this.UnboundExportableColumns = new List<UnboundColumnData>();

            // Hosting the bar inside the grid lets GetProgressLocation centre it in the grid's own
            // coordinates.
            prgBarWait.Parent = this;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // Released after the base dispose and nulled, so a second Dispose call skips it.
            if (gridContextMenuHelper != null)
            {
                gridContextMenuHelper.Dispose();
                gridContextMenuHelper = null;
            }
        }

        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            base.OnColumnAdded(e);

            // Every column gets a centred header, including the analytics columns added after the
            // first fetch.
            e.Column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }

        // Setter ignored because we are using another (ours) context menu via gridContextMenuHelper, separated into the new row area and multiple selected rows area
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
            // A right-click on a data cell opens the row menu when one is set. Header cells have
            // index -1, so they are excluded.
            if (e.Button == MouseButtons.Right && this.RowContextMenu != null &&
                e.RowIndex >= 0 && e.ColumnIndex >= 0 &&
                e.Button == MouseButtons.Right)
            {
                this.SetCellContextMenu(e, this.RowContextMenu);
            }

            if (e.RowIndex == -1 && e.ColumnIndex == -1)
            {
                // e.RowIndex == -1 && e.ColumnIndex == -1 is abnormal situation registered during "dataGridMain.BeginEdit();"
                // It is abnormal becaseu in time of "OnCellMouseDown" reported by debugger RowCount is 7, but e.RowIndex == -1, e.ColumnIndex == -1 and so on...
                return;
            }

            base.OnCellMouseDown(e);
        }

        private void SetCellContextMenu(DataGridViewCellMouseEventArgs e, ContextMenuStrip contextMenu)
        {
            // The clicked cell becomes current first, so menu actions apply to the cell under the
            // mouse.
            this.CurrentCell = this.Rows[e.RowIndex].Cells[e.ColumnIndex];
            var rect = this.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
            // e.X and e.Y are relative to the cell, so the cell's rectangle is added to get grid
            // coordinates. A click 10,5 into a cell whose rectangle starts at 200,40 opens the
            // menu at 210,45.
            contextMenu.Show(this, new Point(rect.Left + e.X, rect.Top + e.Y));
        }

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // To prevent out base from showing default cell context menu
                return;
            }

            base.OnColumnHeaderMouseClick(e);
        }

        /// <summary>
        /// Lets column-selection code outside this class notify listeners after it shows or hides
        /// columns.
        /// </summary>
        internal void FireColumnVisibilityChanged()
        {
            if (this.ColumnVisibilityChanged != null)
            {
                this.ColumnVisibilityChanged(this, EventArgs.Empty);
            }
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            if (this.ShowRowNumbers)
            {
                // Row numbers are 1-based and padded with zeros to the digit count of RowCount.
                // With 120 rows, row index 4 is drawn as 005.
                var rowNumber = (e.RowIndex + 1).ToString(CultureInfo.CurrentCulture);
                while (rowNumber.Length < RowCount.ToString(CultureInfo.CurrentCulture).Length) rowNumber = "0" + rowNumber;

                var sizeRowString = e.Graphics.MeasureString(rowNumber, Font);
                // The header area only grows, to the measured text width plus 20 pixels. It never
                // shrinks when rows are removed.
                if (RowHeadersWidth < (int)(sizeRowString.Width + 20))
                    RowHeadersWidth = (int)(sizeRowString.Width + 20);

                Brush b = SystemBrushes.ControlText;

                // The number is drawn 15 pixels into the row and centred vertically within the row
                // bounds.
                e.Graphics.DrawString(rowNumber, Font, b, e.RowBounds.Location.X + 15, e.RowBounds.Location.Y + ((e.RowBounds.Height - sizeRowString.Height) / 2));
            }
            base.OnRowPostPaint(e);
        }

        /// <summary>
        /// Binds the items with column sorting and sets up the state that export and the analytics
        /// columns use later.
        /// </summary>
        public void SortableBind<T>(IEnumerable<T> list, ExportContext context = null) where T : class
        {
            var columnSorter = new ColumnSorter<T>(this);
            this.columnSorter = columnSorter;

            // Without a URL provider no analytics handler is created, and the analytics columns
            // later get no sorting support from this method.
            if (this.UrlProvider != null)
            {
                var analyticsColumnComparerBuilder = new SearchAnalyticsColumnComparerBuilder<T>(
                    this.UrlProvider, this.dicSearchAnalytics);
                this.SearchAnalyticsColumnsHandler = new SearchAnalyticsColumnsHandler<T>(
                    columnSorter, analyticsColumnComparerBuilder);
            }

            // Binding is sent to the UI context captured in the constructor, so this method may be
            // called from a worker thread.
            SynchronizationContextTrait.SafeSend(this.syncCtx, obj => ColumnSorterHelper.BindSortableGrid<T>(this, list), null);

            // Stored after binding. Passing null brings back the fixed default export file names.
            this.context = context;
        }

        /// <summary>
        /// Works only when the data source is a SortableSearchableList of the same T. Otherwise the
        /// call returns without adding anything.
        /// </summary>
        public void AddItem<T>(T item)
        {
            SynchronizationContextTrait.SafeSend(this.syncCtx, obj =>
            {
                var sourceCollection = this.DataSource as SortableSearchableList<T>;
                if (sourceCollection == null) return;

                sourceCollection.Add(item);
            }, null);
        }

        /// <summary>
        /// Inserts at the given position of the bound SortableSearchableList of T, on the UI
        /// context.
        /// </summary>
        public void Insert<T>(int index, T item)
        {
            SynchronizationContextTrait.SafeSend(this.syncCtx, obj =>
            {
                var sourceCollection = this.DataSource as SortableSearchableList<T>;
                if (sourceCollection == null) sourceCollection = new SortableSearchableList<T>();

                sourceCollection.Insert(index, item);
            }, null);
        }

        /// <summary>
        /// Removes the item from the bound SortableSearchableList of T. A data source of another
        /// type is left as it is.
        /// </summary>
        public void RemoveItem<T>(T item)
        {
            SynchronizationContextTrait.SafeSend(this.syncCtx, obj =>
            {
                var sourceCollection = this.DataSource as SortableSearchableList<T>;
                if (sourceCollection == null) return;

                sourceCollection.Remove(item);
            }, null);
        }

        /// <summary>
        /// Empties the bound SortableSearchableList of T on the UI context. A data source of
        /// another type is left as it is.
        /// </summary>
        public void ClearItems<T>()
        {
            SynchronizationContextTrait.SafeSend(this.syncCtx, obj =>
            {
                var sourceCollection = this.DataSource as SortableSearchableList<T>;
                if (sourceCollection == null) return;

                sourceCollection.Clear();
            }, null);
        }

        // Creates the progress bar which is used to indicate the state of a single operation (usually a long-running one)
        private void InitializeComponent()
        {
            this.prgBarWait = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // prgBarWait
            // 
            this.prgBarWait.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.prgBarWait.Location = new System.Drawing.Point(133, 300);
            this.prgBarWait.MarqueeAnimationSpeed = 10;
            this.prgBarWait.Name = "prgBarWait";
            this.prgBarWait.Size = new System.Drawing.Size(460, 23);
            this.prgBarWait.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.prgBarWait.TabIndex = 7;
            this.prgBarWait.Visible = false;

            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Builds one exporter per visible column that can be exported, in the order of the Columns
        /// collection. That order sets both the CSV field order and the Excel column order.
        /// </summary>
        private List<ColumnExporter<T>> GetVisibleColumnsToExport<T>()
        {
            var colList = new List<ColumnExporter<T>>();

            foreach (DataGridViewColumn dgvCol in this.Columns)
            {
                // make sure it is visible
                if (!dgvCol.Visible) continue;

                ColumnExporter<T> columnExporter = null;
                // An unbound column is exported only when UnboundExportableColumns has an entry
                // for it and that entry yields an exporter.
                if (!dgvCol.IsDataBound)
                {
                    if (this.UnboundExportableColumns == null) continue;
                    var unboundColumnData = this.UnboundExportableColumns.Find(x => x.Column == dgvCol);
                    if (unboundColumnData == null) continue;

                    columnExporter = CreateUnboundedColumnExporter<T>(unboundColumnData);
                    if (columnExporter == null) continue;
                }

                // add columns with supported types only
                if (columnExporter == null)
                {
                    var type = dgvCol.ValueType;
                    // A bound column qualifies only when its values are strings or value types. A
                    // column holding a class-typed object is skipped.
                    if (type != typeof (string) && !type.IsValueType)
                        continue;

                    columnExporter = CreateBoundedColumnExporter<T>(dgvCol, type);
                }

                colList.Add(columnExporter);
            }
            return colList;
        }

        /// <summary>
        /// Only SearchAnalyticsColumnData entries get an exporter. Any other unbound entry returns
        /// null, and the caller skips that column.
        /// </summary>
        private ColumnExporter<T> CreateUnboundedColumnExporter<T>(UnboundColumnData unboundColumnData)
        {
            var searchAnalyticsColumnData = unboundColumnData as SearchAnalyticsColumnData;
            if (searchAnalyticsColumnData == null)
                return null;

            // Reads each item's value by looking up its URL in dicSearchAnalytics and applying the
            // entry's selector to the matching row.
            var cellValueProvider = new UnboundedColumnSearchAnalyticsCellValueProvider<T>(
                this.UrlProvider, this.dicSearchAnalytics, searchAnalyticsColumnData.Func);

            // ColType is fixed to double, so a NaN from the provider is written as an empty cell
            // by both export formats.
            var columnExporter = new ColumnExporter<T>
            {
                Column = unboundColumnData.Column,
                ColType = typeof (double),
                CellValueProvider = cellValueProvider,
            };

            return columnExporter;
        }

        private ColumnExporter<T> CreateBoundedColumnExporter<T>(DataGridViewColumn dgvCol, Type type)
        {
            var tType = typeof(T);
            var dataPropertyName = dgvCol.DataPropertyName;
            // Resolves the column's DataPropertyName against T through the replaceable retriever.
            // The provider then reads that property from each item.
            var propertyInfo = this.propertyInfoRetriever.RetrievePropertyInfo(dataPropertyName, tType);
            var cellValueProvider = new BoundedColumnCellValueProvider<T>(propertyInfo);

            var columnExporter = new ColumnExporter<T>
            {
                Column = dgvCol,
                ColType = type,
                CellValueProvider = cellValueProvider
            };

            return columnExporter;
        }

        // Exports the visible columns of the bound items to a .csv document
        public void ExportToCsv()
        {
            // Without an export context, the CSV default name is BrameVel-Studio-Export.csv,
            // unlike the generic name FormatName gives.
            var initFileName = "BrameVel-Studio-Export.csv";
            if (this.context != null)
                initFileName = FormatName(this.context, ExportType.Csv);

            var exportParams = new ExportParams
                {
                    ExportType = ExportType.Csv,
                    Title = Strings.ExportToCSV,
                    DefaultExt = "*.csv",
                    Filter = "CSV Files|*.csv",
                    FileName = initFileName,
                };

            ExportToFormat(exportParams);
        }

        public void ExportToExcel()
        {
            // Without an export context, the Excel default name is BrameVel-Export.xlsx.
            var initFileName = "BrameVel-Export.xlsx";
            if (this.context != null)
                initFileName = FormatName(this.context, ExportType.Excel);

            var exportParams = new ExportParams
                {
                    ExportType = ExportType.Excel,
                    Title = Strings.ExportToExcel,
                    DefaultExt = "*.xlsx",
                    Filter = "Excel Files|*.xlsx",
                    FileName = initFileName,
                };

            ExportToFormat(exportParams);
        }

        /// <summary>
        /// With ReportName "My site.com", the result is "My-site-com-BrameVel.csv". With an empty
        /// or blank name, it is "BrameVel-Export.csv".
        /// </summary>
        private static string FormatName(ExportContext context, ExportType exportType)
        {
            var reportName = string.Empty;
            // The -Export suffix is kept only when the sanitized report name is blank.
            var second = "-Export";

            if (context != null)
            {
                reportName = Sanitize(context.ReportName);
                if (!string.IsNullOrWhiteSpace(reportName))
                {
                    reportName += "-";
                    second = string.Empty;
                }
            }

            var type = string.Empty;
            switch (exportType)
            {
                case ExportType.Csv:
                    type = "csv";
                    break;
                default:
                    type = "xlsx";
                    break;
            }

            // With ReportName "a/b c" and Excel, Sanitize returns "ab-c", so the result is
            // "ab-c-BrameVel.xlsx".
            return string.Format(CultureInfo.InvariantCulture, "{0}BrameVel{1}.{2}", reportName, second, type);
        }

        private static readonly char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
        private static readonly char[] invalidPathChars = Path.GetInvalidPathChars();

        private static string Sanitize(string toBeSanitized)
        {
            if (string.IsNullOrWhiteSpace(toBeSanitized)) return string.Empty;

            // Spaces and dots become hyphens first. Then only letters, digits and hyphens are
            // kept, and the two filters drop any of those the file system still rejects. "a/b c"
            // becomes "a/b-c" and then "ab-c".
            toBeSanitized = toBeSanitized.Replace(" ", "-").Replace(".","-");
            return new string(toBeSanitized.Where(x => char.IsLetterOrDigit(x) || x == '-')
                                           .Where(x => !invalidFileNameChars.Contains(x))
                                           .Where(x => !invalidPathChars.Contains(x)).ToArray());
        }

        /// <summary>
        /// Validates the data, asks for a target file, writes it through ExportToFormatGeneric, and
        /// offers to open the result. IO and access errors are shown as messages; other failures
        /// propagate.
        /// </summary>
        private void ExportToFormat(ExportParams exportParams)
        {
            // The data source must implement IList. A null or empty list shows a message and
            // returns before the save dialog appears.
            var vList = (IList) this.DataSource;
            if (vList == null || vList.Count == 0)
            {
                TheApp.Instance.ShowMessageBox(() =>
                    MessageBox.Show(this, Strings.MessageNoMuchToExport, exportParams.Title,
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand));
                return;
            }

            string sFileName = null;
            using (var fd = new SaveFileDialog())
            {
                fd.DefaultExt = exportParams.DefaultExt;
                fd.Filter = exportParams.Filter;
                fd.FileName = exportParams.FileName;
                fd.OverwritePrompt = true;
                fd.CheckPathExists = true;
                fd.Title = exportParams.Title;
                // A cancelled dialog or an empty file name leaves sFileName null, which ends the
                // export below.
                if (fd.ShowDialog() == DialogResult.OK && fd.FileName.Length > 0)
                {
                    sFileName = fd.FileName;
                }
            }

            if (string.IsNullOrEmpty(sFileName))
            {
                return; // User have cancelled the "Save file" dialog;
            }

            bool showMessage = false;
            try
            {
                // An existing file is deleted first, after the dialog's overwrite prompt. The
                // Excel path opens its target as a package, so a file left in place would be
                // loaded instead of starting a new workbook.
                if (File.Exists(sFileName)) File.Delete(sFileName);

                // T is the runtime type of the first item, and every item is then read as that
                // type.
                var firstItemType = vList[0].GetType();

                // This allows us to pass type dynamically and call method via reflection
                var mi = GetType().GetMethod("ExportToFormatGeneric", BindingFlags.Instance | BindingFlags.NonPublic);
                // The private generic method is found by its name as a string, so renaming
                // ExportToFormatGeneric breaks export only at run time.
                var miConstructed = mi.MakeGenericMethod(firstItemType);

                var cores = new object[] { sFileName, exportParams.ExportType };
                try
                {
                    miConstructed.Invoke(this, cores);
                }
                catch (TargetInvocationException tie)
                {
                    // Reflection wraps any exception thrown by the export. IO and access errors
                    // are unwrapped so the handlers below report them. Other errors are rethrown
                    // still wrapped.
                    if (tie.InnerException is IOException || tie.InnerException is UnauthorizedAccessException) throw tie.InnerException;
                    throw;
                }

                // The usage event is raised only after the file was written without error.
                TheApp.Instance.RaiseAppEvent(new AppEventArgs
                    {
                        HitType = AppServiceReference.HitType.Event,
                        Category = AppServiceReference.EventCategory.UserAction,
                        Action = AppServiceReference.EventAction.ButtonClick,
                        EventLabel = exportParams.ExportType == ExportType.Csv ? "Export to CVS" : "Export to Excel",
                    });

                showMessage = true;
            }
            catch (IOException e)
            {
                // A failed write shows the error text, and showMessage stays false, so no prompt
                // to open the file follows.
                string msg = string.Format(CultureInfo.CurrentCulture, Strings.MessageErrorOccurredMask, e.Message);
                TheApp.Instance.ShowMessageBox(() =>
                    MessageBox.Show(this, msg, Strings.MessageTitleError, MessageBoxButtons.OK, MessageBoxIcon.Hand));
            }
            catch (UnauthorizedAccessException e)
            {
                string msg = string.Format(CultureInfo.CurrentCulture, Strings.MessageErrorOccurredMask, e.Message);
                TheApp.Instance.ShowMessageBox(() =>
                    MessageBox.Show(this, msg, Strings.MessageTitleError, MessageBoxButtons.OK, MessageBoxIcon.Hand));
            }

            if (showMessage)
            {
                // The lambda assigns result. If the callback has not set it by the time
                // ShowMessageBox returns, it stays None and the file is not opened.
                DialogResult result = DialogResult.None;
                string msg = Strings.MessageBodyDoYouWantToOpenExportedData;

                TheApp.Instance.ShowMessageBox(() =>
                    result = MessageBox.Show(this, msg, Strings.MessageTitleInformation, MessageBoxButtons.YesNo,
                                   MessageBoxIcon.Question));
                if (DialogResult.Yes == result)
                {
                    DataGridViewEx.Start(sFileName, this);
                }
            }
        }

        /// <summary>
        /// Starts the file's associated program. ErrorDialog lets the system show its own error
        /// dialog, parented to owner when one is given. A Win32Exception from the start is then
        /// ignored.
        /// </summary>
        public static void Start(string path, IWin32Window owner)
        {
            var startInfo = new ProcessStartInfo(path);
            startInfo.ErrorDialog = true;
            if (owner != null)
            {
                startInfo.ErrorDialogParentHandle = owner.Handle;
            }
            try
            {
                Process.Start(startInfo);
            }
            catch (System.ComponentModel.Win32Exception) { }
        }

        /// <summary>
        /// The generic entry point that ExportToFormat reaches through reflection. It builds the
        /// exporters for T and writes in the chosen format.
        /// </summary>
        private void ExportToFormatGeneric<T>(string filePath, ExportType exportType)
        {
            var columnExporterList = GetVisibleColumnsToExport<T>();
            if (exportType == ExportType.Excel)
            {
                ExportToExcelCore(filePath, columnExporterList);
            }
            else
            {
                ExportToCvsCore(filePath, columnExporterList);
            }
        }

        private void ExportToCvsCore<T>(string filePath, List<ColumnExporter<T>> colList)
        {
            using (CsvFileWriter writer = new CsvFileWriter(filePath))
            {
                // add header

                CsvRow row = new CsvRow();
                foreach (ColumnExporter<T> col in colList)
                {
                    // The header row uses each exported column's header text, in exporter order.
                    row.Add(col.Column.HeaderText);
                }
                writer.WriteRow(row);

                // write rows
                var collection = (Collection<T>)DataSource;
                // DataSource must be a Collection of T. Each item becomes one CSV row, written in
                // the collection's order.
                foreach (T item in collection)
                {
                    row = new CsvRow();
                    foreach (ColumnExporter<T> col in colList)
                    {
                        object val = col.CellValueProvider.GetValue(item);
                        Type tType = col.ColType;

                        // filter out default values
                        if (tType == typeof(DateTime) && (DateTime)val == DateTime.MinValue) val = null;
                        else if (tType == typeof(double) && Double.IsNaN((double)val)) val = null;
                        else if (tType == typeof(float) && float.IsNaN((float)val)) val = null;

                        // DateTime.MinValue and NaN count as no value and are written as empty
                        // fields. Other values use ToString, which follows the current culture for
                        // numbers and dates.
                        row.Add(val != null ? val.ToString() : String.Empty);
                    }
                    writer.WriteRow(row);
                }
            }
        }

        /// <summary>
        /// Writes a single worksheet: a header row, one row per item, then column formats,
        /// alignments and widths taken from the grid columns.
        /// </summary>
        private void ExportToExcelCore<T>(string filePath, List<ColumnExporter<T>> colList)
        {
            FileInfo excelFile = new FileInfo(filePath);
            using (var package = new OfficeOpenXml.ExcelPackage(excelFile))
            {
                // Worksheet cells are 1-based. Row 1 holds the headers, so the first item lands in
                // row 2.
                int row = 1;
                var worksheet = package.Workbook.Worksheets.Add("Sheet1");

                for (int i = 0; i <= colList.Count - 1; i++)
                {
                    ColumnExporter<T> col = colList[i];

                    // Exporter index 0 maps to sheet column 1, index 1 to column 2, and so on.
                    int colNo = i + 1;
                    worksheet.Cells[row, colNo].Value = col.Column.HeaderText;
                }

                var collection = (Collection<T>)DataSource;
                foreach (T item in collection)
                {
                    row++;

                    for (var i = 0; i <= colList.Count - 1; i++)
                    {
                        ColumnExporter<T> col = colList[i];

                        var colNo = i + 1;

                        object val = col.CellValueProvider.GetValue(item);
                        Type tType = col.ColType;

                        // filter out default values
                        if (tType == typeof(DateTime) && (DateTime)val == DateTime.MinValue) val = null;
                        else if (tType == typeof(double) && Double.IsNaN((double)val)) val = null;
                        else if (tType == typeof(float) && float.IsNaN((float)val)) val = null;

                        // Values keep their types, so numbers and dates stay numeric in the sheet.
                        // Values filtered out above become empty cells.
                        worksheet.Cells[row, colNo].Value = val;
                    }
                }

                // Core cells styles
                for (var i = 0; i <= colList.Count - 1; i++)
                {
                    ColumnExporter<T> col = colList[i];
                    var colNo = i + 1;
                    var tType = col.ColType;

                    // GetColFormat may return null, and then the column's number format is left
                    // unchanged.
                    var stringFormat = ExportToExcelHelper.GetColFormat(tType);

                    var excelCol = worksheet.Column(colNo);
                    var excelStyle = excelCol.Style;
                    if (stringFormat != null) excelStyle.Numberformat.Format = stringFormat;
                    // Each grid column's default cell alignment is carried over to the sheet
                    // column.
                    excelStyle.HorizontalAlignment = ExportToExcelHelper.GetColAlignment(col.Column.DefaultCellStyle.Alignment);

                    // The grid column's pixel width is converted to Excel's width units for this
                    // worksheet.
                    excelCol.Width = ExportToExcelHelper.Pixel2ColumnWidth(worksheet, col.Column.Width);
                }

                // formatting header
                var excelRow = worksheet.Row(1);
                var rowStyle = excelRow.Style;

                // The header row uses text format and is bold white on dark blue, centred,
                // top-aligned and wrapped.
                rowStyle.Numberformat.Format = "@";
                rowStyle.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                rowStyle.VerticalAlignment = OfficeOpenXml.Style.ExcelVerticalAlignment.Top;
                rowStyle.WrapText = true;
                rowStyle.Font.Bold = true;
                rowStyle.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                rowStyle.Fill.BackgroundColor.SetColor(Color.DarkBlue);
                rowStyle.Font.Color.SetColor(Color.White);

                package.Save();
            }
        }

        /// <summary>
        /// Opens the find dialog modally over this grid and disposes it when closed.
        /// </summary>
        public void ShowFindInGridDialog()
        {
            DataGridView dgv = this;
            using (FindInGridDialog fd = new FindInGridDialog(dgv))
            {
                fd.ShowDialog(dgv);
            }
        }

        /// <summary>
        /// Fetches search analytics rows for chosen criteria on a background thread and then adds,
        /// or refreshes, four columns showing them. Each early return leaves the grid unchanged.
        /// </summary>
        public void AddGSearchAnalyticsData()
        {
            // Initiate user "OAuth validation" process
            GscTokenHolder holder = GwtOAuthForm.GetGwtAccessToken(this, false);
            if (holder == null)
            {
                return; // User failed to pass OAuth form (aborted) or some other error occured
            }

            // Turns the stored credentials into a usable access token. Null means that step
            // failed, and nothing happens.
            string authToken = GwtOAuthForm.GetFreshToken(holder);

            // if the token request failed
            if (authToken == null)
            {
                return;
            }

            // here we have at least one good token
            WebmasterToolsService wts = new WebmasterToolsService();
            wts.SetAuthenticationToken(authToken);

            SearchAnalyticsCriteria saeCriteria;
            using (GwtSearchAnalyticsSettingsForm form = new GwtSearchAnalyticsSettingsForm())
            {
                form.GscService = wts;
                form.PreferredSiteProperty = this.GwtPreferredSiteProperty;
                // The form starts from the criteria of the last successful fetch, which is null on
                // the first run.
                form.SetLatesCriteria(this.latestSaeCriteria);

                var res = form.ShowDialog(this);
                if (res != DialogResult.OK)
                {
                    return;
                }

                // Read before the form is disposed. The worker thread then advances StartRow on
                // this same object, and the object is later stored as latestSaeCriteria.
                saeCriteria = form.Criteria;
            }

            var rows = new List<SearchAnalyticsRow>();
            // The progress bar is centred in the grid and shown until PostGetSearchAnalyticsCycle
            // hides it.
            this.prgBarWait.Location = this.GetProgressLocation();
            this.prgBarWait.BringToFront();
            this.prgBarWait.Show();
            // The caller's UI culture is captured here and applied on the worker thread, so
            // localized text built there matches the UI.
            var currUiCulture = Thread.CurrentThread.CurrentUICulture;
            var worker = new Thread(() =>
                {
                    // currUiCulture approach allows us to work here with the caller's UI culture
                    Thread.CurrentThread.CurrentUICulture = currUiCulture;

                    Exception occurredExc = null;
                    // A page of 5000 or more rows stops the paging.
                    const int cap = 5000;

                    try
                    {
                        while (true)
                        {
                            // Pages are fetched one after another, and StartRow advances by the
                            // number of rows received. With RowLimit 1000, a full page of 1000
                            // moves StartRow on by 1000, and a next page of 300 ends the loop with
                            // 1300 rows.
                            var gscRows = wts.GetSearchAnalyticsData(saeCriteria);
                            // A null page ends paging and keeps the rows gathered so far.
                            if (gscRows == null) break;

                            var gscRowCount = gscRows.Count;
                            rows.AddRange(gscRows);

                            // Good situations
                            if (gscRowCount == 0) break;
                            if (gscRowCount < saeCriteria.RowLimit) break; // just in case

                            // Risky situations
                            if (gscRowCount >= cap) break; // To prevent rare, but very dangerous endless loop

                            saeCriteria.StartRow += gscRowCount;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure is stored and raised later on the UI thread instead of
                        // escaping the worker thread.
                        occurredExc = ex;
                    }
                    finally
                    {
                        // Results are passed back to the UI thread only while the grid is not
                        // disposed and has a window handle. Otherwise they are dropped.
                        if (!IsDisposed && IsHandleCreated)
                        {
                            BeginInvoke(new Action(() => PostGetSearchAnalyticsCycle(rows, saeCriteria, occurredExc)));
                        }
                    }
                });

            // As a background thread, the fetch does not keep the process alive after the UI
            // closes.
            worker.IsBackground = true;
            worker.Start();
        }

        /// <summary>
        /// With an 800x600 grid and the 460x23 bar, the bar is placed at (170, 288); integer
        /// division drops the half pixel.
        /// </summary>
        private Point GetProgressLocation()
        {
            // expected to be executed in the main thread
            var hostSize = this.Size;
            var progressSize = this.prgBarWait.Size;

            var x = (hostSize.Width - progressSize.Width) / 2;
            var y = (hostSize.Height - progressSize.Height) / 2;

            return new Point(x, y);
        }

        /// <summary>
        /// Runs on the UI thread after the fetch. It either throws the stored error, or rebuilds
        /// the lookup, ensures the four columns exist and registers them for export and sorting.
        /// </summary>
        private void PostGetSearchAnalyticsCycle(List<SearchAnalyticsRow> rows, SearchAnalyticsCriteria saeCriteria, Exception occurredExc)
        {
            if (occurredExc != null)
            {
                prgBarWait.Hide();
                // The error surfaces as an ApplicationException thrown on the UI thread. It joins
                // a localized service error message with the original message.
                throw new ApplicationException(string.Format(CultureInfo.CurrentUICulture, BLStrings.AdmSitesWtErrorMsg, BLStrings.AdmSiteGwtServiceName)
                    + Environment.NewLine
                    + Environment.NewLine
                    + occurredExc.Message);
            }

            dicSearchAnalytics.Clear();
            foreach (var row in rows)
            {
                // Fist key goes for page keys
                var key = row.Keys[0];
                // A later row with the same first key replaces an earlier one.
                this.dicSearchAnalytics[key] = row;
            }

            // add new columns and refresh grid
            var isRefreshMode = colGwtClicks != null;
            List<DataGridViewColumn> cols;
            if (isRefreshMode)
            {
                cols = new List<DataGridViewColumn> { colGwtClicks, colGwtImpressions, colGwtCTR, colGwtPosition };
            }
            else
            {
                // The four columns are assigned by position, so the creator must return them in
                // the order clicks, impressions, CTR, position. The fields and cell formatting
                // rely on that order.
                cols = GridColumnsExtender.CreateGSearchAnalyticsColumns(this);
                Columns.AddRange(cols.ToArray());

                int i = 0;
                colGwtClicks = cols[i++];
                colGwtImpressions = cols[i++];
                colGwtCTR = cols[i++];
                colGwtPosition = cols[i++];
            }

            // Each entry ties one analytics column to the value it shows. Export applies these
            // selectors through UnboundExportableColumns.
            var preferredColumns = new List<SearchAnalyticsColumnData>
            {
                new SearchAnalyticsColumnData // colGwtClicks
                {
                    Column = colGwtClicks,
                    Func = x => x.Clicks
                },
                new SearchAnalyticsColumnData // colGwtImpressions
                {
                    Column = colGwtImpressions,
                    Func = x => x.Impressions
                },
                new SearchAnalyticsColumnData // colGwtCTR
                {
                    Column = colGwtCTR,
                    Func = x => x.CTR
                },
                new SearchAnalyticsColumnData // colGwtPosition
                {
                    Column = colGwtPosition,
                    Func = x => x.Position
                },
            };

            // Checked through colGwtClicks, so repeated fetches don't register the columns twice.
            if (this.UnboundExportableColumns.Find(x => x.Column == colGwtClicks) == null)
            {
                this.UnboundExportableColumns.AddRange(preferredColumns);
            }

            // The sorting handler receives the columns only on the fetch that creates them.
            if (!isRefreshMode && this.SearchAnalyticsColumnsHandler != null)
            {
                this.SearchAnalyticsColumnsHandler.HandleSearchAnalyticsColumns(preferredColumns);
            }

            if (isRefreshMode)
            {
                // On a refresh the columns already exist, so a repaint makes cell formatting read
                // the new dictionary.
                this.Refresh();
            }

            this.latestSaeCriteria = saeCriteria;

            prgBarWait.Hide();
            this.OnExtraColumnsAdded();

            TheApp.Instance.RaiseAppEvent(new AppEventArgs
                {
                    HitType = AppServiceReference.HitType.ScreenView,
                    ScreenName = "GoogleSearchConsoleIntegration",
                });

            var msgText = isRefreshMode ? Strings.GwtSearchAnalyticsColumnsUpdated : Strings.GwtSearchAnalyticsColumnsAdded;
            // An empty result keeps the columns but adds a no-data note to the message.
            if (rows.Count == 0) msgText += Environment.NewLine + Environment.NewLine + Strings.GwtSearchAnalyticsNoDataReturned;

            TheApp.Instance.ShowMessageBox(() =>
                MessageBox.Show(this, msgText,
                    Strings.MessageTitleInformation, MessageBoxButtons.OK, MessageBoxIcon.Information));
        }

        private void dataGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Nothing to format until the analytics columns exist and a URL provider can build
            // lookup keys.
            if (this.colGwtClicks == null) return;

            if (this.UrlProvider == null) return;

            int col = e.ColumnIndex;
            if (col == -1 || e.RowIndex == -1) return; // header

            if (col == this.colGwtClicks.Index ||
                col == this.colGwtImpressions.Index ||
                col == this.colGwtCTR.Index ||
                col == this.colGwtPosition.Index)
            {
                // The cell is blanked first, so a row with no matching analytics entry shows an
                // empty cell.
                e.Value = string.Empty;
                e.FormattingApplied = true;

                var row = this.Rows[e.RowIndex];
                // The row's encoded URL must exactly match a first key from the fetched rows.
                var url = this.UrlProvider.GetItemUrlEncoded(row);
                SearchAnalyticsRow saRow;
                if (!this.dicSearchAnalytics.TryGetValue(url, out saRow)) return;

                // Each analytics column uses its own format string under the current culture.
                var format = this.Columns[col].DefaultCellStyle.Format;

                // Analytics colums are calculated one by one, so the col index can differ but there always would be check to this.colGwt*.Index
                if (col == this.colGwtClicks.Index)
                    e.Value = saRow.Clicks.ToString(format, CultureInfo.CurrentCulture);
                else if (col == this.colGwtImpressions.Index)
                    e.Value = saRow.Impressions.ToString(format, CultureInfo.CurrentCulture);
                else if (col == this.colGwtCTR.Index)
                    e.Value = saRow.CTR.ToString(format, CultureInfo.CurrentCulture);
                else if (col == this.colGwtPosition.Index)
                    e.Value = saRow.Position.ToString(format, CultureInfo.CurrentCulture);
            }
        }
    }
}
