/*
 * Shows a resource's plain text with letter, word and sentence counters; ClearUICounters resets
 * the counters.
 */

namespace BrameVel.WinFormGui.Tools
{
    public interface IPlainTextWindowView 
    {
        bool IsSomethingDisposed();
        bool IsToolVisible();
        void DisplayUICounters(int letters, int words, int sentences);
        void ClearUICounters();
        void DisplayPlainText(string resourceUrl, string text);
    }
}
