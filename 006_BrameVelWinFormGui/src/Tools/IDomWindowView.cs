/*
 * Contract for a DOM tool window that shows an XPath-navigable tree for a resource URL. It returns
 * the selected DOM node and its source coordinates, and it reports its disposal and visibility.
 */
using System.Windows.Forms;
using System.Xml.XPath;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.GuiInterfaces;

namespace BrameVel.WinFormGui.Tools
{
    public interface IDomWindowView
    {
        bool IsSomethingDisposed();

        bool IsToolVisible();

        void DisplayDomTree(string resourceUrl, XPathNavigator nav);

        ISourceCoordItem GetSelectedSourceCoordItem();

        IDomNode GetSelectedDomNode();
    }
}
