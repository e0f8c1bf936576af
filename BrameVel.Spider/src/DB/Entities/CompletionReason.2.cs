namespace BrameVel.Spider.DB.Entities
{
    /// <summary>
    /// Reason of the end of a crawling session
    /// </summary>
    public enum CompletionReason
    {
        /// <summary>
        /// Unknown is the default value of zero.
        /// </summary>
        Unknown,
        /// <summary>
        /// The session is still running.
        /// </summary>
        NotYetCompleted,
        BlockedByRobotsTxt,
        StoppedByUser,
        QueueCompleted,
        MaximumPagesLimitReached,
        MaximumTimeLimitReached,
        /// <summary>
        /// Ended after the server kept returning errors.
        /// </summary>
        RepeatedServerError,
        UnexpectedException,
        InsufficientMemoryDetected,
        UnexpectedRobotsTxtStatusCode,
        /// <summary>
        /// The robots.txt download failed, ending the session before crawling.
        /// </summary>
        UnexpectedRobotsTxtDownloadError
    }
}
