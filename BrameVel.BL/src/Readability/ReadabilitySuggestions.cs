/*
 * Runs readability analysis over a crawl. Each eligible HTML page has its text extracted, is
 * summarised into word, sentence and letter counts, is scored by every formula for the configured
 * language and is tagged with a detected language. Results collect in OverallView and in histogram
 * collections, one per score formula plus three for the text counts, and these are finalised with
 * ComputeValues after the pass. Options must be set before Compute is called. Robots pages are
 * gathered separately into BotPages and BotPagesDic.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using BrameVel.BL.HRefLangStuff;
using BrameVel.BL.Histogram;
using BrameVel.BL.Readability.ScoreSystems;
using BrameVel.BL.Readability.ScoreSystems.ES;
using BrameVel.BL.Readability.ScoreSystems.FR;
using BrameVel.BL.Readability.ScoreSystems.IT;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.BL.Readability
{
    public class ReadabilitySuggestions
    {
        /// <summary>
        /// Set by Abort. Compute then returns at the next page, so ValidPages, BotPages and the
        /// histogram values are not updated.
        /// </summary>
        bool aborted;
        /// <summary>
        /// Set by StopProcessing. Compute then leaves the loop but still publishes the pages seen
        /// so far and finalises the histograms.
        /// </summary>
        bool processingStopped;
        public List<ReadabilityItem> OverallView { get; private set; }
        public List<CrawledPage> BotPages { get; private set; }
        /// <summary>
        /// Keyed by page URL with invariant comparison. When two robots pages share a URL, the
        /// later one replaces the earlier one here, while BotPages keeps both.
        /// </summary>
        public Dictionary<string, CrawledPage> BotPagesDic { get; private set; }
        public int ValidPages { get; private set; }
        public ReadabilityAnalisysOptions Options { get; set; }
        public Dictionary<EnumScoreSystem, HistoBucketCollection<CrawledPage>> DicBucketCollections { get; private set; }
        public HistoBucketCollection<CrawledPage> BucketCollectionWords { get; private set; }
        public HistoBucketCollection<CrawledPage> BucketCollectionSentences { get; private set; }
        public HistoBucketCollection<CrawledPage> BucketCollectionLetters { get; private set; }

        /// <summary>
        /// Every score formula gets a collection up front, whatever language is later analysed.
        /// Flesch reading ease and the Italian, French and Spanish formulas share the arguments 0,
        /// 100, 10, and the other English formulas share 0, 14, 1. Labels are passed as delegates,
        /// so the localised string is read only when the collection invokes them.
        /// </summary>
        public ReadabilitySuggestions()
        {
            this.OverallView = new List<ReadabilityItem>();
            DicBucketCollections = new Dictionary<EnumScoreSystem, HistoBucketCollection<CrawledPage>>();
            DicBucketCollections[EnumScoreSystem.FleschReadingEase] = new HistoBucketCollection<CrawledPage>(0, 100, 10, () => BLStrings.ReadabilityScoreSystemsFleschReadingEase);
            DicBucketCollections[EnumScoreSystem.FleschKincaid] = new HistoBucketCollection<CrawledPage>(0, 14, 1, () => BLStrings.ReadabilityScoreSystemsFleschKincaid);
            DicBucketCollections[EnumScoreSystem.AutomatedReadabilityIndex] = new HistoBucketCollection<CrawledPage>(0, 14, 1, () => BLStrings.ReadabilityScoreSystemsAutomatedReadabilityIndex);
            DicBucketCollections[EnumScoreSystem.ColemanLiauIndex] = new HistoBucketCollection<CrawledPage>(0, 14, 1, () => BLStrings.ReadabilityScoreSystemsColemanLiauIndex);
            DicBucketCollections[EnumScoreSystem.GunningFogIndex] = new HistoBucketCollection<CrawledPage>(0, 14, 1, () => BLStrings.ReadabilityScoreSystemsGunningFogIndex);
            DicBucketCollections[EnumScoreSystem.Smog] = new HistoBucketCollection<CrawledPage>(0, 14, 1, () => BLStrings.ReadabilityScoreSystemsSmog);
            DicBucketCollections[EnumScoreSystem.AverageReadingLevel] = new HistoBucketCollection<CrawledPage>(0, 14, 1, () => BLStrings.ReadabilityScoreSystemsAverageReadingLevel);
            DicBucketCollections[EnumScoreSystem.FleschVaccaFranchina1972] = new HistoBucketCollection<CrawledPage>(0, 100, 10, () => BLStrings.ReadabilityScoreSystemsFleschVaccaFranchina1972);
            DicBucketCollections[EnumScoreSystem.FleschVaccaFranchina1986] = new HistoBucketCollection<CrawledPage>(0, 100, 10, () => BLStrings.ReadabilityScoreSystemsFleschVaccaFranchina1986);
            DicBucketCollections[EnumScoreSystem.Gulpease] = new HistoBucketCollection<CrawledPage>(0, 100, 10, () => BLStrings.ReadabilityScoreSystemsGulpease);
            DicBucketCollections[EnumScoreSystem.KandelMoles] = new HistoBucketCollection<CrawledPage>(0, 100, 10, () => BLStrings.ReadabilityScoreSystemsKandelMoles);
            DicBucketCollections[EnumScoreSystem.SzigrisztFR] = new HistoBucketCollection<CrawledPage>(0, 100, 10, () => BLStrings.ReadabilityScoreSystemsSzigrisztFR);
            DicBucketCollections[EnumScoreSystem.Huerta] = new HistoBucketCollection<CrawledPage>(0, 100, 10, () => BLStrings.ReadabilityScoreSystemsHuerta);
            DicBucketCollections[EnumScoreSystem.SzigrisztES] = new HistoBucketCollection<CrawledPage>(0, 100, 10, () => BLStrings.ReadabilityScoreSystemsSzigrisztES);
            // Word, sentence and letter counts get their own collections, filled for every kept
            // page regardless of language.
            BucketCollectionWords = new HistoBucketCollection<CrawledPage>(0, 3000, 100, () => BLStrings.TextSummaryWords);
            BucketCollectionSentences = new HistoBucketCollection<CrawledPage>(0, 300, 10, () => BLStrings.TextSummarySentences);
            BucketCollectionLetters = new HistoBucketCollection<CrawledPage>(0, 30000, 1000, () => BLStrings.TextSummaryLetters);

        }

        public void Abort()
        {
            this.aborted = true;
        }
        public void StopProcessing()
        {
            this.processingStopped = true;
        }
        /// <summary>
        /// Results are added to the existing OverallView and histograms rather than replacing them,
        /// so a second call on the same instance mixes both passes. A null or empty list returns
        /// before anything is touched.
        /// </summary>
        public void Compute(ICollection<CrawledPage> pagesList)
        {
            if (pagesList == null || pagesList.Count == 0)
                return;

            string lang = Options.TextLanguage;
            LanguageHandler langHandler = LanguageHandler.GetLanguageHandler(lang);
            List<IScoreSystem> scoreSystems = langHandler.ScoreSystems;
            // The regular expression is built once per call and is used only when the syntax is
            // RegEx and a filter is set.
            Regex pathFiltererRegex = Options.PathFilterSyntax == PathFilterSyntaxType.Regex && !String.IsNullOrEmpty(Options.PathFilter) ? new Regex(Options.PathFilter) : null;
            var robotsTxBotPages = new List<CrawledPage>();
            var robotsTxBotPagesDic = new Dictionary<string, CrawledPage>(StringComparer.InvariantCulture);
            PageContentsBuffer buffer = new PageContentsBuffer(null);
            int validPages = 0;
            int truncCount = 0;
            int consideredPages = 0;
            // Passed to GetFirstWordsText as a word count, so language detection sees at most the
            // first 20 words.
            int minPlainTextLengthForLanguageDetection = 20;
            int remainsUnchecked = 0;
            ProgressiveLauncher pl = new ProgressiveLauncher(pagesList.Count);
            foreach (var page in pagesList)
            {
                if (this.aborted)
                    return;
                if (this.processingStopped)
                {
                    break;
                }
                var progressBar = pl.Evaluate();

                if (progressBar != null)
                {
                    this.OnPercentageChanged(progressBar);
                }

                // Sitemaps, unexplored pages, and pages blocked by robots.txt or excluded by a
                // filter are skipped before any other test. They never reach the robots.txt
                // collection.
                if (page.PageType == EnumPageType.XmlSitemap || page.EunumCrawlStatus != NonExploredReason.Crawled || page.ExplorationReason == EnumExplorationReason.ExternalLink || page.ExplorationReason == EnumExplorationReason.ExternalImage)
                {
                    remainsUnchecked++;
                    continue;
                }
                // Pages with a negative status code are skipped, and this also happens before the
                // robots.txt test.
                if ((int)page.StatusCode < 0)
                {
                    continue;
                }
                // Robots pages are recognised by type or by the exact path /robots.txt, and they
                // are set aside instead of being scored.
                if (page.PageType == EnumPageType.RobotsTxt || page.Path == "/robots.txt")
                {
                    robotsTxBotPages.Add(page);
                    robotsTxBotPagesDic[page.Url] = page;
                    continue;
                }
                // Only normal and unknown page types go on. Redirects, responses that are not
                // OK-like and non-HTML content are then dropped in turn.
                if (page.PageType != EnumPageType.Page && page.PageType != EnumPageType.Unknown)
                {
                    continue;
                }
                if (BrameVel.Spider.HttpFetcher.IsRedirect(page.StatusCode))
                {
                    continue;
                }
                if (!BrameVel.Spider.HttpFetcher.IsOKLikeResponse(page.StatusCode))
                {
                    continue;
                }
                if (!BrameVel.Spider.HttpFetcher.IsContentTypeHtml(page.ContentType))
                {
                    continue;
                }
                // An unset index flag counts as indexable, so only pages explicitly marked as not
                // indexable are skipped.
                if (this.Options.SkipNoIndexPages && page.Index.GetValueOrDefault(true) == false)
                {
                    continue;
                }

                if (pathFiltererRegex != null)
                {
                    if (!pathFiltererRegex.IsMatch(page.Path))
                    {
                        continue;
                    }
                }

                // For Allow and Disallow syntax, the filter is tested case-insensitively against
                // the path. With Disallow a matching path is dropped, and with Allow a path that
                // does not match is dropped.
                if (!String.IsNullOrEmpty(Options.PathFilter) && (Options.PathFilterSyntax == PathFilterSyntaxType.Disallow || Options.PathFilterSyntax == PathFilterSyntaxType.Allow))
                {
                    StringComparison txtComp = StringComparison.InvariantCultureIgnoreCase;
                    bool matches = RobotsTxt.IsWithinCustomDisallowedPath(page.Path, Options.PathFilter, txtComp);
                    if (Options.PathFilterSyntax == PathFilterSyntaxType.Disallow && matches)
                    {
                        continue;
                    }
                    if (Options.PathFilterSyntax == PathFilterSyntaxType.Allow && !matches)
                    {
                        continue;
                    }
                }
                if (!String.IsNullOrEmpty(Options.PathFilter) && Options.PathFilterSyntax == PathFilterSyntaxType.PlainText
                    && page.Path.IndexOf(Options.PathFilter, StringComparison.InvariantCultureIgnoreCase) < 0)
                {
                    continue;
                }
                // Pages whose canonical differs from the crawled URL are dropped only when
                // SkipNonCanonicalUrls is on and a canonical path is present.
                if (Options.SkipNonCanonicalUrls && !String.IsNullOrEmpty(page.CanonicalPath) && page.PageHasCanonicalDifferentFromCrawledUrl(true))
                {
                    continue;
                }
                // Counted before any text is extracted, so pages later dropped for empty or short
                // text are still included here.
                consideredPages++;
                if (page.Truncated)
                    truncCount++;
                Filters.PageHolder ph = new Filters.PageHolder() { Page = page, Buffer = buffer };
                string plainText;


                // Without an XPath the body's plain text is used; otherwise the text is taken
                // through the given XPath.
                if (String.IsNullOrEmpty(Options.XPath))
                {
                    //use body
                    plainText = ph.GetBodyPlainText();
                }
                else
                {
                    //use the given Xpath
                    plainText = ph.GetPlainText(Options.XPath);

                }
                // Emptiness is checked twice: on the raw text here, and again below on the
                // summary's letter count, which drops text that is non-empty but has zero letters.
                if (Options.SkipEmptyElements && String.IsNullOrEmpty(plainText))
                {
                    continue;
                }

                var summary = TextSummary.Parse(plainText, langHandler);
                if (Options.SkipEmptyElements && summary.Letters == 0)
                {
                    continue;
                }
                // A page below either enabled threshold is dropped. For example, with
                // MinThresholdWords at 50, a page of 49 words is skipped and one of 50 is kept.
                if (Options.SkipLessThanWords && summary.Words < Options.MinThresholdWords)
                {
                    continue;
                }
                if (Options.SkipLessThanSentences && summary.Sentences < Options.MinThresholdSentences)
                {
                    continue;
                }
                // The count histograms are filled before scoring, so every kept page appears in
                // them even when the language has no score systems.
                this.BucketCollectionWords.AddItem(page, summary.Words, null, null);
                this.BucketCollectionSentences.AddItem(page, summary.Sentences, null, null);
                this.BucketCollectionLetters.AddItem(page, summary.Letters, null, null);

                string firstWordsText = GetFirstWordsText(plainText, minPlainTextLengthForLanguageDetection);
                // Language detection uses only the first words of the text. GetFirstWordsText
                // returns null for empty text.
                var rae = new ReadabilityItem() { Summary = summary, Page = page, PlainText = plainText, DetectedLanguage = LanguageDetector.GetIsoLanguage(firstWordsText), };
                foreach (var scoreSystem in scoreSystems)
                {
                    // Each value is filed in the histogram found by mapping the system's runtime
                    // type to its enum. An unmapped type yields Unknown, which has no collection
                    // and is skipped. The cast truncates toward zero, so 67.9 is filed as 67 and
                    // -3.2 as -3.
                    double val = scoreSystem.Decorate(rae, summary);
                    Type type = scoreSystem.GetType();
                    EnumScoreSystem enumType = GetEnumScoreSystem(type);
                    if (!DicBucketCollections.ContainsKey(enumType))
                        continue;
                    HistoBucketCollection<CrawledPage> collection = DicBucketCollections[enumType];
                    if (collection != null)
                        collection.AddItem(page, (int)val, null, null);
                }
                this.OverallView.Add(rae);
                validPages++;
                // Checking the stop flag again after a page is stored ends the pass without
                // starting another page.
                if (this.processingStopped)
                {
                    break;
                }
            }
            // Totals and robots pages are published only when the loop ends by completion or
            // StopProcessing, never after Abort.
            this.ValidPages = validPages;
            this.BotPages = robotsTxBotPages;
            this.BotPagesDic = robotsTxBotPagesDic;
            // Only the collections of the score systems run for this language are finalised; the
            // others are left as they were.
            foreach (var scoreSystem in scoreSystems)
            {
                Type type = scoreSystem.GetType();
                EnumScoreSystem enumType = GetEnumScoreSystem(type);
                if (!DicBucketCollections.ContainsKey(enumType))
                    continue;
                HistoBucketCollection<CrawledPage> collection = DicBucketCollections[enumType];
                if (collection != null)
                    collection.ComputeValues();
            }
            this.BucketCollectionWords.ComputeValues();
            this.BucketCollectionSentences.ComputeValues();
            this.BucketCollectionLetters.ComputeValues();
            // One last progress check after finalising, matching the one made per page in the
            // loop.
            var args = pl.Evaluate();
            if (args != null)
            {
                OnPercentageChanged(args);
            }
        }


        public event EventHandler<ProgressionEventArgs> PercentageChanged;
        protected virtual void OnPercentageChanged(ProgressionEventArgs e)
        {
            EventHandler<ProgressionEventArgs> handler = this.PercentageChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }



        /// <summary>
        /// Maps by exact runtime type, so a subclass of one of these systems is not recognised and
        /// maps to Unknown.
        /// </summary>
        EnumScoreSystem GetEnumScoreSystem(Type type)
        {
            if (type == typeof(FleschReadingEase))
                return EnumScoreSystem.FleschReadingEase;
            if (type == typeof(FleschKincaid))
                return EnumScoreSystem.FleschKincaid;
            if (type == typeof(AutomatedReadabilityIndex))
                return EnumScoreSystem.AutomatedReadabilityIndex;
            if (type == typeof(ColemanLiauIndex))
                return EnumScoreSystem.ColemanLiauIndex;
            if (type == typeof(GunningFogIndex))
                return EnumScoreSystem.GunningFogIndex;
            if (type == typeof(Smog))
                return EnumScoreSystem.Smog;
            if (type == typeof(AverageReadingLevel))
                return EnumScoreSystem.AverageReadingLevel;
            if (type == typeof(FleschVaccaFranchina1972))
                return EnumScoreSystem.FleschVaccaFranchina1972;
            if (type == typeof(FleschVaccaFranchina1986))
                return EnumScoreSystem.FleschVaccaFranchina1986;
            if (type == typeof(Gulpease))
                return EnumScoreSystem.Gulpease;
            if (type == typeof(KandelMoles))
                return EnumScoreSystem.KandelMoles;
            if (type == typeof(SzigrisztFR))
                return EnumScoreSystem.SzigrisztFR;
            if (type == typeof(Huerta))
                return EnumScoreSystem.Huerta;
            if (type == typeof(SzigrisztES))
                return EnumScoreSystem.SzigrisztES;
            return EnumScoreSystem.Unknown;
        }

        /// <summary>
        /// Collects whitespace-separated words, joined by single spaces, until maxWords have been
        /// taken or the text ends. Runs of whitespace collapse to one space. Scanning stops once
        /// maxWords words are taken, so long texts are not read to the end. A maxWords below 1
        /// throws ArgumentException.
        /// </summary>
        static string GetFirstWordsText(string fullText, int maxWords)
        {
            if (maxWords < 1)
                throw new ArgumentException();
            if (String.IsNullOrEmpty(fullText))
                return null;
            StringBuilder sbWord = new StringBuilder();
            StringBuilder sbBuffer = new StringBuilder();
            int i = 0;
            int words = 0;
            while (i < fullText.Length && words < maxWords)
            {
                char c = fullText[i];
                if (!Char.IsWhiteSpace(c))
                {
                    sbWord.Append(c);
                }
                else
                {
                    if (sbWord.Length > 0)
                    {
                        if (sbBuffer.Length != 0)
                            sbBuffer.Append(" ");
                        sbBuffer.Append(sbWord.ToString());
                        sbWord.Clear();
                        words++;
                    }
                }
                i++;
            }
            if (sbWord.Length > 0)
            {
                if (sbBuffer.Length != 0)
                    sbBuffer.Append(" ");
                sbBuffer.Append(sbWord.ToString());
            }
            return sbBuffer.ToString();
        }

    }
}
