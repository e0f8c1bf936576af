/*
 * Holds the URL provider and the traffic dictionary, so one comparer per column can be made from a
 * value selector alone. Every comparer it creates keeps a reference to the same dictionary
 * instance, so entries added to it later are seen by all of them.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL.BWT;
using BrameVel.BL.GWT;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.BwtSearchTraffic
{
    public class BwtTrafficColumnComparerBuilder<T> where T : class
    {
        private IDataGridViewUrlProvider urlProvider;
        private Dictionary<string, PageTrafficInfo> dicBwtTraffic;

        public BwtTrafficColumnComparerBuilder(IDataGridViewUrlProvider urlProvider, Dictionary<string, PageTrafficInfo> dicBwtTraffic)
        {
            this.urlProvider = urlProvider;
            this.dicBwtTraffic = dicBwtTraffic;
        }

        public BwtTrafficColumnComparer<T> Create(Func<PageTrafficInfo, double?> func)
        {
            return new BwtTrafficColumnComparer<T>(this.urlProvider, this.dicBwtTraffic, func);
        }
    }

}
