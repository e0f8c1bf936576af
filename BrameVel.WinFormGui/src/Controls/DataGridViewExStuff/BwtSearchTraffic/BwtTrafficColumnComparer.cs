/*
 * Orders grid rows by a search-traffic figure that is not stored on the row. Each item's encoded
 * URL is looked up in a shared dictionary, and a selector pulls a nullable number from the entry.
 * Rows with no entry or no value sort before rows that have one in ascending order, and after them
 * in descending order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.BL.BWT;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.BwtSearchTraffic
{
  public class BwtTrafficColumnComparer<T> : UnboundColumnComparer<T>, IComparer<T> 
    where T : class
  {
    IDataGridViewUrlProvider urlProvider;
    Func<PageTrafficInfo, double?> func;
    Dictionary<string, PageTrafficInfo> dicBwtTraffic;

    public BwtTrafficColumnComparer(IDataGridViewUrlProvider urlProvider, Dictionary<string, PageTrafficInfo> dicBwtTraffic, Func<PageTrafficInfo, double?> func)
    {
      this.urlProvider = urlProvider;
      this.func = func;
      this.dicBwtTraffic = dicBwtTraffic;
    }

    #region IComparer<T> Members

    int IComparer<T>.Compare(T x, T y)
    {
      if (x == y) return 0;

      PageTrafficInfo sarA = GetSearchAnalyticsRow(x);
      PageTrafficInfo sarB = GetSearchAnalyticsRow(y);

      // Two lookups that return the same entry, or that both return null, count as equal.
      if (sarA == sarB) return 0;

      // Direction comes from the base class. The factor flips every non-equal result when the
      // order is descending.
      int factor = (int)Direction == (int)ListSortDirection.Ascending ? 1 : -1;

      if (sarA == null && sarB != null)
        return -1 * factor;
      if (sarA != null && sarB == null)
        return factor;

      double? vA = func(sarA);
      double? vB = func(sarB);

      if (!vA.HasValue && !vB.HasValue) return 0;
      if (!vA.HasValue && vB.HasValue) return -1 * factor;
      if (vA.HasValue && !vB.HasValue) return factor;

      // Example: 5 clicks against 12 in descending order. CompareTo gives -1, and -1 times -1 is
      // 1, so the 12-click row comes first.
      return vA.Value.CompareTo(vB.Value) * factor;
    }

    #endregion

    /// <summary>
    /// Returns null when the item's URL is not a key in the dictionary.
    /// </summary>
    PageTrafficInfo GetSearchAnalyticsRow(T obj)
    {
      string url = urlProvider.GetItemUrlEncoded(obj);
      PageTrafficInfo tr = null;
      dicBwtTraffic.TryGetValue(url, out tr);
      return tr;
    }


  }
}
