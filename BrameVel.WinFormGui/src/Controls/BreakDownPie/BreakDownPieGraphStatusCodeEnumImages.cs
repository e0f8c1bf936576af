/*
 * A non-generic pie graph that breaks image descriptors down by status code. All of its behaviour
 * comes from BreakDownPieGraph.
 */
using BrameVel.BL.Breakdown;
using BrameVel.BL.Descriptors;
using BrameVel.BL.Images;
using static BrameVel.Spider.DB.PageStatusCounters;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.PieChart;

namespace BrameVel.WinFormGui.Controls.BreakDownPie
{
  public class BreakDownPieGraphStatusCodeEnumImages : BreakDownPieGraph<StatusCodeEnum, ImgDescriptor>
  {
    public BreakDownPieGraphStatusCodeEnumImages()
    {
    }
  }
}
