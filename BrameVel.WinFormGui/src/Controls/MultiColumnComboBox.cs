/*
 * Owner-drawn, dropdown-list combo box that draws each item as two text columns divided by a thin
 * vertical line. AddItem records the widest first column seen so far and widens the dropdown to
 * fit. OnDrawItem uses that width to line up the divider and the second column on every row.
 * WndProc moves the opened list so it sits under the control, aligned left, centered or right
 * according to DropDownHorizontalAlignment.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls
{
    public class MultiColumnComboBox : ComboBox
    {
        /// <summary>
        /// Sent to the combo box when its dropdown list is about to be drawn; its LParam carries
        /// the list's window handle.
        /// </summary>
        private const UInt32 WM_CTLCOLORLISTBOX = 0x134;
        // Declare &some necessary variables/constants
        private const int SWP_NOSIZE = 0x0001;

        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        /// <summary>
        /// Widest first-column width passed to AddItem since the last clear; every row draws its
        /// divider and second column from it.
        /// </summary>
        private int firstColumnWidth;
        /// <summary>
        /// Widest second-column width passed to AddItem since the last clear.
        /// </summary>
        private int secondColumnWidth;

        public MultiColumnComboBox() {
            // OwnerDrawFixed makes OnDrawItem paint every row; DisplayMember names the
            // ComboBoxItem property used as the item text.
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DisplayMember = "Column1";
            this.firstColumnWidth = 0;
            this.DropDownWidth = this.Width;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Resets the width tracking along with the items, so a new set of rows is measured from
        /// scratch; the height is set back to 150 each time.
        /// </summary>
        public void ClearItems() {
            Items.Clear();
            this.firstColumnWidth = 0;
            this.secondColumnWidth = 0;
            this.DropDownWidth = this.Width;
            this.DropDownHeight = 150;
        }
        
        public void AddItem(int col1Width, int col2Width, ComboBoxItem item)
        {
            if (col1Width > this.firstColumnWidth)
                this.firstColumnWidth = col1Width;
            if (col2Width > this.secondColumnWidth)
                this.secondColumnWidth = col2Width;

            this.Items.Add(item);
            // Example: widths 80 and 120 give 80 + 120 + 61 = 261. The dropdown only grows here,
            // and each column counts with its widest width added so far.
            int totalWidth = this.firstColumnWidth + this.secondColumnWidth + 30 + 1 + 30;
            if (totalWidth > DropDownWidth)
                DropDownWidth = totalWidth;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Index is -1 when there is no item to draw.
            if (e.Index == -1)
                return;

            base.OnDrawItem(e);
            e.DrawBackground();

            ComboBoxItem item = Items[e.Index] as ComboBoxItem;
            Color itemTextColor = e.ForeColor;
            
            Point location = e.Bounds.Location;
            int col1Left = location.X;
            int itemTop = location.Y;
            int itemBottom = itemTop + e.Bounds.Height;
            // first column
            TextRenderer.DrawText(e.Graphics, item.Column1, e.Font, new Point(col1Left, itemTop), itemTextColor);
            // draw a line after the first column
            e.Graphics.DrawLine(SystemPens.ButtonFace, firstColumnWidth + 5, itemTop, firstColumnWidth + 5, itemBottom);
            // second column
            TextRenderer.DrawText(e.Graphics, item.Column2, e.Font, new Point(firstColumnWidth + 10, itemTop), itemTextColor, TextFormatFlags.Default);

            e.DrawFocusRectangle();
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == WM_CTLCOLORLISTBOX)
            {
                // Screen point at the control's bottom-left corner, where a left-aligned list
                // starts.
                Point p = this.PointToScreen(new Point(0, this.Height));
                int dropDownLeft = p.X;

                // Example: DropDownWidth 261 and Width 161. Centered moves the list 50 pixels
                // left, and right-aligned moves it 100 so both right edges meet.
                if (DropDownHorizontalAlignment == DropDownAlignment.Center) 
                    dropDownLeft -= (DropDownWidth - this.Width) / 2; 
                else if (DropDownHorizontalAlignment == DropDownAlignment.Right) 
                    dropDownLeft -= (DropDownWidth - this.Width);

                int dropDownTop = p.Y;

                SetWindowPos(m.LParam, IntPtr.Zero, dropDownLeft, dropDownTop, 0, 0, SWP_NOSIZE);
            }

            base.WndProc(ref m);
        }

        public class ComboBoxItem
        {
            public string Column1 { get; set; }
            public string Column2 { get; set; }
            public object Tag { get; set; }
        }

        public enum DropDownAlignment
        {
            Left,
            Center,
            Right
        }

        public DropDownAlignment DropDownHorizontalAlignment { get; set; }
    }
}
