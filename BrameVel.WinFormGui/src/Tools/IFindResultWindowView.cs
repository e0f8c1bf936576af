/*
 * Receives the matching pages together with the search criteria, returns the page in the current
 * row, and copies text.
 */
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;
using BrameVel.BL.SearchStuff;

namespace BrameVel.WinFormGui.Tools
{
    public interface IFindResultWindowView : Forms.IView
    {
        void SetResults(ICollection<CrawledPage> resultList, SearchPageCriteria searchCriteria);
        CrawledPage GetCurrentRowItem();
        void CopyToClipboard(string text);
    }
}
