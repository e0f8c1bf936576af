/*
 * Declares the tree of crawled pages. Each ICrawlNode pairs a CrawledPage with a settable folder.
 * ISiteTreeView gives SiteTreeController what it needs to build the model under authority nodes,
 * bind it, select nodes, and show context menus and dialogs.
 */
using System;
using System.Collections.Generic;

using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.BL;
using BrameVel.WinFormGui.Helpers;
using BrameVel.Spider.Folder;

using BrameVel.WinFormGui.ObjectModel;
using Aga.Controls.Tree;
using BrameVel.Spider.DB;
using BrameVel.BL.SearchStuff;

namespace BrameVel.WinFormGui.Controls
{
    #region Interfaces

    public interface ICrawlNode
    {
        CrawledPage Page { get;}
        FolderDescriptor Folder { get; set; }

    }

    public interface ISiteTreeView
    {
        SiteTreeController Controller { get; set;}
        void CreateNewModel();
        ICrawlNode AddAuthorityNodeToModel(string AddNodeToModel);
        void AppendCrawledPageTreeNodeAdv(ICrawlNode authNode, CrawledPage page, Dictionary<string, ICrawlNode> dic, string pageKey);
        void BindModelInUI();
        void AppendCrawledPage(List<CrawledPage> pages);
        void EnableProcessEvents();
        void SelectNodeByPagePath(ICrawlNode crawlNode);
        ICrawlNode CreateNode(CrawledPage nPage, CrawledPage page, string pathKey, string text);
        void AddNodeToNode(ICrawlNode parent, ICrawlNode child);
        /// <summary>
        /// resList and searchCriteria are passed by ref, so the view can replace both.
        /// </summary>
        void GetFindPageDialogOutputs(ICollection<CrawledPage> pagesList, ref ICollection<CrawledPage> resList, ref SearchPageCriteria searchCriteria);
        ICrawlNode GetSelectedNode();
        void CopyToClipboard(string text);
        void ShowShotTakerDialog(Uri pageUri);
        /// <summary>
        /// These map mouse coordinates to a node and select it. GetAndSelectPageNodeAt returns the
        /// node's page, and GetAndSelectFolderNodeAt returns its folder descriptor.
        /// </summary>
        CrawledPage GetAndSelectPageNodeAt(float mouseX, float mouseY);
        FolderDescriptor GetAndSelectFolderNodeAt(float mouseX, float mouseY);
        void SetMenuItemsVisibility(List<SiteTreeController.ContextMenuItem> menuItemList);
        void ShowContextMenu(float mouseX, float mouseY);
        bool ShowProgressiveAsDefault { get; set; }

        /// <summary>
        /// Resume takes an optional percentage that defaults to null.
        /// </summary>
        void SafeTreeResume(double? percentage = null);
        void SafeTreeSuspend();
        void LoadCompleted();
    }


    #endregion

}
