/*
 * Represents one distinct image URI and the crawled image page behind it, if there is one. Width,
 * height and byte size are copied when it is built. Status, content type and crawl status are read
 * from the page each time. Without a page, a data URI gets a dummy page and is marked embedded.
 * Any other URI stays pageless, and then its status properties return null.
 */
using System;
using BrameVel.BL.Descriptors;
using BrameVel.BL.Filters;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Helper;
using BrameVel.BL.Helpers;

namespace BrameVel.BL.Images
{
  public class ImageResource
  {
    /// <summary>
    /// Throws ArgumentException for a page that is not image content; Compute only passes
    /// image-content pages or null.
    /// </summary>
    public ImageResource(Uri imgUri, CrawledPage imgPage)
    {
      this.Url = imgUri;
      if (imgPage != null)
      {
    if (imgPage.PageType != EnumPageType.Image)
      throw new ArgumentException("DEV: argument page PageType should be Image");

    this.ImageItem = imgPage;
    this.Width = imgPage.Width;
    this.Height = imgPage.Height;
    this.ImgBytes = imgPage.ImgBytes;
      }
      else
      {
    if (DataUri.IsDataUri(imgUri.AbsoluteUri))
    {
      CrawledPage cp = new DataUriDummyPage(imgUri.AbsoluteUri);
      ImageItem = cp;

      this.Embedded = true;
    }
      }
    }
    
    public Uri Url { get; private set; }
    
    public CrawledPage ImageItem { get; private set; }

    public int? Width { get; private set; }
    public int? Height { get; private set; }

    public int? ImgBytes { get; private set; }

    public bool Embedded { get; private set; }

    /// <summary>
    /// A negative status on the page is reported as unknown, just like a missing page.
    /// </summary>
    public int? StatusCodeInt
    {
      get
      {
    if (ImageItem == null)
      return default(int?);
    if ((int) ImageItem.StatusCode >= 0)
      return (int) ImageItem.StatusCode;
    return default(int?);
      }
    }

    public string StatusCodeText
    {
      get
      {
    if (ImageItem == null)
      return null;
    if ((int) ImageItem.StatusCode >= 0)
      return HttpStatusCodeHelper.GetStatusCodeText(ImageItem.StatusCode);
    return null;
      }
    }


    public System.Net.HttpStatusCode? StatusCode
    {
      get
      {
    return ImageItem == null ? default(System.Net.HttpStatusCode?) : ImageItem.StatusCode;
      }
    }

    /// <summary>
    /// A pageless image reports the out-of-session reason.
    /// </summary>
    public string CrawlStatus
    {
      get
      {
    if (ImageItem == null)
      return LocStrings.NonExploredReasonOutOfSessionUrl;
    return ImageItem.CrawlStatus;
      }
    }

    public string ContentType
    {
      get
      {
    return ImageItem?.ContentType;
      }
    }

    /// <summary>
    /// Requires a page with an OK-like status that is not truncated and has non-zero content and
    /// image bytes. WebP is allowed only when OSInfo.CanRunMagick is true, and SVG is never
    /// allowed.
    /// </summary>
    public bool CanAttemptOptimization
    {
      get
      {
        if (ImageItem == null)
          return false;

        if (!HttpFetcher.IsOKLikeResponse(ImageItem.StatusCode))
          return false;

        if (ImageItem.Truncated)
          return false;

        if (ImageItem.Bytes == 0)
          return false;

        if (!ImageItem.ImgBytes.HasValue || ImageItem.ImgBytes.Value == 0)
          return false;

        var imageType = ImageTypeHelper.GetImageFormatFromContentType(this.ContentType);
        if (imageType == ImageType.WebP && !OSInfo.CanRunMagick)
        {
          return false;
        }
        else if (imageType == ImageType.Svg)
        {
          return false;
        }

        return true;
      }
    }
    /// <summary>
    /// Returns null when there is no page or the page has no content.
    /// </summary>
    public byte[] GetImgBytes()
    {
      var existingPage = ImageItem;
      if (existingPage != null)
      {
        var contents = existingPage.GetContentBytes();

        if (contents != null)
        {
          return contents;
        }
      }
      return null;
    }

  }
}
