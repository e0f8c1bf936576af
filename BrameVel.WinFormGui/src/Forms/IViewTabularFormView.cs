/*
 * Gives the tabular view's controller the grid, sub-views and selection it needs. The controller
 * resets and initialises the grid, then binds a sortable page collection with an export context.
 * It then reads the selected page or pages back and moves the selection by page path.
 */
using System.Collections.Generic;
using BrameVel.BL.XmlSitemaps;
using BrameVel.WinFormGui.Helpers;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.BL.SearchStuff;

namespace BrameVel.WinFormGui.Forms
{
    public interface IViewTabularFormView : GuiInterfaces.ICloseView
    {
        ISessionHeadDescriptorView GetSessionHeadDescriptorView();
        IDataGridViewExView GetDataGridViewExView();
        IViewSwitcher GetViewSwitcherView();
        void SetViewSwitcherVisibility(bool visible);
        CrawledPage GetSelectedPage();
        List<CrawledPage> GetSelectedPages();
        XmlSitemapExportOptions GetSitemapExportOptions();
        object GetFormAsObject();
        object GetParentWindow();
        ICommonUIHelper GetUIHelper();
        void GridReset();
        void GridInit();
        void GridSortableBind(ICollection<CrawledPage> pagesList, ExportContext context);
        void SetPreferredSiteProperty(string baseUri);
        void LoadUIOnDataReady(bool hasFilter, string flt);
        void SelectNodeByPagePath(string pagePath);
        CrawledPage GetPageByPagePath(string pagePath);
        /// <summary>
        /// The caller passes the full page list; the matches and the criteria used come back
        /// through the two ref parameters.
        /// </summary>
        void GetFindPageDialogOutputs(ICollection<CrawledPage> pagesList,
            ref ICollection<CrawledPage> resList,
            ref SearchPageCriteria searchCriteria);
        void CopyToClipboard(string text);
    }
}
