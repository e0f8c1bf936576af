/*
 * Stands in for Aga.Controls' node controls, which no package registry serves. Each node control
 * draws one value of a node inside its ParentColumn (or one after another when the tree has no
 * columns): a BindableControl reads the value from the node's property named DataPropertyName, or
 * in VirtualMode asks ValueNeeded for it, and writes a changed value back the same way (ValuePushed).
 * NodeTextBox and NodeIntegerTextBox draw text, NodeIcon and NodeStateIcon an image, NodeCheckBox a
 * check box that a click toggles.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Aga.Controls.Tree.NodeControls
{
    public abstract class NodeControl : Component
    {
        private TreeColumn parentColumn;

        public TreeViewAdv Parent { get; internal set; }

        public TreeColumn ParentColumn
        {
            get { return parentColumn; }
            set { parentColumn = value; Parent?.Invalidate(); }
        }

        public int LeftMargin { get; set; }

        public VerticalAlignment VerticalAlign { get; set; }

        /// <summary>The width the control wants for node's value.</summary>
        internal abstract int MeasureWidth(TreeNodeAdv node, Graphics g);

        internal abstract void Draw(TreeNodeAdv node, Graphics g, Rectangle bounds);

        /// <summary>A click on the control's cell; true when it changed something.</summary>
        internal virtual bool Click(TreeNodeAdv node)
        {
            return false;
        }
    }

    public abstract class BindableControl : NodeControl
    {
        private static readonly Dictionary<string, PropertyInfo> properties = new Dictionary<string, PropertyInfo>();

        public string DataPropertyName { get; set; }

        public bool VirtualMode { get; set; }

        public event EventHandler<NodeControlValueEventArgs> ValueNeeded;
        public event EventHandler<NodeControlValueEventArgs> ValuePushed;

        internal object GetValue(TreeNodeAdv node)
        {
            if (VirtualMode)
            {
                var args = new NodeControlValueEventArgs(node);
                ValueNeeded?.Invoke(this, args);
                return args.Value;
            }
            PropertyInfo pi = FindProperty(node.Tag);
            return pi == null ? null : pi.GetValue(node.Tag, null);
        }

        internal void SetValue(TreeNodeAdv node, object value)
        {
            if (VirtualMode)
            {
                ValuePushed?.Invoke(this, new NodeControlValueEventArgs(node) { Value = value });
                return;
            }
            PropertyInfo pi = FindProperty(node.Tag);
            if (pi != null && pi.CanWrite)
                pi.SetValue(node.Tag, value, null);
        }

        /// <summary>
        /// The public property named DataPropertyName, else an interface property of that name
        /// that the node's class implements explicitly.
        /// </summary>
        private PropertyInfo FindProperty(object tag)
        {
            if (tag == null || string.IsNullOrEmpty(DataPropertyName))
                return null;
            Type type = tag.GetType();
            string key = type.FullName + "|" + DataPropertyName;
            PropertyInfo pi;
            lock (properties)
            {
                if (properties.TryGetValue(key, out pi))
                    return pi;
                pi = type.GetProperty(DataPropertyName, BindingFlags.Public | BindingFlags.Instance);
                if (pi == null)
                    foreach (PropertyInfo p in type.GetProperties(BindingFlags.NonPublic | BindingFlags.Instance))
                        if (p.Name.EndsWith("." + DataPropertyName, StringComparison.Ordinal))
                        {
                            pi = p;
                            break;
                        }
                properties[key] = pi;
            }
            return pi;
        }
    }

    public abstract class BaseTextControl : BindableControl
    {
        public HorizontalAlignment TextAlign { get; set; }

        public StringTrimming Trimming { get; set; }

        /// <summary>Lets the tree find a node by typing the start of this control's text.</summary>
        public bool IncrementalSearchEnabled { get; set; }

        /// <summary>Raised before each text is drawn; handlers may change its font and colour.</summary>
        public event EventHandler<DrawEventArgs> DrawText;

        internal string GetText(TreeNodeAdv node)
        {
            return GetValue(node)?.ToString() ?? string.Empty;
        }

        internal override int MeasureWidth(TreeNodeAdv node, Graphics g)
        {
            return TextRenderer.MeasureText(g, GetText(node), Parent.Font).Width;
        }

        internal override void Draw(TreeNodeAdv node, Graphics g, Rectangle bounds)
        {
            Color color = node.IsSelected && Parent.Focused ? SystemColors.HighlightText : Parent.ForeColor;
            var args = new DrawEventArgs(node, Parent.Font, color);
            DrawText?.Invoke(this, args);

            TextFormatFlags flags = TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine
                | (VerticalAlign == VerticalAlignment.Top ? TextFormatFlags.Top : TextFormatFlags.VerticalCenter)
                | (TextAlign == HorizontalAlignment.Right ? TextFormatFlags.Right
                    : TextAlign == HorizontalAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left)
                | (Trimming == StringTrimming.None ? TextFormatFlags.Default : TextFormatFlags.EndEllipsis);
            TextRenderer.DrawText(g, GetText(node), args.Font, bounds, args.TextColor, flags);
        }
    }

    /// <summary>
    /// This stub's NodeTextBox only draws text and offers no in-place editor, unlike Aga.Controls,
    /// where a NodeTextBox can be edited inside the tree.
    /// </summary>
    public class NodeTextBox : BaseTextControl
    {
    }

    public class NodeIntegerTextBox : NodeTextBox
    {
    }

    public class NodeIcon : BindableControl
    {
        public ImageScaleMode ScaleMode { get; set; }

        internal override int MeasureWidth(TreeNodeAdv node, Graphics g)
        {
            return (GetValue(node) as Image)?.Width ?? 16;
        }

        internal override void Draw(TreeNodeAdv node, Graphics g, Rectangle bounds)
        {
            var image = GetValue(node) as Image;
            if (image == null)
                return;
            int y = bounds.Y + Math.Max(0, (bounds.Height - image.Height) / 2);
            g.SetClip(bounds, System.Drawing.Drawing2D.CombineMode.Intersect);
            g.DrawImage(image, bounds.X, y, image.Width, image.Height);
        }
    }

    /// <summary>
    /// This stub's NodeStateIcon adds nothing to NodeIcon, so a node with no image value draws
    /// nothing; in Aga.Controls, NodeStateIcon falls back to its own leaf, open-folder and
    /// closed-folder images.
    /// </summary>
    public class NodeStateIcon : NodeIcon
    {
    }

    public class NodeCheckBox : BindableControl
    {
        public bool ThreeState { get; set; }

        public bool EditEnabled { get; set; }

        private CheckState GetState(TreeNodeAdv node)
        {
            object value = GetValue(node);
            if (value is CheckState)
                return (CheckState)value;
            return value is bool && (bool)value ? CheckState.Checked : CheckState.Unchecked;
        }

        internal override int MeasureWidth(TreeNodeAdv node, Graphics g)
        {
            return 13;
        }

        internal override void Draw(TreeNodeAdv node, Graphics g, Rectangle bounds)
        {
            var box = new Rectangle(bounds.X, bounds.Y + (bounds.Height - 13) / 2, 13, 13);
            CheckState state = GetState(node);
            if (state == CheckState.Indeterminate)
                ControlPaint.DrawMixedCheckBox(g, box, ButtonState.Checked);
            else
                ControlPaint.DrawCheckBox(g, box, state == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal);
        }

        /// <summary>
        /// Unchecked becomes Checked; Checked becomes Indeterminate when ThreeState, else
        /// Unchecked; Indeterminate becomes Unchecked.
        /// </summary>
        internal override bool Click(TreeNodeAdv node)
        {
            if (!EditEnabled)
                return false;
            CheckState state = GetState(node);
            CheckState next = state == CheckState.Unchecked ? CheckState.Checked
                : state == CheckState.Checked && ThreeState ? CheckState.Indeterminate : CheckState.Unchecked;
            SetValue(node, next);
            return true;
        }
    }

    public class DrawEventArgs : EventArgs
    {
        internal DrawEventArgs(TreeNodeAdv node, Font font, Color textColor)
        {
            Node = node;
            Font = font;
            TextColor = textColor;
        }

        public TreeNodeAdv Node { get; }

        public Font Font { get; set; }

        public Color TextColor { get; set; }
    }

    public class NodeControlValueEventArgs : EventArgs
    {
        internal NodeControlValueEventArgs(TreeNodeAdv node)
        {
            Node = node;
        }

        public TreeNodeAdv Node { get; }

        public object Value { get; set; }
    }
}
