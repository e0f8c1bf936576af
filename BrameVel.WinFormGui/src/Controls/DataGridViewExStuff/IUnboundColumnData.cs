/*
 * Matches unbound column data against a wrapped or a raw column object.
 */
using System;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff
{
    public interface IUnboundColumnData
    {
        Boolean MatchesColumn(IColumnWrapper col);
        Boolean MatchesColumn(Object col);
    }
}
