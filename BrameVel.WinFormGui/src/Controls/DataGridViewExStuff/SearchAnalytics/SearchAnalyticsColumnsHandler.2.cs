/*
 * Registers search analytics columns with a ColumnSorter so they can be sorted by values from
 * outside the bound data. Each description's function becomes a comparer through the builder. The
 * resulting SpecialSortColumn entries are appended to the sorter's UnboundSortableColumns list.
 */
using System.Collections.Generic;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.SearchAnalytics
{
    public class SearchAnalyticsColumnsHandler<T>
        : ISearchAnalyticsColumnsHandler where T : class
    {
        readonly ColumnSorter<T> columnSorter;
        private SearchAnalyticsColumnComparerBuilder<T> comparerBuilder;

        public SearchAnalyticsColumnsHandler(
            ColumnSorter<T> columnSorter,
            SearchAnalyticsColumnComparerBuilder<T> comparerBuilder
        )
        {
            this.columnSorter = columnSorter;
            this.comparerBuilder = comparerBuilder;
        }

        public void HandleSearchAnalyticsColumns(List<IUnboundColumnData> saCols)
        {
            List<SpecialSortColumn<T>> data = new List<SpecialSortColumn<T>>();

            // Each element must be a SearchAnalyticsColumnData, or the foreach cast throws
            // InvalidCastException.
            foreach (SearchAnalyticsColumnData col in saCols)
            {
                var spCol = new SpecialSortColumn<T>
                                {
                                    Column = col.Column,
                                    Comparer = comparerBuilder.Create(col.Func)
                                };

                data.Add(spCol);
            }

            // The list is created on first use and only ever appended to, so a second call
            // duplicates entries.
            if (columnSorter.UnboundSortableColumns == null)
            {
                columnSorter.UnboundSortableColumns = new List<SpecialSortColumn<T>>();
            }

            columnSorter.UnboundSortableColumns.AddRange(data);
        }
    }

}
