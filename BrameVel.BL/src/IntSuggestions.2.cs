/*
 * Audits crawled pages for hreflang problems and publishes the results as per-issue page lists,
 * robots.txt records, a URI-to-page map and a counter breakdown. Compute makes two passes over the
 * pages. The first pass wraps every page by its full URI. For each successful HTML page it builds
 * an hreflang holder, optionally merged with hreflang entries read from XML sitemaps, and runs the
 * page-local checks on it. The second pass follows each hreflang target through that shared URI
 * map and classifies where it leads. Abort and StopProcessing set volatile flags that the first
 * pass reads, and PercentageChanged reports progress along the way.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using BrameVel.BL.Descriptors;
using BrameVel.BL.Filters;
using BrameVel.BL.HRefLangStuff;
using BrameVel.BL.PageHolderStuff;
using BrameVel.BL.Utils;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;


namespace BrameVel.BL
{

    /// <summary>
    /// The result properties are only assigned when Compute reaches its post-processing; until then
    /// they keep what a previous call left, or null.
    /// </summary>
    public class IntSuggestions
    {
        /// <summary>
        /// There is one list per check, and every check is evaluated independently, so the same
        /// page can appear in several lists.
        /// </summary>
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
        /// <summary>
        /// The lists from here down to XDefaultToCachableRedirect are filled in the second pass,
        /// from where a page's hreflang targets lead rather than from the page itself.
        /// </summary>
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
        /// Keyed by the page's Url string with invariant-culture comparison; a later robots.txt
        /// page with the same Url replaces the earlier one.
        /// </summary>
        public Dictionary<string, CrawledPage> BotPagesDic { get; private set; }
        /// <summary>
        /// Starts empty and is replaced at the end of Compute by a copy of the URI map; the copy
        /// holds the same wrapper objects that the second pass updates.
        /// </summary>
        public Dictionary<Uri, PageWrapper> HRefLangDic = new Dictionary<Uri, PageWrapper>();

        /// <summary>
        /// Counts the pages that passed the non-redirect, OK-like, HTML test in the first pass,
        /// truncated ones included.
        /// </summary>
        public int ValidPages { get; private set; }

        public CountersBreakDownHRefLang BreakDown { get; private set; }

        /// <summary>
        /// Pairs a crawled page with its hreflang holder. HRefLangs stays null for pages that were
        /// not analyzed as successful HTML, and the second pass reads that null as "no hreflang
        /// data", whether the page is a source or a target.
        /// </summary>
        public class PageWrapper
        {
            public CrawledPage Page { get; private set; }
            public HRefLangHolder HRefLangs { get; set; }
            public PageWrapper(CrawledPage page)
            {
                Page = page;
            }
        }


        #region Progression stuff

        /// <summary>
        /// Volatile so that a call to Abort or StopProcessing from another thread is seen by the
        /// running loop.
        /// </summary>
        private volatile bool aborted;
        private volatile bool processingStopped;

        public event EventHandler<ProgressionEventArgs> PercentageChanged;

        /// <summary>
        /// Copies the delegate to a local first, so an unsubscribe between the null check and the
        /// call cannot leave a null handler being invoked.
        /// </summary>
        protected virtual void OnPercentageChanged(ProgressionEventArgs e)
        {
            var handler = PercentageChanged;
            if (handler != null)
                handler(this, e);
        }

        #endregion

        /// <summary>
        /// Makes Compute return at the top of its next iteration without post-processing, so no
        /// result property is refreshed.
        /// </summary>
        public void Abort()
        {
            aborted = true;
        }

        /// <summary>
        /// Is also checked at the top of the loop, which returns without results. If the flag is
        /// seen right after an HTML page is processed, the loop breaks instead, and post-processing
        /// runs on the pages seen so far.
        /// </summary>
        public void StopProcessing()
        {
            processingStopped = true;
        }


        /// <summary>
        /// When canHaveSitemaps is true, pagesList is enumerated twice: once to collect sitemap
        /// hreflang entries, then for the main pass, so sitemap data is ready before any page needs
        /// it. A null pageHolderBuilder falls back to a new PageHolderBuilder.
        /// </summary>
        public void Compute(ICollection<CrawledPage> pagesList, IPageHolderBuilder pageHolderBuilder = null, bool canHaveSitemaps = false)
        {
            if (pageHolderBuilder == null)
            {
                pageHolderBuilder = new PageHolderBuilder();
            }

            var withHRefLang = new ConcurrentBag<CrawledPage>();
            var withoutHRefLang = new ConcurrentBag<CrawledPage>();
            var notSelfReferringHRefLang = new ConcurrentBag<CrawledPage>();
            var onlyOneHRefLang = new ConcurrentBag<CrawledPage>();
            var inconsistentHRefLang = new ConcurrentBag<CrawledPage>();
            var noIndexWithHRefLang = new ConcurrentBag<CrawledPage>();
            var nonCanonicalWithHRefLang = new ConcurrentBag<CrawledPage>();
            var missingGenericHRefLang = new ConcurrentBag<CrawledPage>();
            var missingXDefaultHRefLang = new ConcurrentBag<CrawledPage>();
            var withUnknownLanguageCodes = new ConcurrentBag<CrawledPage>();
            var withUnknownCountryCodes = new ConcurrentBag<CrawledPage>();
            var withUnusualLanguageCountryPairs = new ConcurrentBag<CrawledPage>();
            var nonMatchingLanguageDirectives = new ConcurrentBag<CrawledPage>();
            var botPageList = new ConcurrentBag<CrawledPage>();
            var botPagesDic = new ConcurrentDictionary<string, CrawledPage>(StringComparer.InvariantCulture);

            // The outer key is a sitemap's own URI and the inner key is a loc listed in it. The
            // map stays empty when sitemaps are disabled, and GetXmlUriDescriptors is then never
            // called.
            Dictionary<Uri, Dictionary<Uri, List<HRefLangDescriptor>>> sitemapsDic = new Dictionary<Uri, Dictionary<Uri, List<HRefLangDescriptor>>>();
            if (canHaveSitemaps)
            {
                BuildSitemapsDic(pagesList, pageHolderBuilder, sitemapsDic);
            }


            // This is the lookup table the second pass uses to resolve every hreflang target URL
            // to a crawled page.
            ConcurrentDictionary<Uri, PageWrapper> pageHolderDic = new ConcurrentDictionary<Uri, PageWrapper>();


            int totalHtmlNonTruncatedItems = 0;
            int htmlTruncatedItems = 0;
            int validPages = 0;
            int nonHtmlItems = 0;

            // Evaluate may return null; an event is raised only when it returns arguments.
            var progressiveLauncher = new ProgressiveLauncher(pagesList.Count);

            foreach (var page in pagesList)
            {
                if (aborted || processingStopped)
                    return;

                var pea = progressiveLauncher.Evaluate();
                if (pea != null)
                {
                    OnPercentageChanged(pea);
                }

                // Redirect-typed pages are counted as non-HTML and never enter pageHolderDic, so
                // an hreflang pointing at one is later classed as out-of-session.
                if (page.PageType == EnumPageType.Redirect)
                {
                    nonHtmlItems++;
                    continue;
                }

                Uri pageFullUri = page.GetPageFullUri();
                // A page without a full URI is dropped without being added to nonHtmlItems, so it
                // still counts toward TotalItems in the breakdown.
                if(pageFullUri==null)
                {
                    continue;    // malformed url stuff, we ignore these pages
                }

                PageWrapper pw = new PageWrapper(page);
                // The wrapper is stored before the status check, so error, unexplored and
                // robots.txt pages stay resolvable as targets in the second pass. A later page
                // with the same URI replaces the earlier wrapper.
                pageHolderDic[pageFullUri] = pw;

                // A negative status code or any crawl status other than None marks a page that was
                // not fetched normally; its HRefLangs stays null.
                if ((int)page.StatusCode < 0 || page.EunumCrawlStatus != NonExploredReason.None)
                {
                    nonHtmlItems++;
                    continue;
                }

                // robots.txt is recorded for the bot lists and gets no hreflang analysis.
                if (page.Path == "/robots.txt")
                {
                    botPageList.Add(page);
                    botPagesDic[page.Url] = page;
                    continue;
                }

                // Only non-redirect, OK-like, HTML responses are analyzed. Any other page, such as
                // a 200 response with a non-HTML type, falls through with null HRefLangs and is
                // not added to nonHtmlItems.
                if (!HttpFetcher.IsRedirect(page.StatusCode) &&
                    HttpFetcher.IsOKLikeResponse(page.StatusCode) &&
                    HttpFetcher.IsContentTypeHtml(page.ContentType))
                {
                    totalHtmlNonTruncatedItems++;
                    if (page.Truncated)
                        htmlTruncatedItems++;


                    PageHolder pageHolder = pageHolderBuilder.GetPageHolder(page);
                    var hRefLangHolder = pageHolder.HRefLangs;

                    #region 

                    // Sitemap entries are merged only when the page was reached from a sitemap
                    // that listed it and the page has a holder.
                    if (canHaveSitemaps)
                    {
                        var xmlUriDescriptors = GetXmlUriDescriptors(page, sitemapsDic);
                        if (xmlUriDescriptors != null && hRefLangHolder != null)
                        {
                            hRefLangHolder.MergeXmlDescriptors(xmlUriDescriptors);
                        }
                    }

                    #endregion

                    // Stored on the wrapper now, so the second pass can read this page's hreflang
                    // data whether the page is a source or a target.
                    pw.HRefLangs = hRefLangHolder;

                    bool issueWithUnusualLanguageCountryPair = false;
                    bool issueWithUnknownLanguageCode = false;
                    bool issueWithUnknownCountryCode = false;
                    bool issueWithMissingGenericHRefLang = false;
                    bool issueMissingXDefaultHRefLang = false;
                    bool issueWithOnlyOneHRefLang = false;


                    // Each analyzed page lands in exactly one of these two lists; a null holder
                    // counts as having no hreflang.
                    SuggestionsHelper.AddToListIfMatch(pageHolder, withoutHRefLang, x => x.HRefLangs == null || !x.HRefLangs.HasHrefLang);

                    SuggestionsHelper.AddToListIfMatch(pageHolder, withHRefLang, x => x.HRefLangs != null && x.HRefLangs.HasHrefLang);

                    // Flags a page whose hreflang set has no entry referencing the page's own full
                    // URI.
                    var issueNotSelfReferring = SuggestionsHelper.AddToListIfMatch(pageHolder, notSelfReferringHRefLang,
                        x => x.HRefLangs != null && x.HRefLangs.HasHrefLang && !x.HRefLangs.HasHrefLangReferencing(x.Page.GetPageFullUri()));

                    issueWithOnlyOneHRefLang = SuggestionsHelper.AddToListIfMatch(pageHolder, onlyOneHRefLang, x => x.HRefLangs != null && x.HRefLangs.HasOnlyOneHRefLang);

                    var issueInconsistent = SuggestionsHelper.AddToListIfMatch(pageHolder, inconsistentHRefLang, x => x.HRefLangs != null && x.HRefLangs.InconsistentHRefLang);

                    // Index == false holds only when Index has the value false, so a page whose
                    // index state is unknown is not flagged here.
                    var issueNoIndex = SuggestionsHelper.AddToListIfMatch(pageHolder, noIndexWithHRefLang, x => x.HRefLangs != null && x.HRefLangs.HasHrefLang && x.Page.Index == false);

                    var issuePageHasNonCanonical = SuggestionsHelper.AddToListIfMatch(pageHolder, nonCanonicalWithHRefLang,
                        x => x.HRefLangs != null && x.HRefLangs.HasHrefLang &&
                             x.Page.PageHasCanonicalDifferentFromCrawledUrl(true));

                    issueWithMissingGenericHRefLang = SuggestionsHelper.AddToListIfMatch(pageHolder, missingGenericHRefLang,
                        x => x.HRefLangs != null && x.HRefLangs.MissingSomeGenericHRefLang);

                    issueMissingXDefaultHRefLang = SuggestionsHelper.AddToListIfMatch(pageHolder, missingXDefaultHRefLang,
                        x => x.HRefLangs != null && x.HRefLangs.MissingXDefaultHRefLang);

                    issueWithUnknownLanguageCode = SuggestionsHelper.AddToListIfMatch(pageHolder, withUnknownLanguageCodes,
                        x => x.HRefLangs != null && x.HRefLangs.HasUnknownLanguageCodes);

                    issueWithUnknownCountryCode = SuggestionsHelper.AddToListIfMatch(pageHolder, withUnknownCountryCodes,
                        x => x.HRefLangs != null && x.HRefLangs.HasUnknownCountryCodes);

                    issueWithUnusualLanguageCountryPair = SuggestionsHelper.AddToListIfMatch(pageHolder, withUnusualLanguageCountryPairs,
                        x => x.HRefLangs != null && x.HRefLangs.HasUnusualLanguageCountryPairs);

                    #region Language Stuff


                    if (hRefLangHolder != null && page != null)
                    {
                        // Example: a cleaned title of four words is skipped and
                        // DetectedLanguageTitle stays unset; a title of five or more words gets an
                        // ISO language.
                        int languageDetectionMinWords = 5;

                        if (page.Title != null)
                        {
                            string title = LanguageDetector.CleanTitle(page.Title);
                            if (HtmlToText.GetWordCount(title) >= languageDetectionMinWords)
                            {
                                hRefLangHolder.DetectedLanguageTitle = LanguageDetector.GetIsoLanguage(title);
                            }
                        }

                        // The description's words are counted as they are, without the cleaning
                        // the title gets.
                        if (page.MetaDescription != null)
                        {
                            if (HtmlToText.GetWordCount(page.MetaDescription) >= languageDetectionMinWords)
                            {
                                hRefLangHolder.DetectedLanguageDescription = LanguageDetector.GetIsoLanguage(page.MetaDescription);
                            }
                        }
                    }

                    #endregion

                    // Runs after detection, so a check reading DetectedLanguageTitle or
                    // DetectedLanguageDescription sees this page's values.
                    SuggestionsHelper.AddToListIfMatch(pageHolder, nonMatchingLanguageDirectives,
                        x => x.HRefLangs != null && x.HRefLangs.HasNonMatchingLanguageDirectives
                        );

                    // Combines the ten page-local check results; the with/without lists and the
                    // language-directive check do not count as issues. The second pass can only
                    // add to HasIssues, never clear it.
                    bool hasIssue = issueNotSelfReferring || issueWithOnlyOneHRefLang || issueInconsistent || issueNoIndex ||
                        issuePageHasNonCanonical || issueWithMissingGenericHRefLang || issueMissingXDefaultHRefLang || issueWithUnknownLanguageCode ||
                        issueWithUnknownCountryCode || issueWithUnusualLanguageCountryPair;
                    if (hRefLangHolder != null)
                    {
                        hRefLangHolder.HasIssues = hasIssue;
                    }



                    validPages++;
                    if (processingStopped)
                        break;
                }

            }

            #region Post Processing and normalization

            // Snapshots the bags into lists; bag enumeration order is not defined, so list order
            // need not follow pagesList.
            WithHRefLang = withHRefLang.ToList();
            WithoutHRefLang = withoutHRefLang.ToList();
            NotSelfReferringHRefLang = notSelfReferringHRefLang.ToList();
            OnlyOneHRefLang = onlyOneHRefLang.ToList();
            InconsistentHRefLang = inconsistentHRefLang.ToList();
            NoIndexWithHRefLang = noIndexWithHRefLang.ToList();
            NonCanonicalWithHRefLang = nonCanonicalWithHRefLang.ToList();
            MissingGenericHRefLang = missingGenericHRefLang.ToList();
            MissingXDefaultHRefLang = missingXDefaultHRefLang.ToList();
            WithUnknownLanguageCodes = withUnknownLanguageCodes.ToList();
            WithUnknownCountryCodes = withUnknownCountryCodes.ToList();
            WithUnusualLanguageCountryPairs = withUnusualLanguageCountryPairs.ToList();
            NonMatchingLanguageDirectives = nonMatchingLanguageDirectives.ToList();

            // These eight lists start empty and are filled by the target loop below.
            HRefLangToOutOfSessionUrls = new List<CrawledPage>();
            HRefLangToNonCrawledUrls = new List<CrawledPage>();
            HRefLangToNonHtmlPages = new List<CrawledPage>();
            HRefLangToNoIndexPages = new List<CrawledPage>();
            HRefLangToNonCanonicalPages = new List<CrawledPage>();
            HRefLangToHttpIssueUrls = new List<CrawledPage>();
            HRefLangToNoReturnTag = new List<CrawledPage>();
            XDefaultToCachableRedirect = new List<CrawledPage>();

            ValidPages = validPages;

            BotPages = botPageList.ToList();
            BotPagesDic = botPagesDic.ToDictionary(kvp => kvp.Key, kvp => kvp.Value, StringComparer.InvariantCulture);

            // The copy is taken before the target loop, but both maps hold the same wrapper
            // objects, so HasIssues changes made below are visible through HRefLangDic.
            HRefLangDic = pageHolderDic.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
            int issueCount = 0;
            // For each analyzed page, each hreflang target gets the first matching category in a
            // fixed order. The page is then added once to each list whose flag any of its targets
            // raised.
            foreach (var key in pageHolderDic.Keys)
            {
                var pageWrapper = pageHolderDic[key];
                if (pageWrapper.HRefLangs == null)
                    continue;   // non HTML or non HTTP-OK pages fall here
                var crawledPage = pageWrapper.Page;
                bool pointsToOutOfSessionUrls = false;
                bool pointsToNonCrawledUrls = false;
                bool pointsToNonHtmlPages = false;
                bool pointsToNoIndexPages = false;
                bool pointsToNonCanonicalPages = false;
                bool pointsToHttpIssueUrls = false;
                bool pointsToNoReturnTag = false;
                bool xDefaultPointsToCachableRedirect = false;

                // Each language key resolves to one descriptor, and the per-target flags are
                // recorded on that descriptor as well as in the page-level booleans.
                var countries = pageWrapper.HRefLangs.GetHrefLanguages();
                foreach (var country in countries)
                {
                    HRefLangDescriptor hRefLangDescriptor = pageWrapper.HRefLangs.GetDescriptor(country);
                    var hRefLangUri = hRefLangDescriptor.Url;
                    PageWrapper prToWrapper;

                    // A null URL, or a URL absent from the map (which includes Redirect-typed
                    // pages), marks the target as out of session.
                    if (hRefLangUri == null || !pageHolderDic.TryGetValue(hRefLangUri, out prToWrapper))
                    {
                        hRefLangDescriptor.PointsToOutOfSessionUrls = true;
                        pointsToOutOfSessionUrls = true;
                        continue;
                    }

                    var prTo = prToWrapper.Page;
                    if (prTo.EunumCrawlStatus != NonExploredReason.None)
                    {
                        hRefLangDescriptor.PointsToNonCrawledUrls = true;
                        pointsToNonCrawledUrls = true;
                        continue;
                    }

                    // For an OK-like target the checks run in the order non-HTML, noindex,
                    // non-canonical, then missing return tag, and the first hit wins. For example,
                    // a noindex target that also has a different canonical is counted only under
                    // noindex.
                    if (HttpFetcher.IsOKLikeResponse(prTo.StatusCode))
                    {
                        if (!HttpFetcher.IsContentTypeHtml(prTo.ContentType))
                        {
                            hRefLangDescriptor.PointsToNonHtmlPages = true;
                            pointsToNonHtmlPages = true;
                            continue;
                        }

                        // A null Index means unknown and is not treated as noindex.
                        if (prTo.Index.HasValue)
                            if (!prTo.Index.Value)
                            {
                                hRefLangDescriptor.PointsToNoIndexPages = true;
                                pointsToNoIndexPages = true;
                                continue;
                            }

                        if (prTo.PageHasCanonicalDifferentFromCrawledUrl(true))
                        {
                            hRefLangDescriptor.PointsToNonCanonicalPages = true;
                            pointsToNonCanonicalPages = true;
                            continue;
                        }

                        var returningHRefLangHolder = prToWrapper.HRefLangs;

                        // A null holder means the target was not analyzed as hreflang-bearing
                        // HTML, so it cannot link back.
                        if (returningHRefLangHolder == null)
                        {
                            hRefLangDescriptor.PointsToNoReturnTag = true;
                            pointsToNoReturnTag = true;
                            continue;
                        }



                        // The return tag must reference this page's full URI, which is the map
                        // key.
                        if (!prToWrapper.HRefLangs.HasHrefLangReferencing(key))
                        {
                            hRefLangDescriptor.PointsToNoReturnTag = true;
                            pointsToNoReturnTag = true;
                        }

                        continue;
                    }

                    // Among non-OK targets, only an x-default entry (matched ignoring case) that
                    // points to a redirect is treated specially. It is flagged only when the
                    // redirect is cacheable; a non-cacheable redirect is accepted.
                    if (string.Compare(country, "x-default", StringComparison.InvariantCultureIgnoreCase) == 0 && HttpFetcher.IsRedirect(prTo.StatusCode))
                    {
                        if (!HttpFetcher.IsNonCacheableRedirect(prTo.StatusCode))
                        {
                            hRefLangDescriptor.XDefaultPointsToCachableRedirect = true;
                            xDefaultPointsToCachableRedirect = true;
                        }
                        continue;
                    }

                    // Every other non-OK target, such as a redirect behind a regular language
                    // entry or an error status, counts as an HTTP issue.
                    hRefLangDescriptor.PointsToHttpIssueUrls = true;
                    pointsToHttpIssueUrls = true;
                }
                bool aggregatedIssues = false;

                // Each call gets a constant predicate, so it adds the page only when that flag is
                // set; aggregatedIssues records whether any call matched.
                aggregatedIssues |= SuggestionsHelper.AddToListIfMatch(crawledPage, HRefLangToOutOfSessionUrls, x => pointsToOutOfSessionUrls);
                aggregatedIssues |= SuggestionsHelper.AddToListIfMatch(crawledPage, HRefLangToNonCrawledUrls, x => pointsToNonCrawledUrls);
                aggregatedIssues |= SuggestionsHelper.AddToListIfMatch(crawledPage, HRefLangToNonHtmlPages, x => pointsToNonHtmlPages);
                aggregatedIssues |= SuggestionsHelper.AddToListIfMatch(crawledPage, HRefLangToNoIndexPages, x => pointsToNoIndexPages);
                aggregatedIssues |= SuggestionsHelper.AddToListIfMatch(crawledPage, HRefLangToNonCanonicalPages, x => pointsToNonCanonicalPages);
                aggregatedIssues |= SuggestionsHelper.AddToListIfMatch(crawledPage, HRefLangToHttpIssueUrls, x => pointsToHttpIssueUrls);
                aggregatedIssues |= SuggestionsHelper.AddToListIfMatch(crawledPage, HRefLangToNoReturnTag, x => pointsToNoReturnTag);
                aggregatedIssues |= SuggestionsHelper.AddToListIfMatch(crawledPage, XDefaultToCachableRedirect, x => xDefaultPointsToCachableRedirect);


                // OR-ing keeps the first-pass issues, so issueCount counts pages with issues from
                // either pass.
                pageWrapper.HRefLangs.HasIssues |= aggregatedIssues;
                if (pageWrapper.HRefLangs.HasIssues)
                    issueCount++;

            }


            // Example: 100 pages with 10 redirects and 5 unexplored give nonHtmlItems 15 and
            // TotalItems 85. If 70 of those are analyzed HTML, NonHtmlItems is 15 and HtmlItems
            // 70. HRefLangWithoutIssues subtracts issueCount, counted over all analyzed pages,
            // from the number of pages with hreflang.
            int itemCount = pagesList.Count - nonHtmlItems;
            BreakDown = new CountersBreakDownHRefLang() { TotalItems = itemCount, 
                NonHtmlItems= itemCount - totalHtmlNonTruncatedItems, HtmlItems = totalHtmlNonTruncatedItems,
                NoHRefLang = WithoutHRefLang.Count, HRefLangWithIssues = issueCount, HRefLangWithoutIssues = WithHRefLang.Count - issueCount
            };

            // One last progress evaluation runs after post-processing.
            var pe = progressiveLauncher.Evaluate();
            if (pe != null)
            {
                OnPercentageChanged(pe);
            }

            #endregion
        }

        /// <summary>
        /// Fills sitemapsDic from every OK-like XML sitemap page. URLs without hreflang entries or
        /// without a loc are skipped, so only locs with at least one alternate get a list.
        /// </summary>
        private void BuildSitemapsDic(ICollection<CrawledPage> pagesList, IPageHolderBuilder pageHolderBuilder, Dictionary<Uri, Dictionary<Uri, List<HRefLangDescriptor>>> sitemapsDic)
        {
            foreach (var page in pagesList)
            {
                if (page.PageType == EnumPageType.XmlSitemap && HttpFetcher.IsOKLikeResponse(page.StatusCode) && HttpFetcher.IsContentTypeXml(page.ContentType))
                {
                    PageHolder ph = pageHolderBuilder.GetPageHolder(page); ;
                    string xml = ph.Html;
                    if (!string.IsNullOrEmpty(xml))
                    {
                        var xmlSitemap = XmlSitemap.SitemapParse(xml);
                        var refUri = page.GetPageFullUri();
                        // The sitemap is parsed before its URI is checked, and a sitemap without a
                        // full URI contributes nothing. A later sitemap with the same URI replaces
                        // the earlier map, and a repeated loc keeps its last list.
                        if (refUri == null)
                            continue;
                        var uriDic = new Dictionary<Uri, List<HRefLangDescriptor>>();
                        sitemapsDic[refUri] = uriDic;
                        foreach (var sitemapUrl in xmlSitemap.Urls)
                        {
                            if (sitemapUrl.HreflangList == null || sitemapUrl.HreflangList.Count==0 || sitemapUrl.Loc==null)
                                continue;
                            var list = new List<HRefLangDescriptor>();
                            foreach (var sitemapUrlHreflang in sitemapUrl.HreflangList)
                            {
                                var hrefLangDescriptor = HRefLangDescriptor.From(sitemapUrlHreflang, false, sitemapUrl.Loc);
                                list.Add(hrefLangDescriptor);
                            }
                            uriDic[sitemapUrl.Loc] = list;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns sitemap hreflang entries for a page only when its referrer is a parsed sitemap
        /// that listed the page's full URI as a loc; otherwise it returns null. Compute calls it
        /// only after confirming the page's full URI is non-null, which the dictionary lookup
        /// requires.
        /// </summary>
        private IEnumerable<HRefLangDescriptor> GetXmlUriDescriptors(CrawledPage page, Dictionary<Uri, Dictionary<Uri, List<HRefLangDescriptor>>> sitemapsDic)
        {
            var referrer = page.GetPageReferrerFullUri();
            if (referrer == null)
                return null;

            Dictionary<Uri, List<HRefLangDescriptor>> dic;
            if (!sitemapsDic.TryGetValue(referrer, out dic))
                return null;
            var possibleLocation = page.GetPageFullUri();
            List<HRefLangDescriptor> result;
            // TryGetValue leaves result null on a miss, which the caller treats as nothing to
            // merge.
            dic.TryGetValue(possibleLocation, out result);
            return result;
        }


    }
}
