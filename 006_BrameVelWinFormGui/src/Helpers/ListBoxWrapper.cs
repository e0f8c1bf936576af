/*
 * Watches a ListBox's DataSource, which must be a T, and relays item additions and deletions on
 * that list as the base class events. When the data source changes, the handler is moved from the
 * old list to the new one. When the ListBox is disposed, all subscriptions are removed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Helpers
{
	internal class ListBoxWrapper<T> : ControlWrapper, IControlWrapper<ListBox> where T : IBindingList
	{
		ListBox listBox;
		IBindingList boundSource;

		public ListBox Control
		{
			get { return listBox; }
		}

		/// <summary>
		/// Example: with ItemsMinNumber 1, a list holding one item counts as empty. No data source
		/// counts as zero items.
		/// </summary>
		public bool ControlEmpty
		{
			get
			{
				T dataSource = (T)listBox.DataSource;
				int count = dataSource != null ? dataSource.Count : 0;
				return count <= ItemsMinNumber;
			}
		}

		public ListBoxWrapper(ListBox listBox)
		{
			this.listBox = listBox;
			this.listBox.Disposed += listBox_Disposed;
			this.listBox.DataSourceChanged += listBox_DataSourceChanged;
		}

		void listBox_DataSourceChanged(object sender, EventArgs e)
		{
			if (boundSource != null)
			{
				boundSource.ListChanged -= ListBoxWrapper_ListChanged;
				boundSource = null;
			}
			if (listBox.DataSource != null)
			{
				// A data source that is not a T makes this cast throw.
				T dataSource = (T)listBox.DataSource;
				// Unsubscribing first keeps a single subscription when the same source is assigned
				// again; a previous, different source has its handler removed above.
				dataSource.ListChanged -= ListBoxWrapper_ListChanged;
				dataSource.ListChanged += ListBoxWrapper_ListChanged;
				boundSource = dataSource;
				OnSourceChanged();
			}
		}

		void ListBoxWrapper_ListChanged(object sender, ListChangedEventArgs e)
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

		void listBox_Disposed(object sender, EventArgs e)
		{
			listBox.Disposed -= listBox_Disposed;
			listBox.DataSourceChanged -= listBox_DataSourceChanged;
			if (boundSource != null)
			{
				boundSource.ListChanged -= ListBoxWrapper_ListChanged;
				boundSource = null;
			}
		}
	}
}
