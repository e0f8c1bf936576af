/*
 * Kind of fetched item, read through IIndexFollow.PageType; Unknown is the zero default.
 */
namespace BrameVel.Spider.DB.Entities
{
    public enum EnumPageType
    {
        Unknown,
        Page,
        XmlSitemap, 
        RobotsTxt,
        Image,
        NA = Unknown
    }
}
