/*
 * Returns a cell value for an item and a requested Type; T is contravariant.
 */
using System;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.CellValueProviders
{
    public interface ICellValueProvider<in T>
    {
        Object GetValue(T item, Type type);
    }
}
