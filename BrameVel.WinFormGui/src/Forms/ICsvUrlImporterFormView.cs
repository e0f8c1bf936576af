/*
 * Defines the view for the CSV URL importer. Columns are created from a header row and a column
 * count. Rows can be added between CsvGridSuspendLayout and CsvGridResumeLayout, so that WinForms
 * lays the grid out once instead of after every row.
 */
using BrameVel.BL.CSV;
using BrameVel.BL.UrlImport;

namespace BrameVel.WinFormGui.Forms
{
    public interface ICsvUrlImporterFormView
    {
        LinksCsvDescriptor GetSelectedItem();
        void ShowErrorMessageBox(string title, string message);

        string TxtRowsText { get; set; }
        string TxtSelectedFileText { get; set; }
        void CsvGridInit();
        void CsvGridSuspendLayout();
        void CsvGridResumeLayout();
        void CsvGridAddRow(CsvRow row);
        void CsvGridSelectRow(int linkIdx);
        void CreateColumns(CsvRow csvHeaderRow, int colsNr);
    }
}
