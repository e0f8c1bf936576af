/*
 * Wraps a ListBox or a DataGridView so that callers can watch items being added or removed and ask
 * whether the control is empty, through one interface. ControlWrapper supplies the three events
 * and their raisers. Each subclass subscribes to its control's own events in the constructor and
 * forwards them as ItemAdded, ItemRemoved or, for list boxes, SourceChanged. It unhooks everything
 * when the control is disposed. ItemsMinNumber sets the item count that still counts as empty.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Helpers
{
    interface IControlWrapper<T> where T : class
    {
        T Control { get; }

        int TopSpacing { get; set; }

        int ItemsMinNumber { get; set; }

        bool ControlEmpty { get; }

        event EventHandler<EventArgs> ItemAdded;

        event EventHandler<EventArgs> ItemRemoved;

        event EventHandler<EventArgs> SourceChanged;
    }

    /// <summary>
    /// Base class for the wrappers; subclasses provide Control and ControlEmpty themselves to
    /// satisfy IControlWrapper.
    /// </summary>
    abstract class ControlWrapper
    {
        public Control Holder { get; set; }

        public int TopSpacing { get; set;}

        public virtual int ItemsMinNumber { get; set; }

        public event EventHandler<EventArgs> ItemAdded;

        protected virtual void OnItemAdded()
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a NullReferenceException; the other two raisers follow the
            // same pattern.
            EventHandler<EventArgs> oh = ItemAdded;
            if (oh != null)
                oh(this, EventArgs.Empty);
        }

        public event EventHandler<EventArgs> ItemRemoved;

        protected virtual void OnItemRemoved()
        {
            EventHandler<EventArgs> oh = ItemRemoved;
            if (oh != null)
                oh(this, EventArgs.Empty);
        }

        public event EventHandler<EventArgs> SourceChanged;

        protected virtual void OnSourceChanged()
        {
            EventHandler<EventArgs> oh = SourceChanged;
            if (oh != null)
                oh(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// T is the binding-list type that the ListBox's DataSource must hold; binding any other type
    /// makes the casts below throw InvalidCastException.
    /// </summary>
    class ListBoxWrapper<T> : ControlWrapper, IControlWrapper<ListBox> where T : IBindingList
    {
        private ListBox listBox;

        /// <summary>
        /// Remembers the list whose ListChanged is currently hooked, so it can be detached when the
        /// data source is replaced or the control is disposed.
        /// </summary>
        private IBindingList boundList;

        public ListBox Control
        {
            get
            {
                return listBox;
            }
        }

        public bool ControlEmpty
        {
            get 
            {
                // When nothing is bound the cast yields null for a class T, and the count is taken
                // as zero.
                T theData = (T)listBox.DataSource;

                int cnt = theData != null ? theData.Count : 0;

                // Uses at-or-below, so with ItemsMinNumber 0 an unbound or empty list is empty,
                // and with 1 a list holding one item is still empty.
                return cnt <= ItemsMinNumber;
            }
        }

        public ListBoxWrapper(ListBox listBox)
        {
            this.listBox = listBox;

            this.listBox.Disposed += new EventHandler(listBox_Disposed);
            this.listBox.DataSourceChanged += new EventHandler(listBox_DataSourceChanged);
        }

        private void listBox_DataSourceChanged(object sender, EventArgs e)
        {
            // Detaches from the previous list first, so a replaced list no longer raises events
            // through this wrapper.
            if (boundList != null)
            {
                boundList.ListChanged -= new ListChangedEventHandler(ListBoxWrapper_ListChanged);
                boundList = null;
            }
            if (listBox.DataSource != null)
            {
                T theData = (T)listBox.DataSource;
                // Removing before adding prevents a double subscription, and so doubled events, if
                // the same list is bound again.
                theData.ListChanged -= new ListChangedEventHandler(ListBoxWrapper_ListChanged);
                theData.ListChanged += new ListChangedEventHandler(ListBoxWrapper_ListChanged);
                boundList = theData;
                // SourceChanged is raised only when a new source is set; setting the DataSource to
                // null raises nothing.
                OnSourceChanged();
            }
        }

        private void ListBoxWrapper_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only additions and deletions are forwarded; resets, moves and item changes raise
            // nothing, so a list cleared by a Reset produces no ItemRemoved.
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

        private void listBox_Disposed(object sender, EventArgs e)
        {
            // Unhooks every handler so the wrapper stops reacting to a disposed control; removing
            // a handler that is not attached does nothing, so the overlapping removals below are
            // harmless.
            listBox.Disposed -= new EventHandler(listBox_Disposed);
            listBox.DataSourceChanged -= new EventHandler(listBox_DataSourceChanged);
            T theData = (T)listBox.DataSource;
            if (theData != null)
                theData.ListChanged -= new ListChangedEventHandler(ListBoxWrapper_ListChanged);
            if (boundList != null)
            {
                boundList.ListChanged -= new ListChangedEventHandler(ListBoxWrapper_ListChanged);
                boundList = null;
            }
        }
    }

    /// <summary>
    /// Treats grid rows as the items: each RowsAdded or RowsRemoved notification becomes one
    /// ItemAdded or ItemRemoved, even when several rows change at once.
    /// </summary>
    class RowDataGridViewWrapper : ControlWrapper, IControlWrapper<DataGridView>
    {
        private DataGridView dataGridView;

        public RowDataGridViewWrapper(DataGridView dataGridView)
        {
            this.dataGridView = dataGridView;

            this.dataGridView.Disposed += new EventHandler(dataGridView_Disposed);
            this.dataGridView.RowsAdded += new DataGridViewRowsAddedEventHandler(dataGridView_RowsAdded);
            this.dataGridView.RowsRemoved += new DataGridViewRowsRemovedEventHandler(dataGridView_RowsRemoved);
        }

        private void dataGridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            OnItemRemoved();
        }

        private void dataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            OnItemAdded();
        }

        private void dataGridView_Disposed(object sender, EventArgs e)
        {
            dataGridView.Disposed -= new EventHandler(dataGridView_Disposed);
            dataGridView.RowsAdded -= new DataGridViewRowsAddedEventHandler(dataGridView_RowsAdded);
            dataGridView.RowsRemoved -= new DataGridViewRowsRemovedEventHandler(dataGridView_RowsRemoved);
        }

        public virtual DataGridView Control
        {
            get 
            {
                return dataGridView;
            }
        }

        public virtual bool ControlEmpty
        {
            get 
            {
                // Uses exact equality, unlike the list box wrapper; a row count either above or
                // below ItemsMinNumber counts as non-empty.
                return dataGridView.Rows.Count == ItemsMinNumber;
            }
        }
    }

    /// <summary>
    /// Same pattern as the row wrapper, with columns as the items.
    /// </summary>
    class ColumnDataGridViewWrapper : ControlWrapper, IControlWrapper<DataGridView>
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
            dataGridView.Disposed -= new EventHandler(dataGridView_Disposed);
            dataGridView.ColumnAdded -= new DataGridViewColumnEventHandler(dataGridView_ColumnAdded);
            dataGridView.ColumnRemoved -= new DataGridViewColumnEventHandler(dataGridView_ColumnRemoved);
        }

        public virtual bool ControlEmpty
        {
            get 
            {
                return dataGridView.Columns.Count == ItemsMinNumber;
            }
        }

        public virtual DataGridView Control
        {
            get 
            {
                return dataGridView;
            }
        }
    }

    /// <summary>
    /// Forwards column events only, but is empty only when the column count equals ItemsMinNumber
    /// and the grid has no rows. Adding or removing rows therefore changes ControlEmpty without
    /// raising any event.
    /// </summary>
    class RowAndColumnDataGridViewWrapper : ControlWrapper, IControlWrapper<DataGridView>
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
            dataGridView.Disposed -= new EventHandler(dataGridView_Disposed);
            dataGridView.ColumnAdded -= new DataGridViewColumnEventHandler(dataGridView_ColumnAdded);
            dataGridView.ColumnRemoved -= new DataGridViewColumnEventHandler(dataGridView_ColumnRemoved);
        }

        public virtual bool ControlEmpty
        {
            get
            {
                return dataGridView.Columns.Count == ItemsMinNumber && dataGridView.RowCount == 0;
            }
        }

        public virtual DataGridView Control
        {
            get 
            {
                return dataGridView;
            }
        }
    }
}
