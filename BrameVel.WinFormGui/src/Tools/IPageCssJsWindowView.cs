/*
 * Binds script and CSS block descriptors in two sortable lists, and returns the current row's
 * source coordinates and link.
 */
using System.Collections.Generic;
using BrameVel.BL.Descriptors;
using BrameVel.Spider;

namespace BrameVel.WinFormGui.Tools
{
    public interface IPageCssJsWindowView : Forms.IView, GuiInterfaces.ICloseView
    {
        bool IsToolVisible();
        void SortableBindScripts(List<ScriptDescriptor> list);
        void SortableBindStyles(List<CssBlockDescriptor> list);
        ISourceCoordItem GetCurrentRowCoord();
        ILink GetCurrentRowLink();
    }
}
