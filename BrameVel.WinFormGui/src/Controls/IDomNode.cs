/*
 * Exposes a DOM node's XPath and its outer and inner HTML as strings.
 */
namespace BrameVel.WinFormGui.Controls
{
    public interface IDomNode
    {
        string GetXPath();
        string GetOuterHtml();
        string GetInnerHtml();
    }
}
