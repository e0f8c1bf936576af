/*
 * Wraps a tree column and the node control bound to it as a column for export: visibility comes
 * from the column, the data property from the bound control, and the type is set by the caller.
 */
using System;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;

namespace BrameVel.WinFormGui.Controls.SuggTreeStuff
{
    public class ColumnWrapperWinTreeColumn : IColumnWrapper
    {
        private readonly TreeColumn column;
        private readonly BindableControl control;

        public ColumnWrapperWinTreeColumn(TreeColumn column, BindableControl control)
        {
            this.column = column;
            this.control = control;
        }

        public bool Visible { get { return column.IsVisible; } }
        public bool Bounded { get { return true; } }
        public Type ItsType { get; set; }
        public string DataPropertyName { get { return control.DataPropertyName; } }
        public object NativeColumn { get { return column; } }
        public string Format { get { return null; } }
        public object Tag { get { return null; } }
    }

    /// <summary>
    /// The column that stands for the tree itself, before the tree's own columns: it has no
    /// native column and exports each node's text.
    /// </summary>
    public class ColumnWrapperTreeColumnDummy<T> : IColumnWrapper
    {
        public bool Visible { get { return true; } }
        public bool Bounded { get { return true; } }
        public Type ItsType { get; set; }
        public string DataPropertyName { get { return @"Text"; } }
        public object NativeColumn { get { return null; } }
        public string Format { get { return null; } }
        public object Tag { get { return null; } }
    }
}
