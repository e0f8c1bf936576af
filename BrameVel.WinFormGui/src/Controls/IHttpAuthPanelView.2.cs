/*
 * Declares the HTTP authentication panel. It shows values from either full crawl parameters or
 * HttpAuthParams, and returns the edited HttpAuthParams.
 */
using System.Windows.Forms;
using BrameVel.Spider;

namespace BrameVel.WinFormGui.Controls
{
    #region interfaces

    public interface IHttpAuthPanelView
    {
        HttpAuthPanelController Controller { get;set;}
        void SetCrawlParametersInUI(CrawlingSessionParameters crawlParams);
        void SetCrawlParametersInUI(HttpAuthParams authParams);
        HttpAuthParams GetAuthParams();
    }
    #endregion
}
