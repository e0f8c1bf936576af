/*
 * Lists pages with HTTP issues, sortably or one at a time, shows total, error and warning counts,
 * reports which filter button is selected, and copies text.
 */
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Tools
{
    public interface IHttpIssuesWindowView
    {
        void SortableBind(List<CrawledPage> list);
        CrawledPage GetSelectedPage();
        void DisplayTotItemsCount(int count);
        void AddIssue(CrawledPage page);
        void DisplayCountErrors(int errors);
        void DisplayCountWarnings(int warnings);
        bool IsButtonSelectedErrors();
        bool IsButtonSelectedWarnings();
        void CopyToClipboard(string text);
    }
}
