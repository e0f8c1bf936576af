/*
 * A tree node that carries a crawled page, set once at construction, along with an icon and a
 * folder that can be assigned later, for use with the Aga tree control.
 */
#region Using Directives
using System.Drawing;
using Aga.Controls.Tree;
using BrameVel.Spider.DB.Entities;
#endregion

namespace BrameVel.WinFormGui.Controls
{
    public class CrawlNode : Node
    {
        private string auth;

        public CrawlNode(CrawledPage page, string auth = null)
        {
            Page = page;
            this.auth = auth;
        }

        public CrawledPage Page { get; private set; }
        public Bitmap Icon { get; set; }
        public FolderDescriptor Folder { get; set; }
    }
}
