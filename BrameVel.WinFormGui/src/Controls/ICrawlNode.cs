/*
 * A crawl-tree node that exposes its crawled page as read-only and its folder descriptor as
 * settable.
 */
using BrameVel.BL.Descriptors;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Folder;
using System.Windows.Forms;


namespace BrameVel.WinFormGui.Controls
{
  public interface ICrawlNode
  {
    CrawledPage Page { get; }
    FolderDescriptor Folder { get; set; }
  }
}
