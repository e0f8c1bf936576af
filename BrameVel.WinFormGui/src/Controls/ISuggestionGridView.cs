/*
 * Grid of CrawledPageCounter items, with the same count, description, selection, clipboard and
 * export members as the CrawledPage grid. CountName is a function rather than a string, so the
 * name is produced on demand. SetCriteriaFields takes a mask and a limit.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.BL;

namespace BrameVel.WinFormGui.Controls
{
    public interface ISuggestionGridView : Forms.IView
    {
        void SortableBind(List<CrawledPageCounter> list, ExportContext context);

        void SetTxtCount(String cntTxt);

        void SetDescription(String descr);

        Func<String> CountName { get; set; }

        void SetCountName();

        void SetCriteriaFields(String mask, int limit);

        CrawledPage GetSelectedPage();

        void CopyToClipboard(String text);

        IList GetCrawledPages();

        void ShowMessageNoMuchToExport();

        IDataGridViewExView GetDataGridViewExView();

        int MaxItemsToShow { get; set; }
    }
}
