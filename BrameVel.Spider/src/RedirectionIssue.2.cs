/*
 * Outcome of a redirect check; NoRedirection is 0, so an unset value reads as no redirection.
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
        
        AlreadyVisited    
    }
}
