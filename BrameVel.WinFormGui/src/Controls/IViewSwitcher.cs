/*
 * Only ties a view switcher to its settable ViewSwitcherController.
 */
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls
{
    public interface IViewSwitcher
    {
        ViewSwitcherController Controller { get; set; }
    }
}
