/*
 * A row of a suggestion tree: a group with its grouped value, or a page under it with its text,
 * status code, canonical, referrer and title and the sizes of its top item. IsLeaf follows the
 * settable MyIsLeaf; dummy rows stand for "more items" and empty groups.
 */
using System;
using Aga.Controls.Tree;

namespace BrameVel.WinFormGui.Controls
{
    public class SuggNode : Node, ISuggNode
    {
        public object Bitmap { get; set; }
        public string GroupValue { get; set; }
        public string GroupedValue { get; set; }
        public int TopItemChars { get; set; }
        public int TopItemWords { get; set; }
        public int TopItemWidth { get; set; }
        public int TopItemLines { get; set; }
        public object StatusCodeIcon { get; set; }
        public string StatusCodeText { get; set; }
        public string Canonical { get; set; }
        public string Referrer { get; set; }
        public string Title { get; set; }
        public bool MyIsLeaf { get; set; }
        public bool IsDummy { get; set; }

        public override bool IsLeaf
        {
            get { return MyIsLeaf; }
        }
    }
}
