/*
 * Computes where an image goes inside a canvas. It can be placed at its actual or zoomed size,
 * centered on each axis where it is smaller, or scaled to fit with its aspect ratio kept and
 * centered on the other axis. Only the canvas width and height are read, so results are relative
 * to the canvas origin. RectF2Rect turns them into whole-pixel rectangles.
 */
namespace BrameVel.WinFormGui.Controls
{
    using System;
    using System.Drawing;

    /// <summary>
    /// Helper methods to place images on a canvas.
    /// </summary>
    public class RectangleHelper
    {
        /// <summary>
        /// Determines location of drawing area of zoomed image, centered where it is smaller than canvas.
        /// </summary>
        /// <param name="imageRect">Size of image.</param>
        /// <param name="canvasRect">Size of canvas.</param>
        /// <param name="zoomFactor">Zoom factor applied to image size.</param>
        /// <returns>Location of drawing rectangle.</returns>
        public static RectangleF GetDisplayRectangleActualSize(RectangleF imageRect, RectangleF canvasRect, float zoomFactor = 1f)
        {
            float width = imageRect.Width;
            float height = imageRect.Height;

            if (zoomFactor != 1f)
            {
                width = width * zoomFactor;
                height = height * zoomFactor;
            }

            // An axis where the zoomed image is at least as large as the canvas starts at 0
            // instead of being centered. For example, image 800x600 in canvas 1000x500 at zoom 0.5
            // gives 400x300 at x 300, y 100.
            float x = width < canvasRect.Width ? (canvasRect.Width - width) / 2f : 0f;
            float y = height < canvasRect.Height ? (canvasRect.Height - height) / 2f : 0f;

            return new RectangleF(x, y, width, height);
        }

        /// <summary>
        /// Determines location of drawing area.
        /// </summary>
        /// <param name="imageRect">Size of image.</param>
        /// <param name="canvasRect">Size of canvas.</param>
        /// <param name="fitIfSmaller">Fit image to canvas also if it is smaller than canvas.</param>
        /// <returns>Location of drawing rectangle.</returns>
        public static RectangleF GetDisplayRectangle(RectangleF imageRect, RectangleF canvasRect, bool fitIfSmaller)
        {
            float imageWidth = imageRect.Width;
            float imageHeight = imageRect.Height;
            float canvasWidth = canvasRect.Width;
            float canvasHeight = canvasRect.Height;
            float x, y, width, height;
            // A zero image or canvas height makes these ratios infinite or NaN rather than
            // throwing.
            float imageSizeRatio = imageWidth / (float)imageHeight;

            // Actual size is kept only when fitting is off and the image fits on both axes;
            // otherwise the image is scaled up or down until it touches the canvas edges.
            if (!fitIfSmaller && imageWidth <= canvasWidth && imageHeight <= canvasHeight)
            {
                // image size is smaller than canvas and we want to use actual size                
                x = (canvasWidth - imageWidth) / 2f;
                y = (canvasHeight - imageHeight) / 2f;
                width = imageWidth;
                height = imageHeight;
            }
            else
            {
                float sizeRatio = (float)imageWidth / (float)imageHeight;
                float canvasSizeRatio = (float)canvasWidth / (float)canvasHeight;

                // A wider-or-equal image ratio fills the width and centers vertically: 1600x1000
                // (1.6) in 800x800 (1.0) gives y = (800 - 500) / 2 = 150 and height 500. A
                // narrower one fills the height: 500x400 (1.25) in 1000x500 (2.0) gives x = 187.5
                // and width 625.
                if (imageSizeRatio >= canvasSizeRatio)
                {
                    // image ratio is 16:10 and canvas is more square so it must be centered on y + height must be adjusted
                    x = 0;
                    y = (canvasHeight - (canvasWidth / sizeRatio)) / 2f;
                    width = canvasWidth;
                    height = canvasHeight - (y * 2);
                }
                else
                {
                    // image ratio is 5:4 and canvas is more widescreen so it must be centered on x + width must be adjusted
                    x = ((float)canvasWidth - ((float)canvasHeight * sizeRatio)) / 2f;
                    y = 0;
                    width = canvasWidth - (x * 2);
                    height = canvasHeight;
                }
            }

            return new RectangleF(x, y, width, height);
        }

        /// <summary>
        /// Helper function to convert RectangleF to simple Rectangle.
        /// </summary>
        /// <param name="rectF">RectangleF.</param>
        /// <returns>Rectangle.</returns>
        public static Rectangle RectF2Rect(RectangleF rectF)
        {
            // Math.Round rounds halves to even, so 187.5 becomes 188 and 2.5 becomes 2. Each value
            // is rounded on its own.
            return new Rectangle((int)Math.Round(rectF.X, 0), (int)Math.Round(rectF.Y, 0), (int)Math.Round(rectF.Width, 0), (int)Math.Round(rectF.Height, 0));
        }
    }
}
