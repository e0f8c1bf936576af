/*
 * Represents one crawled URL and the facts gathered about it. Five raw link fields each fill in a
 * decoded companion when they are set, and the URL-building getters use that companion whenever it
 * exists. `StatusCode` holds either an HTTP status or, when negative, a reason the page was not
 * explored. Each construction can advance a per-thread progress counter, which `InitDbSequence`
 * must set up on the same thread first, and the counter raises the static `ProgNrCreated` event.
 * Body bytes come from `CompressedContentTemp` or are loaded and decompressed on demand from a
 * `CrawledPageContent` row through `DBBuilder`.
 */
using System;
using BrameVel.Spider.Helper;
using System.ComponentModel;
using BrameVel.Spider.Settings;
using System.Globalization;

namespace BrameVel.Spider.DB.Entities
{
	[DefaultProperty("Path")]
	public class CrawledPage : IIndexFollow
	{



		#region Config methods



		/// <summary>
		/// This method must be called on the thread spawning the test
		/// </summary>
		/// <param name="totalItems"></param>
		public static void InitDbSequence(int totalItems)
		{
			// A negative total turns progress tracking off for this thread. Zero or more starts a
			// fresh manager, so pages built afterwards on this thread count again from 1.
			if (totalItems < 0)
				dbFetchProgressManager = null;
			else
				dbFetchProgressManager = new DbFetchProgressManager(totalItems);
		}

		public CrawledPage()
		{
			// Defaults to true, so `GetContentBytes` goes to the database whenever no temporary
			// content is held.
			CompressedContentStored = true;
			if (dbFetchProgressManager != null)
			{
				// Every page constructed on a tracked thread counts as one fetched item, including
				// pages built while loading rows.
				dbFetchProgressManager.RecordDbItemCreation();
				// `ToNotify` is true only when the whole-percent value has risen since the last
				// notification, so listeners get at most about one event per percent.
				if (dbFetchProgressManager.ToNotify)
				{
					ProgressiveDescriptor descr = dbFetchProgressManager.GetProgressiveDescriptor();
					ItemEventArgs<ProgressiveDescriptor> ie = new ItemEventArgs<ProgressiveDescriptor>(descr);
					OnProgNrCreated(ie);
				}
			}
		}

		/// <summary>
		/// `[ThreadStatic]` gives each thread its own manager. A thread that never called
		/// `InitDbSequence` sees null and skips tracking.
		/// </summary>
		[ThreadStatic]
		static DbFetchProgressManager dbFetchProgressManager;
		/// <summary>
		/// The event is static and is raised with a null sender, so handlers learn the progress
		/// only from the event arguments.
		/// </summary>
		public static event EventHandler<ItemEventArgs<ProgressiveDescriptor>> ProgNrCreated;

		static void OnProgNrCreated(ItemEventArgs<ProgressiveDescriptor> e)
		{
			// The handler list is copied to a local first, so a handler removed between the null
			// check and the call cannot cause a null invocation.
			EventHandler<ItemEventArgs<ProgressiveDescriptor>> y = ProgNrCreated;
			if (y != null)
			{
				y(null, e);
			}
		}


		#endregion






		#region Baseline properties
		[System.ComponentModel.Browsable(false)]
		public virtual int Id
		{
			get;
			protected internal set;
		}


		[System.ComponentModel.Browsable(false)]
		public virtual CrawlingSession Session
		{
			get;
			set;
		}

		public virtual int CrawlingDepth
		{
			get;
			set;
		}

		public virtual int CrawlingProgressive
		{
			get;
			set;
		}
		#endregion





		#region Crawl properties

		public virtual string CrawlStatus
		{
			get 
			{
				return GetNonExploredDescription(EunumCrawlStatus);
			}
		}


