/*
 * Contract for a search-results window that receives matching crawled pages with their criteria
 * and returns the current row's page.
 */
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Forms;

namespace BrameVel.WinFormGui.Tools
{
    public interface IFindResultWindowView
    {
        void SetResults(ICollection<CrawledPage> resultList, SearchPageCriteria searchCriteria);

        CrawledPage GetCurrentRowItem();
    }
}
