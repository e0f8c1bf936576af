/*
 * Binds a list of hreflang holders, shows the page URL, and reports whether it is disposed or
 * visible.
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
