namespace BrameVel.Spider
{
    /// <summary>
    /// Zero means crawled; every other reason is negative, so the values may share a field with
    /// positive numbers.
    /// </summary>
    public enum NonExploredReason
    {
        Crawled = 0,
        /// <summary>
        /// Waiting in the queue and not fetched yet.
        /// </summary>
        Queued = -1,
        BlockedByRobotsTxt = -2,
        TooDeep = -3,
        OutOfSitemapFolder = -4,
        ExceedingSitemapLimit = -5,
        WithinSpiderTrapPath = -6,
        ExceedingSitemapLocLength = -7,
        OutOfSitemapAuthority = -8,
        /// <summary>
        /// Blocked by a disallow rule set in the crawl options rather than robots.txt.
        /// </summary>
        BlockedByCustomDisallowCrawlOption = -9,
        Success = -10,
        /// <summary>
        /// The values from here to RequestProhibitedByProxy follow the names of
        /// System.Net.WebExceptionStatus.
        /// </summary>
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
        Timeout = -24,
        ProxyNameResolutionFailure = -25,
        UnknownError = -26,
        /// <summary>
        /// Keep new values negative and unique; changing any one changes what is stored.
        /// </summary>
        MessageLengthLimitExceeded = -27,


        /// <summary>
        /// Entrée non trouvée dans le pool de cache
        /// </summary>
        CacheEntryNotFound = -28,

        /// <summary>
        /// La lecture du cache a entraîné une demande non valide.
        /// </summary>
        RequestProhibitedByCachePolicy = -29,

        /// <summary>
        /// This request was not processed since the caching policy prohibited sending the request to proxy, either due to protocol violations or a policy defined in the configuration file.
        /// </summary>
        RequestProhibitedByProxy = -30,
    }
}
