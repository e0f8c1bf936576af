/*
 * Fills an HTTP authentication panel either from a whole CrawlingSessionParameters or from
 * HttpAuthParams alone, and reads the entered HttpAuthParams back.
 */
using BrameVel.Spider;

namespace BrameVel.WinFormGui.Controls
{
    public interface IHttpAuthPanelView
    {
        HttpAuthPanelController Controller { get; set; }

        void SetCrawlParametersInUI(CrawlingSessionParameters crawlParams);

        void SetCrawlParametersInUI(HttpAuthParams authParams);

        HttpAuthParams GetAuthParams();
    }
}
