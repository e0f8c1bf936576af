/*
 * Lists the four value kinds a queryable property can take: string, long, int and bool.
 */
namespace BrameVel.BL.Filters
{
    public enum QuerablePropertyType
    {
        String,
        Long,
        Int,
        Bool
    }
}
