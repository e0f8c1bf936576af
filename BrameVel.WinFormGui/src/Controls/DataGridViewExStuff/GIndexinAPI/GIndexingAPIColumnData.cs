/*
 * Pairs an unbound grid column with the function that picks its value from a GIndexingAPIRow.
 */
using System;
using BrameVel.BL.GIA;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff.GIndexinAPI
{
  public class GIndexingAPIColumnData : UnboundColumnData
  {
    public Func<GIndexingAPIRow, object> Func { get; set; }
  }
}
