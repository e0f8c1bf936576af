/*
 * Tells what kind of item a fetched URL is from its address and its Content-Type: a robots.txt
 * file, a page, an image, or unknown.
 */
using System;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.Spider
{
    public static class PageTypeDetector
    {
        public static EnumPageType GetPageType(Uri uri, string contentType)
        {
            if (uri != null && uri.AbsolutePath.Equals("/robots.txt", StringComparison.OrdinalIgnoreCase))
                return EnumPageType.RobotsTxt;
            if (string.IsNullOrEmpty(contentType))
                return EnumPageType.Unknown;
            if (HttpFetcher.IsContentTypeHtml(contentType))
                return EnumPageType.Page;
            if (HttpFetcher.IsContentTypeImg(contentType))
                return EnumPageType.Image;
            return EnumPageType.Unknown;
        }
    }
}
