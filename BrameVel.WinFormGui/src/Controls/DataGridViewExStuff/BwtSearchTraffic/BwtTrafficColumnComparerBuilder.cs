/*
 * Captures the URL provider and the traffic dictionary once, so a comparer for each traffic column
 * can be made from its selector alone. All comparers built here share that one dictionary.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.BL.BWT;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.BwtSearchTraffic
{
  public class BwtTrafficColumnComparerBuilder<T> 
    where T : class
  {
    IDataGridViewUrlProvider urlProvider;
    Dictionary<string, PageTrafficInfo> dicBwtTraffic;

    public BwtTrafficColumnComparerBuilder(IDataGridViewUrlProvider urlProvider, Dictionary<string, PageTrafficInfo> dicBwtTraffic)
    {
      this.urlProvider = urlProvider;
      this.dicBwtTraffic = dicBwtTraffic;
    }

    public BwtTrafficColumnComparer<T> Create(Func<PageTrafficInfo, double?> func)
    {
      return new BwtTrafficColumnComparer<T>(urlProvider, dicBwtTraffic, func);
    }
  }
}
