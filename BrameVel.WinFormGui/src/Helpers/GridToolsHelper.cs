/*
 * Small helpers for grids bound to lists: the item behind the current row, and raising a go-to-URL
 * event for a URL taken from that item.
 */
using System;
using System.Windows.Forms;
using BrameVel.Spider;

namespace BrameVel.WinFormGui.Helpers
{
    public static class GridToolsHelper
    {
        /// <summary>
        /// The item bound to the grid's current row, or null when there is none or it is of
        /// another type.
        /// </summary>
        public static T GetCurrentRowItem<T>(this DataGridView grid) where T : class
        {
            DataGridViewRow row = grid.CurrentRow;
            return row == null ? null : row.DataBoundItem as T;
        }

        /// <summary>
        /// Takes a URL from the item and hands it to fire; nothing happens without an item or a
        /// URL.
        /// </summary>
        public static void FireGoToPropertyEvent<T>(T item, Func<T, Uri> getUri, Action<ItemEventArgs<Uri>> fire) where T : class
        {
            if (item == null)
                return;
            Uri uri = getUri(item);
            if (uri != null)
                fire(new ItemEventArgs<Uri>(uri));
        }
    }
}
