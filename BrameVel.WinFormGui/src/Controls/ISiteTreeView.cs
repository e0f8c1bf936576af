/*
 * Site tree contract. The controller creates a model, adds authority nodes, and appends crawled
 * pages under them through a caller-supplied dictionary from key to node, then binds the model to
 * the UI. Float mouse coordinates pick a page or folder node and place the context menu, whose
 * item visibility is set beforehand. SafeTreeSuspend and SafeTreeResume form a pair, with the
 * resume taking an optional percentage, and LoadCompleted ends loading.
 */
using System;
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;
using BrameVel.BL.SearchStuff;
using BrameVel.Spider.Folder;

namespace BrameVel.WinFormGui.Controls
{
    public interface ISiteTreeView
    {
        SiteTreeController Controller { get; set; }

        void CreateNewModel();

        ICrawlNode AddAuthorityNodeToModel(String AddNodeToModel);

        void AppendCrawledPageTreeNodeAdv(ICrawlNode authNode, CrawledPage page, Dictionary<String, ICrawlNode> dic, String pageKey);

        void BindModelInUI();

        void AppendCrawledPage(List<CrawledPage> pages);

        void EnableProcessEvents();

        void SelectNodeByPagePath(ICrawlNode crawlNode);

        ICrawlNode CreateNode(CrawledPage nPage, CrawledPage page, String pathKey, String text);

        void AddNodeToNode(ICrawlNode parent, ICrawlNode child);

        /// <summary>
        /// resList and searchCriteria are ref parameters, so the dialog may replace the caller's
        /// variables with its results.
        /// </summary>
        void GetFindPageDialogOutputs(ICollection<CrawledPage> pagesList, ref ICollection<CrawledPage> resList, ref SearchPageCriteria searchCriteria);

        ICrawlNode GetSelectedNode();

        void CopyToClipboard(String text);

        void ShowShotTakerDialog(Uri pageUri);

        CrawledPage GetAndSelectPageNodeAt(float mouseX, float mouseY);

        FolderDescriptor GetAndSelectFolderNodeAt(float mouseX, float mouseY);

        void SetMenuItemsVisibility(List<SiteTreeController.ContextMenuItem> menuItemList);

        void ShowContextMenu(float mouseX, float mouseY);

        bool ShowProgressiveAsDefault { get; set; }

        void SafeTreeResume(double? percentage = null);

        void SafeTreeSuspend();

        void LoadCompleted();
    }
}
