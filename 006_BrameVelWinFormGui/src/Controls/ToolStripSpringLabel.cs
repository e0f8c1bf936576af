using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls
{
    /// <summary>
    /// http://www.codeproject.com/Articles/26855/Making-Styled-Toolbars-with-ToolStripProfessional
    /// </summary>
    public class ToolStripSpringLabel : ToolStripLabel
    {
        /// <summary>
        /// Stretches the label to share the strip's free width with other spring labels.
        /// </summary>
        public override System.Drawing.Size GetPreferredSize(System.Drawing.Size constrainingSize)
        {
            // Use the default size if on the overflow menu
            // or on a vertical ToolStrip
            if (IsOnOverflow || Owner.Orientation == Orientation.Vertical)
            {
                return DefaultSize;
            }

            // The width of the control should be updated from the
            // Overflow button
            int availableWidth = Owner.DisplayRectangle.Width;
            // Space used by a visible overflow button is not available to springs.
            if (Owner.OverflowButton.Visible)
            {
                availableWidth -= Owner.OverflowButton.Width
                   + Owner.OverflowButton.Margin.Horizontal;
            }

            // Take into account the remaining space, should be divided
            // among all ToolStripSpringLabel
            int springCount = 0;

            // Count the allocation for the items already in
            foreach (ToolStripItem item in Owner.Items)
            {
                if (item.IsOnOverflow == false)
                {
                    if (item is ToolStripSpringLabel)
                    {
                        springCount++;
                        // Spring items give up only their margins; their own width is what is
                        // being computed.
                        availableWidth -= item.Margin.Horizontal;
                    }
                    else
                    {
                        // Use Available property instead of Visible one
                        // to handle Overflow & Grip ??
                        bool visible = item.Available;

                        // Available will be true in design mode, so we
                        // specifically need to check if we are in a
                        // license context
                        if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                            visible = true;

                        if (visible) availableWidth -= item.Width + item.Margin.Horizontal;
                    }
                }
            }

            // Equal share per spring; e.g. 300 free pixels and 3 labels gives 100 each.
            if (springCount > 1) availableWidth /= springCount;

            // The width should accommodate at least the size of the
            // drawn text
            if (availableWidth < DefaultSize.Width) availableWidth = DefaultSize.Width;

            Size size = base.GetPreferredSize(constrainingSize);
            size.Width = availableWidth;
            return size;
        }
    }
}
