/*
 * Holds a line, a position within that line and a tag name taken from an ISourceCoordItem.
 */
using BrameVel.Spider;


namespace BrameVel.WinFormGui.Forms
{
    public struct CodeCoord
    {
        public int Line { get; set; }
        public int Positions { get; set; }
        public string TagName { get; set; }

        public CodeCoord(int line ,int position, string tagName) : this()
        {
            Line = line;
            Positions = position;
            TagName = tagName;
        }

        /// <summary>
        /// Copies LineNumber into Line and LinePosition into Positions, and keeps TagName as given.
        /// </summary>
        public static CodeCoord GetCodeCoord(ISourceCoordItem item)
        {
            return new CodeCoord(item.LineNumber, item.LinePosition, item.TagName);
        }

    }

}
