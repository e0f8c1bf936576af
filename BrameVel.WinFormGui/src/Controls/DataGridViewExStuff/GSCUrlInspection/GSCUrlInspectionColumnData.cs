/*
 * Ties an unbound grid column to the selector that reads its value from a row.
 */
using System;
using BrameVel.BL.GWT;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.GSCUrlInspection
{
    public class GSCUrlInspectionColumnData : UnboundColumnData
    {
        public Func<GSCUrlInspectionRow, object> Func { get; set; }
    }
}