		[System.ComponentModel.Browsable(false)]
		public virtual NonExploredReason EunumCrawlStatus
		{
			get
			{
				// Non-negative values are real HTTP status codes and all map to `Crawled`;
				// negative values are stored `NonExploredReason` values. For example, 404 gives
				// `Crawled`.
				int statusCodeInt = (int)StatusCode;
				if (statusCodeInt >= 0)
					return NonExploredReason.Crawled;
				else
					return (NonExploredReason)( StatusCode);
			}
		}


		[System.ComponentModel.Browsable(false)]
		public virtual bool RequestWasSent
		{
			get
			{
				// The check counts as sent both a page with an HTTP status and any reason whose
				// numeric value is -10 or lower; all other negative reasons count as not sent.
				var val = (int)EunumCrawlStatus;
				if (val == (int)NonExploredReason.Crawled)
					return true;
				if (val <= -10)
					return true;
				return false;
			}
		}


		static string GetNonExploredDescription(NonExploredReason reason)
		{
			switch (reason)
			{
				case NonExploredReason.Crawled:
					return LocStrings.NonExploredReasonCrawled;
				case NonExploredReason.BlockedByRobotsTxt:
					return LocStrings.NonExploredReasonBlockedByRobotsTxt;
				case NonExploredReason.ExceedingSitemapLimit:
					// The limit is a fixed number placed into the localized format string with the
					// current culture, so digit grouping follows the user's locale.
					return string.Format(CultureInfo.CurrentCulture, LocStrings.NonExploredReasonExceedingSitemapLimit, 50000);
				case NonExploredReason.OutOfSitemapFolder:
					return LocStrings.NonExploredReasonOutOfSitemapFolder;
				case NonExploredReason.Queued:
					return LocStrings.NonExploredReasonQueued;
				case NonExploredReason.TooDeep:
					return LocStrings.NonExploredReasonTooDeep;
				case NonExploredReason.WithinSpiderTrapPath:
					return LocStrings.NonExploredReasonWithinSpiderTrapPath;
				case NonExploredReason.ExceedingSitemapLocLength:
					return string.Format(CultureInfo.CurrentCulture, LocStrings.NonExploredReasonExceedingSitemapLocLength, 2048);
				case NonExploredReason.OutOfSitemapAuthority:
					return LocStrings.NonExploredReasonOutOfSitemapAuthority;
				case NonExploredReason.BlockedByCustomDisallowCrawlOption:
					return LocStrings.NonExploredReasonBlockedByCustomDisallowCrawlOption;
				// network errors
				case NonExploredReason.Success:
					return LocStrings.NonExploredReasonSuccess;
				case NonExploredReason.NameResolutionFailure:
					return LocStrings.NonExploredReasonNameResolutionFailure;
				case NonExploredReason.ConnectFailure:
					return LocStrings.NonExploredReasonConnectFailure;
				case NonExploredReason.ReceiveFailure:
					return LocStrings.NonExploredReasonReceiveFailure;
				case NonExploredReason.SendFailure:
					return LocStrings.NonExploredReasonSendFailure;
				case NonExploredReason.PipelineFailure:
					return LocStrings.NonExploredReasonPipelineFailure;
				case NonExploredReason.RequestCanceled:
					return LocStrings.NonExploredReasonRequestCanceled;
				case NonExploredReason.ProtocolError:
					return LocStrings.NonExploredReasonProtocolError;
				case NonExploredReason.ConnectionClosed:
					return LocStrings.NonExploredReasonConnectionClosed;
				case NonExploredReason.TrustFailure:
					return LocStrings.NonExploredReasonTrustFailure;
				case NonExploredReason.SecureChannelFailure:
					return LocStrings.NonExploredReasonSecureChannelFailure;
				case NonExploredReason.ServerProtocolViolation:
					return LocStrings.NonExploredReasonServerProtocolViolation;
				case NonExploredReason.KeepAliveFailure:
					return LocStrings.NonExploredReasonKeepAliveFailure;
				case NonExploredReason.Pending:
					return LocStrings.NonExploredReasonPending;
				case NonExploredReason.Timeout:
					return LocStrings.NonExploredReasonTimeout;
				case NonExploredReason.ProxyNameResolutionFailure:
					return LocStrings.NonExploredReasonProxyNameResolutionFailure;
				case NonExploredReason.UnknownError:
					return LocStrings.NonExploredReasonUnknownError;
				case NonExploredReason.MessageLengthLimitExceeded:
					return LocStrings.NonExploredReasonMessageLengthLimitExceeded;
				case NonExploredReason.CacheEntryNotFound:
					return LocStrings.NonExploredReasonCacheEntryNotFound;
				case NonExploredReason.RequestProhibitedByCachePolicy:
					return LocStrings.NonExploredReasonRequestProhibitedByCachePolicy;
				case NonExploredReason.RequestProhibitedByProxy:
					return LocStrings.NonExploredReasonRequestProhibitedByProxy;

				// This branch covers reasons with no localized text here, including undefined
				// numeric values, whose `ToString` is just the number.
				default:




					// perform a lazy PascalCase to spaced sentence conversion

					string str = HttpStatusCodeHelper.PrettifyPascalCase(reason.ToString());



					return str;
			}

		}


