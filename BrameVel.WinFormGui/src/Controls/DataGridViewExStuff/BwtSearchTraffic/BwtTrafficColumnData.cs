/*
 * Pairs an unbound grid column with the selector that reads its number from traffic data.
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
