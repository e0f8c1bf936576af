/*
 * Searches the text of a TextEditorControl for the search panel. Each search goes on from the
 * last match (from the start of the text at first), forwards or backwards, wraps around the end,
 * and the match it finds is selected in the editor and scrolled into view.
 */
using System;
using ICSharpCode.TextEditor;

namespace BrameVel.WinFormGui.Controls.SearchPanelStuff
{
    public class TextEditorSearcher : ITextSearcher
    {
        readonly TextEditorControl editor;

        /// <summary>
        /// Where the next search starts: forwards after it, backwards before it. Null before the
        /// first match.
        /// </summary>
        ITextRange lastResult;

        public TextEditorSearcher(TextEditorControl editor)
        {
            this.editor = editor;
        }

        public string LookFor { get; set; }

        public bool MatchCase { get; set; }

        #region ITextSearcher Members
        public ITextRange FindNext(bool searchBackward, out bool loopedAround)
        {
            loopedAround = false;
            string text = editor.Document.TextContent;
            if (string.IsNullOrEmpty(LookFor) || text.Length == 0)
                return null;
            StringComparison comparison = MatchCase ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase;
            int index;
            if (searchBackward)
            {
                // A match must start before the last one; LastIndexOf wants the index of its last
                // character.
                int end = lastResult == null ? text.Length : Math.Min(lastResult.Offset, text.Length);
                int last = Math.Min(text.Length - 1, end + LookFor.Length - 2);
                index = end > 0 && last >= 0 ? text.LastIndexOf(LookFor, last, comparison) : -1;
                if (index == -1 && end < text.Length)
                {
                    index = text.LastIndexOf(LookFor, text.Length - 1, comparison);
                    loopedAround = true;
                }
            }
            else
            {
                int start = lastResult == null ? 0 : Math.Min(lastResult.Offset + lastResult.Length, text.Length);
                index = text.IndexOf(LookFor, start, comparison);
                if (index == -1 && start > 0)
                {
                    index = text.IndexOf(LookFor, 0, comparison);
                    loopedAround = true;
                }
            }
            return index == -1 ? null : new TextRange(editor.Document, index, LookFor.Length);
        }

        /// <summary>
        /// Clears the selection; the next forward search starts where the last match started, so
        /// a longer term typed on finds the same place first.
        /// </summary>
        public void RemoveSelection()
        {
            editor.ActiveTextAreaControl.TextArea.SelectionManager.ClearSelection();
            if (lastResult != null)
                lastResult = new TextRange(editor.Document, lastResult.Offset, 0);
        }

        public void SelectResult(ITextRange range)
        {
            TextLocation start = editor.Document.OffsetToPosition(range.Offset);
            TextLocation end = editor.Document.OffsetToPosition(range.Offset + range.Length);
            editor.ActiveTextAreaControl.TextArea.SelectionManager.SetSelection(start, end);
            editor.ActiveTextAreaControl.TextArea.Caret.Position = end;
            lastResult = range;
        }
        #endregion
    }
}
