/*
 * Contract for an hreflang tool window. It binds a sortable descriptor list and shows the page
 * URL, the shown-item count and missing-language text. It returns the selected row and the active
 * issue filter, whose enum is nested in the controller.
 */
using System.Collections.Generic;
using BrameVel.BL.Descriptors;

namespace BrameVel.WinFormGui.Tools
{
    public interface IHRefLangWindowView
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
