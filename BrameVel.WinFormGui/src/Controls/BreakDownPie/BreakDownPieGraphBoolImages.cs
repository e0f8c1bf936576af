/*
 * A non-generic pie graph that splits image descriptors into true and false slices. All of its
 * behaviour comes from BreakDownPieGraph.
 */
using BrameVel.BL.Breakdown;
using BrameVel.BL.Descriptors;
using BrameVel.BL.Images;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using BrameVel.Spider.Links;
using System.Drawing.PieChart;

namespace BrameVel.WinFormGui.Controls.BreakDownPie
{
  public class BreakDownPieGraphBoolImages : BreakDownPieGraph<bool, ImgDescriptor>
  {
    public BreakDownPieGraphBoolImages()
    {
    }
  }
}
