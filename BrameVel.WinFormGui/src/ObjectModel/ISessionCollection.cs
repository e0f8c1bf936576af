/*
 * A collection loaded through Init and edited by insert or remove, raising events after each
 * addition or removal, when it is cleared, and before removal.
 */
using System;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.ObjectModel
{
    public interface ISessionCollection<T> 
    {
        void Init();
        int Count { get; }
        bool Remove(T item);
        void Insert(int index, T item);
        void InsertItem(int index, T item);
        event EventHandler<ItemChangedEventArgs<T>> ItemRemoved;
        event EventHandler<ItemChangedEventArgs<T>> ItemAdded;
        /// <summary>
        /// Only this event uses ItemChangingEventArgs, so its handlers run while the removal is
        /// still pending.
        /// </summary>
        event EventHandler<ItemChangingEventArgs<T>> ItemRemoving;
        event EventHandler<ItemChangedEventArgs<T>> ItemsCleared;        
    }
}
