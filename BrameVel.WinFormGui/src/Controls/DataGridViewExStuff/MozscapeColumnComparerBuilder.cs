/*
 * Keeps the URL provider and the metrics dictionary so each column's comparer can be made from a
 * value selector alone. The constructor argument named dicSearchAnalytics is stored as
 * dicMozscape, and every comparer created shares that one dictionary.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL.Mozscape;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff
{
    public class MozscapeColumnComparerBuilder<T> where T : class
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
            return new MozscapeColumnComparer<T>(this.urlProvider, this.dicMozscape, func);
        }
    }
}
