/*
 * View contract for showing a crawl session's options from any thread, clearing them, and checking
 * for disposal.
 */
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Controls
{
  public interface ICrawlOptionsView
  {
    void ClearFields();
    void PopulateFieldsThreadSafe(CrawlingSession crawlSession);
    bool IsSomethingDisposed();
  }

}
