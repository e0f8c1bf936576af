/*
 * Describes one image by URI, optionally backed by its crawled image page, from which it copies
 * size and dimensions and reads status and crawl state on demand.
 */
using System;
using System.Net;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Helper;

namespace BrameVel.BL.Images
{
    public class ImageResource
    {
        /// <summary>
        /// A null page is allowed for images referenced but never crawled; a page of any type other
        /// than Image throws ArgumentException.
        /// </summary>
        public ImageResource(Uri imgUri, CrawledPage imgPage)
        {
            Url = imgUri;
            if (imgPage != null)
            {
                if (imgPage.PageType != EnumPageType.Image)
                {
                    throw new ArgumentException("DEV: argument page PageType should be Image");
                }
                ImageItem = imgPage;
                Width = imgPage.Width;
                Height = imgPage.Height;
                ImgBytes = imgPage.ImgBytes;
            }
        }

        public Uri Url { get; private set; }
        public CrawledPage ImageItem { get; private set; }

        public int? Width { get; private set; }
        public int? Height { get; private set; }
        public int? ImgBytes { get; private set; }

        /// <summary>
        /// Yields null both when there is no crawled page and when the stored code is negative, so
        /// callers treat both cases as unknown.
        /// </summary>
        public int? StatusCodeInt
        {
            get
            {
                if (ImageItem == null)
                {
                    return null;
                }

                // VSPROD-254: exclude these artificial codes: MissingUrl, BannedUrl
                if ((int)ImageItem.StatusCode >= 0)
                {
                    return (int)ImageItem.StatusCode;
                }
                return null;
            }
        }

        public string StatusCodeText
        {
            get
            {
                if (ImageItem == null)
                {
                    return null;
                }

                // VSPROD-254: exclude these artificial codes: MissingUrl, BannedUrl
                if ((int)ImageItem.StatusCode >= 0)
                {
                    return HttpStatusCodeHelper.GetStatusCodeText(ImageItem.StatusCode);
                }
                return null;
            }
        }

        /// <summary>
        /// Unlike StatusCodeInt, this returns the raw code, negative values included.
        /// </summary>
        public HttpStatusCode? StatusCode
        {
            get
            {
                if (ImageItem == null)
                {
                    return null;
                }

                return ImageItem.StatusCode;
            }
        }

        /// <summary>
        /// With no crawled page, the localized out-of-session reason is reported instead.
        /// </summary>
        public string CrawlStatus
        {
            get
            {
                if (ImageItem == null)
                {
                    return LocStrings.NonExploredReasonOutOfSessionUrl;
                }

                return ImageItem.CrawlStatus;
            }
        }
    }
}
