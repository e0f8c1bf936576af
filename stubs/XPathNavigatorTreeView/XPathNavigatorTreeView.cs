/*
 * Stands in for the XPathNavigatorTreeView control, which no package registry serves. Its nodes
 * are the GUI's XPathNavigatorTreeNode, so this file is compiled into the GUI. Setting Navigator
 * shows the navigator's node as the top node; a node's children are read when it is first
 * expanded (skipping whitespace-only text). Node texts are drawn in colours by node kind: elements
 * blue, comments green. HighlightNode selects the last node that starts at or before a line and
 * column of the source.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml.XPath;

namespace BrameVel.WinFormGui.Controls
{
    public class XPathNavigatorTreeView : TreeView
    {
        private XPathNavigator navigator;

        public XPathNavigator Navigator
        {
            get { return navigator; }
            set
            {
                navigator = value;
                BeginUpdate();
                Nodes.Clear();
                if (navigator != null)
                    Nodes.Add(new XPathNavigatorTreeNode(navigator.Clone()));
                EndUpdate();
            }
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            var node = e.Node as XPathNavigatorTreeNode;
            if (node != null && !node.HasExpanded)
            {
                node.HasExpanded = true;
                node.Nodes.Clear();
                XPathNavigator child = node.Navigator.Clone();
                if (child.MoveToFirstChild())
                {
                    do
                    {
                        bool blank = (child.NodeType == XPathNodeType.Text || child.NodeType == XPathNodeType.Whitespace
                            || child.NodeType == XPathNodeType.SignificantWhitespace) && string.IsNullOrWhiteSpace(child.Value);
                        if (!blank)
                            node.Nodes.Add(new XPathNavigatorTreeNode(child.Clone()));
                    } while (child.MoveToNext());
                }
            }
            base.OnBeforeExpand(e);
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            base.OnDrawNode(e);
            var node = e.Node as XPathNavigatorTreeNode;
            if (e.Bounds.IsEmpty)
                return;
            bool selected = (e.State & TreeNodeStates.Selected) != 0;
            Color color = ForeColor;
            if (selected)
                color = SystemColors.HighlightText;
            else if (node?.Navigator?.NodeType == XPathNodeType.Element || node?.Navigator?.NodeType == XPathNodeType.Root)
                color = Color.Blue;
            else if (node?.Navigator?.NodeType == XPathNodeType.Comment)
                color = Color.Green;
            if (selected)
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
            TextRenderer.DrawText(e.Graphics, e.Node.Text, Font, e.Bounds, color,
                TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);
        }

        /// <summary>
        /// Walks the loaded nodes in document order; nodes without a source position are passed
        /// over.
        /// </summary>
        public void HighlightNode(int line, int column)
        {
            XPathNavigatorTreeNode best = null;
            var stack = new System.Collections.Generic.Stack<TreeNode>();
            for (int i = Nodes.Count - 1; i >= 0; i--)
                stack.Push(Nodes[i]);
            while (stack.Count > 0)
            {
                var node = stack.Pop() as XPathNavigatorTreeNode;
                if (node == null)
                    continue;
                if (node.LineNumber >= 0 && (node.LineNumber < line || node.LineNumber == line && node.LinePosition <= column))
                    best = node;
                for (int i = node.Nodes.Count - 1; i >= 0; i--)
                    stack.Push(node.Nodes[i]);
            }
            if (best == null)
                return;
            SelectedNode = best;
            best.EnsureVisible();
        }
    }
}
