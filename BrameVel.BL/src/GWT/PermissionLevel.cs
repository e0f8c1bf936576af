/*
 * The user's permission on a Search Console property; the member names are the strings the API
 * returns.
 */
namespace BrameVel.BL.GWT
{
    public enum PermissionLevel
    {
        siteOwner,
        siteFullUser,
        siteRestrictedUser,
        siteUnverifiedUser
    }
}
