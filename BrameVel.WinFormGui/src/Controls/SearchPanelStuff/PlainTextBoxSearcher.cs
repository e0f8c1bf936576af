using System;
using System.Windows.Forms;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Controls.SearchPanelStuff {
	public class PlainTextBoxSearcher : ITextSearcher {
		readonly TextBox textBox;
		public PlainTextBoxSearcher(TextBox textBox) {
			this.textBox = textBox;
		}

		public string LookFor {get;set;}
		public bool MatchCase {get;set;}

		#region ITextSearcher Members
		public ITextRange FindNext(bool searchBackward, out bool loopedAround) {
			loopedAround = false;
			if(string.IsNullOrEmpty(LookFor)) {
				return null;//Not found
			}
			if(textBox.Text.Length == 0) {
				return null;
			}
			// Forward search starts just past the current selection so repeating a search moves on
			// to the next match rather than finding the same one again.
			int startIndex = textBox.SelectionStart + textBox.SelectionLength;
			if(searchBackward) {
				// Backward search starts one character before the selection, e.g. selection at 10
				// length 3 gives 13-3-1 = 9.
				startIndex = startIndex - textBox.SelectionLength - 1;
			}
			// Clamping keeps the start index valid for IndexOf and LastIndexOf. A forward search from
			// the end of the text, or a backward one from before its start, finds nothing at first
			// and so wraps over the whole text.
			int startIndexResolved = searchBackward ? startIndex.InRange(-1, textBox.Text.Length - 1) : startIndex.InRange(0, textBox.Text.Length);
			StringComparison stringComparison = MatchCase ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase;
			string text = textBox.Text;
			int index = startIndex < 0 ? -1 : searchBackward ?
				text.LastIndexOf(LookFor, startIndexResolved, stringComparison) :
				text.IndexOf(LookFor, startIndexResolved, stringComparison);
			// On a miss, only the part not yet searched is scanned, and loopedAround tells the
			// caller the search wrapped past the end.
			if(index == -1) { //look in the beginning of the text
				if(searchBackward) {
					if(startIndexResolved != text.Length - 1) {
						int tailCount = (text.Length - 1) - startIndexResolved;
						index = text.LastIndexOf(LookFor, text.Length - 1, tailCount, stringComparison);
						loopedAround = true;
					}
				} else {
					if(startIndexResolved != 0) {
						int headCount = startIndexResolved;
						index = text.IndexOf(LookFor, 0, headCount, stringComparison);
						loopedAround = true;
					}
				}
			}

			if(index==-1) {
				return null;
			} else {
				return new TextBoxRange {Offset = index, Length = LookFor.Length};
			}
		}

		public void RemoveSelection() {
			textBox.Select(textBox.SelectionStart, 0);
		}

		public void SelectResult(ITextRange range) {
			textBox.Select(range.Offset, range.Length);
			textBox.ScrollToCaret();
		}
		#endregion
	}

	public class TextBoxRange : ITextRange {
		public int Offset {get;set;}
		public int Length {get;set;}
	}
}
