/*
 * Orders grid items by a field of their page-indexing inspection row, found in a shared dictionary
 * by each item's encoded URL. The selector returns object, so after the checks for missing rows
 * and null values the comparison is chosen from the runtime type of X's value. Strings, DateTime
 * and double values compare natively, and any other type compares by its text.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL.GWT;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.GSCUrlInspection
{
    public class GSCUrlInspectionColumnComparer<T> : UnboundColumnComparer<T>, IComparer<T> where T : class
    {
        private readonly Func<GSCUrlInspectionRow, object> func;
        private readonly IDataGridViewUrlProvider urlProvider;
        private readonly Dictionary<string, GSCUrlInspectionRow> dicGSCUrlInspection;

        public GSCUrlInspectionColumnComparer(IDataGridViewUrlProvider urlProvider, Dictionary<string, GSCUrlInspectionRow> dicGSCUrlInspection, Func<GSCUrlInspectionRow, object> func)
        {
            this.urlProvider = urlProvider;
            this.func = func;
            this.dicGSCUrlInspection = dicGSCUrlInspection;
        }

        int IComparer<T>.Compare(T x, T y)
        {
            if (x == y) return 0;

            var sarX = GetGSCUrlInspectionRow(x);
            var sarY = GetGSCUrlInspectionRow(y);

            if (sarX == sarY) return 0;

            int fact = Direction == System.ComponentModel.ListSortDirection.Ascending ? +1 : -1;

            // Ascending puts items without a row first, and descending puts them last.
            if (sarX == null && sarY != null) return -1 * fact;
            if (sarX != null && sarY == null) return +1 * fact;

            object dX = func(sarX);
            object dY = func(sarY);

            if (dX == null && dY == null) return 0;
            if (dX == null && dY != null) return -1 * fact;
            if (dX != null && dY == null) return +1 * fact;

            // dY is cast to the type of dX, so the selector must return the same type for every
            // row.
            if (dX.GetType() == typeof(string))
                return ((string)dX).CompareTo((string)dY) * fact;
            if (dX.GetType() == typeof(DateTime))
                return ((DateTime)dX).CompareTo((DateTime)dY) * fact;
            if (dX.GetType() == typeof(double))
                return ((double)dX).CompareTo((double)dY) * fact;

            // Other types compare by ToString, culture-sensitively: the ints 10 and 9 compare as
            // "10" and "9", so 10 comes first when ascending.
            return dX.ToString().CompareTo(dY.ToString()) * fact;
        }

        private GSCUrlInspectionRow GetGSCUrlInspectionRow(T obj)
        {
            string url = urlProvider.GetItemUrlEncoded(obj);
            GSCUrlInspectionRow sar;
            dicGSCUrlInspection.TryGetValue(url, out sar);
            return sar;
        }
    }
}
