/*
 * Declares three suggestion views: a grid of crawled pages, a grid of page counters, and a tree of
 * images. Both grids bind a sorted list with an export context and show a count and description.
 * They also cap the items shown, copy text to the clipboard and expose the extended grid view for
 * export.
 */
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.GuiInterfaces;
using System.Collections;
using System.Windows.Forms;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.BL;
using BrameVel.BL.SearchStuff;
using BrameVel.BL.Filters;
using BrameVel.BL.Breakdown;
using BrameVel.BL.Descriptors;

namespace BrameVel.WinFormGui.Controls
{
    #region interfaces

    /// <summary>
    /// Grid of CrawledPage items with a controller and settable title and description visibility.
    /// </summary>
    public interface ISuggestionGridPView
    {
        SuggestionGridPController ItsController { get; }
        void SortableBind(List<CrawledPage> list, BrameVel.WinFormGui.Controls.DataGridViewExStuff.ExportContext context);
        void SetTxtCount(string cntTxt);
        void SetDescription(string descr);
        CrawledPage GetSelectedPage();
        void CopyToClipboard(string text);
        IList GetCrawledPages();
        void ShowMessageNoMuchToExport();
        IDataGridViewExView GetDataGridViewExView();

        int MaxItemsToShow { get; set; }
        bool ShowTitle { set; }
        bool ShowDescription { set; }
    }
    /// <summary>
    /// Grid of CrawledPageCounter items; it has no controller property but has a settable count
    /// name and mask-and-limit criteria fields.
    /// </summary>
    public interface ISuggestionGridView
    {
        void SortableBind(List<CrawledPageCounter> list, BrameVel.WinFormGui.Controls.DataGridViewExStuff.ExportContext context);
        void SetTxtCount(string cntTxt);
        void SetDescription(string descr);
        string CountName { get; set; }
        void SetCountName();
        void SetCriteriaFields(string mask, int limit);
        CrawledPage GetSelectedPage();
        void CopyToClipboard(string text);
        IList GetCrawledPages();
        void ShowMessageNoMuchToExport();
        IDataGridViewExView GetDataGridViewExView();

        int MaxItemsToShow { get; set; }
    }

    /// <summary>
    /// Tree of images grouped by a DistributionBreakdown keyed by string and also graphed as a pie
    /// chart. It selects image nodes from mouse coordinates, shows a context menu, and reports
    /// progress while building its model.
    /// </summary>
    public interface ISuggestionTreeImagesView
    {
        SuggestionTreeImagesController ItsController { get;}
        void SuggestionTree_DataIsReady();
        void DoCreateHandle();
        void SetTxtGroupsText(string text);
        void SetTxtImagesFoundText(string text);
        bool IsDesignMode { get;}
        void SetWaitCursor();
        void BuildModel();
        void SetProgressBarToMaxValue();
        void CreateNewModel();
        void StopBuilder();
        void SetLoadProgressPosition();
        void ElapsedOneLastTime();
        void CopyToClipboard(string text);
        CrawledPage GetSelectedPage(bool alsoInList);
        ImgDescriptor GetSelectedImage();
        void StopPartialProgressIfAny();

        void SetDistributionBreakdown(DistributionBreakdown<string, ImgDescriptor> breakDown);
        void GraphPieChart();

        ImgDescriptor GetAndSelectImageNodeAt(float mouseX, float mouseY);
        void SetMenuItemsVisibility(List<SuggestionTreeImagesController.ContextMenuItem> menuItemList);
        void ShowContextMenu(float mouseX, float mouseY);
        void SelectCurrentSource();
    }
    
    #endregion
}
