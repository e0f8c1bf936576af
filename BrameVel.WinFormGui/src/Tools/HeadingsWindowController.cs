using BrameVel.BL.Descriptors;
using BrameVel.BL.Filters;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Forms;

namespace BrameVel.WinFormGui.Tools
{
}
