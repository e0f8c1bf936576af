/*
 * Lists what the international suggestions controller asks of its window: a tab adapter for each
 * InterSuggEnum value, a summary list, a breakdown, and one grid controller for each check. Every
 * check has its own getter, so the controller reaches each grid through a method and not through a
 * key. Aborted and IsFormDisposed are read-only flags the controller can consult before it calls
 * into the form.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;

namespace BrameVel.WinFormGui.Forms
{
    public interface IInternationalSuggestionsFormView : GuiInterfaces.ICloseView
    {
        /// <summary>
        /// Returns true when user cancels abortable task
        /// </summary>
        bool Aborted { get; }

        /// <summary>
        /// Returns the adapter of the tab that belongs to the given check.
        /// </summary>
        ITabPageAdapter GetTabWrapper(InterSuggEnum suggEnum);

        void BindSummary(ExportContext context, List<ISuggestionSummaryItem> iSummaryList);
        /// <summary>
        /// BindBreakDown takes a list of descriptors, while GraphBreakDown takes a
        /// CountersBreakDownHRefLang object for the chart.
        /// </summary>
        void BindBreakDown(List<BreakDownDescriptor> breakDown);

        void GraphBreakDown(CountersBreakDownHRefLang breakDown);

        /// <summary>
        /// Every getter returns the same SuggestionGridPController type, so every check's grid is
        /// driven through one API.
        /// </summary>
        SuggestionGridPController GetSuggGridWithHRefLang();
        SuggestionGridPController GetSuggGridWithoutHRefLang();
        SuggestionGridPController GetSuggGridNotSelfReferringHRefLang();
        SuggestionGridPController GetSuggGridOnlyOneHRefLang();
        SuggestionGridPController GetSuggGridInconsistentHRefLang();

        SuggestionGridPController GetSuggGridNoIndexWithHRefLang();
        SuggestionGridPController GetSuggGridNonCanonicalWithHRefLang();

        SuggestionGridPController GetSuggGridMissingGenericHRefLang();

        SuggestionGridPController GetSuggGridMissingXDefaultHRefLang();
        SuggestionGridPController GetSuggGridWithUnknownLanguageCodes();
        SuggestionGridPController GetSuggGridWithUnknownCountryCodes();
        SuggestionGridPController GetSuggGridWithUnusualLanguageCountryPairs();
        SuggestionGridPController GetSuggGridHRefLangToOutOfSessionUrls();
        SuggestionGridPController GetSuggGridHRefLangToNonCrawledUrls();
        SuggestionGridPController GetSuggGridHRefLangToNonHtmlPages();
        SuggestionGridPController GetSuggGridHRefLangToNoIndexPages();
        SuggestionGridPController GetSuggGridHRefLangToNonCanonicalPages();
        SuggestionGridPController GetSuggGridHRefLangToHttpIssueUrls();
        SuggestionGridPController GetSuggGridHRefLangToNoReturnTag();
        SuggestionGridPController GetSuggGridXDefaultToCachableRedirect();
        SuggestionGridPController GetSuggGridNonMatchingLanguageDirectives();

        /// <summary>
        /// Fully qualified System.Action, passed to the view to run.
        /// </summary>
        void InvokeAsync(System.Action action);
        ISuggestionSummaryItemBuilder GetSummaryItemBuilder();
        bool IsFormDisposed { get; }

    }
}
