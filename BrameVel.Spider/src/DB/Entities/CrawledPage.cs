/*
 * Represents one crawled URL as a stored record. It holds the raw and percent-decoded forms of the
 * page path, the redirect target, and the canonical and referrer links, plus the response status,
 * the charset sources, meta and robots values, timings and a body loaded on demand. Each URL-like
 * setter stores the raw value and keeps a decoded copy only when decoding changes it, so each
 * Decoded getter falls back to the raw value. Url, CanonicalUrl and the Get...FullUri methods join
 * these paths to a scheme-and-authority prefix such as UriLeftPart. A negative StatusCode carries
 * a NonExploredReason instead of an HTTP code. After InitDbSequence runs on a thread, every
 * instance built on that thread advances a per-thread progress counter and raises ProgNrCreated
 * whenever the whole percentage rises.
 */
using System;
using System.Net;
using System.ComponentModel;
using System.Globalization;
using System.Web;
using HtmlAgilityPack;
using BrameVel.Spider.Helper;


namespace BrameVel.Spider.DB.Entities
{
    [DefaultProperty("Path")]
    public class CrawledPage : IIndexFollow
    {
        /// <summary>
        /// Each thread has its own manager, so pages built on a thread that never called
        /// InitDbSequence report no progress, even while another thread is counting.
        /// </summary>
        [ThreadStatic]
        private static DbFetchProgressManager dbFetchProgressManager;

        /// <summary>
        /// Raised with a null sender because it is static. Being static, it keeps every subscriber
        /// reachable until that subscriber detaches.
        /// </summary>
        public static event EventHandler<ItemEventArgs<ProgressiveDescriptor>> ProgNrCreated;

        /// <summary>
        /// Call on the loading thread before pages are built. A negative total turns counting off
        /// for that thread. A total of zero keeps a manager whose percentage stays 0, so only the
        /// first page built notifies: 0 &gt; -1 is true once, and after that 0 &gt; 0 is false.
        /// </summary>
        public static void InitDbSequence(int totalItems)
        {
            dbFetchProgressManager = totalItems < 0 ? null : new DbFetchProgressManager(totalItems);
        }

        private string path;
        private string pathDecoded;
        private const string utf8 = "utf-8";
        private string location;
        private string locationDecoded;
        private string canonicalPath;
        private string canonicalPathDecoded;
        private string referrerPath;
        private string referrerPathDecoded;
        private string uriLeftPart;
        private string httpCanonicalPath;
        private string httpCanonicalPathDecoded;
        private bool? index;
        private bool? follow;
        private WeakReference bytesRef;
        /// <summary>
        /// Every construction on the thread counts as one item, including pages materialised from
        /// loaded rows. Setting CompressedContentStored here makes GetContentBytes look for stored
        /// content unless a caller clears the flag afterwards.
        /// </summary>
        public CrawledPage()
        {
            CompressedContentStored = true;  
            if(dbFetchProgressManager != null)
            {
                dbFetchProgressManager.RecordDbItemCreation();
                if (dbFetchProgressManager.ToNotify)
                {
                    var progressive = dbFetchProgressManager.GetProgressiveDescriptor();
                    var ea = new ItemEventArgs<ProgressiveDescriptor>(progressive);
                    OnProgNrCreated(ea);
                } 
            }
        }

        /// <summary>
        /// Copying the delegate to a local means an unsubscribe that happens between the null check
        /// and the call cannot leave a null to invoke.
        /// </summary>
        private static void OnProgNrCreated(ItemEventArgs<ProgressiveDescriptor> e)
        {
            var handler = ProgNrCreated;
            if (handler != null) handler(null, e);
        }

        [Browsable(false)]
        public virtual int Id { get; protected internal set; }

        [Browsable(false)]
        public virtual CrawlingSession Session { get; set; }

        public virtual int CrawlingDepth { get; set; }

        public virtual int CrawlingProgressive { get; set; }

        public virtual string CrawlStatus
        {
            get
            {
                return GetNonExploredDescription(EunumCrawlStatus);
            }
        }

