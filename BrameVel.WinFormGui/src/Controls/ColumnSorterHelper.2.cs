/*
 * Rebinds a grid to a new SortableSearchableList filled from the given items. A null or disposed
 * grid is left alone, and a null list binds an empty list. Layout is suspended around the
 * DataSource swap.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls
{
    public class ColumnSorterHelper
    {
        public static void BindSortableGrid<T>(DataGridView dataGridView, IEnumerable<T> list) where T : class
        {
            if (dataGridView == null || dataGridView.IsDisposed)
                return;

            var bindingList = new BindingListOfTSortingSearching.SortableSearchableList<T>();
            if (list != null)
            {
                foreach (var item in list)
                {
                    bindingList.Add(item);
                }
            }
            dataGridView.SuspendLayout();
            dataGridView.DataSource = bindingList;
            dataGridView.ResumeLayout();
        }
    }
}
