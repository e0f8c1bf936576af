/*
 * Classifies crawled pages by the state of their alternate-language annotations in two passes, and
 * exposes each category as a list plus summary counts. The first pass walks the input once and
 * filters out error, external, uncrawled and non-HTML pages. For each page URI it builds a
 * wrapper, merges alternates taken from the XML sitemap that led to the page, runs the per-page
 * checks and detects the language of the title and description. The results are then copied into
 * the public properties. A second pass over the URI map checks every alternate target against the
 * crawled data and fills the link-target lists, so Compute must finish before any result is read.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.BL.Descriptors;
using BrameVel.BL.Filters;
using BrameVel.BL.HRefLangStuff;
using BrameVel.BL.PageHolderStuff;
using BrameVel.BL.Utils;

namespace BrameVel.BL
{
    public class IntSuggestions
    {
        /// <summary>
        /// Set by Abort and StopProcessing, possibly from another thread; volatile makes the loop
        /// in Compute see the change on its next page.
        /// </summary>
        volatile bool aborted;
        volatile bool processingStopped;

        public List<CrawledPage> WithHRefLang { get; private set; }
        public List<CrawledPage> WithoutHRefLang { get; private set; }
        public List<CrawledPage> NotSelfReferringHRefLang { get; private set; }
        public List<CrawledPage> OnlyOneHRefLang { get; private set; }
        public List<CrawledPage> InconsistentHRefLang { get; private set; }
        public List<CrawledPage> NoIndexWithHRefLang { get; private set; }
        public List<CrawledPage> NonCanonicalWithHRefLang { get; private set; }
        public List<CrawledPage> MissingGenericHRefLang { get; private set; }
        public List<CrawledPage> MissingXDefaultHRefLang { get; private set; }
        public List<CrawledPage> WithUnknownLanguageCodes { get; private set; }
        public List<CrawledPage> WithUnknownCountryCodes { get; private set; }
        public List<CrawledPage> WithUnusualLanguageCountryPairs { get; private set; }
        public List<CrawledPage> NonMatchingLanguageDirectives { get; private set; }
        public List<CrawledPage> HRefLangToOutOfSessionUrls { get; private set; }
        public List<CrawledPage> HRefLangToNonCrawledUrls { get; private set; }
        public List<CrawledPage> HRefLangToNonHtmlPages { get; private set; }
        public List<CrawledPage> HRefLangToNoIndexPages { get; private set; }
        public List<CrawledPage> HRefLangToNonCanonicalPages { get; private set; }
        public List<CrawledPage> HRefLangToHttpIssueUrls { get; private set; }
        public List<CrawledPage> HRefLangToNoReturnTag { get; private set; }
        public List<CrawledPage> XDefaultToCachableRedirect { get; private set; }
        public List<CrawledPage> BotPages { get; private set; }
        /// <summary>
        /// Keyed by the raw page Url with a culture-aware, case-sensitive comparer; a second robots
        /// page with the same Url replaces the first.
        /// </summary>
        public Dictionary<string, CrawledPage> BotPagesDic { get; private set; }
        /// <summary>
        /// Counts pages that reached the end of the first-pass body, meaning HTML pages with an
        /// OK-like status.
        /// </summary>
        public int ValidPages { get; private set; }

        public CountersBreakDownHRefLang BreakDown { get; private set; }

        /// <summary>
        /// Replaced after the first pass by a copy of the URI-to-wrapper map, so it lists every
        /// page with a full URI, including excluded and non-HTML ones.
        /// </summary>
        public Dictionary<Uri, PageWrapper> HRefLangDic = new Dictionary<Uri, PageWrapper>();

        /// <summary>
        /// Constructor
        /// </summary>
        public IntSuggestions()
        {
        }

        /// <summary>
        /// Abort weekprocessing
        /// </summary>
        public void Abort()
        {
            // Only read at the start of each page in Compute, so a running page finishes before
            // the loop returns.
            this.aborted = true;
        }

        /// <summary>
        /// StopProcessing weekprocessing
        /// </summary>
        public void StopProcessing()
        {
            // Compute checks this both before and after each page, so the walk stops after the
            // current page at the latest.
            this.processingStopped = true;
        }

        /// <summary>
        /// compute filters
        /// </summary>
        public void Compute(ICollection<CrawledPage> pagesList, 
            IPageHolderBuilder pageHolderBuilder = null, bool canHaveSitemaps = false)
        {
            // Falls back to the default builder so callers can pass a test builder or nothing.
            if (pageHolderBuilder == null)
                pageHolderBuilder = new PageHolderBuilder();

            // Initialize results
            var withHRefLang = new ConcurrentBag<CrawledPage>();
            // ConcurrentBag does not keep insertion order, so the exported lists are not
            // guaranteed to follow the order of pagesList.
            var withoutHRefLang = new ConcurrentBag<CrawledPage>();
            var notSelfReferringHRefLang = new ConcurrentBag<CrawledPage>();
            var onlyOneHRefLang = new ConcurrentBag<CrawledPage>();
            var inconsistentHRefLang = new ConcurrentBag<CrawledPage>();
            var noindexHRefLang = new ConcurrentBag<CrawledPage>();
            var nonCanonicalWithHRefLang = new ConcurrentBag<CrawledPage>();
            var missingGenericHRefLang = new ConcurrentBag<CrawledPage>();
            var missingXDefaultHRefLang = new ConcurrentBag<CrawledPage>();
            var withUnknownLanguageCodes = new ConcurrentBag<CrawledPage>();
            var withUnknownCountryCodes = new ConcurrentBag<CrawledPage>();
            var withUnusualLanguageCountryPairs = new ConcurrentBag<CrawledPage>();
            var nonMatchingLanguageDirectives = new ConcurrentBag<CrawledPage>();
            var botPages = new ConcurrentBag<CrawledPage>();
            var comparer = StringComparer.InvariantCulture;
            // The same comparer is reused when exporting BotPagesDic, so lookups behave the same
            // before and after the export.
            var botPagesDic = new ConcurrentDictionary<string, CrawledPage>(comparer);

            var sitemapsDic = new Dictionary<Uri, Dictionary<Uri, List<HRefLangDescriptor>>>();
            // Sitemaps are read in a full pass before the main loop because a page can come before
            // the sitemap that references it in pagesList.
            if (canHaveSitemaps)
            {
                // Fills sitemapsDic in place; it maps each sitemap URI to the alternates listed
                // for every loc in it.
                this.BuildSitemapsDic(pagesList, pageHolderBuilder, sitemapsDic);
            }

            // Every page with a full URI is registered here, even pages later skipped, so the
            // second pass can tell an uncrawled or failing target apart from one outside the
            // session.
            var urlDic = new ConcurrentDictionary<Uri, PageWrapper>();

            var validPages = 0;
            // Only pages dropped by the error/external or status/crawl checks count as excluded;
            // the break-down subtracts them from the total.
            var excludedItems = 0;
            var realContentPagesCount = 0;

            // Will be used to signal launch of events
            var percentageHelper = new ProgressiveLauncher(pagesList.Count, null);

            foreach (var page in pagesList)
            {
                if (this.aborted || this.processingStopped)
                {
                    // Returning here skips the export, so the result properties keep whatever they
                    // held before this call, which is null on the first run.
                    return;
                }

                // A non-null result means enough pages have passed for a new progress step to be
                // reported.
                var progression = percentageHelper.Evaluate();
                if (progression != null)
                {
                    this.OnPercentageChanged(progression);
                }

                // Error pages and external pages or resources are never put into urlDic, so
                // alternates pointing to them are later flagged as out of session.
                if (!HttpFetcher.IsOKLikeResponse(page.StatusCode) || page.ExplorationReason == EnumExplorationReason.ExternalLink
                    || page.ExplorationReason == EnumExplorationReason.ExternalImage)
                {
                    excludedItems++;
                    continue;
                }

                var pageFullUri = page.GetPageFullUri();
                if (pageFullUri == null)
                {
                    // A page without a full URI cannot be matched by any alternate, so it is
                    // dropped; it is not counted as excluded and ends up inside NonHtmlItems.
                    continue;
                }

                var pageWrapper = new PageWrapper(page);
                // A duplicate URI overwrites the earlier wrapper, so the last page in pagesList
                // wins.
                urlDic[pageFullUri] = pageWrapper;

                // This runs after the page was registered, so a target that was never fetched is
                // reported as non-crawled rather than out of session.
                if (page.StatusCode < 0 || page.EunumCrawlStatus != NonExploredReason.Crawled)
                {
                    excludedItems++;
                    continue;
                }

                // robots.txt is kept aside for the bot lists and gets no annotation checks.
                if (page.Path == "/robots.txt")
                {
                    botPages.Add(page);
                    botPagesDic[page.Url] = page;
                    continue;
                }

                // Redirects, non-OK and non-HTML pages keep a wrapper with null HRefLangs, which
                // the second pass skips as sources but still checks as targets.
                if (HttpFetcher.IsRedirect(page.StatusCode))
                {
                    continue;
                }

                if (!HttpFetcher.IsOKLikeResponse(page.StatusCode))
                {
                    continue;
                }

                if (!HttpFetcher.IsContentTypeHtml(page.ContentType))
                {
                    continue;
                }

                // Only pages reaching this point count as HTML items in the break-down.
                realContentPagesCount++;

                var holder = pageHolderBuilder.GetPageHolder(page);
                var hrefLangs = holder.HRefLangs;

                // Add descriptor from sitemap
                if (canHaveSitemaps)
                {
                    // Null unless the page was reached from a parsed sitemap that listed
                    // alternates for this exact URI.
                    var xmlDescriptors = this.GetXmlUriDescriptors(page, sitemapsDic);
                    if (xmlDescriptors != null && hrefLangs != null)
                        hrefLangs.MergeXmlDescriptors(xmlDescriptors);
                }

                // Assign HRefLang to the page wrapper
                pageWrapper.HRefLangs = hrefLangs;

                // Initialize boolean that will enable us to evaluate if page has at least one issue
                var issues1 = false;
                // Each flag takes the boolean result of one check, so the page-level issue state
                // can be combined after all checks have run.
                var issues2 = false;
                var issues3 = false;
                var issues4 = false;
                var issues5 = false;
                var issues6 = false;
                var issues7 = false;
                var issues8 = false;
                var issues9 = false;
                var issues10 = false;

                //
                // HREFLANGS
                //
                SuggestionsHelper.AddToListIfMatch(holder, withoutHRefLang, x => x.HRefLangs == null || !x.HRefLangs.HasHrefLang);
                SuggestionsHelper.AddToListIfMatch(holder, withHRefLang, x => x.HRefLangs != null && x.HRefLangs.HasHrefLang);
                // Passes when the page has annotations but none of them point back to the page's
                // own full URI.
                issues1 = SuggestionsHelper.AddToListIfMatch(holder, notSelfReferringHRefLang, x => x.HRefLangs != null && x.HRefLangs.HasHrefLang && !x.HRefLangs.HasHrefLangReferencing(x.Page.GetPageFullUri()));
                issues2 = SuggestionsHelper.AddToListIfMatch(holder, onlyOneHRefLang, x => x.HRefLangs != null && x.HRefLangs.HasOnlyOneHRefLang);
                issues3 = SuggestionsHelper.AddToListIfMatch(holder, inconsistentHRefLang, x => x.HRefLangs != null && x.HRefLangs.InconsistentHRefLang);
                // Index is nullable; a page only counts as noindex when the value is present and
                // false, so an unknown value is not flagged.
                issues4 = SuggestionsHelper.AddToListIfMatch(holder, noindexHRefLang, x => x.HRefLangs != null && x.HRefLangs.HasHrefLang && x.Page.Index.HasValue && !x.Page.Index.Value);
                // Trailing-slash differences are ignored, so a canonical of /fr when /fr/ was
                // crawled does not flag the page.
                issues5 = SuggestionsHelper.AddToListIfMatch(holder, nonCanonicalWithHRefLang, x => x.HRefLangs != null && x.HRefLangs.HasHrefLang && x.Page.PageHasCanonicalDifferentFromCrawledUrl(true));
                issues6 = SuggestionsHelper.AddToListIfMatch(holder, missingGenericHRefLang, x => x.HRefLangs != null && x.HRefLangs.MissingSomeGenericHRefLang);
                issues7 = SuggestionsHelper.AddToListIfMatch(holder, missingXDefaultHRefLang, x => x.HRefLangs != null && x.HRefLangs.MissingXDefaultHRefLang);
                issues8 = SuggestionsHelper.AddToListIfMatch(holder, withUnknownLanguageCodes, x => x.HRefLangs != null && x.HRefLangs.HasUnknownLanguageCodes);
                issues9 = SuggestionsHelper.AddToListIfMatch(holder, withUnknownCountryCodes, x => x.HRefLangs != null && x.HRefLangs.HasUnknownCountryCodes);
                issues10 = SuggestionsHelper.AddToListIfMatch(holder, withUnusualLanguageCountryPairs, x => x.HRefLangs != null && x.HRefLangs.HasUnusualLanguageCountryPairs);

                // DETECTED LANGUAGES
                if (hrefLangs != null)
                {
                    if (page != null)
                    {
                        // Example: a title that has 3 words after cleaning is below 5, so
                        // DetectedLanguageTitle is left unset and no guess is made from too little
                        // text.
                        int minimumWordsForDetect = 5;

                        if (page.Title != null)
                        {
                            // The title is cleaned before counting, so the 5-word threshold
                            // applies to the cleaned text and not the raw title.
                            var title = LanguageDetector.CleanTitle(page.Title);
                            if (HtmlToText.GetWordCount(title) >= minimumWordsForDetect)
                                hrefLangs.DetectedLanguageTitle = LanguageDetector.GetIsoLanguage(title);
                        }

                        if (page.MetaDescription != null)
                        {
                            if (HtmlToText.GetWordCount(page.MetaDescription) >= minimumWordsForDetect)
                                hrefLangs.DetectedLanguageDescription = LanguageDetector.GetIsoLanguage(page.MetaDescription);
                        }
                    }
                }
                // Evaluated only after the detected-language properties above are assigned, and
                // its result is not part of hasIssue.
                SuggestionsHelper.AddToListIfMatch(holder, nonMatchingLanguageDirectives, x => x.HRefLangs != null && x.HRefLangs.HasNonMatchingLanguageDirectives);

                // Evaluate if page has at least one issue
                var hasIssue = issues1 || issues2 || issues3 || issues4 || issues5
                    || issues6 || issues7 || issues8 || issues9 || issues10;

                //  Assign hasIssue boolean to HrefLangs
                if (hrefLangs != null)
                {
                    // The second pass ORs its own result into this value, so a page flagged here
                    // stays flagged.
                    hrefLangs.HasIssues = hasIssue;
                }

                validPages = validPages + 1;

                // Allow break
                if (this.processingStopped)
                {
                    // Lets a stop requested while this page was being processed end the walk
                    // before the next page; the export below still runs.
                    break;
                }
            }

            #region Exporting results to local variables

            // Second-pass lists must exist before the loop below, because that loop adds to the
            // properties directly.
            this.WithHRefLang = withHRefLang.ToList();
            this.WithoutHRefLang = withoutHRefLang.ToList();
            this.NotSelfReferringHRefLang = notSelfReferringHRefLang.ToList();
            this.OnlyOneHRefLang = onlyOneHRefLang.ToList();
            this.InconsistentHRefLang = inconsistentHRefLang.ToList();
            this.NoIndexWithHRefLang = noindexHRefLang.ToList();
            this.NonCanonicalWithHRefLang = nonCanonicalWithHRefLang.ToList();
            this.MissingGenericHRefLang = missingGenericHRefLang.ToList();
            this.MissingXDefaultHRefLang = missingXDefaultHRefLang.ToList();
            this.WithUnknownLanguageCodes = withUnknownLanguageCodes.ToList();
            this.WithUnknownCountryCodes = withUnknownCountryCodes.ToList();
            this.WithUnusualLanguageCountryPairs = withUnusualLanguageCountryPairs.ToList();
            this.NonMatchingLanguageDirectives = nonMatchingLanguageDirectives.ToList();
            this.HRefLangToOutOfSessionUrls = new List<CrawledPage>();
            this.HRefLangToNonCrawledUrls = new List<CrawledPage>();
            this.HRefLangToNonHtmlPages = new List<CrawledPage>();
            this.HRefLangToNoIndexPages = new List<CrawledPage>();
            this.HRefLangToNonCanonicalPages = new List<CrawledPage>();
            this.HRefLangToHttpIssueUrls = new List<CrawledPage>();
            this.HRefLangToNoReturnTag = new List<CrawledPage>();
            this.XDefaultToCachableRedirect = new List<CrawledPage>();
            this.ValidPages = validPages;
            this.BotPages = botPages.ToList();
            this.BotPagesDic = botPagesDic.ToDictionary(kvp => kvp.Key, kvp => kvp.Value, comparer);
            // A plain copy made before the second pass; the wrappers are shared, so flags set
            // below are visible through HRefLangDic.
            this.HRefLangDic = urlDic.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);

            #endregion

            //
            // HREFLANG (second run)
            //
            
            // Iterate over page wrappers
            var withHRefLangCount = 0;
            // Iterates every registered URI, but only wrappers that received annotations in the
            // first pass are checked as sources.
            foreach (var pageFullUri in urlDic.Keys)
            {
                PageWrapper pageWrapper;
                if (!urlDic.TryGetValue(pageFullUri, out pageWrapper))
                {
                    continue;
                }

                if (pageWrapper.HRefLangs == null)
                {
                    continue;
                }

                // Analyze the 'pointed to' pages
                var page = pageWrapper.Page;

                // Page-level flags: each becomes true if at least one of the page's alternates
                // hits that problem.
                var pointsToOutOfSessionUrls = false;
                var pointsToNonCrawledUrls = false;
                var pointsToNonHtmlPages = false;
                var pointsToNoIndexPages = false;
                var pointsToNonCanonicalPages = false;
                var pointsToHttpIssueUrls = false;
                var pointsToNoReturnTag = false;
                var xDefaultPointsToCachableRedirect = false;

                var descriptorsList = pageWrapper.HRefLangs.GetHrefLanguages();
                foreach (var descriptorsKey in descriptorsList)
                {
                    // One descriptor per language key; its own flags record why that single
                    // alternate failed.
                    var descriptors = pageWrapper.HRefLangs.GetDescriptor(descriptorsKey);
                    var descriptorUri = descriptors.Url;

                    PageWrapper descriptorPageWrapper;
                    // A null target URI and a URI never registered are both treated as outside the
                    // session.
                    if (descriptorUri == null || !urlDic.TryGetValue(descriptorUri, out descriptorPageWrapper))
                    {
                        descriptors.PointsToOutOfSessionUrls = true;
                        pointsToOutOfSessionUrls = true;
                        continue;
                    }

                    var descriptorPage = descriptorPageWrapper.Page;
                    // Checks run in a fixed order and each failing one ends processing of that
                    // alternate, so a descriptor records only its first problem.
                    if (descriptorPage.EunumCrawlStatus != NonExploredReason.Crawled)
                    {
                        descriptors.PointsToNonCrawledUrls = true;
                        pointsToNonCrawledUrls = true;
                        continue;
                    }
                    if (!HttpFetcher.IsOKLikeResponse(descriptorPage.StatusCode))
                    {
                        // An x-default alternate that redirects is not an HTTP issue: a cacheable
                        // redirect gets its own flag and a non-cacheable one passes without any
                        // flag.
                        if (String.Compare(descriptorsKey, "x-default", StringComparison.InvariantCultureIgnoreCase) == 0 && HttpFetcher.IsRedirect(descriptorPage.StatusCode))
                        {
                            if (HttpFetcher.IsNonCacheableRedirect(descriptorPage.StatusCode) == false)
                            {
                                descriptors.XDefaultPointsToCachableRedirect = true;
                                xDefaultPointsToCachableRedirect = true;
                            }
                            // Example: x-default pointing to a page that answered with a
                            // non-cacheable redirect reaches this line with no flag set at all.
                            continue;
                        }
                        descriptors.PointsToHttpIssueUrls = true;
                        pointsToHttpIssueUrls = true;
                        continue;
                    }
                    if (!HttpFetcher.IsContentTypeHtml(descriptorPage.ContentType))
                    {
                        descriptors.PointsToNonHtmlPages = true;
                        pointsToNonHtmlPages = true;
                        continue;
                    }
                    if (descriptorPage.Index.HasValue && !descriptorPage.Index.Value)
                    {
                        descriptors.PointsToNoIndexPages = true;
                        pointsToNoIndexPages = true;
                        continue;
                    }
                    // Same trailing-slash rule as the first-pass canonical check, applied to the
                    // target page.
                    if (descriptorPage.PageHasCanonicalDifferentFromCrawledUrl(true))
                    {
                        descriptors.PointsToNonCanonicalPages = true;
                        pointsToNonCanonicalPages = true;
                        continue;
                    }
                    var descriptorHrefLangs = descriptorPageWrapper.HRefLangs;
                    // A valid HTML target with no annotations cannot link back, so it counts as a
                    // missing return link.
                    if (descriptorHrefLangs == null)
                    {
                        descriptors.PointsToNoReturnTag = true;
                        pointsToNoReturnTag = true;
                        continue;
                    }
                    // The return link must reference this page's exact full URI as stored in
                    // urlDic.
                    if (!descriptorPageWrapper.HRefLangs.HasHrefLangReferencing(pageFullUri))
                    {
                        descriptors.PointsToNoReturnTag = true;
                        pointsToNoReturnTag = true;
                    }
                }

                // Evaluate all methods
                var hasIssue = false;
                // The lambdas ignore their argument and just report the flags gathered above; the
                // helper's result is ORed into hasIssue.
                hasIssue |= SuggestionsHelper.AddToListIfMatch(page, this.HRefLangToOutOfSessionUrls, x => pointsToOutOfSessionUrls);
                hasIssue |= SuggestionsHelper.AddToListIfMatch(page, this.HRefLangToNonCrawledUrls, x => pointsToNonCrawledUrls);
                hasIssue |= SuggestionsHelper.AddToListIfMatch(page, this.HRefLangToNonHtmlPages, x => pointsToNonHtmlPages);
                hasIssue |= SuggestionsHelper.AddToListIfMatch(page, this.HRefLangToNoIndexPages, x => pointsToNoIndexPages);
                hasIssue |= SuggestionsHelper.AddToListIfMatch(page, this.HRefLangToNonCanonicalPages, x => pointsToNonCanonicalPages);
                hasIssue |= SuggestionsHelper.AddToListIfMatch(page, this.HRefLangToHttpIssueUrls, x => pointsToHttpIssueUrls);
                hasIssue |= SuggestionsHelper.AddToListIfMatch(page, this.HRefLangToNoReturnTag, x => pointsToNoReturnTag);
                hasIssue |= SuggestionsHelper.AddToListIfMatch(page, this.XDefaultToCachableRedirect, x => xDefaultPointsToCachableRedirect);

                //  Assign hasIssue boolean to HrefLangs
                pageWrapper.HRefLangs.HasIssues |= hasIssue;
                // Counts every checked page carrying an issue from either pass.
                if (pageWrapper.HRefLangs.HasIssues)
                    withHRefLangCount++;
            }

            #region break down

            // Example: 100 pages with 10 excluded give 90 total items; with 60 HTML content pages,
            // 30 are reported as non-HTML.
            int realTotalItems = pagesList.Count - excludedItems;
            // Redirects, robots.txt, non-OK and non-HTML pages, plus pages without a full URI, all
            // fall into this difference.
            int notHtml = realTotalItems - realContentPagesCount;
            // HRefLangWithoutIssues subtracts the issue count from the number of pages with
            // annotations; for example, 40 with annotations and 15 with issues gives 25.
            this.BreakDown = new CountersBreakDownHRefLang
            {
                TotalItems = realTotalItems,
                NonHtmlItems = notHtml,
                HtmlItems = realContentPagesCount,
                NoHRefLang = this.WithoutHRefLang.Count,
                HRefLangWithIssues = withHRefLangCount,
                HRefLangWithoutIssues = this.WithHRefLang.Count - withHRefLangCount
            };

            #endregion

            // Progress
            var finalPercentage = percentageHelper.Evaluate();
            // Reports the final step if the helper has one left after the loop.
            if (finalPercentage != null)
            {
                this.OnPercentageChanged(finalPercentage);
            }
        }

        /// <summary>
        /// Reads every XML sitemap in pagesList and stores, per sitemap URI, the alternates listed
        /// for each loc.
        /// </summary>
        private void BuildSitemapsDic(ICollection<CrawledPage> pagesList, IPageHolderBuilder pageHolderBuilder,
            Dictionary<Uri, Dictionary<Uri, List<HRefLangDescriptor>>> sitemapsDic)
        {
            foreach (var page in pagesList)
            {
                // Only fetched XML pages with content, an OK-like status and an XML content type
                // are parsed.
                if (page.PageType != EnumPageType.XmlSitemap)
                {
                    continue;
                }

                if (!HttpFetcher.IsOKLikeResponse(page.StatusCode))
                {
                    continue;
                }

                if (!HttpFetcher.IsContentTypeXml(page.ContentType))
                {
                    continue;
                }

                var holder = pageHolderBuilder.GetPageHolder(page);

                var html = holder.Html;
                // The holder's Html carries the raw XML body here; an empty body gives no entries.
                if (string.IsNullOrEmpty(html))
                {
                    continue;
                }

                var xmlSitemap = XmlSitemap.SitemapParse(html);

                var sitemapUri = page.GetPageFullUri();
                if (sitemapUri == null)
                {
                    continue;
                }

                var dic = new Dictionary<Uri, List<HRefLangDescriptor>>();
                // Every parsed sitemap gets a dictionary, even one with no alternates, so the
                // lookup by referrer still finds it.
                sitemapsDic[sitemapUri] = dic;

                foreach (var url in xmlSitemap.Urls)
                {
                    var hrefLangs = url.HreflangList;

                    // Locs without alternates are left out, so their pages get nothing merged from
                    // the sitemap.
                    if (hrefLangs == null || hrefLangs.Count == 0)
                    {
                        continue;
                    }

                    if (url.Loc == null)
                    {
                        continue;
                    }

                    var descriptorList = new List<HRefLangDescriptor>();
                    foreach (var hrefLangr in hrefLangs)
                    {
                        // Each descriptor is created with the sitemap loc as its source URL.
                        var descriptor = HRefLangDescriptor.From(hrefLangr, false, url.Loc);
                        descriptorList.Add(descriptor);
                    }

                    // A loc repeated in the same sitemap keeps only the alternates of its last
                    // entry.
                    dic[url.Loc] = descriptorList;
                }
            }
        }

        /// <summary>
        /// Initialize hreflang descriptors using xml
        /// </summary>
        private IEnumerable<HRefLangDescriptor> GetXmlUriDescriptors(CrawledPage page, Dictionary<Uri, Dictionary<Uri, List<HRefLangDescriptor>>> sitemapsDic)
        {
            // Get pages referrer
            var pageReferrerUri = page.GetPageReferrerFullUri();
            // Pages reached other than through a known referrer get nothing from sitemaps.
            if (pageReferrerUri == null)
                return null;

            // Get pairs for referrer... if any
            Dictionary<Uri, List<HRefLangDescriptor>> pairs;
            if (!sitemapsDic.TryGetValue(pageReferrerUri, out pairs))
                return null;

            // Get descriptors for uri... if any
            var pageFullUri = page.GetPageFullUri();
            List<HRefLangDescriptor> descriptorsList;
            // A miss leaves descriptorsList null, which the caller treats as no sitemap
            // alternates.
            pairs.TryGetValue(pageFullUri, out descriptorsList);
            return descriptorsList;
        }

        #region EventHandler implementation

        /// <summary>
        /// Raised from the thread running Compute, once for each progress step the helper reports.
        /// </summary>
        public event EventHandler<ProgressionEventArgs> PercentageChanged;

        /// <summary>
        /// A new percentage is available.
        /// Must notify eventhandlers
        /// </summary>
        protected virtual void OnPercentageChanged(ProgressionEventArgs e)
        {
            // Copying the delegate first means an unsubscribe on another thread between the check
            // and the call cannot leave a null delegate to invoke.
            var handler = PercentageChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion

        /// <summary>
        /// Pairs a crawled page with the annotations collected for it; HRefLangs stays null for
        /// pages that never reached the checks, which tells the second pass to skip them as
        /// sources.
        /// </summary>
        public class PageWrapper
        {
            public PageWrapper(CrawledPage page)
            {
                Page = page;
            }

            public CrawledPage Page
            {
                get;
                private set;
            }

            /// <summary>
            /// Set by Compute during the first pass and then updated with per-descriptor and issue
            /// flags during the second.
            /// </summary>
            public HRefLangHolder HRefLangs { get; set; }
        }
    }
}
