/*
 * Audits images across crawled pages. Pages crawled as image content become image resources keyed
 * by their full URI. Image tags are pulled from canonical, explored HTML pages. Compute runs in
 * three passes. The first pass walks the pages and groups the tags. The second walks each distinct
 * image URI to attach its ImageResource, sort it by status code and feed the size histogram. The
 * third collects per-page issues and filter matches. Everything is built in locals and assigned to
 * the properties only at the end, so a run cut short by Abort leaves the earlier results
 * untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrameVel.BL.Breakdown;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Helper;
using BrameVel.BL.Descriptors;
using HtmlAgilityPack;
using BrameVel.Spider.DB;
using BrameVel.BL.Histogram;
using BrameVel.BL.Filters;
using BrameVel.BL.Links;
using BrameVel.BL.Helpers;

namespace BrameVel.BL.Images
{
  /// <summary>
  /// Neither the abort flag nor the stop flag is ever reset, so once set it also cuts short every
  /// later Compute call on the same instance.
  /// </summary>
  public class ImageFinder
  {
    public const int DefaultImageSizeLimitKB = 150;

    /// <summary>
    /// Checked at the top of each page iteration; when set, Compute returns at once without
    /// publishing anything.
    /// </summary>
    private bool aborted = false;

    /// <summary>
    /// When set, the page loop breaks but the partial results are still published. The check runs
    /// only after a page that passed the HTML filters.
    /// </summary>
    bool processingStopped;

    /// <summary>
    /// Holds every crawled image page plus every image URI referenced by a tag, each once.
    /// </summary>
    public Dictionary<System.Uri, ImageResource> DicImgResources { get; private set; }
    public event EventHandler<ImageFinderProgressionEventArgs> PercentageChanged;

    /// <summary>
    /// The cast only works because Compute builds its launcher with
    /// ProgressionEventArgsImageFinderBuilder; any other builder would make it throw
    /// InvalidCastException. The handler is copied to a local so an unsubscribe between the null
    /// check and the call cannot null it.
    /// </summary>
    protected virtual void OnPercentageChanged(ProgressionEventArgs e, int nrImgTagsFound)
    {
      var imageFinderArgs = (ImageFinderProgressionEventArgs)e;
      imageFinderArgs.ImgTagsFoundCount = nrImgTagsFound;

      var handler = PercentageChanged;
      if (handler != null)
    handler(this, imageFinderArgs);
    }
    /// <summary>
    /// One entry per tag occurrence with a resolvable URI, in page order, so the same image on two
    /// pages appears twice.
    /// </summary>
    public List<ImgDescriptor> ImagesFound { get; set; }

    /// <summary>
    /// Pages whose tag list is non-empty, even if every tag in it was later skipped for lacking a
    /// URI.
    /// </summary>
    public List<CrawledPage> MatchingPages { get; set; }

    /// <summary>
    /// Eligible HTML pages with no tags; image pages and pages skipped by the filters land in
    /// neither list.
    /// </summary>
    public List<CrawledPage> NonMatchingPages { get; set; }

    /// <summary>
    /// Sorted by a culture-sensitive comparison of the URL strings.
    /// </summary>
    public List<ImageResource> UniqueImages { get; set; }

    ///<summary>Key is the absolute URI string of the image specified by each ImatTag</summary>
    public Dictionary<string, List<ImgDescriptor>> DicPagesByImage { get; set; }

    ///<summary>Key is the absolute URI string of the Page that each ImatTag is found in</summary>
    public Dictionary<string, List<ImgDescriptor>> DicImagesByPage { get; set; }

    ///<summary>Key is the domain name of the image URI specified by each ImatTag</summary>
    public Dictionary<string, List<ImgDescriptor>> DicImagesByDomain { get; set; }

    ///<summary>Key is the protocol of the image URI specified by each ImatTag</summary>
    public Dictionary<string, List<ImgDescriptor>> DicImagesByProtocol { get; set; }

    ///<summary>Key is the URL of each page that has image issues / or redirects, Value is the list of those images</summary>
    public Dictionary<string, List<ImageResource>> DicImgIssuesByPage { get; private set; }



    ///<summary>Key is the Status code category of each image URI</summary>
    public Dictionary<PageStatusCounters.StatusCodeEnum, List<ImgDescriptor>> DicImagesByStatusCode {
      get; private set;
    }

    ///<summary>Key is presence of non-empty alt attribute</summary>
    public Dictionary<bool, List<ImgDescriptor>> DicImagesByAltPresence { get; set; }

    ///<summary>Key is presence of non-empty title attribute</summary> 
    public Dictionary<bool, List<ImgDescriptor>> DicImagesByTitlePresence { get; set; }


    /// <summary>
    /// Every breakdown is rebuilt at the end of Compute from its matching dictionary, using the
    /// ImagesFound count as the total and six items per bucket.
    /// </summary>
    public DistributionBreakdown<string, ImgDescriptor> DistributionPagesByImage { get; set; }

    public DistributionBreakdown<string, ImgDescriptor> DistributionImagesByPage { get; set; }

    public DistributionBreakdown<string, ImgDescriptor> DistributionImagesByDomain { get; set; }

    public DistributionBreakdown<string, ImgDescriptor> DistributionImagesByProtocol { get; set; }

    public DistributionBreakdown<PageStatusCounters.StatusCodeEnum, ImgDescriptor> DistributionImagesByStatusCode { get; set; }

    public DistributionBreakdown<bool, ImgDescriptor> DistributionImagesByAltPresence { get; set; }

    public DistributionBreakdown<bool, ImgDescriptor> DistributionImagesByTitlePresence { get; set; }



    ///<summary>Key is the Image issue criteria, Value is the list of image tags matching it</summary>
    public Dictionary<ImgsFilterEnum, List<ImgDescriptor>> DicByFilterOption { get; private set; }

    /// <summary>
    /// Created in the constructor and recreated by Compute after its page loop, which then adds to
    /// it once per referenced crawled image with known bytes.
    /// </summary>
    public HistoBucketCollection<CrawledPage> BucketsCollKB { get; private set; }
    /// <summary>
    /// Image size limit in kilo bytes (1024)
    /// </summary>
    public int CriteriaImageSizeLimit { get; set; }

    public ImageFinder()
    {
      BucketsCollKB = new HistoBucketCollection<CrawledPage>(10, 500, 10, () => BLStrings.ImageFinder_ImageSizeInKB);
      CriteriaImageSizeLimit = DefaultImageSizeLimitKB;
    }

    /// <summary>
    /// Takes effect at the start of the next page iteration, not in the later passes.
    /// </summary>
    public void Abort()
    {
      aborted = true;
    }
    public bool Aborted
    {
      get
      {
    return aborted;
      }
    }

    public void StopProcessing()
    {
      processingStopped = true;
    }
    
    /// <summary>
    /// The buffer may be null; it is handed to each PageHolder unchanged.
    /// </summary>
    public void Compute(ICollection<CrawledPage> pagesList, PageContentsBuffer buffer = null)
    {
      // initialize lists & dictionaries
      var imagesFound = new List<ImgDescriptor>(); 
      var matchingPages = new List<CrawledPage>();
      var nonMatchingPages = new List<CrawledPage>();
      var dicPagesByImage = new Dictionary<Uri, List<ImgDescriptor>>();

      var dicImagesByPage = new Dictionary<string, List<ImgDescriptor>>(StringComparer.InvariantCulture);
      var dicImagesByDomain = new Dictionary<string, List<ImgDescriptor>>(StringComparer.InvariantCultureIgnoreCase);
      var dicImagesByProtocol = new Dictionary<string, List<ImgDescriptor>>(StringComparer.InvariantCultureIgnoreCase);
      var dicImagesByStatusCode = new Dictionary<PageStatusCounters.StatusCodeEnum, List<ImgDescriptor>>();
      var dicImagesByAltPresence = new Dictionary<bool, List<ImgDescriptor>>();
      var dicImagesByTitlePresence = new Dictionary<bool, List<ImgDescriptor>>();

      // Crawled image pages by full URI, used in the second pass to find the crawled page behind
      // each referenced image.
      var dicImgsByPageUrl = new Dictionary<Uri, CrawledPage>();
      var dicImgResource = new Dictionary<Uri, ImageResource>();

      var dicByFilterOption = new Dictionary<ImgsFilterEnum, List<ImgDescriptor>>();

      // initialize progression computing
      var imagFinderPERCbuilder = new ProgressionEventArgsImageFinderBuilder();
      // Evaluate returns null when no progress event is due.
      var progresLauncher = new ProgressiveLauncher(pagesList.Count, imagFinderPERCbuilder);

      //for each page
      foreach (CrawledPage p in pagesList)
      {
    // mechanism to abort process inside a cycle
    if (aborted)
      return;

    // evaluate the progression and launch the PercentageChanged event if needed
    var progresPercentage = progresLauncher.Evaluate();
    if (progresPercentage != null)
      OnPercentageChanged(progresPercentage, imagesFound.Count);

    // A later image page with the same full URI overwrites the earlier one; pages whose URI cannot
    // be built are skipped.
    if (p.PageType == EnumPageType.Image)
    {
      System.Uri pUri = p.GetPageFullUri();
      if (pUri == null)
      {
        continue;
      }
      dicImgsByPageUrl[pUri] = p;
      var iRes = new ImageResource(pUri, p);
      dicImgResource[pUri] = iRes;
    }
    else if ( p.PageType == EnumPageType.Unknown
      ||  p.PageType == EnumPageType.Page
    )
    {
      // pages images check

      // if response code not OK, skip
      if (!HttpFetcher.IsOKLikeResponse(p.StatusCode)) 
        continue;

      // if page content type is not html, skip  
      if (!HttpFetcher.IsContentTypeHtml(p.ContentType)) 
        continue;

      // Pages left unexplored as infinite or JavaScript links, and external ones below, contribute
      // no images.
      if (p.ExplorationReason == EnumExplorationReason.RobotsTxt
        || p.ExplorationReason == EnumExplorationReason.Sitemap
        ) continue;

      if (p.ExplorationReason == EnumExplorationReason.ExternalLink
        || p.ExplorationReason == EnumExplorationReason.ExternalImage
        ) continue;

      // Only canonical pages contribute images, so content reachable under several URLs is read
      // once.
      if (!p.IsCanonical)
        continue;


      // PageImages yields the page's parsed image descriptors.
      PageHolder pholder = new PageHolder() { Page = p, Buffer = buffer };

      PageImgsHolder imgHolder = pholder.PageImages;
      List<ImgDescriptor> imgs = imgHolder.Imgs;

      // A null list makes the comparison false, so the page counts as non-matching.
      if (imgs?.Count > 0)
      {
        matchingPages.Add(p);
        foreach (ImgDescriptor id in imgs)
        {
          // A tag without a resolved Url is kept only if it is embedded and its Src parses as an
          // absolute URI; unparseable or non-embedded ones are dropped.
          System.Uri srcUri = id.Url; 
          if (srcUri == null)
          {
            if (id.Embedded)
            {
              try
              {
                srcUri = new System.Uri(id.Src);
              }
              catch (UriFormatException)
              {
                continue;
              }
              catch (Exception)
              {
                throw;
              }
            }
            else
              continue;
          }

          if (srcUri == null)
          {
            continue;
          }
          // Only tags with a URI reach ImagesFound and the groupings.
          imagesFound.Add(id);

          //add to the Dictionary of URI, CrawledPage
          List<ImgDescriptor> lstImgsHoldByUri;
          // Groups each occurrence under its image URI; the same image used twice on one page
          // yields two entries.
          if (!dicPagesByImage.TryGetValue(srcUri, out lstImgsHoldByUri))
          {
            lstImgsHoldByUri = new List<ImgDescriptor>();
            dicPagesByImage[srcUri] = lstImgsHoldByUri;
          }
          lstImgsHoldByUri.Add(id);

          // prepare key
          string pageString = id.SourceUrl.ToString();

          // Stores the page's whole tag list, reassigned to the same list for each tag. It
          // therefore also holds tags that were skipped for having no URI.
          dicImagesByPage[pageString] = imgs;

          // add to Dictionary of Host, id
          // prepare key
          string domain = GetDomain(srcUri);

          // if given key exists, get list
          List<ImgDescriptor> domainPages;
          if (!dicImagesByDomain.TryGetValue(domain, out domainPages))
          {
            // if host not found, create list and add item
            domainPages = new List<ImgDescriptor>();
            dicImagesByDomain[domain] = domainPages;
          }

          // iff page found, add item to list
          domainPages.Add(id);

          // add to Dictionary of Protocol, id
          // prepare key
          string protocol = GetProtocol(srcUri);

          // if given key exists, get list
          List<ImgDescriptor> protocolPages;
          // Keys come from GetProtocol, so http and https images split into "HTTP" and "HTTPS".
          if (!dicImagesByProtocol.TryGetValue(protocol, out protocolPages))
          {
            // if protocol not found, create list and add item
            protocolPages = new List<ImgDescriptor>();
            dicImagesByProtocol[protocol] = protocolPages;
          }
          // iff page found, add item to list
          protocolPages.Add(id);

          // Null or empty counts as absent; a whitespace-only alt counts as present.
          bool alt = !string.IsNullOrEmpty(id.Alt);
          List<ImgDescriptor> altList;
          if (!dicImagesByAltPresence.TryGetValue(alt, out altList))
          {
            altList = new List<ImgDescriptor>();
            dicImagesByAltPresence[alt] = altList;
          }
          altList.Add(id);

          bool title = !string.IsNullOrEmpty(id.Title);
          List<ImgDescriptor> titleList;
          if (! dicImagesByTitlePresence.TryGetValue(title, out titleList))
          {
            titleList = new List<ImgDescriptor>();
            dicImagesByTitlePresence[title] = titleList;
          }
          titleList.Add(id);
        }
      }
      else
        nonMatchingPages.Add(p);
          

      // mechanism to allow stopping process inside a cycle
      if (processingStopped)
        break;
    }
      }

      if (aborted)
        return;

      // Page lists are published before the second pass, even if later steps throw.
      this.ImagesFound = imagesFound;
      this.MatchingPages = matchingPages;
      this.NonMatchingPages = nonMatchingPages;
      this.BucketsCollKB = new HistoBucketCollection<CrawledPage>(10, 500, 10, () => BLStrings.ImageFinder_ImageSizeInKB);

      #region add to Dictionary of Status Code, CrawledPage

      // Same grouping as dicPagesByImage, rekeyed by URI string; this becomes DicPagesByImage.
      var dic_image_relresource = new Dictionary<string, List<ImgDescriptor>>(StringComparer.InvariantCulture);

      foreach (Uri u in dicPagesByImage.Keys)
      {
    List<ImgDescriptor> imgHoldLst;
    imgHoldLst = dicPagesByImage[u];
    string uString = u.ToString();
    dic_image_relresource[uString] = imgHoldLst;

    // Found only when the image URI was itself crawled as image content.
    CrawledPage imgPage = null;
    // try to get status code, exists only for items explored
    dicImgsByPageUrl.TryGetValue(u, out imgPage);

    ImageResource imgRes;
    // Reuses the resource from the first pass, or creates one. For a data URI the constructor
    // gives it a dummy page.
    var exists = dicImgResource.TryGetValue(u, out imgRes);
    if (!exists)
    {
      imgRes = new ImageResource(u, imgPage);
      dicImgResource[u] = imgRes;
    }

    // A status is used only when a crawled image page exists, so data URIs and uncrawled images
    // fall under NonCrawled. The whole occurrence list is added, so a 404 image used on three
    // pages adds three tags to Status4xx.
    if (imgPage != null && imgRes.StatusCodeInt != null)
    {
      int statusCodeInt = imgRes.StatusCodeInt.Value;
      PageStatusCounters.StatusCodeEnum statusEnum = GetStatusEnum(statusCodeInt);
      AddByStatusCode(dicImagesByStatusCode, imgHoldLst, statusEnum);
    }
    else
    {
      AddByStatusCode(dicImagesByStatusCode, imgHoldLst, PageStatusCounters.StatusCodeEnum.NonCrawled);
    }

    // Sizes round up: 1500 bytes gives 1500/1024 ≈ 1.46, so 2 KB. Exactly 1024 bytes gives 1 KB.
    if (imgPage?.ImgBytes != null)
    {
      int imgKB = (int)Math.Ceiling(imgPage.ImgBytes.Value / 1024d);
      BucketsCollKB.AddItem(imgPage, imgKB, CriteriaImageSizeLimit);
    }

    // Links tags to their resource only for crawled images; the NonMatchingWidthHeight filter
    // depends on this link.
    if (imgPage != null && imgHoldLst != null)
    {
      foreach (ImgDescriptor item in imgHoldLst)
        item.ImgResource = imgRes;
    }
      }
      #endregion

      #region add to DicImgIssuesByPage

      // Collects, per source page URL, every resource with status 300 or above; a page using the
      // same broken image twice lists it twice.
      var dicImgIssues = new Dictionary<string, List<ImageResource>>(StringComparer.InvariantCulture);

      foreach (Uri u in dicImgResource.Keys)
      {
    var imgRes = dicImgResource[u];
    // Null means the resource has no page behind it or a negative status.
    if (imgRes.StatusCodeInt == null)
      continue;

    if (imgRes.StatusCodeInt.Value < 300)
      continue;

    // Skips crawled image pages that no analysed page references.
    if (!dicPagesByImage.ContainsKey(u))
      continue;

    var imgHolds = dicPagesByImage[u];
    foreach (var imgHold in imgHolds)
    {
      CrawledPage imgPage = imgHold.SourcePage;
      string pageUrl = imgPage.Url;
      List<ImageResource> lstImgs;
      if (!dicImgIssues.TryGetValue(pageUrl, out lstImgs))
      {
        lstImgs = new List<ImageResource>();
        dicImgIssues[pageUrl] = lstImgs;
      }
      lstImgs.Add(imgRes);
    }
      }

      #endregion


      // match by filters and add to filter dictionary
      // Distinct: an enum value with two names comes back twice.
      ImgsFilterEnum[] filters = ((ImgsFilterEnum[])Enum.GetValues(typeof(ImgsFilterEnum))).Distinct().ToArray();
      // Every filter gets a list, even an empty one, so later lookups never miss a key.
      foreach (ImgsFilterEnum f in filters)
      {
    dicByFilterOption[f] = new List<ImgDescriptor>();
      }

      // Each tag is tested against every filter, so the All list ends up equal to ImagesFound.
      foreach (var item in imagesFound)
      {
    foreach (var filter in filters)
    {
      var itsList = dicByFilterOption[filter];
      var matches = MatchFilter(item, filter);
      if (matches)
      {
        itsList.Add(item);
      }
    }
      }

      // evaluate progression and launch PercentageChanged event if needed
      if (!aborted && !processingStopped)
      {
    // A final progress event is sent only when the run was neither aborted nor stopped.
    var percentageDone = progresLauncher.Evaluate();
    if (percentageDone != null)
      OnPercentageChanged(percentageDone, imagesFound.Count);
      }

      // order list of unique images
      var imgFound = new List<ImageResource>(dicImgResource.Values);
      imgFound.Sort((x, y) => x.Url.ToString().CompareTo(y.Url.ToString()));


      // fill in data structures
      this.UniqueImages = imgFound;
      this.DicImgResources = dicImgResource;
      this.DicPagesByImage = dic_image_relresource;
      this.DicImagesByPage = dicImagesByPage;
      this.DicImagesByDomain = dicImagesByDomain;
      this.DicImagesByProtocol = dicImagesByProtocol;
      this.DicImgIssuesByPage = dicImgIssues;
      this.DicImagesByStatusCode = dicImagesByStatusCode;
      this.DicImagesByAltPresence = dicImagesByAltPresence;
      this.DicImagesByTitlePresence = dicImagesByTitlePresence;
      this.DicByFilterOption = dicByFilterOption;

      // The tag count is the common total for every breakdown.
      int totalCount = imagesFound.Count;
      int itemsPerBucket = 6;

      this.DistributionImagesByPage = new DistributionBreakdown<string, ImgDescriptor>(dicImagesByPage, totalCount, new Func<string, string>(k => k), itemsPerBucket);
      this.DistributionImagesByDomain = new DistributionBreakdown<string, ImgDescriptor>(dicImagesByDomain, totalCount, new Func<string, string>(k => k), itemsPerBucket);
      this.DistributionImagesByProtocol = new DistributionBreakdown<string, ImgDescriptor>(dicImagesByProtocol, totalCount, new Func<string, string>(k => k), itemsPerBucket);
      this.DistributionImagesByStatusCode = new DistributionBreakdown<PageStatusCounters.StatusCodeEnum, ImgDescriptor>(dicImagesByStatusCode, totalCount, new Func<PageStatusCounters.StatusCodeEnum, string>(k => k.ToString()), itemsPerBucket);
      this.DistributionPagesByImage = new DistributionBreakdown<string, ImgDescriptor>(dic_image_relresource, totalCount, new Func<string, string>(k => k), itemsPerBucket);
      this.DistributionImagesByAltPresence = new DistributionBreakdown<bool, ImgDescriptor>(dicImagesByAltPresence, totalCount, new Func<bool, string>(k => k.ToString()), itemsPerBucket);
      this.DistributionImagesByTitlePresence = new DistributionBreakdown<bool, ImgDescriptor>(dicImagesByTitlePresence, totalCount, new Func<bool, string>(k => k.ToString()), itemsPerBucket);

      // Runs only after every size has been added in the second pass.
      this.BucketsCollKB.ComputeValues();
    }

    /// <summary>
    /// Maps a code to its hundreds range, checking from the top down. For example 302 gives
    /// Status3xx, 404 gives Status4xx, 150 or 700 give Other, and 0 or below gives NonCrawled.
    /// </summary>
    static PageStatusCounters.StatusCodeEnum GetStatusEnum(int code)
    {
      var result = PageStatusCounters.StatusCodeEnum.NonCrawled;
      if (code >= 600)
      {
    result = PageStatusCounters.StatusCodeEnum.Other;
      }
      else if (code >= 500)
      {
    result = PageStatusCounters.StatusCodeEnum.Status5xx;
      }
      else if (code >= 400)
      {
    result = PageStatusCounters.StatusCodeEnum.Status4xx;
      }
      else if (code >= 300)
      {
    result = PageStatusCounters.StatusCodeEnum.Status3xx;
      }
      else if (code >= 200)
      {
    result = PageStatusCounters.StatusCodeEnum.Status2xx;
      }
      else if (code > 0)
      {
    result = PageStatusCounters.StatusCodeEnum.Other;
      }
      else if (code <= 0)
      {
    result = PageStatusCounters.StatusCodeEnum.NonCrawled;
      }
      return result;
    }

    /// <summary>
    /// Appends the whole tag list to the bucket for the code, creating the bucket on first use.
    /// </summary>
    private static void AddByStatusCode(Dictionary<PageStatusCounters.StatusCodeEnum, List<ImgDescriptor>> dicImagesByStatusCode, List<ImgDescriptor> imgTags, PageStatusCounters.StatusCodeEnum codeEnum)
    {
      List<ImgDescriptor> lstImg;

      var key = codeEnum;
      if (!dicImagesByStatusCode.TryGetValue(key, out lstImg))
      {
    lstImg = new List<ImgDescriptor>();
    dicImagesByStatusCode[key] = lstImg;
      }
      lstImg.AddRange(imgTags);
    }



    private static string GetDomain(System.Uri imgUri)
    {
      if (imgUri.Scheme == "data")
  return "DATA";
      return imgUri.GetLeftPart(System.UriPartial.Authority);
    }

    /// <summary>
    /// Known schemes map to fixed labels, and any other is upper-cased, so "ftp" gives "FTP".
    /// </summary>
    private static string GetProtocol(Uri uri)
    {
      string scheme = uri.Scheme;

      switch (scheme)
      {
    case "http":
      return "HTTP";
    case "https":
      return "HTTPS";
    case "data":
      return "DATA";
    case null:
      return "[null]";
    default:
      return scheme.ToUpperInvariant();
      }
    }


    /// <summary>
    /// Public so callers can test a single tag. NonMatchingWidthHeight needs ImgResource, which
    /// Compute sets only in its second pass.
    /// </summary>
    public static bool MatchFilter(ImgDescriptor descr, ImgsFilterEnum filter)
    {
      switch (filter)
      {
    case ImgsFilterEnum.All:
      return true;

    case ImgsFilterEnum.NoAlt:
      return string.IsNullOrEmpty(descr.Alt);

    case ImgsFilterEnum.PointingToHttpIssue:
      // Matches only when a positive status is known and IsOKLikeResponse rejects it; tags with no
      // status never match.
      return descr.ImageStatusCodeInt > 0 && descr.ImageStatusCode.HasValue ?  ! HttpFetcher.IsOKLikeResponse(descr.ImageStatusCode.Value) : false ;

    case ImgsFilterEnum.NoWidthHeight:
      // True when either the width or the height attribute is missing.
      return !(descr.Width != null && descr.Height != null);

    case ImgsFilterEnum.NonMatchingWidthHeight:
      // Compares only when the tag gives a dimension and the crawled image has one. For example, a
      // tag with width 100 and no height, against an image of 100×50, differs on height and
      // matches.
      if (descr.Width == null && descr.Height == null)
        return false;
      ImageResource imgRes = descr.ImgResource;
      if (imgRes == null)
        return false;
      CrawledPage imgRef = imgRes.ImageItem;
      if (imgRef == null)
        return false;
      if (imgRef.Width == null && imgRef.Height == null)
        return false;
      return !(descr.Width == imgRef.Width && descr.Height == imgRef.Height);

    case ImgsFilterEnum.ExternalImages:
      if (descr.Url == null)
        return false;
      if (descr.SourceUrl == null)
        return false;
      // Delegates to LinkMatchStrategyExcludeDomain built from the page URL; tags without an image
      // or page URL never match.
      return new LinkMatchStrategyExcludeDomain(descr.SourceUrl).Matches(descr.Url);

    default:
      return false;
      }
    }


  }
}
