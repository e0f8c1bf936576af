/*
 * Declares a crawl options view that can be cleared, filled from a CrawlingSession, or checked for
 * disposal.
 */
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Controls
{
    #region interfaces

    public interface ICrawlOptionsView
    {
        void ClearFields();
        void PopulateFieldsThreadSafe(CrawlingSession crawlSession);
        bool IsSomethingDisposed();
    }

    #endregion
}
