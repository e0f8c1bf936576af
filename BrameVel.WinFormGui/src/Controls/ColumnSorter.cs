/*
 * Sorts a DataGridView when a column header is clicked, for unbound (computed) columns that have a
 * comparer registered in UnboundSortableColumns. Bound columns are only tracked, so the grid's own
 * header-click handling sorts them. For a registered column the handler chooses a direction,
 * copies the rows, sorts the copy with the column's comparer and rebinds the grid through
 * ColumnSorterHelper. The last clicked column and its order are kept between clicks so that
 * repeated clicks toggle the direction and stale glyphs are cleared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BindingListOfTSortingSearching;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;

namespace BrameVel.WinFormGui.Controls
{
    /// <summary>
    /// describes column sorter
    /// </summary>
    public class ColumnSorter<T> : IColumnSorter where T : class
    {
        /// <summary>
        /// Grid whose header clicks are handled; the handler is attached in the constructor and
        /// never detached.
        /// </summary>
        private DataGridView dgv;
        /// <summary>
        /// Column clicked most recently, bound or unbound; used to toggle the direction and to
        /// clear its glyph.
        /// </summary>
        private DataGridViewColumn lastSortedColumn;
        /// <summary>
        /// Order last applied to an unbound column; a bound-column click does not change it.
        /// </summary>
        private SortOrder lastSortOrder = SortOrder.None;

        public ColumnSorter(DataGridView dgv)
        {
            this.dgv = dgv;
            this.dgv.ColumnHeaderMouseClick += ColumnHeaderMouseClick;
        }

        /// <summary>
        /// unbounded and sortable columns
        /// </summary>
        public List<SpecialSortColumn<T>> UnboundSortableColumns { get; set; }

        private void ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var newColumn = dgv.Columns[e.ColumnIndex];
            SpecialSortColumn<T> unboundedColumn = null;

            // A bound column skips the lookup and takes the first branch; an unbound column with
            // no matching entry does the same.
            if (!newColumn.IsDataBound)
            {
                // if column is unbounded then check for comparer
                if (UnboundSortableColumns == null)
                    return;
                // Matching is by column reference, so each registered entry must hold the grid's
                // own column instance.
                unboundedColumn = UnboundSortableColumns.Find(x => x.Column == newColumn);
            }

            if (unboundedColumn == null)
            {
                // clean the glyph from previous sorted column
                if (newColumn != lastSortedColumn && lastSortedColumn != null && !lastSortedColumn.IsDataBound)
                {
                    lastSortedColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
                // remember the last sorted column
                lastSortedColumn = newColumn;
            }
            else
            {
                if (newColumn.SortMode == DataGridViewColumnSortMode.NotSortable)
                    return;

                if (dgv.DataSource == null)
                    return;

                if (!(dgv.DataSource is IBindingList))
                    return;

                ListSortDirection direction;
                // Example: clicking the same column gives Ascending, then Descending, then
                // Ascending again; clicking any other column starts at Ascending and clears the
                // old glyph.
                if (lastSortedColumn != null)
                {
                    if (lastSortedColumn == newColumn && lastSortOrder != SortOrder.Descending)
                    {
                        direction = ListSortDirection.Descending;
                    }
                    else
                    {
                        direction = ListSortDirection.Ascending;
                        lastSortedColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
                    }
                }
                else
                {
                    direction = ListSortDirection.Ascending;
                }

                lastSortOrder = direction == ListSortDirection.Descending ? SortOrder.Descending : SortOrder.Ascending;

                // Only a SortableSearchableList is re-sorted; with any other IBindingList the rows
                // stay as they are, but the glyph below is still set.
                var gridList = dgv.DataSource as SortableSearchableList<T>;

                if (gridList != null)
                {
                    var comparer = unboundedColumn.Comparer;
                    var sortList = new List<T>();

                    if (comparer != null)
                    {
                        // The rows are copied into a plain list so that List.Sort can run with the
                        // column's comparer, which reads Direction to order ascending or
                        // descending.
                        foreach (var item in gridList)
                            sortList.Add(item);

                        comparer.Direction = direction;
                        sortList.Sort(comparer);
                        // Rebinding replaces DataSource with a new list, so a sort applied earlier
                        // through the binding list does not carry over.
                        ColumnSorterHelper.BindSortableGrid(dgv, sortList);
                    }
                }
                newColumn.HeaderCell.SortGlyphDirection = lastSortOrder;
                lastSortedColumn = newColumn;
            }
        }
    }
}
