using System;

namespace BrameVel.Spider {
	/// <summary>
	/// Passes one value of type T to event handlers; it is fixed at construction.
	/// </summary>
	public class ItemEventArgs<T> : EventArgs {
		private readonly T item;

		public T Item {
			get { return item; }
		}

		public ItemEventArgs(T item) {
			this.item = item;
		}
	}
}
