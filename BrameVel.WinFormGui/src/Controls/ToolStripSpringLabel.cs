/*
 * Makes a toolbar label stretch across the horizontal room the other items leave, shared evenly
 * among all such labels on the same strip. On an overflow menu or a vertical strip it keeps its
 * default size.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace BrameVel.WinFormGui.Controls {
    public class ToolStripSpringLabel : ToolStripLabel {
        public override Size GetPreferredSize(Size constrainingSize) {
            if (IsOnOverflow || Owner.Orientation == Orientation.Vertical) {
                return DefaultSize;
            }

            int width = Owner.DisplayRectangle.Width;

            if (Owner.OverflowButton.Visible) {
                width = width - Owner.OverflowButton.Width - Owner.OverflowButton.Margin.Horizontal;
            }

            int springCount = 0;

            foreach (ToolStripItem item in Owner.Items) {
                if (item.IsOnOverflow) continue;

                if (item is ToolStripSpringLabel) {
                    springCount++;
                    width -= item.Margin.Horizontal;
                } else {
                    bool available = item.Available;
                    // At design time, every item counts as available and takes up room.
                    if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime) available = true;
                    if (available) {
                        width = width - item.Width - item.Margin.Horizontal;
                    }
                }
            }

            // Example: a 600-pixel strip has 200 pixels taken by other items and their margins,
            // plus two spring labels with 2-pixel margins. That leaves 600 − 200 − 4 = 396, so
            // each label gets 198.
            if (springCount > 1) width /= springCount;

            if (width < DefaultSize.Width) width = DefaultSize.Width;

            Size size = base.GetPreferredSize(constrainingSize);
            size.Width = width;

            return size;
        }

    }
}
