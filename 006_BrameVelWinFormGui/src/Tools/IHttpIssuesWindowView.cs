/*
 * Contract for an HTTP-issues window that binds a list of pages or appends them one at a time. It
 * shows the total, error and warning counts, and it reports which of the error and warning toggle
 * buttons are selected and which page is selected.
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
    }
}
