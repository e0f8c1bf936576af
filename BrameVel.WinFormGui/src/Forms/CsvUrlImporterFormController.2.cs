/*
 * Loads a chosen spreadsheet of web addresses into a preview grid for the import dialog, using the
 * format picked in the view's list. A new file (btnChange_Click) or a new format
 * (lsbFormats_SelectedIndexChanged) both lead to ProcessAndDisplayCsvFile. That method reads the
 * rows, rebuilds the grid's columns, adds the data rows and shows the row count. FilePath,
 * CsvDescriptor and the parsed rows live in the controller, and the view only renders them.
 * OnFormLoad must run before list selections are kept as the chosen CsvDescriptor.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrameVel.BL.CSV;
using System.Collections.Generic;
using BrameVel.BL.UrlImport;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Forms
{
    #region CsvUrlImporterFormController class
    public class CsvUrlImporterFormController
    {

        #region Operations
        #region OnFormLoad method
        public void OnFormLoad()
        {
            // Until this runs, format selections made while the form is being filled still refresh
            // the preview but are not stored in CsvDescriptor.
            processEvents = true;
        }
        #endregion // OnFormLoad method

        #region lsbFormats_SelectedIndexChanged method

        public void lsbFormats_SelectedIndexChanged()
        {
            // With no file chosen there is nothing to preview, so a format change is ignored.
            if (FilePath == null)
                return;

            var selectedItem = view.GetSelectedItem();
            if (selectedItem == null)
                return;

            if (processEvents)
                CsvDescriptor = selectedItem;

            ProcessAndDisplayCsvFile(selectedItem);
        }
        #endregion // lsbFormats_SelectedIndexChanged method

        #region ProcessAndDisplayCsvFile method

        /// <summary>
        /// Reads the file with the given format and fills the grid. IO and access errors are shown
        /// as a message box rather than thrown; the grid is then left empty.
        /// </summary>
        private void ProcessAndDisplayCsvFile(LinksCsvDescriptor csvDescriptor)
        {
            string filepath = FilePath;
            int version = ++displayVersion;
            csvRows = null;

            try
            {
                // The result is kept in the field, so CsvRows exposes the rows of the last
                // read to the caller, or null when that read failed.
                csvRows = UrlImporter.GetRowsOfCsvFile(filepath, csvDescriptor);
            }
            catch (IOException ex)
            {
                string message = string.Format(CultureInfo.CurrentCulture, Strings.MessageErrorOccurredMask, ex.Message);
                view.ShowErrorMessageBox(Strings.MessageTitleError, message);
            }
            catch (UnauthorizedAccessException ex)
            {
                string message = string.Format(CultureInfo.CurrentCulture, Strings.MessageErrorOccurredMask, ex.Message);
                view.ShowErrorMessageBox(Strings.MessageTitleError, message);
            }

            // Clears the row count and the grid before refilling, so a failed or empty read leaves
            // an empty preview.
            view.TxtRowsText = null;

            view.CsvGridInit();

            // Pumps pending window messages so the cleared grid repaints before the slower column
            // and row work starts.
            Application.DoEvents();
            if (version != displayVersion)
                return;

            if (csvRows == null || csvRows.Count == 0)
                return;


            CsvRow csvHeader = null;
            int startIndex = 0;

            // A HeaderRowIndex of -1 means the file has no header row. Otherwise the header row
            // names the columns and the data starts on the row after it. For example, a header
            // index of 2 makes row 3 the first data row.
            if (csvDescriptor.HeaderRowIndex != -1 && csvDescriptor.HeaderRowIndex < csvRows.Count)
            {
                csvHeader = csvRows[csvDescriptor.HeaderRowIndex];
                startIndex = csvDescriptor.HeaderRowIndex + 1;
            }

            // The column count comes from the widest row so that ragged rows still fit. Rows of 3
            // and 5 fields give 5 columns.
            int maxTokens = csvRows.Max(x => x.Count);

            view.CsvGridSuspendLayout();

            view.CreateColumns(csvHeader, maxTokens);

            #region Add rows

            // Only the first 500 data rows after the header are added to the grid, while the count
            // shown below covers every data row.
            if (startIndex < csvRows.Count)
            {
                int rowsToAddPortionLength = 500;
                int low = startIndex;
                int high = Math.Min(startIndex + rowsToAddPortionLength, csvRows.Count);
                for (int i = low; i < high; i++)
                {
                    CsvRow row = csvRows[i];
                    view.CsvGridAddRow(row);
                }
            }
            #endregion // Add rows

            #region Select row with url adress

            // The index of the url column, or 0 when none is found, is what gets passed to the
            // grid's selection.
            int import = UrlImporter.GetUrlColumnIndex(csvRows, csvDescriptor);
            if (import == -1)
            {
                import = 0;
            }
            view.CsvGridSelectRow(import);

            #endregion // Select row with url adress

            view.CsvGridResumeLayout();

            // The row count excludes the header and every row above it. For example, 10 rows with
            // a header at index 0 show 9.
            int count = csvRows.Count;
            if (csvDescriptor.HeaderRowIndex != -1 && csvDescriptor.HeaderRowIndex < count)
                count -= csvDescriptor.HeaderRowIndex + 1;
            view.TxtRowsText = count.ToString(CultureInfo.CurrentCulture);
        }

        #endregion // ProcessAndDisplayCsvFile method

        #region btnChange_Click method

        /// <summary>
        /// Lets the user pick another CSV file and previews it with the format already stored in
        /// CsvDescriptor.
        /// </summary>
        public void btnChange_Click()
        {
            var exportParams = new ExportParams
                                   {
                                       Title = Strings.CrawlUrlListTitleImportFromCsv,
                                       DefaultExt = "*.csv",
                                       Filter = "CSV Files|*.csv",
                                       Filters = new string[] { "CSV Files|.csv" },
                                       DefaultFilterIndex = 0,
                                       FileName = Strings.Untitled
                                   };

            string filename = CommonUIHelper.OpenFileDialog(exportParams);

            // A cancelled dialog returns an empty name, and picking the same file again would only
            // repeat the same preview, so both cases stop here.
            if (string.IsNullOrEmpty(filename) || filename == FilePath)
                return;

            view.TxtSelectedFileText = filename;

            // FilePath must be set before the preview runs, because ProcessAndDisplayCsvFile reads
            // the file from it.
            FilePath = filename;

            ProcessAndDisplayCsvFile(CsvDescriptor);
        }
        #endregion // btnChange_Click method
        #endregion // Operations

        #region Properies

        #region FilePath property

        public string FilePath { get; set; }

        #endregion // FilePath property

        #region CsvDescriptor property

        public LinksCsvDescriptor CsvDescriptor { get; set; }



        #endregion // CsvDescriptor property

        #region CsvRows property

        public List<CsvRow> CsvRows
        {
            get
            {
                return csvRows;
            }
        }

        #endregion // CsvRows property

        #endregion // Properies

        #region Constructors
        #region Overloaded constructor
        /// <summary>
        /// Initialize the work with view
        /// </summary>
        /// <param name="view">View</param>
        public CsvUrlImporterFormController(ICsvUrlImporterFormView view)
        {
            this.view = view;
        }
        #endregion
        #endregion // Constructors

        #region Non-public members

        #region Data

        private ICsvUrlImporterFormView view;

        /// <summary>
        /// Holds the rows of the last read. It is null until a file has been read or after a failed read.
        /// </summary>
        private List<CsvRow> csvRows = null;

        /// <summary>
        /// Set by OnFormLoad and never cleared, it decides whether list selections are stored as
        /// the chosen format.
        /// </summary>
        private bool processEvents = false;
        private int displayVersion;
        #endregion // Data
        #endregion // Non-public members
    }
    #endregion // CsvUrlImporterFormController class
}
