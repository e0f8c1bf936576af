/*
 * Link suggestion tree contract for SuggestionTreeLinksController. The view builds and loads a
 * model with progress, takes its distribution from a LinkFinder, and shows it as a pie chart set
 * up by PieChartParameters keyed by string. The duplicate value name, the empty text and the
 * selection state come from supplied functions rather than fixed values. Export goes through
 * GetRows2Export, GetColumns and CreateDataBoundColumnExporter for ISuggNodeLink, together with
 * the form handle and the owner views.
 */
using System;
using System.Collections.Generic;
using BrameVel.WinFormGui.Controls.BreakDownPie;
using BrameVel.BL.Links;
using BrameVel.Spider.DB.Entities;
using BrameVel.BL.Helpers;
using BrameVel.Spider.Links;
using BrameVel.Spider;
using BrameVel.BL;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;

namespace BrameVel.WinFormGui.Controls
{
    public interface ISuggestionTreeLinksView : Forms.IView
    {
        SuggestionTreeLinksController ItsController { get; }

        void SuggestionTree_DataIsReady();

        void SetPieChartParameters(PieChartParameters<String, LinkDescriptor> pieChartParams);
        void SetPieChartLegendVisibility(bool visible);

        void DoCreateHandle();

        void SetTxtGroupsText(String text);

        void SetTxtLinksFoundText(String text);


        bool IsDesignMode { get; }

        void PieChartVisibility(bool visible);

        void SetWaitCursor();

        void BuildModel();

        void SetProgressBarToMaxValue();

        void CreateNewModel();

        void StopBuilder();

        void SetLoadProgressPosition();

        void ElapsedOneLastTime();

        void CopyToClipboard(string text);

        CrawledPage GetSelectedPage(Boolean track);

        LinkDescriptor GetSelectedLink();

        void StopPartialProgressIfAny();

        void SetAllColumnsVisibility();

        void SetDupValueName(Func<string> dupValueNameFunc);

        void SetEmptyTextFuncText(Func<string> emptyTextFunc);

        void SetIsSelectedFunc(Func<bool> isSelectedFunc);

        void PrepareIfNeeded();

        void TakeDistributionBreakdown(LinkFinder linkFinder);

        void GraphPieChart();

        string GetSelectedKey();

        ICollection<ISuggNodeLink> GetRows2Export();

        IEnumerable<IColumnWrapper> GetColumns();

        IColumnExporter<ISuggNodeLink> CreateDataBoundColumnExporter(IColumnWrapper col);

        IntPtr GetFormHandle();

        Object GetOwnerView();

        Object GetOwnerParentView();
    }
}
