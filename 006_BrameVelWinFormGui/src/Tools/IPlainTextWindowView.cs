/*
 * Contract for a plain-text window that shows a page's text alongside letter, word and sentence
 * counters, which can be cleared separately.
 */
namespace BrameVel.WinFormGui.Tools
{
    public interface IPlainTextWindowView
    {
        bool IsSomethingDisposed();

        bool IsToolVisible();

        void DisplayUICounters(int letters, int words, int sentences);

        void ClearUICounters();

        void DisplayPlainText(string text);
    }
}
