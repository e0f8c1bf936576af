/*
 * The metadata calls of the Moz links API; the member name is the last segment of the call's
 * path, "metadata/{call}".
 */
namespace BrameVel.BL.Mozscape
{
    public enum MetadataCall
    {
        last_update,
        next_update
    }
}
