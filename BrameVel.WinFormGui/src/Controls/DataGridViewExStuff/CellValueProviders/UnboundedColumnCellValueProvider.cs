/*
 * Supplies cell values for a grid column whose data is not on the row item. The item's encoded URL
 * is looked up in a shared cache, and a selector turns the cached entry into the displayed value.
 */
using System;
using System.Collections.Generic;
using BrameVel.WinFormGui.Helpers;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.CellValueProviders
{
  public class UnboundedColumnCellValueProvider<T, R> : ICellValueProvider<T>
  {
    readonly IDataGridViewUrlProvider urlProvider;
    readonly Dictionary<string, R> cache;

    /// <summary>
    /// Only one of func and funcO is set, depending on which constructor ran. GetValue uses func
    /// whenever it is not null.
    /// </summary>
    readonly Func<R, double?> func;
    readonly Func<R, object> funcO;

    public UnboundedColumnCellValueProvider(IDataGridViewUrlProvider urlProvider, Dictionary<string, R> cache, Func<R, double?> func)
    {
      this.urlProvider = urlProvider;
      this.cache = cache;
      this.func = func;
    }

    public UnboundedColumnCellValueProvider(IDataGridViewUrlProvider urlProvider, Dictionary<string, R> cache, Func<R, object> func)
    {
      this.urlProvider = urlProvider;
      this.cache = cache;
      this.funcO = func;
    }

    public object GetValue(T item, Type type)
    {
      string url = urlProvider.GetItemUrlEncoded(item);

      R tr;
      // A URL missing from the cache gives a placeholder chosen by the requested type, never null.
      // double? and any unlisted type get NaN, string gets an empty string, and DateTime gets
      // DateTime.MinValue.
      if (!cache.TryGetValue(url, out tr))
      {
        if (type == typeof(double?)) return double.NaN;
        else if (type == typeof(string)) return string.Empty;
        else if (type == typeof(DateTime)) return DateTime.MinValue;
        else
          return double.NaN;
      }
      else
      {
        if (func != null)
          return func(tr);
        else
          return funcO(tr);
      }
    }
  }
}
