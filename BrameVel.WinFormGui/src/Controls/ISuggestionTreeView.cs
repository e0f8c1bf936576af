/*
 * Suggestion tree contract that hands out its own ISuggestionTreeModelBuilder, shows progress
 * through an ITextProgressBarView, and switches between wait and default cursors. Tree updates go
 * through separate SafeTreeSuspend, SafeTreeBind and SafeTreeResume members, and
 * SelectAndExpandFirst picks the first node. The ShowTopItem flags match the words, width and
 * lines values that ISuggNode carries, and the export members return ISuggNode rows and exporters.
 */
using System;
using System.Collections.Generic;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;

namespace BrameVel.WinFormGui.Controls
{
    public interface ISuggestionTreeView
    {
        void SetColumnVisibilities();

        CrawledPage GetSelectedPage();

        CrawledPage GetSelectedPage(Boolean alsoInList);

        void CopyToClipboard(string text);

        ITextProgressBarView GetTextProgressBarView();

        void SetWaitCursor();
        void SetDefaultCursor();

        Boolean IsFormHandleCreated { get; }

        void ProgressVisible(bool visible);

        void SetItemText(String txt);
        void SetItemCount(String txt);
        void SetAffectedPages(String txt);

        void SetColName(Func<String> dupValueNameFunc);

        void SetCriteriaFields(String text);

        ISuggestionTreeModelBuilder CreateModelBuilder();

        Boolean ShowTopItemWords { get; set; }
        Boolean ShowTopItemWidth { get; set; }
        Boolean ShowTopItemLines { get; set; }

        void SafeTreeSuspend();

        void SafeTreeBind();

        void SafeTreeResume();

        void SelectAndExpandFirst();

        int GetProgressValue();

        string GetSelectedKey();

        ICollection<ISuggNode> GetRows2Export();

        IEnumerable<IColumnWrapper> GetColumns();

        IColumnExporter<ISuggNode> CreateDataBoundColumnExporter(IColumnWrapper col);

        IntPtr GetFormHandle();

        Object GetOwnerView();

        Object GetOwnerParentView();
    }
}
