/*
 * Renders a page loaded in a WebBrowser to bitmaps, stores thumbnails through the application's
 * DBBuilder, and marks screen folds and pixel rulers on screenshots. GetHtmlSize measures the
 * page, and GetMiniature either draws it at full page size and scales it down or draws it straight
 * into the thumbnail size. DrawFolds outlines, for each resTable entry, the top-left part of the
 * page a window of that size shows and labels it with its Perc value. DrawRulers adds ticks every
 * 10 page pixels along the top and left edges. Both map page pixels through the same zoom, reduced
 * when the draw rectangle is narrower than the shot.
 */
namespace BrameVel.WinFormGui.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using BrameVel.Spider.DB;
    using BrameVel.Spider.DB.Entities;
    using BrameVel.WinFormGui.ObjectModel;

    /// <summary>
    /// Helper to capture and store site page images.
    /// </summary>
    public static class ScreenCapturer
    {
        /// <summary>
        /// Returns size of image that corresponds to zoom factor.
        /// </summary>
        /// <param name="oSize">Original size.</param>
        /// <param name="zoomPerc">Zoom factor.</param>        
        /// <returns>Zoomed size.</returns>
        public static Size GetZoomedSize(Size oSize, float zoomPerc)
        {
            // Each side is multiplied and rounded half to even on its own: 1410x850 at 0.5 gives
            // 705x425, and 1235 at 0.5 (617.5) gives 618.
            return new Size
            {
                Width = (int)Math.Round(oSize.Width * zoomPerc, 0),
                Height = (int)Math.Round(oSize.Height * zoomPerc, 0)
            };
        }

        /// <summary>
        /// Returns size of image that corresponds to zoom factor.
        /// </summary>
        /// <param name="oSize">Original size.</param>
        /// <param name="zoomPerc">Zoom factor.</param>        
        /// <returns>Zoomed size.</returns>
        public static SizeF GetZoomedSizeF(Size oSize, float zoomPerc)
        {
            // Values are rounded to whole numbers but kept as floats. For example, 970x510 at 0.25
            // gives 242 and 128, because 242.5 rounds down to even and 127.5 rounds up.
            SizeF rv = default(Size);
            rv.Width = (float)Math.Round(oSize.Width * zoomPerc);
            rv.Height = (float)Math.Round(oSize.Height * zoomPerc);
            return rv;
        }

        /// <summary>
        /// Calculates minimal size of html rectangle which will show html without scroll bars.
        /// </summary>
        /// <param name="holder">Window inside which WebBrowser is put.</param>
        /// <param name="browser">WebBrowser.</param>
        /// <param name="minWidth">Minimal width of resulting HTML image.</param>
        /// <returns>Size.</returns>
        public static Size GetHtmlSize(Control holder, WebBrowser browser, int minWidth)
        {
            HtmlDocument doc = browser.Document;
            if (doc == null)
            {
                return Size.Empty;
            }

            // Size.Empty is returned when there is no document or no HTML element.
            HtmlElementCollection col = doc.GetElementsByTagName("HTML");

            if (col == null || col.Count == 0)
            {
                return Size.Empty;
            }

            // resize to minumum size
            holder.ClientSize = new Size(minWidth, 1);
            // The holder was just shrunk to minWidth by 1 pixel, so the scroll rectangles read
            // below describe the content at that width rather than at the previous window size.
            // The holder is left at that size when this method returns.
            browser.Invalidate();

            // get full size
            Size size = col[0].ScrollRectangle.Size;

            // we will check also body element
            if (doc.Body != null)
            {
                // The larger of the HTML and BODY scroll sizes is taken on each axis separately,
                // so the result can pair the width of one element with the height of the other.
                Size size2 = doc.Body.ScrollRectangle.Size;
                if (size2.Width > size.Width)
                {
                    size.Width = size2.Width;
                }

                if (size2.Height > size.Height)
                {
                    size.Height = size2.Height;
                }
            }

            return size;
        }

        /// <summary>
        /// Calculates size of miniature from size of full image and zoom ratio.
        /// </summary>
        /// <param name="size">Size of miniature.</param>
        /// <param name="htmlFullSize">Size of html from which we are drawing.</param>
        /// <param name="browser">WebBrowser.</param>   
        /// <param name="fromFullSize">Bitmap is drawn using full browser before calling this function.</param>     
        /// <returns>Bitmap.</returns>
        public static Bitmap GetMiniature(Size size, Size htmlFullSize, WebBrowser browser, bool fromFullSize = true)
        {
            // The caller owns the returned bitmap. A zero or negative thumbnail size makes the
            // Bitmap constructor throw.
            Rectangle destRectangle = new Rectangle(0, 0, size.Width, size.Height);

            Bitmap myBitmap = new Bitmap(size.Width, size.Height);

            // With fromFullSize, the whole page is rendered at htmlFullSize into a temporary
            // bitmap, which is disposed at the end of the using block, and then scaled into the
            // thumbnail. A 1200x3000 page into 300x750 is a 0.25 reduction on both axes. Otherwise
            // the browser draws straight into the thumbnail rectangle without scaling.
            if (fromFullSize)
            {
                Rectangle fullRectangle = new Rectangle(0, 0, htmlFullSize.Width, htmlFullSize.Height);

                using (Bitmap fullBitmap = new Bitmap(htmlFullSize.Width, htmlFullSize.Height))
                {
                    browser.DrawToBitmap(fullBitmap, fullRectangle);
                    using (Graphics g = Graphics.FromImage(myBitmap))
                    {
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                        g.DrawImage(fullBitmap, destRectangle, fullRectangle, GraphicsUnit.Pixel);
                    }
                }
            }
            else
            {
                browser.DrawToBitmap(myBitmap, destRectangle);
            }            

            return myBitmap;
        }

        /// <summary>
        /// Stores image to database.
        /// </summary>
        /// <param name="bitmap">Image.</param>
        /// <param name="size">Size of miniature.</param>
        /// <param name="htmlFullSize">Size of html from which is drawn.</param>
        /// <param name="uri">Page href.</param>        
        /// <param name="fetchTIme">Time needed to fetch the page.</param>
        /// <returns>Latest inserted record.</returns>
        public static PageScreenshot StoreMiniature(Bitmap bitmap, Size size, Size htmlFullSize, Uri uri, TimeSpan fetchTIme)
        {
            // Storage is delegated to the DBBuilder held by TheApp.Instance, and the record it
            // returns is passed back unchanged.
            DBBuilder schema = TheApp.Instance.TheDbBuilder;
            return schema.StoreBitmap(bitmap, size, htmlFullSize, uri, fetchTIme);
        }        

        /// <summary>
        /// Draw before and after colors on drawn bitmap.
        /// </summary>
        /// <param name="myBitmap">Drawed bitmap.</param>
        /// <param name="zoomPerc">Zoom of image.</param>
        /// <param name="drawRect">Region of image.</param>
        /// <param name="htmlFullSize">Size of Html page.</param>
        public static void DrawFolds(Bitmap myBitmap, float zoomPerc, RectangleF drawRect, Size htmlFullSize)
        {
            using (Graphics g = Graphics.FromImage(myBitmap))
            {
                Size shot = myBitmap.Size;
                SizeF shotSize = new SizeF(shot.Width, shot.Height);
                // Folds are drawn before rulers, so ruler ticks land on top of fold lines and
                // labels. The bitmap's own size is the shot size, so the zoom is corrected only
                // when drawRect is narrower than the bitmap.
                DrawFolds(g, resTable, zoomPerc, drawRect, shotSize, Color.Red);
                DrawRulers(g, zoomPerc, drawRect, shotSize, htmlFullSize);
            }
        }

        /// <summary>
        /// Helper method to draw one set of values.
        /// </summary>
        /// <param name="g">Graphics device.</param>
        /// <param name="folds">List of sizes.</param>
        /// <param name="zoomPerc">Zoom percentage.</param>
        /// <param name="drawRect">Rectangle where image is drawn.</param>
        /// <param name="shotSize">Size of screenshot.</param>
        /// <param name="foldColor">Color of fold.</param>
        public static void DrawFolds(Graphics g, SizeUsage[] folds, float zoomPerc, RectangleF drawRect, SizeF shotSize, Color foldColor)
        {
            // A null or empty table draws nothing.
            if (folds == null || folds.Length == 0)
            {
                return;
            }

            // correct zoom if we are drawn on smaller bitmap
            if (drawRect.Width < shotSize.Width)
            {
                // When the image is drawn narrower than the shot, the zoom is scaled by the same
                // ratio: shot 1000 wide, drawRect 500 wide and zoom 0.5 give 0.25. Only widths are
                // compared, and the height uses the same factor.
                float cr = drawRect.Width / (float)shotSize.Width;
                zoomPerc = zoomPerc * cr;
            }

            // if resulting screenshot is less then size of screen then this values are maybe not correct            
            float X = drawRect.X;
            float Y = drawRect.Y;
            Color rc = GetContrastColor(foldColor);

            using (System.Drawing.Pen pen = new Pen(foldColor))
            {
                using (Brush brush = new SolidBrush(foldColor))
                {
                    using (Brush brush2 = new SolidBrush(rc))
                    {
                        using (Font font = new Font(FontFamily.GenericSansSerif, 6f))
                        {
                            foreach (SizeUsage fold in folds)
                            {
                                // Entries with an int.MaxValue width, such as the last resTable
                                // entry, are skipped and get no line or label.
                                if (fold.Size.Width == int.MaxValue)
                                {
                                    continue;
                                }

                                SizeF size = GetZoomedSizeF(fold.Size, zoomPerc);

                                float y1 = drawRect.Y + size.Height; 
                                float x1 = drawRect.X + size.Width;

                                // The horizontal line runs from the left edge to x1 at the fold's
                                // height, and the vertical line runs from the top edge down to y1.
                                // Together they trace the bottom and right sides of a window
                                // anchored at the image's top-left. At zoom 0.25 the 970x510 entry
                                // ends at drawRect.X + 242, drawRect.Y + 128.
                                g.DrawLine(pen, drawRect.X, y1, x1, y1);
                                g.DrawLine(pen, x1, drawRect.Y, x1, y1);

                                // Perc is formatted with the current culture and followed by a
                                // percent sign, e.g. 90%.
                                string txtRes = fold.Perc.ToString() + "%"; 
                                SizeF txtResSize = g.MeasureString(txtRes, font);

                                // The same label is placed twice: on the top edge centered on the
                                // vertical line, and on the left edge centered on the horizontal
                                // line. Each gets a box filled in the fold color with text in the
                                // contrast color.
                                RectangleF txtHResSizeRect = new RectangleF(size.Width - (txtResSize.Width / 2) + X, Y, txtResSize.Width, txtResSize.Height);
                                RectangleF txtVResSizeRect = new RectangleF(X, size.Height - (txtResSize.Height / 2) + Y, txtResSize.Width, txtResSize.Height);

                                g.FillRectangle(brush, txtHResSizeRect);
                                g.FillRectangle(brush, txtVResSizeRect);

                                g.DrawString(txtRes, font, brush2, txtHResSizeRect);
                                g.DrawString(txtRes, font, brush2, txtVResSizeRect);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns contrast color to line and bg.
        /// </summary>
        /// <param name="color">Color.</param>
        /// <returns>Color.</returns>
        static Color GetContrastColor(Color color)
        {
            int d = 0;

            // http://stackoverflow.com/questions/1855884/determine-font-color-based-on-background-color

            // Counting the perceptive luminance - human eye favors green color...
            double luminance = 1 - (((0.299 * color.R) + (0.587 * color.G) + (0.114 * color.B)) / 255);

            // Weighted brightness is inverted, so 0.5 and above means a dark color. Pure red gives
            // 1 - 0.299 = 0.701 and therefore white text, which is what the red folds from
            // DrawFolds get.
            if (luminance < 0.5)
            {
                d = 0; // bright colors - black font
            }
            else
            {
                d = 255; // dark colors - white font
            }

            // Three components give a fully opaque gray, here either black or white.
            return Color.FromArgb(d, d, d);
        }

        /// <summary>
        /// Draw rulers on the edges of image.
        /// </summary>
        /// <param name="g">Graphics device.</param>
        /// <param name="zoomPerc">Zoom percentage.</param>
        /// <param name="drawRect">Rectangle where image is drawn.</param>
        /// <param name="shotSize">Size of screenshot.</param>
        /// <param name="htmlFullSize">Actual size of web page.</param>
        public static void DrawRulers(Graphics g, float zoomPerc, RectangleF drawRect, SizeF shotSize, Size htmlFullSize)
        {
            // correct zoom if we are drawn on smaller bitmap
            if (drawRect.Width < shotSize.Width)
            {
                // This is the same zoom correction as in DrawFolds, so ticks and fold lines share
                // one scale for a given drawRect and shot size.
                float cr = drawRect.Width / (float)shotSize.Width;
                zoomPerc = zoomPerc * cr;
            }

            // if resulting screenshot is less then size of screen then this values are maybe not correct            
            float X = drawRect.X;
            float Y = drawRect.Y;

            using (Font font = new Font(FontFamily.GenericSansSerif, 6f))
            {
                // Tick lengths scale with the zoom just as positions do; at zoom 0.5, ordinary
                // ticks are 5 pixels long.
                float lpp = 10f * zoomPerc;
                float lpp50 = 25f * zoomPerc;
                float lpp100 = 20f * zoomPerc;

                // One tick every 10 page pixels runs down the left edge up to the page height.
                // Multiples of 100 get lpp100 and other multiples of 50 get lpp50; the 100 test
                // comes first because every multiple of 100 is also a multiple of 50. A zero
                // height draws no ticks.
                for (int i = 0; i < htmlFullSize.Height; i = i + 10)
                {
                    float size = lpp;
                    if (i % 100 == 0)
                    {
                        size = lpp100;
                    }
                    else if (i % 50 == 0)
                    {
                        size = lpp50;
                    }

                    // Page pixel i maps to i * zoom image pixels below the top, so i = 100 at zoom
                    // 0.5 lands 50 pixels below drawRect.Y.
                    float onePerc = i * zoomPerc;

                    float y1 = onePerc + Y;
                    g.DrawLine(Pens.Black, X, y1, X + size, y1);
                }

                // The same scheme runs along the top edge for the page width, with ticks pointing
                // down from Y.
                for (int i = 0; i < htmlFullSize.Width; i = i + 10)
                {
                    float size = lpp;
                    if (i % 100 == 0)
                    {
                        size = lpp100;
                    }
                    else if (i % 50 == 0)
                    {
                        size = lpp50;
                    }

                    float onePerc = i * zoomPerc;

                    float x1 = onePerc + X;
                    g.DrawLine(Pens.Black, x1, Y, x1, Y + size);
                }
            }
        }

        /// <summary>
        /// Approximate resolution capabilities of monitors.
        /// </summary>
        public static SizeUsage[] resTable = new SizeUsage[] 
        {
            new SizeUsage { Perc = 99, Size = new Size(600, 340) },
            new SizeUsage { Perc = 98, Size = new Size(750, 365) }, 
            new SizeUsage { Perc = 95, Size = new Size(820, 440) },
            new SizeUsage { Perc = 90, Size = new Size(970, 510) },
            new SizeUsage { Perc = 80, Size = new Size(1000, 550) },
            new SizeUsage { Perc = 70, Size = new Size(1020, 570) },
            new SizeUsage { Perc = 60, Size = new Size(1045, 600) },
            new SizeUsage { Perc = 50, Size = new Size(1235, 620) },
            new SizeUsage { Perc = 40, Size = new Size(1250, 650) },
            new SizeUsage { Perc = 30, Size = new Size(1260, 710) },
            new SizeUsage { Perc = 20, Size = new Size(1270, 790) },
            new SizeUsage { Perc = 10, Size = new Size(1410, 850) },
            new SizeUsage { Perc = 9 , Size = new Size(int.MaxValue, int.MaxValue) }              
        };
    }

    /// <summary>
    /// Size for one screen resolution.
    /// </summary>
    public class SizeUsage
    {
        /// <summary>
        /// Gets or sets window percentage (how much of window is visible).
        /// </summary>
        public int Perc { get; set; }

        /// <summary>
        /// Gets or sets size in pixels of such window.
        /// </summary>
        public global::System.Drawing.Size Size { get; set; }
    }
}
