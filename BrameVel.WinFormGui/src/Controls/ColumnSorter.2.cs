/*
 * Sorts a DataGridView when a column header is clicked, flips the direction on repeat clicks and
 * updates the header sort glyph. Bound columns are sorted through DataGridView.Sort. An unbound
 * column is sorted only when UnboundSortableColumns pairs it with a comparer: the bound
 * SortableSearchableList is copied, the copy is sorted and it is rebound through
 * ColumnSorterHelper.BindSortableGrid. The last column clicked and its order persist between
 * clicks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;

namespace BrameVel.WinFormGui.Controls
{
    public class ColumnSorter<T> : IColumnSorter where T : class
    {
        private readonly DataGridView dgv;
        private DataGridViewColumn lastSorted;
        private SortOrder lastSortOrder;

        public ColumnSorter(DataGridView dgv)
        {
            this.dgv = dgv;

            this.dgv.ColumnHeaderMouseClick += ColumnHeaderMouseClick;
        }

        public List<SpecialSortColumn<T>> UnboundSortableColumns { get; set; }

        private void ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var newColumn = dgv.Columns[e.ColumnIndex];
            SpecialSortColumn<T> sortedColumn = null;

            // if this column is unbound
            if (!newColumn.IsDataBound)
            {
                // Unbound columns are skipped unless a SpecialSortColumn lists them, and the
                // matching entry later selects the comparer path.
                if (UnboundSortableColumns == null) return;
                sortedColumn = UnboundSortableColumns.Find(x => x.Column == newColumn);
                if (sortedColumn == null) return;
            }

            if (newColumn.SortMode == DataGridViewColumnSortMode.NotSortable)
                return;

            // Clicks are ignored when the grid has no IBindingList source, before any sort state
            // changes.
            if (dgv.DataSource == null || !(dgv.DataSource is IBindingList))
                return;

            ListSortDirection direction;
            DataGridViewColumn oldColumn = lastSorted;

            // Example: clicking column A twice gives Ascending, then Descending. A third click
            // gives Ascending again. Clicking B after A clears A's glyph and starts B at
            // Ascending.
            if (oldColumn != null)
            {
                if (oldColumn == newColumn && lastSortOrder != SortOrder.Descending)
                {
                    direction = ListSortDirection.Descending;
                }
                else
                {
                    direction = ListSortDirection.Ascending;
                    oldColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
            }
            else
            {
                direction = ListSortDirection.Ascending;
            }

            lastSortOrder = direction == ListSortDirection.Descending ? SortOrder.Descending : SortOrder.Ascending;

            if (sortedColumn == null) // Bound column
                dgv.Sort(newColumn, direction);
            else
            {
                var sList = dgv.DataSource as BindingListOfTSortingSearching.SortableSearchableList<T>;
                if (sList != null)
                {
                    var list = new List<T>();
                    foreach (var item in sList)
                    {
                        list.Add(item);
                    }

                    // With no comparer nothing is reordered, yet lastSortOrder and the glyph below
                    // still change.
                    if (sortedColumn.Comparer != null)
                    {
                        var comparer = sortedColumn.Comparer;
                        // The direction is stored on the comparer instance, so it is reset on
                        // every click before sorting.
                        comparer.Direction = direction;
                        list.Sort(comparer);
                        ColumnSorterHelper.BindSortableGrid(dgv, list);
                    }
                }
            }
            newColumn.HeaderCell.SortGlyphDirection = lastSortOrder;

            lastSorted = newColumn;
        }
    }
}
