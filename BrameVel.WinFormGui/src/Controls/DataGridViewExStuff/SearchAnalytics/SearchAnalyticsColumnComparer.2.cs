/*
 * Orders grid items by one search analytics figure that is not stored in the grid's data. Each
 * item's encoded URL selects a SearchAnalyticsRow from a shared dictionary, and the supplied
 * function reads a nullable number from it. The sort direction inherited from
 * UnboundColumnComparer flips every result.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL.GWT;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.SearchAnalytics
{
    public class SearchAnalyticsColumnComparer<T> : UnboundColumnComparer<T>
        where T : class
    {
        private IDataGridViewUrlProvider urlProvider;
        private Func<SearchAnalyticsRow, double?> func;
        private Dictionary<string, SearchAnalyticsRow> dicSearchAnalytics;

        public SearchAnalyticsColumnComparer(
            IDataGridViewUrlProvider urlProvider, 
            Dictionary<string, SearchAnalyticsRow> dicSearchAnalytics,
            Func<SearchAnalyticsRow, double?> func
        )
        {
            this.urlProvider = urlProvider;
            this.func = func;
            this.dicSearchAnalytics = dicSearchAnalytics;
        }

        public override int Compare(T x, T y)
        {
            if (ReferenceEquals(x, y))
            {
                return 0;
            }

            SearchAnalyticsRow rowX = this.GetSearchAnalyticsRow(x);
            SearchAnalyticsRow rowY = this.GetSearchAnalyticsRow(y);
            // Two items that both have no row meet here too, because each lookup gives null; they
            // are treated as equal.
            if (ReferenceEquals(rowX, rowY))
            {
                return 0;
            }

            // With direction as 1 or -1, a missing row or null value sorts first when ascending
            // and last when descending.
            int direction = Direction == System.ComponentModel.ListSortDirection.Ascending ? 1 : -1;

            if (rowX == null && rowY != null)
            {
                return -1 * direction;
            }

            if (rowX != null && rowY == null)
            {
                return 1 * direction;
            }

            var valueX = this.func(rowX);
            var valueY = this.func(rowY);

            if (!valueX.HasValue && !valueY.HasValue)
            {
                return 0;
            }

            if (!valueX.HasValue && valueY.HasValue)
            {
                return -1 * direction;
            }


            if (valueX.HasValue && !valueY.HasValue)
            {
                return 1 * direction;
            }

            // Example: ascending with 2.5 against 1.0 gives 1; descending gives -1.
            // double.CompareTo ranks NaN below every number.
            return valueX.Value.CompareTo(valueY.Value) * direction;
        }

        private SearchAnalyticsRow GetSearchAnalyticsRow(T obj)
        {
            var url = this.urlProvider.GetItemUrlEncoded(obj);
            SearchAnalyticsRow probe;
            this.dicSearchAnalytics.TryGetValue(url, out probe);
            return probe;
        }
    }

}
