/*
 * Pairs a grid column with the function that reads its number from a UrlMetricsResponseRow.
 */
using System;
using BrameVel.BL.Mozscape;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff
{
    public class MozscapeColumnData : UnboundColumnData
    {
        public Func<UrlMetricsResponseRow, double?> Func { get; set; }
    }
}
