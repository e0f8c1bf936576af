/*
 * Fetches one queued URL, turns the response into PageData, and in a separate step extracts the
 * links to crawl next. FetchUrl builds a new PageFetcher on each call and hands it the shared
 * cookie jar, visited-URL map and robots bag. It relays each redirect hop as a Redirect event
 * carrying a PageData. The parsed DOM is left in PageData.ItsHtml so that ParsePageData can later
 * read head data and collect anchor and image links, filtered by nofollow rules, scheme, the link
 * match strategy and skip extensions. Once a fetcher reports that compression is not accepted,
 * UseCompression stays off for every later fetch by this instance.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using HtmlAgilityPack;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Helper;
using BrameVel.Spider.Links;


namespace BrameVel.Spider
{
    public class SiteDataGatherer : ISiteDataGatherer
    {
        /// <summary>
        /// Extensions whose links are never queued; ExtensionsToSkip is added to this list rather
        /// than replacing it. The test is a case-insensitive suffix match on the URL path, so the
        /// query string plays no part.
        /// </summary>
        static string[] defaultSkipExtensions = 
        { ".zip",".exe",".pdf", ".txt", ".mp3", ".air", ".msi", ".pps", ".ppd",
          ".doc", ".docx", ".xls", ".xlt", ".xml", ".svg", ".vml",
          ".avi", ".flv", ".wmv", ".mov", ".mp4",".axd"
        };

        /// <summary>
        /// Path suffixes that make IsResourceImage count a link as an image. The comparison ignores
        /// case, so the .webP entry also matches .webp.
        /// </summary>
        static string[] handledImgExtensions =
        { ".gif",".jpeg",".jpg", ".png",".tiff" , ".bmp", ".webP" };

        /// <summary>
        /// One container per gatherer, passed to every fetcher this instance creates when
        /// CrawlParams.UseCookies is set.
        /// </summary>
        private CookieContainer cookieJar;
        private int crawlingID;
        public SiteDataGatherer()
        {
            this.cookieJar = new CookieContainer();
            // Subdomain crawling and compression both start enabled; the compression flag can
            // later be switched off by a fetcher event.
            this.MultiSubDomainCrawling = true;
            this.UseCompression = true;
        }

        public string[] ExtensionsToSkip { get; set; }
        public string[] ParamsToSkip { get; set; }

        public bool UseCompression { get; set; }
        public bool MultiSubDomainCrawling { get; set; }
        public int CrawlingID
        {
            get
            {
                return crawlingID;
            } 
            set
            {
                crawlingID=value;
            }
        }
        public ConcurrentDictionary<string, string> VisitedUrls { get; set; }
        public RobotsTxtBag ItsRobotsTxtBag { get; set; }

        public CrawlingSessionParameters CrawlParams { get; set; }
        public ICrawlLinkMatchStrategyBuilder LinkMatchStrategyBuilder { get; set; }


        /// <summary>
        /// Returns a copy, so callers cannot alter the static array that ParsePageData reads.
        /// </summary>
        public static string[] DefaultSkipExtensions
        {
            get
            {
                return (string[])defaultSkipExtensions.Clone();
            }

        }

        /// <summary>
        /// CrawlParams must be set before this is called, because GetPageData reads it without a
        /// null check.
        /// </summary>
        public PageData FetchUrl(QueuedUri queuedUri) 
        {
            var pd= GetPageData(queuedUri, crawlingID, MultiSubDomainCrawling);

            return pd;
        }

        
        private PageData GetPageData(QueuedUri queuedUri, int crawlingID,bool multiSubDomainCrawling)
        {
            // When cookies are off, the fetcher gets null instead of the shared jar.
            CookieContainer cjar = CrawlParams.UseCookies ? cookieJar : null;

            var uri = queuedUri.Url;
            var referrerUri = queuedUri.Referrer;
            IPageFetcher fetcher = new PageFetcher(cjar, referrerUri, multiSubDomainCrawling,
                UseCompression, CrawlParams,ParamsToSkip);

            // The change is sticky. The current fetcher was already created with compression on,
            // and only fetchers built later get false; nothing here turns the flag back on.
            fetcher.CompressionNotAccepted += (object src, EventArgs ev) =>
               {
                   this.UseCompression = false;
               };

            // Handlers are attached before Load so that hops raised during loading are caught.
            // Each hop becomes a minimal PageData with zero TTFB and no content, and it takes its
            // depths and exploration reason from the queued entry.
            fetcher.Redirected += (object src, RedirectEventArgs ev) =>
                {
                    var rePageData = new PageData()
                    {
                        Url = ev.Url,
                        StatusCode = ev.StatusCode,
                        ContentType = ev.ContentType,
                        Location = ev.Location,
                        FetchDate = ev.FetchDate,
                        FetchTime = ev.FetchTime,
                        TTFB = TimeSpan.Zero,
                        CrawlingDepth = queuedUri.Depth,
                        CrawlingID = this.crawlingID,
                        LinkingDepth = queuedUri.Depth,
                        ReferrerUri = ev.ReferrerUri,
                        ExplorationReason = queuedUri.ExplorationReason,
                    };
                    this.OnRedirect(new RedirectPageDataEventArgs(rePageData));
                };

            fetcher.VisitedUrls = this.VisitedUrls;
            fetcher.ItsRobotsTxtBag = this.ItsRobotsTxtBag;
            // The fetcher's properties below are read straight after Load returns.
            fetcher.Load(uri);

            HtmlDocument doc = fetcher.HtmlDom;
            HttpStatusCode code = fetcher.StatusCode;
            Uri responseUri = fetcher.ResponseUri;


            // Url is the final response URI, which can differ from the queued URL after redirects.
            // CrawlingDepth and LinkingDepth both take the queue depth.
            PageData pageData = new PageData()
            {
                Url = responseUri,

                StatusCode = code,
                ContentType = fetcher.ContentType,
                CharacterSet = fetcher.CharacterSet,
                CharacterSetBom = fetcher.CharacterSetBom,
                CharacterSetHttp = fetcher.CharacterSetHttp,
                CharacterSetMeta = fetcher.CharacterSetMeta,
                Headers = fetcher.Headers,
                FetchTime = fetcher.FetchTime,
                FetchDate = fetcher.FetchDate,

                TTFB = fetcher.TTFB,
                CrawlingDepth = queuedUri.Depth,
                CrawlingID = this.crawlingID,
                LinkingDepth = queuedUri.Depth,
                ReferrerUri = referrerUri,
                RedirectIssue = fetcher.RedirectIssue,
                ContentLength = fetcher.ContentLength,
                Truncated = fetcher.Truncated,
                BytesRead = fetcher.BytesRead,
                Exception = fetcher.Exception,
                PageType = EnumPageType.Page,
                ExplorationReason = queuedUri.ExplorationReason,
                ItsHtml = doc,
            };

            // A broken redirect returns metadata only. ValidRedirection is treated the same as no
            // issue, and processing continues.
            if (pageData.RedirectIssue != RedirectionIssue.None)
            {
                if (pageData.RedirectIssue != RedirectionIssue.ValidRedirection)
                {
                    return pageData;
                }
            }


            // Non-OK responses keep no content unless the session asks to download them.
            if (!this.CrawlParams.DownloadNonOKContent && !HttpFetcher.IsOKLikeResponse(pageData.StatusCode))
            {
                return pageData;
            }

            if (doc == null || doc.DocumentNode == null)
            {
                return pageData;
            }






            // Content is copied only when all three checks pass. ParsePageData repeats the same
            // checks on the stored DOM.
            pageData.Content = fetcher.Content;



            return pageData;
        }




        /// <summary>
        /// Parses HtmlAgility DOM to PageData info
        /// </summary>
        /// <param name="pageData"></param>
        /// <param name="queuedUri"></param>
        public void ParsePageData(PageData pageData, QueuedUri queuedUri)
        {
            var pageDataUri = pageData.Url;
            var uri = queuedUri.Url;
            // This is an equality test, not >=. With a maximum of 3 and a depth of 3, link
            // extraction is skipped, but the #! variant below can still be queued.
            bool isMaxDepth = queuedUri.Depth == this.CrawlParams.MaximumCrawlDepth;
            var doc = pageData.ItsHtml;

            // The DOM is detached before any early return, so PageData never keeps it after
            // parsing.
            pageData.ItsHtml = null;

            if (pageData.RedirectIssue != RedirectionIssue.None)
            {
                if (pageData.RedirectIssue != RedirectionIssue.ValidRedirection)
                {
                    return;
                }
            }

            if (!this.CrawlParams.DownloadNonOKContent && !HttpFetcher.IsOKLikeResponse(pageData.StatusCode))
            {
                return;
            }

            if (doc == null || doc.DocumentNode == null)
            {
                return;
            }



            // Called before the Follow, MetaFragment, canonical and base URI values are read
            // below.
            pageData.ReadHeadData(doc, this.CrawlParams.BotIdentifier, pageDataUri);

            // A meta nofollow returns here and leaves both link lists unset, unless the session
            // ignores it.
            if ( !CrawlParams.IgnoreMetaNoFollow)
            {
                if ( pageData.Follow.HasValue && !pageData.Follow.Value)
                {
                    return;

                }
            }



            List<Uri> linkedPageUrlsToCrawl = new List<Uri>();
            // Stays null when images are not crawled; every later add to it is guarded by the same
            // flag.
            List<Uri> linkedImgUrlsToCrawl = CrawlParams.CrawlImages ? new List<Uri>() : null;

            // A meta fragment of "!" queues the page's address again with a #! fragment added.
            if (pageData.MetaFragment == "!")
            {
                
                // HttpCanonicalUri takes precedence over CanonicalUri. A canonical that is not
                // internal is ignored and the page URL is used instead.
                var canonical = pageData.HttpCanonicalUri ?? pageData.CanonicalUri;
                var correctUri = canonical != null ? canonical : pageData.Url;

                 bool isCorrectLocal = canonical == null || canonical == pageData.Url
                    || LinkHelper.LinkedUriIsInternal(this.MultiSubDomainCrawling, pageData.Url, correctUri);

                Uri correctLocalUri = isCorrectLocal ? correctUri : pageData.Url;

                if (string.IsNullOrEmpty(correctLocalUri.Fragment))
                {
                    var uriBuilder = new UriBuilder(correctLocalUri);
                    uriBuilder.Fragment = "!";
                    linkedPageUrlsToCrawl.Add(uriBuilder.Uri);
                }
            }


            // Without a strategy builder, only the #! entry can end up in the page list.
            if (LinkMatchStrategyBuilder!=null && !isMaxDepth)
            {
                var linkMatchStrategy = LinkMatchStrategyBuilder.Build();
                // A strategy is built for each page and is given the queued URL, not the final URL
                // after redirects.
                linkMatchStrategy.PageUri = uri;


                // Relative hrefs and srcs resolve against the base URI taken from head data.
                Uri baseUri = pageData.BaseUri;


                var links = doc.DocumentNode.Descendants("a");
                foreach (var link in links)
                {
                    string objectType = link.GetAttributeValue("type", string.Empty).Trim();
                    // Anchors that carry a type attribute are kept only when it names an HTML
                    // content type.
                    if (objectType.Length == 0 || HttpFetcher.IsContentTypeHtml(objectType))
                    {
                        // rel is split on whitespace, so rel="noopener nofollow" also counts as
                        // nofollow.
                        if (this.CrawlParams.IgnoreRelNoFollow || !AnchorAttributeHasItemValue(link, "rel", "nofollow"))
                        {
                            string hrefValue = link.GetAttributeValue("href", string.Empty).Trim();
                            if (!LinkDescriptor.IsLinkToSkip(hrefValue, true))
                            {
                                Uri hrefValueUri = AbsoluteLinkBuilder.GetAbsoluteUri(baseUri, hrefValue);
                                if (hrefValueUri != null)
                                {
                                    // Only http and https links go further; every other scheme is
                                    // dropped.
                                    if (string.Compare(hrefValueUri.Scheme,
                                        "https", StringComparison.InvariantCultureIgnoreCase) == 0 ||
                                        string.Compare(hrefValueUri.Scheme,
                                        "http", StringComparison.InvariantCultureIgnoreCase) == 0)
                                    {
                                        if (!LinkHelper.IsUglyAjaxUrl(hrefValueUri))
                                        {
                                            if (linkMatchStrategy.Matches(
                                            hrefValueUri
                                            ))
                                            {
                                                // Rebuilt for every matching link by combining the
                                                // defaults with ExtensionsToSkip.
                                                List<string> allSkipedExtensions = new List<string>(defaultSkipExtensions);
                                                if (ExtensionsToSkip != null && ExtensionsToSkip.Length > 0)
                                                {
                                                    allSkipedExtensions.AddRange(ExtensionsToSkip);
                                                }
                                                bool shouldSkip = false;
                                                foreach (string skipExt in allSkipedExtensions)
                                                {
                                                    if (hrefValueUri.AbsolutePath.EndsWith(skipExt, StringComparison.InvariantCultureIgnoreCase))
                                                    {
                                                        shouldSkip = true;
                                                        break;
                                                    }
                                                }
                                                if (!shouldSkip)
                                                {
                                                    // An anchor that points to an image goes to the
                                                    // image list only when images are crawled, and it is
                                                    // never queued as a page.
                                                    if (IsResourceImage(hrefValueUri))
                                                    {
                                                        if (CrawlParams.CrawlImages)
                                                        {
                                                            linkedImgUrlsToCrawl.Add(hrefValueUri);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        linkedPageUrlsToCrawl.Add(hrefValueUri);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }



                if( CrawlParams.CrawlImages)
                {
                    // img src values pass the same skip, scheme and match checks as anchors, but
                    // face no nofollow, ugly-AJAX or skip-extension check.
                    var img = doc.DocumentNode.Descendants("img");
                    foreach (var image in img)
                    {
                        string src = image.GetAttributeValue("src", string.Empty).Trim();
                        if (!LinkDescriptor.IsLinkToSkip(src, true))
                        {
                            Uri imageUri = AbsoluteLinkBuilder.GetAbsoluteUri(baseUri, src);
                            if (imageUri != null)
                            {
                                if (string.Compare(imageUri.Scheme,
                                    "https", StringComparison.InvariantCultureIgnoreCase) == 0 ||
                                    string.Compare(imageUri.Scheme,
                                    "http", StringComparison.InvariantCultureIgnoreCase) == 0)
                                {
                                    if (linkMatchStrategy.Matches(
                                        imageUri
                                        ))
                                    {
                                        linkedImgUrlsToCrawl.Add(imageUri);
                                    }
                                }
                            }
                        }
                    }


                }

            }



            // Reached whether or not extraction ran, so the page list can hold just the #! entry.
            pageData.LinkedPageUrlsToCrawl = linkedPageUrlsToCrawl;
            pageData.LinkedImgUrlsToCrawl = linkedImgUrlsToCrawl;

        }


        /// <summary>
        /// Only the path is tested, so /a.png?x=1 counts as an image but /view?f=a.png does not.
        /// </summary>
        public static bool IsResourceImage(Uri uri)
        {
            var uriPath = uri.AbsolutePath;
            foreach( var handledExtension in handledImgExtensions)
            {
                if (uriPath.EndsWith(handledExtension, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }

            return false;
        }

        public event EventHandler<RedirectPageDataEventArgs> Redirect;

        protected void OnRedirect(RedirectPageDataEventArgs e)
        {
            // Copied into a local first, so a handler removed between the null check and the call
            // cannot cause a null invocation.
            var eh = Redirect;
            if (eh != null)
                eh(this, e);
        }





        public static bool AnchorAttributeHasItemValue(HtmlNode node,
                string attributeName, string searchedValue)
        {
            string attributeValue = node.GetAttributeValue(attributeName, string.Empty).Trim();
            return SpaceSeparatedAttributeHasValue(attributeValue, searchedValue);
        }

        public static bool SpaceSeparatedAttributeHasValue(string wholeValue, string searchedValue)
        {
            // An empty attribute never matches.
            if (wholeValue.Length == 0) return false;
            // Shortcut for when the whole value equals the searched token.
            if (String.Compare(wholeValue, searchedValue, StringComparison.InvariantCultureIgnoreCase) == 0)
                return true;

            // An empty separator array makes Split break on whitespace, and RemoveEmptyEntries
            // discards the empty pieces left by repeated spaces.
            var separatedValues = wholeValue.Split(new char[0],
                StringSplitOptions.RemoveEmptyEntries);

            return separatedValues.Contains(searchedValue, StringComparer.InvariantCultureIgnoreCase);
        }
    }
}
