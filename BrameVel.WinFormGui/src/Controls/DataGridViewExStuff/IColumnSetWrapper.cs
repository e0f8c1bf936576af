/*
 * Wraps a grid's column set as an enumerable of IColumnWrapper.
 */
using System.Collections.Generic;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff
{
    public interface IColumnSetWrapper
    {
        IEnumerable<IColumnWrapper> GetColumns();
    }
}
