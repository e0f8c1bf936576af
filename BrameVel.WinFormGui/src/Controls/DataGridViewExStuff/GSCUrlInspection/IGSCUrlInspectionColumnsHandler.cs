/*
 * Receives the unbound column data list for the GSC URL inspection columns.
 */
using System.Collections.Generic;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.GSCUrlInspection
{
    public interface IGSCUrlInspectionColumnsHandler
    {
        void HandleGSCUrlInspectionColumns(List<IUnboundColumnData> gscUrlInspectionCols);
    }
}
