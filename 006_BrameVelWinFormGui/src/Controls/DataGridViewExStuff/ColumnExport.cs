using System;
using OfficeOpenXml.Style;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff {
    /// <summary>
    /// The purpose is to offer a way of rendering data offline in a flat file like CSV
    /// </summary>
    public interface IColumnExporter<T> {
        /// <summary>
        /// Describes one column for export: its header, width, alignment, value type and how to
        /// read the value from an item.
        /// </summary>
        string HeaderText { get; }
        int ColumnWidth { get; }
        ExcelHorizontalAlignment ColumnAlignment { get; }
        Type ColType { get; }
        object GetValue(T item);
    }

    /// <summary>
    /// The export target formats.
    /// </summary>
    public enum ExportType {Excel, Csv}
}
