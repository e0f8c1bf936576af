/*
 * Stands in for the document half of ICSharpCode.TextEditor, which no package registry serves:
 * the text of an editor split into lines, segments (an offset and a length) of it, conversion
 * between offsets and line/column locations, and the selection.
 */
using System;
using System.Collections.Generic;

namespace ICSharpCode.TextEditor.Document
{
    public interface ISegment
    {
        int Offset { get; }
        int Length { get; }
    }

    /// <summary>A piece of a document: its start offset and its length.</summary>
    public abstract class AbstractSegment : ISegment
    {
        protected int offset;
        protected int length;

        public virtual int Offset { get => offset; set => offset = value; }

        public virtual int Length { get => length; set => length = value; }
    }

    /// <summary>One line: Length leaves out the line break, TotalLength counts it.</summary>
    public class LineSegment : AbstractSegment
    {
        internal LineSegment(int offset, int length, int delimiterLength)
        {
            this.offset = offset;
            this.length = length;
            DelimiterLength = delimiterLength;
        }

        internal int DelimiterLength { get; }

        public int TotalLength => length + DelimiterLength;
    }

    /// <summary>
    /// The library's IDocument has many more members, such as insert, remove, replace and an undo
    /// stack. Only these three are declared here.
    /// </summary>
    public interface IDocument
    {
        string TextContent { get; set; }
        LineSegment GetLineSegment(int lineNumber);
        TextLocation OffsetToPosition(int offset);
    }

    internal class DefaultDocument : IDocument
    {
        private string text = string.Empty;
        private readonly List<LineSegment> lines = new List<LineSegment>();

        public DefaultDocument()
        {
            SplitLines();
        }

        public event EventHandler Changed;

        public string TextContent
        {
            get { return text; }
            set
            {
                text = value ?? string.Empty;
                SplitLines();
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        public int TextLength => text.Length;

        public int TotalNumberOfLines => lines.Count;

        public LineSegment GetLineSegment(int lineNumber)
        {
            return lines[Math.Max(0, Math.Min(lines.Count - 1, lineNumber))];
        }

        public string GetText(int offset, int length)
        {
            return text.Substring(offset, length);
        }

        public TextLocation OffsetToPosition(int offset)
        {
            offset = Math.Max(0, Math.Min(text.Length, offset));
            int lo = 0, hi = lines.Count - 1;
            while (lo < hi)
            {
                int mid = (lo + hi + 1) / 2;
                if (lines[mid].Offset <= offset) lo = mid; else hi = mid - 1;
            }
            return new TextLocation(Math.Min(offset - lines[lo].Offset, lines[lo].Length), lo);
        }

        public int PositionToOffset(TextLocation position)
        {
            LineSegment line = GetLineSegment(position.Line);
            return line.Offset + Math.Max(0, Math.Min(line.Length, position.Column));
        }

        /// <summary>Line breaks are CR LF, LF or CR.</summary>
        private void SplitLines()
        {
            lines.Clear();
            int start = 0;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c != '\n' && c != '\r')
                    continue;
                int delimiter = c == '\r' && i + 1 < text.Length && text[i + 1] == '\n' ? 2 : 1;
                lines.Add(new LineSegment(start, i - start, delimiter));
                i += delimiter - 1;
                start = i + 1;
            }
            lines.Add(new LineSegment(start, text.Length - start, 0));
        }
    }

    /// <summary>
    /// The selected part of the document, from one location to another in either order.
    /// </summary>
    public class SelectionManager
    {
        /// <summary>
        /// This class holds one range of offsets. The library's SelectionManager keeps a collection
        /// of selections instead.
        /// </summary>
        private readonly DefaultDocument document;
        private readonly Action changed;

        internal SelectionManager(DefaultDocument document, Action changed)
        {
            this.document = document;
            this.changed = changed;
        }

        internal int Start { get; private set; }

        internal int End { get; private set; }

        internal bool HasSomethingSelected => End > Start;

        internal string SelectedText => HasSomethingSelected ? document.GetText(Start, End - Start) : string.Empty;

        public void SetSelection(TextLocation startPosition, TextLocation endPosition)
        {
            SetSelection(document.PositionToOffset(startPosition), document.PositionToOffset(endPosition));
        }

        internal void SetSelection(int from, int to)
        {
            Start = Math.Min(from, to);
            End = Math.Max(from, to);
            changed();
        }

        public void ClearSelection()
        {
            Start = End = 0;
            changed();
        }
    }
}
