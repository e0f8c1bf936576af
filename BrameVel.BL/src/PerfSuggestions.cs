/*
 * Makes one pass over the crawled pages, skips those that cannot be measured, and tests each
 * remaining page against limits on response time, size, hidden form state, images, tables, markup
 * depth and size, scripts and styles, plus a non-UTF-8 charset flag. Values held on the page
 * record are read from it directly; the others come from a PageHolder that shares one
 * PageContentsBuffer, so page contents are loaded in memory-sized batches. Each page goes through
 * SuggestionsHelper.AddToListIfMatch into a per-metric list and histogram; after the loop the
 * lists are sorted by Count, largest first, and every histogram computes its values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrameVel.BL.Filters;
using BrameVel.BL.Histogram;
using BrameVel.Spider;
using BrameVel.Spider.DB; 
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL
{
    public class PerfSuggestions
    {
        /// <summary>
        /// Set by Abort; Compute checks it before each page and again after the loop, and then
        /// returns without publishing bot pages, sorting or histograms.
        /// </summary>
        bool aborted;
        /// <summary>
        /// Set by StopProcessing; when seen before or after a page's checks it breaks the loop and
        /// the gathered results are still sorted and histogrammed.
        /// </summary>
        bool processingStopped;

        // internal result
        public List<CrawledPageCounter> TTFBGreaterThan { get; private set; }
        /// <summary>
        /// The lists are created empty in the constructor and never cleared, so calling Compute
        /// again on the same instance adds to earlier results.
        /// </summary>
        public List<CrawledPageCounter> FetchTimeGreaterThan { get; private set; }
        public List<CrawledPageCounter> PagesBiggerThanKB { get; private set; }
        public List<CrawledPageCounter> ViewStateBiggerThan { get; private set; }

        /// <summary>
        /// Holds plain pages from the HasNotUTF8CharacterSetMeta test, with no count, histogram or
        /// sorting.
        /// </summary>
        public List<CrawledPage> MetaCharset { get; private set; }
        public List<CrawledPageCounter> MoreUniqueImgsThan { get; private set; }
        public List<CrawledPageCounter> NestedTables { get; private set; }
        public List<CrawledPageCounter> DomDepth { get; private set; }
        public List<CrawledPageCounter> DomElements { get; private set; }
        public List<CrawledPageCounter> ScriptsMoreThan { get; private set; }
        public List<CrawledPageCounter> BlockingScripts { get; private set; }
        public List<CrawledPageCounter> DuplicateScripts { get; private set; }
        public List<CrawledPageCounter> StylesMoreThan { get; private set; }
        public List<CrawledPageCounter> BlockingStyles { get; private set; }
        public List<CrawledPageCounter> DuplicateStyles { get; private set; }

        /// <summary>
        /// Pages whose Path is exactly /robots.txt; these skip every metric check. Stays null until
        /// a Compute run ends without abort.
        /// </summary>
        public List<CrawledPage> BotPages { get; private set; }
        /// <summary>
        /// Keyed by Url with case-sensitive, culture-invariant comparison; a second page with the
        /// same Url replaces the first here while BotPages keeps both.
        /// </summary>
        public Dictionary<string, CrawledPage> BotPagesDic { get; private set; }

        #region criteria


        /// <summary>
        /// Page size is in KB, compared with the byte count rounded up to whole KB; the view-state
        /// limit is in KB and multiplied by 1024 before use; the timing limits are compared with
        /// the millisecond values TTFBms and FetchTimeMS.
        /// </summary>
        public int CriteriaPageSizeLimit { get; set; }
        public int CriteriaFetchTimeLimit { get; set; }
        public int CriteriaTTFBLimit { get; set; }
        public int CriteriaViewStateSizeLimit { get; set; }
        public int CriteriaImgNrLimit { get; set; }
        public int CriteriaNestedTablesLimit { get; set; }
        public int CriteriaDomDepthLimit { get; set; }
        public int CriteriaDomElementLimit { get; set; }

        public int CriteriaScriptsMoreThanLimit { get; set; }
        public int CriteriaBlockingScriptsLimit { get; set; }
        public int CriteriaDuplicateScriptsLimit { get; set; }

        public int CriteriaStylesMoreThanLimit { get; set; }
        public int CriteriaBlockingStylesLimit { get; set; }
        public int CriteriaDuplicateStylesLimit { get; set; }

        #endregion

        #region Default Limits

        public const int DefaultPageSizeLimitKB = 50;
        public const int DefaultFetchTimeLimit = 1000;
        public const int DefaultTTFBLimit = 200;
        public const int DefaultViewStateSizeLimitKB = 1;
        public const int DefaultImgNrLimit = 5;
        public const int DefaultNestedTablesLimit = 0;

        public const int DefaultDomDepthLimit = 20;
        public const int DefaultDomElementLimit = 500;

        public const int DefaultScriptsMoreThanLimit = 4;
        public const int DefaultBlockingScriptsLimit = 1;
        public const int DefaultDuplicateScriptsLimit = 0;

        public const int DefaultStylesMoreThanLimit = 4;
        public const int DefaultBlockingStylesLimit = 0;
        public const int DefaultDuplicateStylesLimit = 0;

        #endregion

        /// <summary>
        /// Number of pages that passed filtering and went through all checks; written only when the
        /// loop completes or breaks, not when Compute returns from inside it.
        /// </summary>
        public int ValidPages { get; private set; }

        /// <summary>
        /// Each histogram is fed alongside its matching list and turned into values by
        /// ComputeValues once the loop is done.
        /// </summary>
        public HistoBucketCollection<CrawledPage> BucketsCollTTFB { get; private set; }
        public HistoBucketCollection<CrawledPage> BucketsCollTime { get; private set; }
        public HistoBucketCollection<CrawledPage> BucketsCollKB { get; private set; }
        public HistoBucketCollection<CrawledPage> BucketsCollViewStateSize { get; private set; }
        public HistoBucketCollection<CrawledPage> BucketsCollImgNr { get; private set; }
        public HistoBucketCollection<CrawledPage> BucketsCollNestedTables { get; private set; }
        public HistoBucketCollection<CrawledPage> BucketsCollDomDepth { get; private set; }
        public HistoBucketCollection<CrawledPage> BucketsCollDomElements { get; private set; }
        public HistoBucketCollection<CrawledPage> BucketsCollScriptsMoreThan { get; private set; }
        public HistoBucketCollection<CrawledPage> BucketsCollBlockingScripts { get; private set; }
        public HistoBucketCollection<CrawledPage> BucketsCollDuplicateScripts { get; private set; }
        public HistoBucketCollection<CrawledPage> BucketsCollStylesMoreThan { get; private set; }
        public HistoBucketCollection<CrawledPage> BucketsCollBlockingStyles { get; private set; }
        public HistoBucketCollection<CrawledPage> BucketsCollDuplicateStyles { get; private set; }
        
        public PerfSuggestions()
        {
            TTFBGreaterThan = new List<CrawledPageCounter>();
            FetchTimeGreaterThan = new List<CrawledPageCounter>();
            PagesBiggerThanKB = new List<CrawledPageCounter>();
            ViewStateBiggerThan = new List<CrawledPageCounter>();

            MetaCharset = new List<CrawledPage>();
            MoreUniqueImgsThan = new List<CrawledPageCounter>();
            NestedTables = new List<CrawledPageCounter>();
            DomDepth = new List<CrawledPageCounter>();
            DomElements = new List<CrawledPageCounter>();
            ScriptsMoreThan = new List<CrawledPageCounter>();
            BlockingScripts = new List<CrawledPageCounter>();
            DuplicateScripts = new List<CrawledPageCounter>();
            StylesMoreThan = new List<CrawledPageCounter>();
            BlockingStyles = new List<CrawledPageCounter>();
            DuplicateStyles = new List<CrawledPageCounter>();


            // Callers may change the Criteria properties after construction and before Compute;
            // otherwise these defaults apply.
            CriteriaTTFBLimit = DefaultTTFBLimit;
            CriteriaFetchTimeLimit = DefaultFetchTimeLimit;
            CriteriaPageSizeLimit = DefaultPageSizeLimitKB;
            CriteriaViewStateSizeLimit = DefaultViewStateSizeLimitKB;
            CriteriaImgNrLimit = DefaultImgNrLimit;
            CriteriaNestedTablesLimit = DefaultNestedTablesLimit;
            CriteriaDomDepthLimit = DefaultDomDepthLimit;
            CriteriaDomElementLimit = DefaultDomElementLimit;
            CriteriaScriptsMoreThanLimit = DefaultScriptsMoreThanLimit;
            CriteriaBlockingScriptsLimit = DefaultBlockingScriptsLimit;
            CriteriaDuplicateScriptsLimit = DefaultDuplicateScriptsLimit;
            CriteriaStylesMoreThanLimit = DefaultStylesMoreThanLimit;
            CriteriaBlockingStylesLimit = DefaultBlockingStylesLimit;
            CriteriaDuplicateStylesLimit = DefaultDuplicateStylesLimit;

            // Histogram ranges are fixed here from constants and literals and do not follow later
            // changes to the Criteria properties.
            BucketsCollTTFB = new HistoBucketCollection<CrawledPage>(DefaultTTFBLimit, 5000, DefaultTTFBLimit);
            BucketsCollTime = new HistoBucketCollection<CrawledPage>(DefaultTTFBLimit, 5000, DefaultTTFBLimit);
            BucketsCollKB = new HistoBucketCollection<CrawledPage>(5, 100, 5);
            BucketsCollViewStateSize = new HistoBucketCollection<CrawledPage>(0, 2048, 64);
            BucketsCollImgNr = new HistoBucketCollection<CrawledPage>(0, 10, 1);
            BucketsCollNestedTables = new HistoBucketCollection<CrawledPage>(0, 5, 1);
            BucketsCollDomDepth = new HistoBucketCollection<CrawledPage>(0, 30, 1);
            BucketsCollDomElements = new HistoBucketCollection<CrawledPage>(0, 1500, 100);
            BucketsCollScriptsMoreThan = new HistoBucketCollection<CrawledPage>(0, 20, 1);
            BucketsCollBlockingScripts = new HistoBucketCollection<CrawledPage>(0, 10, 1);
            BucketsCollDuplicateScripts = new HistoBucketCollection<CrawledPage>(0, 5, 1);
            BucketsCollStylesMoreThan = new HistoBucketCollection<CrawledPage>(0, 20, 1);
            BucketsCollBlockingStyles = new HistoBucketCollection<CrawledPage>(0, 10, 1);
            BucketsCollDuplicateStyles = new HistoBucketCollection<CrawledPage>(0, 5, 1);
        }

        #region PercentageChanged event
        public event EventHandler<ProgressionEventArgs> PercentageChanged;
        /// <summary>
        /// Copying the delegate into a local first means a handler removed on another thread
        /// between the null check and the call cannot cause a null invocation.
        /// </summary>
        protected virtual void OnPercentageChanged(ProgressionEventArgs e)
        {
            EventHandler<ProgressionEventArgs> eh = PercentageChanged;
            if (eh != null)
                eh(this, e);
        }
        #endregion

        
        /// <summary>
        /// Only sets a flag; nothing stops until Compute reaches its next check.
        /// </summary>
        public void Abort()
        {
            aborted = true;
        }
        public void StopProcessing()
        {
            processingStopped = true;
        }
        public void Compute(ICollection<CrawledPage> pagesList)
        {
            // separate robots.txt
            List<CrawledPage> botPages = new List<CrawledPage>();
            Dictionary<string, CrawledPage> botDic = new Dictionary<string, CrawledPage>(StringComparer.InvariantCulture);
            const string botsFile = "/robots.txt";

            // One buffer per Compute call, shared by all PageHolders so contents are fetched in
            // batches rather than page by page.
            PageContentsBuffer buffer = new PageContentsBuffer();

            int validPages = 0;
            int truncated = 0;
            int checkableNr = 0;
            int uncheckableIndexability = 0;

            // Sized to every page in the list, because Evaluate runs before filtering, so skipped
            // pages still advance progress.
            ProgressiveLauncher pl = new ProgressiveLauncher(pagesList.Count);
            foreach (CrawledPage page in pagesList)
            {
                if (aborted || processingStopped)
                {
                    break;
                }

                ProgressionEventArgs pea2 = pl.Evaluate();
                if (pea2 != null)
                {
                    OnPercentageChanged(pea2);
                }

                #region filtering state

                // Pages of this type, pages whose crawl status is not Allowed and external pages
                // are counted as uncheckable and skipped without any metric.
                const BrameVel.Spider.DB.Entities.EnumPageType excludedPageType = BrameVel.Spider.DB.Entities.EnumPageType.Image;

                // we don't have any info from unallowed urls
                if (page.PageType == excludedPageType || page.EunumCrawlStatus != NonExploredReason.Crawled || page.ExplorationReason == EnumExplorationReason.ExternalLink 
                    || page.ExplorationReason == EnumExplorationReason.ExternalImage)
                {
                    uncheckableIndexability++;
                    continue;
                }

                // Pages with a negative status code are skipped without being counted anywhere.
                if ((int)page.StatusCode < 0)
                {
                    continue;
                }
                // The match is on the exact path, so only a root robots.txt lands here.
                if (page.Path == botsFile)
                {
                    botPages.Add(page);
                    botDic[page.Url] = page;
                    continue;
                }
                // Redirect responses are skipped; which codes count as redirects is decided by
                // HttpFetcher.IsRedirect.
                if (HttpFetcher.IsRedirect(page.StatusCode))
                {
                    continue;
                }

                #endregion

                #region stats

                checkableNr++;
                if (page.Truncated)
                    truncated++;


                const int kb = 1024;
                // Checks on PageHolder members get the shared buffer through it; checks on
                // CrawledPage members read the page record directly.
                PageHolder pageHolder = new PageHolder() { Page = page, Buffer = buffer };
                // The cast to int drops any fractional part before comparison with the limit.
                SuggestionsHelper.AddToListIfMatch(page, TTFBGreaterThan, x => (int)x.TTFBms, CriteriaTTFBLimit, BucketsCollTTFB);
                SuggestionsHelper.AddToListIfMatch(page, FetchTimeGreaterThan, x => (int)x.FetchTimeMS, CriteriaFetchTimeLimit, BucketsCollTime);
                // Size is rounded up to whole KB: 51300 bytes is 50.1 KB, counted as 51 and
                // checked against the default limit of 50.
                SuggestionsHelper.AddToListIfMatch(page, PagesBiggerThanKB, x => (int)Math.Ceiling(x.Bytes / (double)kb), CriteriaPageSizeLimit, BucketsCollKB);
                // Compared in bytes, so the default 1 KB limit becomes 1024; a page without view
                // state scores 0.
                SuggestionsHelper.AddToListIfMatch(pageHolder, ViewStateBiggerThan, x => x.ViewState != null ? x.ViewState.BytesNr : 0, CriteriaViewStateSizeLimit * kb, BucketsCollViewStateSize);
                SuggestionsHelper.AddToListIfMatch(page, MetaCharset, x => x.HasNotUTF8CharacterSetMeta);
                SuggestionsHelper.AddToListIfMatch(pageHolder, MoreUniqueImgsThan, x => x.PageImages != null ? x.PageImages.UniqueSrcNr : 0, CriteriaImgNrLimit, BucketsCollImgNr);
                // Null parts score 0 here rather than failing.
                SuggestionsHelper.AddToListIfMatch(pageHolder, NestedTables, x => x.NestedTables != null ? x.NestedTables.Count : 0, CriteriaNestedTablesLimit, BucketsCollNestedTables);
                SuggestionsHelper.AddToListIfMatch(pageHolder, DomDepth, x => x.DomSummary != null ? x.DomSummary.MaxDepth : 0, CriteriaDomDepthLimit, BucketsCollDomDepth);
                SuggestionsHelper.AddToListIfMatch(pageHolder, DomElements, x => x.DomSummary != null ? x.DomSummary.NrTags : 0, CriteriaDomElementLimit, BucketsCollDomElements);
                SuggestionsHelper.AddToListIfMatch(pageHolder, ScriptsMoreThan, x => x.PageScripts != null && x.PageScripts.Scripts != null ? x.PageScripts.Scripts.Count : 0, CriteriaScriptsMoreThanLimit, BucketsCollScriptsMoreThan);
                SuggestionsHelper.AddToListIfMatch(pageHolder, BlockingScripts, x => x.PageScripts != null && x.PageScripts.BlockingScripts != null ? x.PageScripts.BlockingScripts.Count : 0, CriteriaBlockingScriptsLimit, BucketsCollBlockingScripts);
                SuggestionsHelper.AddToListIfMatch(pageHolder, DuplicateScripts, x => x.PageScripts != null ? x.PageScripts.DuplicateSrcNr : 0, CriteriaDuplicateScriptsLimit, BucketsCollDuplicateScripts);
                SuggestionsHelper.AddToListIfMatch(pageHolder, StylesMoreThan, x => x.PageStyles != null && x.PageStyles.CssBlocks != null ? x.PageStyles.CssBlocks.Count : 0, CriteriaStylesMoreThanLimit, BucketsCollStylesMoreThan);
                SuggestionsHelper.AddToListIfMatch(pageHolder, BlockingStyles, x => x.PageStyles != null && x.PageStyles.BlockingStyles != null ? x.PageStyles.BlockingStyles.Count : 0, CriteriaBlockingStylesLimit, BucketsCollBlockingStyles);
                SuggestionsHelper.AddToListIfMatch(pageHolder, DuplicateStyles, x => x.PageStyles != null ? x.PageStyles.DuplicateHrefNr : 0, CriteriaDuplicateStylesLimit, BucketsCollDuplicateStyles);



                // The page counts as valid before the stop check, so a page whose checks finished
                // is always included in ValidPages.
                validPages++;
                if (processingStopped)
                {
                    break;
                }

                #endregion
            }

            ValidPages = validPages;

            // An abort leaves BotPages and BotPagesDic unset and skips sorting and histograms,
            // though ValidPages is already written.
            if (aborted)
                return;

            BotPages = botPages;
            BotPagesDic = botDic;

            #region Sorting
            // Reversed comparison puts the largest Count first; List.Sort is not stable, so pages
            // with equal counts have no fixed order.
            TTFBGreaterThan.Sort(delegate (CrawledPageCounter x, CrawledPageCounter y)
            {
                return y.Count.CompareTo(x.Count);
            });
            FetchTimeGreaterThan.Sort(delegate (CrawledPageCounter x, CrawledPageCounter y)
            {
                return y.Count.CompareTo(x.Count);
            });
            PagesBiggerThanKB.Sort(delegate (CrawledPageCounter x, CrawledPageCounter y)
            {
                return y.Count.CompareTo(x.Count);
            });
            ViewStateBiggerThan.Sort(delegate (CrawledPageCounter x, CrawledPageCounter y)
            {
                return y.Count.CompareTo(x.Count);
            });

            MoreUniqueImgsThan.Sort(delegate (CrawledPageCounter x, CrawledPageCounter y)
            {
                return y.Count.CompareTo(x.Count);
            });
            NestedTables.Sort(delegate (CrawledPageCounter x, CrawledPageCounter y)
            {
                return y.Count.CompareTo(x.Count);
            });
            DomDepth.Sort(delegate (CrawledPageCounter x, CrawledPageCounter y)
            {
                return y.Count.CompareTo(x.Count);
            });
            DomElements.Sort(delegate (CrawledPageCounter x, CrawledPageCounter y)
            {
                return y.Count.CompareTo(x.Count);
            });
            ScriptsMoreThan.Sort(delegate (CrawledPageCounter x, CrawledPageCounter y)
            {
                return y.Count.CompareTo(x.Count);
            });
            BlockingScripts.Sort(delegate (CrawledPageCounter x, CrawledPageCounter y)
            {
                return y.Count.CompareTo(x.Count);
            });
            DuplicateScripts.Sort(delegate (CrawledPageCounter x, CrawledPageCounter y)
            {
                return y.Count.CompareTo(x.Count);
            });
            StylesMoreThan.Sort(delegate (CrawledPageCounter x, CrawledPageCounter y)
            {
                return y.Count.CompareTo(x.Count);
            });
            BlockingStyles.Sort(delegate (CrawledPageCounter x, CrawledPageCounter y)
            {
                return y.Count.CompareTo(x.Count);
            });
            DuplicateStyles.Sort(delegate (CrawledPageCounter x, CrawledPageCounter y)
            {
                return y.Count.CompareTo(x.Count);
            });
            #endregion

            // Histograms are finalized only after all pages have been fed in.
            BucketsCollTTFB.ComputeValues();
            BucketsCollTime.ComputeValues();
            BucketsCollKB.ComputeValues();
            BucketsCollViewStateSize.ComputeValues();
            BucketsCollImgNr.ComputeValues();
            BucketsCollNestedTables.ComputeValues();
            BucketsCollDomDepth.ComputeValues();
            BucketsCollDomElements.ComputeValues();
            BucketsCollScriptsMoreThan.ComputeValues();
            BucketsCollBlockingScripts.ComputeValues();
            BucketsCollDuplicateScripts.ComputeValues();
            BucketsCollStylesMoreThan.ComputeValues();
            BucketsCollBlockingStyles.ComputeValues();
            BucketsCollDuplicateStyles.ComputeValues();

            // always launch percentage 100 - even if 0 analysed rows
            ProgressionEventArgs pea = pl.Evaluate();
            if (pea != null)
            {
                OnPercentageChanged(pea);
            }
        }
    }    
}
