/*
 * Registers metric columns for custom sorting. For each MozscapeColumnData, the handler builds a
 * comparer from the column's selector and pairs it with the column as a SpecialSortColumn. It then
 * appends all the pairs to the column sorter's UnboundSortableColumns.
 */
using BrameVel.WinFormGui.Helpers;
using BrameVel.BL.Mozscape;
using System.Collections.Generic;
using System;
namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff
{
    public class MozscapeColumnData : UnboundColumnData
    {
        /// <summary>
        /// Picks the metric to sort by from a row; a null result means the row has no value for it.
        /// </summary>
        public Func<UrlMetricsResponseRow, double?> Func { get; set; }
    }
    // Click and Sort the Mozscape columns
    internal class MozscapeColumnsHandler<T> : IMozscapeColumnsHandler
     where T : class
    {
        private readonly ColumnSorter<T> columnSorter;
        private MozscapeColumnComparerBuilder<T> comparerBuilder;

        public MozscapeColumnsHandler(ColumnSorter<T> columnSorter, MozscapeColumnComparerBuilder<T> comparerBuilder)
        {
            this.columnSorter = columnSorter;
            this.comparerBuilder = comparerBuilder;
        }

        public void HandleMozscapeColumns(List<MozscapeColumnData> mozCols)
        {
            var specialSortColumns = new List<SpecialSortColumn<T>>();
            foreach (var mcCol in mozCols)
            {
                var specialSortColumn = new SpecialSortColumn<T>()
                {
                    Column = mcCol.Column,
                    Comparer = comparerBuilder.Create(mcCol.Func)
                };
                specialSortColumns.Add(specialSortColumn);
            }

            // The list is created on first use. Later calls append rather than replace, so
            // handling the same columns twice registers them twice.
            if (columnSorter.UnboundSortableColumns == null)
                columnSorter.UnboundSortableColumns = new System.Collections.Generic.List<SpecialSortColumn<T>>();
            columnSorter.UnboundSortableColumns.AddRange(specialSortColumns);
        }
    }
}
