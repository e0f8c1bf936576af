/*
 * Three adapters make a DataGridView fit the IControlWrapper<DataGridView> contract. Each
 * constructor subscribes to the grid's add and remove events and relays them through the inherited
 * OnItemAdded and OnItemRemoved. Each adapter also exposes the grid and an emptiness test that
 * compares counts against the inherited ItemsMinNumber. The row wrapper follows row events. The
 * column wrapper and the row-and-column wrapper both follow only column events. Every wrapper
 * detaches all of its handlers when the grid raises Disposed.
 */
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Helpers
{
    /// <summary>
    /// Wrapper for rows of a <see cref="DataGridView"/>.
    /// </summary>
    class RowDataGridViewWrapper : ControlWrapper, IControlWrapper<DataGridView>
    {
        /// <summary>
        /// The grid whose events are relayed; it is set once in the constructor and never replaced.
        /// </summary>
        private DataGridView dataGridView;

        /// <summary>
        /// The grid's event lists hold delegates bound to this wrapper, so the wrapper stays
        /// reachable for as long as the grid is, until the Disposed handler unhooks them.
        /// </summary>
        public RowDataGridViewWrapper(DataGridView dataGridView)
        {
            this.dataGridView = dataGridView;

            // Hooking Disposed lets the wrapper remove its own subscriptions when the grid goes
            // away, without needing a Dispose call from the consumer.
            this.dataGridView.Disposed += new System.EventHandler(dataGridView_Disposed);
            this.dataGridView.RowsAdded += new DataGridViewRowsAddedEventHandler(dataGridView_RowsAdded);
            this.dataGridView.RowsRemoved += new DataGridViewRowsRemovedEventHandler(dataGridView_RowsRemoved);
        }

        /// <summary>
        /// Relays once per RowsRemoved event, even when the event covers several rows (e.RowCount
        /// is not read), so listeners must re-read the count rather than tally events.
        /// </summary>
        void dataGridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            OnItemRemoved();
        }

        void dataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            OnItemAdded();
        }

        void dataGridView_Disposed(object sender, System.EventArgs e)
        {
            // Removing with fresh delegate instances works because delegate equality compares
            // target and method, not reference.
            dataGridView.Disposed -= new System.EventHandler(dataGridView_Disposed);
            dataGridView.RowsAdded -= new DataGridViewRowsAddedEventHandler(dataGridView_RowsAdded);
            dataGridView.RowsRemoved -= new DataGridViewRowsRemovedEventHandler(dataGridView_RowsRemoved);
        }

        #region IControlWrapper<DataGridView> Members

        public virtual DataGridView Control
        {
            get { return dataGridView; }
        }

        /// <summary>
        /// The grid counts as empty when its row count is at most ItemsMinNumber, not only when it is
        /// zero.
        /// </summary>
        public virtual bool ControlEmpty
        {
            get { return dataGridView.Rows.Count <= this.ItemsMinNumber; }
        }


        #endregion
    }

    /// <summary>
    /// Wrapper for columns of a <see cref="DataGridView"/>.
    /// </summary>
    class ColumnDataGridViewWrapper : ControlWrapper, IControlWrapper<DataGridView>
    {
        private DataGridView dataGridView;

        public ColumnDataGridViewWrapper(DataGridView dataGridView)
        {
            this.dataGridView = dataGridView;

            this.dataGridView.Disposed += new System.EventHandler(dataGridView_Disposed);
            this.dataGridView.ColumnAdded += new DataGridViewColumnEventHandler(dataGridView_ColumnAdded);
            this.dataGridView.ColumnRemoved += new DataGridViewColumnEventHandler(dataGridView_ColumnRemoved);
        }

        void dataGridView_ColumnRemoved(object sender, DataGridViewColumnEventArgs e)
        {
            OnItemRemoved();
        }

        void dataGridView_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            OnItemAdded();
        }

        void dataGridView_Disposed(object sender, System.EventArgs e)
        {
            dataGridView.Disposed -= new System.EventHandler(dataGridView_Disposed);
            dataGridView.ColumnAdded -= new DataGridViewColumnEventHandler(dataGridView_ColumnAdded);
            dataGridView.ColumnRemoved -= new DataGridViewColumnEventHandler(dataGridView_ColumnRemoved);
        }

        #region IControlWrapper<DataGridView> Members

        public virtual bool ControlEmpty
        {
            // A column is empty only when the count equals ItemsMinNumber exactly; a count below
            // the minimum is not empty here, unlike the row wrapper's <= test.
            get { return dataGridView.Columns.Count == this.ItemsMinNumber; }
        }

        public virtual DataGridView Control
        {
            get { return dataGridView; }
        }

        #endregion
    }

    /// <summary>
    /// Wrapper for columns and rows of a <see cref="DataGridView"/>.
    /// </summary>
    class RowAndColumnDataGridViewWrapper : ControlWrapper, IControlWrapper<DataGridView>
    {
        private DataGridView dataGridView;

        public RowAndColumnDataGridViewWrapper(DataGridView dataGridView)
        {
            this.dataGridView = dataGridView;

            this.dataGridView.Disposed += new System.EventHandler(dataGridView_Disposed);
            // Only column events are subscribed, so adding or removing rows raises no ItemAdded or
            // ItemRemoved from this wrapper, although ControlEmpty also reads RowCount.
            this.dataGridView.ColumnAdded += new DataGridViewColumnEventHandler(dataGridView_ColumnAdded);
            this.dataGridView.ColumnRemoved += new DataGridViewColumnEventHandler(dataGridView_ColumnRemoved);
        }

        void dataGridView_ColumnRemoved(object sender, DataGridViewColumnEventArgs e)
        {
            OnItemRemoved();
        }

        void dataGridView_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            OnItemAdded();
        }

        void dataGridView_Disposed(object sender, System.EventArgs e)
        {
            dataGridView.Disposed -= new System.EventHandler(dataGridView_Disposed);
            dataGridView.ColumnAdded -= new DataGridViewColumnEventHandler(dataGridView_ColumnAdded);
            dataGridView.ColumnRemoved -= new DataGridViewColumnEventHandler(dataGridView_ColumnRemoved);
        }

        #region IControlWrapper<DataGridView> Members

        public virtual bool ControlEmpty
        {
            // Both conditions must hold. For example, with ItemsMinNumber 0, a grid with no
            // columns and no rows is empty, but the same grid with one row is not.
            get { return dataGridView.Columns.Count == this.ItemsMinNumber && dataGridView.RowCount == 0; }
        }

        public virtual DataGridView Control
        {
            get { return dataGridView; }
        }

        #endregion

    }
}
