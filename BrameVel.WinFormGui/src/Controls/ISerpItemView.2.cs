/*
 * Declares a view that shows one item built from a title, description and page path, and can be
 * hidden.
 */
using System.Windows.Forms;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Folder;

namespace BrameVel.WinFormGui.Controls
{
    #region interfaces

    public interface ISerpItemView
    {
        void SetContent(string title, string description, string pagePath);
        void SetVisible(bool visible);
    }

    #endregion
}
