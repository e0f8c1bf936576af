/*
 * Contract for a non-crawled-pages window. Pages can be bound as a sortable list or appended one
 * at a time, a total-found count is shown, and the selected page is read back.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Localization;
using BrameVel.Spider.Localization.Enums;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.Spider;
using BrameVel.Spider.Enums;

namespace BrameVel.WinFormGui.Tools
{
    public interface INonCrawledWindowView
    {
        void AddItem(CrawledPage crawledPage);

        void DisplayTotItemsFound(int cnt);

        CrawledPage GetSelectedPage();

        void SortableBind(List<CrawledPage> list);
    }
}
