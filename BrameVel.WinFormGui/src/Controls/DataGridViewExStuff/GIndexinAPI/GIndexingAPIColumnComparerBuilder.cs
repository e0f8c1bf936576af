/*
 * Stores the URL provider and the URL-keyed indexing dictionary once, so that each sortable
 * column's comparer can be built from its value selector alone.
 */
using BrameVel.BL.GIA;
using BrameVel.WinFormGui.Helpers;
using System;
using System.Collections.Generic;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.GIndexinAPI
{
  public class GIndexingAPIColumnComparerBuilder<T> 
    where T : class
  {
    IDataGridViewUrlProvider urlProvider;
    Dictionary<string, GIndexingAPIRow> dicGIndexingAPI;

    public GIndexingAPIColumnComparerBuilder(IDataGridViewUrlProvider urlProvider, Dictionary<string, GIndexingAPIRow> dicGIndexingAPI)
    {
      this.urlProvider = urlProvider;
      this.dicGIndexingAPI = dicGIndexingAPI;
    }

    /// <summary>
    /// Every comparer built here gets the same dictionary instance, so entries added to it later
    /// are seen by all of them.
    /// </summary>
    public GIndexingAPIColumnComparer<T> Create(Func<GIndexingAPIRow, object> func)
    {
      return new GIndexingAPIColumnComparer<T>(urlProvider, dicGIndexingAPI, func);
    }

  }
}
