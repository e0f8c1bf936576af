/*
 * Names every URL and canonical-tag issue the URL suggestions view can report, and defines what a
 * controller needs from that view. The controller gets one grid controller per issue, or a tree
 * controller for the duplicate-group issues. It looks up each issue's tab adapter by enum value.
 * It then binds the summary list, the breakdown list and the breakdown graph. Grid and tree
 * getters are separate members, so a new issue needs a new enum value, a new getter and a matching
 * tab.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrameVel.BL;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// Members after Unknown take consecutive implicit values, so inserting one mid-list renumbers
    /// every later member: as written, UrlTooLong is 10 and TooManyTokens is 22. Unknown stays 0,
    /// the default of an unset field.
    /// </summary>
    public enum UrlSuggEnum
    {
        Unknown = 0,
// RULE: NOMIX_CAN2

        CanonicalAndHttpIssue,
// RULE: NOMIX_CAN10

        CanonicalAndNonHtml,
// RULE: NOMIX_CAN9

        CanonicalizedToNoIndexPages,
// RULE: NOMIX_CAN11

        CanonicalizedToHttpIssueUrls,
// RULE: NOMIX_CAN4

        CanonicalizedToNonHtmlPages,
// RULE: NOMIX_CAN1

        CanonicalizedToNonCanonicalPages,
// RULE: NOMIX_CAN3

        CanonicalizedToNonCrawledUrls,
// RULE: NOMIX_CAN12

        CanonicalizedToOutOfSessionUrls,
// RULE: NOMIX_CAN7

        CanonicalAndNoIndex,
// RULE: NOMIX_URL1

        UrlTooLong,
// RULE: NOMIX_URL2

        UrlTooDeep,
// RULE: NOMIX_URL3

        QsTooManyParams,
// RULE: NOMIX_URL4

        EncodedPath,
// RULE: NOMIX_URL5

        EncodedFileName,
// RULE: LC_URL1

        UpperCaseFileName,
// RULE: CAN1

        CanonicalMissing,
        CanonicalNotMatchingPath,
        CanonicalNotMatchingPathCasingOnly,
        CanonicalDuplicated,
        CanonicalDuplicatedCI,
// RULE LC_URL2

        UrlsDuplicatedCI,
// RULE: NOMIX_URL6

        TooManyTokens,
    }
    public interface IUrlSuggestionsFormView : ITabFormView, GuiInterfaces.ICloseView
    {
        bool Aborted { get; }
        /// <summary>
        /// Returns the tab adapter for one issue, keyed by the same enum value the controller uses
        /// for that issue's grid or tree.
        /// </summary>
        ITabPageAdapter GetTabWrapper(UrlSuggEnum suggEnum);
        SuggestionGridPController GetSuggGridCanonicalAndNoIndex();
        SuggestionGridPController GetSuggGridCanonicalizedToNoIndexPages();
        SuggestionGridPController GetSuggGridCanonicalizedToHttpIssueUrls();
        SuggestionGridPController GetSuggGridCanonicalizedToNonHtmlPages();
        SuggestionGridPController GetSuggGridCanonicalizedToNonCanonicalPages();
        SuggestionGridPController GetSuggGridCanonicalizedToNonCrawledUrls();
        SuggestionGridPController GetSuggGridCanonicalizedToOutOfSessionUrls();
        SuggestionGridController GetSuggGridUrlTooLong();
        SuggestionGridController GetSuggGridUrlTooDeep();
        SuggestionGridPController GetSuggGridEncodedPath();
        SuggestionGridPController GetSuggGridEncodedFileName();
        SuggestionGridPController GetSuggGridUpperCaseFileName();
        SuggestionGridController GetSuggGridQsTooManyParams();
        SuggestionGridPController GetSuggGridCanonicalMissing();
        SuggestionGridPController GetSuggGridCanonicalNotMatchingPath();
        SuggestionGridPController GetSuggGridCanonicalNotMatchingPathCasingOnly();
        /// <summary>
        /// The three duplicate-related issues get tree controllers rather than grids.
        /// </summary>
        SuggestionTreeController GetSuggTreeCanonicalDupes();
        SuggestionTreeController GetSuggTreeCanonicalDupesCI();
        SuggestionTreeController GetSuggTreeUrlsDupesCI();
        SuggestionGridController GetSuggGridTooManyTokens();
        ISuggestionSummaryItemBuilder GetSummaryItemBuilder();
        /// <summary>
        /// Its signature matches Comparison&lt;RepDescr&lt;UrlSuggEnum&gt;&gt;, so it can be handed
        /// to List&lt;T&gt;.Sort to order report descriptors.
        /// </summary>
        int myComp(RepDescr<UrlSuggEnum> x,RepDescr<UrlSuggEnum> y);
        void BindSummary(ExportContext context, List<ISuggestionSummaryItem> iSummaryList);
        void BindBreakDown(List<BreakDownDescriptor> breakDownList);
        void GraphBreakDown(CountersBreakDown breakDown);
        void InvokeAsync(Action action);
    }
}
