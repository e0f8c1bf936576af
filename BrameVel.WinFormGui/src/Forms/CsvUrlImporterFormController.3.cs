/*
 * Loads a CSV file through UrlImporter using a chosen format descriptor, then fills the view's
 * grid with the first rows, shows a data-row count and selects the URL column. A change of format
 * in the list and a newly picked file both go through ProcessAndDisplayCsvFile. The picked format
 * is stored in CsvDescriptor only after OnFormLoad has set processEvents. Each display pass takes
 * a number from displayVersion, so a pass that is overtaken during Application.DoEvents stops
 * before filling the grid. csvRows keeps the last parsed rows, and callers read them through
 * CsvRows.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using BrameVel.BL.CSV;
using BrameVel.BL.UrlImport;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Forms
{
    public class CsvUrlImporterFormController
    {
        private ICsvUrlImporterFormView view;
        private List<CsvRow> csvRows;
        /// <summary>
        /// Stays false until OnFormLoad, so selection changes raised while the form is being set up
        /// show the file but leave CsvDescriptor unchanged.
        /// </summary>
        private bool processEvents;
        /// <summary>
        /// Every display pass increments this counter and compares its own copy after
        /// Application.DoEvents to find out whether a newer pass has started.
        /// </summary>
        private int displayVersion;

        public CsvUrlImporterFormController(ICsvUrlImporterFormView view)
        {
            this.view = view;
        }

        public string FilePath { get; set; }
        public LinksCsvDescriptor CsvDescriptor { get; set; }

        public List<CsvRow> CsvRows
        {
            get { return csvRows; }
        }
        
        public void OnFormLoad()
        {
            processEvents = true;
        }

        public void lsbFormats_SelectedIndexChanged()
        {
            // No file has been chosen yet, so there is nothing to parse.
            if (FilePath == null)
                return;

            LinksCsvDescriptor selectedCsvDescriptor = view.GetSelectedItem();
            if (selectedCsvDescriptor == null)
                return;

            if (processEvents)
                CsvDescriptor = selectedCsvDescriptor;

            ProcessAndDisplayCsvFile(selectedCsvDescriptor);
        }

        private void ProcessAndDisplayCsvFile(LinksCsvDescriptor csvDescriptor)
        {
            // Get rows
            string localFilePath=FilePath;
            // Taken before DoEvents. If a nested call raises the counter while messages are
            // pumped, this pass returns at the version check.
            int version = ++displayVersion;
            // Only IO and access errors are caught and shown; csvRows is then left empty, so the
            // grid and the row count are cleared.
            try
            {
                csvRows = UrlImporter.GetRowsOfCsvFile(localFilePath, csvDescriptor);
            }
            catch (System.IO.IOException e)
            {
                csvRows = new List<CsvRow>();
                string message = String.Format(CultureInfo.CurrentCulture, Strings.MessageErrorOccurredMask, e.Message);
                view.ShowErrorMessageBox(Strings.MessageTitleError, message);
            }
            catch (UnauthorizedAccessException e)
            {
                csvRows = new List<CsvRow>();
                string message = String.Format(CultureInfo.CurrentCulture, Strings.MessageErrorOccurredMask, e.Message);
                view.ShowErrorMessageBox(Strings.MessageTitleError, message);
            }
            // A null result returns before the old grid and row text are cleared, so they stay as
            // they were.
            if (csvRows == null)
                return;

            // display
            view.TxtRowsText = null;

            view.CsvGridInit();
            // Pumps pending messages so the cleared grid repaints. This can re-enter this method,
            // for example through another selection change.
            Application.DoEvents();
            if (version != displayVersion)
                return;
            if (csvRows == null  ||  csvRows.Count == 0)
                return;

            CsvRow header = null;
            int startRow = 0;
            // HeaderRowIndex -1 means there is no header. An index past the last row is ignored,
            // so every row is treated as data and the columns get no header row.
            if ((csvDescriptor.HeaderRowIndex != -1)  &&  (csvDescriptor.HeaderRowIndex < csvRows.Count))
            {
                header = csvRows[csvDescriptor.HeaderRowIndex];
                startRow = csvDescriptor.HeaderRowIndex + 1;
            }

            // The widest row sets the column count, so ragged rows fit. For example, rows with 3
            // and 5 fields give 5 columns.
            int maxRowLength = csvRows.Max(x => x.Count);

            view.CsvGridSuspendLayout();

            view.CreateColumns(header, maxRowLength);
            

            // add at most the first chunk of rows to the grid
            if (startRow < csvRows.Count)
            {
                // Only the first 500 data rows are added to the grid. With the header at 0 and
                // 1200 rows, rows 1 to 500 are shown, while the count below still reports 1199.
                const int chunkSize = 500;
                for (int i=startRow, l=Math.Min(startRow+chunkSize, csvRows.Count); i<l; i++)
                {
                    CsvRow aCsvRow = csvRows[i];
                    view.CsvGridAddRow(aCsvRow);
                }
            }
            int urlColumnIndex = UrlImporter.GetUrlColumnIndex(csvRows, csvDescriptor);
            // Falls back to the first column when no URL column is found.
            if (urlColumnIndex == -1)
                urlColumnIndex = 0;
            view.CsvGridSelectRow(urlColumnIndex);
            view.CsvGridResumeLayout();

            int urlRowCount = csvRows.Count;
            if ((csvDescriptor.HeaderRowIndex != -1)  &&  (csvDescriptor.HeaderRowIndex < urlRowCount))
            {
                // The count leaves out the header and any rows above it. A header at index 2 in 10
                // rows gives 7.
                urlRowCount -= csvDescriptor.HeaderRowIndex + 1;
            }
            view.TxtRowsText = urlRowCount.ToString(CultureInfo.CurrentCulture);

        }
        
        public void btnChange_Click()
        {
            ExportParams exportParams = new ExportParams
            {
                Title = Strings.CrawlUrlListTitleImportFromCsv,
                DefaultExt = "*.csv",
                Filter = "CSV Files|*.csv",
                Filters = new[] {"CSV Files|.csv"},
                DefaultFilterIndex = 0,
                FileName = Strings.Untitled
            };
            string selectedFilePath = CommonUIHelper.OpenFileDialog(exportParams);
            // A cancelled dialog or the same file again causes no reload.
            if (String.IsNullOrEmpty(selectedFilePath)  ||  selectedFilePath == FilePath)
                return;


            view.TxtSelectedFileText = selectedFilePath;
            // FilePath must be set before the reload because ProcessAndDisplayCsvFile reads it.
            // The reload uses the stored CsvDescriptor, not the view's current selection.
            FilePath = selectedFilePath;

            // process and display

            ProcessAndDisplayCsvFile(CsvDescriptor);
        }
    }
}
