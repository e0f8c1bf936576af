/*
 * Orders grid items by one link metric that is not part of the grid's bound data. Each item's
 * encoded URL selects a UrlMetricsResponseRow from a shared dictionary, and the supplied function
 * reads a nullable number from that row. The inherited Direction multiplies every result.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL.Mozscape;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff
{
    public class MozscapeColumnComparer<T> : UnboundColumnComparer<T>
        where T : class
    {
        private IDataGridViewUrlProvider urlProvider;
        private Dictionary<string, UrlMetricsResponseRow> dictionary;
        private Func<UrlMetricsResponseRow, double?> func;

        public MozscapeColumnComparer(IDataGridViewUrlProvider urlProvider,
            Dictionary<string, UrlMetricsResponseRow> dictionary,
            Func<UrlMetricsResponseRow, double?> func)
        {
            this.urlProvider = urlProvider;
            this.dictionary = dictionary;
            this.func = func;
        }

        public override int Compare(T x, T y)
        {
            if (ReferenceEquals(x, y))
            {
                return 0;
            }

            UrlMetricsResponseRow rowX = this.GetMozMetricsRow(x);
            UrlMetricsResponseRow rowY = this.GetMozMetricsRow(y);

            // Two items that both lack a metrics row land here as well, since both lookups return
            // null.
            if (ReferenceEquals(rowX, rowY))
            {
                return 0;
            }

            // Items without a row, or whose value is null, sort before real numbers when ascending
            // and after them when descending.
            var direction = Direction == System.ComponentModel.ListSortDirection.Ascending ? 1 : -1;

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

            // Example: values 3 and 5 give -1 when ascending and 1 when descending.
            // double.CompareTo places NaN before every other number.
            return valueX.Value.CompareTo(valueY.Value) * direction;
        }

        private UrlMetricsResponseRow GetMozMetricsRow(T obj)
        {
            var url = urlProvider.GetItemUrlEncoded(obj);
            UrlMetricsResponseRow probe;
            dictionary.TryGetValue(url, out probe);
            return probe;
        }
    }

}
