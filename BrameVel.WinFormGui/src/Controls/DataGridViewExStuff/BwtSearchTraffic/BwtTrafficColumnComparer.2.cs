/*
 * Orders grid items by one traffic figure that is not part of the grid's bound data. Each item is
 * mapped to its encoded URL, and the URL is looked up in a shared dictionary of PageTrafficInfo.
 * The supplied function then pulls a nullable number from the record it finds. The Direction
 * inherited from UnboundColumnComparer flips every result.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL.BWT;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.BwtSearchTraffic
{
    public class BwtTrafficColumnComparer<T> : UnboundColumnComparer<T> where T : class
    {
        private IDataGridViewUrlProvider urlProvider;
        private Func<PageTrafficInfo, double?> func;
        private Dictionary<string, PageTrafficInfo> dicBwtTraffic;

        public BwtTrafficColumnComparer(
            IDataGridViewUrlProvider urlProvider,
            Dictionary<string, PageTrafficInfo> dicBwtTraffic,
            Func<PageTrafficInfo, double?> func
        )
        {
            this.urlProvider = urlProvider;
            this.func = func;
            this.dicBwtTraffic = dicBwtTraffic;
        }

        public override int Compare(T x, T y)
        {
            if (ReferenceEquals(x, y))
            {
                return 0;
            }

            var rowX = GetSearchAnalyticsRow(x);
            var rowY = GetSearchAnalyticsRow(y);
            // This also catches two items that both lack a traffic record, because both lookups
            // then return null.
            if (ReferenceEquals(rowX, rowY))
            {
                return 0;
            }

            // Missing records and missing values rank below real numbers when ascending and above
            // them when descending.
            int direction = Direction == System.ComponentModel.ListSortDirection.Ascending ? 1 : -1;

            if (rowX == null && rowY != null)
            {
                return -1 * direction;
            }

            if (rowX != null && rowY == null)
            {
                return 1 * direction;
            }

            var valueX = func(rowX);
            var valueY = func(rowY);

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

            // Example: values 3 and 5 give -1 when ascending and 1 when descending.
            return valueX.Value.CompareTo(valueY.Value) * direction;
        }

        private PageTrafficInfo GetSearchAnalyticsRow(T obj)
        {
            var url = urlProvider.GetItemUrlEncoded(obj);
            PageTrafficInfo probe;
            dicBwtTraffic.TryGetValue(url, out probe);
            return probe;
        }
    }

}
