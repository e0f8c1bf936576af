/*
 * Holds ready-made, shared presets with the dialog settings and default file name for each export
 * type. Also defines the model handed to the table exporter: the columns to write and the items
 * that become rows.
 */
using BrameVel.WinFormGui.Resources;
using System.Windows.Forms;
namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff
{
    public class ExportParams
    {
        public ExportType ExportType { get; set; }
        public string Title { get; set; }
        public string DefaultExt { get; set; }
        public string Filter { get; set; }
        public string[] Filters { get; set; }
        public int DefaultFilterIndex { get; set; }
        public string FileName { get; set; }

        /// <summary>
        /// The presets are static, mutable instances, so changing a property on one is seen by
        /// every later caller.
        /// </summary>
        public static ExportParams Excel =
        new ExportParams()
        {
            ExportType = ExportType.Excel,
            Title = Strings.ExportToExcel,
            DefaultExt = "*.xlsx",
            Filter = $"Excel Files|*.xlsx",
            Filters = new string[] { $"Excel Files|.xlsx" },
            DefaultFilterIndex = 0,
            FileName = "BrameVel-Studio-Export.xlsx"
        };

        public static ExportParams Csv =
        new ExportParams()
        {
            ExportType = ExportType.Csv,
            Title = Strings.ExportToCSV,
            DefaultExt = "*.csv",
            Filter = $"CSV Files|*.csv",
            Filters = new string[] { $"CSV Files|.csv" },
            DefaultFilterIndex = 0,
            FileName = "BrameVel-Studio-Export.csv"
        };

        /// <summary>
        /// Only the type and a base name are set here; the title and the filters stay null.
        /// </summary>
        public static ExportParams GoogleDrive = new ExportParams()
        {
            ExportType = ExportType.GoogleDrive,
            FileName = "BrameVel-Studio-Export"
        };
    }

    // Model
    public class TableExportable<T>
    {
        public int NumRows { get; set; }
        /// <summary>
        /// The order of Columns fixes the output column order, and Rows are written in enumeration
        /// order.
        /// </summary>
        public System.Collections.Generic.List<IColumnExporter<T>> Columns { get; set; }
        public System.Collections.Generic.ICollection<T> Rows { get; set; }
    }
}
