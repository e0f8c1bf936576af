/*
 * Chooses whether and how HTTP requests authenticate; None, being zero, is the default.
 */
namespace BrameVel.Spider
{
    public enum HttpAuthenticationUsage
    {
        None,
        CurrentUser,
        Specify,
        LoggedUser = CurrentUser,
        SpecifiedCredentials = Specify,
        Custom = Specify
    }
}
