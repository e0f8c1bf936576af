/*
 * Draws a panel of crawl counters and timings that it reads from an OverlayTimerController, which
 * the constructor creates with this panel as its IOverlayTimerView. A repaint can be requested
 * through SafeInvalidate, which hands Invalidate to SafeGui.UIContext. OnPaint then pulls a fresh
 * TimeDescriptor, derives a simulated total time from it and writes eight label/value rows. Rows
 * sit on a fixed grid: labels at x 3, values at x 207, and one row every 23 pixels from the top.
 * The panel is double buffered, and its window gets the composited extended style.
 */
namespace BrameVel.WinFormGui.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using BrameVel.WinFormGui.Helpers;
    using BrameVel.WinFormGui.Resources;

    /// <summary>
    /// Overlay panel which shows crawl counters and timings supplied by its controller.
    /// </summary>
    public class OverlayTimer : Panel, IOverlayTimerView
    {
        /// <summary>
        /// Default size of label which shows name of the event.
        /// </summary>
        private Size lblSize = new Size(198, 23);

        /// <summary>
        /// Default size of label which shows time.
        /// </summary>
        private Size txtSize = new Size(100, 23);

        /// <summary>
        /// X coordinate of Label (position). Y is dynamically computed.
        /// </summary>
        private int lblX = 3;

        /// <summary>
        /// Controller which supplies the displayed time data.
        /// </summary>
        private OverlayTimerController controller;

        /// <summary>
        /// Y coordinate of first label (on top).
        /// </summary>
        private int startY = 0;

        /// <summary>
        /// Distance in pixels between Y coordinates of two succesive labels.
        /// </summary>
        private int stepY = 23;

        /// <summary>
        /// X coordinate of textbox which is drawn near time.
        /// </summary>
        private int txtX = 207;

        /// <summary>
        /// Initializes a new instance of the <see cref="OverlayTimer"/> class. 
        /// </summary>
        public OverlayTimer()
        {
            this.InitializeComponent();
            this.DoubleBuffered = true;
            // The controller gets this panel as its view. Replacing it later through Controller
            // changes which data OnPaint shows, and setting it to null makes OnPaint draw nothing.
            this.controller = new OverlayTimerController(this);
        }

        /// <summary>
        /// Sets background color.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event arguments.</param>
        private void OverlayTimer_Load(object sender, EventArgs e)
        {
            this.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Safegui, overlaytimer, invalidate.
        /// </summary>
        public void SafeInvalidate()
        {
            // Passes the private object-taking overload to SafeGui.UIContext.Post with null state,
            // so Invalidate is called when that context runs the callback rather than inside this
            // call.
            SafeGui.UIContext.Post(this.SafeInvalidate, null);
        }

        /// <summary>
        ///  General implementation for SafeUIHandling - private continuation.
        /// </summary>
        /// <param name="state">Optional state argument, currently passed always null.</param>
        private void SafeInvalidate(object state)
        {
            this.Invalidate();
        }        

        /// <summary>
        /// Makes transparent background.
        /// </summary>
        protected override CreateParams CreateParams
        {
            [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
            get
            {
                // Starts from the base parameters, so every style the Panel already sets is kept
                // and only the extended flag below is added.
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x2000000; // Turn on WS_EX_COMPOSITED bit if available
                return cp;
            }
        }

        /// <summary>
        /// Gets or sets component which controls more instances of this type.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OverlayTimerController Controller
        {
            get { return this.controller; }
            set { this.controller = value; }
        }        

        /// <summary>
        /// Overriden method to draw overlay panel with data.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Without a controller the method returns before anything is drawn, not even the white
            // fill below.
            if (this.controller == null)
            {
                return;
            }

            TimeDescriptor t = this.controller.GetTime();

            long ticks;
            
            // Simulated total time. When a crawl delay is set, elapsed real time is scaled by the
            // ratio of simulated to actual delay: real time 30 s, crawl delay 1 s and simulated
            // delay 10 s give a ratio of 10 and 300 s. The zero check also keeps the division
            // below off a zero divisor.
            if (t.CrawlDelay != TimeSpan.Zero)
            {
                double perc = t.SimulatedCrawlDelay.Ticks / ((double)t.CrawlDelay.Ticks);
                ticks = (long)(t.RealTime.Ticks * perc);
            }
            else
            {
                // With no crawl delay, the time is the simulated delay per page times the fetched
                // page count, e.g. 10 s × 5 pages = 50 s.
                ticks = t.SimulatedCrawlDelay.Ticks * t.FetchedPages;
            }

            TimeSpan ttg = TimeSpan.FromTicks(ticks);

            Graphics g = e.Graphics;
            // Every paint starts from a white fill, so text from the previous paint never stays
            // under the new values.
            g.Clear(Color.White);

            using (Brush textBrush = new SolidBrush(Color.Red))
            {
                using (Font font = new Font(FontFamily.GenericSansSerif, 11.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0))))
                {
                    // i counts rows from the top, and each call uses the current value and then
                    // increments it, so the order of these calls is the order on screen. Counts
                    // use the current culture, and time spans go through
                    // FormatHelper.FormatTimeSpan.
                    int i = 0;
                    this.DrawLineValues(g, Strings.OverlayTimerQueuedUrls + ":", t.QueuedUrls.ToString(System.Globalization.CultureInfo.CurrentCulture), i++, textBrush, font);
                    this.DrawLineValues(g, Strings.OverlayTimerHttpRequests + ":", t.TotalHttpRequests.ToString(System.Globalization.CultureInfo.CurrentCulture), i++, textBrush, font);
                    this.DrawLineValues(g, Strings.OverlayTimerVisitedPages + ":", t.FetchedPages.ToString(System.Globalization.CultureInfo.CurrentCulture), i++, textBrush, font);
                    this.DrawLineValues(g, Strings.OverlayTimerMaxRequestsNr + ":", t.MaxRequests.ToString(System.Globalization.CultureInfo.CurrentCulture), i++, textBrush, font);
                    this.DrawLineValues(g, Strings.OverlayTimerElapsedTime + ":", t.RealTime, i++, textBrush, font);
                    this.DrawLineValues(g, Strings.OverlayTimerSimulatedGTime + ":", ttg, i++, textBrush, font);
                    this.DrawLineValues(g, Strings.OverlayTimerCrawlDelay +":", t.CrawlDelay, i++, textBrush, font);
                    this.DrawLineValues(g, Strings.OverlayTimerGCrawlDelay + ":", t.SimulatedCrawlDelay, i++, textBrush, font);
                }
            }
        }

        /// <summary>
        /// Helper function to draw one line of data.
        /// </summary>
        /// <param name="g">Graphic object of overlay box.</param>
        /// <param name="lbl">Name of label.</param>
        /// <param name="ts">Time value in parameter.</param>
        /// <param name="i">Line index.</param>
        /// <param name="textBrush">Color.</param>
        /// <param name="font">Font.</param>
        private void DrawLineValues(Graphics g, string lbl, TimeSpan ts, int i, Brush textBrush, Font font)
        {
            string recvsFormatted = FormatHelper.FormatTimeSpan(ts);
            this.DrawLineValues(g, lbl, recvsFormatted, i, textBrush, font);
        }

        /// <summary>
        /// Helper function to draw one line of data.
        /// </summary>
        /// <param name="g">Graphic object of overlay box.</param>
        /// <param name="lbl">Name of label.</param>
        /// <param name="txt">String which contains time or value to display.</param>
        /// <param name="i">Line index.</param>
        /// <param name="textBrush">Color.</param>
        /// <param name="font">Font.</param>
        private void DrawLineValues(Graphics g, string lbl, string txt, int i, Brush textBrush, Font font)
        {
            // Row i sits i * stepY below startY. For example, the elapsed-time row, index 4, is
            // drawn at y = 0 + 4 * 23 = 92.
            int yVal = this.startY + (i * this.stepY);
            Point location = new Point(this.lblX, yVal);
            Rectangle lblArea = new Rectangle(location, this.lblSize);

            // Text drawn into a layout rectangle wraps within it and is clipped to it, so a label
            // wider than 198 pixels or a value wider than 100 pixels is cut off instead of running
            // into the next column.
            g.DrawString(lbl, font, textBrush, lblArea);

            Point location2 = new Point(this.txtX, yVal);
            Rectangle lblArea2 = new Rectangle(location2, this.txtSize);
            g.DrawString(txt, font, textBrush, lblArea2);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">If true component is disposed by user.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; Dispose leaves the controller alone.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Container of designer components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes component.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();            
            
            // BackColor
            this.BackColor = System.Drawing.Color.Transparent;

            // Name            
            this.Name = "OverlayTimer";

            // Size
            this.Size = new System.Drawing.Size(289, 118);
            this.ResumeLayout(false);
        }
    }
}
