/*
 * Ties an unbound grid column to the selector that reads its number from a row.
 */
using System;
using BrameVel.BL.GWT;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.SearchAnalytics
{
    public class SearchAnalyticsColumnData : UnboundColumnData
    {
        public Func<SearchAnalyticsRow, double?> Func { get; set; }
    }
}
