/*
 * Provides two ToolStrip items, a label and a text box, that stretch across the horizontal space
 * their owner strip leaves free. GetPreferredSize starts from the strip's display width, subtracts
 * the visible overflow button and every other non-overflowed item's width and margin, and splits
 * the remainder equally among items of the same spring type. In a vertical strip or on the
 * overflow menu, the item keeps its default size.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace BrameVel.WinFormGui.Controls
{
    public class ToolStripSpringLabel : ToolStripLabel
    {

        public override Size GetPreferredSize(Size constrainingSize)
        {
            if (IsOnOverflow || Owner.Orientation == Orientation.Vertical)
            {
                return DefaultSize;
            }

            int width = Owner.DisplayRectangle.Width;
            if (Owner.OverflowButton.Visible)
            {
                // The overflow button's width and margin are removed only while it is visible.
                width = width - Owner.OverflowButton.Width - Owner.OverflowButton.Margin.Horizontal;
            }

            int springCount = 0;
            foreach (ToolStripItem item in Owner.Items)
            {
                if (!item.IsOnOverflow)
                {
                    // Only items of this exact type share the space; a spring text box on the same
                    // strip is treated as a fixed-width item here.
                    if (item is ToolStripSpringLabel)
                    {
                        springCount++;
                        width -= item.Margin.Horizontal;
                    }
                    else
                    {
                        bool availableResult = item.Available;
                        // In the designer, every other item counts as present even when Available
                        // is false.
                        if (DesignMode ||
                                LicenseManager.UsageMode == LicenseUsageMode.Designtime) { availableResult = true; }
                        if (availableResult) { width = width - item.Width - item.Margin.Horizontal; }
                    }
                }
            }
            // Integer split: 601 free pixels and two springs give 300 each.
            if (springCount > 1)
            {
                width /= springCount;
            }
            // The width never drops below the default width, even when the strip is crowded.
            if (width < DefaultSize.Width)
            {
                width = DefaultSize.Width;
            }
            // Height and other dimensions come from the base size; only the width is replaced.
            Size sz = base.GetPreferredSize(constrainingSize);
            sz.Width = width;
            return sz;
        }


    }

    /// <summary>
    /// Same layout as ToolStripSpringLabel for a text box; hidden items are skipped in the designer
    /// too.
    /// </summary>
    public class ToolStripSpringTextBox : ToolStripTextBox
    {
        
        public override Size GetPreferredSize(Size constrainingSize)
        {
            if (IsOnOverflow || Owner.Orientation == Orientation.Vertical)
            {
                return DefaultSize;
            }

            int width = Owner.DisplayRectangle.Width;
            if (Owner.OverflowButton.Visible)
            {
                width = width - Owner.OverflowButton.Width - Owner.OverflowButton.Margin.Horizontal;
            }

            int springCount = 0;
            foreach (ToolStripItem item in Owner.Items)
            {
                if (!item.IsOnOverflow)
                {
                    // Only ToolStripSpringTextBox items share the space; other items, including
                    // spring labels, are subtracted only while Available.
                    if (item is ToolStripSpringTextBox)
                    {
                        springCount++;
                        width -= item.Margin.Horizontal;
                    }
                    else if (item.Available)
                    {
                        width = width - item.Width - item.Margin.Horizontal;
                    }
                }
            }
            // Splits the remaining width equally, with integer division, when more than one spring
            // text box is present.
            if (springCount > 1)
            {
                width /= springCount;
            }
            if (width < DefaultSize.Width)
            {
                width = DefaultSize.Width;
            }
            Size sz = base.GetPreferredSize(constrainingSize);
            sz.Width = width;
            return sz;
        }

    }


}
