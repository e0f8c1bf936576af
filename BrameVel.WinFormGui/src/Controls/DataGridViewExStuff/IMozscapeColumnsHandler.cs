/*
 * Receives the list of MozscapeColumnData columns to handle.
 */
using BrameVel.BL.Mozscape;
using System.Collections.Generic;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff
{
    public interface IMozscapeColumnsHandler
    {
        void HandleMozscapeColumns(List<MozscapeColumnData> mozCols);
    }
}