		#endregion








		#region Worm properties

		public virtual string Path
		{
			get
			{
				return path;
			}
			set
			{
				// The raw value is always kept. The decoded companion is stored only when URL
				// decoding changes the text, which keeps it null for plain paths.
				path = value;
				if (value != null)
				{
					string dePath = System.Web.HttpUtility.UrlDecode(value);

					if (dePath != value)
					{
						PathDecoded = dePath;
						// This setter sets `PathNeedsDecoding` to true and never clears it, so a
						// later plain path leaves the flag as it was.
						PathNeedsDecoding = true;
					}
					else
						PathDecoded = null;
				}
				else
					PathDecoded = null;
			}
		}
		string path;



		public virtual string PathDecoded
		{
			get
			{
				// Falls back to the raw path when decoding changed nothing, so readers never need
				// to check both fields.
				if (pathDecoded == null)
					return path;
				return pathDecoded;
			}
			set
			{
				pathDecoded = value;
			}
		}
		string pathDecoded;


		// beautified to display escaped newwlines  
		public virtual string PathDecodedBeautified
		{
			get
			{
				string str = PathDecoded;
				// The scan spares two `Replace` passes for most paths. A decoded path holding a
				// line feed between "a" and "b" is shown as a, backslash, n, b.
				int ix = str.IndexOfAny(newLineChars);
				if (ix != -1)
				{
					str = str.Replace("\r", "\\r").Replace("\n", "\\n");
				}
				return str;
			}
		}
		static readonly char[] newLineChars = new char[] { '\r', '\n' };



		[System.ComponentModel.Browsable(false)]
		public virtual bool PathNeedsDecoding
		{
			get;
			set;
		}

		public virtual System.Net.HttpStatusCode StatusCode
		{
			get;
			set;
		}

		public virtual int? StatusCodeInt
		{
			get
			{
				var val = (int)StatusCode;
				if (val >= 0)
					return (int)StatusCode;
				else
					return null;
			}
		}



		public virtual string StatusCodeText
		{
			get
			{
				var val = (int)StatusCode;
				if (val >= 0)
					return StatusCode.ToString();
				else
					return null;
			}
		}


		public virtual string ContentType
		{
			get;
			set;
		}

		public virtual string CharacterSetBom
		{
			get;
			set;
		}
		public virtual string CharacterSetHttp
		{
			get;
			set;
		}
		public virtual string CharacterSetMeta
		{
			get;
			set;
		}

		public virtual string CharacterSet
		{
			get;
			set;
		}



