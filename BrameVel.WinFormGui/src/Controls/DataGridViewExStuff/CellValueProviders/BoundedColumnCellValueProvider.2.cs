/*
 * Reads a cell value by reflection from one non-indexed property of the item. The type argument is
 * ignored, so the raw property value is returned.
 */
using System.Reflection;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.CellValueProviders
{
    public class BoundedColumnCellValueProvider<T> : ICellValueProvider<T>
    {
        private readonly PropertyInfo pi;

        public BoundedColumnCellValueProvider(PropertyInfo pi)
        {
            this.pi = pi;
        }

        #region ICellValueProvider<T> Members

        public object GetValue(T item, System.Type type)
        {
            return pi.GetValue(item, null);
        }

        #endregion
    }
}
