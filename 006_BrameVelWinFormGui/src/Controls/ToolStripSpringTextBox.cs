using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls
{
    /// <summary>
    /// http://www.codeproject.com/Articles/26855/Making-Styled-Toolbars-with-ToolStripProfessional
    /// </summary>
    public class ToolStripSpringTextBox : ToolStripTextBox
    {
        /// <summary>
        /// Stretches the text box to share the strip's free width with other spring text boxes.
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
            if (Owner.OverflowButton.Visible)
            {
                availableWidth -= Owner.OverflowButton.Width
                   + Owner.OverflowButton.Margin.Horizontal;
            }

            // Take into account the remaining space, should be divided
            // among all ToolStripSpringTextBox
            int springCount = 0;

            // Count the allocation for the items already in
            foreach (ToolStripItem item in Owner.Items)
            {
                if (item.IsOnOverflow == false)
                {
                    if (item is ToolStripSpringTextBox)
                    {
                        springCount++;
                        availableWidth -= item.Margin.Horizontal;
                    }
                    else if (item.Available)
                    {
                        // Only available non-overflow items are subtracted,
                        // so hidden items reserve no width.
                        availableWidth -= item.Width + item.Margin.Horizontal;
                    }
                }
            }

            // With one spring it takes all remaining width; with none springCount stays 0 and no division
            // happens.
            if (springCount > 1) availableWidth /= springCount;

            // The width should accommodate at least the widest text message
            if (availableWidth < DefaultSize.Width) availableWidth = DefaultSize.Width;

            Size size = base.GetPreferredSize(constrainingSize);
            size.Width = availableWidth;
            return size;
        }
    }
}
