/*
 * Describes one grid column for Excel export. Header text, width and alignment come straight from
 * the DataGridViewColumn, with the alignment mapped through ExportToExcelHelper.GetColAlignment.
 * Each item's cell value is fetched by the supplied ICellValueProvider.
 */
using System;
using System.Windows.Forms;
using OfficeOpenXml.Style;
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

        #region IColumnExporter Members

        public string HeaderText
        {
            get { return column.HeaderText; }
        }

        public int ColumnWidth
        {
            get { return column.Width; }
        }

        public ExcelHorizontalAlignment ColumnAlignment
        {
            get { return ExportToExcelHelper.GetColAlignment(column.DefaultCellStyle.Alignment); }
        }

        /// <summary>
        /// ColType is handed to the provider on every GetValue call and stays null unless a caller
        /// sets it.
        /// </summary>
        public Type ColType { get; set; }

        #endregion

        #region IDataGridViewColumn<T> Members

        public object GetValue(T item)
        {
            return cellValueProvider.GetValue(item, ColType);
        }

        #endregion
    }
}
