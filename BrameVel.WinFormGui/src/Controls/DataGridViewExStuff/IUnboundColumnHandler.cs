/*
 * Receives a list of unbound column data to handle.
 */
using System.Collections.Generic;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff
{
    public interface IUnboundColumnHandler
    {
        void HandlesColumns(List<IUnboundColumnData> uCols);
    }
}
