/*
 * Where on a page a link sits, numbered explicitly from 0 to 7.
 */
namespace BrameVel.Spider.Links
{
    public enum EnumLinkType
    {
        Unknown = 0,
        Content = 1,
        Navigation = 2,
        Header = 3,
        Footer = 4,
        Sidebar = 5,
        Signature = 6,
        Comment = 7
    }
}
