/*
 * Kinds of fetched resource; Unknown is 0 and so the default.
 */
namespace BrameVel.Spider.DB.Entities
{
    public enum EnumPageType
    {
        Unknown,
        Page,
        XmlSitemap,
        RobotsTxt,
        Image
    }
}
