/*
 * Fills a session summary from crawl progress status and from a CrawlingSession's crawl options.
 */
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Controls
{
    public interface ISessionVisualSummaryView
    {
        void Fill(CrawlProgressChangedEventArgs status);

        void FillCrawlOptions(CrawlingSession crawlSession);
    }
}
