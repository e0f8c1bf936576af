using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls {

    /// <summary>
    /// Provides sorting of DataGridView columns
    /// </summary>
    /// <example>
    /// //Bind my data
    /// BindSortableGrid(myDataGridView, myListOfT);
    /// </example>
    /// <example>
    /// //Control a separate instance of ColumnSorter
    /// ColumnSorter c = new ColumnSorter(myDataGridView);
    /// </example>
    public class ColumnSorter
    {
        private DataGridView dgv;
        private DataGridViewColumn lastSorted;
        private SortOrder lastSortOrder;

        /// <summary>
        /// Constructor, attaches the DataGridView and hooks up the sorting event
        /// </summary>
        /// <param name="dgv">A DataGridView</param>
        public ColumnSorter(DataGridView dgv)
        {
            this.dgv = dgv;
            // The handler stays attached for the grid's lifetime, so one sorter per grid; a second
            // instance would sort twice per click.
            this.dgv.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(ColumnHeaderMouseClick);
        }

        /// <summary>
        /// Handles the event being fired from the DataGridView column header being clicked.
        /// </summary>
        /// <param name="sender">The object sender/caller</param>
        /// <param name="e">The DataGridViewCellMouseEventArgs</param>
        private void ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicks on any header reach here; only data-bound, sortable columns over an
            // IBindingList source go on to sort, the rest leave the last sorted state untouched.
            DataGridViewColumn newColumn = dgv.Columns[e.ColumnIndex];

            if (newColumn.IsDataBound == false)
            {
                return;
            }

            // If this is a column we cannot sort ignore them
            if (newColumn.SortMode == DataGridViewColumnSortMode.NotSortable)
            {
                return;
            }

            // If we do not have a valid data source ignore it
            if (dgv.DataSource == null || dgv.DataSource is IBindingList == false)
            {
                return;
            }

            ListSortDirection listSortDirection;

            // Are we currently sorting on a column?
            if (lastSorted != null)
            {
                // Is it the same column we are clicking?
                if (lastSorted == newColumn)
                {
                    // If the column is already sorted Ascending then change to descending
                    if (lastSortOrder != SortOrder.Descending)
                    {
                        listSortDirection = ListSortDirection.Descending;
                    }
                    else
                    {
                        listSortDirection = ListSortDirection.Ascending;
                        // Reaching here means the column was showing a descending arrow, so the
                        // sort wraps back to ascending and the glyph is cleared first; it is set
                        // again after the sort below.
                        lastSorted.HeaderCell.SortGlyphDirection = SortOrder.None;
                    }
                }
                else
                {
                    // If its a new column sort Ascending
                    listSortDirection = ListSortDirection.Ascending;
                    // Clear the arrow on the previously sorted column so only one header ever
                    // shows a sort glyph.
                    lastSorted.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
            }
            else
            {
                // Default sort initial sort order as Ascending
                listSortDirection = ListSortDirection.Ascending;
            }

            // Record the sort order we last used
            lastSortOrder = (listSortDirection == ListSortDirection.Ascending) ? SortOrder.Ascending : SortOrder.Descending;

            // Sort it
            dgv.Sort(newColumn, listSortDirection);

            // Place the glyph as last step (DataSource.ListChanged causes things to be reset)
            newColumn.HeaderCell.SortGlyphDirection = lastSortOrder;

            // Record which column we last sorted
            lastSorted = newColumn;
        }

        /// <summary>
        /// Sets the DataSource of a DataGridView control to a SortableSearchableList of T
        /// filled from the given list
        /// </summary>
        /// <typeparam name="T">Type of object contained within the List</typeparam>
        /// <param name="dataGridView">The DataGridView to set the DataSource of</param>
        /// <param name="list">The List of T to use as DataSource</param>
        public static void BindSortableGrid<T>(DataGridView dataGridView, IEnumerable<T> list) where T : class
        {
            if (dataGridView == null || dataGridView.IsDisposed)
            {
                return;
            }

            var l = new BindingListOfTSortingSearching.SortableSearchableList<T>();

            // A null list still binds an empty sortable list, so the grid gets a usable source
            // instead of keeping its old one.
            if (list != null)
            {
                foreach (T category in list)
                {
                    l.Add(category);
                }
            }
            // Layout is suspended while the data source changes so columns are regenerated in a
            // single pass.
            dataGridView.SuspendLayout();
            dataGridView.DataSource = l;
            dataGridView.ResumeLayout();
        }

    }
}
