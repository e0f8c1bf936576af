/*
 * Reads a cell value straight from one property of the row item by reflection. The requested type
 * is ignored.
 */
using System;
using System.Reflection;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.CellValueProviders
{
  public class BoundedColumnCellValueProvider<T> : ICellValueProvider<T>
  {
    readonly PropertyInfo pi;

    public BoundedColumnCellValueProvider(PropertyInfo pi)
    {
      this.pi = pi;
    }

    public object GetValue(T item, Type type)
    {
      // IMPORTANT: indexers with parameter are not allowed !!
      return pi.GetValue(item, null);
    }
  }
}
