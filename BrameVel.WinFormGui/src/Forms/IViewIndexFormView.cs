/*
 * Exposes the session header, view switcher and site tree sub-views that the index view's
 * controller drives.
 */
using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.Forms
{
    public interface IViewIndexFormView : ITabFormView, GuiInterfaces.ICloseView, IView
    {
        ISessionHeadDescriptorView GetSessionHeadDescriptorView();
        IViewSwitcher GetViewSwitcherView();
        ISiteTreeView GetSiteTreeView();
    }
}
