/*
 * Shows a stored page screenshot in an image viewer and draws fold lines and rulers over it,
 * scaled from the original page width to the screenshot width. Setting Screenshot decodes the
 * stored bytes into the base image. Painting and export both reuse DrawFoldsAndRulers, once at the
 * scrolled on-screen rectangle and once at the bitmap's own origin. The context menu copies or
 * saves an exported copy, watermarked when the edition mediator asks for it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.EditionMediators;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Controls
{
    internal static class BitmapExtensions
    {
        /// <summary>
        /// Modifies the bitmap in place: the watermark image is tiled with a brush turned 45
        /// degrees and painted over the whole bitmap from its top-left corner.
        /// </summary>
        public static void AddBrameVelStudioWatermark(this Bitmap @this)
        {
            using (Graphics graphics = Graphics.FromImage(@this))
            {
                using (TextureBrush watermarkBrush = new TextureBrush(watermark))
                {
                    watermarkBrush.RotateTransform(45);
                    graphics.FillRectangle(watermarkBrush, new Rectangle(watermarkLocation, @this.Size));
                }
            }
        }

        private static readonly Point watermarkLocation = new Point(0, 0);
        /// <summary>
        /// Loaded once and shared by every call.
        /// </summary>
        private static readonly Bitmap watermark = Images.ImgResources.ScreenshotsWatermark;
    }

    public class ShotViewer : ImageViewer
    {
        private PageScreenshot screenshot;
        private SizeUsage[] folds;
        private bool drawFolds;
        private bool drawRulers;

        private Color foldColor = Color.Red;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem miCopyImage;
        private ToolStripMenuItem miSaveImage;
        private IContainer components = null;

        public ShotViewer()
        {
            InitializeComponent();
            miCopyImage.Click += new EventHandler(miCopyImage_Click);
            miSaveImage.Click += new EventHandler(miSaveImage_Click);
        }

        public ShotViewer(IContainer container)
            : base(container)
        {
            InitializeComponent();
            miCopyImage.Click += new EventHandler(miCopyImage_Click);
            miSaveImage.Click += new EventHandler(miSaveImage_Click);
        }

        #region Additional props

        /// <summary>
        /// Sets screenshot (computed bitmap if available) as the displayed image
        /// </summary>
        public PageScreenshot Screenshot
        {
            get
            {
                return screenshot;
            }
            set
            {
                // Reassigning the same screenshot does nothing; otherwise the old image is
                // detached from the viewer before being disposed, so the base never holds a
                // disposed image.
                if (value == screenshot) return;
                screenshot = value;

                var image = base.image;

                Image = null;

                if (image != null) image.Dispose();

                // A null screenshot or one without bitmap data leaves the viewer empty.
                if (screenshot != null && screenshot.BitmapData != null)
                {
                    // mind the RGBA format - alpha = transparency !!!!
                    // we stored it on DB on PNG format

                    TypeConverter converter = TypeDescriptor.GetConverter(typeof(Bitmap));
                    // The type converter for Bitmap decodes the stored bytes into a new bitmap
                    // owned by the viewer and disposed on the next change.
                    var bitmap = (Bitmap)converter.ConvertFrom(screenshot.BitmapData);
                    Image = bitmap;

                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;

            // With no image or no screenshot data the surface is only cleared, so no overlay is
            // drawn against missing sizes.
            if (image == null || screenshot == null || screenshot.BitmapData == null)
            {
                graphics.Clear(Color.Transparent);
                return;
            }

            base.OnPaint(e);

            RectangleF rect = drawRect;
            // AutoScrollPosition is negative when scrolled, so adding it keeps the overlays fixed
            // to the image as it scrolls.
            rect.X += AutoScrollPosition.X;
            rect.Y += AutoScrollPosition.Y;

            DrawFoldsAndRulers(graphics, rect);
        }

        private void DrawFoldsAndRulers(Graphics g, RectangleF rect)
        {
            // Ratio of screenshot width to page width, e.g. 640 / 1280 = 0.5; an original width of
            // 0 gives 0 rather than dividing by zero.
            float scale = screenshot.OriginalWidth != 0 ? ((float)screenshot.ScreenshotWidth / screenshot.OriginalWidth) : 0;  // or OnePagePixelWidth !!

            SizeF screenshotSize = new SizeF(screenshot.ScreenshotWidth, screenshot.ScreenshotHeight);
            Size pageSize = new Size(screenshot.OriginalWidth, screenshot.OriginalHeight);

            // Folds are drawn only when enabled and the array is non-empty; rulers need only their
            // flag.
            if (drawFolds && folds != null && folds.Length > 0)
                ScreenCapturer.DrawFolds(g, folds, scale, rect, screenshotSize, foldColor);

            if (drawRulers)
                ScreenCapturer.DrawRulers(g, scale, rect, screenshotSize, pageSize);
        }

        /// <summary>
        /// Gets/sets folds - list of lengths at which the web page may be opened on a mobile device
        /// </summary>
        public SizeUsage[] Folds
        {
            get { return folds; }
            set
            {
                // Compared by reference, so changing elements of the same array does not repaint.
                if (folds == value) return;
                folds = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets/sets if folds are to be drawn
        /// </summary>
        public bool DrawFolds
        {
            get { return drawFolds; }
            set
            {
                if (drawFolds == value) return;
                drawFolds = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets/sets fold color
        /// </summary>
        public Color FoldColor
        {
            get { return foldColor; }
            set
            {
                if (foldColor == value)
                    return;
                foldColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets/sets if rulers - version of the screenshot actually displayed - are to be drawn
        /// </summary>
        public bool DrawRulers
        {
            get { return drawRulers; }
            set
            {
                if (drawRulers == value)
                    return;
                drawRulers = value;
                Invalidate();
            }
        }

        #endregion

        void miSaveImage_Click(object sender, EventArgs e)
        {
            // Nothing to save without an image; a cancelled dialog or empty name also returns
            // before any file is touched.
            if (image == null) return;
            string filename = null;
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.DefaultExt = "*.png";
                sfd.Filter = "PNG Files|*.png";
                sfd.FileName = "screenshot-miniature.png";
                sfd.OverwritePrompt = true;
                sfd.CheckPathExists = true;
                sfd.Title = Strings.DialogTitleSaveScreenshot;
                sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                if (sfd.ShowDialog() == DialogResult.OK &&
                    sfd.FileName.Length > 0)
                {
                    filename = sfd.FileName;
                }
            }

            if (string.IsNullOrEmpty(filename))
                return;

            // The dialog has already confirmed overwriting, so an existing file is removed before
            // the PNG is written.
            if (System.IO.File.Exists(filename))
                System.IO.File.Delete(filename);

            // The exported copy is disposed right after saving.
            using (var bitmap = GetBitmap2Export())
            {
                bitmap.Save(filename, System.Drawing.Imaging.ImageFormat.Png);
            }
        }

        void miCopyImage_Click(object sender, EventArgs e)
        {
            // Same export path as saving: the clipboard gets the composed copy with watermark,
            // folds and rulers.
            if (image == null) return;

            using (var bitmap = GetBitmap2Export())
            {
                Clipboard.SetImage(bitmap);
            }
        }

        Image GetBitmap2Export()
        {
            // a lot of work here, so that :
            // - we do not part of the image 
            // - we respect the image size

            Size size = image.Size;

            // Works on a new bitmap so the displayed image is never altered; the caller owns and
            // disposes the result.
            Bitmap bitmap = new Bitmap(image);

            IEditionMediator mediator = IocContainer.GetEditionMediator();

            // The watermark is applied before folds and rulers so those overlays stay on top of
            // it.
            if (mediator.ScreenshotsWithWatermark)
            {
                // adding watermark 
                bitmap.AddBrameVelStudioWatermark();
            }

            using (Graphics graphics = Graphics.FromImage(bitmap))   // draw folds on mediator determined copy of the image
            {
                // The rectangle covers the whole image at the origin with no scroll offset, so
                // overlays are placed against the full image rather than the on-screen rectangle.
                RectangleF rect = new Rectangle(0, 0, size.Width, size.Height);
                DrawFoldsAndRulers(graphics, rect);
            }

            // return the composed noew bitmap. 
            return bitmap;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The context menu belongs to components, so Dispose releases it; its item click handlers
        /// are attached in the constructors.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ShotViewer));
            this.contextMenu = new ContextMenuStrip(this.components);
            this.miCopyImage = new ToolStripMenuItem();
            this.miSaveImage = new ToolStripMenuItem();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new ToolStripItem[] {
            this.miCopyImage,
            this.miSaveImage});
            this.contextMenu.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenu, "contextMenu");
            // 
            // miCopyImage
            // 
            this.miCopyImage.Name = "miCopyImage";
            resources.ApplyResources(this.miCopyImage, "miCopyImage");
            // 
            // miSaveImage
            // 
            this.miSaveImage.Name = "miSaveImage";
            resources.ApplyResources(this.miSaveImage, "miSaveImage");
            // 
            // ShotViewer
            // 
            this.ContextMenuStrip = this.contextMenu;
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
