/*
 * Scans crawled pages, collects the img descriptors found on qualifying HTML pages, and groups
 * them into lookups and distribution breakdowns for reporting. Compute walks the page list once.
 * It records crawled image pages by URI and indexes each OK, canonical HTML page's img tags by
 * image URI, page, domain, protocol and alt/title presence. A second pass joins each referenced
 * image URI to its crawled image page to build status-code groups, size histogram entries and a
 * per-page issue list. Only then are the results published to the public properties. Abort and
 * StopProcessing set flags that Compute polls, and progress goes out through PercentageChanged.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL.Breakdown;
using BrameVel.BL.Descriptors;
using BrameVel.BL.Filters;
using BrameVel.BL.Histogram;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.DB.PageStatusCounters;
using BrameVel.Spider.Helper;

namespace BrameVel.BL.Images
{
    public class ImageFinder
    {
        /// <summary>
        /// Size limit in KB that the constructor copies into CriteriaImageSizeLimit, which Compute
        /// passes to the histogram for each image.
        /// </summary>
        public const int DefaultImageSizeLimitKB = 150;

        /// <summary>
        /// Set by Abort; Compute returns as soon as it sees it and publishes no results, so the
        /// properties keep whatever an earlier run left.
        /// </summary>
        private bool aborted;
        /// <summary>
        /// Set by StopProcessing; unlike an abort, Compute stops after the current HTML page but
        /// still publishes what it gathered so far.
        /// </summary>
        private bool processingStopped;

        public List<ImgDescriptor> ImagesFound { get; set; }
        public List<CrawledPage> MatchingPages { get; set; }
        public List<CrawledPage> NonMatchingPages { get; set; }
        public List<ImageResource> UniqueImages { get; set; }

        /// <summary>
        /// Every image resource keyed by URI. This covers both crawled image pages and URIs
        /// referenced only by img tags, which get a resource with no page.
        /// </summary>
        public Dictionary<Uri, ImageResource> DicImgResources { get; private set; }
        /// <summary>
        /// Image URI string mapped to every descriptor that references it, so the list length is
        /// the number of references to that image.
        /// </summary>
        public Dictionary<string, List<ImgDescriptor>> DicPagesByImage { get; set; }
        public Dictionary<string, List<ImgDescriptor>> DicImagesByPage { get; set; }
        public Dictionary<string, List<ImgDescriptor>> DicImagesByDomain { get; set; }
        public Dictionary<string, List<ImgDescriptor>> DicImagesByProtocol { get; set; }
        /// <summary>
        /// Source page URL mapped to the image resources it references whose status code is 300 or
        /// above; a resource repeats once per referencing tag.
        /// </summary>
        public Dictionary<string, List<ImageResource>> DicImgIssuesByPage { get; private set; }
        /// <summary>
        /// Keyed by the StatusCodeEnum member name, with uncrawled or negative-status images
        /// grouped under Unknown.
        /// </summary>
        public Dictionary<string, List<ImgDescriptor>> DicImagesByStatusCode { get; private set; }
        public Dictionary<bool, List<ImgDescriptor>> DicImagesByAltPresence { get; set; }
        public Dictionary<bool, List<ImgDescriptor>> DicImagesByTitlePresence { get; set; }

        public DistributionBreakdown<string, ImgDescriptor> DistributionPagesByImage { get; set; }
        public DistributionBreakdown<string, ImgDescriptor> DistributionImagesByPage { get; set; }
        public DistributionBreakdown<string, ImgDescriptor> DistributionImagesByDomain { get; set; }
        public DistributionBreakdown<string, ImgDescriptor> DistributionImagesByProtocol { get; set; }
        public DistributionBreakdown<string, ImgDescriptor> DistributionImagesByStatusCode { get; set; }
        public DistributionBreakdown<bool, ImgDescriptor> DistributionImagesByAltPresence { get; set; }
        public DistributionBreakdown<bool, ImgDescriptor> DistributionImagesByTitlePresence { get; set; }

        /// <summary>
        /// Histogram of crawled image sizes in KB, filled during Compute and finalized by
        /// ComputeValues at its end.
        /// </summary>
        public HistoBucketCollection<CrawledPage> BucketsCollKB { get; private set; }

        /// <summary>
        /// Size threshold in KB handed to BucketsCollKB.AddItem with every image size; defaults to
        /// DefaultImageSizeLimitKB.
        /// </summary>
        public int CriteriaImageSizeLimit { get; set; }

        public ImageFinder()
        {
            BucketsCollKB = new HistoBucketCollection<CrawledPage>(10, 500, 10, BLStrings.ImageFinder_ImageSizeInKB);
            CriteriaImageSizeLimit = DefaultImageSizeLimitKB;
        }

        #region Processing Abort / Stop

        public void Abort()
        {
            aborted = true;
        }

        public bool Aborted { get { return aborted; } }

        public void StopProcessing()
        {
            processingStopped = true;
        }

        #endregion // Processing Abort / Stop


        #region Compute

        /// <summary>
        /// Every collection is built in locals and assigned to the properties only at the end, so
        /// an aborted run never leaves half-filled results. The optional buffer is passed into each
        /// PageHolder for reading page contents.
        /// </summary>
        public void Compute(ICollection<CrawledPage> pagesList, PageContentsBuffer buffer = null)
        {
            var imagesFound = new List<ImgDescriptor>();
            var matchingPages = new List<CrawledPage>();
            var nonMatchingPages = new List<CrawledPage>();
            // Keyed by Uri during the scan and converted to string keys only after the scan, when
            // DicPagesByImage is built.
            var pagesByImage = new Dictionary<Uri, List<ImgDescriptor>>();
            // Page keys compare case-sensitively, while the domain, protocol and status keys below
            // ignore case.
            var imagesByPage = new Dictionary<string, List<ImgDescriptor>>(StringComparer.InvariantCulture);
            var imagesByDomain = new Dictionary<string, List<ImgDescriptor>>(StringComparer.InvariantCultureIgnoreCase);
            var imagesByProtocol = new Dictionary<string, List<ImgDescriptor>>(StringComparer.InvariantCultureIgnoreCase);
            var imagesByStatusCode = new Dictionary<string, List<ImgDescriptor>>(StringComparer.InvariantCultureIgnoreCase);
            // A bool key means these two maps hold at most two entries each, true and false.
            var imagesByAltPresence = new Dictionary<bool, List<ImgDescriptor>>();
            var imagesByTitlePresence = new Dictionary<bool, List<ImgDescriptor>>();
            // Crawled pages of type Image, keyed by full URI; used later to find the status code
            // and byte size of each image referenced from HTML.
            var imgPages = new Dictionary<Uri, CrawledPage>();
            var imgResources = new Dictionary<Uri, ImageResource>();

            // This builder makes the launcher produce ImageFinderProgressionEventArgs, which
            // OnPercentageChanged depends on when it casts the event args.
            var progressViewBuilder = new ProgressionEventArgsImageFinderBuilder();
            var progressLauncher = new ProgressiveLauncher(pagesList.Count, progressViewBuilder);

            foreach (var pageItem in pagesList)
            {
                // Checked before each page, so an abort takes effect between pages.
                if (aborted)
                    return;

                // Evaluate is called once per page and returns null when no progress event is due.
                var evt = progressLauncher.Evaluate();
                if (evt != null)
                {
                    OnPercentageChanged(evt, imagesFound.Count);
                }

                // Image pages are recorded whatever their status, so broken images still get a
                // resource carrying their status code.
                if (pageItem.PageType == EnumPageType.Image)
                {
                    var uri = pageItem.GetPageFullUri();

                    if (uri != null)
                    {
                        imgPages[uri] = pageItem;

                        var img = new ImageResource(uri, pageItem);
                        imgResources[uri] = img;
                    }
                }

                // Check that we are analyzing crawled HTML pages or ContentPages
                else if (pageItem.PageType == EnumPageType.Html || pageItem.PageType == EnumPageType.ContentPageOtherDomain)
                {
                    // Verify to list only pages with OK server response
                    // Only HTML pages are to list.
                    // Images should be listed only for pages found through crawling.
                    // Images for pages MissingUrl, Redirected and BannedUrl should not be included.
                    // Images for pages NotPrefferedDomain and NotPrefferedSubdomain should not be included.
                    // Only Canonical pages should be listed
                    if (HttpFetcher.IsOKLikeResponse(pageItem.StatusCode) &&
                        HttpFetcher.IsContentTypeHtml(pageItem.ContentType) &&
                        pageItem.ExplorationReason != EnumExplorationReason.Redirected &&
                        pageItem.ExplorationReason != EnumExplorationReason.NotPrefferedListUrl &&
                        pageItem.IsCanonical)
                    {
                        // Get matching images
                        var pageHolder = new PageHolder { Page = pageItem, Buffer = buffer };
                        // The holder wraps the page and the optional buffer; PageImages supplies
                        // the img descriptors parsed from that page.
                        var pageImgs = pageHolder.PageImages;

                        var imgTags = pageImgs.Imgs;

                        // A page with no img tags counts as non-matching. A page counts as
                        // matching even if none of its tags yields a usable URI.
                        if (imgTags != null && imgTags.Count > 0)
                        {
                            // All tags count toward the total, including those skipped below for
                            // lacking a URI.
                            imagesFound.AddRange(imgTags);
                            matchingPages.Add(pageItem);

                            #region Generate Dictionaries - Start

                            foreach (var tag in imgTags)
                            {
                                // Url is null for tags whose address could not be resolved; only
                                // embedded data tags get a second chance below.
                                var imgUri = tag.Url;

                                if (imgUri == null)
                                {
                                    // Embedded data images are parsed straight from Src; a Src
                                    // that fails to parse drops only that tag.
                                    if (tag.Embedded) // data urs can be directly converted
                                    {
                                        try
                                        {
                                            imgUri = new Uri(tag.Src);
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
                                    {
                                        // A non-embedded tag without a URL is left out of all the
                                        // maps.
                                        continue;
                                    }
                                }

                                if (imgUri != null)
                                {
                                    // Get Page by Image
                                    List<ImgDescriptor> imgDescriptors;
                                    if (!pagesByImage.TryGetValue(imgUri, out imgDescriptors))
                                    {
                                        imgDescriptors = new List<ImgDescriptor>();
                                        pagesByImage[imgUri] = imgDescriptors;
                                    }
                                    imgDescriptors.Add(tag);

                                    // Get Image by Page
                                    var pageUri = tag.SourceUrl.ToString();
                                    // Stores the page's whole tag list under its source URL.
                                    // Repeating this for each tag of the page is harmless because
                                    // the value is the same list every time.
                                    imagesByPage[pageUri] = imgTags;

                                    // Get Images By Domain
                                    string domain = GetDomain(imgUri);

                                    // Data images all fall under the single domain key "DATA", so
                                    // they form one group regardless of content.
                                    List<ImgDescriptor> imgTagsByDomain;
                                    if (!imagesByDomain.TryGetValue(domain, out imgTagsByDomain))
                                    {
                                        imgTagsByDomain = new List<ImgDescriptor>();
                                        imagesByDomain[domain] = imgTagsByDomain;
                                    }
                                    imgTagsByDomain.Add(tag);

                                    // Get Images By Protocol
                                    string protocol = GetProtocol(imgUri);

                                    List<ImgDescriptor> imgTagsByProtocol;
                                    if (!imagesByProtocol.TryGetValue(protocol, out imgTagsByProtocol))
                                    {
                                        imgTagsByProtocol = new List<ImgDescriptor>();
                                        imagesByProtocol[protocol] = imgTagsByProtocol;
                                    }
                                    imgTagsByProtocol.Add(tag);

                                    // Get Images By Alt presence
                                    bool hasAlt = !string.IsNullOrEmpty(tag.Alt);
                                    List<ImgDescriptor> imgTagsByAlt;
                                    if (!imagesByAltPresence.TryGetValue(hasAlt, out imgTagsByAlt))
                                    {
                                        imgTagsByAlt = new List<ImgDescriptor>();
                                        imagesByAltPresence[hasAlt] = imgTagsByAlt;
                                    }
                                    imgTagsByAlt.Add(tag);

                                    // Get Images By Title presence
                                    bool hasTitle = !string.IsNullOrEmpty(tag.Title);
                                    List<ImgDescriptor> imgTagsByTitle;
                                    if (!imagesByTitlePresence.TryGetValue(hasTitle, out imgTagsByTitle))
                                    {
                                        imgTagsByTitle = new List<ImgDescriptor>();
                                        imagesByTitlePresence[hasTitle] = imgTagsByTitle;
                                    }
                                    imgTagsByTitle.Add(tag);
                                }
                            }
                            #endregion // Generate Dictionaries - End
                        }
                        else
                        {
                            nonMatchingPages.Add(pageItem);
                        }

                        if (processingStopped)
                            break;
                    }
                }
            }


            if (!aborted && !processingStopped)
            {
                var evt = progressLauncher.Evaluate();
                if (evt != null)
                {
                    OnPercentageChanged(evt, imagesFound.Count);
                }
            }

            if (aborted)
                return;

            ImagesFound = imagesFound;
            MatchingPages = matchingPages;
            NonMatchingPages = nonMatchingPages;

            var dicPagesByImage = new Dictionary<string, List<ImgDescriptor>>(StringComparer.InvariantCulture);

            // Second pass: each distinct referenced image URI is joined to its crawled image page,
            // if any.
            foreach (var uri in pagesByImage.Keys)
            {
                List<ImgDescriptor> imgDescriptors = pagesByImage[uri];
                dicPagesByImage[uri.ToString()] = imgDescriptors;

                // Get Status code for each image

                CrawledPage page = null;
                // A miss leaves page null, meaning the image was referenced but not crawled as an
                // image page.
                imgPages.TryGetValue(uri, out page);

                ImageResource img;
                // Referenced but uncrawled images get a resource with no page so that they still
                // appear in UniqueImages and DicImgResources.
                if (!imgResources.TryGetValue(uri, out img))
                {
                    img = new ImageResource(uri, page);
                    imgResources[uri] = img;
                }

                // StatusCodeInt is null for uncrawled images and for negative crawler codes; both
                // end up under Unknown.
                if (page != null && img.StatusCodeInt != null)
                {
                    var code = img.StatusCodeInt.Value;
                    var codeEnum = GetStatusEnum(code);
                    AddByStatusCode(imagesByStatusCode, imgDescriptors, codeEnum);
                }
                else
                {
                    AddByStatusCode(imagesByStatusCode, imgDescriptors, StatusCodeEnum.Unknown);
                }

                // Get Histogram for images size
                if (page != null)
                {
                    if (page.ImgBytes != null)
                    {
                        // Dividing by 1024.0 forces floating division before rounding up; for
                        // example, 1500 bytes gives 1.46, which becomes 2 KB, and 0 bytes stays 0.
                        int pageSizeKB = (int)Math.Ceiling(page.ImgBytes.Value / 1024.0);
                        BucketsCollKB.AddItem(page, pageSizeKB, CriteriaImageSizeLimit);
                    }
                }

                // Descriptors of uncrawled images are not linked to their page-less resource and
                // keep whatever ImgResource they already had.
                if (page != null && imgDescriptors != null)
                {
                    foreach (var img_report in imgDescriptors)
                    {
                        img_report.ImgResource = img;
                    }
                }
            }

            // Img Resources with Issues
            var dicImgIssuesByPage = new Dictionary<string, List<ImageResource>>(StringComparer.InvariantCulture);
            foreach (var uri in imgResources.Keys)
            {
                var imgResource = imgResources[uri];
                // Only resources with a status of 300 or above that some img tag references count
                // as issues. A crawled image that no tag uses is left out even if it failed.
                if (imgResource.StatusCodeInt != null && imgResource.StatusCodeInt.Value >= 300 && pagesByImage.ContainsKey(uri))
                {
                    var imgDescriptors = pagesByImage[uri];
                    foreach (var imgDescriptor in imgDescriptors)
                    {
                        var page = imgDescriptor.SourcePage;
                        var pageUrl = page.Url;

                        List<ImageResource> resList;
                        if (!dicImgIssuesByPage.TryGetValue(pageUrl, out resList))
                        {
                            resList = new List<ImageResource>();
                            dicImgIssuesByPage[pageUrl] = resList;
                        }
                        resList.Add(imgResource);
                    }
                }
            }

            UniqueImages = new List<ImageResource>(imgResources.Values);
            // Sorts by URL text with String.CompareTo, which uses culture-sensitive comparison.
            UniqueImages.Sort((x, y) => x.Url.ToString().CompareTo(y.Url.ToString()));

            DicImgResources = imgResources;

            DicPagesByImage = dicPagesByImage;
            DicImagesByPage = imagesByPage;
            DicImagesByDomain = imagesByDomain;
            DicImagesByProtocol = imagesByProtocol;
            DicImgIssuesByPage = dicImgIssuesByPage;
            DicImagesByStatusCode = imagesByStatusCode;
            DicImagesByAltPresence = imagesByAltPresence;
            DicImagesByTitlePresence = imagesByTitlePresence;

            // The divisor for every breakdown is the count of all tags found, so groups built only
            // from tags with usable URIs may add up to less than it.
            var total = imagesFound.Count;

            DistributionImagesByPage = new DistributionBreakdown<string, ImgDescriptor>(imagesByPage, total, 
                (k => k), 6);

            DistributionImagesByDomain = new DistributionBreakdown<string, ImgDescriptor>(imagesByDomain, total,
                (k => k), 6);

            DistributionImagesByProtocol = new DistributionBreakdown<string, ImgDescriptor>(imagesByProtocol, total,
                (k => k), 6);

            DistributionImagesByStatusCode = new DistributionBreakdown<string, ImgDescriptor>(imagesByStatusCode, total,
                (k => k), 6);

            DistributionPagesByImage = new DistributionBreakdown<string, ImgDescriptor>(dicPagesByImage, total,
                (k => k), 6);

            // Bool keys are labelled through ToString, so the groups show as "True" and "False".
            DistributionImagesByAltPresence = new DistributionBreakdown<bool, ImgDescriptor>(imagesByAltPresence, total,
                (k => k.ToString()), 6);

            DistributionImagesByTitlePresence = new DistributionBreakdown<bool, ImgDescriptor>(imagesByTitlePresence, total,
                (k => k.ToString()), 6);

            // Runs after all sizes have been added during the second pass.
            BucketsCollKB.ComputeValues();
        }

        /// <summary>
        /// Thresholds are tested from the highest down and the first match wins, so 404 maps to
        /// Http4xx_Client_Error and 302 to Http3xx_Redirection; zero or negative codes map to
        /// Unknown.
        /// </summary>
        private static StatusCodeEnum GetStatusEnum(int code)
        {
            var codeEnum = StatusCodeEnum.Unknown;
            if (code >= 600)
            {
                codeEnum = StatusCodeEnum.Http6xx;
            }
            else
            if (code >= 500)
            {
                codeEnum = StatusCodeEnum.Http5xx;
            }
            else
            if (code >= 400)
            {
                codeEnum = StatusCodeEnum.Http4xx_Client_Error;
            }
            else
            if (code >= 300)
            {
                codeEnum = StatusCodeEnum.Http3xx_Redirection;
            }
            else
            if (code >= 200)
            {
                codeEnum = StatusCodeEnum.Http2xx_Successful;
            }
            else
            if (code > 0)
            {
                codeEnum = StatusCodeEnum.Http6xx;
            }
            else
            if (code <= 0)
            {
                codeEnum = StatusCodeEnum.Unknown;
            }
            return codeEnum;
        }

        /// <summary>
        /// Adds all the given descriptors to the list for that status name, creating the list on
        /// first use; one image URI therefore adds every tag that references it.
        /// </summary>
        private static void AddByStatusCode(Dictionary<string, List<ImgDescriptor>> dicImagesByStatusCode, List<ImgDescriptor> imgTags, StatusCodeEnum codeEnum)
        {
            List<ImgDescriptor> imgTagsByCode;
            var codeKey = codeEnum.ToString();
            if (!dicImagesByStatusCode.TryGetValue(codeKey, out imgTagsByCode))
            {
                imgTagsByCode = new List<ImgDescriptor>();
                dicImagesByStatusCode[codeKey] = imgTagsByCode;
            }
            imgTagsByCode.AddRange(imgTags);
        }

        private static string GetDomain(Uri imgUri)
        {
            if (imgUri.Scheme == "data")
            {
                return "DATA";
            }
            return imgUri.GetLeftPart(UriPartial.Authority);
        }

        /// <summary>
        /// HTTP, HTTPS and data map to fixed labels; any other scheme is upper-cased, so "ftp"
        /// becomes "FTP".
        /// </summary>
        private string GetProtocol(Uri uri)
        {
            var scheme = uri.Scheme;
            if (scheme == Uri.UriSchemeHttp)
                return "HTTP";
            if (scheme == Uri.UriSchemeHttps)
                return "HTTPS";
            if (scheme == "data")
                return "DATA";
            if (scheme == null)
                return "[null]";
            return scheme.ToUpperInvariant();
        }

        #endregion // Compute


        #region PercentageChanged Event

        public event EventHandler<ImageFinderProgressionEventArgs> PercentageChanged;

        /// <summary>
        /// The cast relies on the args having come from ProgressionEventArgsImageFinderBuilder. The
        /// found-tag count is stamped onto the args before they are raised.
        /// </summary>
        protected virtual void OnPercentageChanged(ProgressionEventArgs e, int nrImgTagsFound)
        {
            var args = (ImageFinderProgressionEventArgs)e;
            args.ImgTagsFoundCount = nrImgTagsFound;

            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            var handler = PercentageChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        #endregion // PercentageChanged Event
    }
}
