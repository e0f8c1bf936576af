/*
 * Gives the grids an icon for each page type: an HTML page, an XML sitemap, robots.txt, an image,
 * and a grey question mark for a type that is not known. The icons are loaded once and shared.
 */
using System.Drawing;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Images;

namespace BrameVel.WinFormGui.Forms
{
    public static class PageTypeHelper
    {
        private static readonly Image pageIcon = ImgResources.Web_HTML_16x16;
        private static readonly Image sitemapIcon = Properties.Resources.XmlFile;
        private static readonly Image robotsTxtIcon = Properties.Resources.Robby_Stored_16;
        private static readonly Image imageIcon = ImgResources.Resource_Bitmap_16x16;
        private static readonly Image unknownIcon = ImgResources.question_mark_gray_16;

        public static Image GetBitmap(EnumPageType pageType)
        {
            switch (pageType)
            {
                case EnumPageType.Page:
                    return pageIcon;
                case EnumPageType.XmlSitemap:
                    return sitemapIcon;
                case EnumPageType.RobotsTxt:
                    return robotsTxtIcon;
                case EnumPageType.Image:
                    return imageIcon;
                default:
                    return unknownIcon;
            }
        }
    }
}
