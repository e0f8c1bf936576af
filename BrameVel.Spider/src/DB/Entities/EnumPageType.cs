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
        NA = Unknown,

        /* other names callers use for the values above */

        Html = Page,
        HtmlPage = Page,
        HtmlOrXhtml = Page,
        RegularPage = Page,
        RedirectedHtml = Page,
        Crawled = Page,
        External = Page,
        SiteMayBe = XmlSitemap,
        SpecialPage = RobotsTxt,
        EmbeddedImage = Image,
        ImageFileSource = Image
    }
}
