/*
 * Base for wrappers around list controls: holds a minimum item count and raises ItemAdded,
 * ItemRemoved and SourceChanged on behalf of subclasses.
 */
using System;

namespace BrameVel.WinFormGui.Helpers
{
	internal abstract class ControlWrapper
	{
		public virtual int ItemsMinNumber { get; set; }

		public event EventHandler<EventArgs> ItemAdded;

		protected virtual void OnItemAdded()
		{
			// Copying the delegate first means a handler removed after the null check cannot lead
			// to a call through null.
			EventHandler<EventArgs> handler = ItemAdded;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		public event EventHandler<EventArgs> ItemRemoved;

		protected virtual void OnItemRemoved()
		{
			EventHandler<EventArgs> handler = ItemRemoved;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		public event EventHandler<EventArgs> SourceChanged;

		protected virtual void OnSourceChanged()
		{
			EventHandler<EventArgs> handler = SourceChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}
	}
}
