/*
 * Displays one image in a panel, either fitted into the client area or drawn at a zoomed actual
 * size with scrollbars when it outgrows the panel. Setting Image, ZoomFactor or UsedFitMode only
 * invalidates the control. OnPaint then works out the draw rectangle, turns auto-scrolling on or
 * off and offsets the image by the scroll position. A left-button drag walks the scrollbars
 * through the mouse handlers and raises ImageViewerMouseMoved with the position as fractions of
 * the scroll range. MoveImage takes such fractions back, so another viewer can be moved to the
 * same place.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace BrameVel.WinFormGui.Controls
{
    public class ImageViewer : Panel
    {
        /// <summary>
        /// True only while MoveImage sets the scrollbars; the scroll handler then returns early, so
        /// a view moved to match another does not report that move back.
        /// </summary>
        private bool ignoreScroll;
        private float zoomFactor;
        /// <summary>
        /// Set only when a left-button press lands while a scrollbar is visible; OnMouseMove pans
        /// only while it is set.
        /// </summary>
        private bool mouseDown;
        /// <summary>
        /// Last mouse position of the current drag; each move pans by its distance from this point
        /// and then replaces it.
        /// </summary>
        private Point prevLoc;
        private IContainer components = null;

        public ImageViewer()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            zoomFactor = 1;
            
        }
        public string Name { get; set; }
        /// <summary>
        /// Turns each scrollbar's Value into a fraction of its largest reachable value, Maximum
        /// minus LargeChange, so viewers of different sizes can share one position. For example,
        /// Value 150 with Maximum 400 and LargeChange 100 gives 150 / 300 = 0.5.
        /// </summary>
        private void ImageViewer_Scroll(object sender, ScrollEventArgs e)
        {
            if (ignoreScroll) return;
            HScrollProperties hp = HorizontalScroll;
            VScrollProperties vp = VerticalScroll;
            float x = (float)hp.Value / (hp.Maximum - hp.LargeChange);
            float y = (float)vp.Value / (vp.Maximum - vp.LargeChange);
            ImageViewerMouseMovedEventArgs ev = new ImageViewerMouseMovedEventArgs()
            {
                Point = new PointF(x, y),
                
            };
            OnImageViewerMouseMoved(ev);
        }

        public ImageViewer(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            this.DoubleBuffered = true;
            zoomFactor = 1;
        }

        /// <summary>
        /// Gets or sets the zoom factor.
        /// </summary>
        /// <value>The zoom factor.</value>
        public float ZoomFactor
        {
            get { return zoomFactor; }
            // Every assignment repaints, even when the value is unchanged; the factor changes the
            // size only in Actual mode, but it picks the interpolation in both modes.
            set
            {
                zoomFactor = value;

                Invalidate();
            }
        }

        /// <summary>
        /// If set to <c>true</c>, setting the image does not invalidate the control.
        /// </summary>
        /// <value><c>true</c> if [skip painting]; otherwise, <c>false</c>.</value>
        public bool SkipPainting
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        /// <value>The image.</value>
        public Image Image
        {
            get { return image; }
            set
            {
                // Compares references, so setting the same Image object again does not repaint.
                if (value == image) return;

                image = value;

                if (!SkipPainting)
                    Invalidate(ClientRectangle);
            }
        }

        /// <summary>
        /// This enum is used to control the fit mode of the given image.
        /// </summary>
        public enum FitMode
        {
            /// <summary>
            /// Use scale to fit the image
            /// </summary>
            Scale = 0,
            /// <summary>
            /// Use actual size to fit the image
            /// </summary>
            Actual = 1,
            /// <summary>
            /// Scale the image to the canvas, also when it is smaller
            /// </summary>
            Fit = 2
        }

        private FitMode fitMode = FitMode.Scale;
        /// <summary>
        /// Gets or sets the fit mode.
        /// </summary>
        /// <value>The fit mode.</value>
        public FitMode UsedFitMode
        {
            get { return fitMode; }
            set
            {
                if (fitMode == value) return;

                fitMode = value;

                Invalidate();
            }
        }

        /// <summary>
        /// Used to draw the border around the image.
        /// </summary>
        public bool UseBorder { get; set; }

        /// <summary>
        /// The used drawing rectangle.
        /// </summary>
        protected RectangleF drawRect;
        /// <summary>
        /// The used image.
        /// </summary>
        protected Image image;

        /// <see cref="Control.OnPaint"/>
        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;

            if (image == null)
            {
                g.Clear(Color.Transparent);
                base.OnPaint(e);
            }
            else
            {
                var imageSize = image.Size;
                var imageRect = new Rectangle(0, 0, imageSize.Width, imageSize.Height);
                var clientRect = (RectangleF)ClientRectangle;
                
                // Actual mode passes the zoom factor to the helper; Scale and Fit modes do not use
                // the zoom factor for the size, and only Fit enlarges a smaller image.
                drawRect = UsedFitMode == FitMode.Actual 
                    ? RectangleHelper.GetDisplayRectangleActualSize(imageRect, clientRect, ZoomFactor) 
                    : RectangleHelper.GetDisplayRectangle(imageRect, clientRect, UsedFitMode == FitMode.Fit);

                var intDrawRect = RectangleHelper.RectF2Rect(drawRect);

                // Scrollbars are only turned on in Actual mode, and only when the rounded image
                // rectangle is wider or taller than the client area.
                if (UsedFitMode == FitMode.Actual && 
                    (intDrawRect.Width > ClientRectangle.Width ||
                     intDrawRect.Height > ClientRectangle.Height))
                {
                    AutoScroll = true;
                    // Each side is at least the client size, so the scrollable area covers the
                    // whole image even when only one side overflows.
                    AutoScrollMinSize = new Size(
                        Math.Max(intDrawRect.Width, ClientRectangle.Width),
                        Math.Max(intDrawRect.Height, ClientRectangle.Height));
                }
                else
                {
                    AutoScroll = false;
                }

                // AutoScrollPosition is zero or negative once the view is scrolled, so adding it
                // moves the image up and left; a position of (-50, -20) draws an image that starts
                // at 0,0 from -50,-20.
                intDrawRect.X = intDrawRect.X + AutoScrollPosition.X;
                intDrawRect.Y = intDrawRect.Y + AutoScrollPosition.Y;

                // Nearest-neighbor keeps enlarged pixels sharp and bicubic smooths reductions; at
                // exactly 1 the Graphics keeps its current mode.
                if (zoomFactor > 1)
                {
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                }
                else
                    if (zoomFactor < 1)
                    {
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    }

                g.DrawImage(image, intDrawRect, imageRect, GraphicsUnit.Pixel);

                if (UseBorder)
                {
                    // One pixel is taken off the width and height because DrawRectangle with a
                    // one-pixel pen covers one pixel more than the given size, which would put the
                    // right and bottom edges outside the image.
                    g.DrawRectangle(Pens.Black, intDrawRect.X, intDrawRect.Y, intDrawRect.Width - 1, intDrawRect.Height - 1);
                }

                base.OnPaint(e);
            }
        }
        /// <see cref="Control.OnResize"/>
        protected override void OnResize(EventArgs e)
        {
            // Repaints the whole client area because both fit modes place the image according to
            // the client size.
            base.OnResize(e);
            Invalidate(ClientRectangle);
        }

        /// <see cref="Control.OnMouseDown"/>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (e.Button == MouseButtons.Left)
            {
                HScrollProperties hp = HorizontalScroll;
                VScrollProperties vp = VerticalScroll;

                // A drag only starts when there is something to scroll; otherwise the press leaves
                // the cursor and state unchanged.
                if (hp.Visible || vp.Visible)
                {
                    mouseDown = true;
                    Cursor = Cursors.SizeAll;
                    prevLoc = e.Location;
                }
            }
        }
        /// <see cref="Control.OnMouseMove"/>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (mouseDown)
            {
                Cursor = Cursors.SizeAll;
                HScrollProperties hp = HorizontalScroll;
                VScrollProperties vp = VerticalScroll;

                if (hp.Visible || vp.Visible)
                {
                    Point newPoint = e.Location;
                    // The offset is the previous point minus the new one, so dragging right lowers
                    // the scroll value and the image follows the mouse, as if grabbed.
                    int xOffset = prevLoc.X - newPoint.X;
                    int yOffset = prevLoc.Y - newPoint.Y;

                    prevLoc = newPoint;

                    int newXOffset = xOffset;

                    if (hp.Visible)
                    {
                        // Clamps to the range from Minimum to Maximum minus LargeChange. For
                        // example, with Maximum 400 and LargeChange 100, Value 280 plus an offset
                        // of 40 gives 320, which is stored as 300.
                        if (hp.Value + newXOffset > hp.Maximum - hp.LargeChange)
                            hp.Value = hp.Maximum - hp.LargeChange;
                        else
                            if (hp.Value + newXOffset < hp.Minimum)
                            hp.Value = hp.Minimum;
                        else
                            hp.Value = hp.Value + newXOffset;
                    }

                    int newYOffset = yOffset;

                    if (vp.Visible)
                    {
                        if (vp.Value + newYOffset > vp.Maximum - vp.LargeChange)
                            vp.Value = vp.Maximum - vp.LargeChange;
                        else
                            if (vp.Value + newYOffset < vp.Minimum)
                            vp.Value = vp.Minimum;
                        else
                            vp.Value = vp.Value + newYOffset;
                    }


                    // Uses the same fraction as the scroll handler, so listeners receive both
                    // drags and scrollbar moves in one form; after the clamp above, x is 300 / 300
                    // = 1.
                    float x = (float)hp.Value / (hp.Maximum - hp.LargeChange);
                    float y = (float)vp.Value / (vp.Maximum - vp.LargeChange);



                    ImageViewerMouseMovedEventArgs ev = new ImageViewerMouseMovedEventArgs()
                    {
                        Point = new PointF(x, y)
                    };

                    OnImageViewerMouseMoved(ev);

                }
            }
        }

        /// <summary>
        /// Takes fractions as reported by ImageViewerMouseMoved and turns each back into a scroll
        /// value by multiplying by Maximum minus LargeChange and truncating; 0.5 on a range of 300
        /// gives 150. Only visible scrollbars are set.
        /// </summary>
        public void MoveImage(PointF move)
        {
            HScrollProperties hp = HorizontalScroll;
            VScrollProperties vp = VerticalScroll;
            if (hp.Visible || vp.Visible)
            {
                ignoreScroll = true;
                if (hp.Visible)
                    hp.Value = (int)((hp.Maximum - hp.LargeChange) * move.X);
                if (vp.Visible)
                    vp.Value = (int)((vp.Maximum - vp.LargeChange) * move.Y);
                ignoreScroll = false;
            }


        }
        /// <see cref="Control.OnMouseUp"/>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // Ends a drag only if one was started, so a release after a press without scrollbars
            // leaves the cursor alone.
            if (e.Button == MouseButtons.Left)
            {
                if (mouseDown)
                {
                    mouseDown = false;
                    Cursor = Cursors.Default;
                }
            }
        }

        public event EventHandler<ImageViewerMouseMovedEventArgs> ImageViewerMouseMoved;

        private void OnImageViewerMouseMoved(ImageViewerMouseMovedEventArgs e)
        {
            // Copies the delegate first, so a handler removed between the null check and the call
            // cannot cause a null call.
            EventHandler<ImageViewerMouseMovedEventArgs> handler = ImageViewerMouseMoved;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is created in InitializeComponent and is released only on
            // explicit disposal, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            this.Scroll += new ScrollEventHandler(this.ImageViewer_Scroll);
        }

        /// <summary>
        /// Carries the scroll position as fractions of each scrollbar's range, not as pixel or
        /// mouse coordinates.
        /// </summary>
        public class ImageViewerMouseMovedEventArgs :EventArgs
        {
            public PointF Point { get; set; }

            public ImageViewerMouseMovedEventArgs()
            {
            }
        }
        
    }
}
