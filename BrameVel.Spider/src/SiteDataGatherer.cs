/*
 * Fetches one queued URL into a PageData, then extracts from its HTML the page and image links to
 * crawl next. FetchUrl builds a new PageFetcher on each call and hands it the shared state: the
 * visited, visiting and queued URL sets, the robots data and the cookie jar. It forwards the
 * fetcher's redirect and non-crawlable events through this object's own events and copies the
 * fetch results into PageData together with the parsed HtmlDocument. ParsePageData must run
 * afterwards on that same PageData: it takes and clears ItsHtml, applies the redirect, status and
 * nofollow checks, then filters anchors and img sources through the link-match, scheme, extension
 * and image rules.
 */
using BrameVel.Spider.Links;
using BrameVel.Spider.Helper;
using System;
using System.Linq;
using System.Net;
using System.Collections.Concurrent;
using System.Collections.Generic;
using HtmlAgilityPack;


namespace BrameVel.Spider
{
	using BrameVel.Spider.DataStructures;

	public class SiteDataGatherer : ISiteDataGatherer
	{
		/// <summary>
		/// Paths ending in these extensions are never queued as pages; ExtensionsToSkip adds to
		/// this list rather than replacing it.
		/// </summary>
		static readonly string[] defaultSkipExtensions = { ".zip", ".exe", ".pdf", ".txt", ".mp3", ".air", ".msi", ".pps", ".ppd", ".doc", ".docx", ".xls", ".xlt", ".xml",".vml", ".avi", ".flv", ".wmv", ".mov", ".mp4", ".axd" };
		/// <summary>
		/// Anchor targets ending in these extensions go to the image list instead of the page list;
		/// the comparison ignores case, so .webP also matches .webp.
		/// </summary>
		static readonly string[] handledImgExtensions = new string[] { ".gif", ".jpg", ".jpeg", ".jpe", ".jif", ".jfif", ".jfi", ".png", ".tif", ".tiff", ".bmp", ".webP", ".svg" };
		/// <summary>
		/// A single jar serves every fetch made by this instance, so when UseCookies is on, cookies
		/// set by one page are sent with later requests.
		/// </summary>
		CookieContainer cookieJar;
		int crawlingID;

		public string[] ExtensionsToSkip { get; set; }
		public string[] ParamsToSkip { get; set; }

		public SiteDataGatherer()
		{
			cookieJar = new CookieContainer();
			this.MultiSubDomainCrawling = true;
			this.UseCompression = true;
		}

		public bool UseCompression { get; set; }
		public bool MultiSubDomainCrawling { get; set; }

		public int CrawlingID
		{
			get { return crawlingID; }
			set { crawlingID = value; }
		}

		#region States
		/// <summary>
		/// These collections are passed by reference to every PageFetcher, so all fetches read and
		/// update the same sets.
		/// </summary>
		public ConcurrentDictionary<string, string> VisitedUrls { get; set; }
		public ConcurrentDictionary<string, string> VisitingUrls { get; set; }
        public QueueFastContains QueuedUrls { get; set; }

		public RobotsTxtBag ItsRobotsTxtBag { get; set; }
		#endregion

		#region
		/// <summary>
		/// Returns a copy so that callers cannot change the static list.
		/// </summary>
		public static string[] DefaultSkipExtensions => (string[])defaultSkipExtensions.Clone();
		public CrawlingSessionParameters CrawlParams { get; set; }
		public ICrawlLinkMatchStrategyBuilder LinkMatchStrategyBuilder { get; set; }

		#endregion

		#region crawl framework
		public PageData FetchUrl(QueuedUri queuedUri)
		{
			PageData result = GetPageData(queuedUri, crawlingID, this.MultiSubDomainCrawling);

			return result;
		}

