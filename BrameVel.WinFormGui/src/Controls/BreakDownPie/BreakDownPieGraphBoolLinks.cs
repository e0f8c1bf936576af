/*
 * A non-generic pie graph that splits links by a boolean key. It inherits
 * TakeDistributionBreakdown from BreakDownPieGraphTLinks.
 */
using BrameVel.BL.Breakdown;
using BrameVel.BL.Descriptors;
using BrameVel.BL.Images;
using BrameVel.BL.Links;
using BrameVel.Spider.Links;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.PieChart;

namespace BrameVel.WinFormGui.Controls.BreakDownPie
{
  public class BreakDownPieGraphBoolLinks : BreakDownPieGraphTLinks<bool>
  {
    public BreakDownPieGraphBoolLinks()
    {
    }
  }
}
