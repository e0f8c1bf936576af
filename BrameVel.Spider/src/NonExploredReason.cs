/*
 * Encodes a URL's exploration outcome as one non-positive integer. Zero means crawled, -1 to -9
 * mean the URL was held back by a crawl rule, and -10 to -30 mirror WebExceptionStatus failures.
 */
namespace BrameVel.Spider
{
    public enum NonExploredReason
    {
        /* these exploration states are considered to be within the 'success' range, i.e. -1 thru -9 and 0 - success */

        Crawled = 0,
        /// <summary>
        /// The first of the held-back states; together with Crawled these count as success.
        /// </summary>
        Queued = -1,
        BlockedByRobotsTxt = -2,
        TooDeep = -3,
        OutOfSitemapFolder = -4,
        ExceedingSitemapLimit = -5,
        WithinSpiderTrapPath = -6,
        ExceedingSitemapLocLength = -7,
        OutOfSitemapAuthority = -8,
        BlockedByCustomDisallowCrawlOption = -9,

        /* these exploration states are error states, these are the WebExceptionStatus enums added to 10 and negated */

        Success = -10,
        NameResolutionFailure = -11,
        ConnectFailure = -12,
        ReceiveFailure = -13,
        SendFailure = -14,
        PipelineFailure = -15,
        RequestCanceled = -16,
        ProtocolError = -17,
        ConnectionClosed = -18,
        TrustFailure = -19,
        SecureChannelFailure = -20,
        ServerProtocolViolation = -21,
        KeepAliveFailure = -22,
        Pending = -23,
        /// <summary>
        /// WebExceptionStatus.Timeout is 14; adding 10 gives 24 and negating gives -24, the value
        /// here.
        /// </summary>
        Timeout = -24,
        ProxyNameResolutionFailure = -25,
        UnknownError = -26,
        MessageLengthLimitExceeded = -27,
        CacheEntryNotFound = -28,
        RequestProhibitedByCachePolicy = -29,
        RequestProhibitedByProxy = -30,

        /// <summary>
        /// Lies past the mapped range, so it is not derived from WebExceptionStatus.
        /// </summary>
        RedirectToExternalUrl = -31,

        /* other names callers use for the values above */

        OutOfSiteMap = OutOfSitemapAuthority,
        ExternalLink = RedirectToExternalUrl,
        None = Crawled,
        ExploredPage = Crawled,
        NotYet = Queued
    }
}
