/*
 * Runs the GA check over a whole crawl: Compute filters the crawled pages down to explored HTML
 * pages with an OK-like status, asks GAResult for each page's findings, and files the page into
 * one list per finding and into per-ID dictionaries for GA and GTM codes. Along the way it counts
 * skipped, HTML, truncated and empty items, sets aside robots.txt pages, and raises
 * PercentageChanged as progress advances. After the loop it stores the counts, sorts every list by
 * path and sends a last progress update. Abort and StopProcessing set flags that the loop reads
 * between pages, so they take effect when called while Compute runs.
 */
using BrameVel.Spider.DB.Entities;
using BrameVel.BL.Filters;
using System.Collections.Generic;
using BrameVel.Spider;
using System;

namespace BrameVel.BL
{
    /// <summary>
    /// Summary of the Google Analytics contracts found on a page & analysis of their
    /// relevancy (or the opposite).
    /// </summary>
    public class GASuggestions
    {

        #region Private members

        // Abort request activated
        private bool aborted = false;

        // to allow aborting the job
        private bool processingStopped;
        #endregion


        // -----------------------------------------------------------------------------------
        // Builders & Init
        // -----------------------------------------------------------------------------------
        #region Builders & Init

        /// <summary>
        /// Constructor
        /// </summary>
        public GASuggestions()
        {
            // Create sub-products
            ListWithCode = new List<CrawledPage>();
            // The lists and dictionaries are created only here and Compute never clears them, so a
            // second Compute call on the same instance adds to the first call's results.
            ListMissingCode = new List<CrawledPage>();
            ListRepeatedCode = new List<CrawledPage>();
            ListMultipleCodes = new List<CrawledPage>();
            
            ListSynchScript = new List<CrawledPage>();
            ListCustomVars = new List<CrawledPage>();
            ListGlobalSiteTagCode = new List<CrawledPage>();
            ListOldAnalyticsJsCode = new List<CrawledPage>();
            ListOldGaJsCode = new List<CrawledPage>();
            ListUrchinCode = new List<CrawledPage>();

            ListWithGtm = new List<CrawledPage>();
            ListWithoutGtm = new List<CrawledPage>();
            ListNoGaAndNoGtm = new List<CrawledPage>();
            ListBothGaAndGtm = new List<CrawledPage>();

            // Keys use the case-sensitive InvariantCulture comparer, matching how GAResult removes
            // duplicate IDs on a page.
            DicGACodes = new Dictionary<string, List<CrawledPage>>(StringComparer.InvariantCulture);
            DicGmtCodes = new Dictionary<string, List<CrawledPage>>(StringComparer.InvariantCulture);
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Aborts the analysis.
        /// </summary>
        public void Abort()
        {
            // The flag is never cleared, so after an abort any later Compute call on this instance
            // returns at its first page.
            aborted = true;
        }

        /// <summary>
        /// Stops the computation for one page (if processing the entire site)
        /// </summary>
        public void StopProcessing()
        {
            // Compute reads this only after a page has been fully filed and counted, then leaves
            // the loop and still stores counts, sorts the lists and reports progress. Like
            // aborted, it is never reset.
            processingStopped = true;
        }
        #endregion


        // -----------------------------------------------------------------------------------
        // Methods
        // -----------------------------------------------------------------------------------
        #region Methods

        /// <summary>
        /// Computes the entire GASuggestion object
        /// </summary>
        public void Compute(ICollection<CrawledPage> pagesList)
        {
            // Find the robots.txt file.
            List<CrawledPage> botPages = new List<CrawledPage>();

            // Index them
            Dictionary<string, CrawledPage> botPagesDic = new Dictionary<string, CrawledPage>(StringComparer.InvariantCulture);

            // Buffer
            PageContentsBuffer pageBuffer = new PageContentsBuffer();

            // Cache of codes with respective pages
            var refDicGACodes = DicGACodes;

            // Cache of codes with respective pages
            var refDicGmtCodes = DicGmtCodes;

            // emptyItems, truncatedItems and htmlItems feed BreakDown; itemsCount counts the pages
            // actually analyzed and becomes ValidPages; skippedItems is taken off the total.
            int emptyItems = 0;
            int truncatedItems = 0;
            int htmlItems = 0;
            int itemsCount = 0;
            int skippedItems = 0;

            // Create a bunch of helpers (timer etc)
            ProgressiveLauncher progression = new ProgressiveLauncher(pagesList.Count);

            // Process each page
            foreach (CrawledPage page in pagesList)
            {
                // An abort returns at once: counts, BotPages and BreakDown are not stored for this
                // run, the lists keep what was filed so far unsorted, and no final progress event
                // is sent.
                if (aborted) return;

                // Notify percentage
                ProgressionEventArgs fireAction = progression.Evaluate();
                // Evaluate is called once per page before any filtering, so skipped pages still
                // move progress; a null result means no event is due.
                if (fireAction != null)
                {
                    OnPercentageChanged(fireAction);
                }
                

                // Skip external and unexplored pages
                if (page.PageType == Spider.DB.Entities.EnumPageType.Image ||
                    page.EunumCrawlStatus != NonExploredReason.Crawled ||
                    page.ExplorationReason == EnumExplorationReason.ExternalLink ||
                     page.ExplorationReason == EnumExplorationReason.ExternalImage)
                {
                    // Only these pages are subtracted from the total; pages dropped by the later
                    // filters stay in TotalItems and fall under NonHtmlItems.
                    skippedItems++;
                    continue;
                }

                // Only valid ones (bigger than 0 or -2)
                if ((int)(page.StatusCode) < 0)
                {
                    // Negative status codes are dropped without being counted anywhere, so they
                    // also end up in NonHtmlItems.
                    continue;
                }

                // To filter : robots.txt first
                if (page.Path == "/robots.txt")
                {
                    // robots.txt is picked out before the redirect, status and content-type
                    // filters, so it is kept even if it is a redirect, not OK-like or not HTML.
                    botPages.Add(page);
                    // Keyed by URL: a second robots.txt with the same URL replaces the entry here,
                    // while BotPages keeps both.
                    botPagesDic[page.Url] = page;
                    continue;
                }

                // Filter out redirections
                if (HttpFetcher.IsRedirect(page.StatusCode))
                    continue;

                // Only OK like responses
                if (!HttpFetcher.IsOKLikeResponse(page.StatusCode))
                    continue;

                // Only with HTML content type
                if (!HttpFetcher.IsContentTypeHtml(page.ContentType) )
                    continue;

                // Count as an HTML item
                htmlItems++;

                // Because of "truncated pages" we count them
                if (page.Truncated)
                {
                    // Truncated pages stay counted as HTML and are analyzed unless their HTML
                    // turns out to be null below.
                    truncatedItems++;
                }

                // Page
                PageHolder pageHolder = new PageHolder { Page = page, Buffer = pageBuffer };

                // Can be null if the page is truncated and too small to be considered valid
                if (pageHolder.Html == null)
                {
                    // Counted as HTML and as empty but not analyzed, so not part of ValidPages.
                    // Every PageHolder in the run shares the one pageBuffer created above.
                    emptyItems++;
                    continue;
                }

                // Compute page's GA related suggestions
                GAResult gaRes = GAResult.GetPageGAResult(pageHolder);


                // Each ID in PageGACodes is unique per page, so a page appears at most once in
                // each code's list, and the size of a code's list is the number of pages using it.
                if (!gaRes.Missing)
                {
                    foreach (string code in gaRes.PageGACodes)
                    {

                        // Cache pages by "codes"
                        List<CrawledPage> pagesWithCode;
                        // Creates the list the first time an ID is seen; later pages with that ID
                        // reuse it.
                        if (!refDicGACodes.ContainsKey(code))
                        {
                            pagesWithCode = new List<CrawledPage>();
                            refDicGACodes[code] = pagesWithCode;
                        }
                        else
                            pagesWithCode = refDicGACodes[code];

                        // Affect
                        pagesWithCode.Add(page);
                    }
                }

                // Cache for GTM
                if (gaRes.HasGtmCode)
                {
                    // Process each GTM code
                    foreach(string gtmCombinedCode in gaRes.PageGmtCodes)
                    {
                        // Cache page by this code
                        List<CrawledPage> pagesWithCode;
                        // Same grouping for GTM IDs, in DicGmtCodes.
                        if (!refDicGmtCodes.ContainsKey(gtmCombinedCode))
                        {
                            pagesWithCode = new List<CrawledPage>();
                            refDicGmtCodes[gtmCombinedCode] = pagesWithCode;
                        }
                        else
                            pagesWithCode = refDicGmtCodes[gtmCombinedCode];

                        // Affect
                        pagesWithCode.Add(page);
                    }
                }
                


                // Cache pages which have a particular GA combination

                // ALL WITH CODE
                SuggestionsHelper.AddToListIfMatch(page, ListWithCode, x => !gaRes.Missing);

                // MISSING
                SuggestionsHelper.AddToListIfMatch(page, ListMissingCode, x => gaRes.Missing);

                // Repeated
                SuggestionsHelper.AddToListIfMatch(page, ListRepeatedCode, x => gaRes.Repeated);

                // Multiple GA codes
                SuggestionsHelper.AddToListIfMatch(page, ListMultipleCodes, x => gaRes.Multiple);

                // Synch code
                SuggestionsHelper.AddToListIfMatch(page, ListSynchScript, x => gaRes.HasSynchCode);


                // Custom Vars
                SuggestionsHelper.AddToListIfMatch(page, ListCustomVars, x => gaRes.HasCustomVars);

                // Each predicate ignores its parameter and reads the current page's gaRes, which
                // is declared inside the loop, so every iteration captures its own.
                SuggestionsHelper.AddToListIfMatch(page, ListGlobalSiteTagCode, x => gaRes.HasGlobalSiteTagCode);
                SuggestionsHelper.AddToListIfMatch(page, ListOldAnalyticsJsCode, x => gaRes.HasOldAnalyticsJsCode);
                SuggestionsHelper.AddToListIfMatch(page, ListOldGaJsCode, x => gaRes.HasOldGaJsCode );
                SuggestionsHelper.AddToListIfMatch(page, ListUrchinCode, x => gaRes.HasUrchinCode);

                // GTM
                SuggestionsHelper.AddToListIfMatch(page, ListWithGtm, x => gaRes.HasGtmCode);

                // The predicates for ListWithGtm and ListWithoutGtm are complementary, as are
                // those for ListWithCode and ListMissingCode, so each pair splits the analyzed
                // pages between its two lists.
                SuggestionsHelper.AddToListIfMatch(page, ListWithoutGtm, x => !gaRes.HasGtmCode);

                // "No GA" here means Missing, which looks only at GA IDs; this list and
                // ListBothGaAndGtm are subsets of the pairs above.
                SuggestionsHelper.AddToListIfMatch(page, ListNoGaAndNoGtm, x => gaRes.Missing && !gaRes.HasGtmCode);

                SuggestionsHelper.AddToListIfMatch(page, ListBothGaAndGtm, x => !gaRes.Missing && gaRes.HasGtmCode);

                // Count pages
                itemsCount++;

                // Checked after the page is counted, so the page being processed when
                // StopProcessing is called is still included.
                if (processingStopped)
                {
                    break;
                }
            }

            //Count html pages
            ValidPages = itemsCount;


            // Count items
            int totalItems = pagesList.Count - skippedItems;

            // Affect
            BotPages = botPages;
            // These replace any earlier values, unlike the lists and dictionaries, which keep
            // accumulating.
            BotPagesDic = botPagesDic;

            // Example: 100 pages with 10 skipped and 60 HTML gives TotalItems 90 and NonHtmlItems
            // 30, the 30 being negative statuses, robots.txt, redirects, non-OK and non-HTML
            // pages. After StopProcessing, pages never reached are also counted in those 30.
            BreakDown = new CountersBreakDownGA()
            {
                HtmlItems = htmlItems,
                NonHtmlItems = totalItems - htmlItems,
                TruncatedItems = truncatedItems,
                EmptyItems = emptyItems,
                TotalItems = totalItems
            };


            // Sort by string
            ListWithCode.Sort((x, y) => x.Path.CompareTo(y.Path));
            // Path.CompareTo compares with the current culture's rules, and List.Sort is not
            // stable, so pages with equal paths may end in any order.
            ListMissingCode.Sort((x, y) => x.Path.CompareTo(y.Path));
            ListRepeatedCode.Sort((x, y) => x.Path.CompareTo(y.Path));
            ListMultipleCodes.Sort((x, y) => x.Path.CompareTo(y.Path));
            ListSynchScript.Sort((x, y) => x.Path.CompareTo(y.Path));
            ListCustomVars.Sort((x, y) => x.Path.CompareTo(y.Path));
            ListGlobalSiteTagCode.Sort((x, y) => x.Path.CompareTo(y.Path));
            ListOldAnalyticsJsCode.Sort((x, y) => x.Path.CompareTo(y.Path));
            ListOldGaJsCode.Sort((x, y) => x.Path.CompareTo(y.Path));
            ListUrchinCode.Sort((x, y) => x.Path.CompareTo(y.Path));
            ListWithGtm.Sort((x, y) => x.Path.CompareTo(y.Path));
            ListWithoutGtm.Sort((x, y) => x.Path.CompareTo(y.Path));
            ListNoGaAndNoGtm.Sort((x, y) => x.Path.CompareTo(y.Path));
            ListBothGaAndGtm.Sort((x, y) => x.Path.CompareTo(y.Path));


            // Notify percentage as job completed
            ProgressionEventArgs updateProgress = progression.Evaluate();
            // A second Evaluate after the loop; only a non-null result is raised, as inside the
            // loop.
            if (updateProgress != null)
            {
                OnPercentageChanged(updateProgress);
            }
        }
        #endregion

        // -----------------------------------------------------------------------------------
        // Raise Event
        // -----------------------------------------------------------------------------------
        #region Raise Events

        /// <summary>
        /// Event raiser : PercentageChanged
        /// </summary>
        public event EventHandler<ProgressionEventArgs> PercentageChanged;

        /// <summary>
        /// Allows derived class to receive event raiser : PercentageChanged
        /// </summary>
        protected virtual void OnPercentageChanged(ProgressionEventArgs e)
        {
            // Copying the delegate first means a handler removed on another thread between the
            // null check and the call cannot cause a null invocation; handlers run on the thread
            // that runs Compute.
            EventHandler<ProgressionEventArgs> handler = PercentageChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion


        // -----------------------------------------------------------------------------------
        // Properties
        // -----------------------------------------------------------------------------------
        #region Properties

        /// <summary>
        /// All the pages having a code
        /// </summary>
        public List<CrawledPage> ListWithCode { get; private set; }

        /// <summary>
        /// All the pages missing a GA code
        /// </summary>
        public List<CrawledPage> ListMissingCode { get; private set; }
        
        /// <summary>
        /// All the pages having a repeated count of the same code
        /// </summary>
        public List<CrawledPage> ListRepeatedCode { get; private set; }

        /// <summary>
        /// All the pages having more than one GA code
        /// </summary>
        public List<CrawledPage> ListMultipleCodes { get; private set; }

        /// <summary>
        /// All the pages using a synch analytic script block.
        /// </summary>
        public List<CrawledPage> ListSynchScript { get; private set; }

        /// <summary>
        /// All pages refering to custom vars.
        /// </summary>
        public List<CrawledPage> ListCustomVars { get; private set; }

        /// <summary>
        /// Pages that use the gtag.js code.
        /// </summary>
        public List<CrawledPage> ListGlobalSiteTagCode { get; private set; }

        /// <summary>
        /// Pages that use old code from analytcis.js.
        /// </summary>
        public List<CrawledPage> ListOldAnalyticsJsCode { get; private set; }

        /// <summary>
        /// Pages referencing the old code (ga.js).
        /// </summary>
        public List<CrawledPage> ListOldGaJsCode { get; private set; }

        /// <summary>
        /// Pages with Urchin tracking code found.
        /// </summary>
        public List<CrawledPage> ListUrchinCode { get; private set; }


        // ======================================================
        // GTM Related
        // ======================================================

        /// <summary>
        /// Pages with GTM code
        /// </summary>
        public List<CrawledPage> ListWithGtm { get; private set; }

        /// <summary>
        /// Pages without any GTM code
        /// </summary>
        public List<CrawledPage> ListWithoutGtm { get; private set; }

        /// <summary>
        /// Pages with no GA and no GTM code.
        /// </summary>
        public List<CrawledPage> ListNoGaAndNoGtm { get; private set; }

        /// <summary>
        /// Pages with both GA and GTM
        /// </summary>
        public List<CrawledPage> ListBothGaAndGtm { get; private set; }




        /// <summary>
        /// Allows to find level of redudancy
        /// </summary>
        public Dictionary<string, List<CrawledPage>> DicGACodes { get; private set; }

        /// <summary>
        /// Allows to find level of redudancy
        /// </summary>
        public Dictionary<string, List<CrawledPage>> DicGmtCodes { get; private set; }

        /// <summary>
        /// Pages whose path is /robots.txt
        /// </summary>
        public List<CrawledPage> BotPages { get; private set; }

        /// <summary>
        /// Dictionary out of "BotPages"
        /// </summary>
        public Dictionary<string, CrawledPage> BotPagesDic { get; private set; }

        /// <summary>
        /// Number of pages analyzed
        /// </summary>
        public int ValidPages { get; private set; }

        /// <summary>
        /// Breakdown of the counters
        /// </summary>
        public CountersBreakDownGA BreakDown { get; private set; }
        #endregion
    }
}
