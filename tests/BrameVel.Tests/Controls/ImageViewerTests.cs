/*
 * The screenshot viewer's fit modes: Scale keeps an image that fits the panel at its own size,
 * centred, Fit enlarges it to the panel keeping its proportions, and Actual draws it at the zoomed
 * size from the corner when it outgrows the panel.
 */
using System.Drawing;
using System.Windows.Forms;
using BrameVel.WinFormGui.Controls;
using Xunit;

namespace BrameVel.Tests.Controls
{
    public class ImageViewerTests
    {
        /// <summary>
        /// The subclass exists to reach the protected OnPaint and the drawRect that OnPaint
        /// computes.
        /// </summary>
        private class Viewer : ImageViewer
        {
            /// <summary>
            /// The mode and zoom are set, one paint is run into an offscreen bitmap of the
            /// control's size, and the resulting draw rectangle is returned.
            /// </summary>
            public RectangleF Paint(FitMode mode, float zoom)
            {
                UsedFitMode = mode;
                ZoomFactor = zoom;
                using (var bmp = new Bitmap(Width, Height))
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    OnPaint(new PaintEventArgs(g, ClientRectangle));
                }
                return drawRect;
            }
        }

        [Fact]
        public void Paint_PlacesTheImageAsTheFitModeSays()
        {
            UiThread.Run(() =>
            {
                using (var image = new Bitmap(100, 50))
                using (var viewer = new Viewer { Size = new Size(400, 400), Image = image })
                {
                    // Scale at zoom 1: a 100×50 image fits a 400×400 panel, so it keeps its size
                    // and is centred at x = (400 − 100) / 2 = 150 and y = (400 − 50) / 2 = 175.
                    Assert.Equal(new RectangleF(150, 175, 100, 50), viewer.Paint(ImageViewer.FitMode.Scale, 1));
                    // Fit: the factor is min(400/100, 400/50) = 4, which gives 400×200, centred
                    // vertically at y = (400 − 200) / 2 = 100.
                    Assert.Equal(new RectangleF(0, 100, 400, 200), viewer.Paint(ImageViewer.FitMode.Fit, 1));
                    // Actual at zoom 8: 100×8 by 50×8 is 800×400, larger than the panel, so it is
                    // drawn from the corner at 0,0.
                    Assert.Equal(new RectangleF(0, 0, 800, 400), viewer.Paint(ImageViewer.FitMode.Actual, 8));
                }
            });
        }

        [Fact]
        public void Paint_OfAViewerMadeInAContainer_ShowsTheImageInActualMode()
        {
            UiThread.Run(() =>
            {
                using (var components = new System.ComponentModel.Container())
                using (var image = new Bitmap(100, 50))
                using (var shown = new Bitmap(400, 400))
                {
                    using (Graphics g = Graphics.FromImage(image))
                        g.Clear(Color.Red);
                    // This builds the viewer through its container constructor, the way a
                    // designer-made form would.
                    var viewer = new ImageViewer(components) { Size = new Size(400, 400), Image = image, UsedFitMode = ImageViewer.FitMode.Actual };
                    viewer.DrawToBitmap(shown, new Rectangle(0, 0, 400, 400));
                    // The image is solid red, so a red pixel at the control's centre shows that
                    // the image was painted.
                    Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(200, 200).ToArgb());
                }
            });
        }
    }
}
