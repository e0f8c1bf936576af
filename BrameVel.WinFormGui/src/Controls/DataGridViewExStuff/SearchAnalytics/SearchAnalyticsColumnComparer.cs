/*
 * Orders grid items by a search-performance figure that is not stored on the item. Each item's
 * encoded URL is looked up in a dictionary of rows, and a selector picks the number to compare.
 * The builder hands the same dictionary instance to every comparer it creates, so they all see
 * rows added to it later.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL.GWT;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.SearchAnalytics
{
    public class SearchAnalyticsColumnComparer<T> : UnboundColumnComparer<T>, IComparer<T> where T : class
    {
        private readonly Func<SearchAnalyticsRow, double?> func;
        private readonly IDataGridViewUrlProvider urlProvider;
        private readonly Dictionary<string, SearchAnalyticsRow> dicSearchAnalytics;

        public SearchAnalyticsColumnComparer(IDataGridViewUrlProvider urlProvider, Dictionary<string, SearchAnalyticsRow> dicSearchAnalytics, Func<SearchAnalyticsRow, double?> func)
        {
            this.urlProvider = urlProvider;
            this.func = func;
            this.dicSearchAnalytics = dicSearchAnalytics;
        }

        int IComparer<T>.Compare(T x, T y)
        {
            // T is a class, so == is a reference check and the same item compares equal without
            // any lookup.
            if (x == y) return 0;

            var sarX = GetSearchAnalyticsRow(x);
            var sarY = GetSearchAnalyticsRow(y);

            // Equal when both lookups return the same row or both find none.
            if (sarX == sarY) return 0;

            int fact = Direction == System.ComponentModel.ListSortDirection.Ascending ? +1 : -1;

            // Items with no row sort before items that have one when ascending, and after them
            // when descending; for example, ascending with X missing and Y present gives -1.
            if (sarX == null && sarY != null) return -1 * fact;
            if (sarX != null && sarY == null) return +1 * fact;

            var dX = func(sarX);
            var dY = func(sarY);

            if (dX == null && dY == null) return 0;
            if (dX == null && dY != null) return -1 * fact;
            if (dX != null && dY == null) return +1 * fact;

            // For example, 3.5 against 2.0 gives 1 when ascending, so Y comes first, and -1 when
            // descending.
            return dX.Value.CompareTo(dY.Value) * fact;
        }

        private SearchAnalyticsRow GetSearchAnalyticsRow(T obj)
        {
            string url = urlProvider.GetItemUrlEncoded(obj);
            SearchAnalyticsRow sar;
            dicSearchAnalytics.TryGetValue(url, out sar);
            return sar;
        }
    }

    public class SearchAnalyticsColumnComparerBuilder<T> where T : class
    {
        private readonly IDataGridViewUrlProvider urlProvider;
        private readonly Dictionary<string, SearchAnalyticsRow> dicSearchAnalytics;

        public SearchAnalyticsColumnComparerBuilder(IDataGridViewUrlProvider urlProvider, Dictionary<string, SearchAnalyticsRow> dicSearchAnalytics)
        {
            this.urlProvider = urlProvider;
            this.dicSearchAnalytics = dicSearchAnalytics;
        }

        public SearchAnalyticsColumnComparer<T> Create(Func<SearchAnalyticsRow, double?> func)
        {
            return new SearchAnalyticsColumnComparer<T>(urlProvider, dicSearchAnalytics, func);
        }
    }
}
