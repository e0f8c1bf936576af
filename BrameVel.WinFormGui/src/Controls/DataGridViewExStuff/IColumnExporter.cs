/*
 * Describes one exported column and reads its value from each item.
 */
using System;
using OfficeOpenXml.Style;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff
{
    /// <summary>
    /// T is contravariant, so an exporter written for a base type also serves rows of a derived
    /// type.
    /// </summary>
    public interface IColumnExporter<in T>
    {
        string HeaderText { get; }
        int ColumnWidth { get; }

        ExcelHorizontalAlignment ColumnAlignment { get; }

        Type ColType { get; }

        Object GetValue(T item);

        string Format { get; }

        Object Tag { get; }
    }
}
