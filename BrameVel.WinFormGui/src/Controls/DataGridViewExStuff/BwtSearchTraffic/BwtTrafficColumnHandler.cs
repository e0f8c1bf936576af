/*
 * Registers traffic columns with a column sorter. Each column description becomes a special sort
 * column whose comparer is built from that column's selector.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL.BWT;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.BwtSearchTraffic
{
  public class BwtTrafficColumnHandler<T> : IUnboundColumnHandler
    where T : class
  {
    readonly ColumnSorter<T> columnSorter;
    BwtTrafficColumnComparerBuilder<T> comparerBuilder;

    public BwtTrafficColumnHandler(ColumnSorter<T> columnSorter, BwtTrafficColumnComparerBuilder<T> comparerBuilder)
    {
      this.columnSorter = columnSorter;
      this.comparerBuilder = comparerBuilder;
    }

    public void HandlesColumns(List<IUnboundColumnData> uCols)
    {
      List<SpecialSortColumn<T>> list = new List<SpecialSortColumn<T>>();
      // The foreach casts each entry to BwtTrafficColumnData, so any other IUnboundColumnData in
      // the list throws InvalidCastException.
      foreach (BwtTrafficColumnData data in uCols)
      {
        SpecialSortColumn<T> ss = new SpecialSortColumn<T>()
        {
          Column = data.Column,
          Comparer = comparerBuilder.Create(data.Func)
        };
        list.Add(ss);
      }

      // The sorter's list is created on first use and only appended to afterwards, so calling this
      // twice with the same columns registers them twice.
      if (columnSorter.UnboundSortableColumns == null)
        columnSorter.UnboundSortableColumns = new List<SpecialSortColumn<T>>();

      columnSorter.UnboundSortableColumns.AddRange(list);
    }

  }
}