		public virtual bool HasNotUTF8CharacterSetMeta
		{
			get
			{
				// All four conditions must hold. No HTTP or BOM charset may be present, and the
				// meta tag must name something other than "utf-8" (case-insensitive). For example,
				// a meta value of "ISO-8859-1" alone gives true.
				var hasNotUTF8CharacterSetMeta =
					string.IsNullOrWhiteSpace(CharacterSetHttp) &&
					string.IsNullOrWhiteSpace(CharacterSetBom) &&
					!string.IsNullOrWhiteSpace(CharacterSetMeta) &&
					string.Compare(CharacterSetMeta, utf8, StringComparison.InvariantCultureIgnoreCase) != 0;
				return hasNotUTF8CharacterSetMeta;
			}
		}




		public virtual string Headers
		{
			get;
			set;
		}


		public virtual string Location
		{
			get
			{
				return location;
			}
			set
			{
				location = value;
				if (value != null)
				{
					// A host containing "xn--" is in punycode form, so the value may need further
					// decoding even when URL decoding changes nothing.
					const string xn = "xn--";
					int pos = value.IndexOf(xn, StringComparison.InvariantCultureIgnoreCase);

					string decodedLocation = System.Web.HttpUtility.UrlDecode(value);

					if (decodedLocation != value || pos != -1)
					{
						if (pos != -1)
						{
							// Only absolute http or https values are parsed, because `UriBuilder`
							// needs a scheme and host to expose `Host`.
							if (decodedLocation.StartsWith("http://", StringComparison.InvariantCultureIgnoreCase) ||
								decodedLocation.StartsWith("https://", StringComparison.InvariantCultureIgnoreCase))
							{
								try
								{
									UriBuilder uriBuilder = new UriBuilder(decodedLocation);
									if (uriBuilder.Host.IndexOf(xn, StringComparison.InvariantCultureIgnoreCase) != -1)
									{
										// `IdnMapping.GetUnicode` turns the ASCII host back into
										// its Unicode form, and the rebuilt URI replaces the
										// decoded value.
										IdnMapping iM = new IdnMapping();
										string newHost = iM.GetUnicode(uriBuilder.Host);
										uriBuilder.Host = newHost;
										decodedLocation = uriBuilder.Uri.ToString();
									}
								}
								catch (UriFormatException)
								{
								}
								catch (Exception)
								{
								}
							}
						}

						// The companion is stored only when the text really changed, following the
						// same rule as `Path`.
						if (decodedLocation != value)
							LocationDecoded = decodedLocation;
						else
							LocationDecoded = null;
					}
					else
						LocationDecoded = null;
				}
				else
					LocationDecoded = null;
			}
		}
		string location;


		public virtual string LocationDecoded
		{
			get
			{
				if (locationDecoded == null)
					return location;
				return locationDecoded;
			}
			set
			{
				locationDecoded = value;
			}
		}
		string locationDecoded;


		public virtual string Title
		{
			get;
			set;
		}


		public virtual string MetaDescription
		{
			get;
			set;
		}

		public virtual string MetaRobots
		{
			get;
			set;
		}

		public virtual string MetaUARobots
		{
			get;
			set;
		}


		public virtual string XRobotsTag
		{
			get;
			set;
		}

		public virtual string XRobotsUATag
		{
			get;
			set;
		}


		public virtual string MetaKeywords
		{
			get;
			set;
		}


		public virtual string MetaRefresh
		{
			get;
			set;
		}





		public virtual string CanonicalPath
		{
			get
			{
				return canonicalPath;
			}
			set
			{
				canonicalPath = value;
				if (value != null)
				{
					string dePath = System.Web.HttpUtility.UrlDecode(value);

					// Same rule as `Path`: the decoded companion exists only when decoding altered
					// the value.
					if (dePath != value)
						CanonicalPathDecoded = dePath;
					else
						CanonicalPathDecoded = null;
				}
				else
					CanonicalPathDecoded = null;
			}
		}
		string canonicalPath;


		public virtual string CanonicalPathDecoded
		{
			get
			{
				if (canonicalPathDecoded == null)
					return canonicalPath;
				return canonicalPathDecoded;
			}
			set
			{
				canonicalPathDecoded = value;
			}
		}
		string canonicalPathDecoded;




