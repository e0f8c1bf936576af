/*
 * Drives a grid view's export and data-enrichment features through the IDataGridViewExView
 * interface. Exports turn the visible, exportable columns into typed exporters and write every
 * grid row to a CSV file or an Excel sheet, using reflection to reach a generic method for the
 * grid's runtime element type. Three enrichment flows (Google Search Console search analytics,
 * Bing traffic and Mozscape URL metrics) each pass an edition check and an in-progress check,
 * collect credentials and criteria from the view, and fetch away from the UI thread. Each then
 * fills a URL-keyed dictionary and adds or refreshes grid columns back on the UI thread. Only the
 * Mozscape request is tracked, in mozRequest under a static lock, and that alone decides
 * IsAnApiCallInProgress and CanClose.
 */
using BrameVel.BL;
using BrameVel.BL.BWT;
using BrameVel.BL.CSV;
using BrameVel.BL.GWT;
using BrameVel.BL.Mozscape;
using BrameVel.WinFormGui.AppServiceReference;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls
{
    /// <summary>
    /// Implements IController and IRunnable; the view it drives is fixed at construction and
    /// returned through View.
    /// </summary>
    public class DataGridViewExController : IController, IRunnable
    {
        /// <summary>
        /// Character sets consulted by Sanitize, filled once per process by the static constructor.
        /// </summary>
        private static readonly char[] invalidFileNameChars;
        private static readonly char[] invalidPathChars;

        static DataGridViewExController()
        {
            invalidFileNameChars = Path.GetInvalidFileNameChars();
            invalidPathChars = Path.GetInvalidPathChars();
        }

        /// <summary>
        /// Search analytics rows from the last successful fetch, keyed by each row's first key; the
        /// comparer is case-sensitive and culture-invariant, and the whole dictionary is cleared
        /// and refilled on each completed fetch.
        /// </summary>
        private Dictionary<string, SearchAnalyticsRow> dicSearchAnalytics = new Dictionary<string, SearchAnalyticsRow>(StringComparer.InvariantCulture);
        public Dictionary<string, SearchAnalyticsRow> DicSearchAnalytics
        {
            get { return this.dicSearchAnalytics; }
        }

        /// <summary>
        /// Bing traffic entries from the last successful fetch, copied key by key from the helper's
        /// result.
        /// </summary>
        private Dictionary<string, PageTrafficInfo> dicBwtTraffic = new Dictionary<string, PageTrafficInfo>(StringComparer.InvariantCulture);
        public Dictionary<string, PageTrafficInfo> DicBwtTraffic
        {
            get { return this.dicBwtTraffic; }
        }

        /// <summary>
        /// Cleared and handed to each new UrlMetricsRequest; its count after success decides
        /// whether the no-data note is added to the message.
        /// </summary>
        private Dictionary<string, UrlMetricsResponseRow> dicMozscape = new Dictionary<string, UrlMetricsResponseRow>(StringComparer.InvariantCulture);
        public Dictionary<string, UrlMetricsResponseRow> DicMozscape
        {
            get { return this.dicMozscape; }
        }

        private IDataGridViewExView view;
        /// <summary>
        /// Turns grid items into encoded URLs for Mozscape; when null, no URLs are collected and
        /// the Mozscape flow stops with the no-eligible-URL warning.
        /// </summary>
        public IDataGridViewUrlProvider UrlProvider { get; set; }

        /// <summary>
        /// Criteria of the last completed fetch, passed back to the view as the starting point for
        /// the next criteria dialog; left unchanged when a fetch fails.
        /// </summary>
        private SearchAnalyticsCriteria latestSaCriteria;
        private SearchTrafficCriteria latestBwtCriteria;
        /// <summary>
        /// Optional filter over grid items for Mozscape; null makes every item eligible.
        /// </summary>
        public Func<object, bool> IsUrlEligibleForMozFunc { get; set; }
        /// <summary>
        /// The running Mozscape request, or null when none is active; cleared under
        /// mozRequestLocker by the completion handlers.
        /// </summary>
        private UrlMetricsRequest mozRequest;
        /// <summary>
        /// Records whether the Mozscape columns existed before the current request; set on the UI
        /// thread before the request starts and read on success to choose between the added and
        /// updated messages.
        /// </summary>
        private bool mozColumnsAlreadyThere;

        /// <summary>
        /// Supplies the report name for default export file names; while null the fixed default
        /// names are used.
        /// </summary>
        private ExportContext context;
        public ExportContext Context
        {
            set { context = value; }
        }

        public DataGridViewExController(IDataGridViewExView view)
        {
            this.view = view;
        }

        public void ExportToCsv()
        {
            // Used only when no context is set; otherwise FormatName builds the name from the
            // report name.
            string fileName = "BrameVel-Studio-Export.csv";
            if (context != null)
            {
                fileName = FormatName(context, ExportType.Csv);
            }

            // Filter, DefaultExt and FileName feed the view's save dialog, while ExportType is
            // what later selects the CSV writer over the Excel writer.
            var exportParams = new ExportParams
            {
                ExportType = ExportType.Csv,
                Title = Strings.ExportToCSV,
                DefaultExt = "*.csv",
                Filter = "CSV Files|*.csv",
                Filters = new string[] { "CSV Files|.csv" },
                DefaultFilterIndex = 0,
                FileName = fileName
            };
            ExportToFormat(exportParams);
        }

        public void ExportToExcel()
        {
            string fileName = "BrameVel-Studio-Export.xlsx";
            if (context != null)
            {
                fileName = FormatName(context, ExportType.Excel);
            }

            var exportParams = new ExportParams
            {
                ExportType = ExportType.Excel,
                Title = Strings.ExportToExcel,
                DefaultExt = "*.xlsx",
                Filter = "Excel Files|*.xlsx",
                Filters = new string[] { "Excel Files|.xlsx" },
                DefaultFilterIndex = 0,
                FileName = fileName
            };
            ExportToFormat(exportParams);
        }

        /// <summary>
        /// Builds the default file name. A report named "My Site.v2" gives
        /// "My-Site-v2-BrameVel.csv"; with no usable name the result is "BrameVel-Export.csv"
        /// or ".xlsx".
        /// </summary>
        private static string FormatName(ExportContext context, ExportType exportType)
        {
            string projectPart = string.Empty;
            string defaultSuffix = "-Export";
            // A null context leaves projectPart empty, so the result is the default
            // "BrameVel-Export" name.
            if (context != null)
            {
                projectPart = Sanitize(context.ReportName);
                if (!string.IsNullOrWhiteSpace(projectPart))
                {
                    // A usable name drops the "-Export" suffix, so a name never carries both the
                    // report part and the suffix.
                    projectPart += "-";
                    defaultSuffix = string.Empty;
                }
            }

            string extension = string.Empty;
            // Every export type other than Csv falls through to the xlsx extension.
            switch (exportType)
            {
                case ExportType.Csv:
                    extension = "csv";
                    break;
                default:
                    extension = "xlsx";
                    break;
            }

            return string.Format(CultureInfo.InvariantCulture, "{0}BrameVel{1}.{2}",
                                                               projectPart,
                                                               defaultSuffix,
                                                               extension);
        }

        private static string Sanitize(string toBeSanitized)
        {
            // Null, empty or whitespace-only names yield an empty string, which FormatName treats
            // as no name.
            if (string.IsNullOrWhiteSpace(toBeSanitized))
            {
                return string.Empty;
            }
            // Spaces and dots become hyphens before filtering, so word breaks survive: "Q3
            // Report.final" becomes "Q3-Report-final".
            toBeSanitized = toBeSanitized.Replace(" ", "-").Replace(".", "-");
            // Keeps only letters, digits and hyphens that also appear in neither invalid-character
            // set; everything else is dropped rather than replaced. For example "Q3/Report" gives
            // "Q3Report", and a name made only of symbols, such as "!!!", gives an empty string.
            // Char.IsLetterOrDigit also accepts non-ASCII letters, so accented letters are kept.
            return new string(toBeSanitized.Where(x =>
            {
                if (Char.IsLetterOrDigit(x) || x == '-')
                {
                    if (!invalidFileNameChars.Contains(x) && !invalidPathChars.Contains(x))
                    {
                        return true;
                    }
                }
                return false;
            }).ToArray());
        }

        /// <summary>
        /// Runs the whole export: empty-grid check, save dialog, writing through the generic core,
        /// an analytics event, then the optional offer to open the file. I/O and access errors,
        /// whether thrown directly or wrapped by the reflected call, become an error box and skip
        /// the open step; any other exception propagates to the caller.
        /// </summary>
        private void ExportToFormat(ExportParams exportParams)
        {
            // Do I have anything to export?
            if (view.GetNumRows() == 0)
            {
                view.ShowHandMessageBox(exportParams.Title, Strings.MessageNoMuchToExport);
                return;
            }

            // Ask the user where to save the file
            var filePath = view.OpenSaveDialog(exportParams);
            if (String.IsNullOrEmpty(filePath))
            {
                return; // User changed idea, no need for further actions
            }

            // Export
            bool success = false;
            try
            {
                // Removing an existing file first makes the Excel package start from an empty
                // workbook instead of loading the old one.
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }

                /*
                 * The input generics is the type of the object inside the grid
                 * Given that we need to call the following method with generics we rely on reflections, quite annoying.
                 */

                // Calling method using reflection
                var rt = view.GetElementType();
                // The method is looked up by its name string as a private instance method, so
                // renaming ExportToFormatGeneric or changing its binding leaves mi null and the
                // next line throws.
                var mi = this.GetType().GetMethod("ExportToFormatGeneric", BindingFlags.NonPublic | BindingFlags.Instance);
                // Closes the generic parameter over the grid's runtime element type, so the
                // exporters and GetRows work with typed items.
                var miDoIt = mi.MakeGenericMethod(new Type[] { rt });
                // The argument order must match ExportToFormatGeneric(filePath, exportType).
                var methodParams = new object[] { filePath , exportParams.ExportType };
                // Exceptions thrown inside the invoked method arrive wrapped in
                // TargetInvocationException, so they are unwrapped by the handler below.
                miDoIt.Invoke(this, methodParams);

                // We log number of exports
                var appEvent = new AppEventArgs
                {
                    HitType = HitType.Event,
                    Category = EventCategory.UserAction,
                    Action = EventAction.ButtonClick,
                    EventLabel = (exportParams.ExportType == ExportType.Csv) ? "Export to CVS" : "Export to Excel"
                };
                // Reached only when the write returned without throwing, so failed exports are not
                // counted.
                TheApp.Instance.RaiseAppEvent(appEvent);

                // This is the only place success is set, so any caught failure skips the open
                // offer.
                success = true;
            }
            catch (IOException exc)
            {
                var message = string.Format(CultureInfo.CurrentCulture, Strings.MessageErrorOccurredMask, exc.Message);
                view.ShowErrorMessageBox(Strings.MessageTitleError, message);
            }
            catch (UnauthorizedAccessException exc)
            {
                var message = string.Format(CultureInfo.CurrentCulture, Strings.MessageErrorOccurredMask, exc.Message);
                view.ShowErrorMessageBox(Strings.MessageTitleError, message);
            }
            catch (TargetInvocationException exc)
            {
                // Only I/O and access failures from inside the reflected call are shown to the
                // user; anything else rethrows the wrapper with its stack intact.
                if (!(exc.InnerException is IOException) && !(exc.InnerException is UnauthorizedAccessException))
                {
                    throw;
                }
                var message = string.Format(CultureInfo.CurrentCulture, Strings.MessageErrorOccurredMask, exc.InnerException.Message);
                view.ShowErrorMessageBox(Strings.MessageTitleError, message);
            }

            // Offer to open the file
            if (success)
            {
                // The stored preference has three states: null asks each time, true opens without
                // asking, false never opens.
                if (TheApp.Instance.AppState.ExportToSheetOfferToOpen == null)
                {
                    // Offer and remember
                    var message = Strings.MessageBodyDoYouWantToOpenExportedData;
                    if (view.ShowYesNoMessageBox(Strings.MessageTitleInformation, message))
                    {
                        // The form handle becomes the owner of the error dialog that Start
                        // enables.
                        Start(filePath, view.GetFormHandle());
                    }
                }
                else
                {
                    if (TheApp.Instance.AppState.ExportToSheetOfferToOpen.Value)
                    {
                        Start(filePath, view.GetFormHandle());
                    }
                }
            }   
        }

        /// <summary>
        /// Opens the path through a ProcessStartInfo, which on the .NET Framework hands it to the
        /// shell's associated application. Exceptions from Process.Start are swallowed, so a failed
        /// open never reaches the caller; ErrorDialog lets Windows show its own error dialog
        /// parented to owner.
        /// </summary>
        public static void Start(string path, IntPtr owner)
        {
            var psi = new ProcessStartInfo(path);
            psi.ErrorDialog = true;
            psi.ErrorDialogParentHandle = owner;

            try
            {
                Process.Start(psi);
            }
            catch (Exception)
            {
                // pass
            }            
        }

        /// <summary>
        /// Builds the column exporters once and reuses them for the header and every row, so both
        /// formats get the same columns in the same order.
        /// </summary>
        private void ExportToFormatGeneric<T>(string filePath, ExportType exportType)
        {
            // Gets the columns once per big column, iterating to extract the info once
            var colList = GetVisibleColumnsToExport<T>();

            // We rely on the type of file
            if (exportType == ExportType.Excel)
            {
                ExportToExcelCore<T>(filePath, colList);
            }
            else
            {
                ExportToCvsCore<T>(filePath, colList);
            }
        }

        /// <summary>
        /// Builds exporters in grid column order from visible columns only. An unbound column needs
        /// a matching entry in UnboundExportableColumns and a non-null exporter from the view, or
        /// it is skipped. A bound column is kept only when its type is string, Uri or a value type,
        /// so columns holding other reference types never reach the file.
        /// </summary>
        private List<IColumnExporter<T>> GetVisibleColumnsToExport<T>()
        {
            // Gets the columns
            IColumnSetWrapper columns = view.GetColumnSet();
            var colList = new List<IColumnExporter<T>>();
            IColumnExporter<T> colDescr;
            foreach (IColumnWrapper col in columns.GetColumns())
            {
                if (col.Visible)
                {
                    colDescr = null;
                    if (col.Bounded == false)
                    {
                        // A null list skips every unbound column while bound columns still export.
                        if (view.UnboundExportableColumns == null)
                        {
                            continue; // just in case
                        }
                        // Note we have the header text and not the property name in the grid
                        var unboundColData = view.UnboundExportableColumns.Find(x => x.MatchesColumn(col));
                        if (unboundColData == null)
                        {
                            continue;
                        }
                        colDescr = view.CreateUnboundedColumnExporter<T>(unboundColData);
                        if (colDescr == null)
                        {
                            continue;
                        }
                    }

                    // Only bound columns arrive here with a null exporter; an unbound column that
                    // got this far already has one.
                    if (colDescr == null)
                    {
                        // An int, DateTime or enum column passes because those are value types; a
                        // column holding a list or another class type is left out.
                        Type t = col.ItsType;
                        if (t != typeof(string) && t != typeof(Uri) && !t.IsValueType)
                        {
                            continue;
                        }
                        colDescr = view.CreateBoundedColumnExporter<T>(col);
                    }
                    colList.Add(colDescr);
                }
            }
            return colList;
        }

        private void ExportToCvsCore<T>(string filePath, List<IColumnExporter<T>> colList)
        {
            // The using block disposes the writer even when a row throws.
            using (CsvFileWriter writer = new CsvFileWriter(filePath))
            {
                // First the 'header'
                var header = new CsvRow();
                foreach (IColumnExporter<T> colExporter in colList)
                {
                    // Header cells come from each exporter's HeaderText, in the same order as the
                    // values written below.
                    header.Add(colExporter.HeaderText);
                }
                writer.WriteRow(header);

                // Now every record
                ICollection<T> rows = view.GetRows<T>();
                foreach (var obj in rows)
                {
                    var record = new CsvRow();
                    foreach (IColumnExporter<T> colExporter in colList)
                    {
                        // Extract the value for the required columns and eventually format some kind of values before adding them into the row
                        var value = colExporter.GetValue(obj);
                        // DateTime.MinValue and NaN are treated as having no value, so such a cell
                        // is written as an empty field instead of the MinValue date text or "NaN".
                        if (value != null)
                        {
                            // The unboxing casts rely on GetValue returning a boxed value of
                            // exactly ColType.
                            Type t = colExporter.ColType;
                            if (t == typeof(DateTime) && (DateTime)value == DateTime.MinValue)
                            {
                                value = null;
                            }
                            else if (t == typeof(double) && double.IsNaN((double)value))
                            {
                                value = null;
                            }
                            else if (t == typeof(float) && float.IsNaN((float)value))
                            {
                                value = null;
                            }
                        }
                        // Other values go through ToString with the current culture, so numbers
                        // and dates follow the user's regional format.
                        record.Add(value != null ? value.ToString() : String.Empty);
                    }
                    writer.WriteRow(record);
                }

            }
        }

        private void ExportToExcelCore<T>(string filePath, List<IColumnExporter<T>> colList)
        {
            FileInfo excelFile = new FileInfo(filePath);
            using (ExcelPackage package = new ExcelPackage(excelFile))
            {
                // add a new worksheet
                int rowIndex = 1; // EPPLUS row and column indexes are 1 based
                // The workbook always gets a single sheet with this fixed name.
                ExcelWorksheet sheet = package.Workbook.Worksheets.Add("Sheet1");

                // Add the header
                for (int colIndex = 0; colIndex <= colList.Count - 1; colIndex++)
                {
                    var colDescr = colList[colIndex];
                    var colNum = colIndex + 1;
                    sheet.Cells[rowIndex, colNum].Value = colDescr.HeaderText;
                }

                // Now rows
                var rows = view.GetRows<T>();
                // rowIndex is raised before each row is written, so the first data row lands in
                // row 2 under the header and N rows end at row N + 1; with no rows the sheet holds
                // only the header.
                foreach (var r in rows)
                {
                    rowIndex++;
                    for (int colIndex = 0; colIndex <= colList.Count - 1; colIndex++)
                    {
                        var colDescr = colList[colIndex];
                        var colNum = colIndex + 1;

                        var value = colDescr.GetValue(r);
                        // Applies the same MinValue and NaN blanking as the CSV export; a null
                        // Value leaves the cell empty.
                        if (value != null)
                        {
                            Type t = colDescr.ColType;
                            if (t == typeof(DateTime) && (DateTime)value == DateTime.MinValue)
                            {
                                value = null;
                            }
                            else if (t == typeof(double) && double.IsNaN((double)value))
                            {
                                value = null;
                            }
                            else if (t == typeof(float) && float.IsNaN((float)value))
                            {
                                value = null;
                            }
                        }

                        // Values are stored with their own types rather than as text, so numbers
                        // and dates stay numeric and the column format below applies to them.
                        sheet.Cells[rowIndex, colNum].Value = value;
                    }
                }

                // Formats
                for (int colIndex = 0; colIndex <= colList.Count - 1; colIndex++)
                {
                    var colDescr = colList[colIndex];
                    var colNum = colIndex + 1;
                    var t = colDescr.ColType;
                    
                    var colFormat = ExportToExcelHelper.GetColFormat(t);
                    var workingCol = sheet.Column(colNum);
                    var colStyle = workingCol.Style;
                    if (colFormat != null)
                    {
                        colStyle.Numberformat.Format = colFormat;
                    }                    
                    colStyle.HorizontalAlignment = colDescr.ColumnAlignment;
                    workingCol.Width = ExportToExcelHelper.Pixel2ColumnWidth(sheet, colDescr.ColumnWidth);
                }

                // Header styles
                ExcelRow row1 = sheet.Row(1);
                row1.Style.Numberformat.Format = "@";
                row1.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                row1.Style.VerticalAlignment = ExcelVerticalAlignment.Top;
                row1.Style.WrapText = true;
                row1.Style.Font.Bold = true;

                row1.Style.Fill.PatternType = ExcelFillStyle.Solid;
                row1.Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.DarkBlue);
                row1.Style.Font.Color.SetColor(System.Drawing.Color.White);

                // Save into file
                package.Save();
            }
        }

        /// <summary>
        /// Checks run in order: edition (raising EditionException), a Mozscape request in progress,
        /// the screen-view event, then the token, its refresh and the criteria, any of which can
        /// end the flow quietly. The fetch runs on a background thread and its result goes to
        /// PostGetSearchAnalyticsCycle on the UI thread.
        /// </summary>
        public void AddGSearchAnalyticsData()
        {
            // Expiration
            IEditionMediator editionMeditor = IocContainer.GetEditionMediator();
            if (!editionMeditor.CanAddGSearchAnalyticsData)
            {
                TheApp.Instance.CommonUIHelper.FireApplicationException(new EditionException());
                return;
            }

            if (this.IsAnApiCallInProgress)
            {
                return;
            }

            // Event tracking
            var appEvent = new AppEventArgs
            {
                HitType = HitType.ScreenView,
                ScreenName = "GoogleSearchConsoleIntegration"
            };
            TheApp.Instance.RaiseAppEvent(appEvent);

            // Get the user to authorize the API call
            var gwtToken = view.GetGwtAccessToken();
            // A null token ends the flow without any message.
            if (gwtToken == null)
            {
                return;
            }

            // Refresh the access token if needed
            string freshAccessToken;
            // Only an ApplicationException from the refresh is reported through the common
            // handler; a null token from it ends the flow silently.
            try
            {
                freshAccessToken = GwtOAuthFormController.GetFreshToken(gwtToken);
            }
            catch (ApplicationException appExc)
            {
                TheApp.Instance.CommonUIHelper.FireApplicationException(appExc);
                return;
            }
            if (freshAccessToken == null)
            {
                return;
            }

            // Up and running
            WebmasterToolsService wts = new WebmasterToolsService();

            wts.SetAuthenticationToken(freshAccessToken);
            // The service uses the proxy from the application settings for all its requests.
            wts.Proxy = TheApp.Instance.AppState.ProxySettings.GetProxy();

            // The previous criteria prefill the dialog; a null result means the user cancelled.
            SearchAnalyticsCriteria saeCriteria = view.AskSearchAnalyticsCriteria(wts, latestSaCriteria);
            if (saeCriteria == null)
            {
                return;
            }

            // Results
            var rows = new List<SearchAnalyticsRow>();

            // Going
            view.ShowProgressMarqueeNonStoppableProcess();
            // Both are captured on the UI thread: the context is used to post back to it, and the
            // culture is copied so localized text produced inside the worker matches the UI.
            var syncCtx = SynchronizationContext.Current;
            var uiCulture = Thread.CurrentThread.CurrentUICulture;
            // The worker shares rows and saeCriteria with this method through the closure;
            // background status keeps it from holding the process open on exit.
            var searchAnalyticsThread = new Thread(delegate()
            {
                Thread.CurrentThread.Priority = ThreadPriority.BelowNormal;
                Thread.CurrentThread.CurrentUICulture = uiCulture;
                Exception occurredExc = null;
                // The value also serves as a cut-off: any page with at least this many rows ends
                // the loop.
                int pageSize = 5000;
                try
                {
                    // Pages through results by advancing StartRow. The loop stops on a null page,
                    // an empty page, a page shorter than RowLimit, or a page of 5000 rows or more.
                    // With RowLimit 1000, pages of 1000, 1000 and 300 give 2300 rows and StartRow
                    // ends 2000 higher; with RowLimit 5000, a full page of 5000 stops at once.
                    while (true)
                    {
                        var segmentRows = wts.GetSearchAnalyticsData(saeCriteria);
                        if (segmentRows == null)
                        {
                            break;
                        }
                        var count = segmentRows.Count;
                        rows.AddRange(segmentRows);
                        if (count == 0 || count < saeCriteria.RowLimit || count >= pageSize)
                        {
                            break;
                        }
                        saeCriteria.StartRow += count;
                    }
                }
                catch (Exception e)
                {
                    // Rows gathered before the failure stay in rows, but the post-back handler
                    // reports only the error.
                    occurredExc = e;
                }
                finally
                {
                    // When the UI is gone or not ready, nothing is posted and both the rows and
                    // any error are dropped.
                    if (!view.IsUiDisposed && view.IsUiReady)
                    {
                        // Post queues the handler on the UI thread, so it runs after this worker
                        // has finished.
                        syncCtx.Post((o) => {
                            this.PostGetSearchAnalyticsCycle(rows, saeCriteria, occurredExc);
                        }, null);
                    }
                }
                return;
            }) { IsBackground = true };

            searchAnalyticsThread.Start();
        }

        /// <summary>
        /// Runs on the UI thread. On error it hides the progress bar, reports the service failure
        /// with the exception text, and keeps the previous data and criteria. Otherwise it replaces
        /// the cached rows, adds or refreshes the columns, stores the criteria, raises
        /// ExtraColumnsAdded and shows a summary message.
        /// </summary>
        private void PostGetSearchAnalyticsCycle(List<SearchAnalyticsRow> rows, SearchAnalyticsCriteria saCriteria, Exception occurredExc)
        {
            // Go back to normal
            var pbController = view.GetProgressBar();

            // On error
            if (occurredExc != null)
            {
                pbController.Hide();
                var appExc = new ApplicationException(string.Format(CultureInfo.CurrentUICulture, BLStrings.AdmSitesWtErrorMsg, BLStrings.AdmSiteGwtServiceName) + Environment.NewLine + Environment.NewLine + occurredExc.Message);
                TheApp.Instance.CommonUIHelper.FireApplicationException(appExc);
                return;
            }

            // Cache the results indexed by URL
            dicSearchAnalytics.Clear();
            foreach (SearchAnalyticsRow row in rows)
            {
                // The first key of each row is taken as the URL; when two rows share it, the later
                // row wins.
                var url = row.Keys[0];
                dicSearchAnalytics[url] = row;
            }

            // Should we add or just update data?
            bool justUpdate = view.AreSearchAnalyticsColumnsAlreadyThere();

            // Add the columns only if they aren't already there
            if (!justUpdate)
            {
                view.AddSearchAnalyticsColumns();
            }

            // Regardlessly add columns to unbounded exp
            view.AddSaColumnsToUnboundExportableList(justUpdate);

            // Only existing columns need a refresh to show the new cached values.
            if (justUpdate)
            {
                view.DoRefresh();
            }

            // Register latest criteria
            latestSaCriteria = saCriteria;

            // Cycle is complete
            pbController.Hide();
            // Raised on updates as well as first additions.
            OnExtraColumnsAdded();

            // We're done, let's give the user a feedback
            var message = justUpdate ? Strings.GwtSearchAnalyticsColumnsUpdated : Strings.GwtSearchAnalyticsColumnsAdded;
            // An empty result still counts as success; the user only gets a note that nothing was
            // returned.
            if (rows.Count == 0)
            {
                message += Environment.NewLine + Environment.NewLine + Strings.GwtSearchAnalyticsNoDataReturned;
            }
            view.ShowInformationMessageBox(Strings.MessageTitleInformation, message);
        }

        /// <summary>
        /// Follows the same order of checks as the search analytics flow, but authenticates with an
        /// API key from the settings. The fetch runs on a background thread and PostBwt finishes
        /// the work on the UI thread.
        /// </summary>
        public void AddBwtData()
        {
            // Expiration
            IEditionMediator editionMeditor = IocContainer.GetEditionMediator();
            if (!editionMeditor.CanAddBwtSearchTrafficData)
            {
                TheApp.Instance.CommonUIHelper.FireApplicationException(new EditionException());
                return;
            }

            if (this.IsAnApiCallInProgress)
            {
                return;
            }

            // Event tracking
            var appEvent = new AppEventArgs
            {
                HitType = HitType.ScreenView,
                ScreenName = "BwtIntegration"
            };
            TheApp.Instance.RaiseAppEvent(appEvent);

            // Check API key presence
            string bingApiKey = TheApp.Instance.AppState.ApiKeys.BwtCredentials.ApiKey;
            if (string.IsNullOrEmpty(bingApiKey))
            {
                var message = string.Format(CultureInfo.CurrentCulture, Strings.MessageBodyMaskMissingApiKey, BLStrings.AdmSiteBwtServiceName);
                view.ShowHandMessageBox(Strings.MessageTitleError, message);
                // Opens the preferences on the Bing key panel; the key is read again afterwards,
                // so a key entered there is used right away, and the flow stops if it is still
                // empty.
                TheApp.Instance.Commands.Invoke(new CommandEventArgs(CommandType.Preferences)
                {
                    InitialOptionsForm = OptionsDialogController.PnlForms.BwtKey
                });
                bingApiKey = TheApp.Instance.AppState.ApiKeys.BwtCredentials.ApiKey;
                if (string.IsNullOrEmpty(bingApiKey))
                {
                    return;
                }
            }

            // Get the user params            
            SearchTrafficCriteria criteria = view.AskBwtSearchTrafficCriteria(bingApiKey, this.latestBwtCriteria);
            if (criteria == null)
            {
                return;
            }

            // Results
            var rows = new Dictionary<string, PageTrafficInfo>(StringComparer.InvariantCulture);

            // Going
            view.ShowProgressMarqueeNonStoppableProcess();
            // The proxy settings are read on the UI thread and handed to the helper running in the
            // worker.
            var proxySettings = TheApp.Instance.AppState.ProxySettings;
            var syncCtx = SynchronizationContext.Current;
            var uiCulture = Thread.CurrentThread.CurrentUICulture;
            
            var bwtThread = new Thread(delegate()
            {
                Thread.CurrentThread.CurrentUICulture = uiCulture;
                Exception occurredExc = null;
                try
                {
                    // Replaces the captured rows variable, so the posted handler sees the helper's
                    // dictionary; if the helper throws, rows stays the empty dictionary created
                    // above.
                    rows = BrameVel.BL.BWT.PageStatsHelper.GetPageStatsList(bingApiKey, proxySettings, criteria);
                }
                catch (Exception e)
                {
                    occurredExc = e;
                }
                finally
                {
                    if (!view.IsUiDisposed && view.IsUiReady)
                    {
                        syncCtx.Post((o) => {
                            this.PostBwt(rows, criteria, occurredExc);
                        }, null);
                    }
                }
                return;
            })
            { IsBackground = true };

            bwtThread.Start();

        }

        /// <summary>
        /// Runs on the UI thread. The error path matches the search analytics one, and on success
        /// the cached traffic, columns, criteria and message are updated in the same order.
        /// </summary>
        private void PostBwt(Dictionary<string, PageTrafficInfo> rows, SearchTrafficCriteria criteria, Exception occurredExc)
        {
            // Go back to normal
            var pbController = view.GetProgressBar();

            // On error
            if (occurredExc != null)
            {
                pbController.Hide();
                var appExc = new ApplicationException(string.Format(CultureInfo.CurrentUICulture, BLStrings.AdmSitesWtErrorMsg, BLStrings.AdmSiteBwtServiceName) + Environment.NewLine + Environment.NewLine + occurredExc.Message);
                TheApp.Instance.CommonUIHelper.FireApplicationException(appExc);
                return;
            }

            // Cache the results indexed by URL
            dicBwtTraffic.Clear();
            // Copies entries into the field dictionary instead of keeping the helper's instance.
            foreach (var kv in rows)
            {
                var url = kv.Key;
                dicBwtTraffic[url] = kv.Value;
            }

            // Should we justUpdate data?
            bool justUpdate = view.AreBwtColumnsAlreadyThere();

            // Add the columns only if they aren't already there
            if (!justUpdate)
            {
                view.AddBwtTrafficColumns();
                view.AddBwtColumnsToUnboundExportableList();
            }

            if (justUpdate)
            {
                view.DoRefresh();
            }

            // Register latest criteria
            this.latestBwtCriteria = criteria;

            // Cycle is complete
            pbController.Hide();
            OnExtraColumnsAdded();

            // We're done, let's give the user a feedback
            var message = justUpdate ? Strings.BwtSearchAnalyticsColumnsUpdated : Strings.BwtSearchAnalyticsColumnsAdded;
            if (rows.Count == 0)
            {
                message += Environment.NewLine + Environment.NewLine + Strings.GwtSearchAnalyticsNoDataReturned;
            }
            view.ShowInformationMessageBox(Strings.MessageTitleInformation, message);
        }

        /// <summary>
        /// Static, so one lock is shared by every controller instance; it guards mozRequest for
        /// stopping, the in-progress check and the completion handlers.
        /// </summary>
        private static object mozRequestLocker = new Object();
        /// <summary>
        /// Handler for the progress bar's stop action: asks the running request to stop and does
        /// nothing when none is active.
        /// </summary>
        public void PrgBarWait_Stopped()
        {
            lock (mozRequestLocker)
            {
                if (mozRequest != null)
                {
                    mozRequest.StopProcessing();
                }
            }            
        }

        public bool IsAnApiCallInProgress
        {
            get
            {
                // A quick unlocked check for the common idle case; the value is checked again
                // under the lock because a completion handler may clear it in between.
                if (mozRequest == null)
                {
                    return false;
                }
                lock (mozRequestLocker)
                {
                    if (mozRequest == null)
                    {
                        return false;
                    }

                    // True while a request exists and has not stopped, so a stopped request no
                    // longer blocks closing or new calls even before its handler clears it.
                    return !mozRequest.ProcessingStopped;
                }
            }
        }

        /// <summary>
        /// Runs the same edition and in-progress checks, then collects credentials and
        /// de-duplicated URLs. Grid columns are added and ExtraColumnsAdded raised before any data
        /// arrives. The request is then built with eight metrics, and OnSuccess or OnError finishes
        /// the flow.
        /// </summary>
        public void AddMozscapeData()
        {
            // Expiration
            IEditionMediator editionMeditor = IocContainer.GetEditionMediator();
            if (!editionMeditor.CanAddMozscapeData)
            {
                TheApp.Instance.CommonUIHelper.FireApplicationException(new EditionException());
                return;
            }

            if (this.IsAnApiCallInProgress)
            {
                return;
            }

            // Event tracking
            var appEvent = new AppEventArgs
            {
                HitType = HitType.ScreenView,
                ScreenName = "MozscapeIntegration"
            };
            TheApp.Instance.RaiseAppEvent(appEvent);

            // Get fields filled for authentication
            MozCredentialsHolder credentials = view.GetMozCredentials();
            if (credentials == null)
            {
                return;
            }

            // Now we have to get the canonical for the requests
            var canonicals = GetCanonicalsForMoz();
            // With no eligible URL the flow stops with a warning, before any columns or progress
            // bar appear.
            if (canonicals.Count == 0)
            {
                var message = Strings.MozscapeNoUrlEligible;
                view.ShowWarningMessageBox(Strings.MessageTitleWarning, message);
                return;
            }

            // Fire the requests to the service
            var data = new List<UrlMetricsResponseRow>();
            // The stoppable progress bar goes with PrgBarWait_Stopped, which halts the request.
            view.ShowProgressStoppableProcess();

            // We have to understand whether we're updating information or adding columns the first time
            mozColumnsAlreadyThere = view.AreMozColumnsAlreadyThere();
            if (!mozColumnsAlreadyThere)
            {
                view.AddMozscapeColumns();
            }

            // Anyway the columns should be added to the exportable table since we may switch exportable tables
            view.AddMozColumnsToUnboundExportableList(mozColumnsAlreadyThere);
            if (!mozColumnsAlreadyThere)
            {
                OnExtraColumnsAdded();
            }

            // Now that all columns are created we can proceed
            this.dicMozscape.Clear();
            this.mozRequest = new UrlMetricsRequest(this.dicMozscape);

            // Removing potential previous event handlers
            mozRequest.PercentageChanged -= req_PercentageChanged;
            mozRequest.PercentageChanged += req_PercentageChanged;

            IWebProxy webProxy = TheApp.Instance.AppState.ProxySettings.GetProxy();
            this.mozRequest.AddUrlMetric(UrlMetrics.Subdomain_external_links)
                .AddUrlMetric(UrlMetrics.ExternalLinks)
                .AddUrlMetric(UrlMetrics.UnifiedExternalLinks)
                .AddUrlMetric(UrlMetrics.Canonical_url)
                .AddUrlMetric(UrlMetrics.Page_title)
                .AddUrlMetric(UrlMetrics.Redirect_target)
                .AddUrlMetric(UrlMetrics.Target_http_status_code)
                .AddUrlMetric(UrlMetrics.External_followed_links)                
                .ForUrls(canonicals)
                .PaidAccount(credentials.ValidationResult == MozCredentialsValidationResult.PaidKey)
                .UseCache(true)
                .UseProxy(webProxy)
                .SetCredentials(credentials.Credentials)
                .OnSuccess((response) => {
                    OnGetMozscapeDataSuccess(response);
                })
                .OnError((exc) => {
                    OnGetMozscapeDataError(exc);
                });

            // Rock and roll
            mozRequest.GetResponse();
        }


        /// <summary>
        /// Collects the encoded URLs of eligible grid items, de-duplicated in first-seen order:
        /// items with URLs A, B, A give [A, B]. It returns an empty list when there is no provider
        /// or no items.
        /// </summary>
        private List<string> GetCanonicalsForMoz()
        {
            var canonicals = new List<string>();
            if (UrlProvider == null)
            {
                return canonicals;
            }

            // All items in the grid
            var allItemsInTheGrid = view.GetAllItems();
            if (allItemsInTheGrid == null || allItemsInTheGrid.Count == 0)
            {
                return canonicals;
            }

            // Used as a set of URLs already added; the list alone keeps the order.
            var seenCanonicals = new Dictionary<string, string>(StringComparer.InvariantCulture);
            string normalizedUrl;
            foreach (var item in allItemsInTheGrid)
            {
                if (IsUrlEligibleForMozFunc == null || IsUrlEligibleForMozFunc(item))
                {
                    normalizedUrl = UrlProvider.GetItemUrlEncoded(item);
                    if (!seenCanonicals.ContainsKey(normalizedUrl))
                    {
                        seenCanonicals[normalizedUrl] = normalizedUrl;
                        canonicals.Add(normalizedUrl);
                    }
                }
            }
            return canonicals;
        }

        /// <summary>
        /// Copies the request's progress onto the bar: an event with Current 30 and Total 120 sets
        /// the maximum to 120 and the value to 30 alongside the percentage, then the view is
        /// repainted.
        /// </summary>
        private void req_PercentageChanged(object sender, ProgressionEventArgs e)
        {
            var pbController = view.GetProgressBar();
            pbController.Percentage = e.Percentage;
            pbController.SetMaximum(e.Total);
            pbController.SetValue(e.Current);
            view.DoInvalidate();
        }

        /// <summary>
        /// Clears the request under the lock first, so IsAnApiCallInProgress turns false and the
        /// form can close again, then refreshes the grid to show the new metrics.
        /// </summary>
        private void OnGetMozscapeDataSuccess(UrlMetricsResponse response)
        {
            lock (mozRequestLocker)
            {
                if (mozRequest != null)
                {
                    mozRequest.PercentageChanged -= req_PercentageChanged;
                    mozRequest = null;
                }
            }
            view.DoRefresh();

            // The process is over
            var pbController = view.GetProgressBar();
            pbController.Hide();
            var message = this.mozColumnsAlreadyThere ? Strings.MozscapeColumnsUpdated : Strings.MozscapeColumnsAdded;
            // An empty metrics dictionary after success adds the no-data note.
            if (this.dicMozscape.Count == 0)
            {
                message += Environment.NewLine + Environment.NewLine + Strings.MozscapeNoDataReturned;
            }
            view.ShowInformationMessageBox(Strings.MessageTitleInformation, message);
        }

        /// <summary>
        /// Clears the request the same way as the success handler. Only with a non-null exception
        /// does it hide the progress bar and report the failure, using the Mozscape-specific
        /// message from MozCredentialsPanelController.
        /// </summary>
        private void OnGetMozscapeDataError(Exception occurredExc)
        {
            lock (mozRequestLocker)
            {
                if (mozRequest != null)
                {
                    mozRequest.PercentageChanged -= req_PercentageChanged;
                    mozRequest = null;
                }
            }

            if (occurredExc != null)
            {
                // Progress bar
                var pbController = view.GetProgressBar();
                pbController.Hide();
                var exceptionMessage = MozCredentialsPanelController.GetErrorMessage(occurredExc);
                var message = string.Format(CultureInfo.CurrentUICulture, BLStrings.AdmSitesWtErrorMsg, BLStrings.AdmSiteMozServiceName);
                var appException = new ApplicationException(message + Environment.NewLine + Environment.NewLine + exceptionMessage);
                TheApp.Instance.CommonUIHelper.FireApplicationException(appException);
            }
        }

        /// <summary>
        /// Raised when enrichment columns are added, and by the search analytics and Bing flows
        /// also when existing columns are updated.
        /// </summary>
        public event EventHandler<EventArgs> ExtraColumnsAdded;
        public virtual void OnExtraColumnsAdded()
        {
            // A local copy keeps the null check and the call on the same delegate, even if a
            // handler unsubscribes in between.
            EventHandler<EventArgs> handler = ExtraColumnsAdded;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public bool CanClose
        {
            // Closing is blocked only by a running Mozscape request.
            get { return !this.IsAnApiCallInProgress; }
        }

        /// <summary>
        /// Always refuses the close after telling the user an API call is in progress.
        /// </summary>
        public bool AfterUserInteractionCanIBeClosed()
        {
            view.ShowHandMessageBox(Strings.MessageTitleSorry, Strings.MessageCannotCloseApiCallInProgress);
            return false;
        }

        public IView View
        {
            get { return view; }
        }
    }
}
