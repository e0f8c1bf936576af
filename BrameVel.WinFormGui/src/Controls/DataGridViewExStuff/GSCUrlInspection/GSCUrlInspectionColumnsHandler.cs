/*
 * Turns inspection column data into sortable entries on a ColumnSorter, each with a comparer from
 * the shared builder built around the column's selector.
 */
using System.Collections.Generic;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.GSCUrlInspection
{
    class GSCUrlInspectionColumnsHandler<T> : IGSCUrlInspectionColumnsHandler where T : class
    {
        private readonly ColumnSorter<T> columnSorter;
        private GSCUrlInspectionColumnComparerBuilder<T> comparerBuilder;

        public GSCUrlInspectionColumnsHandler(ColumnSorter<T> columnSorter, GSCUrlInspectionColumnComparerBuilder<T> comparerBuilder)
        {
            this.columnSorter = columnSorter;
            this.comparerBuilder = comparerBuilder;
        }

        public void HandleGSCUrlInspectionColumns(List<IUnboundColumnData> gscUrlInspectionCols)
        {
            var ssCols = new List<SpecialSortColumn<T>>();

            // Each element is cast in the foreach, so any IUnboundColumnData that is not a
            // GSCUrlInspectionColumnData throws InvalidCastException.
            foreach (GSCUrlInspectionColumnData gsciCol in gscUrlInspectionCols)
            {
                var ssCol = new SpecialSortColumn<T> { Column = gsciCol.Column, Comparer = comparerBuilder.Create(gsciCol.Func) };
                ssCols.Add(ssCol);
            }

            // The sorter's list is created on first use and afterwards only appended to, so a
            // second call with the same columns adds duplicates.
            if (columnSorter.UnboundSortableColumns == null)
                columnSorter.UnboundSortableColumns = new List<SpecialSortColumn<T>>();

            columnSorter.UnboundSortableColumns.AddRange(ssCols);
        }
    }
}