		public virtual string ReferrerPath
		{
			get
			{
				return referrerPath;
			}
			set
			{
				referrerPath = value;
				if (value != null)
				{
					string dePath = System.Web.HttpUtility.UrlDecode(value);

					if (dePath != value)
						ReferrerPathDecoded = dePath;
					else
						ReferrerPathDecoded = null;
				}
				else
					ReferrerPathDecoded = null;
			}
		}
		string referrerPath;


		public virtual string ReferrerPathDecoded
		{
			get
			{
				if (referrerPathDecoded == null)
					return referrerPath;
				return referrerPathDecoded;
			}
			set
			{
				referrerPathDecoded = value;
			}
		}
		string referrerPathDecoded;

		public virtual string ReferrerUrlDecoded
		{
			get
			{
				// Uses the referrer's own scheme and host when one was stored, otherwise this
				// page's. If either part is missing, only the decoded referrer path is returned.
				string leftPart = ReferrerLeftPart;
				if (leftPart == null)
					leftPart = UriLeftPart;
				string path = ReferrerPathDecoded;
				if (leftPart != null && path != null)
				{
					return leftPart + path;
				}
				else
					return ReferrerPathDecoded;
			}
		}

		#endregion








		#region Content-Related properties

		public virtual byte[] CompressedContentTemp
		{
			get;
			set;
		}




		private const string utf8 = "utf-8";




		public virtual bool CompressedContentStored
		{
			get;
			set;
		}




		public virtual string ReferrerLeftPart
		{
			get;
			set;
		}




		public virtual string CanonicalLeftPart
		{
			get;
			set;
		}




		/// <summary>
		/// The content length
		/// </summary>
		public virtual long ContentLength
		{
			get;
			set;
		}

		/// <summary>
		/// A truncated response happens when our request fails to indicate we accept a compressed response
		/// so, we gzip the uncompressed received response and obtain invalid info
		/// </summary>
		public virtual bool Truncated
		{
			get;
			set;
		}


		/// <summary>
		/// The number of bytes of the page message body (uncompressed)
		/// </summary>
		public virtual int Bytes
		{
			get;
			set;
		}

		/// <summary>
		/// The bytes of the compressed page message body
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual int BytesCompressed
		{
			get;
			set;
		}

		/// <summary>
		/// The time to download the (compressed) page
		/// </summary>
		public virtual TimeSpan FetchTime
		{
			get;
			set;
		}


		public virtual long FetchTimeMS
		{
			get
			{
				// `Convert.ToInt64` rounds to the nearest whole number, with ties going to the
				// even value, so 2.5 ms becomes 2 and 3.5 ms becomes 4.
				return Convert.ToInt64(FetchTime.TotalMilliseconds);
			}
		}


		public virtual DateTime FetchDate
		{
			get;
			set;
		}

		/// <summary>
		/// The time to first bute of the page
		/// </summary>
		public virtual TimeSpan TTFB
		{
			get;
			set;
		}

		public virtual long TTFBms
		{
			get
			{
				return Convert.ToInt64(TTFB.TotalMilliseconds);
			}
		}





		public virtual string FirstH1
		{
			get;
			set;
		}

		public virtual int? H1Nr
		{
			get;
			set;
		}



		/// <summary>
		/// The reason why each page entity has been explored
		/// </summary>
		public virtual EnumExplorationReason ExplorationReason
		{
			get;
			set;
		}


		/// <summary>
		/// The image width in pixels (used when page is an image)
		/// </summary>
		public virtual int? Width
		{
			get;
			set;
		}

		/// <summary>
		/// The image height in pixels (used when page is an image)
		/// </summary>
		public virtual int? Height
		{
			get;
			set;
		}

		/// <summary>
		/// The image size in bytes (used when page is an image)
		/// </summary>
		public virtual int? ImgBytes
		{
			get;
			set;
		}

