/*
 * Scans crawled pages for address problems and collects them into lists, histograms and counters,
 * and defines a validation message type with change notification. SuggestionsHelper holds the
 * small test-and-add steps: each runs a filter or counter on a page and adds matches to a List or
 * ConcurrentBag, feeding a histogram as well when one is given. UrlSuggestions.Compute first
 * indexes crawled pages by full URI, then walks the pages once. It skips pages that were not
 * crawled or are not OK-status HTML, routes noindex pages aside, runs the helper checks, and
 * classifies non-canonical pages by their canonical target. It then builds counts, dupe groups,
 * sorted lists and histogram values, reports progress through PercentageChanged, and can be
 * stopped between pages by Abort.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.BL.Histogram;
using BrameVel.BL.Filters;

namespace BrameVel.BL
{
	#region Suggestions

	/// <summary>
	/// Stateless test-and-add helpers used by Compute; each overload pairs one kind of input (page,
	/// holder or html) with one kind of target collection.
	/// </summary>
	public static class SuggestionsHelper
	{

        #region AddIdToListIfMatch
        /// <summary>
        /// Applies the filter to the supplied html string rather than to the page, so callers can
        /// test markup the page object does not hold; the page is added when the filter matches.
        /// </summary>
        public static void AddToListIfMatch(CrawledPage page, string html,
			List<CrawledPage> list, Func<string,bool> filter)
		{
			if(filter(html))
				list.Add(page); 
		}

		/// <summary>
		/// Returns whether the page was added so callers can count or chain matches; the
		/// ConcurrentBag overload below does the same for a thread-safe collection.
		/// </summary>
		public static bool AddToListIfMatch(CrawledPage page, List<CrawledPage> list, Func<CrawledPage,bool> filter)
		{
			if (filter(page))
			{
				list.Add(page);
				return true;
			}

			return false; 
		}

		public static bool AddToListIfMatch(CrawledPage page, ConcurrentBag<CrawledPage> list, Func<CrawledPage,bool> filter)
		{
			if (filter(page))
			{
				list.Add(page);
				return true;
			}

			return false; 
		}

		/// <summary>
		/// A page is listed only when its count is strictly above max: with max 90, a URL of length
		/// 90 is not listed and one of 91 is. The histogram, when given, receives every page's
		/// count, together with max, whether or not the page was listed.
		/// </summary>
		public static void AddToListIfMatch(CrawledPage page, List<CrawledPageCounter> list, Func<CrawledPage, int> counter, int max, HistoBucketCollection<CrawledPage> bucketColl = null)
		{
			var count = counter(page);
			if (count > max)
				list.Add(new CrawledPageCounter(page, count));

			if (bucketColl != null)
				bucketColl.AddItem(page, count, max);

		}

		public static void AddToListIfMatch(CrawledPage page, ConcurrentBag<CrawledPageCounter> list, Func<CrawledPage, int> counter, int max, HistoBucketCollection<CrawledPage> bucketColl = null)
		{
			var count = counter(page);
			if (count > max)
				list.Add(new CrawledPageCounter(page, count));

			if (bucketColl != null)
				bucketColl.AddItem(page, count, max);

		}
		#endregion // AddIdToListIfMatch

		#region AddHolderIdToListIfMatch
		/// <summary>
		/// Counts from the holder but always stores and buckets holder.Page, so the target lists
		/// hold pages in both the page and the holder overloads.
		/// </summary>
		public static void AddToListIfMatch(PageHolder pageHolder, List<CrawledPageCounter> list, Func<PageHolder, int> counter, int max, HistoBucketCollection<CrawledPage> bucketColl = null)
		{
			var count = counter(pageHolder);
			var page = pageHolder.Page;
			if (count > max)
				list.Add(new CrawledPageCounter(page, count));

			if (bucketColl != null)
				bucketColl.AddItem(page, count, max);

		}

		public static void AddToListIfMatch(PageHolder pageHolder, ConcurrentBag<CrawledPageCounter> list, Func<PageHolder, int> counter, int max, HistoBucketCollection<CrawledPage> bucketColl = null)
		{
			var count = counter(pageHolder);
			var page = pageHolder.Page;
			if (count > max)
				list.Add(new CrawledPageCounter(page, count));

			if (bucketColl != null)
				bucketColl.AddItem(page, count, max);

		}

		public static bool AddToListIfMatch(PageHolder pageHolder, List<CrawledPage> list, Func<PageHolder,bool> filter)
		{
			if (filter(pageHolder))
			{
				list.Add(pageHolder.Page);
				return true;
			}

			return false; 
		}

		public static bool AddToListIfMatch(PageHolder pageHolder, ConcurrentBag<CrawledPage> list, Func<PageHolder,bool> filter)
		{
			if (filter(pageHolder))
			{
				list.Add(pageHolder.Page);
				return true;
			}

			return false; 
		}
		#endregion // AddHolderIdToListIfMatch

		/// <summary>
		/// Returns a value from zero to one. Does not support negative values.
		/// </summary>
		public static decimal GetPerc(int count, int totValidPages)
		{
			// Worked example: count 3 of 12 valid pages gives 0.25m. A zero total returns 0
			// instead of dividing by zero.
			return totValidPages == 0 ? 0.0m : ((decimal)count / (decimal)totValidPages);
		}
   
    }

	/// <summary>
	/// Holds the results of one address analysis over a crawl; every list, dictionary and counter
	/// is filled by Compute.
	/// </summary>
	public class UrlSuggestions
	{

		#region Defaults
		/// <summary>
		/// Default thresholds copied into the Criteria properties by the constructor; a page is
		/// flagged only when its value exceeds the threshold.
		/// </summary>
		public const int DefaultUrlTooLongLimit = 90;

		public const int DefaultUrlTooDeepLimit = 4;

		public const int DefaultUrlTooManyTokensLimit = 16;

		public const int DefaultQsTooManyParamsLimit = 2;

		public const int MinUrlTooLongLimit = 75;

		public const int MinUrlTooDeepLimit = 1;

		public const int MinUrlTooManyTokensLimit = 8;

		public const int MinQsTooManyParamsLimit = 0;
		#endregion // Defaults

		#region Lists
		/// <summary>
		/// Counter lists end sorted by count, largest first; the page lists without counts end
		/// sorted by Path.
		/// </summary>
		public List<CrawledPageCounter> ListUrlTooLong { get; private set; }

		public List<CrawledPageCounter> ListUrlTooDeep { get; private set; }

		public List<CrawledPageCounter> ListUrlTooManyTokens { get; private set; }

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
		/// Dupe groups taken from HtmlSuggestions.GetDupes at the end of Compute: keyed by
		/// canonical URL case-sensitively, by canonical URL ignoring case, and by crawled address
		/// (UriLeftPart + Path) ignoring case. They stay null until a Compute run reaches its end.
		/// </summary>
		public Dictionary<string, List<CrawledPage>> DicCanonicalDupes { get; private set; }
		public Dictionary<string, List<CrawledPage>> DicCanonicalDupesCI { get; private set; }
		public Dictionary<string, List<CrawledPage>> DicUrlDupesCI { get; private set; }

		/// <summary>
		/// Number of pages that passed every skip check and were not noindex, stored after the page
		/// loop.
		/// </summary>
		public int ValidPages { get; private set; }

        public CountersBreakDown BreakDown { get; private set; }

		#endregion

        #region CanonicalListed

		/// <summary>
		/// Noindex pages that are non-canonical or declare a canonical path; the Canonicalized
		/// lists below hold non-canonical pages grouped by the first problem found on their
		/// canonical target.
		/// </summary>
		public List<CrawledPage> CanonicalAndNoIndex { get; private set; }

		public List<CrawledPage> CanonicalizedToNoIndexPages { get; private set; }
		public List<CrawledPage> CanonicalizedToHttpIssueUrls { get; private set; }
		public List<CrawledPage> CanonicalizedToNonHtmlPages { get; private set; }
		public List<CrawledPage> CanonicalizedToNonCanonicalPages { get; private set; }
		public List<CrawledPage> CanonicalizedToNonCrawledUrls { get; private set; }
		public List<CrawledPage> CanonicalizedToOutOfSessionUrls { get; private set; }

        #endregion

        /// <summary>
        /// Thresholds are read during Compute, so they must be set before it is called.
        /// </summary>
        public int CriteriaUrlTooLongLimit { get; set; }

		public int CriteriaUrlTooDeepLimit { get; set; }

		public int CriteriaUrlTooManyTokensLimit { get; set; }

		public int CriteriaQsTooManyParamsLimit { get; set; }

		public HistoBucketCollection<CrawledPage> BucketsCollUrlLength { get; private set; }

        public HistoBucketCollection<CrawledPage> BucketsCollUrlDepth { get; private set; }

        public HistoBucketCollection<CrawledPage> BucketsCollNrTokens { get; private set; }
		public HistoBucketCollection<CrawledPage> BucketsCollNrParams { get; private set; }

		/// <summary>
		/// Checked before each page in both loops of Compute; once set, Compute returns early with
		/// partial results, and nothing resets it.
		/// </summary>
		bool aborted = false;
		public void Abort()
		{
			this.aborted = true;
		}
        #region UrlSuggestions Constructor
        /// <summary>
        /// Lists and histograms are created here and never cleared, so a second Compute on the same
        /// instance adds to the first run's results.
        /// </summary>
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

            #region new Lists

            CanonicalAndNoIndex = new List<CrawledPage>();
			CanonicalizedToNoIndexPages = new List<CrawledPage>();
			CanonicalizedToHttpIssueUrls = new List<CrawledPage>();
			CanonicalizedToNonHtmlPages = new List<CrawledPage>();
			CanonicalizedToNonCanonicalPages = new List<CrawledPage>();
			CanonicalizedToNonCrawledUrls = new List<CrawledPage>();
			CanonicalizedToOutOfSessionUrls = new List<CrawledPage>();

            #endregion
			CriteriaUrlTooLongLimit = DefaultUrlTooLongLimit;
			CriteriaUrlTooDeepLimit = DefaultUrlTooDeepLimit;
			CriteriaUrlTooManyTokensLimit = DefaultUrlTooManyTokensLimit;
			CriteriaQsTooManyParamsLimit = DefaultQsTooManyParamsLimit;

			BucketsCollUrlLength = new HistoBucketCollection<CrawledPage>(0, 255, 5);

			BucketsCollUrlDepth = new HistoBucketCollection<CrawledPage>(0, 8, 1);

			BucketsCollNrTokens = new HistoBucketCollection<CrawledPage>(0, 30, 1);
			BucketsCollNrParams = new HistoBucketCollection<CrawledPage>(0, 5, 1);
        }
        #endregion
        #region Compute
        public void Compute(ICollection<CrawledPage> pagesList)
		{
			//
            // create a dictionary of url/page pairs so doing lookups
            // will be less expensive
			//

			var dicFileUrls = new ConcurrentDictionary<Uri, CrawledPage>();
			// Pages without a full URI are left out of the lookup; when two pages share a URI, the
			// later one wins.
			foreach (var page in pagesList)
			{
				if (aborted)
					return;
				var uri = page.GetPageFullUri();
				if (uri == null)
					continue;

				dicFileUrls[uri] = page; 
			}


			// Each canonical URL goes into both the case-sensitive and the case-insensitive table,
			// so comparing the two results shows dupes that differ only in casing.
			var dupesCanUri = new Dictionary<string, List<CrawledPage>>(StringComparer.InvariantCulture);
			var dupesCanUriCI = new Dictionary<string, List<CrawledPage>>(StringComparer.InvariantCultureIgnoreCase);
			var dupesUriCI = new Dictionary<string, List<CrawledPage>>(StringComparer.InvariantCultureIgnoreCase);


			var valid = 0; // here we'll count all the URLs/pages that will get grouped as "good"
			var noncan = 0; // here we'll count all the URLs/pages that will get grouped as "canonicalized"
			var noindex = 0; // here we'll count all the URLs/pages that will get grouped as "noindex" (if the page is canonicalized, this won't count)

			// Counts only the pages dropped by the first check; pages dropped by the later early
			// continues stay inside dias and so land in NonHtmlItems.
			var skipped = 0;

			// Evaluate is called once per page, and its result is raised only when it is not null.
			var launcher = new ProgressiveLauncher(pagesList.Count);
			foreach ( var page in pagesList )
            {
				if (aborted)
					return;

				var progEvArg = launcher.Evaluate();
				if (progEvArg != null)
				{
					OnPercentageChanged(progEvArg);
				}

				if (page.PageType == EnumPageType.RobotsTxt || 
					page.EunumCrawlStatus != NonExploredReason.Crawled ||
					page.ExplorationReason == EnumExplorationReason.ExternalLink ||
					page.ExplorationReason == EnumExplorationReason.ExternalImage)
				{
					// Broken if was linked from somewhere.
					// Or didn't get crawled at all for some reason.
					skipped++;
					continue;
				}

				// Negative status codes are dropped here without counting as skipped.
				if (((int)page.StatusCode) < 0)
				{
					// Terminal error.
					continue;
				}

				if (page.Path == "/robots.txt")
				{
					continue;
				}

				// Computed before the status and content checks because both the noindex branch
				// and the canonical classification use it.
				var isCan = !page.PageHasCanonicalDifferentFromCrawledUrl(true);


				if (!HttpFetcher.IsOKLikeResponse(page.StatusCode))
				{
					// This page comes back with a non-200/202 server response.
					// We are not throwing an exception because not all non-200 receive that treatment.
					continue;
				}

				if (!HttpFetcher.IsContentTypeHtml(page.ContentType))
				{
					// This page is not of HTML content type.
					// We are not throwing an exception because some non-HTML pages might be desired to be scanned (ie. PDF) since they can get links.
					continue;
				}

				// Noindex pages are counted and may be listed in CanonicalAndNoIndex, but they are
				// kept out of every other list, out of valid and out of the dupe groups. A
				// canonical noindex page is listed only when it declares a canonical path of
				// either kind.
				if ( page.Index != null && page.Index == false)
				{
					noindex++;


					var add = !isCan;
					if (isCan)
					{
						if (!String.IsNullOrEmpty(page.CanonicalPath) ||
							!String.IsNullOrEmpty(page.HttpCanonicalPath))
							add = true;
					}

					if (add)
					{
						CanonicalAndNoIndex.Add(page);
					}

					// Not adding to any other lists.
					continue;
				}

				#region Lists#1
				// Each counter check also feeds its histogram, so the histograms cover every
				// counted page, not only the flagged ones.
				SuggestionsHelper.AddToListIfMatch(page, ListUrlTooLong, x => x.GetPageUrlLength(), CriteriaUrlTooLongLimit, BucketsCollUrlLength);

				SuggestionsHelper.AddToListIfMatch(page, ListUrlTooDeep, x => x.GetPageUrlDepth(), CriteriaUrlTooDeepLimit, BucketsCollUrlDepth);

				SuggestionsHelper.AddToListIfMatch(page, ListUrlTooManyTokens, x => x.GetPageUrlTokens(), CriteriaUrlTooManyTokensLimit, BucketsCollNrTokens);

				SuggestionsHelper.AddToListIfMatch(page, ListQsTooManyParams, x => x.GetPageUrlParametersCount(), CriteriaQsTooManyParamsLimit, BucketsCollNrParams);

				SuggestionsHelper.AddToListIfMatch(page, ListEncodedPath, x => x.PathNeedsDecoding);

				SuggestionsHelper.AddToListIfMatch(page, ListEncodedFileName, x => x.PageHasEncodedFileName());

				SuggestionsHelper.AddToListIfMatch(page, ListUpperCaseFileName, x => x.PageHasUpperCaseFileName());

				SuggestionsHelper.AddToListIfMatch(page, PagesMissingCanonical, x => String.IsNullOrEmpty(x.CanonicalPath));

				SuggestionsHelper.AddToListIfMatch(page, CanonicalDiffCrawledUrl, x => x.PageHasCanonicalDifferentFromCrawledUrl(true));

				SuggestionsHelper.AddToListIfMatch(page, CanonicalDiffCrawledUrlCasingOnly, x => x.PageHasCanonicalDifferentFromCrawledUrlCasingOnly());

                #endregion

                // The dupe tables receive every page that reached this point, whether canonical or
                // not; pages without a canonical URL only enter the crawled-address table.
                var canUri = page.CanonicalUrl;
				{
                    // this is the dupe check of what's the canonical
                    if (canUri != null)
                    {
                        var id = canUri;
                        HtmlSuggestions.AddToDupesDic(dupesCanUri, page, id);
                        HtmlSuggestions.AddToDupesDic(dupesCanUriCI, page, id);
                    }

                    // this is the dupe check of any url with another that is the same
                    HtmlSuggestions.AddToDupesDic(dupesUriCI, page, page.UriLeftPart + page.Path);
				} 

				// A non-canonical page goes into at most one Canonicalized list: the first failing
				// test on its target wins, in the order not crawled, non-OK status, non-HTML,
				// noindex, itself non-canonical. A target that passes every test, or a canonical
				// value that is not an absolute URI, adds the page nowhere.
				if(!isCan)
				{
					// Not canonical....

					noncan++;
					Uri canUriB = null;

					// look for the found URL and see if it's proper to say it's canonicalized incorrectly

					if (canUri != null)
					{
						if (Uri.TryCreate(canUri, UriKind.Absolute, out canUriB))
						{
							CrawledPage targetPage;
							if(dicFileUrls.TryGetValue(canUriB, out targetPage))
							{
                                if (targetPage.EunumCrawlStatus != NonExploredReason.Crawled)
                                {
                                    // Not crawled
                                    CanonicalizedToNonCrawledUrls.Add(page);
                                }
                                else if (!HttpFetcher.IsOKLikeResponse(targetPage.StatusCode))
								{
									CanonicalizedToHttpIssueUrls.Add(page);
								}
								else if (!HttpFetcher.IsContentTypeHtml(targetPage.ContentType))
								{
                                    CanonicalizedToNonHtmlPages.Add(page);
                                }
								else if(targetPage .Index!= null && targetPage.Index.Value == false)
								{
                                    CanonicalizedToNoIndexPages.Add(page);
								}
								else if(targetPage.PageHasCanonicalDifferentFromCrawledUrl(true))
								{
									CanonicalizedToNonCanonicalPages.Add(page);
								}
							}
							else
							{
								// The canonical URI is well formed but was not among the crawled
								// pages.
								CanonicalizedToOutOfSessionUrls.Add(page);
							}
						}
					}
				}

				// Reached by both canonical and non-canonical pages, which is why CanonicalItems
				// is valid minus noncan.
				valid++;
			}

			ValidPages = valid;

			// Worked example: 100 pages with 10 skipped gives dias 90; with 60 valid and 5
			// noindex, NonHtmlItems is 90 - 60 - 5 = 25, which covers negative-status, robots.txt,
			// non-OK and non-HTML pages.
			var dias = pagesList.Count - skipped;

			this.BreakDown = new CountersBreakDown()
			{
				HtmlItems = valid,

				CanonicalItems = valid - noncan,
				NonCanonicalItems = noncan,

				NoIndexItems = noindex,

				NonHtmlItems = dias - valid - noindex,

				TotalItems = dias,
			}; 

			DicCanonicalDupes = HtmlSuggestions.GetDupes(dupesCanUri);
			DicCanonicalDupesCI = HtmlSuggestions.GetDupes(dupesCanUriCI);
			DicUrlDupesCI = HtmlSuggestions.GetDupes(dupesUriCI);

			// Negating CompareTo sorts the counter lists largest count first; the path lists below
			// sort ascending by Path using culture-sensitive string comparison.
			ListUrlTooLong.Sort((x, y) => -x.Count.CompareTo(y.Count));

			ListUrlTooDeep.Sort((x, y) => -x.Count.CompareTo(y.Count));

			ListUrlTooManyTokens.Sort((x, y) => -x.Count.CompareTo(y.Count)); 

			ListQsTooManyParams.Sort((x, y) => -x.Count.CompareTo(y.Count));

			ListEncodedPath.Sort((x, y) => x.Path.CompareTo(y.Path));

			ListEncodedFileName.Sort((x, y) => x.Path.CompareTo(y.Path));

			ListUpperCaseFileName.Sort((x, y) => x.Path.CompareTo(y.Path));

			PagesMissingCanonical.Sort((x, y) => x.Path.CompareTo(y.Path));

			CanonicalDiffCrawledUrl.Sort((x, y) => x.Path.CompareTo(y.Path));

			CanonicalDiffCrawledUrlCasingOnly.Sort((x, y) => x.Path.CompareTo(y.Path));

			// Histogram values are computed only once, after all pages have been added.
			BucketsCollUrlLength.ComputeValues();

			BucketsCollUrlDepth.ComputeValues();

			BucketsCollNrTokens.ComputeValues();

			BucketsCollNrParams.ComputeValues();

			// One last Evaluate after sorting and histograms lets a pending progress report still
			// be raised.
			var progEve = launcher.Evaluate();
			if (progEve != null)
			{
				OnPercentageChanged(progEve);
			}
        }

        #endregion


        public event EventHandler<ProgressionEventArgs> PercentageChanged;

		/// <summary>
		/// The delegate is read into a local before the null test, so an unsubscribe between the
		/// test and the call cannot leave a null to invoke.
		/// </summary>
		protected virtual void OnPercentageChanged(ProgressionEventArgs e)
		{
			var handler = PercentageChanged;
			if (handler != null) handler(this, e);
		}

	}

    #endregion

    #region Validations

    /// <summary>
    /// Holds one validation message with its severity, first location and occurrence count; of its
    /// properties, only Count raises PropertyChanged.
    /// </summary>
    public class ValidationDescriptor : System.ComponentModel.INotifyPropertyChanged
	{
		#region Severity
		/// <summary>
		/// Explicit values start at Error 0, so ordering by numeric value lists errors first and
		/// info last.
		/// </summary>
		public enum SeverityType
		{
			Error = 0,
			Warning = 1,
			Info = 2,
			Information = Info,
		}
		#endregion // Severity

		#region properties
		public virtual string Message { get; set; }

		public ValidationDescriptor.SeverityType Severity { get; set; }

		/// <summary>
		/// 1-based line number of first occurrence on crawled URL. 
		/// </summary>
		public int FirstOccurrenceLineNumber { get; set; }

		/// <summary>
		/// 1-based char position of first occurrence on line. 
		/// </summary>
		public int FirstOccurrenceLinePosition { get; set; }

		#endregion

		#region Count
		private int count;
		/// <summary>
		/// Gets the property name from an expression naming Count; it is computed once when the
		/// type initializes and reused on every setter call.
		/// </summary>
		static string InitCountPropertyName()
		{
			ValidationDescriptor dummy = null;
			return BrameVel.Spider.ObjectTrait.ExtractPropertyName(dummy, () => dummy.Count);
		}
		private static readonly string countPropertyName = InitCountPropertyName();
		public int Count
		{
			get { return this.count; }
			set
			{
				
				// Setting the same value raises no notification.
				if (this.count == value)
					return;

				this.count = value;

				RaisePropertyChanged(countPropertyName);
			}
		}
		#endregion // Count

		#region INotifyPropertyChanged
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		protected void RaisePropertyChanged(string propertyName)
		{
			// take a copy to prevent thread issues
			System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
			{
				var e = new System.ComponentModel.PropertyChangedEventArgs(propertyName);
				// Each subscriber is invoked separately. Each handler runs synchronously on the
				// calling thread, in subscription order, before the setter returns.
				foreach (System.ComponentModel.PropertyChangedEventHandler hh in handler.GetInvocationList())
				{
					hh(this, e); 
				}
			}
		}

		#endregion // INotifyPropertyChanged


		public ValidationDescriptor()
		{
		}
	}


	#endregion


}
