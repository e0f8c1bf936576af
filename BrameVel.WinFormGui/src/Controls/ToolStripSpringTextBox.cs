/*
 * Stretches a toolbar text box to fill the room left by the other items, split evenly among all
 * such text boxes. On an overflow menu or a vertical strip it falls back to its default size.
 */
using System.Windows.Forms;
using System.Drawing;

namespace BrameVel.WinFormGui.Controls {
    public class ToolStripSpringTextBox : ToolStripTextBox {

        public override Size GetPreferredSize(Size constrainingSize) {
            if (IsOnOverflow || Owner.Orientation == Orientation.Vertical) {
                return DefaultSize;
            }

            int width = Owner.DisplayRectangle.Width;

            if ( Owner.OverflowButton.Visible ) {
                width = width - Owner.OverflowButton.Width - Owner.OverflowButton.Margin.Horizontal;
            }

            int springCount = 0;

            foreach ( ToolStripItem item in Owner.Items) {
                if ( item.IsOnOverflow ) continue;

                if ( item is ToolStripSpringTextBox ) {
                    springCount++;
                    width -= item.Margin.Horizontal;
                }
                else {
                    // Every other item not on the overflow is subtracted here, whether or not it
                    // is available.
                    width = width - item.Width - item.Margin.Horizontal;
                }
            }

            if ( springCount > 1 ) width /= springCount;

            // The width never drops below the default, even when the other items leave less room
            // or none at all.
            if ( width < DefaultSize.Width ) width = DefaultSize.Width;

            Size size = base.GetPreferredSize(constrainingSize);
            size.Width = width;

            return size;
        }

    }
}
