/*
 * Contract for a validation window filled from a page holder. It raises events carrying a code
 * coordinate so that the spot can be shown in the source or in the DOM.
 */
using System;
using BrameVel.BL.Filters;
using BrameVel.Spider;
using BrameVel.WinFormGui.Forms;

namespace BrameVel.WinFormGui.Tools
{
    public interface IValidationWindowView
    {
        bool IsSomethingDisposed();

        bool IsToolVisible();

        void SetValidationPanelContent(PageHolder pageHolder);

        event EventHandler<ItemEventArgs<CodeCoord>> ShowInCode;

        event EventHandler<ItemEventArgs<CodeCoord>> ShowInDom;
    }
}
