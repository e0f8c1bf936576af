/*
 * Event data carrying a crawled page and an optional folder, both fixed at construction. Either
 * may be null.
 */
#region Using Directives
using System;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Folder;
#endregion

namespace BrameVel.Spider.Events
{
    public class CrawledPageEventArgs : EventArgs
    {
        public CrawledPage Page { get; private set; }
        public FolderDescriptor Folder { get; private set; }
        public CrawledPageEventArgs(CrawledPage page, FolderDescriptor folder = null)
        {
            Page = page;
            Folder = folder;
        }
    }
}