		public virtual string UriLeftPart
		{
			get
			{
				return uriLeftPart;
			}
			set
			{
				// Interning makes pages that share a scheme and host share one string instance,
				// and null stays null.
				uriLeftPart = value == null ? null : string.Intern(value);
			}
		}
		string uriLeftPart;



		public virtual string HttpCanonicalLeftPart
		{
			get;
			set;
		}

		public virtual string HttpCanonicalPath
		{
			get
			{
				return httpCanonicalPath;
			}
			set
			{
				httpCanonicalPath = value;
				if (value != null)
				{
					string dePath = System.Web.HttpUtility.UrlDecode(value);

					if (dePath != value)
						HttpCanonicalPathDecoded = dePath;
					else
						HttpCanonicalPathDecoded = null;
				}
				else
					HttpCanonicalPathDecoded = null;
			}
		}
		string httpCanonicalPath;


		public virtual string HttpCanonicalPathDecoded
		{
			get
			{
				if (httpCanonicalPathDecoded == null)
					return httpCanonicalPath;
				return httpCanonicalPathDecoded;
			}
			set
			{
				httpCanonicalPathDecoded = value;
			}
		}
		string httpCanonicalPathDecoded;





		public virtual string Authority
		{
			get
			{
				var authority = new Uri(UriLeftPart).Authority;
				return authority;
			}
		}



		public virtual bool? Index
		{
			get
			{
				// Each read first passes the page to `PageData.EvaluateIndexFollow`, and then
				// returns whatever the field holds after that call.
				PageData.EvaluateIndexFollow(this);
				return index;
			}
			set
			{
				index = value;
			}
		}
		bool? index;


		public virtual bool? Follow
		{
			get
			{
				// This works the same way as `Index`: `PageData.EvaluateIndexFollow` runs before
				// the stored value is returned.
				PageData.EvaluateIndexFollow(this);
				return follow;
			}
			set
			{
				follow = value;
			}
		}
		bool? follow;


		[System.ComponentModel.Browsable(false)]
		public virtual EnumPageType PageType
		{
			get;
			set;
		}




		public virtual string Url
		{
			get
			{
				// The check reads the field, not the property. It is non-null only when decoding
				// changed the path, and only then is plain concatenation used.
				if (pathDecoded != null)
				{
					var url = UriLeftPart + PathDecoded;
					return url;
				}

				// Plain paths go through `GetPageFullUri`, so doubled slashes before the query are
				// collapsed there.
				var pageUri = GetPageFullUri();
				if (pageUri == null)
					return null;
				return pageUri.ToString();
			}
		}

		public virtual string CanonicalUrl
		{
			get
			{
				// An HTTP-level canonical takes priority, and the in-page canonical fields are
				// used only when `HttpCanonicalPath` is null or empty.
				var cpath = HttpCanonicalPath;
				var cLeftPart = HttpCanonicalLeftPart;
				var cPathDecoded = HttpCanonicalPathDecoded;
				if (String.IsNullOrEmpty(cpath))
				{
					cpath = CanonicalPath;
					cLeftPart = CanonicalLeftPart;
					cPathDecoded = CanonicalPathDecoded;
				}

				if (cpath == null)
					return null;

				// A canonical stored without its own scheme and host borrows this page's
				// `UriLeftPart`.
				var left = cLeftPart ?? UriLeftPart;

				// A decoded canonical path exists only when decoding changed it, and in that case
				// the URL is plain concatenation.
				if (cPathDecoded != null)
				{
					return left + cPathDecoded;
				}

				var uri = new Uri(left);
				var url = AbsoluteLinkBuilder.GetAbsoluteUri(uri, Path);
				return url.ToString();
			}
		}

		public virtual bool IsCanonical
		{
			get
			{
				string defCanonical = CanonicalUrl;
				// A page with no canonical counts as canonical itself. Otherwise the strings must
				// match exactly, with no normalisation.
				bool isCanonical = defCanonical == null || defCanonical == Url;
				return isCanonical;
			}
		}



