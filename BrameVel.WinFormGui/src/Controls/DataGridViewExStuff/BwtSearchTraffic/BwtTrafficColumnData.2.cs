/*
 * Pairs a grid column with the function that reads its number from a PageTrafficInfo record.
 */
using System;
using BrameVel.BL.BWT;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.BwtSearchTraffic
{
    public class BwtTrafficColumnData : UnboundColumnData
    {
        public Func<PageTrafficInfo, double?> Func { get; set; }
    }
}
