using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using BrameVel.BL.Filters;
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
	/// <summary>
	/// Filters crawled pages, scores them with the configured language's systems and fills the
	/// histograms; results accumulate across Compute calls because lists and histograms are created
	/// only in the constructor.
	/// </summary>
	public class ReadabilitySuggestions
	{
		private bool aborted;
		private bool processingStopped;

		public List<ReadabilityItem> OverallView { get; private set; }

		public List<CrawledPage> BotPages { get; private set; }

		public Dictionary<string, CrawledPage> BotPagesDic { get; private set; }

		public int ValidPages { get; private set; }

		public ReadabilityAnalisysOptions Options { get; set; }

		public Dictionary<EnumScoreSystem, HistoBucketCollection<CrawledPage>> DicBucketCollections { get; private set; }

		public HistoBucketCollection<CrawledPage> BucketCollectionWords { get; private set; }
		public HistoBucketCollection<CrawledPage> BucketCollectionSentences { get; private set; }
		public HistoBucketCollection<CrawledPage> BucketCollectionLetters { get; private set; }

		public ReadabilitySuggestions()
		{
			// Overall view of pages
			this.OverallView = new List<ReadabilityItem>();

			// Histograms of the score systems
			this.DicBucketCollections = new Dictionary<EnumScoreSystem, HistoBucketCollection<CrawledPage>>();
			// Ease-style scores use 0..100 in buckets of 10; grade-level scores use 0..14 in
			// buckets of 1.
			this.DicBucketCollections[EnumScoreSystem.FleschReadingEase] = new HistoBucketCollection<CrawledPage>(0, 100, 10, BLStrings.ReadabilityScoreSystemsFleschReadingEase);
			this.DicBucketCollections[EnumScoreSystem.FleschKincaid] = new HistoBucketCollection<CrawledPage>(0, 14, 1, BLStrings.ReadabilityScoreSystemsFleschKincaid);
			this.DicBucketCollections[EnumScoreSystem.AutomatedReadabilityIndex] = new HistoBucketCollection<CrawledPage>(0, 14, 1, BLStrings.ReadabilityScoreSystemsAutomatedReadabilityIndex);
			this.DicBucketCollections[EnumScoreSystem.ColemanLiauIndex] = new HistoBucketCollection<CrawledPage>(0, 14, 1, BLStrings.ReadabilityScoreSystemsColemanLiauIndex);
			this.DicBucketCollections[EnumScoreSystem.GunningFogIndex] = new HistoBucketCollection<CrawledPage>(0, 14, 1, BLStrings.ReadabilityScoreSystemsGunningFogIndex);
			this.DicBucketCollections[EnumScoreSystem.Smog] = new HistoBucketCollection<CrawledPage>(0, 14, 1, BLStrings.ReadabilityScoreSystemsSmog);
			this.DicBucketCollections[EnumScoreSystem.AverageReadingLevel] = new HistoBucketCollection<CrawledPage>(0, 14, 1, BLStrings.ReadabilityScoreSystemsAverageReadingLevel);
			this.DicBucketCollections[EnumScoreSystem.FleschVaccaFranchina1972] = new HistoBucketCollection<CrawledPage>(0, 100, 10, BLStrings.ReadabilityScoreSystemsFleschVaccaFranchina1972);
			this.DicBucketCollections[EnumScoreSystem.FleschVaccaFranchina1986] = new HistoBucketCollection<CrawledPage>(0, 100, 10, BLStrings.ReadabilityScoreSystemsFleschVaccaFranchina1986);
			this.DicBucketCollections[EnumScoreSystem.Gulpease] = new HistoBucketCollection<CrawledPage>(0, 100, 10, BLStrings.ReadabilityScoreSystemsGulpease);
			this.DicBucketCollections[EnumScoreSystem.KandelMoles] = new HistoBucketCollection<CrawledPage>(0, 100, 10, BLStrings.ReadabilityScoreSystemsKandelMoles);
			this.DicBucketCollections[EnumScoreSystem.SzigrisztFR] = new HistoBucketCollection<CrawledPage>(0, 100, 10, BLStrings.ReadabilityScoreSystemsSzigrisztFR);
			this.DicBucketCollections[EnumScoreSystem.Huerta] = new HistoBucketCollection<CrawledPage>(0, 100, 10, BLStrings.ReadabilityScoreSystemsHuerta);
			this.DicBucketCollections[EnumScoreSystem.SzigrisztES] = new HistoBucketCollection<CrawledPage>(0, 100, 10, BLStrings.ReadabilityScoreSystemsSzigrisztES);
			// Text-size histograms: words 0..3000 by 100, sentences 0..300 by 10, letters 0..30000
			// by 1000.
			this.BucketCollectionWords = new HistoBucketCollection<CrawledPage>(0, 3000, 100, BLStrings.TextSummaryWords);
			this.BucketCollectionSentences = new HistoBucketCollection<CrawledPage>(0, 300, 10, BLStrings.TextSummarySentences);
			this.BucketCollectionLetters = new HistoBucketCollection<CrawledPage>(0, 30000, 1000, BLStrings.TextSummaryLetters);
		}

		///-----------------------------------------------------------------
		/// <summary>
		/// Abort computation
		/// </summary>
		///-----------------------------------------------------------------
		public void Abort()
		{
			// Checked before each page; an abort returns at once, leaving ValidPages, BotPages and
			// the histogram totals unset.
			this.aborted = true;
		}

		///-----------------------------------------------------------------
		/// <summary>
		/// Abort computation and return partial results
		/// </summary>
		///-----------------------------------------------------------------
		public void StopProcessing()
		{
			// Unlike Abort, stopping breaks the loop and still runs the final histogram and
			// progress steps.
			this.processingStopped = true;
		}

		///-----------------------------------------------------------------
		/// <summary>
		/// Computes all the suggestions
		/// </summary>
		///-----------------------------------------------------------------
		public void Compute(ICollection<CrawledPage> pagesList)
		{
			// Check the existence of a project and the presence of pages
			if (pagesList == null || pagesList.Count == 0) return;

			// Text language
			var textLanguage = this.Options.TextLanguage;

			// Get the language handler
			var languageHandler = LanguageHandler.GetLanguageHandler(textLanguage);

			// Score systems
			var scoreSystems = languageHandler.ScoreSystems;

			// List of bots pages
			var botPages = new List<CrawledPage>();

			// Pages found as "robots.txt" path
			var botPagesDic = new Dictionary<string, CrawledPage>(StringComparer.InvariantCulture);

			// Regular expression if defined by the user as XPath
			var xPathRegEx = (this.Options.PathFilterSyntax == PathFilterSyntaxType.XPath) && !string.IsNullOrEmpty(this.Options.PathFilter) ? new Regex(this.Options.PathFilter) : null;

			// Create a transactional buffer
			var buffer = new PageContentsBuffer();

			// Count valid pages
			int validPages = 0;

			// Count truncated pages
			int truncatedPages = 0;

			// Count pages facing readability test
			int checkedPages = 0;

			// Threshold for First n words of each text
			int firstnWords = 20;

			// References counter
			int countReference = 0;

			// Percentage computer
			var percentageComputer = new ProgressiveLauncher(pagesList.Count);

			// Examinate all the loaded pages
			foreach (var page in pagesList)
			{
				// Process aborted by the user?
				if (this.aborted) return;

				// Processing stopped?
				if (this.processingStopped) break;

				// Report progression
				var progress = percentageComputer.Evaluate();
				// Progress is evaluated before the filters, so skipped pages still advance the
				// percentage.
				if (progress != null) this.OnPercentageChanged(progress);

				// Avoid testing resources
				if (page.PageType == EnumPageType.Resource || page.EunumCrawlStatus != NonExploredReason.None)
				{
					// Resources and unexplored pages are counted here and take no other path.
					countReference++;
					continue;
				}

				// Page not yet fetched?
				if (page.StatusCode < 0) continue;

				// robots.txt file?
				if (page.PageType == EnumPageType.RobotsTxt || page.Path == "/robots.txt")
				{

					// Store the robots.txt page
					botPages.Add(page);
					// A later page with the same URL replaces an earlier one in the dictionary,
					// while the list keeps both.
					botPagesDic[page.Url] = page;
				}

				// HTML page?
				else if (page.PageType == EnumPageType.ExternalHTML || page.PageType == EnumPageType.InternalHTML)
				{
					// Testable content?
					if (HttpFetcher.IsRedirect(page.StatusCode) || !HttpFetcher.IsOKLikeResponse(page.StatusCode) || !HttpFetcher.IsContentTypeHtml(page.ContentType)) continue;

					// "No index" page?
					if (this.Options.SkipNoIndexPages && page.Index != null && page.Index == false) continue;

					// Check the compatibiltiy with XPath expression
					if (xPathRegEx != null && !xPathRegEx.IsMatch(page.Path)) continue;

					// Check the compatibility with path filter
					if (!string.IsNullOrEmpty(this.Options.PathFilter)
						&& (this.Options.PathFilterSyntax == PathFilterSyntaxType.Disallow || this.Options.PathFilterSyntax == PathFilterSyntaxType.Allow))
					{
						// Allow and Disallow share one matcher; Allow keeps only matching paths,
						// Disallow drops them.
						var pathFilterMatch = RobotsTxt.IsWithinCustomDisallowedPath(page.Path, this.Options.PathFilter, StringComparison.InvariantCultureIgnoreCase);
						if (this.Options.PathFilterSyntax == PathFilterSyntaxType.Disallow) { if (pathFilterMatch) continue; }
						else if (this.Options.PathFilterSyntax == PathFilterSyntaxType.Allow) { if (!pathFilterMatch) continue; }
					}

					// Skip pages with alternate canonical
					if (this.Options.SkipNonCanonicalUrls && !string.IsNullOrEmpty(page.CanonicalPath) && CrawledPageExtensions.PageHasCanonicalDifferentFromCrawledUrl(page, true)) continue;

					// From now on is a valid page
					checkedPages++;

					// Truncated content?
					if (page.Truncated) truncatedPages++;

					// Open content
					PageHolder ph = new PageHolder()
					{
						Page = page,
						Buffer = buffer
					};

					// Extract text content
					string textContent;
					// An empty XPath option means the whole body text is used.
					if(string.IsNullOrEmpty(this.Options.XPath))textContent = ph.GetBodyPlainText();
					else textContent = ph.GetPlainText(this.Options.XPath);

					// Skip pages with text content and few letters?
					if (this.Options.SkipEmptyElements && string.IsNullOrEmpty(textContent)) continue;

					// Parse the text
					var textSummary = TextSummary.Parse(textContent, languageHandler, false);
					// Whitespace or punctuation-only text can pass the empty check yet have no
					// letters.
					if (this.Options.SkipEmptyElements && textSummary.Letters == 0) continue;

					// Skip pages with few words?
					if (this.Options.SkipLessThanWords && textSummary.Words < this.Options.MinThresholdWords) continue;

					// Skip pages with few sentences?
					if (this.Options.SkipLessThanSentences && textSummary.Sentences < this.Options.MinThresholdSentences) continue;

					// Histograms of text sizes
					this.BucketCollectionWords.AddItem(page, textSummary.Words);
					// Text-size histograms are filled before scoring, from the same filtered
					// pages.
					this.BucketCollectionSentences.AddItem(page, textSummary.Sentences);
					this.BucketCollectionLetters.AddItem(page, textSummary.Letters);

					// Extract some words
					var firstWordsText = GetFirstWordsText(textContent, firstnWords);

					// Readability item
					var item = new ReadabilityItem
					{
						Summary = textSummary,
						Page = page,
						PlainText = textContent,
						DetectedLanguage = LanguageDetector.GetIsoLanguage(firstWordsText)
					};

					// Compute scores
					foreach (var scoreSystem in scoreSystems)
					{
						// Get the score
						var score = scoreSystem.Decorate(item, textSummary);

						// Histogram mapping
						var type = scoreSystem.GetType();
						// Score systems without a mapped enum value get Unknown, which has no
						// histogram and is skipped.
						var enumScoreSystem = GetEnumScoreSystem(type);
						if (this.DicBucketCollections.ContainsKey(enumScoreSystem))
						{
							var bucketCollection = this.DicBucketCollections[enumScoreSystem];
							if (bucketCollection != null)
							{
								// The score is truncated toward zero, so 9.9 lands in bucket 9 and
								// -0.5 in bucket 0.
								bucketCollection.AddItem(page, (int)score);
							}
						}
					}

					// Append to the overall view
					this.OverallView.Add(item);

					// Count valid pages
					validPages++;

					// Process stopped by the user?
					if (this.processingStopped) break;
				}
			}

			// Published only after the loop, also when it ended through StopProcessing.
			this.ValidPages = validPages;
			this.BotPages = botPages;
			this.BotPagesDic = botPagesDic;

			//Aggiorno i buckets
			foreach (var scoreSystem in scoreSystems)
			{
				var type = scoreSystem.GetType();
				var enumScoreSystem = GetEnumScoreSystem(type);
				if (this.DicBucketCollections.ContainsKey(enumScoreSystem))
				{
					var bucketCollection = this.DicBucketCollections[enumScoreSystem];
					if (bucketCollection != null)
					{
						// Bucket totals are computed once after all items are added; adding items
						// later requires calling it again.
						bucketCollection.ComputeValues();
					}
				}
			}

			// Make up histo readblility statistcs
			this.BucketCollectionWords.ComputeValues();
			// Text-size histograms are finalised even when no page passed the filters.
			this.BucketCollectionSentences.ComputeValues();
			this.BucketCollectionLetters.ComputeValues();

			// Evaluate progression
			var progressFinal = percentageComputer.Evaluate();
			// A final evaluation after a stop or full run so listeners can see the closing
			// progress.
			if (progressFinal != null) this.OnPercentageChanged(progressFinal);
		}

		///-----------------------------------------------------------------
		/// <summary>
		/// Report the progression of the task
		/// </summary>
		///-----------------------------------------------------------------
		public event EventHandler<ProgressionEventArgs> PercentageChanged;
		protected virtual void OnPercentageChanged(ProgressionEventArgs e)
		{
			// Copying the delegate first avoids a race if a handler unsubscribes between the check
			// and the call.
			var handler = this.PercentageChanged;
			if (handler != null) handler(this, e);
		}

		/// <summary>
		/// Matches the exact runtime type, so a subclass of a score system maps to Unknown.
		/// </summary>
		private EnumScoreSystem GetEnumScoreSystem(Type type)
		{
			if (type == typeof(FleschReadingEase)) return EnumScoreSystem.FleschReadingEase;
			if (type == typeof(FleschKincaid)) return EnumScoreSystem.FleschKincaid;
			if (type == typeof(AutomatedReadabilityIndex)) return EnumScoreSystem.AutomatedReadabilityIndex;
			if (type == typeof(ColemanLiauIndex)) return EnumScoreSystem.ColemanLiauIndex;
			if (type == typeof(GunningFogIndex)) return EnumScoreSystem.GunningFogIndex;
			if (type == typeof(Smog)) return EnumScoreSystem.Smog;
			if (type == typeof(AverageReadingLevel)) return EnumScoreSystem.AverageReadingLevel;
			if (type == typeof(FleschVaccaFranchina1972)) return EnumScoreSystem.FleschVaccaFranchina1972;
			if (type == typeof(FleschVaccaFranchina1986)) return EnumScoreSystem.FleschVaccaFranchina1986;
			if (type == typeof(Gulpease)) return EnumScoreSystem.Gulpease;
			if (type == typeof(KandelMoles)) return EnumScoreSystem.KandelMoles;
			if (type == typeof(SzigrisztFR)) return EnumScoreSystem.SzigrisztFR;
			if (type == typeof(Huerta)) return EnumScoreSystem.Huerta;
			if (type == typeof(SzigrisztES)) return EnumScoreSystem.SzigrisztES;
			return EnumScoreSystem.Unknown;
		}

		///-----------------------------------------------------------------
		/// <summary>
		/// Get the first N words of the given text
		/// </summary>
		///-----------------------------------------------------------------
		private static string GetFirstWordsText(string fullText, int maxWords)
		{
			// Requires at least one word.
			if (maxWords < 1)
				throw new ArgumentException();

			// Null or empty text returns null, not an empty string.
			if (string.IsNullOrEmpty(fullText))
				return null;

			var wordBuilder = new StringBuilder();
			var wordlistBuilder = new StringBuilder();
			var wordCount = 0;

			for (var i = 0; i < fullText.Length; i++)
			{
				// Words are separated by whitespace; a final word at the end of the text is
				// flushed after the loop, so "a b c" with a limit of 5 returns "a b c".
				if (wordCount >= maxWords) break;
				var c = fullText[i];
				// Runs of whitespace collapse to single spaces because a word is flushed only when
				// the builder holds characters.
				if (!char.IsWhiteSpace(c)) wordBuilder.Append(c);
				else if (wordBuilder.Length > 0)
				{
					if (wordlistBuilder.Length > 0)
						wordlistBuilder.Append(" ");

					wordlistBuilder.Append(wordBuilder.ToString());
					wordBuilder.Clear();
					wordCount++;
				}
			}

			if (wordBuilder.Length > 0 && wordCount < maxWords)
			{
				if (wordlistBuilder.Length > 0)
					wordlistBuilder.Append(" ");

				wordlistBuilder.Append(wordBuilder.ToString());
			}

			var result = wordlistBuilder.ToString();

			return result;
		}
	}
}
