/*
 * Contract for a page CSS/JS window that binds script and style descriptor lists separately and
 * returns the current row's source coordinates and link.
 */
using System.Collections.Generic;
using BrameVel.BL.Descriptors;
using BrameVel.Spider;

namespace BrameVel.WinFormGui.Tools
{
    public interface IPageCssJsWindowView
    {       
        bool IsToolVisible();

        void SortableBindScripts(List<ScriptDescriptor> list);

        void SortableBindStyles(List<CssBlockDescriptor> list);

        ISourceCoordItem GetCurrentRowCoord();

        ILink GetCurrentRowLink();
    }
}