		PageData GetPageData(QueuedUri queuedUri, int crawlingID, bool multiSubDomainCrawling)
		{
			// When cookies are off, null is passed in place of the shared jar.
			var useJar = CrawlParams.UseCookies ? cookieJar : null;
			Uri uri = queuedUri.Url;
			Uri referrer = queuedUri.Referrer;

			var pageFetcher = new PageFetcher(useJar, referrer, multiSubDomainCrawling, this.UseCompression, CrawlParams, ParamsToSkip);
			// Stored images need their bodies, which the fetcher reads only for the Image family.
			if (CrawlParams.StoreImages && (queuedUri.ExplorationReason == EnumExplorationReason.Image || queuedUri.ExplorationReason == EnumExplorationReason.ExternalImage))
				pageFetcher.UseContentTypeFamily = HttpFetcher.ContentTypeFamily.Image;
			IPageFetcher httpToFetch = pageFetcher;
			// Once a server rejects compression, UseCompression stays false for every later fetch
			// by this instance, because each new PageFetcher receives the current value when it is
			// constructed.
			httpToFetch.CompressionNotAccepted += (src, ev) =>
			{
				UseCompression = false;
			};

			// Each redirect hop is reported as its own PageData with zero TTFB and no content,
			// carrying the depth and reason of the queued entry, before the final page is
			// returned.
			httpToFetch.Redirected += (src, ev) =>
			{
				PageData hopData = new PageData
				{
					Url = ev.Url,
					StatusCode = ev.StatusCode,
					ContentType = ev.ContentType,
					Location = ev.Location,
					FetchDate = ev.FetchDate,
					FetchTime = ev.FetchTime,
					TTFB = TimeSpan.Zero,
					CrawlingDepth = queuedUri.Depth,
					CrawlingID = crawlingID,
					LinkingDepth = queuedUri.Depth,
					ReferrerUri = ev.ReferrerUri,
					ExplorationReason = queuedUri.ExplorationReason
				};

				this.OnRedirect(new RedirectPageDataEventArgs(hopData));
			};

			// Attaches the queue entry so that listeners can tell which entry produced the item.
			httpToFetch.NonCrawlableItem += (src, ev) =>
			{
				ev.QueuedUri = queuedUri;
				this.OnNonCrawlableItem(ev);
			};

			httpToFetch.VisitedUrls = VisitedUrls;
			httpToFetch.VisitingUrls = VisitingUrls;
            httpToFetch.QueuedUrls = QueuedUrls;
			httpToFetch.ItsRobotsTxtBag = ItsRobotsTxtBag;

			httpToFetch.Load(uri);

			var htmlDocument = httpToFetch.HtmlDom;
			HttpStatusCode statusCode = httpToFetch.StatusCode;

			Uri responseUri = httpToFetch.ResponseUri;
			
			// Url is the final response URI after any redirects, while ReferrerUri is the referrer
			// of the queued entry; both depth fields take the queue depth.
			PageData result = new PageData
			{
				Url = responseUri,
				StatusCode = statusCode,
				ContentType = httpToFetch.ContentType,
				CharacterSet = httpToFetch.CharacterSet,
				CharacterSetBom = httpToFetch.CharacterSetBom,
				CharacterSetHttp = httpToFetch.CharacterSetHttp,
				CharacterSetMeta = httpToFetch.CharacterSetMeta,
				Headers = httpToFetch.Headers,
				FetchTime = httpToFetch.FetchTime,
				FetchDate = httpToFetch.FetchDate,
				TTFB = httpToFetch.TTFB,
				CrawlingDepth = queuedUri.Depth,
				CrawlingID = crawlingID,
				LinkingDepth = queuedUri.Depth,
				ReferrerUri = referrer,
				RedirectIssue = httpToFetch.RedirectIssue,
				ContentLength = httpToFetch.ContentLength,
				ImgBytes = httpToFetch.Content != null && HttpFetcher.IsContentTypeImg(httpToFetch.ContentType) ? (int?)httpToFetch.ContentLength : null,
				Truncated = httpToFetch.Truncated,
				BytesRead = httpToFetch.BytesRead,
				Exception = httpToFetch.Exception,
				PageType = PageTypeDetector.GetPageType(responseUri, httpToFetch.ContentType),
				ExplorationReason = queuedUri.ExplorationReason,
			};

			// In WordPress crawls that also crawl external links, a fetch that lands outside the
			// queued URL's site, as judged by LinkedUriIsInternal, is relabelled ExternalLink.
			if (CrawlParams.CrawlType == EnumCrawlType.WordPress && queuedUri.Url != responseUri)
			{
				if (CrawlParams.CrawlExternalLinks && !LinkHelper.LinkedUriIsInternal(this.MultiSubDomainCrawling, queuedUri.Url, responseUri, this.CrawlParams.CrossProtocol))
				{
					result.ExplorationReason = EnumExplorationReason.ExternalLink;
				}
			}

			// The document is attached even when the method returns early; ParsePageData repeats
			// the same checks before it uses the document.
			result.ItsHtml = htmlDocument;

			if (result.RedirectIssue != RedirectionIssue.NotRedirected && result.RedirectIssue != RedirectionIssue.ValidRedirection)
				return result;

			// Content is stored only for OK-like responses, or for any status when
			// DownloadNonOKContent is set, and only when HTML was parsed.
			if (!(CrawlParams.DownloadNonOKContent || HttpFetcher.IsOKLikeResponse(result.StatusCode)) || null == htmlDocument || null == htmlDocument.DocumentNode)
				return result;

			result.Content = httpToFetch.Content;
			return result;
		}

