/*
 * Binds a sequence to a DataGridView by copying it into a new SortableSearchableList, which gives
 * the grid a binding list that ColumnSorter can later re-sort.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BindingListOfTSortingSearching;

namespace BrameVel.WinFormGui.Controls
{
    /// <summary>
    /// provides helpers for table view
    /// </summary>
    public class ColumnSorterHelper
    {
        /// <summary>
        /// данет грид данными
        /// </summary>
        public static void BindSortableGrid<T>(DataGridView dataGridView, IEnumerable<T> list) where T: class
        {
            // A missing or disposed grid is ignored rather than raising an exception.
            if (dataGridView == null || dataGridView.IsDisposed) return;

            var gridList = new SortableSearchableList<T>();

            // A null sequence binds an empty list, which clears the grid's rows.
            if (list != null)
            {
                foreach (var item in list)
                    gridList.Add(item);
            }
            // Layout is suspended while DataSource is replaced, so the grid lays out once after
            // the rows are regenerated.
            dataGridView.SuspendLayout();
            dataGridView.DataSource = gridList;
            dataGridView.ResumeLayout();
        }
    }
}
