/*
 * Stands in for the model half of Aga.Controls' TreeViewAdv, which no package registry serves.
 * A TreeModel holds a hidden root Node; every Node holds its children in Nodes, and each change to
 * a Nodes collection is reported by the model (NodesInserted, NodesRemoved, StructureChanged), so a
 * TreeViewAdv showing the model follows it. TreePath names a node by the nodes above it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Aga.Controls.Tree
{
    public class Node
    {
        private readonly NodeCollection nodes;
        /// <summary>Set on a model's root only; other nodes find the model through it.</summary>
        internal TreeModel OwnerModel;

        public Node()
        {
            nodes = new NodeCollection(this);
        }

        public Node Parent { get; internal set; }

        public Collection<Node> Nodes => nodes;

        public string Text { get; set; }

        public object Tag { get; set; }

        public CheckState CheckState { get; set; }

        /// <summary>A node that says it is a leaf shows no expander even with children.</summary>
        public virtual bool IsLeaf => false;

        internal TreeModel FindModel()
        {
            Node n = this;
            while (n.Parent != null)
                n = n.Parent;
            return n.OwnerModel;
        }

        private class NodeCollection : Collection<Node>
        {
            private readonly Node owner;

            public NodeCollection(Node owner)
            {
                this.owner = owner;
            }

            protected override void InsertItem(int index, Node item)
            {
                item.Parent?.Nodes.Remove(item);
                item.Parent = owner;
                base.InsertItem(index, item);
                owner.FindModel()?.OnNodesChanged(owner, item, true);
            }

            protected override void RemoveItem(int index)
            {
                Node item = this[index];
                base.RemoveItem(index);
                item.Parent = null;
                owner.FindModel()?.OnNodesChanged(owner, item, false);
            }

            protected override void SetItem(int index, Node item)
            {
                this[index].Parent = null;
                item.Parent = owner;
                base.SetItem(index, item);
                owner.FindModel()?.OnStructureChanged(owner);
            }

            protected override void ClearItems()
            {
                foreach (Node n in this)
                    n.Parent = null;
                base.ClearItems();
                owner.FindModel()?.OnStructureChanged(owner);
            }
        }
    }

    public class TreeModel
    {
        public TreeModel()
        {
            Root = new Node { OwnerModel = this };
        }

        public Node Root { get; }

        public Collection<Node> Nodes => Root.Nodes;

        public event EventHandler<TreeModelEventArgs> NodesInserted;
        internal event EventHandler<TreeModelEventArgs> NodesRemoved;
        internal event EventHandler<TreeModelEventArgs> StructureChanged;

        /// <summary>
        /// The path from the root down to node; empty for the root, null for a node that is not
        /// in this model.
        /// </summary>
        public TreePath GetPath(Node node)
        {
            if (node == null)
                return null;
            var path = new List<object>();
            Node n = node;
            while (n != Root)
            {
                if (n == null)
                    return null;
                path.Insert(0, n);
                n = n.Parent;
            }
            return new TreePath(path.ToArray());
        }

        internal void OnNodesChanged(Node parent, Node child, bool inserted)
        {
            var args = new TreeModelEventArgs(GetPath(parent), new object[] { child });
            (inserted ? NodesInserted : NodesRemoved)?.Invoke(this, args);
        }

        internal void OnStructureChanged(Node parent)
        {
            StructureChanged?.Invoke(this, new TreeModelEventArgs(GetPath(parent), new object[0]));
        }
    }

    public class TreePath
    {
        internal TreePath(object[] fullPath)
        {
            FullPath = fullPath;
        }

        /// <summary>The nodes from the top level down; empty for the root.</summary>
        internal object[] FullPath { get; }

        internal object LastNode => FullPath.Length > 0 ? FullPath[FullPath.Length - 1] : null;
    }

    public class TreeModelEventArgs : EventArgs
    {
        internal TreeModelEventArgs(TreePath path, object[] children)
        {
            Path = path;
            Children = children;
        }

        /// <summary>The path of the parent whose children changed.</summary>
        public TreePath Path { get; }

        internal object[] Children { get; }
    }
}
