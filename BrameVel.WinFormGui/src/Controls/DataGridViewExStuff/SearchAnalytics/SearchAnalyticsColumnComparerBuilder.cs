/*
 * Keeps the URL provider and the search analytics dictionary so that a comparer per column needs
 * only its value selector. All comparers created by one builder share the same dictionary
 * reference and URL provider.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL.GWT;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.SearchAnalytics
{
    public class SearchAnalyticsColumnComparerBuilder<T> where T : class
    {
        private IDataGridViewUrlProvider urlProvider;
        private Dictionary<string, SearchAnalyticsRow> dicSearchAnalytics;

        public SearchAnalyticsColumnComparerBuilder(IDataGridViewUrlProvider urlProvider, Dictionary<string, SearchAnalyticsRow> dicSearchAnalytics) 
        {
            this.urlProvider = urlProvider;
            this.dicSearchAnalytics = dicSearchAnalytics;
        }

        public SearchAnalyticsColumnComparer<T> Create(Func<SearchAnalyticsRow, double?> func) 
        {
            return new SearchAnalyticsColumnComparer<T>(this.urlProvider, this.dicSearchAnalytics, func);
        }
    }
}
