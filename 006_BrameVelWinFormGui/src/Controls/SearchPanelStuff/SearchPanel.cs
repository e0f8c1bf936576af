/*
 * Declares a text range given by offset and length, and a searcher that finds the next or previous
 * match, reports wrap-around and selects or clears results.
 */
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;

namespace BrameVel.WinFormGui.Controls.SearchPanelStuff {
	public interface ITextRange
	{
		int Offset { get; }
		int Length { get; }
	}

	public interface ITextSearcher
	{
		string LookFor { get; set; }
		
		bool MatchCase { get; set; }
		
		ITextRange FindNext(bool searchBackward, out bool loopedAround);
		
		void RemoveSelection();
		void SelectResult(ITextRange range);
	}
}
