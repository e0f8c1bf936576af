/*
 * The picture formats the image tools know. The upper-case names that the image optimizer views
 * use (JPEG, PNG, WEBP, UNKNOWN) stand for the same values.
 */
namespace BrameVel.BL.Helpers
{
    public enum ImageType
    {
        Unknown,
        Jpeg,
        Png,
        Gif,
        Bitmap,
        Tiff,
        WebP,
        Svg,

        UNKNOWN = Unknown,
        JPEG = Jpeg,
        PNG = Png,
        WEBP = WebP,
        Webp = WebP
    }
}
