/*
 * Converts between raw image bytes and GDI+ Bitmap objects. Decoding uses Magick.NET where the
 * platform supports it and the framework's Bitmap type converter otherwise, and bitmaps are
 * written back out as PNG bytes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.IO;
using ImageMagick;
using BrameVel.BL.Helpers;
using BrameVel.WinFormGui.Helpers;
using BrameVel.Spider.Helper;

namespace BrameVel.WinFormGui.Helpers
{
    public static class BitmapHelperWin
    {
        public static Bitmap GetBitmap(byte[] bytes, ImageType imageType)
        {
            Bitmap bmp = null;
            try
            {
                // On the Magick path WebP must be named explicitly; other formats are detected
                // from the bytes themselves.
                if (OSInfo.CanRunMagick)
                {
                    MagickImage img;
                    if (imageType == ImageType.Webp)
                        img = new MagickImage(bytes, MagickFormat.WebP);
                    else img = new MagickImage(bytes);

                    using (img)
                        bmp = img.ToBitmap();
                }
                else
                {
                    TypeConverter tc = TypeDescriptor.GetConverter(typeof(Bitmap));
                    // Fallback path through the framework type converter registered for Bitmap.
                    bmp = (Bitmap)tc.ConvertFrom(bytes);
                }

            }
            catch (Exception)
            {
            }
            // Null when decoding fails on either path, because every exception above is swallowed.
            return bmp;
        }

        public static byte[] GetImageByteArray(Bitmap bmp)
        {
            using (var ms = new MemoryStream())
            {
                // Always encodes as PNG, whatever format the bitmap was loaded from.
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                return ms.ToArray();
            }
        }


        public static Bitmap GetImageFromByteArray(this byte[] imageData)
        {
            // GDI+ needs the stream for the bitmap's lifetime; a MemoryStream holds nothing native.
            var ms = new MemoryStream(imageData);
            {
                return new Bitmap(ms);
            }
        }


    }
}
