/*
 * Scans a collection of crawled pages once and measures each usable page against configurable
 * limits for timing, size, view state, images, tables, DOM shape, scripts and styles. Each measure
 * goes through SuggestionsHelper.AddToListIfMatch along with a target list and a histogram
 * collection, all created in the constructor and kept on the instance. Progress is reported
 * through PercentageChanged by way of a ProgressiveLauncher, and the Abort and StopProcessing
 * flags end the scan early. Once the scan ends without an abort, the lists are sorted and the
 * histograms compute their values. Compute reads the Criteria properties for every page, so set
 * them before calling it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BrameVel.BL.Parsers;
using BrameVel.BL.Histogram;
using BrameVel.BL.Utils;

using BrameVel.Spider;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.BL.Parsers.JS;

using BrameVel.BL.Filters;

namespace BrameVel.BL
{
    public class PerfSuggestions
    {
        /// <summary>
        /// Set by Abort. It ends the Compute loop and also skips the sorting, the histogram
        /// computation and the publishing of robots pages.
        /// </summary>
        private bool aborted;
        /// <summary>
        /// Set by StopProcessing. It ends the loop but still lets Compute sort and compute
        /// histograms. This class never resets either flag, so a later Compute on the same instance
        /// exits at its first page.
        /// </summary>
        private bool processingStopped;

        /// <summary>
        /// Result lists filled during Compute, one per measure. They are created once in the
        /// constructor and never cleared, so a second Compute appends to the entries of the first
        /// run.
        /// </summary>
        public List<CrawledPageCounter> TTFBGreaterThan { get; private set; }
        public List<CrawledPageCounter> FetchTimeGreaterThan { get; private set; }
        public List<CrawledPageCounter> PagesBiggerThanKB { get; private set; }
        public List<CrawledPageCounter> ViewStateBiggerThan { get; private set; }
        /// <summary>
        /// A plain page list, filled through the predicate form of AddToListIfMatch with no limit
        /// or histogram.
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
        /// Default limits that the constructor copies into the Criteria properties. The page size
        /// and view state limits are in kilobytes, because Compute converts bytes using 1024.
        /// </summary>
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
        

        /// <summary>
        /// Assigned only by a Compute run that ends without an abort, and null until then.
        /// </summary>
        public List<CrawledPage> BotPages { get; private set; }
        /// <summary>
        /// Keyed by page Url using invariant-culture comparison. If a Url repeats, the last page
        /// seen replaces the earlier one.
        /// </summary>
        public Dictionary<string, CrawledPage> BotPagesDic { get; private set; }

        /// <summary>
        /// Thresholds that Compute passes to AddToListIfMatch for each page. They start at the
        /// Default constants and may be changed before Compute is called.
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

        /// <summary>
        /// Number of pages that passed every skip check and were measured, including pages handled
        /// before an abort or stop.
        /// </summary>
        public int ValidPages { get; private set; }

        public event EventHandler<ProgressionEventArgs> PercentageChanged;

        /// <summary>
        /// These histograms are built from the Default constants, not from the Criteria values.
        /// Changing a Criteria limit therefore moves the match threshold but leaves the histogram
        /// layout unchanged.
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

            #region Criteria defaults
            this.CriteriaTTFBLimit = DefaultTTFBLimit;
            this.CriteriaFetchTimeLimit = DefaultFetchTimeLimit;
            this.CriteriaPageSizeLimit = DefaultPageSizeLimitKB;
            this.CriteriaViewStateSizeLimit = DefaultViewStateSizeLimitKB;

            this.CriteriaImgNrLimit = DefaultImgNrLimit;
            this.CriteriaNestedTablesLimit = DefaultNestedTablesLimit;

            this.CriteriaDomDepthLimit = DefaultDomDepthLimit;
            this.CriteriaDomElementLimit = DefaultDomElementLimit;

            this.CriteriaScriptsMoreThanLimit = DefaultScriptsMoreThanLimit;
            this.CriteriaBlockingScriptsLimit = DefaultBlockingScriptsLimit;
            this.CriteriaDuplicateScriptsLimit = DefaultDuplicateScriptsLimit;

            this.CriteriaStylesMoreThanLimit = DefaultStylesMoreThanLimit;
            this.CriteriaBlockingStylesLimit = DefaultBlockingStylesLimit;
            this.CriteriaDuplicateStylesLimit = DefaultDuplicateStylesLimit;
            #endregion

            // The TTFB and fetch time histograms take identical arguments, both based on
            // DefaultTTFBLimit.
            BucketsCollTTFB = new HistoBucketCollection<CrawledPage>(DefaultTTFBLimit, 5000, DefaultTTFBLimit);
            BucketsCollTime = new HistoBucketCollection<CrawledPage>(DefaultTTFBLimit, 5000, DefaultTTFBLimit);
            BucketsCollKB = new HistoBucketCollection<CrawledPage>(5, 100, 5);
            BucketsCollViewStateSize = new HistoBucketCollection<CrawledPage>(0, 2048, 64);

            BucketsCollImgNr = new HistoBucketCollection<CrawledPage>(0, 10, 1);
            BucketsCollNestedTables = new HistoBucketCollection<CrawledPage>(0, 5, 1);

            BucketsCollDomDepth = new HistoBucketCollection<CrawledPage>(0, 30, 1);
            BucketsCollDomElements = new HistoBucketCollection<CrawledPage>(0, 1500, 100);

            // The script and style count histograms take DefaultDomDepthLimit (20) as their second
            // argument.
            BucketsCollScriptsMoreThan = new HistoBucketCollection<CrawledPage>(0, DefaultDomDepthLimit, 1);
            BucketsCollBlockingScripts = new HistoBucketCollection<CrawledPage>(0, 10, 1);
            BucketsCollDuplicateScripts = new HistoBucketCollection<CrawledPage>(0, 5, 1);

            BucketsCollStylesMoreThan = new HistoBucketCollection<CrawledPage>(0, DefaultDomDepthLimit, 1);
            BucketsCollBlockingStyles = new HistoBucketCollection<CrawledPage>(0, 10, 1);
            BucketsCollDuplicateStyles = new HistoBucketCollection<CrawledPage>(0, 5, 1);
        }

        /// <summary>
        /// Only sets a flag. A running Compute sees it at the start of the next page.
        /// </summary>
        public void Abort()
        {
            this.aborted = true;
        }

        /// <summary>
        /// Compute checks this flag both before and after each page, so the page in progress is
        /// fully measured before the loop ends.
        /// </summary>
        public void StopProcessing()
        {
            this.processingStopped = true;
        }

        /// <summary>
        /// Makes a single pass over pagesList in enumeration order. For each page it advances
        /// progress, applies the skip checks and then tests the page against every criterion.
        /// Results accumulate in the instance lists and histograms.
        /// </summary>
        public void Compute(ICollection<CrawledPage> pagesList)
        {
            var robots = new List<CrawledPage>();
            // These locals shadow the ValidPages and BotPagesDic properties and are copied onto
            // the instance after the loop.
            var BotPagesDic = new Dictionary<string, CrawledPage>(StringComparer.InvariantCulture);

            // One buffer, shared by the PageHolder of every page in this call.
            var buffer = new PageContentsBuffer();

            int ValidPages = 0;

            int truncated = 0;
            int nonTruncated = 0;
            int invalidHttp = 0;

            var progressiveLauncher = new ProgressiveLauncher(pagesList.Count);

            foreach (var p in pagesList)
            {
                if (aborted || processingStopped)
                    break;

                // Progress advances before the skip checks, so skipped pages still count toward
                // the total. progArgs is null whenever the launcher holds the event back.
                var progArgs = progressiveLauncher.Evaluate();

                if (progArgs != null)
                    OnPercentageChanged(progArgs);

                // Pages of robots type and pages whose status is not Explored are counted as
                // invalid and not measured.
                if (p.PageType == EnumPageType.Robots || p.EunumCrawlStatus != NonExploredReason.Explored)
                {
                    invalidHttp++;
                    continue;
                }

                // Negative status codes are skipped without being counted.
                if (p.StatusCode < 0)
                    continue;

                // This check comes before the redirect test, so a /robots.txt page that redirects
                // is still recorded in the bot collections even though it is not measured.
                if (p.Path == "/robots.txt")
                {
                    robots.Add(p);
                    BotPagesDic[p.Url] = p;
                }

                if (HttpFetcher.IsRedirect(p.StatusCode))
                    continue;

                nonTruncated++;
                if (p.Truncated)
                    truncated++;

                // Measures that need parsed content read through this holder. The timing, size and
                // charset checks take the page directly.
                var ph = new PageHolder { Page = p, Buffer = buffer };

                SuggestionsHelper.AddToListIfMatch(p, this.TTFBGreaterThan, x => (int)x.TTFBms, this.CriteriaTTFBLimit, this.BucketsCollTTFB);
                SuggestionsHelper.AddToListIfMatch(p, this.FetchTimeGreaterThan, x => (int)x.FetchTimeMS, this.CriteriaFetchTimeLimit, this.BucketsCollTime);
                // Bytes are rounded up to whole kilobytes. For example, 51201 bytes gives 50.0009,
                // whose ceiling is 51, which is then compared with the 50 KB default.
                SuggestionsHelper.AddToListIfMatch(p, this.PagesBiggerThanKB, x => (int)Math.Ceiling(x.Bytes / 1024.0), this.CriteriaPageSizeLimit, this.BucketsCollKB);
                // View state is measured in bytes, so the kilobyte limit is scaled: the default of
                // 1 becomes 1024. A missing view state counts as 0.
                SuggestionsHelper.AddToListIfMatch(ph, this.ViewStateBiggerThan, x => x.ViewState == null ? 0 : x.ViewState.BytesNr, this.CriteriaViewStateSizeLimit * 1024, this.BucketsCollViewStateSize);
                SuggestionsHelper.AddToListIfMatch(p, this.MetaCharset, x => x.HasNotUTF8CharacterSetMeta);

                // Each selector maps a missing parsed part to 0, so a page without that part is
                // measured as having none.
                SuggestionsHelper.AddToListIfMatch(ph, this.MoreUniqueImgsThan, x => x.PageImages == null ? 0 : x.PageImages.UniqueSrcNr, this.CriteriaImgNrLimit, this.BucketsCollImgNr);
                SuggestionsHelper.AddToListIfMatch(ph, this.NestedTables, x => x.NestedTables == null ? 0 : x.NestedTables.Count, this.CriteriaNestedTablesLimit, this.BucketsCollNestedTables);

                SuggestionsHelper.AddToListIfMatch(ph, this.DomDepth, x => x.DomSummary == null ? 0 : x.DomSummary.MaxDepth, this.CriteriaDomDepthLimit, this.BucketsCollDomDepth);
                SuggestionsHelper.AddToListIfMatch(ph, this.DomElements, x => x.DomSummary == null ? 0 : x.DomSummary.NrTags, this.CriteriaDomElementLimit, this.BucketsCollDomElements);

                SuggestionsHelper.AddToListIfMatch(ph, this.ScriptsMoreThan, 
                    x=> x.PageScripts == null || x.PageScripts.Scripts == null ? 0 : x.PageScripts.Scripts.Count, this.CriteriaScriptsMoreThanLimit, this.BucketsCollScriptsMoreThan);

                SuggestionsHelper.AddToListIfMatch(ph, this.BlockingScripts,
                    x => x.PageScripts == null || x.PageScripts.BlockingScripts == null ? 0 : x.PageScripts.BlockingScripts.Count, this.CriteriaBlockingScriptsLimit, this.BucketsCollBlockingScripts);

                SuggestionsHelper.AddToListIfMatch(ph, this.DuplicateScripts, x => x.PageScripts == null ? 0 : x.PageScripts.DuplicateSrcNr, this.CriteriaDuplicateScriptsLimit, this.BucketsCollDuplicateScripts);

                SuggestionsHelper.AddToListIfMatch(ph, this.StylesMoreThan,
                    x => x.PageStyles == null || x.PageStyles.CssBlocks == null ? 0 : x.PageStyles.CssBlocks.Count, this.CriteriaStylesMoreThanLimit, this.BucketsCollStylesMoreThan);

                SuggestionsHelper.AddToListIfMatch(ph, this.BlockingStyles,
                    x => x.PageStyles == null || x.PageStyles.BlockingStyles == null ? 0 : x.PageStyles.BlockingStyles.Count, this.CriteriaBlockingStylesLimit, this.BucketsCollBlockingStyles);

                SuggestionsHelper.AddToListIfMatch(ph, this.DuplicateStyles, x => x.PageStyles == null ? 0 : x.PageStyles.DuplicateHrefNr, this.CriteriaDuplicateStylesLimit, this.BucketsCollDuplicateStyles);

                ValidPages++;

                if (processingStopped)
                    break;
            }

            // Set even after an abort, so it reflects the pages measured up to the interruption.
            this.ValidPages = ValidPages;

            // An aborted run leaves BotPages and BotPagesDic as they were, leaves the lists
            // unsorted and does not compute the histograms.
            if (aborted)
                return;

            this.BotPages = robots;
            this.BotPagesDic = BotPagesDic;

            // Every list is ordered by descending Count. List.Sort is unstable, so entries with
            // equal counts have no guaranteed order.
            this.TTFBGreaterThan.Sort((x, y) => y.Count.CompareTo(x.Count));
            this.FetchTimeGreaterThan.Sort((x, y) => y.Count.CompareTo(x.Count));
            this.PagesBiggerThanKB.Sort((x, y) => y.Count.CompareTo(x.Count));
            this.ViewStateBiggerThan.Sort((x, y) => y.Count.CompareTo(x.Count));

            this.MoreUniqueImgsThan.Sort((x, y) => y.Count.CompareTo(x.Count));
            this.NestedTables.Sort((x, y) => y.Count.CompareTo(x.Count));
            this.DomDepth.Sort((x, y) => y.Count.CompareTo(x.Count));
            this.DomElements.Sort((x, y) => y.Count.CompareTo(x.Count));

            this.ScriptsMoreThan.Sort((x, y) => y.Count.CompareTo(x.Count));
            this.BlockingScripts.Sort((x, y) => y.Count.CompareTo(x.Count));
            this.DuplicateScripts.Sort((x, y) => y.Count.CompareTo(x.Count));

            this.StylesMoreThan.Sort((x, y) => y.Count.CompareTo(x.Count));
            this.BlockingStyles.Sort((x, y) => y.Count.CompareTo(x.Count));
            this.DuplicateStyles.Sort((x, y) => y.Count.CompareTo(x.Count));



            // Runs only after all pages have been added, since the histogram values are not
            // computed during the loop.
            this.BucketsCollTTFB.ComputeValues();
            this.BucketsCollTime.ComputeValues();
            this.BucketsCollKB.ComputeValues();
            this.BucketsCollViewStateSize.ComputeValues();

            this.BucketsCollImgNr.ComputeValues();
            this.BucketsCollNestedTables.ComputeValues();

            this.BucketsCollDomDepth.ComputeValues();
            this.BucketsCollDomElements.ComputeValues();

            this.BucketsCollScriptsMoreThan.ComputeValues();
            this.BucketsCollBlockingScripts.ComputeValues();
            this.BucketsCollDuplicateScripts.ComputeValues();

            this.BucketsCollStylesMoreThan.ComputeValues();
            this.BucketsCollBlockingStyles.ComputeValues();
            this.BucketsCollDuplicateStyles.ComputeValues();


            // A final progress step after the loop. It fires only if the value in thousandths has
            // risen since the last reported step and, below 100 percent, at least 100 ms have
            // passed.
            var endArgs = progressiveLauncher.Evaluate();
            if (endArgs != null)
                OnPercentageChanged(endArgs);
            
        }

        /// <summary>
        /// Copies the delegate to a local before the null check. A handler removed by another
        /// thread between the check and the call therefore cannot cause a null invocation.
        /// </summary>
        protected virtual void OnPercentageChanged(ProgressionEventArgs e)
        {
            var handler = this.PercentageChanged;
            if (handler != null)
                handler(this, e);
        }
    }

    
}