		public void ParsePageData(PageData pageData, QueuedUri queuedUri)
		{
			Uri responseUri = pageData.Url;
			Uri uri = queuedUri.Url;

			// A page at exactly the maximum depth still gets its head data read and its hashbang
			// URL built, but its anchors and images are not collected.
			bool crawlDepthReached = queuedUri.Depth == CrawlParams.MaximumCrawlDepth;
			var lookRobotFollow = !CrawlParams.IgnoreMetaNoFollow;
			HtmlDocument htmlDocument = pageData.ItsHtml;

			// Cleared first, so PageData no longer holds the document on any path, including the
			// early returns.
			pageData.ItsHtml = null;

			if (pageData.RedirectIssue != RedirectionIssue.NotRedirected && pageData.RedirectIssue != RedirectionIssue.ValidRedirection)
				return;

			if (!(CrawlParams.DownloadNonOKContent || HttpFetcher.IsOKLikeResponse(pageData.StatusCode)) || null == htmlDocument || null == htmlDocument.DocumentNode)
				return;

			pageData.ReadHeadData(htmlDocument, CrawlParams.BotIdentifier, responseUri);
			// A robots meta nofollow, unless ignored, returns before either link list is assigned.
			if (lookRobotFollow && false == pageData.Follow)
				return;

			var pageUrls = new List<Uri>();
			// Null when images are off; every use below sits behind a CrawlImages check, so this
			// list is never dereferenced while null.
			var imgUrls = CrawlParams.CrawlImages ? new List<Uri>() : null;

			if (pageData.MetaFragment == "!")
			{
				var canonicalUri = pageData.HttpCanonicalUri ?? pageData.CanonicalUri;
				var indicatedUri = null != canonicalUri ? canonicalUri : pageData.Url;
				var modifiedUri = (null != canonicalUri && canonicalUri != pageData.Url && false == LinkHelper.LinkedUriIsInternal(this.MultiSubDomainCrawling, pageData.Url, indicatedUri, false))
					? pageData.Url
					: indicatedUri;
				if (String.IsNullOrEmpty(modifiedUri.Fragment))
				{
					UriBuilder uriBuilder = new UriBuilder(modifiedUri);

					uriBuilder.Fragment = pageData.MetaFragment;
					pageUrls.Add(uriBuilder.Uri);
				}

			}

			if (null != this.LinkMatchStrategyBuilder && false == crawlDepthReached)
			{
				// A new strategy is built for each page and is given the queued URL as the page,
				// not the final response URL.
				var crawlLinkMatchStrategy = this.LinkMatchStrategyBuilder.Build();
				crawlLinkMatchStrategy.PageUri = uri;
				
				var baseUri = pageData.BaseUri;
				var linkedNodes = htmlDocument.DocumentNode.Descendants("a");
				foreach (var linkTag in linkedNodes)
				{
					// An anchor with a non-empty type attribute is kept only if that type is an
					// HTML content type, so type="application/pdf" is skipped.
					var type = linkTag.GetAttributeValue("type", String.Empty).Trim();
					if (type.Length > 0)
					{
						if (HttpFetcher.IsContentTypeHtml(type) == false)
						{
							continue;
						}
					}

					if (!this.CrawlParams.IgnoreRelNoFollow)
					{
						// The rel value is split on whitespace, so rel="noopener nofollow" is also
						// treated as nofollow.
						if (AnchorAttributeHasItemValue(linkTag, "rel", "nofollow"))
						{
							continue;
						}
					}


					var link = linkTag.GetAttributeValue("href", String.Empty).Trim();

					if (LinkDescriptor.IsLinkToSkip(link, skipOtherMedia: true))
					{
						continue;
					}


					Uri linkedUri = AbsoluteLinkBuilder.GetAbsoluteUri(baseUri, link);
					if (null == linkedUri)
					{
						continue;
					}

					// Only http and https links pass, which drops mailto:, ftp: and other schemes.
					if (String.Compare(linkedUri.Scheme, "https", StringComparison.InvariantCultureIgnoreCase) != 0 && String.Compare(linkedUri.Scheme, "http", StringComparison.InvariantCultureIgnoreCase) != 0)
					{
						continue;
					}

					if (LinkHelper.IsUglyAjaxUrl(linkedUri))
					{
						continue;
					}

				
					if (false == crawlLinkMatchStrategy.Matches(linkedUri))
					{
						continue;
					}

					// The combined list of extensions is rebuilt for every anchor.
					var skipExt = new List<string>(defaultSkipExtensions);
					if (null != ExtensionsToSkip && ExtensionsToSkip.Length > 0)
					{
						skipExt.AddRange(ExtensionsToSkip);
					}

					bool skip = false;
					foreach (string ext in skipExt)
					{
						// Only the path is tested, so /file.pdf?x=1 is skipped but /page?f=a.pdf
						// is not.
						if (linkedUri.AbsolutePath.EndsWith(ext, StringComparison.InvariantCultureIgnoreCase))
						{
							skip = true;
							break;
						}
					}
					if (skip)
						continue;

					// Anchors that point to image files never enter the page list; when
					// CrawlImages is off they are dropped.
					if (IsResourceImage(linkedUri))
					{
						if (false == CrawlParams.CrawlImages)
						{
							continue;
						}
						imgUrls.Add(linkedUri);
						continue;
					}
					pageUrls.Add(linkedUri);
				}


				// img sources go through the skip, scheme and match rules but not through the
				// extension lists, so any accepted src becomes an image URL.
				if (CrawlParams.CrawlImages)
				{
					var linkedImgNodes = htmlDocument.DocumentNode.Descendants("img");
					foreach (var imgTag in linkedImgNodes)
					{
						var link = imgTag.GetAttributeValue("src", String.Empty).Trim();

						if (LinkDescriptor.IsLinkToSkip(link, skipOtherMedia: true))
						{
							continue;
						}
						Uri resourceUri = AbsoluteLinkBuilder.GetAbsoluteUri(baseUri, link);
						if (null == resourceUri)
						{
							continue;
						}


						if (String.Compare(resourceUri.Scheme, "https", StringComparison.InvariantCultureIgnoreCase) != 0 && String.Compare(resourceUri.Scheme, "http", StringComparison.InvariantCultureIgnoreCase) != 0)
						{
							continue;
						}

						if (!crawlLinkMatchStrategy.Matches(resourceUri))
							continue;

						imgUrls.Add(resourceUri);
					}
				}
			}
		
			// Both lists are assigned even when the depth limit is reached, so the page list may
			// hold only the hashbang URL; imgUrls is null when images are off.
			pageData.LinkedPageUrlsToCrawl = pageUrls;
			pageData.LinkedImgUrlsToCrawl = imgUrls;
		}

		

