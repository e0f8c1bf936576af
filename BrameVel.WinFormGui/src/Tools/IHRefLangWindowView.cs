/*
 * A hreflang tag window binds descriptors sortably and shows the page URL, missing generic
 * language text and the shown item count; it returns the current row and the issue filter chosen
 * from the controller's enum.
 */
using System.Collections.Generic;
using BrameVel.BL.Descriptors;

namespace BrameVel.WinFormGui.Tools
{
    public interface IHRefLangWindowView : Forms.IView, GuiInterfaces.ICloseView
    {
        bool IsSomethingDisposed();
        bool IsToolVisible();
        void DisplayGenLangMissing(string txt);
        void DisplayPageUrl(string pageUrlTxt);
        HRefLangDescriptor GetCurrentRowItem();
        HRefLangWindowController.HrefLangTagIssueFilterEnum GetFilterIssue();
        void SortableBind(List<HRefLangDescriptor> list);
        void DisplayShownItemsNumber(string txt);
    }
}
