/*
 * Contract for the sitemap builder window. Pages appear both in a grid and in a tree. The
 * controller binds a tree model that BuildIndexTreeModel produces, and it can keep the grid and
 * tree selections matched through SelectPageOnGrid, SelectNodeByPagePath and
 * GetSelectedPageOnTree. Last, it collects the checked pages together with the chosen
 * XmlSitemapExportOptions.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL.XmlSitemaps;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Forms
{
    public interface ISitemapCreateView : GuiInterfaces.ICloseView
    {
        void AuthGridSortableBind(List<SitemapCreateController.ModelAndDic> data, String startAuth);
        /// <summary>
        /// Maps a grid row index back to its ModelAndDic entry.
        /// </summary>
        SitemapCreateController.ModelAndDic GetModel(int rowIndex);
        XmlSitemapExportOptions GetSitemapOptions();
        /// <summary>
        /// With skipNonCanonical set, the caller asks for non-canonical pages to be left out of the
        /// returned list.
        /// </summary>
        List<CrawledPage> GetCheckedPages(bool skipNonCanonical);

        void DataGridSortableBind(List<CrawledPage> pages);
        void SetSelectedPagesText(String text);
        CrawledPage GetCurrentPage();
        void SelectNodeByPagePath(ICrawlNode obj);

        void BindTreeToModel(Object model);

        SitemapCreateController.ModelAndDic BuildIndexTreeModel(String auth, List<CrawledPage> pagesList);
        void SelectPageOnGrid(CrawledPage page);
        CrawledPage GetSelectedPageOnTree();
        ISessionHeadDescriptorView GetSessionHeadDescriptorView();

        IXmlSitemapExportOptionsUIView GetXmlSitemapExportOptionsUIView();

        bool ProcessEvents { get; set; }

        object GetFormAsObject();
        object GetParentWindow();
        ICommonUIHelper GetUIHelper();
    }
}
