/*
 * Stands in for Magick.NET.SystemDrawing, which no package registry serves. ToBitmap turns a
 * decoded 8-bit image into a GDI+ Bitmap: the image is written out as PNG, which keeps its
 * alpha channel, and read back into a Bitmap that owns its pixels, so no stream stays open.
 */
using System.Drawing;
using System.IO;

namespace ImageMagick
{
    public static class IMagickImageExtensions
    {
        public static Bitmap ToBitmap(this IMagickImage<byte> self)
        {
            using (var ms = new MemoryStream())
            {
                self.Write(ms, MagickFormat.Png);
                ms.Position = 0;
                using (var png = new Bitmap(ms))
                {
                    return new Bitmap(png);
                }
            }
        }
    }
}
