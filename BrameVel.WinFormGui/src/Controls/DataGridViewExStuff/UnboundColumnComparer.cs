/*
 * Sorts grid items by a link metric looked up per URL. The comparer asks the URL provider for an
 * item's encoded URL and finds its UrlMetricsResponseRow in a shared dictionary. It then compares
 * the numbers picked out by a selector function, honoring the inherited sort direction. The
 * builder holds the provider and the dictionary, so it can make one comparer per metric column.
 */
using BrameVel.WinFormGui.Helpers;
using BrameVel.BL.Mozscape;
using System.Collections.Generic;
using System;
namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff
{
    public class MozscapeColumnComparer<T> : UnboundColumnComparer<T>, IComparer<T> //MOZCAPE (cannot go in BrameVel.BL due to missing dependance: IDataGridViewUrlProvider)
        where T : class
    {
        private IDataGridViewUrlProvider urlProvider;
        private Dictionary<string, UrlMetricsResponseRow> dictionary;
        private Func<UrlMetricsResponseRow, double?> func;

        public MozscapeColumnComparer(IDataGridViewUrlProvider urlProvider, Dictionary<string, UrlMetricsResponseRow> dictionary, Func<UrlMetricsResponseRow, double?> func)
        {
            this.urlProvider = urlProvider;
            this.dictionary = dictionary;
            this.func = func;
        }

        int IComparer<T>.Compare(T x, T y)
        {
            if (x == y) return 0;

            UrlMetricsResponseRow xMetricsRow = GetMozMetricsRow(x);
            UrlMetricsResponseRow yMetricsRow = GetMozMetricsRow(y);

            // The same metrics row, or a missing row on both sides, compares as equal.
            if (xMetricsRow == yMetricsRow) return 0;

            // Items with no metrics row, or whose selector returns null, sort before items that
            // have values when ascending and after them when descending. Example: with Ascending,
            // x lacking a row and y having one gives -1 * 1 = -1.
            int direction = Direction == System.ComponentModel.ListSortDirection.Ascending ? 1 : -1;

            if (xMetricsRow == null && yMetricsRow != null)
            {
                return -1 * direction;
            }
            else if (xMetricsRow != null && yMetricsRow == null)
            {
                return direction;
            }
            else
            {
                var a = func(xMetricsRow);
                var b = func(yMetricsRow);
                if (!a.HasValue && !b.HasValue) return 0;
                if (!a.HasValue && b.HasValue) return -1 * direction;
                if (a.HasValue && !b.HasValue) return direction;
                // Example: a = 40 and b = 55 when descending gives CompareTo = -1, times -1 = 1,
                // so x is placed after y.
                return a.Value.CompareTo(b.Value) * direction;
            }
        }

        private UrlMetricsResponseRow GetMozMetricsRow(T obj)
        {
            string url = urlProvider.GetItemUrlEncoded(obj);
            UrlMetricsResponseRow metricData;
            // A miss leaves metricData null, which Compare treats as no metrics. The dictionary
            // keys must be in the same encoded form that the provider returns.
            dictionary.TryGetValue(url, out metricData);
            return metricData;
        }
    }

    public class MozscapeColumnComparerBuilder<T> where T : class //MOZCAPE (cannot go in BrameVel.BL due to missing dependance: IDataGridViewUrlProvider)
    {
        private IDataGridViewUrlProvider urlProvider;
        private Dictionary<string, UrlMetricsResponseRow> dicMozscape;
        public MozscapeColumnComparerBuilder(IDataGridViewUrlProvider urlProvider, Dictionary<string, UrlMetricsResponseRow> dicSearchAnalytics)
        {
            this.urlProvider = urlProvider;
            this.dicMozscape = dicSearchAnalytics;
        }

        public MozscapeColumnComparer<T> Create(Func<UrlMetricsResponseRow, double?> func)
        {
            return new MozscapeColumnComparer<T>(urlProvider, dicMozscape, func);
        }
    }
}
