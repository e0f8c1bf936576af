/*
 * Defines the view for the analytics-code suggestions form. It hands out one
 * SuggestionGridPController per category and a tab wrapper for any GASuggEnum value. Computed
 * results go back to the view through the summary, breakdown, graph and code-count binding
 * methods.
 */
using System.Collections.Generic;
using BrameVel.BL;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;

namespace BrameVel.WinFormGui.Forms
{
    public interface IGASuggestionsFormView : ITabFormView, GuiInterfaces.ICloseView, IView
    {
        bool Aborted { get; }

        /// <summary>
        /// The tab wrapper is looked up by GASuggEnum, so each category the caller passes needs a
        /// tab that the view can return.
        /// </summary>
        ITabPageAdapter GetTabWrapper(GASuggEnum suggEnum);

        SuggestionGridPController GetSuggGridWithGACode();

        SuggestionGridPController GetSuggGridMissingGACode();

        SuggestionGridPController GetSuggGridRepeatedGACode();

        SuggestionGridPController GetSuggGridMultipleGACode();

        SuggestionGridPController GetSuggGridGlobalSiteTagCode();
        SuggestionGridPController GetSuggGridOldAnalyticsJsCode();
        SuggestionGridPController GetSuggGridOldGaJsCode();

        SuggestionGridPController GetSuggGridHavingSynchScript();

        SuggestionGridPController GetSuggGridWithGACustomVars();

        SuggestionGridPController GetSuggGridHavingUrchinCode();

        SuggestionGridPController GetSuggGridWithGtmCode();

        SuggestionGridPController GetSuggGridWithoutGtmCode();

        SuggestionGridPController GetSuggGridNoGaAndNoGtm();

        SuggestionGridPController GetSuggGridBothGaAndGtm();

        /// <summary>
        /// BindSummary takes ISuggestionSummaryItem objects, and the view also supplies an
        /// ISuggestionSummaryItemBuilder.
        /// </summary>
        ISuggestionSummaryItemBuilder GetSummaryItemBuilder();

        void BindSummary(ExportContext context, List<ISuggestionSummaryItem> iSummaryList);

        void BindBreakDown(List<BreakDownDescriptor> breakDownList);

        /// <summary>
        /// This method takes CountersBreakDownGA, while the HTML suggestions form takes
        /// CountersBreakDown.
        /// </summary>
        void GraphBreakDown(CountersBreakDownGA breakDown);
        /// <summary>
        /// The code counts come with their own ExportContext, in the same way as the summary.
        /// </summary>
        void BindCodes(List<CodeCounter> codes, ExportContext exportContext);
    }
}
