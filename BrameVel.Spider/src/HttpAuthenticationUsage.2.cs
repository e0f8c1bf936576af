/*
 * HTTP authentication choice; None is explicitly 0, followed by CurrentUser and Specify.
 */
namespace BrameVel.Spider
{
    public enum HttpAuthenticationUsage
    {
        None = 0,
        CurrentUser,
        Specify
    }
}
