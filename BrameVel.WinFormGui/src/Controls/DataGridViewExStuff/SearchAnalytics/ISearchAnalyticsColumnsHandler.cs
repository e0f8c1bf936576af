/*
 * Declares one callback that receives a list of unbound column data to handle.
 */
using System.Collections.Generic;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.SearchAnalytics
{
    public interface ISearchAnalyticsColumnsHandler
    {
        void HandleSearchAnalyticsColumns(List<IUnboundColumnData> saCols);
    }
}