		public virtual Uri GetPageFullUri()
		{
			var baseUri = new Uri(UriLeftPart);
			string path = Path;
			// Doubled slashes are collapsed only in the part before "?". For example,
			// "/a//b?x=//y" becomes "/a/b?x=//y", so query values keep their slashes.
			var pathSlashSlashPos = Path.IndexOf("//", StringComparison.InvariantCulture);
			if (pathSlashSlashPos != -1)
			{
				var questionPos = Path.IndexOf('?');
				if (questionPos == -1)
				{
					path = Path.Replace("//", "/");
				}
				else
				{
					string rightPart = Path.Substring(questionPos);
					string leftPart = Path.Substring(0, questionPos);
					leftPart = leftPart.Replace("//", "/");
					path = leftPart + rightPart;
				}
			}
			var pageUri = AbsoluteLinkBuilder.GetAbsoluteUri(baseUri, path);
			return pageUri;
		}

		public virtual Uri GetPageReferrerFullUri()
		{
			// Returns null when there is no referrer path.
			if (string.IsNullOrEmpty(ReferrerPath))
			{
				return null;
			}

			if (ReferrerLeftPart == null)
			{
				// The referrer path is resolved against this page's own full URI, except that the
				// root page uses the session's base URI when one is set.
				var baseUri = GetPageFullUri();
				if (Path == "/" && !string.IsNullOrEmpty(Session.BaseUri))
					baseUri = new Uri(Session.BaseUri);
				return AbsoluteLinkBuilder.GetAbsoluteUri(baseUri, ReferrerPath);
			}
			else
				return new Uri(ReferrerLeftPart + ReferrerPath);
		}

		public virtual Uri GetPageLocationFullUri()
		{
			// Returns null when either the location or this page's left part is missing, so
			// callers get null instead of a parse exception.
			if (string.IsNullOrEmpty(Location))
			{
				return null;
			}

			if (string.IsNullOrEmpty(UriLeftPart))
			{
				return null;
			}

			var locationUri = AbsoluteLinkBuilder.GetAbsoluteUri(new Uri(UriLeftPart), Location);
			return locationUri;
		}


		public virtual byte[] GetUncompressedBytes()
		{
			// `Bytes == 0` is taken to mean no stored body, which skips the database round trip.
			if (Bytes == 0)
				return null;

			// Each call builds a new `DBBuilder` and fetches the content row whose key is this
			// page's `Id`.
			DBBuilder dbb = new DBBuilder();
			CrawledPageContent pgcontent = dbb.FetchPageContent(Id);
			if (pgcontent == null)
				return null;

			byte[] uncompressedBytes = pgcontent.GetUncompressedBytes();
			return uncompressedBytes;
		}




		/// <summary>
		/// A weak reference lets the garbage collector reclaim a large body. The next call then
		/// reloads it from the database.
		/// </summary>
		WeakReference bytesRef;
		public virtual byte[] GetContentBytes()
		{
			// Bytes held in `CompressedContentTemp` are returned as they are and take priority
			// over stored content.
			var content = CompressedContentTemp;
			if (content == null && CompressedContentStored)
			{
				// The body is loaded when nothing was cached yet or the cached array has been
				// collected.
				bool load = bytesRef == null || !bytesRef.IsAlive;
				if (!load)
				{
					content = (byte[])bytesRef.Target;
					// `Target` is read before `IsAlive` is checked again, because collection can
					// happen between the two reads.
					if(content == null && !bytesRef.IsAlive)
						load = true;
				}
				if (load)
				{
					// A null result is also wrapped, so a page whose body is missing queries the
					// database again on each call.
					content = GetUncompressedBytes();
					bytesRef = new WeakReference(content);
				}
			}
			return content;
		}



		public virtual string GetContentText()
		{
			byte[] bytes = GetContentBytes();
			string content = GetContentText(bytes);
			return content;
		}

