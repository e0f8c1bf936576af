/*
 * Pairs an offset and length over a text editor document, as a segment that is also a search
 * result range.
 */
using ICSharpCode.TextEditor.Document;

namespace BrameVel.WinFormGui.Controls.SearchPanelStuff {
	public class TextRange : AbstractSegment, ITextRange {
		IDocument _document;
		public TextRange(IDocument document, int offset, int length) {
			_document = document;
			this.offset = offset;
			this.length = length;
		}
	}
}
