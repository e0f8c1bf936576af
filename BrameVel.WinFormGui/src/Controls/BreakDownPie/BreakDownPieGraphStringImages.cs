/*
 * A non-generic pie graph that breaks image descriptors down by string keys. All of its behaviour
 * is inherited from BreakDownPieGraph.
 */
using BrameVel.BL.Breakdown;
using BrameVel.BL.Descriptors;
using BrameVel.BL.Images;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.PieChart;

namespace BrameVel.WinFormGui.Controls.BreakDownPie
{
  public class BreakDownPieGraphStringImages : BreakDownPieGraph<string, ImgDescriptor>
  {
    public BreakDownPieGraphStringImages()
    {
    }
  }
}
