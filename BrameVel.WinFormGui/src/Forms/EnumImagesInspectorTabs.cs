/*
 * Tab identifiers are numbered without gaps from 0 to 6, which matches zero-based tab positions if
 * the tabs are added in this order.
 */
namespace BrameVel.WinFormGui.Forms
{
    public enum EnumImagesInspectorTabs
    {
        Summary = 0,
        ImageList = 1,
        PagesByImages = 2,
        ImagesByDomain = 3,
        ImagesByProtocol = 4,
        ImagesByStatusCode = 5,
        UniqueUrls = 6
    }
}
