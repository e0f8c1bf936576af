/*
 * Grid of crawled pages for SuggestionGridPController. It binds a CrawledPage list with an
 * ExportContext, shows count and description text, returns the selected page, and exposes its
 * IDataGridViewExView for export along with a MaxItemsToShow setting. ShowTitle and
 * ShowDescription are write-only.
 */
using System;
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;

namespace BrameVel.WinFormGui.Controls
{
    public interface ISuggestionGridPView : Forms.IView
    {
        SuggestionGridPController ItsController { get; }

        void SortableBind(List<CrawledPage> list, ExportContext context);

        void SetTxtCount(String cntTxt);

        void SetDescription(String descr);

        CrawledPage GetSelectedPage();

        void CopyToClipboard(String text);

        System.Collections.IList GetCrawledPages();

        void ShowMessageNoMuchToExport();

        IDataGridViewExView GetDataGridViewExView();

        int MaxItemsToShow { get; set; }

        bool ShowTitle { set; }

        bool ShowDescription { set; }
    }
}
