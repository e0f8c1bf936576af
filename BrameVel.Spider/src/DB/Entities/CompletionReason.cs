/*
 * Why a crawling session ended. Unknown is the zero default, NotYetCompleted marks a session still
 * running, and the rest cover user stops, limits, errors and robots.txt failures.
 */
namespace BrameVel.Spider.DB.Entities
{
    public enum CompletionReason 
    {
        Unknown,
        NotYetCompleted,
        BlockedByRobotsTxt,
        StoppedByUser,
        QueueCompleted,
        MaximumPagesLimitReached,
        MaximumTimeLimitReached,
        RepeatedServerError,
        UnexpectedException,
        InsufficientMemoryDetected,
        UnexpectedRobotsTxtStatusCode,
        UnexpectedRobotsTxtDownloadError,
        /// <summary>
        /// The crawl could not start from the parameters it was given.
        /// </summary>
        InvalidStartUpParameters,
        /// <summary>
        /// A stop that ends the session as a failure.
        /// </summary>
        StoppedAware,

        /* other names callers use for the values above */

        Stopped = StoppedByUser,
        UserStopped = StoppedByUser,
        UrlQueueRanDry = QueueCompleted,
        LimitedOnUrlNumber = MaximumPagesLimitReached,
        Faulted = UnexpectedException,
        InsufficientMemory = InsufficientMemoryDetected,
        RobotTxtUnexpectedStatusCode = UnexpectedRobotsTxtStatusCode,
        RobotTxtUnexpectedDownloadError = UnexpectedRobotsTxtDownloadError,
        NotStarted = Unknown,
        Interrupted = NotYetCompleted,
        LimitedOnRequestsPerSecond = MaximumTimeLimitReached,
        PauseNotAllowedByServer = RepeatedServerError,
        BannedUserAgent = BlockedByRobotsTxt,
        ThePageCannotBeOpened = UnexpectedRobotsTxtStatusCode,
        NoInternetConnection = UnexpectedRobotsTxtDownloadError,
        UnableToAccessSite = UnexpectedRobotsTxtDownloadError
    }
}
