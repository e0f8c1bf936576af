/*
 * Adapters that watch a ListBox or a DataGridView and raise uniform ItemAdded, ItemRemoved and
 * SourceChanged events, plus a ControlEmpty test against ItemsMinNumber. ControlWrapper holds the
 * events and the layout properties. Each subclass subscribes to its control's own events in its
 * constructor and detaches them when the control is disposed. The list box variant watches its
 * bound IBindingList; the grid variants watch rows, columns, or columns combined with a row check.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using BrameVel.WinFormGui.AppServiceReference;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Helpers
{
    internal abstract class ControlWrapper
    {
        /// <summary>
        /// Threshold for ControlEmpty: the list box variant compares with less-or-equal, the grid
        /// variants with exact equality; defaults to 0.
        /// </summary>
        public virtual int ItemsMinNumber { get; set; }

        public event EventHandler<EventArgs> ItemAdded;
        /// <summary>
        /// Raises only when a handler is attached; the other two events follow the same pattern.
        /// </summary>
        protected virtual void OnItemAdded()
        {
            if (ItemAdded != null)
            {
                ItemAdded(this, EventArgs.Empty);
            }
        }

        public event EventHandler<EventArgs> ItemRemoved;
        protected virtual void OnItemRemoved()
        {
            if (ItemRemoved != null)
            {
                ItemRemoved(this, EventArgs.Empty);
            }
        }

        public event EventHandler<EventArgs> SourceChanged;
        protected virtual void OnSourceChanged()
        {
            if (SourceChanged != null)
            {
                SourceChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Holder and TopSpacing are stored for callers; nothing here reads them.
        /// </summary>
        public Control Holder { get; set; }
        public int TopSpacing { get; set; }
    }

    /// <summary>
    /// T must match the runtime type of the ListBox DataSource, because the source is cast to T
    /// whenever it is read.
    /// </summary>
    internal class ListBoxWrapper<T> : ControlWrapper, IControlWrapper<ListBox> where T : IBindingList
    {
        private ListBox listBox;
        private IBindingList boundSource;

        public ListBoxWrapper(ListBox listBox)
        {
            this.listBox = listBox;
            this.listBox.Disposed += new EventHandler(listBox_Disposed);
            this.listBox.DataSourceChanged += new EventHandler(listBox_DataSourceChanged);
        }
        private void listBox_DataSourceChanged(object sender, EventArgs e)
        {
            if (boundSource != null)
            {
                boundSource.ListChanged -= new ListChangedEventHandler(ListBoxWrapper_ListChanged);
                boundSource = null;
            }
            // Only a non-null source is subscribed and announced; assigning null raises no
            // SourceChanged.
            if (listBox.DataSource != null)
            {
                T source = (T)listBox.DataSource;
                // Removing before adding keeps a single subscription when the same list is
                // assigned again.
                source.ListChanged -= new ListChangedEventHandler(ListBoxWrapper_ListChanged);
                source.ListChanged += new ListChangedEventHandler(ListBoxWrapper_ListChanged);
                boundSource = source;
                OnSourceChanged();
            }
        }
        /// <summary>
        /// Only additions and deletions are forwarded; resets, moves and item changes are ignored.
        /// </summary>
        private void ListBoxWrapper_ListChanged(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    OnItemAdded();
                    break;
                case ListChangedType.ItemDeleted:
                    OnItemRemoved();
                    break;
            }
        }
        /// <summary>
        /// Detaches every handler, including the one on the current data source, once the list box
        /// is gone.
        /// </summary>
        private void listBox_Disposed(object sender, EventArgs e)
        {
            this.listBox.Disposed -= new EventHandler(listBox_Disposed);
            listBox.DataSourceChanged -= new EventHandler(listBox_DataSourceChanged);
            if (listBox.DataSource != null)
            {
                T source = (T)listBox.DataSource;
                source.ListChanged -= new ListChangedEventHandler(ListBoxWrapper_ListChanged);
            }
        }
        public ListBox Control
        {
            get { return listBox; }
        }
        public bool ControlEmpty
        {
            get
            {
                // With no source the count is 0, so an unbound list box is empty whenever
                // ItemsMinNumber is 0 or more.
                int items = listBox.DataSource != null ? ((T)listBox.DataSource).Count : 0;
                // With ItemsMinNumber 1, a list holding one item still counts as empty.
                return items <= ItemsMinNumber;
            }
        }
    }

    internal class RowDataGridViewWrapper : ControlWrapper, IControlWrapper<DataGridView>
    {
        private DataGridView dataGridView;

        public RowDataGridViewWrapper(DataGridView dataGridView)
        {
            this.dataGridView = dataGridView;
            this.dataGridView.Disposed += new EventHandler(dataGridView_Disposed);
            this.dataGridView.RowsAdded += new DataGridViewRowsAddedEventHandler(dataGridView_RowsAdded);
            this.dataGridView.RowsRemoved += new DataGridViewRowsRemovedEventHandler(dataGridView_RowsRemoved);
            // Mono's grid raises no RowsAdded for the rows bound through DataSource: a completed
            // binding is announced as added rows.
            if (Type.GetType("Mono.Runtime") != null) this.dataGridView.DataBindingComplete += (sender, e) => OnItemAdded();
        }
        /// <summary>
        /// One event per RowsRemoved or RowsAdded notification, whatever its RowCount, so a batch
        /// of rows raises a single event.
        /// </summary>
        private void dataGridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            OnItemRemoved();
        }
        private void dataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            OnItemAdded();
        }
        /// <summary>
        /// Detaches the three grid handlers added in the constructor.
        /// </summary>
        private void dataGridView_Disposed(object sender, EventArgs e)
        {
            this.dataGridView.Disposed -= new EventHandler(dataGridView_Disposed);
            this.dataGridView.RowsAdded -= new DataGridViewRowsAddedEventHandler(dataGridView_RowsAdded);
            this.dataGridView.RowsRemoved -= new DataGridViewRowsRemovedEventHandler(dataGridView_RowsRemoved);
        }
        public virtual DataGridView Control
        {
            get { return dataGridView; }
        }
        public virtual bool ControlEmpty
        {
            // Rows.Count includes the new-row placeholder when AllowUserToAddRows is on, which
            // changes the count to compare with ItemsMinNumber.
            get { return dataGridView.Rows.Count == ItemsMinNumber; }
        }
    }

    /// <summary>
    /// Same pattern as the row wrapper, but it tracks columns.
    /// </summary>
    internal class ColumnDataGridViewWrapper : ControlWrapper, IControlWrapper<DataGridView>
    {
        private DataGridView dataGridView;

        public ColumnDataGridViewWrapper(DataGridView dataGridView)
        {
            this.dataGridView = dataGridView;
            this.dataGridView.Disposed += new EventHandler(dataGridView_Disposed);
            this.dataGridView.ColumnAdded += new DataGridViewColumnEventHandler(dataGridView_ColumnAdded);
            this.dataGridView.ColumnRemoved += new DataGridViewColumnEventHandler(dataGridView_ColumnRemoved);
        }
        private void dataGridView_ColumnRemoved(object sender, DataGridViewColumnEventArgs e)
        {
            OnItemRemoved();
        }
        private void dataGridView_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            OnItemAdded();
        }
        private void dataGridView_Disposed(object sender, EventArgs e)
        {
            this.dataGridView.Disposed -= new EventHandler(dataGridView_Disposed);
            this.dataGridView.ColumnAdded -= new DataGridViewColumnEventHandler(dataGridView_ColumnAdded);
            this.dataGridView.ColumnRemoved -= new DataGridViewColumnEventHandler(dataGridView_ColumnRemoved);
        }
        public virtual bool ControlEmpty
        {
            get 
            {
                // Exact equality: the grid counts as empty only when it holds exactly
                // ItemsMinNumber columns.
                return dataGridView.Columns.Count == ItemsMinNumber;
            }
        }
        public virtual DataGridView Control
        {
            get { return dataGridView; }
        }
    }

    /// <summary>
    /// Raises events for column changes only, while its emptiness test also looks at rows.
    /// </summary>
    internal class RowAndColumnDataGridViewWrapper : ControlWrapper, IControlWrapper<DataGridView>
    {
        private DataGridView dataGridView;

        public RowAndColumnDataGridViewWrapper(DataGridView dataGridView)
        {
            this.dataGridView = dataGridView;
            this.dataGridView.Disposed += new EventHandler(dataGridView_Disposed);
            this.dataGridView.ColumnAdded += new DataGridViewColumnEventHandler(dataGridView_ColumnAdded);
            this.dataGridView.ColumnRemoved += new DataGridViewColumnEventHandler(dataGridView_ColumnRemoved);
        }
        private void dataGridView_ColumnRemoved(object sender, DataGridViewColumnEventArgs e)
        {
            OnItemRemoved();
        }
        private void dataGridView_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            OnItemAdded();
        }
        private void dataGridView_Disposed(object sender, EventArgs e)
        {
            this.dataGridView.Disposed -= new EventHandler(dataGridView_Disposed);
            this.dataGridView.ColumnAdded -= new DataGridViewColumnEventHandler(dataGridView_ColumnAdded);
            this.dataGridView.ColumnRemoved -= new DataGridViewColumnEventHandler(dataGridView_ColumnRemoved);
        }
        public virtual bool ControlEmpty
        {
            // Empty only when the column count equals ItemsMinNumber and RowCount is zero.
            get { return dataGridView.Columns.Count == ItemsMinNumber && dataGridView.RowCount == 0; }
        }
        public virtual DataGridView Control
        {
            get { return dataGridView; }
        }
    }
}