        /// <summary>
        /// A negative StatusCode is cast straight to a NonExploredReason. Any non-negative value,
        /// meaning a real HTTP code such as 200 or 404, maps to Crawled.
        /// </summary>
        [Browsable(false)]
        public virtual NonExploredReason EunumCrawlStatus
        {
            get
            {
                return (int)StatusCode < 0 ? (NonExploredReason)StatusCode : NonExploredReason.Crawled;
            }
        }

        /// <summary>
        /// True for real HTTP codes and for reasons whose numeric value is -10 or lower. Reasons
        /// from -9 to -1 give false. For example, a stored status of -10 returns true, while -3
        /// returns false.
        /// </summary>
        [Browsable(false)]
        public virtual bool RequestWasSent
        {
            get
            {
                if (EunumCrawlStatus == NonExploredReason.Crawled)
                    return true;
                if ((int)EunumCrawlStatus <= -10)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Maps each reason to its localized text. Two messages get a numeric limit formatted in
        /// with the current culture. Any value not listed falls through to
        /// HttpStatusCodeHelper.PrettifyPascalCase applied to the enum name, so new enum members
        /// still get some text without a new case here.
        /// </summary>
        private static string GetNonExploredDescription(NonExploredReason reason)
        {
            switch (reason)
            {
                case NonExploredReason.Crawled:
                    return LocStrings.NonExploredReasonCrawled;
                case NonExploredReason.BlockedByRobotsTxt:
                    return LocStrings.NonExploredReasonBlockedByRobotsTxt;
                case NonExploredReason.ExceedingSitemapLimit:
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
                case NonExploredReason.RedirectToExternalUrl:
                    return LocStrings.NonExploredReasonRedirectToExternalUrl;
            }
            return HttpStatusCodeHelper.PrettifyPascalCase(reason.ToString());
        }


        /// <summary>
        /// Stores the raw path and keeps a decoded copy only when HttpUtility.UrlDecode changes the
        /// text; in that case it also raises PathNeedsDecoding. For example, "/caf%C3%A9" stores
        /// "/café" as the decoded form, while "/about" leaves the decoded field null. UrlDecode
        /// also turns '+' into a space, so "/a+b" counts as needing decoding.
        /// </summary>
        public virtual string Path
        {
            get
            {
                return path;
            }
            set
            {
                path = value;
                if (value != null)
                {
                    string decoded_path = HttpUtility.UrlDecode(value);
                    if (decoded_path != value)
                    {
                        PathDecoded = decoded_path;
                        PathNeedsDecoding = true;
                    }
                    else
                        PathDecoded = null;
                }
                else
                    PathDecoded = null;
            }
        }


        /// <summary>
        /// Returns the raw path when no separate decoded form was kept, so callers always get a
        /// usable value whenever Path is set.
        /// </summary>
        public virtual string PathDecoded
        {
            get
            {
                return pathDecoded ?? path;
            }
            set
            {
                pathDecoded = value;
            }
        }

        /// <summary>
        /// Turns CR and LF into the two-character sequences \r and \n so a path with line breaks
        /// shows on one line. For example, "/a" CR LF "b" becomes "/a\r\nb" as literal backslash
        /// text.
        /// </summary>
        public virtual string PathDecodedBeautified
        {
            get
            {
                string beautified = PathDecoded;
                if (beautified.IndexOfAny(newLineChars) != -1)
                {
                    beautified = beautified.Replace("\r", "\\r").Replace("\n", "\\n");
                }
                return beautified;
            }
        }

        [Browsable(false)]
        public virtual bool PathNeedsDecoding { get; set; }

        public virtual HttpStatusCode StatusCode { get; set; }

        /// <summary>
        /// Null for non-explored reasons (negative values), otherwise the numeric HTTP code.
        /// </summary>
        public virtual int? StatusCodeInt 
        {
            get
            {
                return (int)StatusCode < 0 ? null : (int?)StatusCode;
            }
        }


        /// <summary>
        /// Gives the enum member name for a known code, for example "NotFound" for 404. For a code
        /// with no named member, Enum.ToString gives the digits, and negative reasons give null.
        /// </summary>
        public virtual string StatusCodeText 
        {
             get
             {
                 return (int)StatusCode >= 0 ? StatusCode.ToString() : null;
             }
        }

        public virtual string ContentType { get; set; }

        public virtual string CharacterSetBom { get; set; }


        public virtual string CharacterSetHttp { get; set; }

        public virtual string CharacterSetMeta { get; set; }


        public virtual string CharacterSet { get; set; }

        /// <summary>
        /// True only when the charset came solely from a meta tag, with no HTTP header charset and
        /// no BOM, and that meta value is not "utf-8" under a case-insensitive comparison. For
        /// example, meta "ISO-8859-1" with an empty header and no BOM gives true, while meta
        /// "UTF-8" gives false.
        /// </summary>
        public virtual bool HasNotUTF8CharacterSetMeta
        {
            get
            {
                return string.IsNullOrWhiteSpace(CharacterSetHttp) && string.IsNullOrWhiteSpace(CharacterSetBom)
                    && !string.IsNullOrWhiteSpace(CharacterSetMeta) && string.Compare(CharacterSetMeta, utf8, StringComparison.InvariantCultureIgnoreCase) != 0;
            }
        }

        public virtual string Headers { get; set; }

        /// <summary>
        /// Keeps the raw target and builds a display form. The value is first percent-decoded. If
        /// it also contains "xn--" and is an absolute http or https URL, it is rebuilt with the
        /// host converted from Punycode to Unicode by IdnMapping.GetUnicode. A decoded copy is
        /// stored only when the result differs from the raw value.
        /// </summary>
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
                    // The marker is looked up anywhere in the value, including the path and query,
                    // which is why the host is checked again after parsing.
                    int punycodeIndex = value.IndexOf("xn--", StringComparison.InvariantCultureIgnoreCase);
                    string val_decoded = System.Web.HttpUtility.UrlDecode(value);
                    if (val_decoded != value || punycodeIndex != -1)
                    {
                        if (punycodeIndex != -1 && (val_decoded.StartsWith("http://", StringComparison.InvariantCultureIgnoreCase) || val_decoded.StartsWith("https://", StringComparison.InvariantCultureIgnoreCase)))
                        {
                            //converting punnycode into literal domain name
                            try
                            {
                                // Any exception from parsing or from the IDN conversion is
                                // swallowed, and the plain percent-decoded string is used instead.
                                UriBuilder uriBuilder = new UriBuilder(val_decoded);
                                if (uriBuilder.Host.IndexOf("xn--", StringComparison.InvariantCultureIgnoreCase) != -1)
                                {
                                    IdnMapping idn = new IdnMapping();
                                    string normalized_domain = idn.GetUnicode(uriBuilder.Host);
                                    uriBuilder.Host = normalized_domain;
                                    val_decoded = uriBuilder.Uri.ToString();
                                }
                            }
                            catch (UriFormatException) { }
                            catch (Exception) { }
                        }

                        // A relative or already-readable target leaves the decoded field null, so
                        // LocationDecoded falls back to the raw value.
                        if(val_decoded != value)
                            LocationDecoded = val_decoded;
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

        public virtual string LocationDecoded
        {
            get
            {
                return locationDecoded ?? location;
            }
            set
            {
                locationDecoded = value;
            }
        }

        public virtual string Title { get; set; }

        public virtual string MetaDescription { get; set; }

        public virtual string MetaRobots { get; set; }

        public virtual string MetaUARobots { get; set; }

        public virtual string XRobotsTag { get; set; }

        public virtual string XRobotsUATag { get; set; }

        public virtual string MetaKeywords { get; set; }

        public virtual string MetaRefresh { get; set; }

        /// <summary>
        /// Follows the same raw/decoded pairing as Path, but never touches PathNeedsDecoding.
        /// </summary>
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
                    string val_decoded = HttpUtility.UrlDecode(value);
                    if (val_decoded != value)
                        CanonicalPathDecoded = val_decoded;
                    else
                        CanonicalPathDecoded = null;
                }
                else
                    CanonicalPathDecoded = null;
            }
        }

