/*
 * A panel that paints the status text at its top-left corner and, when ShowCircle is true, a red
 * dot at its right edge; it creates its own controller. SetStatusText measures the new text, moves
 * the dot to follow it and resizes the panel to fit. Refresh only invalidates the panel, so the
 * drawing happens later in OnPaint.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls
{
    public class OverlayRecStatusView : Panel, IOverlayRecStatusView
    {
        private OverlayRecStatusController controller;

        private string text;
        private bool showCircle;
        private Rectangle dotRect;
        /// <summary>
        /// Side of the square the dot is filled in; also used in the width sums.
        /// </summary>
        private int dotDiameter = 18;
        private Font font;
        private PointF txtPoint;

        private System.ComponentModel.IContainer components = null;

        public OverlayRecStatusView() {
            InitializeComponent();
            // Double buffering avoids flicker when the blink invalidates the panel again and
            // again.
            this.DoubleBuffered = true;

            showCircle = true;
            // Starts at the right edge of the designer size, 289 - 18 = 271; SetStatusText moves
            // it later.
            dotRect = new Rectangle(Width - dotDiameter, 0, dotDiameter, dotDiameter);
            // Sans serif 11.75 bold works fine to fit everything inside
            font = new Font(FontFamily.GenericSansSerif, (float)11.75, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            txtPoint = new PointF(0f, 0f);

            // Created last because the controller's constructor calls SetStatusText, which needs
            // the font.
            controller = new OverlayRecStatusController(this);
        }

        OverlayRecStatusController IOverlayRecStatusView.Controller {
            get { return controller; }
        }

        void IOverlayRecStatusView.SetStatusText(string text) {
            if (text == null)
                text = string.Empty;
            this.text = text;

            using (Graphics gfx = CreateGraphics()) {
                SizeF size = gfx.MeasureString(this.text, font);
                // dotDiameter / 2 is integer division, giving 9. Example: text 100.4 wide gives
                // 127.4, so the panel becomes 127 wide and the dot sits at X 109.
                float width = size.Width + dotDiameter / 2 + dotDiameter;

                dotRect.X = (int)(width) - dotDiameter;
                
                // The resize goes through the UI synchronization context, and the current height
                // is kept.
                SynchronizationContextTrait.SafeSend(SafeGui.UIContext, (obj) => Size = new Size((int)width, Size.Height), null);
            }
        }

        void IOverlayRecStatusView.Refresh() {
            this.Invalidate();
        }

        bool IOverlayRecStatusView.ShowCircle {
            get {
                return showCircle;
            }
            set {
                showCircle = value;
            }
        }

        protected override void OnPaint(PaintEventArgs e) {
            Graphics grfx = e.Graphics;
            // Clearing with the system control color wipes the previous frame, so a hidden dot
            // really disappears.
            grfx.Clear(SystemColors.Control);
            if (showCircle) {
                grfx.FillPie(Brushes.Red, dotRect, 0, 360);
            }
            grfx.DrawString(text, font, Brushes.Black, txtPoint);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            // The font belongs to this control and is disposed whatever the disposing flag;
            // setting it to null stops a second dispose.
            if (font != null) {
                font.Dispose();
                font = null;
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // OverlayRecStatusView
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "OverlayRecStatusView";
            this.Size = new System.Drawing.Size(289, 118);
            this.ResumeLayout(false);
        }
    }
}
