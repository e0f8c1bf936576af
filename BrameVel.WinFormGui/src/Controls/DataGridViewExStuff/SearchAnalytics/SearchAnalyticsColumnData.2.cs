/*
 * Pairs a grid column with the function that extracts its nullable number from a
 * SearchAnalyticsRow.
 */
using System;
using BrameVel.BL.GWT;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.SearchAnalytics
{
    public class SearchAnalyticsColumnData : UnboundColumnData
    {
        public Func<SearchAnalyticsRow, double?> Func { get; set; }
    }
}