        public virtual string CanonicalPathDecoded
        {
            get
            {
                return canonicalPathDecoded ?? canonicalPath;
            }
            set
            {
                canonicalPathDecoded = value;
            }
        }

        /// <summary>
        /// Follows the same raw/decoded pairing as Path; GetPageReferrerFullUri and
        /// ReferrerUrlDecoded read these two values.
        /// </summary>
        public virtual string ReferrerPath
        {
            get
            {
                return referrerPath;
            }
            set
            {
                referrerPath = value;
                if(value != null)
                {
                    string val_decoded = HttpUtility.UrlDecode(value);
                    if (val_decoded != value)
                        ReferrerPathDecoded = val_decoded;
                    else
                        ReferrerPathDecoded = null;
                }
                else
                    ReferrerPathDecoded = null;
            }
        }

        public virtual string ReferrerPathDecoded
        {
            get
            {
                return referrerPathDecoded ?? referrerPath;
            }
            set
            {
                referrerPathDecoded = value;
            }
        }

        public virtual string ReferrerUrlDecoded
        {
            get
            {
                string referrerUriLeftPart = ReferrerLeftPart;
                if (referrerUriLeftPart == null)
                    referrerUriLeftPart = UriLeftPart;
                string referrerPath = ReferrerPathDecoded;
                if (referrerUriLeftPart != null && referrerPath != null)
                    return referrerUriLeftPart + referrerPath;
                else
                    return ReferrerPathDecoded;
            }
        }

