/*
 * Registers traffic columns with a ColumnSorter so they can be sorted by values that come from
 * outside the bound data. For each column description it builds a comparer from the column's value
 * function. Each column and comparer pair is appended to the sorter's UnboundSortableColumns list.
 */
using System.Collections.Generic;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.BwtSearchTraffic
{
    public class BwtTrafficColumnHandler<T>
        : IUnboundColumnHandler where T : class
    {
        readonly ColumnSorter<T> columnSorter;
        private BwtTrafficColumnComparerBuilder<T> comparerBuilder;

        public BwtTrafficColumnHandler(
            ColumnSorter<T> columnSorter,
            BwtTrafficColumnComparerBuilder<T> comparerBuilder
        )
        {
            this.columnSorter = columnSorter;
            this.comparerBuilder = comparerBuilder;
        }

        public void HandlesColumns(List<IUnboundColumnData> uCols)
        {
            List<SpecialSortColumn<T>> data = new List<SpecialSortColumn<T>>();

            // Every element must be a BwtTrafficColumnData; any other IUnboundColumnData makes the
            // cast in the loop throw InvalidCastException.
            foreach (BwtTrafficColumnData col in uCols)
            {
                var spCol = new SpecialSortColumn<T>
                                {
                                    Column = col.Column,
                                    Comparer = comparerBuilder.Create(col.Func)
                                };

                data.Add(spCol);
            }

            // Entries are appended and never replaced, so two calls with the same columns list
            // each column twice.
            if (columnSorter.UnboundSortableColumns == null)
            {
                columnSorter.UnboundSortableColumns = new List<SpecialSortColumn<T>>();
            }

            columnSorter.UnboundSortableColumns.AddRange(data);
        }
    }

}
