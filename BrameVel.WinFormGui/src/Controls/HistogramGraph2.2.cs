/*
 * Draws a bar chart of bucket counts and lets the user zoom by dragging a selection box or pan by
 * dragging the chart. DisplayData copies each bucket's item count and name into two parallel lists
 * and requests a repaint. OnPaint and GetImage both call the outer DrawHistogram, which lays out
 * the plot rectangle and fonts, then hands off to the inner overload that draws bars, axis labels,
 * bar values and y ticks. The mouse handlers and the painting code share state: painting
 * recomputes graphArea, which the handlers use for hit tests and scaling, and the handlers set the
 * zoom and offset factors that painting reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Linq;
using BrameVel.BL.Histogram;

namespace BrameVel.WinFormGui.Controls
{
    public class HistogramGraph2 : UserControl
    {
        /// <summary>
        /// Zoom draws a dotted selection box during a left drag and zooms to it on release; Move
        /// pans the chart while the left button is held inside the plot area.
        /// </summary>
        public enum MouseMode
        {
            Zoom = 0,
            Move = 1
        }

        /// <summary>
        /// Point sizes for the clamped title and label fonts; maxTitleHeight also serves in OnPaint
        /// as the smallest pixel size at which the chart is drawn at all.
        /// </summary>
        private const int minTitleHeight = 8;
        private const int maxTitleHeight = 20;
        private const int minLabelHeight = 7;
        private const int maxLabelHeight = 12;

        /// <summary>
        /// titleFont is rebuilt on every draw; labelsFont may be the same object as minLabelsFont,
        /// which is created once and kept until Dispose.
        /// </summary>
        private Font titleFont;
        private Font labelsFont;
        private Font minLabelsFont;
        private bool forceMinLabelsFont = false;

        string title;
        /// <summary>
        /// Parallel lists: values[i] is the item count of bucket i and xLabels[i] is its name.
        /// </summary>
        List<float> values;
        List<string> xLabels;

        /// <summary>
        /// Bars at or above the upper index, or below the lower index, are painted with
        /// BarColorExceed; null disables that side.
        /// </summary>
        int? upperThresholdBucketIndex = null;
        int? lowerThresholdBucketIndex = null;

        /// <summary>
        /// mouseDown spans an accepted left press to its release; a value of -1 in pointEnd means
        /// no drag movement has happened yet in zoom mode.
        /// </summary>
        bool mouseDown = false;
        PointF pointStart;
        PointF pointEnd;
        PointF previousPointEnd;
        /// <summary>
        /// Recomputed on each draw, so hit tests and drag scaling use the layout from the most
        /// recent paint or GetImage call.
        /// </summary>
        RectangleF graphArea;

        private IContainer components = null;

        /// <summary>
        /// Pixel gap used around axis labels, values and the y-label column.
        /// </summary>
        private int Spacing { get; set; }

        /// <summary>
        /// Message centred in the plot area when there are no values; if null or empty, nothing but
        /// the background and border is drawn.
        /// </summary>
        public string NoGraphAvailable { get; set; }

        /// <summary>
        /// 1 fits all buckets and the 90% headroom scale into the plot area; larger values stretch
        /// bars, and the zoomed layout spreads out around the centre of the plot area.
        /// </summary>
        public float ZoomFactorX { get; set; }
        public float ZoomFactorY { get; set; }

        /// <summary>
        /// Pan as a fraction of the zoomed plot size: the pixel shift is graphArea.Width *
        /// ZoomFactorX * OffsetFactorX, and likewise for Y, where a positive value moves the
        /// baseline down.
        /// </summary>
        public float OffsetFactorX { get; set; }
        public float OffsetFactorY { get; set; }

        public MouseMode Mode { get; set; }

        public Color BackgroundGraphColor { get; set; }
        public Color BorderColor { get; set; }

        public Color BarColor { get; set; }
        public Color BarColorExceed { get; set; }

        /// <summary>
        /// UserPaint, AllPaintingInWmPaint and DoubleBuffer make OnPaint draw every frame in full
        /// without flicker, and ResizeRedraw repaints the control whenever it is resized.
        /// </summary>
        public HistogramGraph2()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);

            InitializeComponent();

            this.values = new List<float>();
            this.xLabels = new List<string>();

            this.Spacing = 3;
            Reset();

            this.BackgroundGraphColor = Color.White;
            this.BorderColor = Color.Black;
            this.BarColor = Color.Green;
            this.BarColorExceed = Color.Red;
        }

        /// <summary>
        /// Restores the unzoomed, unpanned view; it does not call Invalidate, so the change is
        /// visible only after the next repaint.
        /// </summary>
        public void Reset()
        {
            ZoomFactorX = 1;
            ZoomFactorY = 1;
            OffsetFactorX = 0;
            OffsetFactorY = 0;
        }

        /// <summary>
        /// Replaces the data and schedules a repaint; the current zoom and pan are kept.
        /// </summary>
        public void DisplayData<T>(HistoBucketCollection<T> bucketCollection)
        {
            CreateGraph(bucketCollection);

            Invalidate();
        }

        /// <summary>
        /// Both lists are cleared before filling, so earlier data never mixes in; each bar value is
        /// the count of the bucket's item list.
        /// </summary>
        private void CreateGraph<T>(HistoBucketCollection<T> bucketCollection)
        {
            title = bucketCollection.Title;

            values.Clear();
            xLabels.Clear();

            upperThresholdBucketIndex = bucketCollection.UpperThresholdBucketIndex;
            lowerThresholdBucketIndex = bucketCollection.LowerThresholdBucketIndex;

            HistoBucket<T>[] buckets = bucketCollection.Buckets;
            foreach (HistoBucket<T> bucket in buckets)
            {
                values.Add(bucket.List.Count);
                xLabels.Add(bucket.Name);
            }
        }

        /// <summary>
        /// Only values is cleared, but that is what the draw code checks, so the NoGraphAvailable
        /// message is shown on the next paint.
        /// </summary>
        public void NoHistogramAvailable()
        {
            values.Clear();
            upperThresholdBucketIndex = null;
            lowerThresholdBucketIndex = null;
            Invalidate();
        }

        /// <summary>
        /// Renders at the control's current size onto a white background without the outer border
        /// that OnPaint adds; the caller owns and must dispose the returned bitmap. As a side
        /// effect graphArea is recomputed for this size.
        /// </summary>
        public Bitmap GetImage()
        {
            Bitmap bmp = new Bitmap(this.Width, this.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (Graphics gr = Graphics.FromImage(bmp))
            {
                RectangleF drawingArea = new RectangleF(0, 0, this.Width, this.Height);
                gr.FillRectangle(Brushes.White, drawingArea);
                DrawHistogram(gr, drawingArea);
            }
            return bmp;
        }

        /// <summary>
        /// Only the left button starts a drag; in Move mode a press outside graphArea is ignored,
        /// so no pan begins.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (Mode == MouseMode.Move)
                {
                    bool isOutside = IsOutsideRectangle(e.Location, graphArea);
                    if (isOutside)
                    {
                        return;
                    }

                    previousPointEnd = e.Location;
                }
                else
                {
                    // The end points are set to -1 so that no selection box is drawn until the
                    // pointer moves.
                    pointStart = e.Location;

                    pointEnd.X = -1;
                    pointEnd.Y = -1;
                    previousPointEnd.X = -1;
                    previousPointEnd.Y = -1;
                }

                mouseDown = true;
                Invalidate();
            }
        }

        /// <summary>
        /// Sets the cursor on every move; in Move mode the handler stops as soon as the pointer
        /// leaves the plot area, which pauses panning until the pointer returns.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            bool isOutside = IsOutsideRectangle(e.Location, graphArea);
            if (isOutside && Mode == MouseMode.Move)
            {
                Cursor = Cursors.Default;
                return;
            }
            else if (isOutside)
            {
                Cursor = Cursors.Default;
            }
            else
            {
                if (Mode == MouseMode.Zoom)
                {
                    Cursor = Cursors.Cross;
                }
                else
                {
                    Cursor = Cursors.Hand;
                }
            }

            // The zoom end point is clamped to graphArea; if both corners lie beyond the same
            // edge, the point is stored unclamped and no repaint is requested.
            if (mouseDown && Mode == MouseMode.Zoom)
            {
                pointEnd = new PointF(e.Location.X, e.Location.Y);
                bool isValid = IsValidSelection(pointStart, pointEnd, graphArea);
                if (!isValid)
                    return;

                if (pointEnd.X > graphArea.X + graphArea.Width)
                {
                    pointEnd.X = graphArea.X + graphArea.Width;
                }
                if (pointEnd.X < graphArea.X)
                {
                    pointEnd.X = graphArea.X;
                }
                if (pointEnd.Y > graphArea.Y + graphArea.Height)
                {
                    pointEnd.Y = graphArea.Y + graphArea.Height;
                }
                if (pointEnd.Y < graphArea.Y)
                {
                    pointEnd.Y = graphArea.Y;
                }

                if (previousPointEnd.X != pointStart.X || previousPointEnd.Y != pointStart.Y)
                {
                    Invalidate();
                }
            }

            // A pixel delta is turned into an offset by dividing by the plot size and zoom, which
            // inverts the paint formula. Example: width 400, zoom 2, 40 px drag gives +0.05, and
            // 400*2*0.05 moves the bars 40 px.
            if (mouseDown && Mode == MouseMode.Move)
            {
                if (previousPointEnd.X != e.Location.X)
                {
                    OffsetFactorX += (e.Location.X - previousPointEnd.X) /
                        graphArea.Width / ZoomFactorX;
                }
                if (previousPointEnd.Y != e.Location.Y)
                {
                    OffsetFactorY += (e.Location.Y - previousPointEnd.Y) /
                        graphArea.Height / ZoomFactorY;
                    // Keeping the Y offset non-negative stops the baseline from being dragged
                    // above the bottom edge of the plot area.
                    if (OffsetFactorY < 0)
                    {
                        OffsetFactorY = 0;
                    }
                }

                // Each delta is measured from the previous move event, so the pan follows the
                // pointer step by step.
                previousPointEnd = e.Location;
                Invalidate();
            }
        }

        /// <summary>
        /// Releasing the left button always ends the drag; a zoom is applied only when the pointer
        /// moved and IsValidSelection accepts the box.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                mouseDown = false;
                if (Mode == MouseMode.Zoom && pointStart != e.Location)
                {
                    bool isValid = IsValidSelection(pointStart, pointEnd, graphArea);
                    if (isValid)
                    {
                        // The zoom factor grows by the ratio of plot size to selection size, e.g.
                        // width 400 and a 100 px box multiply ZoomFactorX by 4. A zero-width box
                        // divides by zero, giving infinity, which is reset to 1.
                        float zX = (float)graphArea.Width / Math.Abs((pointEnd.X - pointStart.X));
                        float previousZoomX = ZoomFactorX;
                        ZoomFactorX *= zX;
                        if (Single.IsInfinity(ZoomFactorX))
                        {
                            ZoomFactorX = 1;
                        }

                        float zY = (float)graphArea.Height / Math.Abs((pointEnd.Y - pointStart.Y));
                        float previousZoomY = ZoomFactorY;
                        ZoomFactorY *= zY;
                        if (Single.IsInfinity(ZoomFactorY))
                        {
                            ZoomFactorY = 1;
                        }

                        // The selection centre is moved toward the plot centre, converted with the
                        // zoom that was in effect when the box was drawn. Example: plot X 10 and
                        // width 400 give a centre of 210; a box centred at 110 adds
                        // (210-110)/400/1 = 0.25.
                        float cX = pointStart.X + (pointEnd.X - pointStart.X) / 2;
                        float cXo = graphArea.X + graphArea.Width / 2;
                        OffsetFactorX += (cXo - cX) / graphArea.Width / previousZoomX;

                        // Vertically the lower edge of the box is used, because bars grow upward
                        // from the baseline; its distance from the plot bottom becomes the new Y
                        // offset step.
                        float cY = pointEnd.Y > pointStart.Y ? pointEnd.Y : pointStart.Y;
                        OffsetFactorY += (graphArea.Y + graphArea.Height - cY) / graphArea.Height / previousZoomY;
                    }
                }

                // Repaints even without a zoom, which removes the selection box and restores bar
                // fills that are skipped while the button is held.
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The exposed region is cleared and the client rectangle is used as the whole drawing
            // area. Every layout size below is derived from it.
            e.Graphics.FillRectangle(Brushes.White, e.ClipRectangle);                       

            // A white border colour is treated as no border.
            if (this.BorderColor != Color.White)
            {
                using (Pen borderPen = new Pen(this.BorderColor))
                {
                    e.Graphics.DrawRectangle(borderPen, this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);
                }
            }
            
            // Below 20 px in either direction only the background and border are painted.
            if (this.Width < maxTitleHeight || this.Height < maxTitleHeight)
            {
                return;
            }
            
            DrawHistogram(e.Graphics, this.ClientRectangle);
        }

        private void DrawHistogram(Graphics g, RectangleF rect)
        {
            // Define min font size
            if (minLabelsFont == null)
                minLabelsFont = new Font(SystemFonts.DefaultFont.FontFamily, minLabelHeight);

            // Calc available graph area (zone) : Width = 95% width, Height = 75% height
            graphArea = new RectangleF(rect.Width * 0.025f, rect.Height * 0.12f, rect.Width * 0.95f, rect.Height * 0.75f);

            // If empty data => Display "No Histogram Available"
            if (values == null || values.Count == 0)
            {
                // The message font is a third of the plot height, clamped to 4..18 points; the
                // cast applies before the division, e.g. a plot height of 225 gives 75, clamped to
                // 18.
                if (String.IsNullOrEmpty(this.NoGraphAvailable))
                {
                    return;
                }

                int fontHeight = (int)graphArea.Height / 3;
                if (fontHeight > 18)
                {
                    fontHeight = 18;
                }
                if (fontHeight < 4)
                {
                    fontHeight = 4;
                }
                using (Font fontInformation = new Font(SystemFonts.DefaultFont.FontFamily, fontHeight))
                {

                SizeF strSize = g.MeasureString(this.NoGraphAvailable, fontInformation);                
                g.DrawString(this.NoGraphAvailable, fontInformation, Brushes.Gray,
                    graphArea.X + (graphArea.Width - strSize.Width) / 2,
                    graphArea.Y + (graphArea.Height - strSize.Height) / 2);
                }
                return;
            }

            // By default, don't force min font for "x scale" of grapth
            forceMinLabelsFont = false;

            // Find Y Scale Major, which will be drawed with real grid int the Graph
            double yMax = values.Max();
            // A maximum of zero would make the bar scale divide by zero, so it is treated as 1.
            if (yMax == 0)
            {
                yMax = 1;
            }
            // yRealMax rounds the maximum up to the next multiple of the major step, e.g. max 37
            // with step 5 becomes 40; only its width is measured, with the smallest font, to size
            // the y-label column.
            int yScaleMajor = GetYScaleMajor(yMax);

            // Calc real yMax value, which the top of the min grid value
            double yRealMax = yMax;
            if (yMax > yScaleMajor)
            {
                yRealMax = (int)Math.Ceiling(yMax / yScaleMajor) * yScaleMajor;
            }

            // Get width of the y-labels
            SizeF strLabelSize = g.MeasureString(yRealMax.ToString(), minLabelsFont);
            // leftLabelWidth holds the widest y label plus a Spacing gap on each side.
            var leftLabelWidth = strLabelSize.Width + Spacing * 2;

            // If y-labels width large than graph area => recalc graph area to make the width of the     y-labels small
            if (graphArea.X < leftLabelWidth && graphArea.X + graphArea.Width > leftLabelWidth * 5f)
            {
                // The plot is moved right to make room for y labels only if its right edge stays
                // beyond five label widths; labels are then forced to the minimum font.
                float deltaWidth = leftLabelWidth - graphArea.X;
                graphArea.X = graphArea.X + deltaWidth;                
                graphArea.Width = graphArea.Width - deltaWidth;
                
                forceMinLabelsFont = true;
            }

            // Create graph area
            using (LinearGradientBrush brushgraphArea = new LinearGradientBrush(
                new PointF(0, 0), new PointF(rect.Width, rect.Height),
                Color.White, this.BackgroundGraphColor))
            {
                // The gradient spans the whole drawing rectangle, white at the top left toward
                // BackgroundGraphColor at the bottom right, but only the plot area is filled.
                g.FillRectangle(brushgraphArea, graphArea);
            }

            // Draw border of the area
            using (Pen borderPen = new Pen(Color.Black))
            {
                g.DrawRectangle(borderPen, graphArea.X, graphArea.Y, graphArea.Width, graphArea.Height);
            }

            // Title Font
            float titleHeight = rect.Height * 0.1f;
            // Title size is 70% of a band that is 10% of the height, less two gaps, clamped to
            // 8..20 points, e.g. height 300 gives (30-6)*0.7 = 16.8, truncated to 16.
            int fontHeight2 = (int)((titleHeight - Spacing * 2) * 0.7f);
            if (fontHeight2 < minTitleHeight)
            {
                fontHeight2 = minTitleHeight;
            }
            if (fontHeight2 > maxTitleHeight)
            {
                fontHeight2 = maxTitleHeight;
            }
            // The previous title font is disposed before a new one replaces it on each draw.
            if (titleFont != null)
                titleFont.Dispose();
            titleFont = new Font(SystemFonts.DefaultFont.FontFamily, fontHeight2);

            // Label's Font Width
            if (labelsFont != null && labelsFont != minLabelsFont)
                labelsFont.Dispose();
            // The old labelsFont was disposed above unless it was the shared minimum font; every
            // branch below assigns a new value, so no disposed font is reused.
            if (forceMinLabelsFont)
            {
                labelsFont = minLabelsFont;
            }
            else
            {
                // Label size is 2% of the height clamped to 7..12 points; at 7 the shared minimum
                // font is used instead of a new one.
                float labelsFontHeight = rect.Height * 0.1f;
                float labelsFontWidth = labelsFontHeight / 5;
                if (labelsFontWidth < minLabelHeight)
                {
                    labelsFontWidth = minLabelHeight;
                }
                if (labelsFontWidth > maxLabelHeight)
                {
                    labelsFontWidth = maxLabelHeight;
                }

                if (labelsFontWidth == minLabelHeight)
                {
                    labelsFont = minLabelsFont;
                }
                else
                {
                    // The y-label width was measured at 7 points, so it is scaled to the chosen
                    // size; e.g. 30 px at size 10 needs 42.9 px, and if the left margin is smaller
                    // the minimum font is used.
                    float minLeftLabelWidth = leftLabelWidth * labelsFontWidth / 7f;
                    if (graphArea.X < minLeftLabelWidth)
                    {
                        labelsFont = minLabelsFont;
                    }
                    else
                    {
                        labelsFont = new Font(SystemFonts.DefaultFont.FontFamily, labelsFontWidth);
                    }
                }
            }

            // Passes yMax after zero has been replaced by 1, so the bar scale never divides by
            // zero.
            DrawHistogram(yMax, g, Color.White, rect);
        }

        /// <summary>
        /// Assumes the outer overload has already set graphArea, titleFont and labelsFont for this
        /// drawing rectangle.
        /// </summary>
        private void DrawHistogram(double max, Graphics gr, Color back_color, RectangleF drawingArea)
        {
            const int pin_length = 3;
            // Draw title.
            if (!String.IsNullOrEmpty(title))
            {
                // The title is centred horizontally in the drawing rectangle and vertically in the
                // band above graphArea.
                SizeF strSize = gr.MeasureString(title, titleFont);
                float yTitle = (graphArea.Y - drawingArea.Y - strSize.Height) / 2;
                gr.DrawString(title, titleFont, Brushes.Black,
                    drawingArea.X + (drawingArea.Width - strSize.Width) / 2,
                    yTitle);
            }
                       
            // Each bucket gets an equal slot, which is stretched by the X zoom. The bar is half
            // the zoomed slot, centred with a quarter slot on each side; e.g. width 400 with 8
            // values and zoom 2 gives a 100 px slot and a 50 px bar starting 25 px in.
            float maxBucketWidth = graphArea.Width / values.Count;
            float realBucketWidth = maxBucketWidth * this.ZoomFactorX;

            float spaceOnBucketLeftRight = (realBucketWidth - maxBucketWidth) / 2;
            float width = realBucketWidth / 2;
            float widthBar = (realBucketWidth - width) / 2;

            // Find the scale factor for bar height
            double yScaleFactor = (graphArea.Height / max) * 0.9f * this.ZoomFactorY;
            
            // Bar heights use a scale of pixels per count, with 10% headroom at zoom 1, e.g. plot
            // height 225 and max 40 give 5.06 px per count.
            int valuesCountOpp = values.Count % 2;
            int valuesCountPair = values.Count / 2;

            float yBottom = graphArea.Y + graphArea.Height;

            // Draw bars
            for (int i = 0; i < values.Count; i++)
            {
                // Get the color and height for this bar
                float barHeight = (float)(yScaleFactor * values[i]);
                // The parity and half-count terms reduce to graphArea.X + realBucketWidth*i -
                // (realBucketWidth - maxBucketWidth)*Count/2 plus the pan shift, so zoomed slots
                // extend equally past both sides; with 8 values, width 400 and zoom 2, slot 0
                // starts 200 px left of the plot.
                float x = graphArea.X + maxBucketWidth * i 
                    + spaceOnBucketLeftRight * ((i - valuesCountPair) * 2 - valuesCountOpp)
                    + graphArea.Width * this.ZoomFactorX * this.OffsetFactorX;
                float xBar = x + widthBar;
                float y = yBottom + graphArea.Height * this.ZoomFactorY * this.OffsetFactorY;
                float topY = y - barHeight;
                // From here heightBar holds the bar's horizontal size and widthBar2 its vertical
                // size.
                float heightBar = width;
                float widthBar2 = barHeight;
                Color color = this.BarColor;
                if (upperThresholdBucketIndex != null && i >= upperThresholdBucketIndex)
                    color = this.BarColorExceed;
                if (lowerThresholdBucketIndex != null && i < lowerThresholdBucketIndex)
                    color = this.BarColorExceed;
                // A horizontal gradient runs from white at the bar's left edge to the bar colour
                // at its right edge.
                LinearGradientBrush brush = new LinearGradientBrush(
                    new PointF(xBar, topY + widthBar2 / 2), new PointF(xBar + heightBar, topY + widthBar2 / 2),
                    Color.White, color);

                // Slots entirely outside the plot horizontally get no bar, pin or labels.
                if (x + realBucketWidth < graphArea.X ||
                    x > graphArea.X + graphArea.Width)
                {
                    brush.Dispose();
                    continue;
                }

                // Bars overlapping the plot are clipped to its edges before drawing; while a mouse
                // button is held only their outlines are drawn.
                if (xBar + heightBar > graphArea.X && xBar < graphArea.X + graphArea.Width &&
                    topY + widthBar2 > graphArea.Y  && topY < graphArea.Y + graphArea.Height)
                {
                    // Draw bar
                    if (xBar < graphArea.X)
                    {
                        heightBar = heightBar - (graphArea.X - xBar);
                        xBar = graphArea.X;
                    }
                    if (xBar + heightBar > graphArea.X + graphArea.Width)
                    {
                        heightBar = graphArea.X + graphArea.Width - xBar;
                    }
                    if (topY < graphArea.Y)
                    {
                        topY = graphArea.Y;
                    }
                    if (topY + widthBar2 > graphArea.Y + graphArea.Height)
                    {
                        widthBar2 = graphArea.Y + graphArea.Height - topY;
                    }

                    if (!this.mouseDown)
                        gr.FillRectangle(brush, xBar, topY, heightBar, widthBar2);
                    using (Pen borderPen = new Pen(Color.Black))
                    {
                        gr.DrawRectangle(borderPen, xBar, topY, heightBar, widthBar2);
                    }
                    
                }

                brush.Dispose();

                if (x >= graphArea.X && x <= graphArea.X + graphArea.Width)
                {
                    // pin for x scale
                    using (Pen borderPen = new Pen(Color.Black))
                    {                        
                        // Each pin marks a slot's left edge and is drawn on the unpanned plot
                        // bottom, not on the panned baseline.
                        gr.DrawLine(borderPen, x, yBottom - pin_length, x, yBottom + pin_length);
                    }
                }

                // Draw the x label
                SizeF strSizeT = gr.MeasureString(xLabels[i], this.labelsFont);

                // The label is centred across the slot, using its height when it is drawn rotated
                // and its width when it is drawn flat; it is rotated only when the slot is too
                // narrow for the flat text.
                float yLabelPost = x + (realBucketWidth - strSizeT.Height) / 2;
                float xLabellPos = x + (realBucketWidth - strSizeT.Width) / 2;
                float labelPos = yLabelPost;
                bool rotate = true;
                if (realBucketWidth > strSizeT.Width)
                {
                    rotate = false;
                    labelPos = xLabellPos;
                }

                // Labels whose start lies left of the plot (1 px tolerance) are skipped together
                // with their bar value.
                if (labelPos >= graphArea.X - 1)
                {
                    if (rotate)
                    {
                        // After translating to the baseline and rotating by -90 degrees the local
                        // X axis points up the screen, so a negative X places the text below the
                        // axis, ending Spacing below it; it is drawn only if it fits above the
                        // bottom of the drawing area.
                        float xLabell = -(strSizeT.Width + Spacing);
                        float yLabelp = 0;
                        if (yLabelPost + strSizeT.Height <= graphArea.X + graphArea.Width)
                        {
                            if (yBottom - xLabell <= drawingArea.Height)
                            {
                                gr.TranslateTransform(yLabelPost, yBottom); // Move to start Print pos
                                gr.RotateTransform(-90);
                                gr.DrawString(xLabels[i], this.labelsFont, Brushes.Black, xLabell, yLabelp);
                                gr.ResetTransform();
                            }
                            else
                            {
                                Console.WriteLine();
                            }
                        }
                    }
                    else
                    {
                        // Flat labels sit Spacing below the plot bottom and are drawn only if
                        // their right end stays inside the plot.
                        if (xLabellPos + strSizeT.Width <= graphArea.X + graphArea.Width)
                        {
                            float xLabell = xLabellPos;
                            float yLabelp = yBottom + Spacing;
                            gr.DrawString(xLabels[i], this.labelsFont, Brushes.Black, xLabell, yLabelp);
                        }
                    }

                    // Draw value of bar
                    gr.TranslateTransform(yLabelPost, yBottom); // Move to start Print pos
                    // The value uses the same rotated frame, starting Spacing above the bar top;
                    // it is shown only when its text fits below the plot top.
                    gr.RotateTransform(-90);

                    SizeF strSizeV = gr.MeasureString(values[i].ToString(), this.labelsFont);

                    // Only if available space for painting => paint "bar value"
                    if (topY - Spacing - strSizeV.Width >= graphArea.Y &&
                        topY <= yBottom)
                    {
                        gr.DrawString(values[i].ToString(), 
                            this.labelsFont, Brushes.Black, 
                            yBottom - topY + Spacing, 0);
                    }

                    gr.ResetTransform();
                }
            }

            // Draw the Y pins and labels.
            int yMajorScale = GetYScaleMajor(max);
            // Ticks start at the panned baseline and step upward until they pass the plot top;
            // ticks below the plot are counted but not drawn.
            float y1 = graphArea.Y + graphArea.Height + graphArea.Height * this.ZoomFactorY * this.OffsetFactorY;

            // The minor step is 1 for major steps of 1 or 5 and one tenth of the major step
            // otherwise, e.g. major 50 gives minor ticks every 5. Every major step of 10 or more
            // is a multiple of 10, so yE counts down to exactly 0.
            int xxx = 1;
            if (yMajorScale == 1)
                xxx = 1;
            else if (yMajorScale == 5)
                xxx = yMajorScale / 5;
            else
                xxx = yMajorScale / 10;
            
            if (xxx == 0) xxx = 1;
            int i2 = 0;

            int yE = yMajorScale;
            while (y1 > (graphArea.Y))
            {
                if (y1 <= graphArea.Y + graphArea.Height)
                {
                    int yy = yE == yMajorScale ? pin_length : 1;
                    using (Pen borderPen = new Pen(Color.Black))
                    {
                        gr.DrawLine(borderPen,
                            graphArea.X - yy, y1,
                            graphArea.X + yy, y1);
                    }
                }

                // When yE returns to the major step the tick is long and labelled with major*i2;
                // i2 also counts majors hidden below the plot, so labels stay correct when panned.
                if (yE == yMajorScale)
                {
                    if (y1 <= graphArea.Y + graphArea.Height)
                    {
                        String txtYValue = (yMajorScale * i2).ToString();
                        SizeF strSizeT = gr.MeasureString(txtYValue, this.labelsFont);
                        gr.DrawString(txtYValue, this.labelsFont, Brushes.Black, graphArea.X - Spacing - strSizeT.Width, y1 - strSizeT.Height / 2);
                    }

                    i2++;
                }

                y1 -= (float)(yScaleFactor * xxx);
                yE -= xxx;
                if (yE == 0)
                    yE = yMajorScale;
            }

            // The box is drawn only after at least one drag movement, since OnMouseDown sets
            // pointEnd.X to -1.
            if (this.mouseDown && this.Mode == MouseMode.Zoom && pointEnd.X != -1)
            {
                DrawSelectionRectangle(gr, pointStart, pointEnd, graphArea);
            }
        }

        /// <summary>
        /// Given the maximum y value, get the Y major scale.
        /// </summary>
        private static int GetYScaleMajor(double max)
        {
            // Below 500 fixed steps are used. Above that the step is 15% of max, rounded to one
            // significant digit: max 800 gives 120, 100 and a step of 100; max 5000 gives 750, 10
            // and 800. A zero result falls back to 10.
            int yScaleMajor = 0;
            if (max < 10)
            {
                yScaleMajor = 1;
            }
            else if (max < 50)
            {
                yScaleMajor = 5;
            }
            else if (max < 100)
            {
                yScaleMajor = 10;
            }
            else if (max < 500)
            {
                yScaleMajor = 50;
            }
            else
            {
                float fTmp2 = (int)(((float)max / 10) * 1.5f);
                int nLen = fTmp2.ToString().Length - 1;
                double fTmp3 = Math.Pow(10, nLen);
                yScaleMajor = (int)(Math.Round(fTmp2 / fTmp3, 0) * fTmp3);
                if (yScaleMajor == 0)
                {
                    yScaleMajor = 10;
                }
            }
            return yScaleMajor;
        }

        private bool IsOutsideRectangle(PointF location, RectangleF rect)
        {
            // Points exactly on an edge count as inside.
            bool result = (location.X < rect.X ||
                location.X > rect.X + rect.Width ||
                location.Y < rect.Y ||
                location.Y > rect.Y + rect.Height);
            return result;
        }

        /// <summary>
        /// Rejects a selection only when both corners lie beyond the same edge; a box that crosses
        /// the plot area is accepted.
        /// </summary>
        private bool IsValidSelection(PointF p1, PointF p2, RectangleF drawingArea)
        {
            float xMin = drawingArea.X;
            float xMax = drawingArea.X + drawingArea.Width;
            float yMin = drawingArea.Y;
            float yMax = drawingArea.Y + drawingArea.Height;
            if ((p1.X < xMin && p2.X < xMin) ||
                (p1.Y < yMin && p2.Y < yMin) ||
                (p1.X > xMax && p2.X > xMax) ||
                (p1.Y > yMax && p2.Y > yMax))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uses the same rejection rule as IsValidSelection, then clamps both corners to the area
        /// and orders them so width and height are non-negative; p1 and p2 are value copies, so the
        /// stored points are unchanged.
        /// </summary>
        private void DrawSelectionRectangle(Graphics gr, PointF p1, PointF p2, RectangleF drawingArea)
        {
            float xMin = drawingArea.X;
            float xMax = drawingArea.X + drawingArea.Width;
            float yMin = drawingArea.Y;
            float yMax = drawingArea.Y + drawingArea.Height;
            if ((p1.X < xMin && p2.X < xMin) ||
                (p1.Y < yMin && p2.Y < yMin) ||
                (p1.X > xMax && p2.X > xMax) ||
                (p1.Y > yMax && p2.Y > yMax))
            {
                return;
            }
            if (p1.X < xMin)
            {
                p1.X = xMin;
            }
            if (p1.X > xMax)
            {
                p1.X = xMax;
            }
            if (p1.Y < yMin)
            {
                p1.Y = yMin;
            }
            if (p1.Y > yMax)
            {
                p1.Y = yMax;
            }
            if (p2.X < xMin)
            {
                p2.X = xMin;
            }
            if (p2.X > xMax)
            {
                p2.X = xMax;
            }
            if (p2.Y < yMin)
            {
                p2.Y = yMin;
            }
            if (p2.Y > yMax)
            {
                p2.Y = yMax;
            }

            RectangleF rect = new RectangleF();
            if (p1.X < p2.X)
            {
                rect.X = p1.X;
                rect.Width = p2.X - p1.X;
            }
            else
            {
                rect.X = p2.X;
                rect.Width = p1.X - p2.X;
            }
            if (p1.Y < p2.Y)
            {
                rect.Y = p1.Y;
                rect.Height = p2.Y - p1.Y;
            }
            else
            {
                rect.Y = p2.Y;
                rect.Height = p1.Y - p2.Y;
            }

            float lineWidth = 1;
            Pen pen = new Pen(Color.Black, lineWidth);

            pen.DashStyle = DashStyle.Dot;

            gr.DrawLine(pen, rect.X, rect.Y, rect.X + rect.Width, rect.Y);
            gr.DrawLine(pen, rect.X, rect.Y, rect.X, rect.Y + rect.Height);
            gr.DrawLine(pen, rect.X, rect.Y + rect.Height, rect.X + rect.Width, rect.Y + rect.Height);
            gr.DrawLine(pen, rect.X + rect.Width, rect.Y, rect.X + rect.Width, rect.Y + rect.Height);
            pen.Dispose();
        }

        /// <summary>
        /// Attached in InitializeComponent; it has no body, and repainting on resize comes from the
        /// ResizeRedraw style.
        /// </summary>
        private void HistogramGraph2_SizeChanged(object sender, EventArgs e)
        {
        }

        #region Dispose IDisposable

        /// <summary>
        /// labelsFont may be the same object as minLabelsFont, so the flag prevents disposing that
        /// font twice; the fonts are released whether or not disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (titleFont != null)
            {
                titleFont.Dispose();
                titleFont = null;
            }
            bool minLabelsFontIsTheSame = false;
            if (labelsFont != null)
            {
                minLabelsFontIsTheSame = (labelsFont == minLabelsFont);
                labelsFont.Dispose();
                labelsFont = null;
            }
            if (minLabelsFont != null && !minLabelsFontIsTheSame)
            {
                minLabelsFont.Dispose();
                minLabelsFont = null;
            }            

            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Sets font-based autoscaling and double buffering and attaches the SizeChanged handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "HistogramGraph2";
            this.SizeChanged += new EventHandler(this.HistogramGraph2_SizeChanged);
            this.ResumeLayout(false);
        }
    }
}
