/*
 * A DOM tree window built from an XPathNavigator for a resource URL; it reports the selected node
 * and source coordinates, copies text, and tells whether it is disposed or visible.
 */
using System.Xml.XPath;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;

namespace BrameVel.WinFormGui.Tools
{
    public interface IDomWindowView : Forms.IView
    {
        bool IsSomethingDisposed();
        bool IsToolVisible();
        void DisplayDomTree(string resourceUrl, XPathNavigator nav);
        
        ISourceCoordItem GetSelectedSourceCoordItem();
        IDomNode GetSelectedDomNode();

        void CopyToClipboard(string text);
    }
}
