/*
 * Exposes the session header, site tree and view switcher sub-views of a session view to its
 * controller.
 */
using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.Forms
{
    public interface IViewSessionFormView : ITabFormView, GuiInterfaces.ICloseView, IView
    {
        ISessionHeadDescriptorView GetSessionHeadDescriptorView();
        ISiteTreeView GetSiteTreeView();
        IViewSwitcher GetViewSwitcherView();
    }
}
