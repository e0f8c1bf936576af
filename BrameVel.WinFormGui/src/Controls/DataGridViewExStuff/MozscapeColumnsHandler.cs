/*
 * Registers link metric columns with a ColumnSorter so they sort by values held outside the bound
 * data. Each MozscapeColumnData becomes a SpecialSortColumn whose comparer is built from the
 * column's function. The results are appended to the sorter's list, which is created first if it
 * is null.
 */
using System.Collections.Generic;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff
{
    internal class MozscapeColumnsHandler<T> : IMozscapeColumnsHandler
    where T : class
    {
        readonly ColumnSorter<T> columnSorter;
        private MozscapeColumnComparerBuilder<T> comparerBuilder;

        public MozscapeColumnsHandler(
            ColumnSorter<T> columnSorter,
            MozscapeColumnComparerBuilder<T> comparerBuilder
        )
        {
            this.columnSorter = columnSorter;
            this.comparerBuilder = comparerBuilder;
        }

        public void HandleMozscapeColumns(List<MozscapeColumnData> mozCols)
        {
            List<SpecialSortColumn<T>> data = new List<SpecialSortColumn<T>>();

            // An empty list adds nothing, but it still leaves the sorter with a non-null list.
            foreach (MozscapeColumnData col in mozCols)
            {
                var spCol = new SpecialSortColumn<T>
                                {
                                    Column = col.Column,
                                    Comparer = comparerBuilder.Create(col.Func)
                                };

                data.Add(spCol);
            }

            // Entries are only ever appended, so repeated calls add duplicate entries for the same
            // columns.
            if (columnSorter.UnboundSortableColumns == null)
            {
                columnSorter.UnboundSortableColumns = new List<SpecialSortColumn<T>>();
            }

            columnSorter.UnboundSortableColumns.AddRange(data);
        }
    }

}
