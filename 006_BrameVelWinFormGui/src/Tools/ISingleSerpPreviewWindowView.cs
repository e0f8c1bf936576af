/*
 * Contract for a single search-result preview window filled from one crawled page.
 */
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Helpers;

namespace BrameVel.WinFormGui.Tools
{
    public interface ISingleSerpPreviewWindowView
    {
        bool IsSomethingDisposed();

        void SetContentInView(CrawledPage page);
    }
}
