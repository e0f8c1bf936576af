/*
 * Receives the unbound column data list for the GIndexingAPI columns.
 */
using System.Collections.Generic;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.GIndexinAPI
{
    public interface IGIndexingAPIColumnsHandler
    {
        void HandleGIndexingAPIColumns(List<IUnboundColumnData> gIndexingAPICols);
    }
}
