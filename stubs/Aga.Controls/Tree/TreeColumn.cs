/*
 * Stands in for Aga.Controls' TreeColumn, which no package registry serves: one column of a
 * TreeViewAdv with its header text, width, text alignment, sort mark and visibility. Node
 * controls whose ParentColumn is this column draw inside it.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Aga.Controls.Tree
{
    public class TreeColumn : Component
    {
        private string header = string.Empty;
        private int width = 50;
        private bool isVisible = true;
        private HorizontalAlignment textAlign = HorizontalAlignment.Left;
        private SortOrder sortOrder;

        internal TreeViewAdv Owner;

        public string Header { get { return header; } set { header = value; Changed(); } }

        public int Width { get { return width; } set { width = value; Changed(); } }

        public bool IsVisible { get { return isVisible; } set { isVisible = value; Changed(); } }

        public HorizontalAlignment TextAlign { get { return textAlign; } set { textAlign = value; Changed(); } }

        public SortOrder SortOrder { get { return sortOrder; } set { sortOrder = value; Changed(); } }

        /// <summary>The position in the owner's Columns, or -1 outside a tree.</summary>
        public int Index => Owner == null ? -1 : Owner.Columns.IndexOf(this);

        private void Changed()
        {
            Owner?.Invalidate();
        }
    }
}
