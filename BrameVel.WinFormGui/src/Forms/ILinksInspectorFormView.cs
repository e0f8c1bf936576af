/*
 * Contract between the links inspector controller and its window. The user's input comes out
 * through UrlToMatchText and GetSelectedMatchType. LoadUIOnDataReady receives a LinkFinder and a
 * count of non-matching pages, and linkFinder_PercentageChanged has the (sender, args) event shape
 * for that finder's progress. Results go to the grid, to the matching and non-matching suggestion
 * grids, to suggestion trees, and to pie breakdowns keyed by root domain, host name, anchor text,
 * link type, follow/nofollow and CanPassPR.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL;
using BrameVel.BL.Breakdown;
using BrameVel.BL.Links;
using BrameVel.Spider.Links;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Controls.BreakDownPie;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;

namespace BrameVel.WinFormGui.Forms
{
    public interface ILinksInspectorFormView : GuiInterfaces.ICloseView, IView
    {
        /// <summary>
        /// Gets the EnumMatchType selected
        /// </summary>
        EnumMatchType GetSelectedMatchType();

        LinkDescriptor GetSelectedItem();
        void CopyToClipboard(String text);
        /// <summary>
        /// Has the (sender, args) event-handler shape, so it can be attached directly to a progress
        /// event carrying LinkFinderProgressionEventArgs.
        /// </summary>
        void linkFinder_PercentageChanged(object sender, LinkFinderProgressionEventArgs e);

        /// <summary>
        /// Indicates whether the current task has been aborted through calling up the AbortableBackgroundWorker.CancelAsync() method.
        /// </summary>
        bool FormAborted { get; }

        /// <summary>
        /// Returns the list filter the user currently has selected.
        /// </summary>
        LinksFilterEnum GetListFilter();

        void SortableBind(List<LinkDescriptor> list, ExportContext exportContext);

        /// <summary>
        /// Gets the LinkFinder together with the non-matching page count that was computed for it.
        /// </summary>
        void LoadUIOnDataReady(LinkFinder linkFinder, int nonMatchingPagesCount1);
        /// <summary>
        /// Tells the link to match
        /// </summary>
        string UrlToMatchText { get; set; }

        void SetUrlToMatchWatermark(string watermarkText);
        /// <summary>
        /// Watermark and enabled state are set apart from the text itself.
        /// </summary>
        void SetUrlToMatchEnabled(bool enabled);

        /// <summary>
        /// Each accessor returns the tree view for one grouping of the links.
        /// </summary>
        ISuggestionTreeLinksView GetSuggTreeLinksByRootDomain();
        ISuggestionTreeLinksView GetSuggTreeLinksByHostName();
        ISuggestionTreeLinksView GetSuggTreeLinksByAnchorText();
        ISuggestionTreeLinksView GetSuggTreeLinksByLinkType();
        /// <summary>
        /// Empty grid means no data retrieved yet, meaning between  finding matching pages and 
        /// computing for non matching pages always leave empty.
        /// </summary>
        void EnableDisableComputeButton(bool enable);
        void SetFocusOnUrlToMatch();

        /// <summary>
        /// Sets the message shown while the grid has no rows.
        /// </summary>
        void SetEmptyGridLabelMessage(string text);

        /// <summary>
        /// Both build a summary item from three inputs: a page count, the number of inspected pages
        /// and an alert level.
        /// </summary>
        ISuggestionSummaryItem GetSummaryItemMatching(int matchingPagesCount, int inspPages, EnumAlertLevel alertLevel);
        ISuggestionSummaryItem GetSummaryItemNonMatching(int nonMatchingPagesCount, int inspPages, EnumAlertLevel alertLevel);

        void DisplayShownItemsNumber(String txt);
        void SetEmptyGridVisibility(bool visible);
        void SetGridGwtPreferredSiteProperty(String baseUri);

        /// <summary>
        /// Returns ISuggestionGridPView, a view interface, not a grid controller object.
        /// </summary>
        ISuggestionGridPView GetSuggGridNonMatchingPages();
        ISuggestionGridPView GetSuggGridMatchingPages();

        /// <summary>
        /// Call this BEFORE the user changes the link match type through the UI(onchecked/onselected)
        /// </summary>
        void PreservePreviousLocalizedPropertyValue(EnumMatchType matchType);
        
        /// <summary>
        /// Sets the Invalid error provider
        /// </summary>
        void SetErrorProviderOnUrlToMatch(String message, bool focus = false);

        /// <summary>
        /// Each breakdown comes as a pie-parameter setter plus a breakdown setter with the same key
        /// type; root domain, host name, anchor text and link type use string keys.
        /// </summary>
        void SetPieRootDomainParameters(PieChartParameters<string, LinkDescriptor> pieRootDomainParams);
        void SetDistributionBreakdownRootDomain(DistributionBreakdown<string, LinkDescriptor> breakDown);

        void SetPieHostNameParameters(PieChartParameters<string, LinkDescriptor> pieHostNameParams);
        void SetDistributionBreakdownHostName(DistributionBreakdown<string, LinkDescriptor> breakDown);

        void SetPieAnchorTextParameters(PieChartParameters<string, LinkDescriptor> pieAnchorTextParams);
        void SetDistributionBreakdownAnchorText(DistributionBreakdown<string, LinkDescriptor> breakDown);
        
        /// <summary>
        /// Follow/nofollow and CanPassPR use bool keys, so each of them splits into two groups at
        /// most.
        /// </summary>
        void SetPieFollowNoFollowParameters(PieChartParameters<bool, LinkDescriptor> pieFollowNoFollowParams);
        void SetDistributionBreakdownFollowNoFollow(DistributionBreakdown<bool, LinkDescriptor> breakDown);

        void SetPieCanPassPRParameters(PieChartParameters<bool, LinkDescriptor> pieCanPassPRParams);
        void SetDistributionBreakdownCanPassPR(DistributionBreakdown<bool, LinkDescriptor> breakDown);

        void SetPieLinkTypeParameters(PieChartParameters<string, LinkDescriptor> pieLinkTypeParams);
        void SetDistributionBreakdownLinkType(DistributionBreakdown<string, LinkDescriptor> breakDown);

        /// <summary>
        /// Tab adapters are looked up by the enum nested in LinksInspectorFormController.
        /// </summary>
        ITabPageAdapter GetTabWrapper(LinksInspectorFormController.EnumLinkInspectorTabs linkEnum);
        /// <summary>
        /// Returns a delegate, not a bool, so the answer is read each time the delegate runs and
        /// not when this method is called.
        /// </summary>
        Func<bool> IsTabSelected(LinksInspectorFormController.EnumLinkInspectorTabs linkEnum);

        IDataGridViewExView GetDataGridViewExView();

        void InvokeAsync(Action action);

        /// <summary>
        /// The x labels are delegates, and the y values are ints in a separate list.
        /// </summary>
        void DisplayFilterGraph(Func<String> titleFunc, List<Func<String>> xLabels1, List<int> yValues);
    }
}
