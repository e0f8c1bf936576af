/*
 * The image lists the image finder fills: all images, images without alt text, pointing to a URL
 * with an HTTP issue, without width/height, with width/height that differ from the picture's, or
 * hosted on other domains.
 */
namespace BrameVel.BL.Images
{
    public enum ImgsFilterEnum
    {
        [ImgsFilterEnumLocalizedDescription(ImgsFilterEnum.All)]
        All,
        [ImgsFilterEnumLocalizedDescription(ImgsFilterEnum.NoAlt)]
        NoAlt,
        [ImgsFilterEnumLocalizedDescription(ImgsFilterEnum.PointingToHttpIssue)]
        PointingToHttpIssue,
        [ImgsFilterEnumLocalizedDescription(ImgsFilterEnum.NoWidthHeight)]
        NoWidthHeight,
        [ImgsFilterEnumLocalizedDescription(ImgsFilterEnum.NonMatchingWidthHeight)]
        NonMatchingWidthHeight,
        [ImgsFilterEnumLocalizedDescription(ImgsFilterEnum.ExternalImages)]
        ExternalImages,
        PointingToHttpStatusIssue = PointingToHttpIssue
    }
}
