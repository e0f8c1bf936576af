/*
 * Registers indexing-data columns with a column sorter. A comparer is built from each column's
 * selector, and the results are appended to the sorter's unbound sortable columns.
 */
using BrameVel.BL.GIA;
using System;
using System.Collections.Generic;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.GIndexinAPI
{
  internal class GIndexingAPIColumnsHandler<T> : IGIndexingAPIColumnsHandler
    where T : class
  {
    readonly ColumnSorter<T> columnSorter;
    GIndexingAPIColumnComparerBuilder<T> comparerBuilder;

    public GIndexingAPIColumnsHandler(ColumnSorter<T> columnSorter, GIndexingAPIColumnComparerBuilder<T> comparerBuilder)
    {
      this.columnSorter = columnSorter;
      this.comparerBuilder = comparerBuilder;
    }

    public void HandleGIndexingAPIColumns(List<IUnboundColumnData> gIndexingAPICols)
    {
      var list = new List<SpecialSortColumn<T>>();
      // Each entry must be GIndexingAPIColumnData, because the foreach cast throws
      // InvalidCastException for any other type.
      foreach (GIndexingAPIColumnData data in gIndexingAPICols)
      {
        SpecialSortColumn<T> ss = new SpecialSortColumn<T>()
        {
          Column = data.Column,
          Comparer = comparerBuilder.Create(data.Func)
        };
        list.Add(ss);
      }

      // The list is created lazily and only appended to, so it keeps any columns registered
      // earlier by other handlers.
      if (columnSorter.UnboundSortableColumns == null)
        columnSorter.UnboundSortableColumns = new List<SpecialSortColumn<T>>();

      columnSorter.UnboundSortableColumns.AddRange(list);
    }
  }
}