        /// <summary>
        /// GetContentBytes returns this array as it is, in preference to any stored content, and
        /// without touching the database.
        /// </summary>
        public virtual byte[] CompressedContentTemp { get; set; }

        public virtual bool CompressedContentStored { get; set; }


        public virtual string ReferrerLeftPart { get; set; }

        public virtual string CanonicalLeftPart { get; set; } //if linked with an absolute URL, there could be a URI other then UriLeftPart

        public virtual long ContentLength { get; set; }

        public virtual bool Truncated { get; set; }


        /// <summary>
        /// GetUncompressedBytes treats zero as "no stored body" and returns null without querying
        /// the database.
        /// </summary>
        public virtual int Bytes { get; set; }


        [Browsable(false)]
        public virtual int BytesCompressed { get; set; }


        public virtual TimeSpan FetchTime { get; set; }

        /// <summary>
        /// Convert.ToInt64 on a double rounds to the nearest integer, with halves going to the even
        /// value: 12.5 ms gives 12, and 13.5 ms gives 14.
        /// </summary>
        public virtual long FetchTimeMS
        {
            get { return Convert.ToInt64(FetchTime.TotalMilliseconds); }
        }

        public virtual DateTime FetchDate { get; set; }

        public virtual TimeSpan TTFB { get; set; }

        public virtual long TTFBms
        {
            get { return Convert.ToInt64(TTFB.TotalMilliseconds); }
        }



        public virtual string FirstH1 { get; set; }

        public virtual int? H1Nr { get; set; }

        public virtual EnumExplorationReason ExplorationReason { get; set; }

        //Picture info
        public virtual int? Width { get; set; }

        public virtual int? Height { get; set; }

        public virtual int? ImgBytes { get; set; }

        public virtual string UrlInspection { get; set; }

        public virtual string IndexingAPI { get; set; }

        /// <summary>
        /// Interned, so the many pages that share one site prefix point at a single string
        /// instance.
        /// </summary>
        public virtual string UriLeftPart
        {
            get
            {
                return uriLeftPart;
            }
            set
            {
                uriLeftPart = value != null ? string.Intern(value) : null;
            }
        }


