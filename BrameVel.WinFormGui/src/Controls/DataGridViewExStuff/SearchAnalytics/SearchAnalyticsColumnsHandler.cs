/*
 * Turns search-performance column data into sortable entries on a ColumnSorter, each with its own
 * comparer built from the shared builder and the column's selector.
 */
using System;
using System.Collections.Generic;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.SearchAnalytics
{
    public class SearchAnalyticsColumnsHandler<T> : ISearchAnalyticsColumnsHandler where T : class
    {
        private readonly ColumnSorter<T> columnSorter;
        private SearchAnalyticsColumnComparerBuilder<T> comparerBuilder;

        public SearchAnalyticsColumnsHandler(ColumnSorter<T> columnSorter, SearchAnalyticsColumnComparerBuilder<T> comparerBuilder)
        {
            this.columnSorter = columnSorter;
            this.comparerBuilder = comparerBuilder;
        }

        public void HandleSearchAnalyticsColumns(List<IUnboundColumnData> saCols)
        {
            var ssCols = new List<SpecialSortColumn<T>>();

            // The foreach casts each element, so any item that is not a SearchAnalyticsColumnData
            // throws InvalidCastException.
            foreach (SearchAnalyticsColumnData saCol in saCols)
            {
                var ssCol = new SpecialSortColumn<T> { Column = saCol.Column, Comparer = comparerBuilder.Create(saCol.Func) };
                ssCols.Add(ssCol);
            }

            if (columnSorter.UnboundSortableColumns == null)
                columnSorter.UnboundSortableColumns = new List<SpecialSortColumn<T>>();

            // Entries are only appended, so calling again with the same columns adds them a second
            // time.
            columnSorter.UnboundSortableColumns.AddRange(ssCols);
        }
    }
}
