/*
 * Audits a collection of crawled pages for problems with their titles, meta descriptions and first
 * H1 headings, and fills histograms of title and description sizes. Compute filters the pages,
 * then groups the remaining ones into case-insensitive dictionaries keyed by the exact text value.
 * Those groups are reduced into the public result dictionaries: duplicates, short, long, wide,
 * too-wordy and placeholder titles, and missing values. Pixel widths and description line counts
 * come from the PixelMeasurer and FittingLinesMeasurer delegates, which must be assigned before
 * Compute runs on any page that passes the filters. Progress is reported through the
 * PercentageChanged event while Compute runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider;
using BrameVel.BL.Histogram;
using BrameVel.Spider.Helper;

namespace BrameVel.BL
{
    /// <summary>
    /// Usage is to set the Criteria properties and both measurer delegates, optionally subscribe to
    /// PercentageChanged, call Compute, and then read the result properties.
    /// </summary>
    public class HtmlSuggestions
    {
        /// <summary>
        /// Word separators for CalculateWordsCount. For example, "Shop - Red, Shoes" splits on the
        /// spaces, '-' and ',', and empty pieces are dropped, giving 3 words.
        /// </summary>
        private static char[] separators = new char[] { ' ', '\t', '\n', '\r', '.', ',', ':', ';', '\'', '"', '/', '!', '?', '-', '|' };
        /// <summary>
        /// Placeholder titles are matched against the whole title, ignoring case. "HOME" matches
        /// "Home", but "Home of shoes" matches nothing.
        /// </summary>
        private string[] dummyTitles = new string[] {
            "Titolo pagina","Page Title","Your Page Title","Your Page Title Goes Here","LANDING PAGE TITLE","Enter Page Title Here","Insert page title","Web Page Title Here","Your Web Page Title Here","Place Your Web Page Title Here","New Page Title","Insert Page Title Here","My home page title","Error","Home","Home Page","index","default","untitled document","documento senza titolo","index page","default page", "Page 1", "New Page Title","Enter Page Title","Untitled","Title","Pagina principale",
            "Main page"
        };

        /// <summary>
        /// The constructor copies these defaults into the Criteria properties, so a fresh instance
        /// flags titles under 30 or over 70 characters and descriptions under 50 or over 150.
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


        /// <summary>
        /// Set by Abort and checked at the start of every page iteration in Compute; nothing in
        /// this class sets it back to false.
        /// </summary>
        private bool aborted;
        
        /// <summary>
        /// key:valore ovvero testo:lista di oggetti che condividono lo stesso identico valore
        /// </summary>
        public Dictionary<string, List<CrawledPage>> DicTitleDupes { get; private set; }
        /// <summary>
        /// The "Can" variants group only pages whose canonical URL is empty or does not differ from
        /// the crawled URL.
        /// </summary>
        public Dictionary<string, List<CrawledPage>> DicTitleDupesCan { get; private set; }
        public Dictionary<string, List<CrawledPage>> DicDescrDupes { get; private set; }
        public Dictionary<string, List<CrawledPage>> DicDescrDupesCan { get; private set; }
        public Dictionary<string, List<CrawledPage>> Dic1stH1Dupes { get; private set; }
        public Dictionary<string, List<CrawledPage>> Dic1stH1DupesCan { get; private set; }
        /// <summary>
        /// Each of these maps text to the pages carrying it, and holds only non-empty keys that
        /// meet the named condition; they stay null until a Compute call completes.
        /// </summary>
        public Dictionary<string, List<CrawledPage>> DicShortTitles { get; private set; }
        public Dictionary<string, List<CrawledPage>> DicShortDescrs { get; private set; }
        public Dictionary<string, List<CrawledPage>> DicLongTitles { get; private set; }
        public Dictionary<string, List<CrawledPage>> DicLongDescrs { get; private set; }
        public Dictionary<string, List<CrawledPage>> DicWideTitles { get; private set; }
        public Dictionary<string, List<CrawledPage>> DicTruncatedDescrs { get; private set; }
        public Dictionary<string, List<CrawledPage>> DicTitleTooManyWords { get; private set; }
        public Dictionary<string, List<CrawledPage>> DicTitleNonInformative { get; private set; }
        /// <summary>
        /// Rebuilt on each Compute; it maps a file name to pages whose title equals that file name,
        /// and it is merged into DicTitleNonInformative.
        /// </summary>
        private Dictionary<string, List<CrawledPage>> DicTitleAsFileName { get; set; }


        /// <summary>
        /// These are the lists stored under the empty-string key of the grouping dictionaries,
        /// because AddToDupesDic files null values under that key; if no page lacks the value, each
        /// is a new empty list.
        /// </summary>
        public List<CrawledPage> PagesMissingTitle { get; private set; }
        public List<CrawledPage> PagesMissingDescr { get; private set; }
        public List<CrawledPage> PagesMissing1stH1 { get; private set; }

        /// <summary>
        /// Filled through SuggestionsHelper.AddToListIfMatch, using the page's H1 count and the
        /// value 1, and it also feeds BucketsCollMultipleH1.
        /// </summary>
        public List<CrawledPageCounter> PagesWithMultipleH1 { get; private set; }

        /// <summary>
        /// ValidPages counts pages that passed every filter in Compute; ValidPagesCan counts the
        /// subset that was not skipped for pointing to a different canonical URL.
        /// </summary>
        public int ValidPages { get; private set; }
        public int ValidPagesCan { get; private set; }
        public CountersBreakDown BreakDown { get; private set; }


        /// <summary>
        /// The Criteria values are read only after the page loop in Compute, so changing them has
        /// no effect until Compute is called again.
        /// </summary>
        public int CriteriaTitleMinChars { get; set; }
        public int CriteriaDescriptionMinChars { get; set; }
        public int CriteriaTitleMaxChars { get; set; }
        public int CriteriaDescriptionMaxChars { get; set; }
        public int CriteriaTitleMaxPixels { get; set; }
        public int CriteriaDescrMaxLines { get; set; }
        public int CriteriaTitleMaxWords { get; set; }

        /// <summary>
        /// per creare istogrammi
        /// </summary>
        public HistoBucketCollection<CrawledPage> BucketsCollTitlePixels { get; private set; }        
        public HistoBucketCollection<CrawledPage> BucketsCollTitleChars { get; private set; }
        public HistoBucketCollection<CrawledPage> BucketsCollTitleWords { get; private set; }
            
        public HistoBucketCollection<CrawledPage> BucketsCollDescriptionLines { get; private set; }
        public HistoBucketCollection<CrawledPage> BucketsCollDescriptionChars { get; private set; }
        public HistoBucketCollection<CrawledPage> BucketsCollMultipleH1 { get; private set; }

        /// <summary>
        /// Sets the criteria defaults and creates empty histogram collections, so these properties
        /// are non-null before the first Compute; Compute replaces every one of them.
        /// </summary>
        public HtmlSuggestions()
        {
            this.CriteriaTitleMinChars = DefaultTitleMinChars;
            this.CriteriaDescriptionMinChars = DefaultDescriptionMinChars;
            this.CriteriaTitleMaxChars = DefaultTitleMaxChars;
            this.CriteriaDescriptionMaxChars = DefaultDescriptionMaxChars;
            this.CriteriaTitleMaxPixels = DefaultTitleMaxPixels;
            this.CriteriaTitleMaxWords = DefaultTitleMaxWords;
            this.CriteriaDescrMaxLines = DefaultDescrMaxLines;
                     
            this.PagesWithMultipleH1 = new List<CrawledPageCounter>();

            this.BucketsCollTitlePixels = new HistoBucketCollection<CrawledPage>(0, 768, 16);
            this.BucketsCollTitleChars =  new HistoBucketCollection<CrawledPage>(0, DefaultDescriptionMaxChars, MinTitleMaxWords);
            this.BucketsCollTitleWords = new HistoBucketCollection<CrawledPage>(0, 2* DefaultTitleMaxWords, 1);

            this.BucketsCollDescriptionLines = new HistoBucketCollection<CrawledPage>(0,3,1);
            this.BucketsCollDescriptionChars = new HistoBucketCollection<CrawledPage>(0,300, MinTitleMaxWords);

            this.BucketsCollMultipleH1 = new HistoBucketCollection<CrawledPage>(0, 5,1);
        }

        /// <summary>
        /// The width returned by this delegate is compared with CriteriaTitleMaxPixels; a title
        /// wider than 592 pixels is flagged with the default settings.
        /// </summary>
        public delegate int GetPixelsWidthDelegate(string txt);
        public GetPixelsWidthDelegate PixelMeasurer
        {
            get; set;
        }
        /// <summary>
        /// Invokes the delegate with no null check, so an unassigned PixelMeasurer throws
        /// NullReferenceException as soon as a title key is measured.
        /// </summary>
        private int GetPixelsWidth(string txt)
        {
            return PixelMeasurer(txt);
        }

        /// <summary>
        /// The returned line count is compared with CriteriaDescrMaxLines. With the default of 2, a
        /// description that needs 3 lines lands in DicTruncatedDescrs.
        /// </summary>
        public delegate int GetFittingLinesDelegate(string txt);
        public GetFittingLinesDelegate FittingLinesMeasurer
        {
            get; set;
        }
        /// <summary>
        /// Like GetPixelsWidth, this calls the delegate directly, so it must be assigned before
        /// Compute measures any description.
        /// </summary>
        private int GetFittingLines4Descr(string txt)
        {
            return FittingLinesMeasurer(txt);
        }


        /// <summary>
        /// Only raises the flag; Compute stops at its next page and returns without assigning any
        /// result dictionary.
        /// </summary>
        public void Abort()
        {
            this.aborted = true;
        }

        /// <summary>
        /// Runs in two phases. The loop filters the pages and groups them by title, description and
        /// first H1. Then the filtering helpers derive every result set from those groups. Finally
        /// the histograms are finalized.
        /// </summary>
        public void Compute(ICollection<CrawledPage> pagesList)
        {
            // A case-insensitive comparer makes "Home" and "HOME" one key, so they count as
            // duplicates of each other; the filtering helpers copy this comparer into their
            // outputs.
            var localDicTitleDupes = new Dictionary<string,List<CrawledPage>>(StringComparer.InvariantCultureIgnoreCase);
            var localDicTitleDupesCan = new Dictionary<string, List<CrawledPage>>(StringComparer.InvariantCultureIgnoreCase);
            var localDicDescrDupes = new Dictionary<string, List<CrawledPage>>(StringComparer.InvariantCultureIgnoreCase);
            var localDicDescrDupesCan = new Dictionary<string, List<CrawledPage>>(StringComparer.InvariantCultureIgnoreCase);
            var localDic1stH1Dupes = new Dictionary<string, List<CrawledPage>>(StringComparer.InvariantCultureIgnoreCase);
            var localDic1stH1DupesCan = new Dictionary<string, List<CrawledPage>>(StringComparer.InvariantCultureIgnoreCase);
            // The file-name map, the multiple-H1 list and the histograms are recreated here so
            // repeated Compute calls do not accumulate items from earlier runs.
            this.DicTitleAsFileName = new Dictionary<string, List<CrawledPage>>(StringComparer.InvariantCultureIgnoreCase);
            this.PagesWithMultipleH1 = new List<CrawledPageCounter>();
            this.BucketsCollTitlePixels = new HistoBucketCollection<CrawledPage>(0, 768, 16);
            this.BucketsCollTitleChars = new HistoBucketCollection<CrawledPage>(0, DefaultDescriptionMaxChars, MinTitleMaxWords);
            this.BucketsCollTitleWords = new HistoBucketCollection<CrawledPage>(0, 2* DefaultTitleMaxWords, 1);
            this.BucketsCollDescriptionLines = new HistoBucketCollection<CrawledPage>(0,3,1);
            this.BucketsCollDescriptionChars = new HistoBucketCollection<CrawledPage>(0,300, MinTitleMaxWords);
            this.BucketsCollMultipleH1 = new HistoBucketCollection<CrawledPage>(0, 5,1);

            int validPages = 0;
            int validPagesCanonical = 0;
            int discarded = 0;
            int noindex = 0;

            // Evaluate returns null when no progress event is due, which is why each result is
            // checked before it is raised.
            var prog = new ProgressiveLauncher(pagesList.Count);
            foreach (CrawledPage page in pagesList)
            {
                // An abort leaves the result dictionaries as they were before this call, because
                // they are assigned only after the loop finishes; the multiple-H1 list and buckets
                // hold only the pages of this run.
                if (this.aborted)
                    return;

                ProgressionEventArgs progress = prog.Evaluate();
                if (progress != null)
                    OnPercentageChanged(progress);

                // Non-HTML pages and pages whose crawl status is not NotExplored count as
                // discarded, which also removes them from TotalItems.
                if (page.PageType == EnumPageType.NotHTML || page.EunumCrawlStatus != NonExploredReason.NotExplored)
                {
                    discarded++;
                    continue;
                }
                // Failed fetches, robots.txt, redirects, non-OK responses and non-HTML content
                // types are skipped without a counter; the breakdown recovers their number by
                // subtraction as NonHtmlItems.
                if (page.StatusCode < 0 || page.Path == "/robots.txt" || HttpFetcher.IsRedirect(page.StatusCode) || !HttpFetcher.IsOKLikeResponse(page.StatusCode)  || !HttpFetcher.IsContentTypeHtml(page.ContentType))
                {
                    continue;
                }
                // A null Index is treated as indexable; only an explicit false counts as noindex
                // and excludes the page.
                if (page.Index.HasValue == true)
                {
                    if (page.Index.Value == false)
                    {
                        noindex++;
                        continue;
                    }
                }
                
                    // Every valid page is grouped under its raw text, and null values go under the
                    // empty key, which later yields the Missing lists.
                    AddToDupesDic(localDicTitleDupes, page, page.Title);
                    AddToDupesDic(localDicDescrDupes, page, page.MetaDescription);
                    AddToDupesDic(localDic1stH1Dupes, page, page.FirstH1);
                    if (page.H1Nr != null)
                        SuggestionsHelper.AddToListIfMatch(page, this.PagesWithMultipleH1, x => x.H1Nr.Value, 1, this.BucketsCollMultipleH1);
                
                AddToTitleAsFileNameDic(this.DicTitleAsFileName, page);
                validPages++;

                // A page whose canonical differs from its own URL still counts in ValidPages and
                // the full dictionaries, but it is left out of the "Can" dictionaries and
                // ValidPagesCan.
                if (!string.IsNullOrEmpty(page.CanonicalPath) && page.PageHasCanonicalDifferentFromCrawledUrl(considerCaseAndCharset: true))
                    continue;
                AddToDupesDic(localDicTitleDupesCan, page, page.Title);
                AddToDupesDic(localDicDescrDupesCan, page, page.MetaDescription);
                AddToDupesDic(localDic1stH1DupesCan, page, page.FirstH1);
                validPagesCanonical++;
            }

            this.ValidPages = validPages;
            this.ValidPagesCan = validPagesCanonical;

            // Example: 100 pages with 10 discarded, 5 noindex and 70 valid give NonHtmlItems = 100
            // - 70 - 5 - 10 = 15 and TotalItems = 90.
            this.BreakDown = new CountersBreakDown()
            {
                HtmlItems = validPages,
                CanonicalItems = validPagesCanonical,
                NonCanonicalItems = validPages - validPagesCanonical,
                NoIndexItems = noindex,
                NonHtmlItems = pagesList.Count - validPages - noindex - discarded,
                TotalItems =  pagesList.Count - discarded,                
            };
              
               
            //ora processo i dizionari per enumerare le duplicazioni
            this.DicTitleDupes = GetDupes(localDicTitleDupes);//cerco le proprietà che si sovrappongono
            this.DicDescrDupes = GetDupes(localDicDescrDupes);
            this.Dic1stH1Dupes = GetDupes(localDic1stH1Dupes);
            this.DicTitleDupesCan = GetDupes(localDicTitleDupesCan);
            this.DicDescrDupesCan = GetDupes(localDicDescrDupesCan);
            this.Dic1stH1DupesCan = GetDupes(localDic1stH1DupesCan);
            // Length checks use the full groups, not the canonical ones. With a minimum of 30,
            // "Contact us" (10 characters) is short.
            this.DicShortTitles = GetShortKeyedPages(localDicTitleDupes, this.CriteriaTitleMinChars);//cerco le proprietà più corte di tot. caratteri
            this.DicShortDescrs = GetShortKeyedPages(localDicDescrDupes, this.CriteriaDescriptionMinChars);
            // The minimum is passed as the histogram lower threshold, while only the maximum
            // decides membership, so a 85-character title is long with a 70-character limit.
            this.DicLongTitles = GetLongKeyedPages(localDicTitleDupes, this.CriteriaTitleMaxChars, this.CriteriaTitleMinChars, this.BucketsCollTitleChars);
            this.DicLongDescrs = GetLongKeyedPages(localDicDescrDupes, this.CriteriaDescriptionMaxChars, this.CriteriaDescriptionMinChars, this.BucketsCollDescriptionChars);
            this.DicWideTitles = GetWideTitledPages(localDicTitleDupes, this.CriteriaTitleMaxPixels, this.BucketsCollTitlePixels);
            this.DicTruncatedDescrs = GetTruncatedDescriptedPages(localDicDescrDupes, this.CriteriaDescrMaxLines, this.BucketsCollDescriptionLines);
            this.DicTitleTooManyWords = GetTitleTooManyWordsPages(localDicTitleDupes, this.CriteriaTitleMaxWords, this.BucketsCollTitleWords);
            // Placeholder titles are found here, and then titles equal to their file name are
            // added to the same dictionary.
            this.DicTitleNonInformative = GetNonInformativeTitlePages(localDicTitleDupes);//tolgo i Title by design, compresi quelli identici al NomeFile
            MergeFileTitlesIntoNonInformative();
            
            this.PagesMissingTitle = (localDicTitleDupes.ContainsKey(string.Empty)) ? localDicTitleDupes[string.Empty] : new List<CrawledPage>();
            this.PagesMissingDescr = (localDicDescrDupes.ContainsKey(string.Empty)) ? localDicDescrDupes[string.Empty] : new List<CrawledPage>();
            this.PagesMissing1stH1 = (localDic1stH1Dupes.ContainsKey(string.Empty)) ? localDic1stH1Dupes[string.Empty] : new List<CrawledPage>();

            // ComputeValues runs only after every AddItem call, and the histograms receive all of
            // their items during the Get... calls above.
            this.BucketsCollTitlePixels.ComputeValues();
            this.BucketsCollTitleChars.ComputeValues();
            this.BucketsCollTitleWords.ComputeValues();

            this.BucketsCollDescriptionLines.ComputeValues();
            this.BucketsCollDescriptionChars.ComputeValues();

            this.BucketsCollMultipleH1.ComputeValues();

            // A final evaluation so subscribers can receive the closing progress value.
            ProgressionEventArgs progressLast = prog.Evaluate();
            if (progressLast != null)
                OnPercentageChanged(progressLast);
        }
        /// <summary>
        /// For a file-name key not yet present, the file-name list itself is stored. Otherwise,
        /// only pages whose Path differs, ignoring case, from every page already listed are
        /// appended.
        /// </summary>
        private void MergeFileTitlesIntoNonInformative()
        {
            foreach (string key in this.DicTitleAsFileName.Keys)
            {
                if (!this.DicTitleNonInformative.ContainsKey(key))
                {
                    this.DicTitleNonInformative[key] = this.DicTitleAsFileName[key];
                }
                else
                {
                    var list = this.DicTitleNonInformative[key];
                    var addList = this.DicTitleAsFileName[key];
                    foreach (var page in addList)
                    {
                        if (!list.Exists(x => string.Compare(x.Path, page.Path, System.StringComparison.InvariantCultureIgnoreCase) == 0))
                            list.Add(page);
                    }
                }
            }
        }
        /// <summary>
        /// Records pages whose title equals the file name of their path, ignoring case. For
        /// instance, a path ending in a file named "Report" with the title "report" qualifies, and
        /// pages with an empty title never do.
        /// </summary>
        private static void AddToTitleAsFileNameDic(Dictionary<string, List<CrawledPage>> dicDupes, CrawledPage page)
        {
            string absPath = MyVirtualPathUtility.GetPageAbsolutePath(page.Path);
            string fileName = MyVirtualPathUtility.GetFileName(absPath);
            string key = fileName ?? string.Empty;

            if (string.IsNullOrEmpty(page.Title) || string.Compare(fileName, page.Title, StringComparison.InvariantCultureIgnoreCase) != 0)
                return;

            List<CrawledPage> list;
            if (!dicDupes.ContainsKey(key))
            {
                list = new List<CrawledPage>();
                dicDupes[key] = list;
            }
            else
                list = dicDupes[key];
            list.Add(page);
        }

        #region public events pattern
        public event EventHandler<ProgressionEventArgs> PercentageChanged;
        /// <summary>
        /// Handlers run synchronously on the thread that called Compute.
        /// </summary>
        protected virtual void OnPercentageChanged(ProgressionEventArgs e)
        {
            if (this.PercentageChanged != null)
                this.PercentageChanged(this, e);
        }
        #endregion

        #region getDupes
        // gestione generalizzata dei dizionari
        private static Dictionary<string, List<CrawledPage>> GetFilteredDictionary(Dictionary<string, List<CrawledPage>> dicEntries, Func<Dictionary<string, List<CrawledPage>>, string, bool> filter)
        {
            // The output holds the same list instances as the input, so later changes to a list
            // show in both dictionaries.
            var dicOutput = new Dictionary<string, List<CrawledPage>>(dicEntries.Comparer);//copio il comparatore (CASE INSENSITIVE, fondamentale!)
            foreach (string key in dicEntries.Keys)
            {
                // The empty key holds pages missing the value; skipping it keeps missing values
                // out of the duplicate, short and placeholder sets.
                if (key.Length == 0)
                    continue;
                if (filter(dicEntries, key))
                    dicOutput[key] = dicEntries[key];
            }
            return dicOutput;
        }
        /// <summary>
        /// Unlike GetFilteredDictionary, this measures every key, including the empty one, and adds
        /// each page to the histogram with that measured value. The accept lambdas exclude the
        /// empty key themselves through y.Length &gt; 0.
        /// </summary>
        private static Dictionary<string, List<CrawledPage>> GetFilteredDictionaryBucketed(Dictionary<string, List<CrawledPage>> dicEntries, Func<string, int> calcDimension, Func<Dictionary<string,List<CrawledPage>>, string, int, bool> acceptFunc, int upperThreshold, int? lowerThreshold = null, HistoBucketCollection<CrawledPage> bucketColl = null)
        {
            Dictionary<string, List<CrawledPage>> dicOutput = new Dictionary<string, List<CrawledPage>>(dicEntries.Comparer);//copio il comparatore (CASE INSENSITIVE, fondamentale!)
            int currValue;
            foreach (string key in dicEntries.Keys)
            {
                currValue = calcDimension(key);
                if (bucketColl != null)
                {
                    foreach (var page in dicEntries[key])
                    {
                        bucketColl.AddItem(page, currValue, upperThreshold, lowerThreshold);
                    }
                }

                if (acceptFunc(dicEntries, key, currValue))
                    dicOutput[key] = dicEntries[key];
            }
            return dicOutput;
        }

        /// <summary>
        /// A text counts as duplicated when more than one page carries it; the lists compared are
        /// those built by AddToDupesDic.
        /// </summary>
        internal static Dictionary<string, List<CrawledPage>> GetDupes(Dictionary<string, List<CrawledPage>> dicEntries)
        {
            return GetFilteredDictionary(dicEntries, (x,y) => x[y].Count > 1);
        }
       
        /// <summary>
        /// A key qualifies when it is shorter than minChars. The Count &gt; 0 test holds for every
        /// list that AddToDupesDic creates.
        /// </summary>
        private static Dictionary<string, List<CrawledPage>> GetShortKeyedPages(Dictionary<string, List<CrawledPage>> dicEntries, int minChars)
        {
            return GetFilteredDictionary(dicEntries, (x,y) => y.Length < minChars && x[y].Count > 0);//filtro per lunghezza
        }
        /// <summary>
        /// Measures the key's character count; with maxChars 70, a 71-character title qualifies and
        /// a 70-character one does not.
        /// </summary>
        private static Dictionary<string, List<CrawledPage>> GetLongKeyedPages(Dictionary<string, List<CrawledPage>> dicEntries, int maxChars, int minChars, HistoBucketCollection<CrawledPage> bucketColl = null)
        {
            return GetFilteredDictionaryBucketed(dicEntries, x => x.Length, (x,y,z) =>  z > maxChars && y.Length > 0 && x[y].Count > 0, maxChars, minChars, bucketColl);
        }
        /// <summary>
        /// Width comes from PixelMeasurer, and no lower threshold is passed to the histogram.
        /// </summary>
        private Dictionary<string, List<CrawledPage>> GetWideTitledPages(Dictionary<string, List<CrawledPage>> dicEntries, int maxPixels, HistoBucketCollection<CrawledPage> bucketColl = null)
        {
            return GetFilteredDictionaryBucketed(dicEntries, x => GetPixelsWidth(x), (x, y, z) => z > maxPixels && y.Length > 0 && x[y].Count > 0, maxPixels, bucketColl : bucketColl);
        }
        private Dictionary<string, List<CrawledPage>> GetTruncatedDescriptedPages(Dictionary<string, List<CrawledPage>> dicEntries, int maxLines, HistoBucketCollection<CrawledPage> bucketColl = null)
        {
            return GetFilteredDictionaryBucketed(dicEntries, x => GetFittingLines4Descr(x), (x, y, z) => z > maxLines && y.Length > 0 && x[y].Count > 0, maxLines, bucketColl : bucketColl);
        }
        /// <summary>
        /// Words are counted with CalculateWordsCount. With the default of 12, a 13-word title is
        /// flagged.
        /// </summary>
        private Dictionary<string, List<CrawledPage>> GetTitleTooManyWordsPages(Dictionary<string, List<CrawledPage>> dicEntries, int maxWords, HistoBucketCollection<CrawledPage> bucketColl = null)
        {
            return GetFilteredDictionaryBucketed(dicEntries, x => CalculateWordsCount(x), (x,y,z) => z > maxWords && y.Length > 0 && x[y].Count > 0, maxWords, bucketColl : bucketColl);
        }
        /// <summary>
        /// Returns 0 for null or empty text; otherwise it counts the non-empty pieces between
        /// separators, so a title consisting only of separators also yields 0.
        /// </summary>
        public static int CalculateWordsCount(string text)
        {
            if (text == null || text.Length == 0)
                return 0;

            var arrWords = text.Split(separators, StringSplitOptions.RemoveEmptyEntries);

            return arrWords.Length;
        }
        private Dictionary<string, List<CrawledPage>> GetNonInformativeTitlePages(Dictionary<string, List<CrawledPage>> dicEntries)
        {
            return GetFilteredDictionary(dicEntries, (x, y) => x[y].Count > 0 && TitleIsNonInformative(y));
        }
        
        // metodo di utilità
        private bool TitleIsNonInformative(string title)
        {
            // Array.Find returns null when nothing matches, and the list contains no null entries,
            // so a non-null result means the title is a placeholder.
            return Array.Find(this.dummyTitles, x => string.Compare(x, title, StringComparison.InvariantCultureIgnoreCase) == 0) != null;
        }

        #endregion
        /// <summary>
        /// Null values are filed under the empty key. The page is appended without checking whether
        /// it is already in the list.
        /// </summary>
        internal static void AddToDupesDic(Dictionary<string, List<CrawledPage>> dicDupes, CrawledPage page, string key)
        {
            if (key == null)
                key = string.Empty;

            List<CrawledPage> list;
            if (!dicDupes.ContainsKey(key))
            {
                list = new List<CrawledPage>();
                dicDupes[key] = list;
            }
            else
                list = dicDupes[key];
            list.Add(page);
        }
    }
}
