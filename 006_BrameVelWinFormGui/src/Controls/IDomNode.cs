/*
 * Lets a DOM node report its XPath, outer HTML and inner HTML.
 */
namespace BrameVel.WinFormGui.Controls {
    public interface IDomNode {
        string GetXPath();

        string GetOuterHtml();

        string GetInnerHtml();
    }
}
