/*
 * Defines the view for the sitemap crawl form: the sitemap URL, session name, download size and
 * thread limits are read-write values, and the caller can ask it to show HTTP authentication.
 */
namespace BrameVel.WinFormGui.Forms
{
    public interface ICrawlSitemapFormView
    {
        int MaxDownloadSizeValue {get;set;}
        int MaxThreadsMaximum { get; set; }
        int MaxThreadsValue{get;set;}
        string SitemapUrlText { get; set; }
        string SessionNameText { get; set; }
        bool MiddlePanelVisible { get; set; }
        string LinkCrawlOptionsText { get; set; }

        void ShowHttpAuthenticationForm();
    }
}
