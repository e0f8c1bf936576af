/*
 * Lists crawled pages, sortably or one at a time, shows the number found, and returns the selected
 * page.
 */
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Tools
{
    public interface INonCrawledWindowView : Forms.IView
    {
        void AddItem(CrawledPage crawledPage);
        void DisplayTotItemsFound(int cnt);
        CrawledPage GetSelectedPage();
        void SortableBind(List<CrawledPage> list);
    }
}
