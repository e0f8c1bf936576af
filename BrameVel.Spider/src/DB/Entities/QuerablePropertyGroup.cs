/*
 * Display groups for queryable properties; no QuerableProperty member is assigned None (0).
 */
using BrameVel.Spider.Helper;

namespace BrameVel.Spider.DB.Entities
{
    public enum QuerablePropertyGroup
    {
        None = 0,
        MetaData = 1,
        Http = 2,
        Content = 3,
        Links = 4,
        Performances = 5,
        Images = 6,
        Others = 7,
    }
}
