/*
 * Writes a TableExportable to one of three targets: an Excel worksheet through EPPlus, a CSV file
 * through CsvFileWriter, or the first sheet of a Google spreadsheet through a single Sheets API
 * batch update. ExportToFormat picks the path, and every path walks Columns in order for the
 * header and then each item in Rows, reading cells through IColumnExporter.GetValue. All three
 * treat DateTime.MinValue and NaN as empty cells. Excel and Google can color cells through an
 * optional DelegCellFormatting callback, whose delegParams array must hold a bool, an int column
 * index and a language string, in that order.
 */
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;
using Google.Apis.Http;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrameVel.BL.CSV;
using Google.Apis.Sheets.v4;
using Google.Apis.Sheets.v4.Data;
namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff
{
    /// <summary>
    /// The table is fixed at construction, and the export methods only read it.
    /// </summary>
    public class TableExporter<T>
    {
        private readonly TableExportable<T> toExport;

        public TableExporter(TableExportable<T> toExport)
        {
            this.toExport = toExport;
        }

        /// <summary>
        /// Any type that is neither Excel nor Csv goes to Google. CSV ignores the callback and
        /// append. Only the Google path uses append and returns a value: the spreadsheet id, or
        /// null when the user declines the consent prompt.
        /// </summary>
        public object ExportToFormat(string filePath, ExportType exportType, ExportTableHelper.DelegCellFormatting deleg = null, object[] delegParams = null, bool append = false)
        {
            object ret = null;
            if (exportType == ExportType.Excel)
                ExportToExcelCore(filePath, deleg, delegParams);
            else if (exportType == ExportType.Csv)
                ExportToCvsCore(filePath);
            else
                ret = ExportToGoogleDriveCore(filePath, deleg, delegParams, append);
            return ret;
        }

        /// <summary>
        /// Writes one header row, then one row per item, with every field as text.
        /// </summary>
        private void ExportToCvsCore(string filePath)
        {
            List<IColumnExporter<T>> columns = toExport.Columns;
            System.Collections.Generic.ICollection<T> rows = toExport.Rows;

            using (CsvFileWriter writer = new CsvFileWriter(filePath))
            {
                CsvRow row = new CsvRow();
                foreach (var col in columns)
                {
                    string headerText = col.HeaderText;
                    if (headerText != null)
                    {
                        // A multi-line header collapses to one line, with every whitespace run
                        // turned into one space: "Page \r\n Title" becomes "Page Title". Headers
                        // without a newline keep their spacing.
                        if (headerText.IndexOf('\n') != -1)
                        {
                            headerText = String.Join(" ", headerText.Split(new char[] { '\r', '\n', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
                        }
                    }
                    row.Add(headerText);
                }
                writer.WriteRow(row);
                foreach (T obj in rows)
                {
                    CsvRow row2 = new CsvRow();
                    foreach (var col in columns)
                    {
                        object val = col.GetValue(obj);
                        if (val != null)
                        {
                            // These sentinel values mean no data and are written as empty fields.
                            // The casts unbox according to ColType, so for these columns GetValue
                            // must return exactly that type or the cast throws.
                            Type colType = col.ColType;
                            if (colType == typeof(DateTime) && (DateTime)val == DateTime.MinValue)
                                val = null;
                            else if (colType == typeof(double) && double.IsNaN((double)val))
                                val = null;
                            else if (colType == typeof(float) && float.IsNaN((float)val))
                                val = null;
                        }
                        // ToString uses the current culture, so decimal separators and date
                        // formats follow the user's settings.
                        row2.Add(val != null ? val.ToString() : string.Empty);
                    }

                    writer.WriteRow(row2);
                }
            }
        }

        /// <summary>
        /// Requires Google credentials. Builds one batch holding an UpdateCells request for the
        /// data and one width request per column, sends it in a single call and returns the
        /// spreadsheet id.
        /// </summary>
        private object ExportToGoogleDriveCore(string filePath, ExportTableHelper.DelegCellFormatting deleg = null, object[] delegParams = null, bool append = false)
        {
            List<IColumnExporter<T>> columns = toExport.Columns;
            BatchUpdateSpreadsheetRequest batchUpdateRequest = new BatchUpdateSpreadsheetRequest
            {
                Requests = new List<Request>()
            };
            // Each pass retries getting credentials after the user agrees to try again; answering
            // no returns null before any spreadsheet is looked up.
            while (GoogleSheetsHelper.GetCredentials() == null)
            {
                if (!TheApp.Instance.CommonUIHelper.ShowMessageBoxYesNo(null, Strings.MessageTitleError, Strings.AllGoogleConsentsMustBeAccepted, true))
                    return null;
            }
            var sheetsService = GoogleSheetsHelper.GetSheetsService();
            string spreadsheetId = GoogleSheetsHelper.GetSpreadsheetId(filePath, !append);
            int sheetId = GoogleSheetsHelper.GetFirstSheetId(sheetsService, spreadsheetId);
            // GetNextRow is 1-based and GridCoordinate is 0-based, so nextRow 5 starts writing at
            // RowIndex 4. When appending, no header row is built, so the new items follow the
            // existing rows directly.
            int nextRow = append ? GoogleSheetsHelper.GetNextRow(sheetsService, spreadsheetId) : 1;
            GridCoordinate coordinate = new GridCoordinate
            {
                ColumnIndex = 0,
                RowIndex = nextRow - 1,
                SheetId = sheetId
            };
            // Fields "*" is the field mask, so every property of each target cell is replaced,
            // formatting included, not just its value.
            var updateCellsRequest = new Request
            {
                UpdateCells = new UpdateCellsRequest
                {
                    Start = coordinate,
                    Fields = "*"
                }
            };

            var excelToken = ExportTableToGoogleSheet(deleg, delegParams, !append);
            updateCellsRequest.UpdateCells.Rows = excelToken;
            batchUpdateRequest.Requests.Add(updateCellsRequest);
            // Widths are set on sheet columns 0 to Count-1. These match the cell positions because
            // the data always starts at ColumnIndex 0.
            for (int i = 0; i <= columns.Count - 1; i++)
            {
                IColumnExporter<T> colInt = columns[i];
                DimensionRange dimRange = new DimensionRange
                {
                    SheetId = sheetId,
                    Dimension = "COLUMNS",
                    StartIndex = i,
                    EndIndex = i + 1
                };
                // ColumnWidth is used directly as pixels; the Excel path takes the same value and
                // converts it with Pixel2ColumnWidth.
                DimensionProperties dimProp = new DimensionProperties
                {
                    PixelSize = colInt.ColumnWidth
                };
                var columnWidthRequest = new Request
                {
                    UpdateDimensionProperties = new UpdateDimensionPropertiesRequest
                    {
                        Range = dimRange,
                        Properties = dimProp,
                        Fields = "pixelSize"
                    }
                };
                batchUpdateRequest.Requests.Add(columnWidthRequest);
            }
            // All requests go in one BatchUpdate call, and Execute blocks until the API answers.
            sheetsService.Spreadsheets.BatchUpdate(batchUpdateRequest, spreadsheetId).Execute();
            return spreadsheetId;
        }

        /// <summary>
        /// Public so callers can get the row data without sending it. Returns a header row when
        /// addHeader is set, then one RowData per item, with each cell typed as text, number or
        /// boolean.
        /// </summary>
        public List<RowData> ExportTableToGoogleSheet(ExportTableHelper.DelegCellFormatting deleg = null, object[] delegParams = null, bool addHeader = true)
        {
            List<IColumnExporter<T>> columns = toExport.Columns;
            System.Collections.Generic.ICollection<T> rows = toExport.Rows;
            List<RowData> ret = new System.Collections.Generic.List<RowData>();

            // Header
            if (addHeader)
            {
                RowData rowDataHeader = new RowData();
                var cellDataHeaders = new System.Collections.Generic.List<CellData>();
                for (int j = 0; j <= columns.Count - 1; j++)
                {
                    IColumnExporter<T> col = columns[j];
                    int excelCol = j + 1;
                    // Text
                    CellData cell = new CellData();
                    ExtendedValue userVal = new ExtendedValue { StringValue = col.HeaderText };
                    cell.UserEnteredValue = userVal;
                    // Format
                    CellFormat cf = new CellFormat
                    {
                        TextFormat = new TextFormat()
                    };
                    cf.TextFormat.Bold = true;
                    System.Drawing.Color fontColor = System.Drawing.Color.White;
                    // Sheets colors are floats from 0 to 1, so each 0-255 channel is divided by
                    // 255. White gives 1, 1, 1, and DarkBlue (0, 0, 139) gives a blue of 0.545.
                    cf.TextFormat.ForegroundColor = new Google.Apis.Sheets.v4.Data.Color { Blue = fontColor.B / 255.0f, Red = fontColor.R / 255.0f, Green = fontColor.G / 255.0f };
                    // The header style matches the Excel header: bold white text on dark blue,
                    // centered, top-aligned and wrapped.
                    cf.HorizontalAlignment = "CENTER";
                    cf.VerticalAlignment = "TOP";
                    cf.WrapStrategy = "WRAP";
                    System.Drawing.Color bkgColor = System.Drawing.Color.DarkBlue;
                    cf.BackgroundColor = new Google.Apis.Sheets.v4.Data.Color { Blue = bkgColor.B / 255.0f, Red = bkgColor.R / 255.0f, Green = bkgColor.G / 255.0f };

                    cell.UserEnteredFormat = cf;
                    cellDataHeaders.Add(cell);
                }
                rowDataHeader.Values = cellDataHeaders;
                ret.Add(rowDataHeader);
            }

            // Values
            foreach (var obj in rows)
            {
                RowData rowItem = new RowData();
                System.Collections.Generic.List<CellData> cellDatas = new System.Collections.Generic.List<CellData>();
                for (int j = 0; j <= columns.Count - 1; j++)
                {
                    IColumnExporter<T> col = columns[j];

                    object val = col.GetValue(obj);
                    // Same sentinel rule as the CSV path.
                    if (val != null)
                    {
                        Type colType = col.ColType;
                        if (colType == typeof(System.DateTime) && (System.DateTime)val == System.DateTime.MinValue)
                            val = null;
                        else if (colType == typeof(double) && double.IsNaN((double)val))
                            val = null;
                        else if (colType == typeof(float) && float.IsNaN((float)val))
                            val = null;
                    }
                    if (val != null)
                    {
                        // Bitmap values produce an empty cell here; the Excel path places them as
                        // pictures instead.
                        if (TheApp.Instance.CommonUIHelper.IsBitmap(val))
                        {
                            cellDatas.Add(new CellData());
                            continue;
                        }
                    }
                    CellData cell = new CellData();

                    ExtendedValue userVal = null;
                    if (val != null)
                    {
                        // Strings and project types (full type name starting with "BrameVel")
                        // become text through ToString, and DateTime becomes text in the
                        // current-culture format rather than a date value. Every numeric type
                        // becomes a double, so long, ulong and decimal values above 2^53 lose
                        // precision. Types not listed leave UserEnteredValue null, which gives an
                        // empty cell.
                        if (val is string) userVal = new ExtendedValue { StringValue = (string)val };
                        else if (val.GetType().ToString().StartsWith("BrameVel")) userVal = new ExtendedValue { StringValue = val.ToString() };
                        else if (val is System.DateTime) userVal = new ExtendedValue { StringValue = ((System.DateTime)val).ToString() };
                        else if (val is sbyte) userVal = new ExtendedValue { NumberValue = (sbyte)val };
                        else if (val is byte) userVal = new ExtendedValue { NumberValue = (byte)val };
                        else if (val is short) userVal = new ExtendedValue { NumberValue = (short)val };
                        else if (val is ushort) userVal = new ExtendedValue { NumberValue = (ushort)val };
                        else if (val is int) userVal = new ExtendedValue { NumberValue = (int)val };
                        else if (val is uint) userVal = new ExtendedValue { NumberValue = (uint)val };
                        else if (val is long) userVal = new ExtendedValue { NumberValue = (long)val };
                        else if (val is ulong) userVal = new ExtendedValue { NumberValue = (ulong)val };
                        else if (val is float) userVal = new ExtendedValue { NumberValue = (float)val };
                        else if (val is double) userVal = new ExtendedValue { NumberValue = (double)val };
                        else if (val is decimal) userVal = new ExtendedValue { NumberValue = (double)(decimal)val };
                        else if (val is bool) userVal = new ExtendedValue { BoolValue = (bool)val };
                    }
                    cell.UserEnteredValue = userVal;

                    // Format
                    CellFormat format = new CellFormat
                    {
                        TextFormat = new TextFormat()
                    };
                    format.HorizontalAlignment = GetGoogleHorizontalAlignment(col.ColumnAlignment);
                    cell.UserEnteredFormat = format;
                    cellDatas.Add(cell);

                    if (deleg != null)
                    {
                        // When deleg is set, delegParams must be non-null and hold exactly a bool,
                        // an int and a string at indexes 0 to 2; any other type throws
                        // InvalidCastException. colDetectedLanguage is true only in the column
                        // whose index equals delegParams[1].
                        bool colorize = (bool)delegParams[0];
                        int colIndex = (int)delegParams[1];
                        string textLanguage = (string)delegParams[2];
                        string languageName = null;
                        bool colDetectedLanguage = j == colIndex;
                        var cellColor = deleg(colorize, colDetectedLanguage, textLanguage, col.Tag, val, ref languageName);
                        if (cellColor != null)
                        {
                            // The cell is already in cellDatas, but it is the same object, so
                            // setting its format now still reaches the request.
                            format.BackgroundColor = new Google.Apis.Sheets.v4.Data.Color { Blue = cellColor.B / 255.0f, Red = cellColor.R / 255.0f, Green = cellColor.G / 255.0f };
                            cell.UserEnteredFormat = format;
                        }
                    }
                }
                rowItem.Values = cellDatas;
                ret.Add(rowItem);
            }
            return ret;
        }

        /// <summary>
        /// Maps EPPlus alignment to Sheets names. Justify becomes CENTER, and General, Fill and any
        /// other value fall back to LEFT.
        /// </summary>
        private string GetGoogleHorizontalAlignment(OfficeOpenXml.Style.ExcelHorizontalAlignment alignment)
        {
            switch (alignment)
            {
                case OfficeOpenXml.Style.ExcelHorizontalAlignment.Left:
                    return "LEFT";
                case OfficeOpenXml.Style.ExcelHorizontalAlignment.Right:
                    return "RIGHT";
                case OfficeOpenXml.Style.ExcelHorizontalAlignment.Justify:
                case OfficeOpenXml.Style.ExcelHorizontalAlignment.Center:
                    return "CENTER";
                default:
                    return "LEFT";
            }
        }

        /// <summary>
        /// Opens an EPPlus package on the path, adds a worksheet named "Sheet1", writes the table
        /// starting at row 1, column 1, and saves.
        /// </summary>
        private void ExportToExcelCore(string filePath, ExportTableHelper.DelegCellFormatting deleg = null, object[] delegParams = null)
        {
            var xlNewFile = new FileInfo(filePath);
            if (xlNewFile.Exists)
                xlNewFile.Delete();

            using (var xlPackage = new ExcelPackage(xlNewFile))
            {
                var worksheet = xlPackage.Workbook.Worksheets.Add("Sheet1");
                ExportTableToExcelSheet(worksheet, 1, 0, deleg, delegParams);
                xlPackage.Save();
            }
        }

        /// <summary>
        /// Writes into a worksheet the caller supplies, so several tables can share one sheet:
        /// rowOffset is the 1-based header row and colOffset is the number of columns to skip.
        /// Returns the last row written. Example: rowOffset 1 with 3 items returns 4, and an empty
        /// Rows returns rowOffset itself.
        /// </summary>
        public int ExportTableToExcelSheet(ExcelWorksheet worksheet, int rowOffset = 1, int colOffset = 0, ExportTableHelper.DelegCellFormatting deleg = null, object[] delegParams = null)
        {
            List<IColumnExporter<T>> columns = toExport.Columns;
            System.Collections.Generic.ICollection<T> rows = toExport.Rows;
            int excelRow = rowOffset;

            //Headers
            int maxNumberOfRowsFromHeader = 1;
            const char newLineMarker = '\n';
            for (int i = 0; i <= columns.Count - 1; i++)
            {
                IColumnExporter<T> col = columns[i];
                // EPPlus cells are 1-based, so colOffset 0 with i 0 gives column 1.
                int excelCol = colOffset + i + 1;

                //special case for the headers (they can have multiple lines)
                string headerText = col.HeaderText;
                if (headerText != null)
                {
                    //count the number of lines
                    var headerLineCount = col.HeaderText.Count(c => c.Equals(newLineMarker)) + 1;
                    maxNumberOfRowsFromHeader = Math.Max(maxNumberOfRowsFromHeader, headerLineCount);
                    //CAUTION: if you tick the "Wrap" checkbox in excel, the lines will be diplayed well
                    //but if you drag the line frontier to resize the line
                    //then your lines will disappear (the height won't be automatch)
                    //The easiest way to make it right is to "Wrap" checkbox in the .Net code
                    //but , when you open it under excel, it really looks ugly until you resize the line !!!
                    if (headerText.IndexOf('\n') != -1)
                    {
                        headerText = String.Join(" ", headerText.Split(new char[] { '\r', '\n', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
                    }
                }
                worksheet.Cells[excelRow, excelCol].Value = headerText;
                ApplyHeaderStyle(worksheet, excelRow, excelCol);
            }

            //The header is now done, next one is the next
            //if the row header is 2 or 3 row (meaning my headers is length 2 or 3)
            //=> then we change the style of the all row , and not just one cell individually.
            //As a result the size of the rows will change for all the following rows, that's not good
            //=> so we save the height parameter, and apply it to all the following rows
            worksheet.Row(excelRow).Height = worksheet.DefaultRowHeight * maxNumberOfRowsFromHeader;

            foreach (var obj in rows)
            {
                excelRow++;
                int maxNumberOfRow = 1;
                for (int i = 0; i <= columns.Count - 1; i++)
                {
                    IColumnExporter<T> col = columns[i];
                    int excelCol = colOffset + i + 1;

                    object val = col.GetValue(obj);
                    if (val != null)
                    {
                        Type colType = col.ColType;
                        if (colType == typeof(DateTime) && (DateTime)val == DateTime.MinValue)
                            val = null;
                        else if (colType == typeof(double) && double.IsNaN((double)val))
                            val = null;
                        else if (colType == typeof(float) && float.IsNaN((float)val))
                            val = null;

                        // Only string columns make a row taller: a value with two '\n' counts as 3
                        // lines. Other types keep the default height.
                        if (colType == typeof(string))
                        {
                            var valueLineCount = val.ToString().Count(c => c.Equals(newLineMarker)) + 1;
                            maxNumberOfRow = Math.Max(maxNumberOfRow, valueLineCount);
                        }
                    }
                    if (val != null)
                    {
                        if (TheApp.Instance.CommonUIHelper.IsBitmap(val))
                        {
                            System.Drawing.Image img;
                            // Under Eto the value comes back as bytes and is turned into a
                            // System.Drawing.Image; otherwise it is already a Bitmap.
                            if (TheApp.Instance.Eto)
                            {
                                var imageBytes = TheApp.Instance.CommonUIHelper.GetBitmapByteArray(val);
                                img = imageBytes.GetImageFromByteArray();
                            }
                            else
                            {
                                img = val as System.Drawing.Bitmap;
                            }
                            // Pictures float over the sheet, and each one gets a fresh GUID as its
                            // name so no two share a name.
                            ExcelPicture excelImage = worksheet.Drawings.AddPicture(Guid.NewGuid().ToString(), img);

                            // SetPosition takes a 0-based row and column plus pixel offsets. The
                            // picture sits 2 pixels down and is centered across the column: a
                            // width of 100 and a 20-pixel image give an offset of 40.
                            var imgcol = (col.ColumnWidth - img.Width) / 2;
                            var imgRow = 2;
                            excelImage.SetPosition(excelRow - 1, imgRow, excelCol - 1, imgcol);
                            if (TheApp.Instance.Eto)
                                img.Dispose();
                        }
                        else
                        {
                            // The raw value is stored, so numbers and dates stay typed cells;
                            // their display format is set per column after the loop.
                            worksheet.Cells[excelRow, excelCol].Value = val;
                            if (deleg != null)
                            {
                                // Same delegParams contract as the Google path; a non-null color
                                // fills the cell with a solid background.
                                bool colorize = (bool)delegParams[0];
                                int colIndex = (int)delegParams[1];
                                string textLanguage = (string)delegParams[2];
                                string languageName = null;
                                bool colDetectedLanguage = i == colIndex;
                                var cellColor = deleg(colorize, colDetectedLanguage, textLanguage, col.Tag, val, ref languageName);
                                if (cellColor != null)
                                {
                                    worksheet.Cells[excelRow, excelCol].Style.Fill.PatternType = ExcelFillStyle.Solid;
                                    worksheet.Cells[excelRow, excelCol].Style.Fill.BackgroundColor.SetColor(cellColor.ToColor());
                                }
                            }
                        }
                    }
                }
                //We add this row and so we have 0,1 (shrinked to 1) or more row
                //we set it to the default row height
                worksheet.Row(excelRow).Height = worksheet.DefaultRowHeight * maxNumberOfRow;
            }

            //Format each column (pattern, width, ...)
            //in the footer to make sure :
            //- we did the headers (can be multi lines, => weird)
            //- we did the value we needed (can be multi lines, => weird)
            for (int i = 0; i <= columns.Count - 1; i++)
            {
                IColumnExporter<T> col = columns[i];
                int excelCol = colOffset + i + 1;
                System.Type colType = col.ColType;

                // attention ecrasement de format
                string format = (!string.IsNullOrEmpty(col.Format)) ? col.Format : ExportToExcelHelper.GetColFormat(colType);
                ExcelColumn excelColumn = worksheet.Column(excelCol);
                var style = excelColumn.Style;
                // Left, Right, Center
                if (format != null) style.Numberformat.Format = format;
                // Horizontal and vertical alignment are set once on the column style rather than
                // on each cell.
                style.HorizontalAlignment = col.ColumnAlignment;
                // Top, Center, Bottom
                style.VerticalAlignment = ExcelVerticalAlignment.Top;
                // ColumnWidth is in pixels, and Pixel2ColumnWidth converts it to Excel's width
                // units for this worksheet.
                excelColumn.Width = ExportToExcelHelper.Pixel2ColumnWidth(worksheet, col.ColumnWidth);
            }
            return excelRow;
        }

        /// <summary>
        /// x is the 1-based row and y the 1-based column; "@" is Excel's text number format.
        /// </summary>
        private void ApplyHeaderStyle(ExcelWorksheet worksheet, int x, int y)
        {
            worksheet.Cells[x, y].Style.Numberformat.Format = "@";
            worksheet.Cells[x, y].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            worksheet.Cells[x, y].Style.VerticalAlignment = ExcelVerticalAlignment.Top;
            worksheet.Cells[x, y].Style.WrapText = true;
            worksheet.Cells[x, y].Style.Font.Bold = true;
            worksheet.Cells[x, y].Style.Fill.PatternType = ExcelFillStyle.Solid;
            worksheet.Cells[x, y].Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.DarkBlue);
            worksheet.Cells[x, y].Style.Font.Color.SetColor(System.Drawing.Color.White);
        }
    }
}
