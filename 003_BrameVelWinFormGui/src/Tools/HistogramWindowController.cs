using BrameVel.BL.Histogram;
using BrameVel.WinFormGui.Forms;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Tools
{
}
