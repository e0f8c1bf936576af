/*
 * Contract for a language-directives window that binds hreflang holders for one page and shows
 * that page's URL.
 */
using System.Collections.Generic;
using BrameVel.BL.Descriptors;

namespace BrameVel.WinFormGui.Tools
{
    public interface ILangDirectivesWindowView
    {
        bool IsSomethingDisposed();

        bool IsToolVisible();

        void BindList(List<HRefLangHolder> resultList);

        void DisplayPageUrl(string pageUrlTxt);
    }
}