		/// <summary>
		/// Returns null for null or empty input.
		/// </summary>
		public virtual string GetContentText(byte[] bytes)
		{
			if (bytes == null || bytes.Length == 0)
				return null;
			string charset = CharacterSet;
			// If no charset source at all was recorded, the bytes are decoded as "utf-8"
			// regardless of the `CharacterSet` value.
			if (CharacterSetBom == null && CharacterSetHttp == null && CharacterSetMeta == null)
			{
				charset = utf8;
			}
			string content = EncodingHelper.StringFromBytes(bytes, charset);
			return content;
		}



		public static bool IsSitemap(CrawledPage page)
		{
			if (page == null)
				return false;

			// An explicit sitemap type wins outright. Any type other than `Page` is ruled out
			// next, along with responses that are not OK-like.
			if (page.PageType == EnumPageType.XmlSitemap)
				return true;

			if (page.PageType != EnumPageType.Page)
				return false;

			if (!HttpFetcher.IsOKLikeResponse(page.StatusCode))
				return false;

			var session = page.Session;
			if (session == null)
				return false;

			// The session's base URI must parse as absolute, or this constructor throws.
			var uri = new Uri(session.BaseUri);

			bool isSitemap = false;
			// When the crawl starts at "/robots.txt", every OK page at depth 1 is treated as a
			// sitemap.
			if (uri.PathAndQuery == "/robots.txt" && page.CrawlingDepth == 1)
			{
				isSitemap = true;
			}
			else
			{
				// Otherwise an XML content type qualifies. An HTML content type also qualifies
				// when the path ends in ".xml", with case ignored.
				var found = HttpFetcher.IsContentTypeXml(page.ContentType);
				if (!found)
				{
					if (HttpFetcher.IsContentTypeHtml(page.ContentType))
					{
						string pathExt = GetPathExtension(page);
						if (string.Compare(pathExt, ".xml", StringComparison.InvariantCultureIgnoreCase) == 0)
							found = true;
					}
				}
				isSitemap = found;
			}

			return isSitemap;
		}




		public static string GetPathExtension(CrawledPage page)
		{
			string path = page.Path;
			// The query is cut off first, so "/map.xml?x=1" passes "/map.xml" to
			// `MyVirtualPathUtility.GetExtension`.
			int queryPos = path.IndexOf('?');
			if (queryPos != -1)
				path = path.Substring(0, queryPos);
			var pathExt = MyVirtualPathUtility.GetExtension(path);
			return pathExt;
		}




		public static string GetPageTypeText(EnumPageType pageType)
		{
			switch (pageType)
			{
				case EnumPageType.Unknown:
					return LocStrings.EnumPageTypeUnknown;
				case EnumPageType.Page:
					return LocStrings.EnumPageTypePage;
				case EnumPageType.RobotsTxt:
					return LocStrings.EnumPageTypeRobotsTxt;
				case EnumPageType.XmlSitemap:
					return LocStrings.EnumPageTypeXmlSitemap;
				// Types with no localized text fall back to the enum member name.
				default:
					return pageType.ToString();
			}
		}


		#endregion

	}


	/// <summary>
	/// Holds the body of one crawled page as its own row. `CrawledPage.GetUncompressedBytes` loads
	/// it by page `Id`.
	/// </summary>
	public class CrawledPageContent
	{
		[System.ComponentModel.Browsable(false)]
		public virtual int Id
		{
			get;
			set;
		}



		[System.ComponentModel.Browsable(false)]
		public virtual int Session_id
		{
			get;
			set;
		}



		/// <summary>
		/// The page message body (compressed)
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual byte[] CompressedContent
		{
			get;
			set;
		}



		public virtual byte[] GetUncompressedBytes()
		{
			// Returns null for null or empty content, so `Compression.Decompress` never sees an
			// empty array.
			if (CompressedContent == null || CompressedContent.Length == 0)
				return null;
			byte[] uncompressedBytes = Compression.Decompress(CompressedContent);
			return uncompressedBytes;
		}

	}
}
