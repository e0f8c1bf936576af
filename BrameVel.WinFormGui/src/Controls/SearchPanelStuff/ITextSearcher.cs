/*
 * Sets up an incremental text search: the caller sets the term and the case option, then steps
 * through matches and selects or clears them.
 */
namespace BrameVel.WinFormGui.Controls.SearchPanelStuff
{
    public interface ITextSearcher
    {
        string LookFor { get; set; }
        bool MatchCase { get; set; }
        /// <summary>
        /// The bool out parameter is a second result, and C# requires every implementation to
        /// assign it before returning.
        /// </summary>
        ITextRange FindNext(bool searchBackward, out bool loopedAround);
        void RemoveSelection();
        void SelectResult(ITextRange range);
    }
}
