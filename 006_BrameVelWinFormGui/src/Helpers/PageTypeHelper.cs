/*
 * Chooses the icon that page grids show for the type of a crawled resource: a web page, an image,
 * an XML sitemap or a robots.txt file, and a grey question mark for a type that is not known.
 */
using System.Drawing;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Images;

namespace BrameVel.WinFormGui.Helpers
{
    public static class PageTypeHelper
    {
        /// <summary>
        /// Read from the resources once and shared by every grid cell.
        /// </summary>
        private static readonly Image pageIcon = ImgResources.Web_HTML_16x16;
        private static readonly Image imageIcon = ImgResources.Resource_Bitmap_16x16;
        private static readonly Image sitemapIcon = ImgResources.SitemapBase.ToBitmap();
        private static readonly Image robotsTxtIcon = ImgResources.no_entry_16;
        private static readonly Image unknownIcon = ImgResources.question_mark_gray_16;

        public static Image GetBitmap(EnumPageType pageType)
        {
            switch (pageType)
            {
                case EnumPageType.Page:
                    return pageIcon;
                case EnumPageType.Image:
                    return imageIcon;
                case EnumPageType.XmlSitemap:
                    return sitemapIcon;
                case EnumPageType.RobotsTxt:
                    return robotsTxtIcon;
                default:
                    return unknownIcon;
            }
        }
    }
}
