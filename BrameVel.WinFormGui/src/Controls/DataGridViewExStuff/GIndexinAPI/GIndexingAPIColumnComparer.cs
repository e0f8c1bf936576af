/*
 * Orders grid items by a field of their indexing-API row, found in a shared dictionary by each
 * item's encoded URL. The selector's object result is compared according to its runtime type, as
 * in the inspection comparer; only the row type differs.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL.GIA;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.GIndexinAPI
{
    public class GIndexingAPIColumnComparer<T> : UnboundColumnComparer<T>, IComparer<T> where T : class
    {
        private readonly Func<GIndexingAPIRow, object> func;
        private readonly IDataGridViewUrlProvider urlProvider;
        private readonly Dictionary<string, GIndexingAPIRow> dicGIndexingAPI;

        public GIndexingAPIColumnComparer(IDataGridViewUrlProvider urlProvider, Dictionary<string, GIndexingAPIRow> dicGIndexingAPI, Func<GIndexingAPIRow, object> func)
        {
            this.urlProvider = urlProvider;
            this.func = func;
            this.dicGIndexingAPI = dicGIndexingAPI;
        }

        int IComparer<T>.Compare(T x, T y)
        {
            // T is a class, so == checks references, and identical items skip the lookups.
            if (x == y) return 0;

            var giarX = GetGIndexingAPIRow(x);
            var giarY = GetGIndexingAPIRow(y);

            // Equal when both lookups return the same row or both find none; for example, two
            // items whose URLs are absent from the dictionary compare as 0.
            if (giarX == giarY) return 0;

            // Direction flips every non-zero result; for example, a missing row for X gives -1
            // when ascending and +1 when descending.
            int fact = Direction == System.ComponentModel.ListSortDirection.Ascending ? +1 : -1;

            if (giarX == null && giarY != null) return -1 * fact;
            if (giarX != null && giarY == null) return +1 * fact;

            object dX = func(giarX);
            object dY = func(giarY);

            if (dX == null && dY == null) return 0;
            if (dX == null && dY != null) return -1 * fact;
            if (dX != null && dY == null) return +1 * fact;

            if (dX.GetType() == typeof(string))
                return ((string)dX).CompareTo((string)dY) * fact;
            if (dX.GetType() == typeof(DateTime))
                return ((DateTime)dX).CompareTo((DateTime)dY) * fact;
            if (dX.GetType() == typeof(double))
                return ((double)dX).CompareTo((double)dY) * fact;

            return dX.ToString().CompareTo(dY.ToString()) * fact;
        }

        private GIndexingAPIRow GetGIndexingAPIRow(T obj)
        {
            string url = urlProvider.GetItemUrlEncoded(obj);
            GIndexingAPIRow sar;
            dicGIndexingAPI.TryGetValue(url, out sar);
            return sar;
        }
    }
}