		/// <summary>
		/// Tests the path for an image extension without regard to case, e.g. /a/B.PNG counts as an
		/// image but /img.php?f=a.png does not.
		/// </summary>
		public static bool IsResourceImage(Uri uri)
		{
			string path = uri.AbsolutePath;
			foreach (string s in handledImgExtensions)
			{
				if (path.EndsWith(s, StringComparison.InvariantCultureIgnoreCase))
				{
					return true;
				}
			}

			return false;
		}

		#endregion

		public event EventHandler<RedirectPageDataEventArgs> Redirect;
		protected void OnRedirect(RedirectPageDataEventArgs e)
		{
			// Copying the delegate first means an unsubscription between the null check and the
			// call cannot cause a null invocation.
			EventHandler<RedirectPageDataEventArgs> handler = Redirect;
			if (null != handler) handler(this, e);
		}

		public event EventHandler<NonCrawlableItemEventArgs> NonCrawlableItem;
		protected void OnNonCrawlableItem(NonCrawlableItemEventArgs e)
		{
			EventHandler<NonCrawlableItemEventArgs> handler = NonCrawlableItem;
			if (null != handler) handler(this, e);
		}

		public static bool AnchorAttributeHasItemValue(HtmlNode node, string attributeName, string searchedValue)
		{
			var attValue = node.GetAttributeValue(attributeName, String.Empty).Trim();
			return SpaceSeparatedAttributeHasValue(attValue, searchedValue);
		}

		/// <summary>
		/// True when searchedValue equals the whole value or any one of its whitespace-separated
		/// tokens, ignoring case; an empty value always gives false.
		/// </summary>
		public static bool SpaceSeparatedAttributeHasValue(string wholeValue, string searchedValue)
		{
			if (wholeValue.Length == 0)
				return false;
			if (0 == String.Compare(wholeValue, searchedValue, StringComparison.InvariantCultureIgnoreCase))
				return true;
			// An empty separator array makes Split break on any whitespace, and the empty entries
			// are removed.
			var parts = wholeValue.Split(new char[]{},StringSplitOptions.RemoveEmptyEntries);
			return parts.Contains(searchedValue, StringComparer.InvariantCultureIgnoreCase);
		}
	}
}
