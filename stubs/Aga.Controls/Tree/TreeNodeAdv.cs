/*
 * Stands in for Aga.Controls' TreeNodeAdv, which no package registry serves: the view's node for
 * one model node (its Tag). It knows its tree, parent, children, level and whether it is expanded
 * or selected; expanding or collapsing asks the tree to lay its rows out again.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Aga.Controls.Tree
{
    public class TreeNodeAdv
    {
        internal readonly List<TreeNodeAdv> children = new List<TreeNodeAdv>();
        private bool isExpanded;

        internal TreeNodeAdv(TreeViewAdv tree, object tag)
        {
            Tree = tree;
            Tag = tag;
            Children = children.AsReadOnly();
        }

        public object Tag { get; }

        public TreeViewAdv Tree { get; }

        internal TreeNodeAdv Parent { get; set; }

        public ReadOnlyCollection<TreeNodeAdv> Children { get; }

        /// <summary>The root is level 0, so top-level nodes are level 1.</summary>
        public int Level => Parent == null ? 0 : Parent.Level + 1;

        public bool IsLeaf => children.Count == 0 || (Tag as Node)?.IsLeaf == true;

        public bool IsSelected => Tree.SelectedNode == this;

        public bool IsExpanded
        {
            get { return isExpanded; }
            internal set
            {
                if (isExpanded == value)
                    return;
                isExpanded = value;
                Tree.RowsChanged();
            }
        }

        public void Expand()
        {
            IsExpanded = true;
        }

        /// <summary>
        /// With ignoreChildren false, every node below is expanded too.
        /// </summary>
        public void Expand(bool ignoreChildren)
        {
            IsExpanded = true;
            if (!ignoreChildren)
                foreach (TreeNodeAdv child in children)
                    child.Expand(false);
        }

    }
}
