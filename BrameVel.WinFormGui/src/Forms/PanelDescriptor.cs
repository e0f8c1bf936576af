using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Salamander.Windows.Forms;
using System.Reflection;
using System.Diagnostics.Contracts;

namespace BrameVel.WinFormGui.Forms
{
    public class PanelDescriptor
    {
        List<LinkLabel> links;

        public ToolStripMenuItem MenuItem { get; set; }
        public Image Image { get; set; }
        public List<LinkLabel> Links { get { return links; } }
        public CollapsiblePanel Panel { get; set; }
        public PanelDescriptor()
        {
            links = new List<LinkLabel>();
        }
    }

    /// <summary>
    /// Collapsible panel extension methods.
    /// </summary>
    public static class CollapsiblePanelTrait
    {
        /// <summary>
        /// Cached once so each call only looks up the private field.
        /// </summary>
        static readonly Type CollapsiblePanelType = typeof(CollapsiblePanel);

        /// <summary>
        /// Collapsible panels have (bug?) a label inside, but the title is not taken into account
        /// so, when we need to resize that label, we proceed that way
        /// </summary>
        /// <param name="this"></param>
        /// <param name="scaleFactor"></param>
        public static void ScaleTitleHeight(this CollapsiblePanel @this, float scaleFactor)
        {
            // The title label is a private field, so its name is bound at run time; if the field
            // is renamed or absent the call does nothing.
            var lblTitleField = CollapsiblePanelType.GetField(
                   "labelTitle",
                   BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetField);

            if (lblTitleField == null)
            {
                return;
            }

            var lblTitle = lblTitleField.GetValue(@this) as Label;
            if (lblTitle == null)
            {
                return;
            }

            // Truncates toward zero: a 20 pixel title with factor 1.25 becomes 25, with factor
            // 1.33 becomes 26. Repeated calls compound the scaling.
            lblTitle.Height = (int)(lblTitle.Height * scaleFactor);
        }


    }
}
