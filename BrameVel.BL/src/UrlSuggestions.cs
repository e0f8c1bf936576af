/*
 * Builds URL-quality and canonical reports from a collection of crawled pages in a single Compute
 * call. A first pass indexes pages by full URI so that canonical targets can be looked up. A
 * second pass drops forbidden, unexplored, negative-status and /robots.txt entries. It then sends
 * each OK HTML page through threshold checks, flag checks and duplicate dictionaries, and for
 * non-canonical pages it classifies the target page. Noindex HTML pages take a separate branch and
 * skip all of that. After the loop it fills the breakdown counters, builds the duplicate maps,
 * sorts the lists, finishes the histograms and raises a last progress event.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL
{
    public class UrlSuggestions
    {
        /// <summary>
        /// Starting values that the constructor copies into the Criteria properties.
        /// </summary>
        public const int DefaultUrlTooLongLimit = 90;
        public const int DefaultUrlTooDeepLimit = 4;
        public const int DefaultUrlTooManyTokensLimit = 16;
        public const int DefaultQsTooManyParamsLimit = 2;


        public const int MinUrlTooLongLimit = 75;
        public const int MinUrlTooDeepLimit = 1;
        public const int MinUrlTooManyTokensLimit = 8;
        public const int MinQsTooManyParamsLimit = 0;

        /// <summary>
        /// Counter lists are filled through SuggestionsHelper.AddToListIfMatch with a numeric
        /// selector, a Criteria limit and a histogram, and are sorted by Count, highest first, at
        /// the end of Compute.
        /// </summary>
        public List<CrawledPageCounter> ListUrlTooLong { get; private set; }
        public List<CrawledPageCounter> ListUrlTooDeep { get; private set; }
        public List<CrawledPageCounter> ListUrlTooManyTokens { get; private set; }
        /// <summary>
        /// Page lists are filled by boolean selectors or by direct Add calls in Compute; the
        /// encoded, upper-case and canonical-difference lists are then sorted by Path.
        /// </summary>
        public List<CrawledPage> ListUpperCaseFileName { get; private set; }
        public List<CrawledPage> ListQsEmptyValues { get; private set; }
        public List<CrawledPageCounter> ListQsTooManyParams { get; private set; }
        public List<CrawledPage> ListQsRepeatedValues { get; private set; }
        public List<CrawledPage> ListEncodedPath { get; private set; }
        public List<CrawledPage> ListEncodedFileName { get; private set; }

        public List<CrawledPage> PagesMissingCanonical { get; private set; }
        public List<CrawledPage> CanonicalDiffCrawledUrl { get; private set; }
        public List<CrawledPage> CanonicalDiffCrawledUrlCasingOnly { get; private set; }

        /// <summary>
        /// Assigned only near the end of Compute from GetDupes, so these stay null until a run
        /// completes. DicCanonicalDupes keys by canonical URL case-sensitively, the CI maps ignore
        /// case, and DicUrlDupesCI keys by UriLeftPart plus Path.
        /// </summary>
        public Dictionary<string, List<CrawledPage>> DicCanonicalDupes { get; private set; }
        public Dictionary<string, List<CrawledPage>> DicCanonicalDupesCI { get; private set; }
        public Dictionary<string, List<CrawledPage>> DicUrlDupesCI { get; private set; }

        /// <summary>
        /// Count of pages that reached the OK HTML branch and were not noindex; noindex pages leave
        /// that branch before the counter is incremented.
        /// </summary>
        public int ValidPages { get; private set; }

        public CountersBreakDown BreakDown { get; private set; }

        public List<CrawledPage> CanonicalAndNoIndex { get; private set; }
        public List<CrawledPage> CanonicalizedToNoIndexPages { get; private set; }
        public List<CrawledPage> CanonicalizedToHttpIssueUrls { get; private set; }
        public List<CrawledPage> CanonicalizedToNonHtmlPages { get; private set; }
        public List<CrawledPage> CanonicalizedToNonCanonicalPages { get; private set; }
        public List<CrawledPage> CanonicalizedToNonCrawledUrls { get; private set; }
        public List<CrawledPage> CanonicalizedToOutOfSessionUrls { get; private set; }

        /// <summary>
        /// Set by Abort and checked at the top of every iteration of both loops in Compute.
        /// </summary>
        private bool aborted = false;

        /// <summary>
        /// Read by Compute for each page, so they must be set before Compute starts to apply to
        /// every page.
        /// </summary>
        public int CriteriaUrlTooLongLimit { get; set; }
        public int CriteriaUrlTooDeepLimit { get; set; }
        public int CriteriaUrlTooManyTokensLimit { get; set; }
        public int CriteriaQsTooManyParamsLimit { get; set; }

        public Histogram.HistoBucketCollection<CrawledPage> BucketsCollUrlLength { get; private set; }
        public Histogram.HistoBucketCollection<CrawledPage> BucketsCollUrlDepth { get; private set; }
        public Histogram.HistoBucketCollection<CrawledPage> BucketsCollNrTokens { get; private set; }
        public Histogram.HistoBucketCollection<CrawledPage> BucketsCollNrParams { get; private set; }

        public UrlSuggestions()
        {
            ListUrlTooLong = new List<CrawledPageCounter>();
            ListUrlTooDeep = new List<CrawledPageCounter>();
            ListUrlTooManyTokens = new List<CrawledPageCounter>();
            ListUpperCaseFileName = new List<CrawledPage>();
            ListQsEmptyValues = new List<CrawledPage>();
            ListQsTooManyParams = new List<CrawledPageCounter>();
            ListQsRepeatedValues = new List<CrawledPage>();
            ListEncodedPath = new List<CrawledPage>();
            ListEncodedFileName = new List<CrawledPage>();

            PagesMissingCanonical = new List<CrawledPage>();
            CanonicalDiffCrawledUrl = new List<CrawledPage>();
            CanonicalDiffCrawledUrlCasingOnly = new List<CrawledPage>();

            CanonicalAndNoIndex = new List<CrawledPage>();
            CanonicalizedToNoIndexPages = new List<CrawledPage>();
            CanonicalizedToHttpIssueUrls = new List<CrawledPage>();
            CanonicalizedToNonHtmlPages = new List<CrawledPage>();
            CanonicalizedToNonCanonicalPages = new List<CrawledPage>();
            CanonicalizedToNonCrawledUrls = new List<CrawledPage>();
            CanonicalizedToOutOfSessionUrls = new List<CrawledPage>();

            CriteriaUrlTooLongLimit = DefaultUrlTooLongLimit;
            CriteriaUrlTooDeepLimit = DefaultUrlTooDeepLimit;
            CriteriaUrlTooManyTokensLimit = DefaultUrlTooManyTokensLimit;
            CriteriaQsTooManyParamsLimit = DefaultQsTooManyParamsLimit;

            BucketsCollUrlLength = new Histogram.HistoBucketCollection<CrawledPage>(0, 255, 5);
            BucketsCollUrlDepth = new Histogram.HistoBucketCollection<CrawledPage>(0, 8, 1);
            BucketsCollNrTokens = new Histogram.HistoBucketCollection<CrawledPage>(0, 30, 1);
            BucketsCollNrParams = new Histogram.HistoBucketCollection<CrawledPage>(0, 5, 1);
        }

        /// <summary>
        /// May be called from a PercentageChanged handler or another thread. Compute then returns
        /// at the next page without setting ValidPages or BreakDown, building the duplicate maps,
        /// sorting or computing histogram values, which leaves the lists partly filled.
        /// </summary>
        public void Abort()
        {
            aborted = true;
        }

        public void Compute(ICollection<CrawledPage> pagesList)
        {
            // Maps each page's full URI to the page so canonical targets can be resolved in the
            // second loop. Pages with a null full URI are left out, and when two pages share a URI
            // the later one replaces the earlier. Forbidden and unexplored pages are indexed too,
            // so a canonical can resolve to them.
            ConcurrentDictionary<Uri, CrawledPage> dicPages = new ConcurrentDictionary<Uri, CrawledPage>();

            foreach (var page in pagesList)
            {
                if (aborted)
                    return;
                var currentPageFullUri = page.GetPageFullUri();
                if (currentPageFullUri != null)
                    dicPages[currentPageFullUri] = page;
            }

            var dicCanonicalDupes = new Dictionary<string, List<CrawledPage>>(StringComparer.InvariantCulture);
            var dicCanonicalDupesCI = new Dictionary<string, List<CrawledPage>>(StringComparer.InvariantCultureIgnoreCase);
            var dicUrlDupesCI = new Dictionary<string, List<CrawledPage>>(StringComparer.InvariantCultureIgnoreCase);

            int validPages = 0;

            int nonCanonicalPages = 0;
            int noIndexPages = 0;

            int totalForBreakDown = 0;

            // Built with the page count; Evaluate is called once per page and returns null when no
            // event is due.
            var pl = new ProgressiveLauncher(pagesList.Count);
            foreach (var crawledPage in pagesList)
            {
                if (aborted)
                    return;

                ProgressionEventArgs pce = pl.Evaluate();
                if (pce != null)
                {
                    OnPercentageChanged(pce);
                }

                // Only this counter removes pages from TotalItems; the other skipped cases below
                // still count toward TotalItems and so land in NonHtmlItems.
                if (crawledPage.PageType == EnumPageType.Forbidden || crawledPage.EunumCrawlStatus != NonExploredReason.None)
                {
                    totalForBreakDown++;
                    continue;
                }

                if (crawledPage.StatusCode < 0)
                    continue;
                if (crawledPage.Path == "/robots.txt")
                    continue;// ignore

                // True when the page has no canonical or its canonical matches the crawled URL, as
                // PageHasCanonicalDifferentFromCrawledUrl(true) judges it. The noindex branch uses
                // it, and so does the non-canonical count.
                bool isCanonicalOrMissing = !crawledPage.PageHasCanonicalDifferentFromCrawledUrl(true);

                if (HttpFetcher.IsOKLikeResponse(crawledPage.StatusCode) && HttpFetcher.IsContentTypeHtml(crawledPage.ContentType))
                {
                    // Noindex pages are counted here and never reach the URL checks, the duplicate
                    // maps, the canonical-target classification or validPages.
                    if (crawledPage.Index.HasValue && crawledPage.Index.Value == false)
                    {
                        noIndexPages++;

                        bool proceed = !isCanonicalOrMissing;
                        // Don't show Non canonical pages from Missing Canonical report and other Canonical Based Reports
                        if (isCanonicalOrMissing)
                        {
                            // No Index & canonical (null or self referential)
                            // ignore missing Http canonical as well due to lack of support in reports
                            if (!string.IsNullOrEmpty(crawledPage.CanonicalPath) || !string.IsNullOrEmpty(crawledPage.HttpCanonicalPath))
                            {
                                proceed = true;
                            }
                        }

                        // Examples: a noindex page with a self-referencing canonical is added, and
                        // so is a noindex page whose canonical points elsewhere. A noindex page
                        // with neither CanonicalPath nor HttpCanonicalPath set is not added.
                        if (proceed)
                        {
                            CanonicalAndNoIndex.Add(crawledPage);
                        }

                        continue;
                    }
                    // Each numeric check passes the page, a selector, the current limit and the
                    // matching histogram to SuggestionsHelper.
                    SuggestionsHelper.AddToListIfMatch(crawledPage, ListUrlTooLong, x => x.GetPageUrlLength(), 
                        CriteriaUrlTooLongLimit ,
                        BucketsCollUrlLength );
                    SuggestionsHelper.AddToListIfMatch(crawledPage, ListUrlTooDeep, x => x.GetPageUrlDepth(), 
                        CriteriaUrlTooDeepLimit, 
                        BucketsCollUrlDepth);
                    SuggestionsHelper.AddToListIfMatch(crawledPage, ListUrlTooManyTokens, x => x.GetPageUrlTokens(), 
                        CriteriaUrlTooManyTokensLimit, 
                        BucketsCollNrTokens);
                    SuggestionsHelper.AddToListIfMatch(crawledPage, ListQsTooManyParams, x => x.GetPageUrlParametersCount(), 
                        CriteriaQsTooManyParamsLimit,
                        BucketsCollNrParams);

                    SuggestionsHelper.AddToListIfMatch(crawledPage, ListEncodedPath, x => x.PathNeedsDecoding);
                    SuggestionsHelper.AddToListIfMatch(crawledPage, ListEncodedFileName, x => x.PageHasEncodedFileName());
                    SuggestionsHelper.AddToListIfMatch(crawledPage, ListUpperCaseFileName, x => x.PageHasUpperCaseFileName());

                    // usefull to detect pages missing canonical , and duplicates usually
                    SuggestionsHelper.AddToListIfMatch(crawledPage, PagesMissingCanonical, x => string.IsNullOrEmpty(x.CanonicalPath));
                    // usually a sign of bad canonical rule / implementation
                    SuggestionsHelper.AddToListIfMatch(crawledPage, CanonicalDiffCrawledUrl, x => x.PageHasCanonicalDifferentFromCrawledUrl(true));
                    // usually a sign of bad canonical rule on canocailization
                    SuggestionsHelper.AddToListIfMatch(crawledPage, CanonicalDiffCrawledUrlCasingOnly, x => x.PageHasCanonicalDifferentFromCrawledUrlCasingOnly());

                    // A page with a canonical goes into both canonical maps. The first map keys
                    // case-sensitively and the second ignores case, so two canonicals that differ
                    // only in casing share a key only in the CI map.
                    var currentPageCanonical = crawledPage.CanonicalUrl;
                    if (currentPageCanonical != null)
                    {
                        HtmlSuggestions.AddToDupesDic(dicCanonicalDupes, crawledPage, currentPageCanonical);
                        HtmlSuggestions.AddToDupesDic(dicCanonicalDupesCI, crawledPage, currentPageCanonical);
                    }

                    // Every OK HTML page that is not noindex is keyed here case-insensitively by
                    // UriLeftPart plus Path, whether or not it has a canonical.
                    HtmlSuggestions.AddToDupesDic(dicUrlDupesCI, crawledPage, crawledPage.UriLeftPart + crawledPage.Path);

                    bool isNotCanonical = !isCanonicalOrMissing;

                    if (isNotCanonical)
                    {
                        // Counted even when the canonical cannot be resolved below, so
                        // NonCanonicalItems can exceed the combined size of the Canonicalized
                        // lists.
                        nonCanonicalPages++;
                        Uri theoreticalUri = null;
                        // A null canonical, or one that does not parse as an absolute URI, keeps
                        // the page out of every Canonicalized list.
                        if (currentPageCanonical!=null && Uri.TryCreate(currentPageCanonical, UriKind.Absolute, out theoreticalUri))
                        {
                            CrawledPage targetPage;
                            if (dicPages.TryGetValue(theoreticalUri, out targetPage))
                            {
                                // The checks run in this order and only the first match records
                                // the page. A target that is crawled, OK, HTML, indexable and
                                // self-canonical adds nothing.
                                if (targetPage.EunumCrawlStatus!=NonExploredReason.None)
                                {
                                    CanonicalizedToNonCrawledUrls.Add(crawledPage);
                                }
                                else if (!HttpFetcher.IsOKLikeResponse(targetPage.StatusCode))
                                {
                                    CanonicalizedToHttpIssueUrls.Add(crawledPage);
                                }
                                else if (!HttpFetcher.IsContentTypeHtml(targetPage.ContentType))
                                {
                                    CanonicalizedToNonHtmlPages.Add(crawledPage);
                                }
                                else if (targetPage.Index.HasValue && !targetPage.Index.Value)
                                {
                                    CanonicalizedToNoIndexPages.Add(crawledPage);
                                }
                                else if (targetPage.PageHasCanonicalDifferentFromCrawledUrl(true))
                                {
                                    CanonicalizedToNonCanonicalPages.Add(crawledPage);
                                }
                            }
                            else
                            {
                                // The canonical is a URI with no entry in dicPages: either it was
                                // not in the collection or its page had a null full URI.
                                CanonicalizedToOutOfSessionUrls.Add(crawledPage);
                            }

                        }
                    }

                    validPages++;
                }
            }

            ValidPages = validPages;

            // Example: 100 pages with 10 forbidden or unexplored, 60 valid and 5 noindex give
            // TotalItems 90 and NonHtmlItems 90 - 60 - 5 = 25. That 25 also takes in
            // negative-status, robots.txt, non-OK and non-HTML pages.
            int totalNonForbidden = pagesList.Count-totalForBreakDown;

            BreakDown = new CountersBreakDown
            {
                HtmlItems = validPages,
                CanonicalItems = validPages - nonCanonicalPages,
                NonCanonicalItems = nonCanonicalPages,
                NoIndexItems = noIndexPages,
                NonHtmlItems = totalNonForbidden - validPages - noIndexPages,
                TotalItems = totalNonForbidden
            };

            DicCanonicalDupes = HtmlSuggestions.GetDupes(dicCanonicalDupes);
            DicCanonicalDupesCI = HtmlSuggestions.GetDupes(dicCanonicalDupesCI);
            DicUrlDupesCI = HtmlSuggestions.GetDupes(dicUrlDupesCI);

            // Negating CompareTo sorts by Count, highest first.
            ListUrlTooLong.Sort((x, y) => -x.Count.CompareTo(y.Count));
            ListUrlTooDeep.Sort((x, y) => -x.Count.CompareTo(y.Count));
            ListUrlTooManyTokens.Sort((x, y) => -x.Count.CompareTo(y.Count));
            ListQsTooManyParams.Sort((x, y) => -x.Count.CompareTo(y.Count));

            // Path lists use string.CompareTo, which compares using the current culture.
            ListEncodedPath.Sort((x, y) => x.Path.CompareTo(y.Path));
            ListEncodedFileName.Sort((x, y) => x.Path.CompareTo(y.Path));

            ListUpperCaseFileName.Sort((x, y) => x.Path.CompareTo(y.Path));

            PagesMissingCanonical.Sort((x, y) => x.Path.CompareTo(y.Path));
            CanonicalDiffCrawledUrl.Sort((x, y) => x.Path.CompareTo(y.Path));
            CanonicalDiffCrawledUrlCasingOnly.Sort((x, y) => x.Path.CompareTo(y.Path));

            // Histograms are finalised only after every page has been added, so an aborted run
            // never reaches this.
            BucketsCollUrlLength.ComputeValues();
            BucketsCollUrlDepth.ComputeValues();
            BucketsCollNrTokens.ComputeValues();
            BucketsCollNrParams.ComputeValues();

            {
                // One more Evaluate after the loop so that a final progress event can be raised.
                var pce = pl.Evaluate();
                if (pce != null)
                {
                    OnPercentageChanged(pce);
                }
            }
        }

        public event EventHandler<ProgressionEventArgs> PercentageChanged;

        protected virtual void OnPercentageChanged(ProgressionEventArgs e)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot cause a null dereference.
            EventHandler<ProgressionEventArgs> handler = PercentageChanged;
            if (handler != null) handler(this, e);
        }
    }
}
