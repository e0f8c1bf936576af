/*
 * Only ties a view switcher to its settable ViewSwitcherController.
 */
using System.Windows.Forms;
using BrameVel.Controller;

namespace BrameVel.WinFormGui.Controls
{
    public interface IViewSwitcher
    {
        ViewSwitcherController Controller { get; set; }
    }
}
