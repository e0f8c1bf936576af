/*
 * The sorter a DataGridViewEx keeps for its current binding. ColumnSorter<T> implements it for the
 * row type of each SortableBind call, so that the grid can hold the sorter without knowing T.
 */

namespace BrameVel.WinFormGui.Controls
{
    /// <summary>
    /// Sorter of a grid's columns, whatever the type of its rows.
    /// </summary>
    public interface IColumnSorter
    {
    }
}
