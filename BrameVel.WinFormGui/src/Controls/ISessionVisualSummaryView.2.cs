/*
 * Declares the session summary view, filled from crawl progress status and, separately, from a
 * crawling session's options.
 */
using System.Windows.Forms;
using BrameVel.BL;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.DB.PaginatedData;

namespace BrameVel.WinFormGui.Controls
{
    #region interface

    public interface ISessionVisualSummaryView
    {
        void Fill(CrawlProgressChangedEventArgs status);
        void FillCrawlOptions(CrawlingSession crawlSession);
    }

    #endregion
}
