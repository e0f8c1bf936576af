/*
 * Adapts a grid column or a tree column to the IColumnExporter<T> shape used for spreadsheet
 * export. Header, width and alignment are read from the column each time they are asked for, and
 * cell values come from an ICellValueProvider<T>. Both classes pass their ColType to the provider
 * on every GetValue call, so it has to be set before export starts.
 */
using Aga.Controls.Tree;
using OfficeOpenXml.Style;
using System;
using System.Windows.Forms;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff.CellValueProviders;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff
{
    public class ColumnExporter<T> : IColumnExporter<T>
    {
        private readonly DataGridViewColumn column;
        private readonly ICellValueProvider<T> cellValueProvider;

        public ColumnExporter(DataGridViewColumn column, ICellValueProvider<T> cellValueProvider)
        {
            this.column = column;
            this.cellValueProvider = cellValueProvider;
        }

        public string HeaderText => column.HeaderText;

        public int ColumnWidth => column.Width;
        /// <summary>
        /// Computed on every read through ExportToExcelHelper.GetColAlignment, so a later change to
        /// the column's DefaultCellStyle changes the exported alignment.
        /// </summary>
        public ExcelHorizontalAlignment ColumnAlignment => ExportToExcelHelper.GetColAlignment(column.DefaultCellStyle.Alignment);

        public Type ColType { get; set; }

        public object GetValue(T item)
        {
            return cellValueProvider.GetValue(item, ColType);
        }

        public string Format { get; set; }

        public object Tag { get; set; }
    }

    public class TreeColumnExporter<T> : IColumnExporter<T>, IForceableHeader
    {
        private readonly TreeColumn column;
        private readonly ICellValueProvider<T> cellValueProvider;
        private string forcedHeader;

        public TreeColumnExporter(TreeColumn column, ICellValueProvider<T> cellValueProvider)
        {
            this.column = column;
            this.cellValueProvider = cellValueProvider;
        }

        /// <summary>
        /// An explicit implementation, so it can only be reached through an IForceableHeader
        /// reference.
        /// </summary>
        void IForceableHeader.ForceHeader(string forcedHeader)
        {
            this.forcedHeader = forcedHeader;
        }

        public string HeaderText
        {
            get
            {
                // A forced header wins only when it is non-empty: ForceHeader("") falls back to
                // the tree column's header, and with no column the result is null.
                if (!string.IsNullOrEmpty(forcedHeader)) return forcedHeader;
                else return column?.Header;
            }
        }

        /// <summary>
        /// Export still works without a tree column: the width defaults to 200 and the alignment to
        /// left.
        /// </summary>
        public int ColumnWidth => column?.Width ?? 200;
        public ExcelHorizontalAlignment ColumnAlignment => column != null ? ExportToExcelHelper.GetColAlignment(column.TextAlign) : ExcelHorizontalAlignment.Left;

        public Type ColType { get; set; }

        public object GetValue(T item)
        {
            return cellValueProvider.GetValue(item, ColType);
        }

        public string Format { get; set; }

        public object Tag { get; set; }
    }
}
