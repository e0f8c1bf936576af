/*
 * Fills a validation panel from a PageHolder and returns that panel's view. It raises ShowInCode
 * and ShowInDom with a CodeCoord, so a listener can move to that position in another view.
 */
using System;
using System.Windows.Forms;
using BrameVel.BL.Filters;
using BrameVel.Spider;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Forms;

namespace BrameVel.WinFormGui.Tools
{
    public interface IValidationWindowView : Forms.IView, GuiInterfaces.ICloseView
    {
        bool IsSomethingDisposed();
        bool IsToolVisible();
        void SetValidationPanelContent(PageHolder pageHolder);
        event EventHandler<ItemEventArgs<CodeCoord>> ShowInCode;
        event EventHandler<ItemEventArgs<CodeCoord>> ShowInDom;
        IValidationPanelView GetValidationPanelView();
    }
}