        public virtual string HttpCanonicalLeftPart { get; set; }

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
                    string val_decoded = HttpUtility.UrlDecode(value);
                    if (val_decoded != value)
                        HttpCanonicalPathDecoded = val_decoded;
                    else
                        HttpCanonicalPathDecoded = null;
                }
                else
                    HttpCanonicalPathDecoded = null;
            }
        }

        public virtual string HttpCanonicalPathDecoded
        {
            get
            {
                return httpCanonicalPathDecoded ?? httpCanonicalPath;
            }
            set
            {
                httpCanonicalPathDecoded = value;
            }
        }



        public virtual string Authority
        {
            get
            {
                return new Uri(UriLeftPart).Authority;
            }
        }

        /// <summary>
        /// Every read first runs PageData.EvaluateIndexFollow on this page and then returns the
        /// backing field. The setter only writes the field.
        /// </summary>
        public virtual bool? Index
        {
            get
            {
                PageData.EvaluateIndexFollow(this);
                return index;
            }
            set
            {
                index = value;
            }
        }

        public virtual bool? Follow
        {
            get
            {
                PageData.EvaluateIndexFollow(this);
                return follow;
            }
            set
            {
                follow = value;
            }
        }

        public virtual EnumPageType PageType { get; set; }

        public virtual string Url
        {
            get
            {
                if (pathDecoded != null)
                    return UriLeftPart + PathDecoded;
                else
                {
                    Uri pageFullUri = GetPageFullUri();
                    if (pageFullUri == null)
                        return null;
                    else
                        return pageFullUri.ToString();
                }
            }
        }

        /// <summary>
        /// Prefers the canonical link that came from the HTTP headers, with its own prefix. It
        /// falls back to the in-page canonical link and CanonicalLeftPart when the header path is
        /// null or empty. It returns null when neither was declared.
        /// </summary>
        public virtual string CanonicalUrl
        {
            get
            {
                string path = HttpCanonicalPath;
                string uri_left_part = HttpCanonicalLeftPart;
                string path_decoded = HttpCanonicalPathDecoded;
                if(string.IsNullOrEmpty(path))
                {
                    path = CanonicalPath;
                    uri_left_part = CanonicalLeftPart;
                    path_decoded = CanonicalPathDecoded;
                }
                if (path == null)
                    return null;
                else
                {
                    // The prefix falls back to the page's own UriLeftPart when the canonical was
                    // stored as a path without a prefix.
                    string uriLeftPart = uri_left_part ?? UriLeftPart;
                    if (path_decoded != null)
                        return uriLeftPart + path_decoded;
                    else
                    {
                        Uri baseUri = new Uri(uriLeftPart);
                        Uri absoluteUri = AbsoluteLinkBuilder.GetAbsoluteUri(baseUri, Path);
                        return absoluteUri.ToString();
                    }
                }
            }
        }

        public virtual bool IsCanonical
        {
            get
            {
                string canonicalUrl = CanonicalUrl;
                return canonicalUrl == null || canonicalUrl == Url;
            }
        }

        public virtual Uri GetPageFullUri()
        {
            Uri siteBaseUri = new Uri(UriLeftPart);
            string path = Path;
            int pos = Path.IndexOf("//", StringComparison.InvariantCulture);
            if (pos != -1)
            {
                int qix = Path.IndexOf('?');
                if (qix == -1)
                {
                    path = Path.Replace("//", "/");
                }
                else
                {
                    string query = Path.Substring(qix);
                    string pathstrip = Path.Substring(0, qix);
                    pathstrip = pathstrip.Replace("//", "/");
                    path = pathstrip + query;
                }
            }
            return AbsoluteLinkBuilder.GetAbsoluteUri(siteBaseUri, path);
        }

        /// <summary>
        /// Returns null when there is no referrer. If no referrer prefix was stored, the referrer
        /// path is resolved relative to this page's full URI. For the root path "/", the session's
        /// BaseUri is used as the base when it is set. If a prefix exists, it is simply
        /// concatenated with the raw referrer path.
        /// </summary>
        public virtual Uri GetPageReferrerFullUri()
        {
            if (string.IsNullOrEmpty(ReferrerPath))
                return null;
            else if (ReferrerLeftPart == null)
            {
                Uri currentUri = GetPageFullUri();
                if (Path == "/" && !string.IsNullOrEmpty(Session.BaseUri))
                {
                    currentUri = new Uri(Session.BaseUri);
                }
                return AbsoluteLinkBuilder.GetAbsoluteUri(currentUri, ReferrerPath);
            }
            else
            {
                return new Uri(ReferrerLeftPart + ReferrerPath);
            }
        }

        /// <summary>
        /// Returns null unless both Location and UriLeftPart are set. The target is resolved
        /// against UriLeftPart. When it carries a query, it is rebuilt as its authority plus the
        /// key that QueryStringCollection.GetUriKey returns with an empty exclusion list. If that
        /// key is empty, or does not form an absolute URI, the resolved URI is kept.
        /// </summary>
        public virtual Uri GetPageLocationFullUri()
        {
            if (string.IsNullOrEmpty(Location))
                return null;
            else if (string.IsNullOrEmpty(UriLeftPart))
                return null;
            else
            {
                Uri uri = AbsoluteLinkBuilder.GetAbsoluteUri(new Uri(UriLeftPart), Location);
                if (uri != null)
                {
                    if (uri.PathAndQuery.IndexOf('?') != -1)
                    {
                        string key_hash = QueryStringCollection.GetUriKey(uri, new string[0]);
                        if (string.IsNullOrEmpty(key_hash))
                            return uri;
                        string new_url = uri.GetLeftPart(UriPartial.Authority) + key_hash;
                        Uri new_uri;
                        if (!Uri.TryCreate(new_url, UriKind.Absolute, out new_uri))
                            return uri;
                        if (new_uri != null)
                            uri = new_uri;
                    }
                }
                return uri;
            }
        }

        /// <summary>
        /// Each call creates a DBBuilder, fetches the content row by this page's Id and
        /// decompresses it, with no caching at this level. GetContentBytes adds the caching.
        /// </summary>
        public virtual byte[] GetUncompressedBytes()
        {
            if (Bytes == 0)
                return null;
            DBBuilder dbb = new DBBuilder();
            CrawledPageContent crawled_content = dbb.FetchPageContent(Id);
            if (crawled_content == null)
                return null;
            return crawled_content.GetUncompressedBytes();
        }

        /// <summary>
        /// Order of sources: CompressedContentTemp first, then a cached result held through a
        /// WeakReference, then a fresh load through GetUncompressedBytes. Repeated reads reuse the
        /// bytes until the garbage collector reclaims them, after which the next call reloads. A
        /// weak reference to null reports not alive, so a null result is fetched again on each
        /// call. When CompressedContentStored is false and no temp array exists, the result is
        /// null.
        /// </summary>
        public virtual byte[] GetContentBytes()
        {
            byte[] bytes = CompressedContentTemp;
            if (bytes == null && CompressedContentStored)
            {
                bool load = false;
                if (bytesRef == null || !bytesRef.IsAlive)
                {
                    load = true;
                }
                if (!load)
                {
                    bytes = (byte[])bytesRef.Target;
                    // Target is copied into a strong local before IsAlive is checked again. Once
                    // that local is non-null it stays reachable, and a null Target with a dead
                    // reference forces a reload.
                    if (bytes == null && !bytesRef.IsAlive)
                    {
                        load = true;
                    }
                }
                if (load)
                {
                    bytes = GetUncompressedBytes();
                    bytesRef = new WeakReference(bytes);
                }
            }
            return bytes;
        }

        public virtual string GetContentText()
        {
            byte[] bytes = GetContentBytes();
            return GetContentText(bytes);
        }

        /// <summary>
        /// The value of the body's __VIEWSTATE element; null when there is no body or no such
        /// element.
        /// </summary>
        public virtual string ViewState
        {
            get
            {
                string html = GetContentText();
                if (html == null)
                    return null;
                var dom = new HtmlDocument();
                dom.LoadHtml(html);
                var vsInput = dom.DocumentNode.SelectSingleNode("//*[@id=\"__VIEWSTATE\"]");
                return vsInput != null ? vsInput.GetAttributeValue("value", null) : null;
            }
        }

        /// <summary>
        /// Length in characters of the decoded body; 0 when there is none.
        /// </summary>
        public virtual int HtmlLength
        {
            get
            {
                string html = GetContentText();
                return html != null ? html.Length : 0;
            }
        }

        /// <summary>
        /// Null for a null or empty array. It decodes with CharacterSet, unless none of the BOM,
        /// HTTP or meta charsets was found; in that case UTF-8 is used whatever CharacterSet holds.
        /// </summary>
        public virtual string GetContentText(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
                return null;

            string encoding = CharacterSet;
            if (CharacterSetBom == null && CharacterSetHttp == null && CharacterSetMeta == null)
            {
                encoding = utf8;
            }
            return EncodingHelper.StringFromBytes(bytes, encoding);
        }

        /// <summary>
        /// Decided in order. A null page gives false. An XmlSitemap type gives true. Any other
        /// known type gives false. An Unknown page also needs an OK-like status and a session. A
        /// depth-1 page in a session whose BaseUri path is "/robots.txt" counts as XML. Otherwise
        /// the page needs an XML content type, or an HTML content type with an ".xml" extension.
        /// For example, an Unknown page served as text/html at "/sitemap.xml?x=1" gives true.
        /// </summary>
        public static bool IsSitemap(CrawledPage page)
        {
            if (page == null)
                return false;
            if (page.PageType == EnumPageType.XmlSitemap)
                return true;
            if (page.PageType != EnumPageType.Unknown)
                return false;
            if (!HttpFetcher.IsOKLikeResponse(page.StatusCode))
                return false;
            CrawlingSession crawlingSession = page.Session;
            if (crawlingSession == null)
                return false;
            Uri baseUri = !string.IsNullOrEmpty(crawlingSession.BaseUri) ? new Uri(crawlingSession.BaseUri) : null;
            bool isXml = false;
            if (baseUri != null && baseUri.PathAndQuery == "/robots.txt" && page.CrawlingDepth == 1)
                isXml = true;
            else
            {
                bool ct_is_xml = HttpFetcher.IsContentTypeXml(page.ContentType);
                if (!ct_is_xml && HttpFetcher.IsContentTypeHtml(page.ContentType))
                {
                    string fn_ext = GetPathExtension(page);
                    if (string.Compare(fn_ext, ".xml", StringComparison.InvariantCultureIgnoreCase) == 0)
                        ct_is_xml = true;
                }
                isXml = ct_is_xml;
            }
            return isXml;
        }

        /// <summary>
        /// The query is cut off before the extension is taken, so "/a.xml?b=c.php" gives ".xml"
        /// rather than ".php".
        /// </summary>
        public static string GetPathExtension(CrawledPage page)
        {
            string path = page.Path;
            int qix = path.IndexOf('?');
            if (qix != -1)
                path = path.Substring(0, qix);
            return MyVirtualPathUtility.GetExtension(path);
        }

        /// <summary>
        /// Any page type without a localized string falls back to its enum name.
        /// </summary>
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
            }
            return pageType.ToString();
        }

        /// <summary>
        /// Used by PathDecodedBeautified to find line breaks in a single pass.
        /// </summary>
        private static char[] newLineChars = new char[] { '\r', '\n' };
    }

    /// <summary>
    /// Holds a page body in its own entity. CrawledPage.GetUncompressedBytes loads it by the page
    /// Id and decompresses it on every call. A null or empty CompressedContent gives null without
    /// calling Compression.Decompress.
    /// </summary>
    public class CrawledPageContent
    {
        [Browsable(false)]
        public virtual int Id { get; set; }
        [Browsable(false)]
        public virtual int Session_id { get; set; }

        [Browsable(false)]
        public virtual byte[] CompressedContent { get; set; }

        public virtual byte[] GetUncompressedBytes()
        {
            if (CompressedContent == null || CompressedContent.Length == 0)
                return null;
            return Compression.Decompress(CompressedContent);
        }
    }
}
