/*
 * Supplies tree-node images for a page's status code, for expanded or collapsed folders and for
 * leaves, each returned as an untyped object.
 */
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Controls.SuggTreeStuff
{
    public interface ITreeModelBitmapProvider
    {
        object GetStatusCodeIcon(CrawledPage page);
        object GetFolderIcon(bool expanded);
        object GetLeafIcon();
    }
}
