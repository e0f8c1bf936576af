/*
 * Classifies a redirect outcome, as reported by IPageFetcher.RedirectIssue; NoRedirection, being
 * zero, is the default.
 */
namespace BrameVel.Spider
{
    public enum RedirectionIssue
    {
        NoRedirection,
        ValidRedirection,
        InvalidLocationValue,
        OutOfAuthorityDomain,
        BlockedByRobotsTxt,
        AlreadyVisited,
        AlreadyVisiting,
        AlreadyQueued,
        NotRedirected = NoRedirection
    }
}
