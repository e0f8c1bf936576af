/*
 * Stands in for Aga.Controls' TreeViewAdv enumerations and event data, which no package registry
 * serves.
 */
using System;
using System.Windows.Forms;
using Aga.Controls.Tree.NodeControls;

namespace Aga.Controls.Tree
{
    /// <summary>Clip: an image is drawn at its own size and cut at the cell's edge.</summary>
    public enum ImageScaleMode
    {
        Clip
    }

    /// <summary>
    /// Default: BackColor to BackColor2 gradient over the whole view; OnlyEmptyViewArea: the
    /// gradient only below the last row; None: plain BackColor.
    /// </summary>
    public enum BackgroundPaintMode
    {
        Default,
        OnlyEmptyViewArea,
        None
    }

    public enum VerticalAlignment
    {
        Center,
        Top
    }

    /// <summary>Gives the tooltip text of a node's cell, or null for none.</summary>
    public interface IToolTipProvider
    {
        string GetToolTip(TreeNodeAdv node, NodeControl nodeControl);
    }

    public class TreeColumnEventArgs : EventArgs
    {
        internal TreeColumnEventArgs(TreeColumn column)
        {
            Column = column;
        }

        public TreeColumn Column { get; }
    }

    public class TreeNodeAdvMouseEventArgs : MouseEventArgs
    {
        internal TreeNodeAdvMouseEventArgs(MouseEventArgs e, TreeNodeAdv node, NodeControl control)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            Node = node;
            Control = control;
        }

        public TreeNodeAdv Node { get; }

        /// <summary>The node control under the pointer, or null.</summary>
        public NodeControl Control { get; }
    }
}
