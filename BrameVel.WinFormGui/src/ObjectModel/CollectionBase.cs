namespace BrameVel.WinFormGui.ObjectModel
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    using BindingListOfTSortingSearching;
    using BrameVel.WinFormGui.ObjectModel;

    #endregion

    /// <summary>
    /// An extended version of BindingListOfT that supports sorting and searching. This class exposes several events relating to changes of items in the collection.
    /// </summary>
    /// <remarks>
    /// For comments on many of the events exposed, please see the MSDN article here. 
    /// http://msdn.microsoft.com/en-us/library/ms182354(VS.80).aspx
    /// </remarks>
    public abstract class CollectionBase<T> : SortableSearchableList<T>
    {
        private SynchronizationContext synchronizationContext;

        /// <summary>
        /// Initializes a new instance of the ObjectModel.CollectionBase class.
        /// </summary>
        public CollectionBase()
            : base()
        {
            // The context is captured once, when the list is built. If that happens on the Windows
            // Forms UI thread, it is that thread's context. Otherwise Current is null and a plain
            // SynchronizationContext is used, whose Send runs the callback on the calling thread.
            this.synchronizationContext = SynchronizationContext.Current;
            if (synchronizationContext == null)
                synchronizationContext = new SynchronizationContext();
        }

        /// <summary>
        /// Inserts an item into the list at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="item">The object to insert.</param>
        /// <exception cref="T:System.NotSupportedException">The <see cref="T:System.Collections.ObjectModel.Collection`1"/> is read-only.</exception>
        /// <exception cref="T:System.ArgumentOutOfRangeException"><paramref name="index"/> is less than zero.-or-<paramref name="index"/> is greater than <see cref="P:System.Collections.ObjectModel.Collection`1.Count"/>.</exception>
        protected override void InsertItem(int index, T item)
        {
            // The adding events run before the list changes. Cancel is checked as soon as
            // OnItemAdding returns. A cancelled add returns silently: nothing is inserted and no
            // added event fires.
            ItemChangingEventArgs<T> args = new ItemChangingEventArgs<T>(ChangeType.Added, item);
            OnItemAdding(args);
            if (args.Cancel)
                return;

            // The base insert goes through the captured context, so with a UI context the list
            // changes on that thread even when the caller is on another one.
            this.synchronizationContext.SafeSend(obj => { this.DoAdd(index, item); }, null);

            // Raised only after the base insert has completed, so handlers already see the new
            // item in the list.
            OnItemAdded(new ItemChangedEventArgs<T>(ChangeType.Added, item));
        }

        /// <summary>
        /// Replaces the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to replace.</param>
        /// <param name="item">The new value for the element at the specified index.</param>
        /// <exception cref="T:System.NotSupportedException">The <see cref="T:System.Collections.ObjectModel.Collection`1"/> is read-only.</exception>
        /// <exception cref="T:System.ArgumentOutOfRangeException"><paramref name="index"/> is less than zero.-or-<paramref name="index"/> is greater than <see cref="P:System.Collections.ObjectModel.Collection`1.Count"/>.</exception>
        protected override void SetItem(int index, T item)
        {
            // Read before any event so that the replaced event can still report the previous item.
            // An invalid index throws here, before any handler runs.
            T oldItem = Items[index];

            // The replacing args carry only the new item. Handlers that may cancel are not given
            // the item being replaced.
            ItemChangingEventArgs<T> args = new ItemChangingEventArgs<T>(ChangeType.Replaced, item);
            OnItemReplacing(args);
            if (args.Cancel)
                return;

            this.synchronizationContext.SafeSend(obj => { this.DoReplace(index, item); }, null);

            // In this event ChangedItem is the new item and ReplacedWith holds the item that was
            // at the index before.
            OnItemReplaced(new ItemChangedEventArgs<T>(ChangeType.Replaced, item, oldItem));
        }

        /// <summary>
        /// Removes the element at the specified index of the List.
        /// </summary>
        /// <param name="index">The zero-based index of the element to remove.</param>
        /// <exception cref="T:System.NotSupportedException">The <see cref="T:System.Collections.ObjectModel.Collection`1"/> is read-only.</exception>
        /// <exception cref="T:System.ArgumentOutOfRangeException"><paramref name="index"/> is less than zero.-or-<paramref name="index"/> is equal to or greater than <see cref="P:System.Collections.ObjectModel.Collection`1.Count"/>.</exception>
        protected override void RemoveItem(int index)
        {
            // Captured first because the item can no longer be reached by index after the base
            // removal, and the removed event reports it. An invalid index throws here, before any
            // event.
            T item = Items[index];

            ItemChangingEventArgs<T> args = new ItemChangingEventArgs<T>(ChangeType.Removed, item);
            OnItemRemoving(args);
            if (args.Cancel)
                return;

            this.synchronizationContext.SafeSend(obj => { this.DoRemove(index); }, null);

            OnItemRemoved(new ItemChangedEventArgs<T>(ChangeType.Removed, item));
        }

        /// <summary>
        /// Removes all elements from the <see cref="T:System.Collections.ObjectModel.Collection`1"/>.
        /// </summary>
        /// <exception cref="T:System.NotSupportedException">The <see cref="T:System.Collections.ObjectModel.Collection`1"/> is read-only.</exception>
        protected override void ClearItems()
        {
            // Clear events carry default(T) as their item, which is null for reference types, so
            // handlers get no item to inspect.
            ItemChangingEventArgs<T> args = new ItemChangingEventArgs<T>(ChangeType.Cleared, default(T));
            OnItemsClearing(args);
            if (args.Cancel)
                return;

            this.synchronizationContext.SafeSend(obj => { this.DoClear(); }, null);

            OnItemsCleared(new ItemChangedEventArgs<T>(ChangeType.Cleared, default(T)));
        }

        /// <summary>
        /// Event that occurs whenever a collection item is changing.
        /// </summary>
        public event EventHandler<ItemChangingEventArgs<T>> ItemChanging;

        /// <summary>
        /// Raised first for every kind of change. The same args instance is then passed to the
        /// specific event. A Cancel set here means the specific Adding, Removing, Replacing or
        /// Clearing event is never raised.
        /// </summary>
        protected virtual void OnItemChanging(ItemChangingEventArgs<T> e)
        {
            // Copied to a local so that an unsubscribe between the null check and the call cannot
            // leave a null delegate to invoke.
            var handler = this.ItemChanging;
            if (handler != null)
                this.synchronizationContext.SafeSend(obj => { handler(this, e); }, null);
        }

        /// <summary>
        /// Event that occurs after a collection item has changed.
        /// </summary>
        public event EventHandler<ItemChangedEventArgs<T>> ItemChanged;

        /// <summary>
        /// Raised for every completed change, always before the specific after-event. It has no
        /// Cancel, because the change has already happened.
        /// </summary>
        protected virtual void OnItemChanged(ItemChangedEventArgs<T> e)
        {
            var handler = this.ItemChanged;
            if (handler != null)
                this.synchronizationContext.SafeSend(obj => { handler(this, e); }, null);
        }

        /// <summary>
        /// Event that occurs when an item is being added to the collection.
        /// </summary>
        public event EventHandler<ItemChangingEventArgs<T>> ItemAdding;

        protected virtual void OnItemAdding(ItemChangingEventArgs<T> e)
        {
            OnItemChanging(e);
            // A general ItemChanging handler has already cancelled. The specific event is skipped,
            // and the caller sees Cancel set.
            if (e.Cancel)
                return;

            // Specific handlers receive the same args, so they can still cancel after every
            // ItemChanging handler allowed the change.
            var handler = this.ItemAdding;

            if (handler != null)
                this.synchronizationContext.SafeSend(obj => { handler(this, e); }, null);
        }

        /// <summary>
        /// Event that occurs when an item has been added to the collection.
        /// </summary>
        public event EventHandler<ItemChangedEventArgs<T>> ItemAdded;

        protected virtual void OnItemAdded(ItemChangedEventArgs<T> e)
        {
            OnItemChanged(e);

            var handler = this.ItemAdded;

            if (handler != null)
                this.synchronizationContext.SafeSend(obj => { handler(this, e); }, null);
        }

        /// <summary>
        /// Event that occurs when an item is being removed from the collection.
        /// </summary>
        public event EventHandler<ItemChangingEventArgs<T>> ItemRemoving;

        protected virtual void OnItemRemoving(ItemChangingEventArgs<T> e)
        {
            OnItemChanging(e);
            if (e.Cancel)
                return;

            var handler = this.ItemRemoving;

            if (handler != null)
                this.synchronizationContext.SafeSend(obj => { handler(this, e); }, null);
        }

        /// <summary>
        /// Event that occurs when an item has been removed from the collection.
        /// </summary>
        public event EventHandler<ItemChangedEventArgs<T>> ItemRemoved;

        protected virtual void OnItemRemoved(ItemChangedEventArgs<T> e)
        {
            OnItemChanged(e);

            var handler = this.ItemRemoved;

            if (handler != null)
                this.synchronizationContext.SafeSend(obj => { handler(this, e); }, null);
        }

        /// <summary>
        /// Event that occurs when an item is being replaced from the collection.
        /// </summary>
        public event EventHandler<ItemChangingEventArgs<T>> ItemReplacing;

        protected virtual void OnItemReplacing(ItemChangingEventArgs<T> e)
        {
            OnItemChanging(e);
            if (e.Cancel)
                return;

            var handler = this.ItemReplacing;

            if (handler != null)
                this.synchronizationContext.SafeSend(obj => { handler(this, e); }, null);
        }

        /// <summary>
        /// Event that occurs after an item has been replaced from the collection.
        /// </summary>
        public event EventHandler<ItemChangedEventArgs<T>> ItemReplaced;

        protected virtual void OnItemReplaced(ItemChangedEventArgs<T> e)
        {
            OnItemChanged(e);

            var handler = this.ItemReplaced;

            if (handler != null)
                this.synchronizationContext.SafeSend(obj => { handler(this, e); }, null);
        }

        /// <summary>
        /// Event that occurs before the items in the collection are all cleared.
        /// </summary>
        public event EventHandler<ItemChangingEventArgs<T>> ItemsClearing;

        protected virtual void OnItemsClearing(ItemChangingEventArgs<T> e)
        {
            OnItemChanging(e);
            if (e.Cancel)
                return;

            var handler = this.ItemsClearing;

            if (handler != null)
                this.synchronizationContext.SafeSend(obj => { handler(this, e); }, null);
        }
        
        /// <summary>
        /// Event that occurs after the items in the collection have been cleared.
        /// </summary>
        public event EventHandler<ItemChangedEventArgs<T>> ItemsCleared;

        protected virtual void OnItemsCleared(ItemChangedEventArgs<T> e)
        {
            OnItemChanged(e);

            var handler = this.ItemsCleared;

            if (handler != null)
                this.synchronizationContext.SafeSend(obj => { handler(this, e); }, null);
        }

		// Calls the base InsertItem method in the context of this object. Intended for use
		// with the SynchronizationContext.Send method.
		private void DoAdd(int index, T item)
		{
			base.InsertItem(index, item);
		}

		// Calls the base SetItem method in the context of this object. Intended for use
		// with the SynchronizationContext.Send method.
		private void DoReplace(int index, T item)
		{
			base.SetItem(index, item);
		}

		// Calls the base RemoveItem method in the context of this object. Intended for use
		// with the SynchronizationContext.Send method.
		private void DoRemove(int index)
		{
			base.RemoveItem(index);
		}

		// Calls the base ClearItems method in the context of this object. Intended for use
		// with the SynchronizationContext.Send method.
		private void DoClear()
		{
			base.ClearItems();
		}


    }

        /// <summary>
        /// Provides data for the ObjectModel.CollectionBase change events.
        /// </summary>
        public class ItemChangedEventArgs<TItem> : EventArgs
        {
            /// <summary>
            /// The item affected by the change.
            /// </summary>
            public readonly TItem ChangedItem;

            /// <summary>
            /// The kind of change.
            /// </summary>
            public readonly ChangeType ChangeType;

            /// <summary>
            /// The item involved in a replacement.
            /// </summary>
            public readonly TItem ReplacedWith;

            /// <summary>
            /// Initializes a new instance of the ItemChangedEventArgs class.
            /// </summary>
            public ItemChangedEventArgs(ChangeType change, TItem item, TItem replacement = default(TItem))
            {
                this.ChangeType = change;
                this.ChangedItem = item;
                this.ReplacedWith = replacement;
            }
        }

        /// <summary>
        /// Provides data for the cancellable ObjectModel.CollectionBase change events.
        /// </summary>
        public class ItemChangingEventArgs<TItem> : ItemChangedEventArgs<TItem>
        {
            /// <summary>
            /// Gets or sets whether the change should be cancelled.
            /// </summary>
            public bool Cancel { get; set; }

            /// <summary>
            /// Initializes a new instance of the ItemChangingEventArgs class.
            /// </summary>
            public ItemChangingEventArgs(ChangeType change, TItem item, TItem replacement = default(TItem)) : base(change, item, replacement) { }
        }
}
