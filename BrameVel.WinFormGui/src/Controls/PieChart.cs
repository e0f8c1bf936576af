/*
 * Draws a 2D pie or donut chart on a user control from three parallel lists of slice values,
 * colours and labels, which AddPieSlice fills and Clear empties. OnPaint and GetImage each fit a
 * square pie rectangle into the control, leaving room around it, and then give their graphics
 * surface to DrawLabeledPieChart. That method draws the title, the legend, the gradient slices,
 * the optional centre total and the per-slice labels, in that order. Slices start at InitialAngle
 * and run clockwise, each sweeping its share of the sum of all values. Some IPieChart members
 * return fixed values or ignore what is set, so callers can treat both chart variants alike.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using System.Linq;

namespace BrameVel.WinFormGui.Controls
{
    /// <summary>
    /// draws simple pie chart
    /// </summary>
    public class PieChart : UserControl, IPieChart
    {
        #region Properties

        // graph title
        public string Title { get; set; }
        /// <summary>
        /// When true, DrawLabeledPieChart covers the pie's centre with a white ellipse and prints
        /// the sum of all slice values inside it.
        /// </summary>
        public bool ShowTotal { get; set; }
        /// <summary>
        /// Besides drawing the colour-swatch legend, this switches the text beside each slice from
        /// its label to its numeric value.
        /// </summary>
        public bool ShowLegend { get; set; }

        /// <summary>
        /// the legend box on the top or the bottom?
        /// </summary>
        public LegendPositionEnum LegendPosition { get; set; }

        /// <summary>
        /// Start angle in degrees as GDI+ measures it: zero points right and positive angles turn
        /// clockwise. The constructor sets it to -45.
        /// </summary>
        private float initialAngle;

        /// <summary>
        /// the location of the first pie slice (clock-wise)
        /// </summary>
        public float InitialAngle
        {
            get { return initialAngle; }
            set { initialAngle = value; }
        }

        /// <summary>
        /// variable for labels font
        /// </summary>
        private Font labelFont;

        /// <summary>
        /// Always reads null and discards any value set.
        /// </summary>
        public string ToolTip
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Pixels taken off the pie diameter in OnPaint, which leaves a margin around the pie for
        /// the labels drawn outside it. The default is 80.
        /// </summary>
        public int MinDistanceFromBorder
        {
            get { return minDistanceFromBorder; }
            set { minDistanceFromBorder = value; }
        }

        public float NormalizedDistanceFromBorder
        {
            get { return 0f; }
            set { }
        }

        /// <summary>
        /// Held only to satisfy IPieChart; the drawing code never reads these three flags.
        /// </summary>
        bool IPieChart.ConnectLabels { get; set; }

        bool IPieChart.VerticallyAlignLabels { get; set; }

        bool IPieChart.DoNotOverlapLabels { get; set; }

        #endregion

        #region Private Variables

        /// <summary>
        /// temporary variables to draw the legend
        /// </summary>
        private int x = 6;
        private int y = 6;
        /// <summary>
        /// w by h is the size of one legend swatch. spacing is both the gap between swatch rows and
        /// the gap between a swatch and its text.
        /// </summary>
        private int w = 10;
        private int h = 6;
        private int spacing = 7;
        private int minDistanceFromBorder = 80;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Public Methods

        /// <summary>
        /// The three lists grow in step, so an index names the same slice in each of them.
        /// </summary>
        public PieChart()
        {
            //
            // required for the windows form designer support
            //
            InitializeComponent();
            values = new List<float>();
            brushes = new List<Color>();
            labels = new List<string>();
            initialAngle = -45;
            labelFont = SystemFonts.DefaultFont;
            titleFont = new Font(SystemFonts.DefaultFont, FontStyle.Bold);
            labelBrush = new SolidBrush(Color.Black);
            // default has the legend box on top.
            LegendPosition = LegendPositionEnum.Top;
        }

        public Font TitleFont
        {
            get { return titleFont; }
            set { titleFont = value; }
        }

        public Font LabelFont
        {
            get { return labelFont; }
            set { labelFont = value; }
        }


        /// <summary>
        /// reset the pie chart
        /// </summary>
        public void Clear()
        {
            // All three lists are cleared together so their indices stay aligned.
            brushes.Clear();
            values.Clear();
            labels.Clear();
        }

        /// <summary>
        /// add one slice to the pie graph
        /// </summary>
        /// <param name="value"></param>
        /// <param name="color"></param>
        /// <param name="label"></param>
        public void AddPieSlice(float value, System.Drawing.Color color, string label)
        {
            // The colour identifies the slice, so two slices never share a colour. Adding a colour
            // that is already present overwrites that slice's value and label in place. For
            // example, (3, Red, "a") followed by (5, Red, "b") leaves one slice with value 5
            // labelled "b".
            if (brushes.Contains(color))
            {
                int i = brushes.IndexOf(color);
                values[i] = value;
                labels[i] = label;
            }
            else
            {
                values.Add(value);
                brushes.Add(color);
                labels.Add(label);
            }
        }

        #endregion

        #region Protected Methods

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);

            //if there are no slices, then there's no pie chart to draw
            if (values.Count == 0)
                return;

            // Sized from the client area and placed at the origin. The -1 keeps the right and
            // bottom edges of the outline inside the drawable area.
            Rectangle clientRectangle = new Rectangle(0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);

            // draw the background.
            using (SolidBrush backBrush = new SolidBrush(Color.White))
                e.Graphics.FillRectangle(backBrush, clientRectangle);

            using (Pen borderPen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(0, 104, 140, 175)))
                e.Graphics.DrawRectangle(borderPen, clientRectangle);

            // if the control is too small, do not draw it at all.
            if (this.ClientSize.Width < 100 || this.ClientSize.Height < 100)
                return;

            //the height of the legends
            int TotalLegendsHeight = ShowLegend ? (h + spacing) * brushes.Count : 0;

            //the title, if any
            if (!string.IsNullOrEmpty(Title))
                TotalLegendsHeight += 12;

            int width, height, diameter;
            Rectangle pieRectangle;

            if (ShowLegend)
            {
                // the height space needed by the flags.
                int legendHeight = brushes.Count * labelFont.Height + (brushes.Count - 1) * spacing;
                // A top legend adds its full height to the offset that pushes the pie down, while
                // a bottom legend subtracts it. For three slices, a 13-pixel font and a title:
                // rows 3*(6+7)=39, title 12, legend 3*13+2*7=53, so 104 is reserved for Top.
                TotalLegendsHeight += LegendPosition == LegendPositionEnum.Top ? legendHeight : -legendHeight;
            }

            // the area that used for drawing the pie chart.
            width = this.ClientSize.Width;
            // The pie gets the full width but only the height left after the reserved band, and
            // the smaller of the two becomes the diameter.
            height = this.ClientSize.Height - TotalLegendsHeight;
            diameter = width > height ? height : width;

            diameter -= MinDistanceFromBorder;
            if (diameter <= 0)
                return;
            // For a 300 by 400 control with 104 reserved: height 296, diameter
            // min(300,296)-80=216, x=(300-216)/2=42, y=(296-216)/2+104=144.
            pieRectangle = new Rectangle((width - diameter) / 2, (height - diameter) / 2 + TotalLegendsHeight, diameter, diameter);

            DrawLabeledPieChart(e.Graphics, clientRectangle, pieRectangle);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Shared by OnPaint and GetImage, so the screen and the exported image draw the same way.
        /// rectExt is the whole surface and is used only to place a bottom legend; rect is the
        /// square that holds the pie.
        /// </summary>
        private void DrawLabeledPieChart(System.Drawing.Graphics gr, System.Drawing.Rectangle rectExt, System.Drawing.Rectangle rect)
        {
            gr.SmoothingMode = SmoothingMode.AntiAlias;
            float centerX = (rect.Left + rect.Right) / 2f;
            float centerY = (rect.Top + rect.Bottom) / 2f;

            // draw title if any
            if (!string.IsNullOrEmpty(Title))
            {
                SizeF sTitle = gr.MeasureString(Title, titleFont);
                // The title is centred on the pie's horizontal centre and drawn 2 pixels from the
                // top.
                gr.DrawString(Title, titleFont, labelBrush, centerX - sTitle.Width / 2, 2);
            }

            if (ShowLegend)
            {
                // location of the legend box
                int flagy = LegendPosition == LegendPositionEnum.Top ? y : rectExt.Height - y - labelFont.Height;
                // Legend rows stack downward from y for Top, or upward from the bottom edge
                // otherwise. The text starts to the right of the swatch and is raised by half the
                // font height, so its middle lines up with the swatch.
                int textx = x + w + spacing;
                int texty = labelFont.Height / 2;

                // draw flags and labels
                for (int i = 0; i < brushes.Count; i++)
                {
                    using (SolidBrush flagBrush = new SolidBrush(brushes[i]))
                        gr.FillRectangle(flagBrush, x, flagy, w, h);
                    using (Pen flagPen = new Pen(Color.Black))
                        gr.DrawRectangle(flagPen, x, flagy, w, h);
                    gr.DrawString(labels[i].ToString(), labelFont, labelBrush, textx, flagy - texty);
                    flagy = LegendPosition == LegendPositionEnum.Top ? flagy + h + spacing : flagy - h - spacing;
                }
            }

            // Each slice sweeps its share of this sum times 360 degrees. Values 1, 1 and 2 sum to
            // 4 and sweep 90, 90 and 180 degrees, starting at -45.
            float sumVal = values.Sum();
            // For the square rect this equals the radius, e.g. (216+216)/4 = 108.
            float size = (rect.Width + rect.Height) / 4f;
            float angle1 = initialAngle;

            for (int i = 0; i < values.Count; i++)
            {
                float angle2 = values[i] * 360f / sumVal;

                // The gradient spans the whole pie rectangle rather than the slice, so the shading
                // from colour to white runs continuously across all slices.
                using (LinearGradientBrush brush3D = new LinearGradientBrush(rect, brushes[i % brushes.Count], Color.White, 45))
                using (Pen slicePen = new Pen(Color.Black))
                {
                    gr.FillPie(brush3D, rect, angle1, angle2);
                    gr.DrawPie(slicePen, rect, angle1, angle2);
                }

                // The next slice starts where this one ended.
                angle1 += angle2;
            }

            // draw white circle to create the "donut" effect
            if (ShowTotal)
            {
                // The hole is half the pie's width and height and centred on it. It is drawn after
                // the slices so that it covers their inner part.
                float pw = rect.Width / 2;
                float ph = rect.Height / 2;
                float px = centerX - pw / 2;
                float py = centerY - ph / 2;

                using (SolidBrush holeBrush = new SolidBrush(Color.White))
                    gr.FillEllipse(holeBrush, px, py, pw, ph);

                using (Pen holePen = new Pen(Color.Black))
                    gr.DrawEllipse(holePen, px, py, pw, ph);
                SizeF sTitleValue = gr.MeasureString(sumVal.ToString(), labelFont);

                gr.DrawString(sumVal.ToString(), labelFont, labelBrush, centerX - sTitleValue.Width / 2, centerY - sTitleValue.Height / 2);
            }

            float labelDistance = size * (float)1.1; // label distance from center of the pie chart, ratio to its radius.
            // Reset so the label loop replays exactly the same sweep sequence as the slice loop.
            angle1 = initialAngle;

            // draw labels of each slice
            for (int i = 0; i < values.Count; i++)
            {
                float angle2 = values[i] * 360f / sumVal;

                // Each label is anchored at the angular midpoint of its slice. A slice starting at
                // -45 and sweeping 90 degrees is labelled at 0 degrees, directly right of the
                // centre.
                double angle = Math.PI * (angle1 + angle2 / 2) / 180; // calculate based on initial and final angle of the slide.
                float x2 = centerX + (float)(labelDistance * Math.Cos(angle));
                float y2 = centerY + (float)(labelDistance * Math.Sin(angle));

            
                // Numeric values are centred on the anchor point.
                if (ShowLegend) // draw value
                {
                    SizeF s = gr.MeasureString(values[i].ToString(), labelFont);

                    // text origin
                    x2 -= s.Width / 2;
                    y2 -= s.Height / 2;

                    gr.DrawString(values[i].ToString(), labelFont, labelBrush, x2, y2);
                }
                else // draw category
                {
                    // Category names are anchored by their near edge. On the left half the text is
                    // shifted its full width to the left so it runs away from the pie; on the
                    // right half it starts at the anchor.
                    SizeF s = gr.MeasureString(labels[i], labelFont);

                    // text origin
                    if (x2 < centerX)
                        x2 -= s.Width;
                    y2 -= s.Height / 2;

                    gr.DrawString(labels[i], labelFont, labelBrush, x2, y2);
                }

                angle1 += angle2;
            }
        }

        /// <summary>
        /// Renders into a new 32-bit ARGB bitmap the size of the whole control, and the caller owns
        /// that bitmap. It returns null when there are no slices, the client area is under 100
        /// pixels in either direction, or no room is left for the pie.
        /// </summary>
        public System.Drawing.Bitmap GetImage()
        {
            if (values.Count == 0)
                return null;

            // if the control is too small, do not draw it at all.
            if (this.ClientSize.Width < 100 || this.ClientSize.Height < 100)
                return null;

            Bitmap bitmap = new Bitmap(this.Width, this.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (Graphics gr = Graphics.FromImage(bitmap))
            {
                Rectangle clientRectangle = new Rectangle(0, 0, this.Width - 1, this.Height - 1);

                // draw the background.
                using (SolidBrush backBrush = new SolidBrush(Color.White))
                    gr.FillRectangle(backBrush, clientRectangle);

                using (Pen borderPen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(0, 104, 140, 175)))
                    gr.DrawRectangle(borderPen, clientRectangle);
                
                //the height of the legends
                int TotalLegendsHeight = ShowLegend ? (h + spacing) * brushes.Count : 0;

                //the title, if any
                if (!string.IsNullOrEmpty(Title))
                    TotalLegendsHeight += 12;

                int width, height, diameter;
                Rectangle pieRectangle;

                if (ShowLegend)
                {
                    // the height space needed by the flags.
                    int legendHeight = brushes.Count * labelFont.Height + (brushes.Count - 1) * spacing;
                    TotalLegendsHeight += LegendPosition == LegendPositionEnum.Top ? legendHeight : -legendHeight;
                }

                // the area that used for drawing the pie chart.
                width = this.ClientSize.Width;
                height = this.ClientSize.Height - TotalLegendsHeight;
                diameter = width > height ? height : width;

                diameter -= MinDistanceFromBorder;
                if (diameter <= 0)
                {
                    bitmap.Dispose();
                    return null;
                }
                pieRectangle = new Rectangle((width - diameter) / 2, (height - diameter) / 2 + TotalLegendsHeight, diameter, diameter);

                DrawLabeledPieChart(gr, clientRectangle, pieRectangle);
            }
            return bitmap;
        }

        #region Events
        public event EventHandler GraphClicked;
        #endregion

        #endregion

        #region Reconciled Parameters
        public bool NavigateEnabled { get; set; }
        public bool UseValues
        {
            get { return false; }
            set { }
        }
        #endregion
      
        #region IPieChart Implementation

        /// <summary>
        /// The explicit IPieChart members forward to this control's own size, Invalidate and mouse
        /// events. Handlers added through the interface land on the same events as direct
        /// subscribers.
        /// </summary>
        int IPieChart.Width
        {
            get => this.Width;
            set => this.Width = value;
        }

        int IPieChart.Height
        {
            get => this.Height;
            set => this.Height = value;
        }

        void IPieChart.Invalidate() => this.Invalidate();

        event MouseEventHandler IPieChart.MouseUp
        {
            add
            {
                this.MouseUp += value;
            }

            remove
            {
                this.MouseUp -= value;
            }
        }

        event MouseEventHandler IPieChart.MouseDown
        {
            add
            {
                this.MouseDown += value;
            }

            remove
            {
                this.MouseDown -= value;
            }
        }

        event MouseEventHandler IPieChart.MouseMove
        {
            add
            {
                this.MouseMove += value;
            }

            remove
            {
                this.MouseMove -= value;
            }
        }

        /// <summary>
        /// Always -1 in this variant.
        /// </summary>
        public int HighlightedPieIndex
        {
            get
            {
                return -1;
            }
        }

        /// <summary>
        /// These setters discard their values.
        /// </summary>
        public bool ShowBorder { set { } }
        public Color BorderColor { set { } }

        public float SliceRelativeHeight { set { } }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer container only on explicit disposal, not during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #endregion

        /// <summary>
        /// DoubleBuffered makes painting go to an off-screen buffer first, which avoids flicker on
        /// repaint.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // pie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "PieChart";
            this.ResumeLayout(false);

        }

     

        #region Variables

        /// <summary>
        /// colors of the pie slices
        /// </summary>
        private List<Color> brushes;
        private Pen[] pens;

        /// <summary>
        /// the values of the pie chart.
        /// </summary>
        private List<float> values;
        /// <summary>
        /// Slice labels, parallel to brushes and values. They appear in the legend and, when the
        /// legend is off, beside each slice.
        /// </summary>
        private List<string> labels;
        /// <summary>
        /// brush for labels
        /// </summary>
        private Brush labelBrush;

        /// <summary>
        /// title font
        /// </summary>
        private Font titleFont;

        #endregion


    
    }
}
