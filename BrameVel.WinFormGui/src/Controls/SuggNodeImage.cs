/*
 * A tree node for the images tree that holds the group text, page and image addresses, alt text,
 * title and size. IsLeaf is taken from the settable MyIsLeaf, and the interface's Image and Tag
 * map to a private property and to the base Node's Tag.
 */
using Aga.Controls.Tree;
using System;

namespace BrameVel.WinFormGui.Controls
{
    public class SuggNodeImage : Node, ISuggNodeImage
    {
        object ISuggNodeImage.Image { get; set; }

        public string GroupValue { get; set; }

        public string GroupedValue { get; set; }

        public Uri PageUrl { get; set; }

        public Uri ImageUrl { get; set; }

        public string AltText { get; set; }

        public string Title { get; set; }

        public int? Width { get; set; }

        public int? Height { get; set; }

        public bool MyIsLeaf { get; set; }

        public override bool IsLeaf
        {
            get
            {
                return MyIsLeaf;
            }
        }

        public bool IsDummy { get; set; }
 
        object ISuggNodeImage.Tag
        {
            get
            {
                return base.Tag;
            }
            set
            {
                base.Tag = value;
            }
        }
    }
}
