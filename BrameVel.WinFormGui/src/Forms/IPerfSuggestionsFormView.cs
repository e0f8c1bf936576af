/*
 * Contract for the performance suggestions window: a tab adapter for each PerfSuggEnum value, one
 * grid getter for each check, a summary item builder and a summary binder. Most getters return
 * SuggestionGridController, but GetSuggGridMetaCharset returns SuggestionGridPController, so that
 * grid is driven through the other controller type.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;

namespace BrameVel.WinFormGui.Forms
{
    public interface IPerfSuggestionsFormView : GuiInterfaces.ICloseView, IView
    {
        /// <summary>
        /// Returns true when user cancels abortable task
        /// </summary>
        bool Aborted { get; }
        ITabPageAdapter GetTabWrapper(PerfSuggEnum suggEnum);

        SuggestionGridController GetSuggGridPageSize();
        SuggestionGridController GetSuggGridFetchTime();
        SuggestionGridController GetSuggGridTTFB();
        SuggestionGridPController GetSuggGridMetaCharset();
        SuggestionGridController GetSuggGridViewStateSize();
        SuggestionGridController GetSuggGridPageImages();
        SuggestionGridController GetSuggGridNestedTables();
        SuggestionGridController GetSuggGridDomDepth();
        SuggestionGridController GetSuggGridDomElements();
        
        /// <summary>
        /// Scripts and styles each have three checks: more-than, blocking and duplicate.
        /// </summary>
        SuggestionGridController GetSuggGridScriptsMoreThan();
        SuggestionGridController GetSuggGridBlockingScripts();
        SuggestionGridController GetSuggGridDuplicateScripts();

        SuggestionGridController GetSuggGridStylesMoreThan();
        SuggestionGridController GetSuggGridBlockingStyles();
        SuggestionGridController GetSuggGridDuplicateStyles();

        /// <summary>
        /// Returns the builder; BindSummary then takes a list of ISuggestionSummaryItem values with
        /// their ExportContext.
        /// </summary>
        ISuggestionSummaryItemBuilder GetSummaryItemBuilder();

        void BindSummary(ExportContext context, List<ISuggestionSummaryItem> iSummaryList);
        void InvokeAsync(Action action);
    }
}
