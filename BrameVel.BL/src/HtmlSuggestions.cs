/*
 * Sorts crawled pages into search-engine findings: duplicate, missing, short, long, too wide, too
 * wordy or placeholder titles and descriptions, duplicate or missing first H1s, and pages with
 * several H1s. Compute filters the crawl down to indexable HTML pages and groups them by title,
 * description and first H1 in case-insensitive dictionaries. It keeps one set of groups for all
 * such pages and another only for pages whose canonical matches their own URL. Filter helpers then
 * turn those groups into the public result dictionaries and feed the histogram bucket collections.
 * The criteria and the two measuring delegates must be set before Compute runs, because they are
 * read only during it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrameVel.Spider.DB.Entities;
using System.Collections;
using BrameVel.Spider;
using BrameVel.Spider.Helper;
using BrameVel.BL.Histogram;

namespace BrameVel.BL
{
    /// <summary>
    /// Holds the thresholds, the measurers and the results of one analysis; the result properties
    /// stay null until Compute first completes.
    /// </summary>
    public class HtmlSuggestions
    {
        
        /// <summary>
        /// Defaults copied into the Criteria properties by the constructor.
        /// </summary>
        public const int DefaultTitleMinChars = 30;
        public const int DefaultDescriptionMinChars = 50;
        public const int DefaultTitleMaxChars = 70;
        public const int DefaultDescriptionMaxChars = 150;
        public const int DefaultTitleMaxPixels = 592;
        public const int DefaultTitleMaxWords = 12;
        public const int DefaultDescrMaxLines = 2;

        public const int MinTitleMinChars = 25;
        public const int MinDescriptionMinChars = 40;
        public const int MinTitleMaxChars = 60;
        public const int MinDescriptionMaxChars = 120;
        public const int MinTitleMaxPixels = 480;
        public const int MinTitleMaxWords = 10;

        private bool aborted;
        /// <summary>
        /// Keys are texts shared by more than one page; the Can variants count only pages whose
        /// canonical does not point elsewhere.
        /// </summary>
        public Dictionary<string, List<CrawledPage>> DicTitleDupes { get; private set; }
        public Dictionary<string, List<CrawledPage>> DicTitleDupesCan { get; private set; }
        public Dictionary<string, List<CrawledPage>> DicDescrDupes { get; private set; }
        public Dictionary<string, List<CrawledPage>> DicDescrDupesCan { get; private set; }
        public Dictionary<string, List<CrawledPage>> Dic1stH1Dupes { get; private set; }
        public Dictionary<string, List<CrawledPage>> Dic1stH1DupesCan { get; private set; }

        /// <summary>
        /// Built from the full set of valid pages, not the canonical-only set.
        /// </summary>
        public Dictionary<string, List<CrawledPage>> DicShortTitles { get; private set; }
        public Dictionary<string, List<CrawledPage>> DicShortDescrs { get; private set; }
        public Dictionary<string, List<CrawledPage>> DicLongTitles { get; private set; }
        public Dictionary<string, List<CrawledPage>> DicLongDescrs { get; private set; }
        public Dictionary<string, List<CrawledPage>> DicWideTitles { get; private set; }
        public Dictionary<string, List<CrawledPage>> DicTruncatedDescrs { get; private set; }
        public Dictionary<string, List<CrawledPage>> DicTitleTooManyWords { get; private set; }
        public Dictionary<string, List<CrawledPage>> DicTitleNonInformative { get; private set; }
        Dictionary<string, List<CrawledPage>> DicTitleAsFileName { get; set; }

        /// <summary>
        /// Filled from the empty-string group, since a null or empty text is stored under the empty
        /// key.
        /// </summary>
        public List<CrawledPage> PagesMissingTitle { get; private set; }
        public List<CrawledPage> PagesMissingDescr { get; private set; }

        public List<CrawledPage> PagesMissing1stH1 { get; private set; }
        public List<CrawledPageCounter> PagesWithMultipleH1 { get; private set; }
        public int ValidPages { get; private set; }
        public int ValidPagesCan { get; private set; }
        public CountersBreakDown BreakDown { get; private set; }

        #region Criteria Thresholds

        /// <summary>
        /// Read only inside Compute, so changes after a run affect only the next run.
        /// </summary>
        public int CriteriaTitleMinChars { get; set; }
        public int CriteriaDescriptionMinChars { get; set; }
        public int CriteriaTitleMaxChars { get; set; }
        public int CriteriaDescriptionMaxChars { get; set; }
        public int CriteriaTitleMaxPixels { get; set; }
        public int CriteriaDescrMaxLines { get; set; }
        public int CriteriaTitleMaxWords { get; set; }


        #region Histograms Buckets Coll
        public HistoBucketCollection<CrawledPage> BucketsCollTitlePixels { get; private set; }
        public HistoBucketCollection<CrawledPage> BucketsCollTitleChars { get; private set; }
        public HistoBucketCollection<CrawledPage> BucketsCollTitleWords { get; private set; }
        public HistoBucketCollection<CrawledPage> BucketsCollDescriptionLines { get; private set; }
        public HistoBucketCollection<CrawledPage> BucketsCollDescriptionChars { get; private set; }
        public HistoBucketCollection<CrawledPage> BucketsCollMultipleH1 { get; private set; }
        #endregion

        #endregion


        public delegate int GetPixelsWidthDelegate(string txt);

        /// <summary>
        /// Must be assigned before Compute; invoking an unassigned delegate throws
        /// NullReferenceException. It is also called with an empty string when some page has no
        /// title.
        /// </summary>
        public GetPixelsWidthDelegate PixelMeasurer { get; set; }

        private int GetPixelsWidth(string txt)
        {
            return PixelMeasurer(txt);
        }


        public delegate int GetFittingLinesDelegate(string txt);

        /// <summary>
        /// Same precondition as PixelMeasurer; its result is compared with CriteriaDescrMaxLines.
        /// </summary>
        public GetFittingLinesDelegate FittingLinesMeasurer { get; set; }

        private int GetFittingLines4Descr(string txt)
        {
            return FittingLinesMeasurer(txt);
        }

        /// <summary>
        /// Whole titles are matched against these entries ignoring case, so only an exact
        /// placeholder matches, not a title that merely contains one.
        /// </summary>
        private string[] dummyTitles = new string[]
        {
            "Titolo pagina","Page Title","Your Page Title","Your Page Title Goes Here",
            "LANDING PAGE TITLE","Enter Page Title Here","Insert page title","Web Page Title Here",
            "Your Web Page Title Here","Place Your Web Page Title Here","New Page Title","Insert Page Title Here",
            "My home page title","Error","Home","Home Page","index","default","untitled document","documento senza titolo",
            "index page","default page","Page 1","New Page Title","Enter Page Title","Untitled","Title","Pagina principale",
            "Main page"
        };

        /// <summary>
        /// Buckets are created here and again at the start of each Compute; Compute adds to them and
        /// then computes their values.
        /// </summary>
        public HtmlSuggestions()
        {
            CriteriaTitleMinChars = DefaultTitleMinChars;
            CriteriaDescriptionMinChars = DefaultDescriptionMinChars;
            CriteriaTitleMaxChars = DefaultTitleMaxChars;
            CriteriaDescriptionMaxChars = DefaultDescriptionMaxChars;
            CriteriaTitleMaxPixels = DefaultTitleMaxPixels;
            CriteriaTitleMaxWords = DefaultTitleMaxWords;
            CriteriaDescrMaxLines = DefaultDescrMaxLines;
            PagesWithMultipleH1 = new List<CrawledPageCounter>();

            BucketsCollTitlePixels = new HistoBucketCollection<CrawledPage>(0, 768, 16);
            BucketsCollTitleChars = new HistoBucketCollection<CrawledPage>(0, DefaultDescriptionMaxChars, MinTitleMaxWords);
            BucketsCollTitleWords = new HistoBucketCollection<CrawledPage>(0, 24, 1);
            BucketsCollDescriptionLines = new HistoBucketCollection<CrawledPage>(0, 3,1);
            BucketsCollDescriptionChars = new HistoBucketCollection<CrawledPage>(0, 300, MinTitleMaxWords);
            BucketsCollMultipleH1 = new HistoBucketCollection<CrawledPage>(0, 5, 1);
        }

        /// <summary>
        /// The flag is never reset, so after Abort every later Compute call returns at once and
        /// leaves earlier dictionary results in place, with the multiple-H1 list and buckets emptied.
        /// </summary>
        public void Abort()
        {
            aborted = true;
        }

        /// <summary>
        /// Pages pass a chain of exclusion checks; survivors are grouped, then the groups are
        /// filtered into results, histogram values are computed and final progress is reported.
        /// </summary>
        public void Compute(ICollection<CrawledPage> pagesList)
        {
            // Case-insensitive keys make "Home" and "home" one group, so they count as duplicates
            // of each other.
            Dictionary<string, List<CrawledPage>> dicParzialTitles = new Dictionary<string, List<CrawledPage>>(StringComparer.InvariantCultureIgnoreCase);
            Dictionary<string, List<CrawledPage>> dicParzialDescrs = new Dictionary<string, List<CrawledPage>>(StringComparer.InvariantCultureIgnoreCase);
            Dictionary<string, List<CrawledPage>> dicParzial1stH1s = new Dictionary<string, List<CrawledPage>>(StringComparer.InvariantCultureIgnoreCase);
            Dictionary<string, List<CrawledPage>> dicParzialTitlesCan = new Dictionary<string, List<CrawledPage>>(StringComparer.InvariantCultureIgnoreCase);
            Dictionary<string, List<CrawledPage>> dicParzialDescrsCan = new Dictionary<string, List<CrawledPage>>(StringComparer.InvariantCultureIgnoreCase);
            Dictionary<string, List<CrawledPage>> dicParzial1stH1sCan = new Dictionary<string, List<CrawledPage>>(StringComparer.InvariantCultureIgnoreCase);
            DicTitleAsFileName = new Dictionary<string, List<CrawledPage>>(StringComparer.InvariantCultureIgnoreCase);
            PagesWithMultipleH1 = new List<CrawledPageCounter>();
            BucketsCollTitlePixels = new HistoBucketCollection<CrawledPage>(0, 768, 16);
            BucketsCollTitleChars = new HistoBucketCollection<CrawledPage>(0, DefaultDescriptionMaxChars, MinTitleMaxWords);
            BucketsCollTitleWords = new HistoBucketCollection<CrawledPage>(0, 24, 1);
            BucketsCollDescriptionLines = new HistoBucketCollection<CrawledPage>(0, 3,1);
            BucketsCollDescriptionChars = new HistoBucketCollection<CrawledPage>(0, 300, MinTitleMaxWords);
            BucketsCollMultipleH1 = new HistoBucketCollection<CrawledPage>(0, 5, 1);

            int j = 0;
            int k = 0;
            // nonHtmof counts downloadable, unexplored or specially excluded pages, which are left
            // out of TotalItems.
            int noIdxCount = 0;
            int nonHtmof = 0;
            ProgressiveLauncher pl = new ProgressiveLauncher(pagesList.Count);
            foreach (CrawledPage p2exa in pagesList)
            {
                // Aborting exits before the results are assigned, so partial grouping is
                // discarded.
                if (aborted) return;
                ProgressionEventArgs args = pl.Evaluate();
                if (args != null) OnPercentageChanged(args); 
                // The checks are ordered so that each skipped page falls into exactly one counter
                // bucket, or none for the plain continue branches.
                if (p2exa.PageType == EnumPageType.Image ||
                    p2exa.EunumCrawlStatus != NonExploredReason.Crawled ||
                    p2exa.ExplorationReason == EnumExplorationReason.ExternalImage ||
                    p2exa.ExplorationReason == EnumExplorationReason.ExternalLink)
                {
                    nonHtmof++;
                    continue;
                }
                else if (p2exa.StatusCode < 0)
                {
                    continue;
                }
                else if (p2exa.Path == "/robots.txt")
                {
                    continue;
                }
                else if (HttpFetcher.IsRedirect(p2exa.StatusCode))
                {
                    continue;
                }
                else if (!HttpFetcher.IsOKLikeResponse(p2exa.StatusCode))
                {
                    continue;
                }
                else if (!HttpFetcher.IsContentTypeHtml(p2exa.ContentType))
                {
                    continue;
                }
                else if (p2exa.Index.HasValue && !p2exa.Index.Value)
                {
                    noIdxCount++;
                    continue;
                }

                // Every valid page lands in each dictionary; a null text is stored under the empty
                // key.
                AddToDupesDic(dicParzialTitles, p2exa, p2exa.Title);
                AddToDupesDic(dicParzialDescrs, p2exa, p2exa.MetaDescription);
                AddToDupesDic(dicParzial1stH1s, p2exa, p2exa.FirstH1);

                if (p2exa.H1Nr.HasValue)
                {
                    SuggestionsHelper.AddToListIfMatch(p2exa, PagesWithMultipleH1, (x) => x.H1Nr.Value, 1, BucketsCollMultipleH1);
                }

                AddToTitleAsFileNameDic(DicTitleAsFileName, p2exa);

                // j counts every valid page, including those later skipped for the canonical-only
                // groups.
                j++;
                // Pages pointing to a different canonical URL stay in the full groups but are kept
                // out of the Can groups and out of k.
                if (!string.IsNullOrEmpty(p2exa.CanonicalPath) && p2exa.PageHasCanonicalDifferentFromCrawledUrl(true) )
                {
                    continue;
                }
                
                AddToDupesDic(dicParzialTitlesCan, p2exa, p2exa.Title);
                AddToDupesDic(dicParzialDescrsCan, p2exa, p2exa.MetaDescription);
                AddToDupesDic(dicParzial1stH1sCan, p2exa, p2exa.FirstH1);
                k++;

            }

            ValidPages = j;
            ValidPagesCan = k;
            // Example: 100 pages with 10 excluded early, 5 noindex and 70 valid, of which 60 are
            // self-canonical, give TotalItems 90, NonHtmlItems 15 and NonCanonicalItems 10.
            int listCount = pagesList.Count - nonHtmof;
            BreakDown = new CountersBreakDown()
            {
                HtmlItems = j,
                CanonicalItems = k,
                NonCanonicalItems = j - k,
                NoIndexItems = noIdxCount,
                NonHtmlItems = listCount - j - noIdxCount,
                TotalItems = listCount
            };

            // GetDupes skips the empty key, so pages missing a title are not reported as
            // duplicates of one another.
            DicTitleDupes = GetDupes(dicParzialTitles);
            DicDescrDupes = GetDupes(dicParzialDescrs);
            Dic1stH1Dupes = GetDupes(dicParzial1stH1s);

            DicTitleDupesCan = GetDupes(dicParzialTitlesCan);
            DicDescrDupesCan = GetDupes(dicParzialDescrsCan);
            Dic1stH1DupesCan = GetDupes(dicParzial1stH1sCan);



            // Only the full groups are measured, so the length, width and word results include
            // non-canonical pages.
            DicShortTitles = GetShortKeyedPages(dicParzialTitles,CriteriaTitleMinChars);
            DicShortDescrs = GetShortKeyedPages(dicParzialDescrs, CriteriaDescriptionMinChars);
            
            DicLongTitles = GetLongKeyedPages(dicParzialTitles, CriteriaTitleMaxChars, CriteriaTitleMinChars, BucketsCollTitleChars);
            DicLongDescrs = GetLongKeyedPages(dicParzialDescrs, CriteriaDescriptionMaxChars, CriteriaDescriptionMinChars, BucketsCollDescriptionChars);
            
            // Each bucketed pass also adds every page of every group to its histogram, including
            // the empty-key group.
            DicWideTitles = GetWideTitledPages(dicParzialTitles, CriteriaTitleMaxPixels, BucketsCollTitlePixels);
            DicTruncatedDescrs = GetTruncatedDescriptedPages(dicParzialDescrs, CriteriaDescrMaxLines, BucketsCollDescriptionLines);

            DicTitleTooManyWords = GetTitleTooManyWordsPages(dicParzialTitles, CriteriaTitleMaxWords, BucketsCollTitleWords);

            // The file-name matches are merged after the placeholder filter has built the
            // dictionary they are merged into.
            DicTitleNonInformative = GetNonInformativeTitlePages(dicParzialTitles);
            MergeFileTitlesIntoNonInformative();

            PagesMissingTitle = dicParzialTitles.ContainsKey(string.Empty) ? dicParzialTitles[string.Empty] : new List<CrawledPage>();
            PagesMissingDescr = dicParzialDescrs.ContainsKey(string.Empty) ? dicParzialDescrs[string.Empty] : new List<CrawledPage>();
            PagesMissing1stH1 = dicParzial1stH1s.ContainsKey(string.Empty) ? dicParzial1stH1s[string.Empty] : new List<CrawledPage>();

            // Run after all the filter passes so the buckets hold every page added above.
            BucketsCollTitlePixels.ComputeValues();
            BucketsCollTitleChars.ComputeValues();
            BucketsCollTitleWords.ComputeValues();
            BucketsCollDescriptionLines.ComputeValues();
            BucketsCollDescriptionChars.ComputeValues();
            BucketsCollMultipleH1.ComputeValues();

            // One more Evaluate lets the last progress step reach listeners once the loop is done.
            ProgressionEventArgs finalArgs = pl.Evaluate();
            if (finalArgs != null) OnPercentageChanged(finalArgs);
        }

        public event EventHandler<ProgressionEventArgs> PercentageChanged;

        protected virtual void OnPercentageChanged(ProgressionEventArgs e)
        {
            // Copying the delegate first avoids a race if a handler unsubscribes between the null
            // check and the call.
            EventHandler<ProgressionEventArgs> handler = PercentageChanged;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// A file-name key not yet present takes the same list instance; otherwise a page is added
        /// only when no page with the same path, ignoring case, is already listed.
        /// </summary>
        private void MergeFileTitlesIntoNonInformative()
        {
            foreach (string key in DicTitleAsFileName.Keys)
            {
                if (!DicTitleNonInformative.ContainsKey(key)) DicTitleNonInformative[key] = DicTitleAsFileName[key];
                else
                {
                    List<CrawledPage> existing = DicTitleNonInformative[key];
                    List<CrawledPage> newOnes = DicTitleAsFileName[key];
                    foreach (CrawledPage page in newOnes) if (!existing.Exists(x => string.Compare(x.Path, page.Path, StringComparison.InvariantCultureIgnoreCase) == 0))
                            existing.Add(page);
                }
            }
        }

        /// <summary>
        /// Records a page whose title equals, ignoring case, the file name taken from its absolute
        /// path, grouped by that name.
        /// </summary>
        private static void AddToTitleAsFileNameDic(Dictionary<string, List<CrawledPage>> dicDupes, CrawledPage page)
        {
            string normalizedPath = MyVirtualPathUtility.GetPageAbsolutePath(page.Path);
            string page2path = MyVirtualPathUtility.GetFileName(normalizedPath);
            string pagePath = page2path ?? string.Empty;

            if (!string.IsNullOrEmpty(page.Title) && string.Compare(page2path, page.Title, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                List<CrawledPage> list;
                if (!dicDupes.ContainsKey(pagePath))
                {
                    list = new List<CrawledPage>();
                    dicDupes[pagePath] = list;
                }
                else list = dicDupes[pagePath];
                list.Add(page);
            }
        }

        /// <summary>
        /// Builds a new dictionary with the source comparer and keeps the same list objects; the
        /// empty key is always dropped before the filter runs.
        /// </summary>
        private static Dictionary<string, List<CrawledPage>> GetFilteredDictionary(Dictionary<string, List<CrawledPage>> dicEntries, Func<Dictionary<string, List<CrawledPage>>, string, bool> filter)
        {
            Dictionary<string, List<CrawledPage>> filteredDicEntries = new Dictionary<string, List<CrawledPage>>(dicEntries.Comparer);

            foreach (string key in dicEntries.Keys)
                if (key.Length > 0 && filter(dicEntries, key))
                    filteredDicEntries[key] = dicEntries[key];
            return filteredDicEntries;
        }

        /// <summary>
        /// Measures each key once with calcDimension and adds all of that key's pages to the
        /// buckets with the thresholds before acceptance is tested, so rejected keys still show up
        /// in the histogram.
        /// </summary>
        private static Dictionary<string, List<CrawledPage>> GetFilteredDictionaryBucketed(Dictionary<string, List<CrawledPage>> dicEntries, Func<string, int> calcDimension,
            Func<Dictionary<string, List<CrawledPage>>, string, int, bool> acceptFunc, int upperThreshold, int? lowerThreshold, HistoBucketCollection<CrawledPage> bucketColl = null)
        {
           
            Dictionary<string, List<CrawledPage>> filteredDicEntries = new Dictionary<string, List<CrawledPage>>(dicEntries.Comparer);
            
            foreach (string key in dicEntries.Keys)
            {
                int dimension = calcDimension(key);
                if (bucketColl != null)
                {
                    foreach (CrawledPage p in dicEntries[key])
                    {
                        bucketColl.AddItem(p, dimension, upperThreshold, lowerThreshold);
                    }
                }
                if (acceptFunc(dicEntries, key, dimension))
                {
                    filteredDicEntries[key] = dicEntries[key];
                }
            }
            return filteredDicEntries;
        }

        /// <summary>
        /// Keeps only the texts shared by two or more pages.
        /// </summary>
        internal static Dictionary<string, List<CrawledPage>> GetDupes(Dictionary<string, List<CrawledPage>> dicEntries)
        {
            return GetFilteredDictionary(dicEntries, (x, y) => x[y].Count > 1); 
        }

        /// <summary>
        /// Example: with minChars 30, a 20-character title is kept and a 30-character one is not;
        /// the empty key is never returned.
        /// </summary>
        private static Dictionary<string, List<CrawledPage>> GetShortKeyedPages(Dictionary<string, List<CrawledPage>> dicEntries, int minChars)
        {
            return GetFilteredDictionary(dicEntries, (x, y) => y.Length < minChars && x[y].Count > 0);
        }

        /// <summary>
        /// The dimension is the key length; with maxChars 70 a 75-character title is kept, while
        /// minChars is passed on only as the histogram's lower threshold.
        /// </summary>
        private static Dictionary<string, List<CrawledPage>> GetLongKeyedPages(Dictionary<string, List<CrawledPage>> dicEntries, int maxChars, int minChars, HistoBucketCollection<CrawledPage> bucketColl = null)
        {
            return GetFilteredDictionaryBucketed(dicEntries, x => x.Length, 
                (x, y, z) => z > maxChars && y.Length > 0 && x[y].Count > 0, maxChars, minChars, bucketColl);
        }

        /// <summary>
        /// The dimension comes from PixelMeasurer and no lower threshold is given to the buckets.
        /// </summary>
        private Dictionary<string, List<CrawledPage>> GetWideTitledPages(Dictionary<string, List<CrawledPage>> dicEntries, int maxPixels, HistoBucketCollection<CrawledPage> bucketColl = null)
        {
            return GetFilteredDictionaryBucketed(dicEntries, x => GetPixelsWidth(x),
                (x, y, z) => z > maxPixels && y.Length > 0 && x[y].Count > 0, maxPixels, null, bucketColl);
        }

        /// <summary>
        /// The dimension is the number of lines FittingLinesMeasurer reports; more than maxLines
        /// counts as truncated.
        /// </summary>
        private Dictionary<string, List<CrawledPage>> GetTruncatedDescriptedPages(Dictionary<string, List<CrawledPage>> dicEntries, int maxLines, HistoBucketCollection<CrawledPage> bucketColl = null)
        {
            return GetFilteredDictionaryBucketed(dicEntries, x => GetFittingLines4Descr(x),
                (x, y, z) => z > maxLines && y.Length > 0 && x[y].Count > 0, maxLines, null, bucketColl);
        }

        /// <summary>
        /// Uses CalculateWordsCount, so punctuation and slashes split words as well as spaces.
        /// </summary>
        private Dictionary<string, List<CrawledPage>> GetTitleTooManyWordsPages(Dictionary<string, List<CrawledPage>> dicEntries, int maxWords, HistoBucketCollection<CrawledPage> bucketColl = null)
        {
            return GetFilteredDictionaryBucketed(dicEntries, x => CalculateWordsCount(x),
                (x, y, z) => z > maxWords && y.Length > 0 && x[y].Count > 0, maxWords, null, bucketColl);
        }

        /// <summary>
        /// Separator characters; runs of them yield no empty words because of RemoveEmptyEntries.
        /// </summary>
        static char[] separators = new[] { ' ', '\t', '\n', '\r', '.', ',', ':', ';', '\'', '"', '/', '!', '?', '-', '|' };

        /// <summary>
        /// Example: "SEO Tips | Blog - Home" splits into SEO, Tips, Blog and Home, giving 4; null
        /// or empty gives 0.
        /// </summary>
        public static int CalculateWordsCount(string text)
        {
            if (text == null || text.Length == 0) return 0;
            string[] elems = text.Split(separators, StringSplitOptions.RemoveEmptyEntries);
            return elems.Length;
        }


        /// <summary>
        /// Keeps the titles that match a placeholder entry; the empty key is dropped by
        /// GetFilteredDictionary.
        /// </summary>
        private Dictionary<string, List<CrawledPage>> GetNonInformativeTitlePages(Dictionary<string, List<CrawledPage>> dicEntries)
        {
            return GetFilteredDictionary(dicEntries, (x, y) => x[y].Count > 0 && TitleIsNonInformative(y));
        }

        /// <summary>
        /// Array.Find returns null when nothing matches, so a non-null result means the title is a
        /// placeholder.
        /// </summary>
        private bool TitleIsNonInformative(string title)
        {
            return Array.Find(dummyTitles, x => string.Compare(x, title, StringComparison.InvariantCultureIgnoreCase) == 0)!=null;
        }


        /// <summary>
        /// Null keys map to the empty string; this is how missing texts are collected and later
        /// read back for the PagesMissing lists.
        /// </summary>
        internal static void AddToDupesDic(Dictionary<string, List<CrawledPage>> dicDupes, CrawledPage page, string key)
        {
            if (key == null) key = string.Empty;
            List<CrawledPage> list;
            if (!dicDupes.ContainsKey(key))
            {
                list = new List<CrawledPage>();
                dicDupes[key] = list;
            }
            else list = dicDupes[key];
            list.Add(page);
        }
    }

}
