/*
 * Declares a node of a parsed HTML document that can report its XPath and its outer and inner
 * HTML.
 */
using System.Windows.Forms;
using BrameVel.BL;
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.ObjectModel;
using HtmlAgilityPack;
using System.Xml.XPath;
using BrameVel.WinFormGui.Classes;
using BrameVel.WinFormGui.Interfaces;

namespace BrameVel.WinFormGui.Controls
{
    #region interfaces

    public interface IDomNode
    {
        string GetXPath();
        string GetOuterHtml();
        string GetInnerHtml();
    }

    #endregion
}
