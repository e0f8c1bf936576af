/*
 * Receives a crawl session's header details for display, each already formatted as a string by the
 * caller: start URL, name, counts, start and end dates, end reason and filter.
 */
namespace BrameVel.WinFormGui.Controls {
    /// <summary>
    /// This can be thought as a View.
    /// </summary>
    public interface ISessionHeadDescriptorView {
        void SetStartURL(string startURL);
        void SetSessionName(string sessionName);
        void SetTotItems(string number);
        void SetHttpRequests(string number);
        void SetVisitedPages(string number);
        void SetSessionStart(string date);
        void SetSessionEnd(string date);
        void SetEndReason(string reason);
        void SetFilter(string filter);
    }
}
