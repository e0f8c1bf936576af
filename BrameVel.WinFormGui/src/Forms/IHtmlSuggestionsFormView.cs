/*
 * Defines the view for the HTML-tag suggestions form. For each HtmlSuggEnum category it returns
 * either a flat grid controller or a tree controller, and results come back through the summary,
 * breakdown and graph binding methods. GetPixelsWidth and GetDescrFittingLines let the caller
 * measure text through the view itself.
 */
using System.Collections.Generic;
using BrameVel.BL;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Forms
{
    public interface IHtmlSuggestionsFormView : ITabFormView, GuiInterfaces.ICloseView, IView
    {
        bool Aborted { get; }

        int GetPixelsWidth(string text);

        int GetDescrFittingLines(string text);

        /// <summary>
        /// The tab wrapper is looked up by HtmlSuggEnum, so each category the caller passes needs a
        /// tab that the view can return.
        /// </summary>
        ITabPageAdapter GetTabWrapper(HtmlSuggEnum suggEnum);

        SuggestionGridPController GetSuggGridMissingTitle();

        SuggestionGridPController GetSuggGridMissingDescr();

        SuggestionTreeController GetSuggTreeTitleDupes();

        SuggestionTreeController GetSuggTreeTitleDupesCan();

        SuggestionTreeController GetSuggTreeShortTitles();

        SuggestionTreeController GetSuggTreeLongTitles();

        SuggestionTreeController GetSuggTreeNonInfoTitles();

        SuggestionTreeController GetSuggTreeDescrDupes();

        SuggestionTreeController GetSuggTreeDescrDupesCan();

        SuggestionTreeController GetSuggTreeShortDescrs();

        SuggestionTreeController GetSuggTreeLongDescrs();

        SuggestionTreeController GetSuggTreeWideTitles();

        SuggestionTreeController GetSuggTreeTooManyWords();

        SuggestionTreeController GetSuggTreeTruncatedDescrs();

        /// <summary>
        /// Missing H1 uses SuggestionGridPController, but multiple H1 uses
        /// SuggestionGridController, a different type, so callers must handle the two grids
        /// separately.
        /// </summary>
        SuggestionGridPController GetSuggGridMissingH1();

        SuggestionGridController GetSuggGridMultipleH1();

        SuggestionTreeController GetSuggTreeFirstH1Dupes();

        SuggestionTreeController GetSuggTreeFirstH1DupesCan();

        ISuggestionSummaryItemBuilder GetSummaryItemBuilder();

        /// <summary>
        /// Compares two RepDescr&lt;HtmlSuggEnum&gt; values and returns an int, which is the shape
        /// a Comparison delegate for List.Sort needs: negative, zero or positive.
        /// </summary>
        int myComp(RepDescr<HtmlSuggEnum> x, RepDescr<HtmlSuggEnum> y);

        void BindSummary(ExportContext context, List<ISuggestionSummaryItem> iSummaryList);

        void BindBreakDown(List<BreakDownDescriptor> breakDownList);

        /// <summary>
        /// This method takes CountersBreakDown, while the analytics-code form takes
        /// CountersBreakDownGA.
        /// </summary>
        void GraphBreakDown(CountersBreakDown breakDown);
    }
}
