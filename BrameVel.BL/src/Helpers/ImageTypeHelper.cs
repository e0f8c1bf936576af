/*
 * Maps between image types, MIME content types, file extensions and display names, using one fixed
 * extension list per type. The first entry of each list is the default extension, and all lists
 * are checked against lowercase input. Each method is a standalone switch over ImageType. Unknown
 * and other unlisted values throw NotImplementedException everywhere except in
 * GetImageFormatFromContentType, which returns Unknown for anything it doesn't recognise.
 */
using System.Linq;

namespace BrameVel.BL.Helpers
{
    public static class ImageTypeHelper
    {
        /// <summary>
        /// Entries are lowercase and include the leading dot. Element 0 is what GetDefaultExtension
        /// returns, so reordering an array changes the default extension for that type.
        /// </summary>
        private static readonly string[] commonEstensionsJpeg = new[] { ".jpg", ".jpeg", ".jpe", ".jif", ".jfif", ".jfi" };
        private static readonly string[] commonEstensionsPng = new[] { ".png" };
        private static readonly string[] commonEstensionsGif = new[] { ".gif" };
        private static readonly string[] commonEstensionsBitmap = new[] { ".bmp" };
        private static readonly string[] commonEstensionsTiff = new[] { ".tif", ".tiff" };
        private static readonly string[] commonEstensionsWebP = new[] { ".webp" };
        private static readonly string[] commonEstensionsSvg = new[] { ".svg" };

        /// <summary>
        /// Returns element 0 of the type's list, so Jpeg gives ".jpg" and Tiff gives ".tif".
        /// Unknown throws.
        /// </summary>
        public static string GetDefaultExtension(ImageType imgType)
        {
            switch (imgType)
            {
                case ImageType.Jpeg:
                    return commonEstensionsJpeg[0];
                case ImageType.Png:
                    return commonEstensionsPng[0];
                case ImageType.Gif:
                    return commonEstensionsGif[0];
                case ImageType.Bitmap:
                    return commonEstensionsBitmap[0];
                case ImageType.Tiff:
                    return commonEstensionsTiff[0];
                case ImageType.WebP:
                    return commonEstensionsWebP[0];
                case ImageType.Svg:
                    return commonEstensionsSvg[0];

                default:
                    throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// Matching is exact after lowercasing, so the dot is required. ".JPEG" matches for Jpeg,
        /// but "jpeg" without a dot does not.
        /// </summary>
        public static bool IsExtensionUsual(string extension, ImageType imgType)
        {
            // Calling ToLowerInvariant on a null extension throws NullReferenceException before
            // the switch runs.
            extension = extension.ToLowerInvariant();
            switch (imgType)
            {
                case ImageType.Jpeg:
                    // The arrays hold no nulls, so FirstOrDefault returns null only when nothing
                    // matched.
                    return commonEstensionsJpeg.FirstOrDefault(x => x == extension) != null;
                case ImageType.Png:
                    return commonEstensionsPng.FirstOrDefault(x => x == extension) != null;
                case ImageType.Gif:
                    return commonEstensionsGif.FirstOrDefault(x => x == extension) != null;
                case ImageType.Bitmap:
                    return commonEstensionsBitmap.FirstOrDefault(x => x == extension) != null;
                case ImageType.Tiff:
                    return commonEstensionsTiff.FirstOrDefault(x => x == extension) != null;
                case ImageType.WebP:
                    return commonEstensionsWebP.FirstOrDefault(x => x == extension) != null;
                case ImageType.Svg:
                    return commonEstensionsSvg.FirstOrDefault(x => x == extension) != null;

                default:
                    throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// Null gives Unknown rather than throwing.
        /// </summary>
        public static ImageType GetImageFormatFromContentType(string contentType)
        {
            if (contentType == null)
                return ImageType.Unknown;

            // ToLower uses the current culture, unlike the invariant lowercasing in
            // IsExtensionUsual. Only exact strings match, so a value with parameters such as
            // "image/png; q=1" gives Unknown.
            switch (contentType.ToLower())
            {
                case "image/bmp":
                    return ImageType.Bitmap;
                case "image/gif":
                    return ImageType.Gif;
                case "image/tiff":
                    return ImageType.Tiff;
                case "image/webp":
                    return ImageType.WebP;
                case "image/jpeg":
                    return ImageType.Jpeg;
                case "image/png":
                    return ImageType.Png;
                case "image/svg+xml":
                    return ImageType.Svg;

                default:
                    return ImageType.Unknown;
            }
        }

        /// <summary>
        /// Jpeg, Png and WebP stay as they are, while Gif, Bitmap and Tiff become Png. Svg throws
        /// here even though the other methods accept it.
        /// </summary>
        public static ImageType GetDefaultOptimizationType(ImageType origType)
        {
            switch (origType)
            {
                case ImageType.Jpeg:
                    return ImageType.Jpeg;
                case ImageType.Png:
                    return ImageType.Png;
                case ImageType.Gif:
                    return ImageType.Png;
                case ImageType.Bitmap:
                    return ImageType.Png;
                case ImageType.Tiff:
                    return ImageType.Png;
                case ImageType.WebP:
                    return ImageType.WebP;

                default:
                    throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// Names are uppercase except "WebP". Unknown throws.
        /// </summary>
        public static string GetFormatName(ImageType origType)
        {
            switch (origType)
            {
                case ImageType.Bitmap:
                    return "BMP";
                case ImageType.Gif:
                    return "GIF";
                case ImageType.Tiff:
                    return "TIFF";
                case ImageType.Jpeg:
                    return "JPEG";
                case ImageType.Png:
                    return "PNG";
                case ImageType.WebP:
                    return "WebP";
                case ImageType.Svg:
                    return "SVG";

                default:
                    throw new System.NotImplementedException();
            }
        }
    }
}
