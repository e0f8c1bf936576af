/*
 * Draws a histogram of bucket counts into a fixed plot rectangle (graphArea), then adds a Y scale,
 * axis ticks, bar labels and value labels. Data arrives through DisplayData, either from a bucket
 * collection, where threshold indices choose the warning color, or from parallel label and value
 * lists. Each paint also draws the bars into an off-screen shadow bitmap. In that bitmap, the red
 * and blue channels hold the low and high bytes of the bar index and a non-zero green channel marks a bar. The mouse handlers read
 * this bitmap for hover and click selection, and they change the zoom and offset factors that
 * DrawHistogram applies to every bar position. GetImage renders the same drawing into a standalone
 * bitmap.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using BrameVel.BL.Histogram;

namespace BrameVel.WinFormGui.Controls {
    /// <summary>
    /// A user-drawn control. graphArea, the zoom and offset factors, and the shadow bitmap are
    /// written by painting and read by the mouse handlers, so hit tests always match the most
    /// recent paint.
    /// </summary>
    public class HistogramGraph2 : UserControl {
        /// <summary>
        /// Chooses how each bar is drawn in DrawHistogram: a filled rectangle, or a shaded cylinder
        /// made by DrawCylinder.
        /// </summary>
        public enum ChartType {
            FlatRectangles,
            Cylinders3D
        }

        public HistogramGraph2() {
            
            // These styles mean the control paints everything itself in OnPaint, off-screen, and
            // repaints the whole control on every resize, so the layout fractions computed from
            // the size stay current.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            InitializeComponent();
            values = new List<float>();
            xLabels = new List<Func<string>>();
            Spacing = 3;
            // Sets the zoom factors to 1 and the offsets to 0, so the first paint shows all bars
            // unscaled.
            Reset();
            BackgroundGraphColor = Color.White;
            BorderColor = Color.Black;
            // The BarColor setter forces alpha 128 anyway, so the alpha given here makes no
            // difference.
            BarColor = Color.FromArgb(128, Color.Green.R, Color.Green.G, Color.Green.B);
            BarColorExceed = Color.FromArgb(128, Color.Red.R, Color.Red.G, Color.Red.B);
            ShowBorder = true;
            BarWidthPerc = 50;
            KeepSelection = true;
        }

        /// <summary>
        /// These four bounds are font sizes used to clamp the title and label sizes that
        /// DrawHistogram derives from the control height.
        /// </summary>
        private float minTitleHeight = 8;

        private float maxTitleHeight = 20;
        private float minLabelHeight = 7;
        private float maxLabelHeight = 12;

        /// <summary>
        /// -1 means no bar is selected. currSelectedBarIndex is what gets drawn highlighted, and
        /// prevSelectedBarIndex is the index the last change notification was compared against.
        /// </summary>
        private int currSelectedBarIndex = -1;
        private int prevSelectedBarIndex = -1;

        //---------------------------------------
        public float MinTitleHeight { set { minTitleHeight = value; } }

        public float MaxTitleHeight { set { maxTitleHeight = value; } }

        public float MinLabelHeight { set { minLabelHeight = value; } }

        public float MaxLabelHeight { set { maxLabelHeight = value; } }

        /// <summary>
        /// Determines if the histovalue labels are always displayed vertically
        /// </summary>
        public bool LabelsAlwaysVertical { get; set; }

        /// <summary>
        /// Bar width as a fraction of its slot, from 0.01 to 1. The visible bar is this fraction of
        /// the slot and is centered in it.
        /// </summary>
        private float barWidthPerc;

        /// <summary>
        /// Percentual width for the bars. Default is 50, representing 50%.
        /// </summary>
        public int BarWidthPerc {
            // Clamps the value to the range 1–100 and stores it as a fraction. For example, 50
            // becomes 0.5 and 150 becomes 1.0. There is no getter, so the value can only be
            // written.
            set {
                if (value < 1) value = 1;
                if (value > 100) value = 100;
                barWidthPerc = ((float)value) / 100f;
            }
        }

        public bool KeepSelection { get; set; }

        private Font titleFont;

        public Font TitleFont { get { return titleFont; } set { titleFont = value; } }

        private Font labelsFont;
        private Font minLabelsFont;
        private bool forceMinLabelsFont;

        /// <summary>
        /// Evaluated on every paint, so a title that changes shows up on the next redraw without a
        /// new DisplayData call.
        /// </summary>
        private Func<string> titleFunc;
        /// <summary>
        /// The bar heights (the histogram data)
        /// </summary>
        private List<float> values;
        /// <summary>
        /// The labels used for the X axis
        /// </summary>
        private List<Func<string>> xLabels;

        /// <summary>
        /// Gap in pixels between an axis and its labels. DrawHistogram also uses twice this value
        /// to decide whether the Y labels fit in the left margin.
        /// </summary>
        private int Spacing { get; set; } // spacing between labels

        /// <summary>
        /// A bar at or past the upper index, or below the lower index, is drawn in BarColorExceed.
        /// Null turns that side off.
        /// </summary>
        private int? upperThresholdBucketIndex;
        private int? lowerThresholdBucketIndex;

        /// <summary>
        /// mouseDown is true from a left press that starts a zoom or pan until the release.
        /// pointStartOriginal is the unclamped press point, used to tell a plain click from a drag.
        /// pointStart and pointEnd are the drag corners clamped into graphArea. previousPointEnd is
        /// the last mouse position while panning, and is set to -1 when a zoom starts.
        /// </summary>
        private bool mouseDown = false;
        private PointF pointStartOriginal, pointStart, pointEnd, previousPointEnd;

        /// <summary>
        /// actual graphic area without borders
        /// </summary>
        private RectangleF graphArea;

        /// <summary>
        /// if no graph is available (no data) this will be the text displayed on screen
        /// </summary>
        public string NoGraphAvailable { get; set; }

        /// <summary>
        /// Horizontal magnification. At 1 all slots fit graphArea exactly, and at 2 every bar is
        /// twice as wide around the center.
        /// </summary>
        public float ZoomFactorX { get; set; }

        public float ZoomFactorY { get; set; }

        /// <summary>
        /// Horizontal pan, measured as a fraction of the zoomed width. Each bar is shifted by
        /// graphArea.Width * ZoomFactorX * OffsetFactorX pixels.
        /// </summary>
        public float OffsetFactorX { get; set; }

        /// <summary>
        /// Vertical pan, measured as a fraction of the zoomed height, which pushes the baseline
        /// down. Panning clamps it at zero or above.
        /// </summary>
        public float OffsetFactorY { get; set; }

        /// <summary>
        /// determines what the mouse does when interacting with the control
        /// </summary>
        private MouseMode mouseMode;

        /// <summary>
        /// Repaints when the mode changes, because bar transparency in Navigate mode depends on the
        /// mode.
        /// </summary>
        public MouseMode Mode {
            get { return mouseMode; }
            set { mouseMode = value; Invalidate(); }
        }

        public ChartType Type { get; set; }
        public Color BackgroundGraphColor { get; set; }
        public bool ShowBorder { get; set; }
        public Color BorderColor { get; set; }

        private Color barcolor;

        /// <summary>
        /// Every bar color is stored half transparent (alpha 128), whatever alpha the caller gives.
        /// DrawHistogram later replaces the alpha again for highlighting.
        /// </summary>
        public Color BarColor {
            get { return barcolor; }
            set {
                barcolor = Color.FromArgb(128, value.R, value.G, value.B);
            }
        }

        private Color barColorExceed;

        public Color BarColorExceed {
            get { return barColorExceed; }
            set {
                barColorExceed = Color.FromArgb(128, value.R, value.G, value.B);
            }
        }

        public event EventHandler<SelectedBarIndexChangedEventArgs> SelectedBarIndexChanged;

        /// <summary>
        /// Setting this raises SelectedBarIndexChanged only when the new value differs from
        /// prevSelectedBarIndex. When KeepSelection is false, the stored index never changes, so
        /// prev falls back to it each time. For example, with cur = prev = -1, setting 3 twice
        /// raises the event twice with (-1, 3).
        /// </summary>
        public int SelectedBarIndex {
            get { return currSelectedBarIndex; }
            set {
                if (KeepSelection)
                    currSelectedBarIndex = value;
                // we notify the change
                if (value != prevSelectedBarIndex) {
                    if (SelectedBarIndexChanged != null)
                        SelectedBarIndexChanged(this, new SelectedBarIndexChangedEventArgs(prevSelectedBarIndex, value));
                    Invalidate();
                }

                // Runs whether or not the event fired, so the next comparison is always against
                // the kept selection.
                prevSelectedBarIndex = currSelectedBarIndex;
            }
        }

        public bool CenterXAxis { get; set; }

        /// <summary>
        /// Shows all bars again at natural size. Nothing repaints here, so callers must invalidate
        /// themselves.
        /// </summary>
        public void Reset() {
            ZoomFactorX = 1;
            ZoomFactorY = 1;
            OffsetFactorX = 0;
            OffsetFactorY = 0;
        }

        public void DisplayData<T>(HistoBucketCollection<T> bucketCollection) {
            CreateGraph(bucketCollection);
            Invalidate();
        }

        /// <summary>
        /// The label and value lists must have the same length. If they differ, both lists stay
        /// cleared and the method returns before invalidating, so the old image stays until the
        /// next paint. The threshold indices keep whatever the last bucket collection set.
        /// </summary>
        public void DisplayData(Func<string> titleFunc, List<Func<string>> xLabels1, List<int> yValues) {
            this.titleFunc = titleFunc;
            values.Clear();
            xLabels.Clear();
            if (xLabels1.Count != yValues.Count) return;
            for (int i = 0; i < yValues.Count; i++) {
                values.Add(yValues[i]);
                xLabels.Add(xLabels1[i]);
            }

            Invalidate();
        }

        /// <summary>
        /// Takes the title, the thresholds, the bar heights (bucket sizes) and the bar names from the bucket collection.
        /// </summary>
        private void CreateGraph<T>(HistoBucketCollection<T> bucketCollection) {
            // Labels are closures read at paint time. Each closure captures its own loop bucket,
            // so each one returns that bucket's current name. Bar heights, in contrast, are copied
            // now as the list counts.
            titleFunc = bucketCollection.Title;
            values.Clear();
            xLabels.Clear();
            upperThresholdBucketIndex = bucketCollection.UpperThresholdBucketIndex;
            lowerThresholdBucketIndex = bucketCollection.LowerThresholdBucketIndex;
            foreach (HistoBucket<T> bucket in bucketCollection.Buckets) {
                values.Add(bucket.List.Count);
                xLabels.Add(() => bucket.Name);
            }
        }

        /// <summary>
        /// Emptying values makes DrawHistogram show the NoGraphAvailable text instead of bars.
        /// xLabels and the title are left as they are.
        /// </summary>
        public void NoHistogramAvailable() {
            values.Clear();

            upperThresholdBucketIndex = null;
            lowerThresholdBucketIndex = null;
            Invalidate();
        }

        /// <summary>
        /// Renders into a new 32-bit ARGB bitmap the size of the control, with a white background.
        /// It passes exportImage so every bar is fully opaque. shadowgr is null outside OnPaint, so
        /// the hit-test map is left alone. The caller receives the bitmap. This call also
        /// overwrites graphArea with the export layout.
        /// </summary>
        public Bitmap GetImage() {
            var bmp = new Bitmap(Width, Height, PixelFormat.Format32bppArgb);
            using (var gr = Graphics.FromImage(bmp)) {
                var r = new RectangleF(0, 0, Width, Height);
                gr.FillRectangle(Brushes.White, r);
                DrawHistogram(gr, r, true);
            }
            return bmp;
        }

        protected override void OnMouseDown(MouseEventArgs e) {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left) {
                // Panning only starts if the press is inside graphArea. A press outside leaves
                // mouseDown false, so later moves do not pan.
                if (mouseMode == MouseMode.Move) {
                    // avoid moving around if we are clicking outside of the graph area
                    bool outsideRect = IsOutsideRectangle(e.Location, graphArea);
                    if (outsideRect) return;
                    previousPointEnd = e.Location;
                    mouseDown = true;
                    Invalidate();
                } else if (mouseMode == MouseMode.Zoom) {
                    // The start corner is clamped to the plot edges. pointEnd is set to -1 so no
                    // rubber band is drawn until the mouse actually moves.
                    pointStart = pointStartOriginal = e.Location;
                    // the rectangle should stay within the graph area
                    if (pointStart.X > graphArea.X + graphArea.Width)
                        pointStart.X = graphArea.X + graphArea.Width;
                    if (pointStart.X < graphArea.X)
                        pointStart.X = graphArea.X;
                    if (pointStart.Y > graphArea.Y + graphArea.Height)
                        pointStart.Y = graphArea.Y + graphArea.Height;
                    if (pointStart.Y < graphArea.Y)
                        pointStart.Y = graphArea.Y;
                    pointEnd.X = -1;
                    pointEnd.Y = -1;
                    previousPointEnd.X = -1;
                    previousPointEnd.Y = -1;
                    mouseDown = true;
                    Invalidate();
                } else // nav mode
                  {
                    // could be we just gave focus to the control so we can scroll it from now
                    over = OverABar(e.X, e.Y, out overIdx);
                    Cursor = (over) ? Cursors.Hand : Cursors.Default;

                    // Repaints only when the hover state switches, not on every move over the same
                    // bar.
                    if (prevOver != over) Invalidate();
                    prevOver = over;
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e) {
            base.OnMouseMove(e);
            bool outsideRect = IsOutsideRectangle(e.Location, graphArea);
            // Sets the cursor from the mode and position. In Navigate mode it also hit-tests the
            // shadow map so the hovered bar (overIdx) is drawn opaque.
            if (outsideRect && mouseMode == MouseMode.Move) {
                Cursor = Cursors.Default;
            } else {
                if (mouseMode != MouseMode.Navigate) {
                    if (outsideRect) Cursor = Cursors.Default;
                    else {
                        if (mouseMode == MouseMode.Zoom) Cursor = Cursors.Cross;
                        else if (mouseMode == MouseMode.Move) Cursor = Cursors.SizeAll;
                    }
                } else {
                    // could be we just gave focus to the control so we can scroll it from now
                    over = OverABar(e.X, e.Y, out overIdx);
                    Cursor = (over) ? Cursors.Hand : Cursors.Default;

                    if (prevOver != over) Invalidate();
                    prevOver = over;
                }

                // Updates the rubber band. A point whose coordinates lie beyond the same side as
                // pointStart is ignored, so the last valid end point is kept. Otherwise the point
                // is clamped into graphArea and the view is repainted.
                if (mouseDown && mouseMode == MouseMode.Zoom) {
                    pointEnd = new PointF(e.Location.X, e.Location.Y);
                    if (!IsValidSelection(pointStart, pointEnd, graphArea)) return;
                    // the rectangle should stay within the graph area
                    if (pointEnd.X > graphArea.X + graphArea.Width)
                        pointEnd.X = graphArea.X + graphArea.Width;
                    if (pointEnd.X < graphArea.X)
                        pointEnd.X = graphArea.X;
                    if (pointEnd.Y > graphArea.Y + graphArea.Height)
                        pointEnd.Y = graphArea.Y + graphArea.Height;
                    if (pointEnd.Y < graphArea.Y)
                        pointEnd.Y = graphArea.Y;

                    if (previousPointEnd.X != pointStart.X || previousPointEnd.Y != pointStart.Y)
                        Invalidate();
                }
                // Converts the mouse movement to an offset fraction. For example, with width 400
                // and ZoomFactorX 2, a 100 px drag adds 100/400/2 = 0.125, which moves the bars by
                // 400 * 2 * 0.125 = 100 px, so they follow the cursor exactly.
                if (mouseDown && mouseMode == MouseMode.Move) {
                    if (previousPointEnd.X != e.Location.X)
                        OffsetFactorX = OffsetFactorX + ((e.Location.X - previousPointEnd.X) / graphArea.Width) / ZoomFactorX;
                    if (previousPointEnd.Y != e.Location.Y) {
                        OffsetFactorY = OffsetFactorY + ((e.Location.Y - previousPointEnd.Y) / graphArea.Height) / ZoomFactorY;
                        // Keeps the baseline from moving above the bottom edge of graphArea.
                        if (OffsetFactorY < 0) OffsetFactorY = 0;
                    }
                    previousPointEnd = e.Location;
                    Invalidate();
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                mouseDown = false;
                if (mouseMode == MouseMode.Zoom) {
                    // Zooms only if the mouse moved between press and release and the box is not
                    // entirely off one side of the plot.
                    if (pointStartOriginal != e.Location // if we just mouse down and up without moving we should not zoom
                        && IsValidSelection(pointStart, pointEnd, graphArea)) // if we select outside area again no zoom
                    {
                        // The new zoom is the plot width divided by the box width. For example, a
                        // 100 px box in a 400 px plot multiplies ZoomFactorX by 4. A zero-width
                        // box divides by zero, giving infinity, which resets the zoom to 1.
                        float ratioX = graphArea.Width / Math.Abs(pointEnd.X - pointStart.X);
                        float previousZoomX = ZoomFactorX;
                        ZoomFactorX *= ratioX;
                        if (float.IsInfinity(ZoomFactorX)) ZoomFactorX = 1;
                        float ratioY = graphArea.Height / Math.Abs(pointEnd.Y - pointStart.Y);
                        float previousZoomY = ZoomFactorY;
                        ZoomFactorY *= ratioY;
                        if (float.IsInfinity(ZoomFactorY)) ZoomFactorY = 1;

                        // Moves the center of the box toward the center of the plot. For example,
                        // with graphArea.X 10, width 400 and no earlier zoom, a box centered at 150
                        // adds (210 - 150) / 400 = 0.15 to OffsetFactorX; an earlier zoom divides
                        // the shift by that zoom, as the offset is drawn scaled by it.
                        float rectangleCenter = pointStart.X + (pointEnd.X - pointStart.X) / 2;
                        float drawingAreaCenter = graphArea.X + graphArea.Width / 2;
                        OffsetFactorX += (drawingAreaCenter - rectangleCenter) / graphArea.Width / previousZoomX;

                        // upperPoint is the lower edge of the box on screen (the larger Y). The
                        // baseline is pushed down by the fraction of the plot height that lies
                        // between that edge and the bottom.
                        float upperPoint = (pointEnd.Y > pointStart.Y ? pointEnd.Y : pointStart.Y);
                        OffsetFactorY += ((graphArea.Y + graphArea.Height) - upperPoint) / graphArea.Height / previousZoomY;
                    }
                }
                if (mouseMode == MouseMode.Navigate) {
                    int xi = e.X;
                    int yi = e.Y;
                    // The shadow pixel under the cursor identifies the bar. Green above zero means
                    // a bar or a vertical label was painted there, and red and blue hold its index.
                    // Clicking empty space leaves the selection unchanged.
                    if (shadow != null && xi >= 0 && xi < shadow.Width && yi >= 0 && yi < shadow.Height) {
                        Color co = shadow.GetPixel(xi, yi);
                        if (co.G > 0) // we isolate the bar index in the red and blue components
                            SelectedBarIndex = co.R | (co.B << 8);
                    }
                }
                Invalidate();
            }
            base.OnMouseUp(e);
        }

        /// <summary>
        /// we use the Idx marker to color a duplicate drawing which goes into the shadow bitmap
        /// this way the actual drawing does not need to use a lot of clipping etc.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e) {
            // Each paint creates a new shadow bitmap. shadowgr exists only while DrawHistogram
            // runs, so every bar and vertical label drawn to the screen during this paint is also
            // written to the hit-test map.
            base.OnPaint(e);

            // clean up entire area so no artifacts remain when resizing the control
            e.Graphics.FillRectangle(Brushes.White, e.ClipRectangle);

            // The background is already white, so a white border would not be visible and is
            // skipped.
            if (ShowBorder && BorderColor != Color.White)
            {
                using (var p = new Pen(BorderColor))
                    e.Graphics.DrawRectangle(p, e.ClipRectangle.X, e.ClipRectangle.Y, e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);
            }

            // For very small controls, nothing beyond the background and border is drawn, and the
            // previous shadow map is kept.
            if (Width < 20 || Height < 20) return;

            if (shadow != null) {
                shadow.Dispose();
                shadow = null;
            }
            shadow = new Bitmap(ClientSize.Width, ClientSize.Height);
            shadowgr = Graphics.FromImage(shadow);

            DrawHistogram(e.Graphics, ClientRectangle);

            shadowgr.Dispose();
            shadowgr = null;
        }

        /// <summary>
        /// Lays out graphArea from fixed fractions of rect: a 2.5% left margin, a 12% top margin,
        /// 95% of the width, and 65% of the height (48% when CenterXAxis is set). It then either
        /// shows the no-data text or widens the left margin for the Y labels, picks font sizes, and
        /// calls the bar-drawing overload.
        /// </summary>
        private void DrawHistogram(Graphics g, RectangleF rect, bool exportImage = false) {
            // Create the fonts
            if (labelsFont != null && labelsFont != minLabelsFont) labelsFont.Dispose();
            if (minLabelsFont != null) minLabelsFont.Dispose();
            labelsFont = null;
            minLabelsFont = new Font(SystemFonts.DefaultFont.FontFamily, minLabelHeight);

            graphArea = new RectangleF(rect.Width * 0.025f, rect.Height * 0.12f, rect.Width * 0.95f, rect.Height * (CenterXAxis ? 0.48f : 0.65f));

            if (values == null || values.Count == 0) {
                // Draw something to the screen if no graph exists
                if (String.IsNullOrEmpty(NoGraphAvailable))
                    return;

                // The no-data font size is one third of the plot height, clamped to 4–18. For
                // example, a 150 px plot gives 18 and a 30 px plot gives 10.
                int sizeString = (int)graphArea.Height / 3;
                if (sizeString > 18) sizeString = 18;
                if (sizeString < 4) sizeString = 4;
                using (Font arial = new Font(SystemFonts.DefaultFont.FontFamily, sizeString)) {
                    SizeF stringSize = g.MeasureString(NoGraphAvailable, arial);

                    g.DrawString(NoGraphAvailable, arial, Brushes.Gray, graphArea.X + (graphArea.Width - stringSize.Width) / 2, graphArea.Y + (graphArea.Height - stringSize.Height) / 2);
                }
            } else {
                forceMinLabelsFont = false;

                // A maximum of zero would make the bar scale divide by zero, so it is treated as
                // 1.
                double max = values.Max();
                if (max == 0) {
                    max = 1;
                }

                int yScaleMajor = GetYScaleMajor(max);

                // Rounds the maximum up to the next major step so the widest Y label is measured.
                // For example, max 37 with major step 5 gives ceil(7.4) * 5 = 40.
                double scaledMax = max;
                if (max > yScaleMajor) {
                    scaledMax = ((int)Math.Ceiling(max / yScaleMajor)) * yScaleMajor;
                }

                // enough space for the left labels?
                SizeF size = g.MeasureString(scaledMax.ToString(), minLabelsFont);
                // If the left margin is narrower than the widest label plus two spacings, and the
                // plot is still more than five times that width, the left edge moves right. For
                // example, a 30 px label with spacing 3 needs 36 px, so X becomes 36 and the width
                // shrinks by the same amount.
                float fullYI = size.Width + (Spacing * 2);
                if (graphArea.X < fullYI && graphArea.X + graphArea.Width > fullYI * 5) {
                    float diff = fullYI - graphArea.X;
                    graphArea.X += diff;
                    graphArea.Width -= diff;
                    forceMinLabelsFont = true; // because we may have trouble trying to fit the height labels underneath yscale
                }

                // Draw the border and fill it with color
                if (rect.Width != 0 && rect.Height != 0) {
                    using (var brush = new SolidBrush(BackgroundGraphColor)) {
                        g.FillRectangle(brush, graphArea);
                    }
                }

                using (var pen = new Pen(Color.LightGray)) {
                    g.DrawRectangle(pen, graphArea.X, graphArea.Y, graphArea.Width, graphArea.Height);
                }

                // based on height, try to adjust the title height
                if (titleFont == null) {
                    // The title size is 70% of (10% of the height minus two spacings), clamped.
                    // For example, a height of 300 gives (30 - 6) * 0.7 = 16.8. titleFont then
                    // stays set, so later resizes keep this first size unless TitleFont is
                    // assigned.
                    float titleHeightTest = rect.Height * 0.1f;
                    float titleHeight = (titleHeightTest - (Spacing * 2)) * 0.7f;
                    if (titleHeight < minTitleHeight) titleHeight = minTitleHeight;
                    if (titleHeight > maxTitleHeight) titleHeight = maxTitleHeight;
                    titleFont = new Font(SystemFonts.DefaultFont.FontFamily, titleHeight);
                }

                // based on height, try to adjust the labels height
                if (forceMinLabelsFont) {
                    labelsFont = minLabelsFont;
                } else {
                    // The label size is height / 50, clamped. For example, a height of 400 gives
                    // 8.
                    float labelsHeightTest = rect.Height * 0.1f;
                    float labelsHeight = labelsHeightTest / 5;
                    if (labelsHeight < minLabelHeight) labelsHeight = minLabelHeight;
                    if (labelsHeight > maxLabelHeight) labelsHeight = maxLabelHeight;

                    if (labelsHeight == minLabelHeight)
                        labelsFont = minLabelsFont;
                    else {
                        // Scales the left-label width measured at the minimum font up to the
                        // candidate size. For example, with fullYI 36 and sizes 8 against 7, the
                        // labels need about 41 px. If the margin is narrower than that, the
                        // minimum font is used.
                        float minYLabelsWidthForCurrFontHeight = (fullYI * labelsHeight) / minLabelHeight;
                        if (graphArea.X < minYLabelsWidthForCurrFontHeight) // reduce font size otherwise won't fit
                            labelsFont = minLabelsFont;
                        else {
                            labelsFont = new Font(SystemFonts.DefaultFont.FontFamily, labelsHeight);
                        }
                    }
                }

                // Fill it with graph
                DrawHistogram(max, g, Color.White, rect, exportImage);
            }
        }

        /// <summary>
        /// Hit test against the last painted shadow map. It returns the bar index from the red
        /// and blue channels, or -1 when the point is off the bitmap or on an unpainted pixel, whose green is
        /// 0.
        /// </summary>
        private bool OverABar(int xi, int yi, out int idx) {
            idx = -1;
            if (shadow == null) return false;
            if (xi < 0 || xi >= shadow.Width || yi < 0 || yi >= shadow.Height) return false;
            Color co = shadow.GetPixel(xi, yi);
            bool over = co.G > 0;
            idx = (over) ? co.R | (co.B << 8) : -1;
            return over;
        }

        /// <summary>
        /// Draws the title, then every visible bar with its hit-test copy, its axis tick, its name
        /// label and its value label. After that it draws the Y scale and the zoom rectangle. The
        /// caller must already have set graphArea, titleFont and labelsFont.
        /// </summary>
        private void DrawHistogram(double max, Graphics gr, Color back_color, RectangleF drawingArea, bool exportImage) {
            //Draw title if exists
            if (titleFunc != null) {
                string title = titleFunc();
                SizeF sizeTitle = gr.MeasureString(title, titleFont);
                float yTitle = (graphArea.Y - drawingArea.Y - sizeTitle.Height) / 2;

                gr.DrawString(title, titleFont, Brushes.Black, drawingArea.X + (drawingArea.Width - sizeTitle.Width) / 2, yTitle);
            }

            // Calculations
            float slotWidth = graphArea.Width / values.Count;
            // Zoom scales the bar width beyond its slot. diffWidth is the half-growth that later
            // spreads the bars outward from the center.
            float barWidth = slotWidth * ZoomFactorX;
            float diffWidth = (barWidth - slotWidth) / 2;
            float barWidthBissetrix = barWidth * barWidthPerc;
            float barWidthBissetrixDiff = (barWidth - barWidthBissetrix) / 2;
            // Pixels per unit count. At zoom 1 the tallest bar fills 70% of the plot. For example,
            // a 200 px plot with max 40 gives 3.5 px per unit, so a bar of 40 is 140 px tall.
            double barHeight = graphArea.Height / (max) * 0.7f * ZoomFactorY;

            int evenOddIdx = values.Count % 2;
            int idx = values.Count / 2;
            float yAxis = graphArea.Y + graphArea.Height;
            for (int i = 0; i < values.Count; ++i) {
                float val = (float)(barHeight * values[i]);
                // This works out to X + barWidth * i minus a centering shift, plus the pan. For
                // example, with 4 bars, width 400 and zoom 2, the bars start at X-200, X, X+200
                // and X+400, which keeps them symmetric about the plot center.
                float xBar = graphArea.X + slotWidth * i + diffWidth * ((i - idx) * 2 - evenOddIdx)
                     + ((graphArea.Width * ZoomFactorX) * OffsetFactorX);
                float xBarBissectrix = xBar + barWidthBissetrixDiff;
                // The baseline moves down by the vertical pan, and bars grow upward from it.
                float yBar = yAxis + (graphArea.Height * ZoomFactorY) * OffsetFactorY;
                float yTop = yBar - val;
                float wBar = barWidthBissetrix;
                float hBar = val;
                Color cl = barcolor;
                // With upper index 8 and lower index 2 over 10 bars, bars 0, 1, 8 and 9 get the
                // warning color.
                if (upperThresholdBucketIndex.HasValue && i >= upperThresholdBucketIndex) {
                    cl = barColorExceed;
                }
                if (lowerThresholdBucketIndex.HasValue && i < lowerThresholdBucketIndex) {
                    cl = barColorExceed;
                }

                // In Navigate mode on screen, only the selected and hovered bars are opaque, and
                // the others use alpha 100. The same value goes into the shadow green channel, so
                // every bar pixel there is non-zero.
                int selAlpha = (mouseMode == MouseMode.Navigate && !exportImage) ? ((i == SelectedBarIndex || i == overIdx) ? 255 : 100) : 255;
                cl = Color.FromArgb(selAlpha, cl.R, cl.G, cl.B);

                // end and end2 differ only by the bar width, so they are equal exactly when the
                // unclipped bar width is zero.
                PointF end = new PointF(xBarBissectrix, yTop + hBar / 2.0f);
                PointF end2 = new PointF(xBarBissectrix + wBar, yTop + hBar / 2.0f);
                // Bar positions grow with i, so a bar starting past the right edge means every
                // later bar does too, and the loop can stop.
                if (xBar + barWidth < graphArea.X) continue; // we need this for partial visible bars on the left
                if (xBar > graphArea.X + graphArea.Width)
                    break; // we need this for partial visible bars on the right; future tests will suffer from incorrect values.X

                //draw filled region on the graph
                if (xBarBissectrix + wBar > graphArea.X && xBarBissectrix < graphArea.X + graphArea.Width && yTop + hBar > graphArea.Y && yTop < graphArea.Y + graphArea.Height) {
                    // "reframe" bar
                    if (xBarBissectrix < graphArea.X) {
                        // Clips the bar to graphArea so nothing is painted over the margins or
                        // labels.
                        wBar -= (graphArea.X - xBarBissectrix);
                        xBarBissectrix = graphArea.X;
                    }
                    if (xBarBissectrix + wBar > graphArea.X + graphArea.Width) wBar = graphArea.X + graphArea.Width - xBarBissectrix;

                    if (yTop < graphArea.Y) yTop = graphArea.Y;
                    if (yTop + hBar > graphArea.Y + graphArea.Height) hBar = graphArea.Y + graphArea.Height - yTop;

                    // While a zoom or pan drag is active, bars are drawn as outlines in their own
                    // color, and zero-width bars are always outlined. Otherwise bars are filled.
                    // The shadow copy encodes the low byte of the bar index in red and the high
                    // byte in blue.
                    if (Type == ChartType.FlatRectangles) {
                        if (!mouseDown && end != end2) {
                            using (var bBar = new SolidBrush(cl)) {
                                gr.FillRectangle(bBar, xBarBissectrix, yTop, wBar, hBar);
                            }
                            if (shadowgr != null) {
                                using (var bBar = new SolidBrush(Color.FromArgb(255, i & 255, selAlpha, i >> 8)))
                                    shadowgr.FillRectangle(bBar, xBarBissectrix, yTop, wBar, hBar);
                            }
                        } else {
                            using (var pen = new Pen((mouseDown) ? cl : Color.Black)) {
                                gr.DrawRectangle(pen, xBarBissectrix, yTop, wBar, hBar);
                            }
                            if (shadowgr != null) { // surely there might be more efficient ways to do this but we take our time to do it right in debug mode and save time on development
                                using (var pen = new Pen(Color.FromArgb(255, i & 255, selAlpha, i >> 8)))
                                    shadowgr.DrawRectangle(pen, xBarBissectrix, yTop, wBar, hBar);
                            }
                        }
                    } else DrawCylinder(gr, new RectangleF(xBarBissectrix, yTop, wBar, hBar), cl, mouseDown, !mouseDown, i, selAlpha);
                }

                // vertical line of reference for top of bars for histogram
                if (xBar >= graphArea.X && xBar <= graphArea.X + graphArea.Width) {
                    // A short tick on the X axis at each bar slot's left edge, drawn only when
                    // that edge is inside the plot.
                    using (var refPen = new Pen(Color.LightGray)) {
                        gr.DrawLine(refPen, xBar, yAxis - 3, xBar, yAxis + 3);
                    }
                }
                //Draw label for each bar but check if labels are overlapping
                string label = xLabels[i]();
                
                // xLabel centers a label that has been turned vertical, whose text height becomes
                // its horizontal extent. yLabel centers a horizontal label by its width.
                // Horizontal is used only when the label fits within the bar slot and
                // LabelsAlwaysVertical is off.
                SizeF sizelabel = gr.MeasureString(label, labelsFont);
                float xLabel = xBar + (barWidth - sizelabel.Height) / 2;
                float yLabel = xBar + (barWidth - sizelabel.Width) / 2;
                float xLabelStart = xLabel;
                bool labelVertical = true;
                if (!LabelsAlwaysVertical && barWidth > sizelabel.Width) {
                    labelVertical = false;
                    xLabelStart = yLabel;
                }


                if (xLabelStart >= graphArea.X - 1) {
                    // This is the right edge of the centered vertical label. After the 90°
                    // rotation the text runs downward and its height extends leftward from the
                    // origin, so drawing at this point centers it in the slot.
                    float labelTopMargin = xBar + barWidth - (barWidth - sizelabel.Height) / 2;
                    if (labelVertical) {
                        if (xLabel - sizelabel.Height <= graphArea.X + graphArea.Width) {

                            gr.TranslateTransform(labelTopMargin, yAxis + Spacing);
                            gr.RotateTransform(90); //adjust labels
                            gr.DrawString(label, labelsFont, Brushes.Black, 0, 0);
                            gr.ResetTransform();

                            // The label's box is also filled into the shadow map, so clicking a
                            // vertical label selects its bar. Horizontal labels are not written to
                            // the map.
                            if (shadowgr != null) { // surely there might be more efficient ways to do this but we take our time to do it right in debug mode and save time on development
                                shadowgr.TranslateTransform(labelTopMargin, yAxis + Spacing);
                                shadowgr.RotateTransform(90); //adjust labels
                                using (var bl = new SolidBrush(Color.FromArgb(255, i & 255, selAlpha, i >> 8)))
                                    shadowgr.FillRectangle(bl, 0, 0, sizelabel.Width, sizelabel.Height);
                                shadowgr.ResetTransform();
                            }
                        }
                    } else {
                        if (yLabel + sizelabel.Width <= graphArea.X + graphArea.Width) {
                            //the graph area has a height only fitting the height of the labels so horizontal is OK now
                            float labelStartX = yLabel;
                            float labelStartY = yAxis + Spacing;
                            gr.DrawString(label, labelsFont, Brushes.Black, labelStartX, labelStartY);
                        }
                    }

                    //now let's do the y value above the bar
                    SizeF sizeYValue = gr.MeasureString(values[i].ToString(), labelsFont);
                    // The count is drawn rotated the same way, ending Spacing pixels above the
                    // bar's top.
                    gr.TranslateTransform(labelTopMargin, yTop - sizeYValue.Width - Spacing);
                    gr.RotateTransform(90);
                    gr.DrawString(values[i].ToString(), labelsFont, Brushes.Black, 0, 0);
                    gr.ResetTransform();
                }
            }

            //Dash text in Y- aXis (Find the number of steps of Y-Axis)
            int mayor = GetYScaleMajor(max);

            // Scale ticks start at the panned baseline and step upward while they remain below the
            // top of the plot. Ticks below the visible area are counted but not drawn.
            float yD = graphArea.Y + graphArea.Height + (graphArea.Height * ZoomFactorY) * OffsetFactorY;

            // Minor step: 1 when the major step is 1 or 5, otherwise a tenth of it. For example,
            // major 50 gives 5, so nine short ticks fall between labels 0 and 50.
            int jump = 1;
            if (mayor == 1) jump = 1;
            else if (mayor == 5) jump = mayor / 5;
            else jump = mayor / 10;
            if (jump == 0) jump = 1;
            int ct = 0;
            int to = mayor;

            while (yD > graphArea.Y) {
                if (yD <= graphArea.Y + graphArea.Height) {
                    // to counts down from the major value by the minor step. A long, labeled tick
                    // is drawn each time it is back at the major value, and the label is major *
                    // ct. For example, 0, 50, 100 and so on.
                    int strokeHalfLength = (to == mayor) ? 3 : 1;
                    using (var pen = new Pen(Color.LightGray)) {
                        gr.DrawLine(pen, graphArea.X - strokeHalfLength, yD, graphArea.X + strokeHalfLength, yD);
                    }
                }
                if (to == mayor) {
                    if (yD <= graphArea.Y + graphArea.Height) {
                        //Write the big nr. on the left
                        string strLbl = (mayor * ct).ToString();
                        SizeF strSize = gr.MeasureString(strLbl, labelsFont);
                        gr.DrawString(strLbl, labelsFont, Brushes.Black, graphArea.X - Spacing - strSize.Width, yD - strSize.Height / 2);
                    }
                    ct++;
                }
                // Each minor step moves up jump units in pixels at the current bar scale, so
                // labels line up with bar heights under any zoom.
                yD -= (float)(barHeight * jump);
                to -= jump;
                if (to == 0) to = mayor;
            }

            //draw selection rectangle
            if (mouseDown && mouseMode == MouseMode.Zoom) {
                // A pointEnd of -1 means no move has happened since the press, so there is no box
                // to draw yet.
                if (pointEnd.X != -1)
                    DrawSelectionRectangle(gr, pointStart, pointEnd, graphArea);
            }
        }

        /// <summary>
        /// Picks the major Y step from the maximum: 1 below 10, 5 below 50, 10 below 100, 50 below
        /// 500. Above that it rounds 15% of max to one significant digit. For example, 1234 gives
        /// div 185, three digits, so f is 100 and round(1.85) * 100 = 200.
        /// </summary>
        private static int GetYScaleMajor(double max) {
            int yScaleMajor = 0;
            if (max < 10) yScaleMajor = 1;
            else if (max < 50) yScaleMajor = 5;
            else if (max < 100) yScaleMajor = 10;
            else if (max < 500) yScaleMajor = 50;
            else // we try to find a good ystep based on multiples of 10 but not too small not too big
            {
                float div = (int)((float)max / 10 * 1.5f);
                int zc = div.ToString().Length - 1;
                double f = Math.Pow(10, zc);
                yScaleMajor = (int)(Math.Round(div / f, 0) * f);
                if (yScaleMajor == 0) yScaleMajor = 10;
            }
            return yScaleMajor;
        }

        /// <summary>
        /// Points on the rectangle's edges count as inside.
        /// </summary>
        private bool IsOutsideRectangle(PointF location, RectangleF rect) {
            return (location.X < rect.X ||
                    location.X > rect.X + rect.Width ||
                    location.Y < rect.Y ||
                    location.Y > rect.Y + rect.Height);
        }

        /// <summary>
        /// Rejects a selection only when both points lie beyond the same side of the area. A box
        /// that crosses the area counts as valid even if both corners are outside.
        /// </summary>
        private bool IsValidSelection(PointF p1, PointF p2, RectangleF drawingArea) {
            float startX = drawingArea.X;
            float endX = drawingArea.X + drawingArea.Width; // starting Axis for Bars
            float startY = drawingArea.Y;
            float endY = drawingArea.Y + drawingArea.Height;
            if ((p1.X < startX && p2.X < startX)
                || (p1.Y < startY && p2.Y < startY)
                || (p1.X > endX && p2.X > endX)
                || (p1.Y > endY && p2.Y > endY))
                return false;

            return true;
        }

        /// <summary>
        /// Clamps both corners into the area, normalizes them so the width and height are positive,
        /// and draws a dotted outline. Corners given in any order give the same box.
        /// </summary>
        private void DrawSelectionRectangle(Graphics gr, PointF p1, PointF p2, RectangleF drawingArea) {
            float startX = drawingArea.X;
            float endX = drawingArea.X + drawingArea.Width; // starting Axis for Bars
            float startY = drawingArea.Y;
            float endY = drawingArea.Y + drawingArea.Height;

            // do not draw if none of the rectangle corners can be drawn
            if ((p1.X < startX && p2.X < startX)
                || (p1.Y < startY && p2.Y < startY)
                || (p1.X > endX && p2.X > endX)
                || (p1.Y > endY && p2.Y > endY))
                return;

            if (p1.X < startX) p1.X = startX;
            if (p1.X > endX) p1.X = endX;
            if (p1.Y < startY) p1.Y = startY;
            if (p1.Y > endY) p1.Y = endY;

            if (p2.X < startX) p2.X = startX;
            if (p2.X > endX) p2.X = endX;
            if (p2.Y < startY) p2.Y = startY;
            if (p2.Y > endY) p2.Y = endY;


            RectangleF selection = new RectangleF();
            if (p1.X < p2.X) {
                selection.X = p1.X;
                selection.Width = p2.X - p1.X;
            } else {
                selection.X = p2.X;
                selection.Width = p1.X - p2.X;
            }

            if (p1.Y < p2.Y) {
                selection.Y = p1.Y;
                selection.Height = p2.Y - p1.Y;
            } else {
                selection.Y = p2.Y;
                selection.Height = p1.Y - p2.Y;
            }
            float width = 1;
            Pen currentPen = new Pen(Color.Black, width);
            currentPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            gr.DrawLine(currentPen, selection.X, selection.Y, selection.X + selection.Width, selection.Y);
            gr.DrawLine(currentPen, selection.X, selection.Y, selection.X, selection.Y + selection.Height);
            gr.DrawLine(currentPen, selection.X, selection.Y + selection.Height, selection.X + selection.Width, selection.Y + selection.Height);
            gr.DrawLine(currentPen, selection.X + selection.Width, selection.Y, selection.X + selection.Width, selection.Y + selection.Height);
            currentPen.Dispose();
        }

        private void HistogramGraph2_SizeChanged(object sender, EventArgs e) {
        }

        /// <summary>
        /// Draws a bar as a cylinder: a darker bottom ellipse, a body bounded by two half arcs and
        /// two side lines, and a highlighted top ellipse. When shadowgr is set, each part is
        /// repeated in the solid index color. outline draws the edges only and fill draws the
        /// shaded parts. A zero-height bar draws nothing, including in the hit-test map.
        /// </summary>
        private void DrawCylinder(Graphics graphics, RectangleF rect1, Color color, bool outline, bool fill, int idx, int g) {
            if (rect1.Height == 0) return;

            Pen p = null;
            if (outline) p = new Pen(color);
            Pen pshadow = null;
            Brush bshadow = null;
            // the shadow bitmap is inmune to color schemes
            bshadow = new SolidBrush(Color.FromArgb(255, idx & 255, g, idx >> 8));
            pshadow = new Pen(Color.FromArgb(255, idx & 255, g, idx >> 8));
            // The top and bottom ellipses are one sixth as tall as the bar is wide. rect2 is
            // centered on the top edge, and adding r, the bar height, moves it down to the base.
            float height = rect1.Width / 6;
            float r = rect1.Height;
            RectangleF rect2 = new RectangleF(rect1.X, rect1.Y - height / 2, rect1.Width, height);

            if (outline) {
                graphics.DrawEllipse(p, rect2.X, rect2.Y + r, rect2.Width, rect2.Height);
                if (shadowgr != null) shadowgr.DrawEllipse(pshadow, rect2.X, rect2.Y + r, rect2.Width, rect2.Height);
            }

            if (fill) {
                // The bottom ellipse uses 75% of each color channel at alpha 128.
                float c = 0.75f; // we make the lower bar not so light
                Color cp = Color.FromArgb(color.A, (int)(color.R * c), (int)(color.G * c), (int)(color.B * c));
                using (var brush = new SolidBrush(Color.FromArgb(128, cp.R, cp.G, cp.B))) {
                    graphics.FillEllipse(brush, rect2.X, rect2.Y + r, rect2.Width, rect2.Height);
                    if (shadowgr != null) shadowgr.FillEllipse(bshadow, rect2.X, rect2.Y + r, rect2.Width, rect2.Height);
                }
            }

            float arcHeight = rect2.Height / 2;
            // The body path goes from the top front half arc, down the left side, back along the
            // bottom half arc, and up the right side.
            GraphicsPath gp = new GraphicsPath();
            gp.AddArc(rect2, 0, 180);
            gp.AddLine(rect2.X, rect2.Y + arcHeight, rect2.X, rect2.Y + arcHeight + r);
            gp.AddArc(rect2.X, rect2.Y + r, rect2.Width, rect2.Height, 180, -180);
            gp.AddLine(rect2.Right, rect2.Bottom - arcHeight + r, rect2.Right, rect2.Bottom - arcHeight);
            if (outline) {
                graphics.DrawPath(p, gp);
                if (shadowgr != null) shadowgr.DrawPath(pshadow, gp);
            }

            if (fill) {
                // Angle 180 makes the blend run horizontally across the bar width. It places a
                // translucent white band at five sixths of the way between two bands of the bar
                // color.
                using (var lgb = new LinearGradientBrush(rect1, Color.Green, Color.White, 180)) {
                    //this is the glow effect
                    ColorBlend cb = new ColorBlend();
                    cb.Positions = new float[] { 0.0f, 0.8333333f, 1.0f }; // based on height of the bar: low on the bar => lower on the gradient => normal shade, upper part of bar to col 2.  high on the bar => upper on gradient => col 2, down to col 3

                    cb.Colors = new Color[] {
                        color, // the normal color when the bars are low (value 0 on y)
                        Color.FromArgb(128,255,255,255), // reflective white at upper part
                        color};
                    lgb.InterpolationColors = cb;

                    graphics.FillPath(lgb, gp);
                    if (shadowgr != null) shadowgr.FillPath(bshadow, gp);
                }
            }

            gp.Dispose();
            gp = new GraphicsPath();
            gp.AddEllipse(rect2);
            if (outline) {
                graphics.DrawEllipse(p, rect2);
                if (shadowgr != null) shadowgr.DrawEllipse(pshadow, rect2);
            }

            if (fill) {
                using (PathGradientBrush pgb = new PathGradientBrush(gp)) {
                    // The top ellipse is white near a point at its lower left and fades to the
                    // half-transparent bar color around its rim.
                    pgb.CenterPoint = new PointF(rect2.X + rect2.Width / 6, rect2.Y + rect2.Height);
                    pgb.CenterColor = Color.FromArgb(255, 255, 255, 255);

                    // Set the color along the entire circumference
                    // of the path to the half transparent bar color.
                    Color[] colors = { Color.FromArgb(128, color.R, color.G, color.B) };
                    pgb.SurroundColors = colors;

                    graphics.FillEllipse(pgb, rect2);
                    if (shadowgr != null) shadowgr.FillEllipse(bshadow, rect2);
                }
            }

            // p exists only when outline is set, which is why its disposal is guarded the same
            // way.
            if (outline) p.Dispose();
            pshadow.Dispose();
            bshadow.Dispose();
            gp.Dispose();
        }

        /// <summary>
        /// shadow is kept between paints for hit tests. shadowgr is non-null only during OnPaint,
        /// which is the only time drawing updates the map.
        /// </summary>
        private Bitmap shadow;
        private Graphics shadowgr;

        /// <summary>
        /// versus mouse mode
        /// </summary>
        public enum MouseMode { Zoom, Move, Navigate };

        /// <summary>
        /// Hover state from the last hit test. prevOver limits repaints to changes, and overIdx
        /// makes the hovered bar opaque in Navigate mode.
        /// </summary>
        private bool over = false;
        private bool prevOver = false;
        private int overIdx = -1;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }

            if (titleFont != null) {
                titleFont.Dispose();
                titleFont = null;
            }
            if (shadow != null) {
                shadow.Dispose();
                shadow = null;
            }
            // labelsFont may be the same object as minLabelsFont. sharedFont records that, so the
            // shared font is not disposed a second time.
            bool sharedFont = false;
            if (labelsFont != null) {
                sharedFont = labelsFont == minLabelsFont;
                labelsFont.Dispose();
                labelsFont = null;
            }
            if (minLabelsFont != null && !sharedFont) {
                minLabelsFont.Dispose();
                minLabelsFont = null;
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>

        #region Designer Block

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Sets font-based auto scaling and double buffering, and attaches the empty SizeChanged
        /// handler. The ResizeRedraw style set earlier already repaints on resize.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // Histogram2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;

            this.Name = "HistogramGraph2";
            this.SizeChanged += new System.EventHandler(this.HistogramGraph2_SizeChanged);
            this.ResumeLayout(false);
        }

        #endregion Designer Block

        #endregion Component Designer generated code
    }
}
