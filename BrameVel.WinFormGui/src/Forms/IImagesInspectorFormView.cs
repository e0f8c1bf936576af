/*
 * Defines what the image inspector controller needs from its window. The controller pushes in the
 * image list, the grouped dictionaries and the breakdown data, and the view turns them into grids,
 * suggestion trees and pie charts. Each grouping (pages by image, and images by domain, protocol
 * and status code) is set up through several calls that share one key type: dictionary,
 * duplicate-value name, sub-column text, group label, breakdown and pie parameters. Texts are
 * passed as Func delegates, so a text is produced each time the delegate runs, not fixed when the
 * setter is called.
 */
using System;
using System.Collections.Generic;
using BrameVel.BL.Breakdown;
using BrameVel.BL.Descriptors;
using BrameVel.BL.Images;
using BrameVel.Spider.DB;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Controls.BreakDownPie;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;

namespace BrameVel.WinFormGui.Forms
{
    public interface IImagesInspectorFormView : GuiInterfaces.ICloseView
    {
        /// <summary>
        /// Read-only here; the view owns the flag and the controller can only read it.
        /// </summary>
        bool Aborted { get; }

        /// <summary>
        /// Takes the full descriptor list together with its ExportContext in one call;
        /// ImgDescriptor is the row type shared by every grouping below.
        /// </summary>
        void BindList(List<ImgDescriptor> list, ExportContext exportContext);
        /// <summary>
        /// Binds the ImageResource list, the same type that GetSelectedImageResource returns and
        /// ShowImageOptimizeDialog takes.
        /// </summary>
        void BindImgResources(List<ImageResource> imgUrls);

        // dictionaries
        void SetDictionaryPagesByImage(Dictionary<string, List<ImgDescriptor>> dicPagesByImage, int preComputedTotal);
        /// <summary>
        /// Each group key maps to the descriptors in that group, and the caller passes the total in
        /// with the dictionary instead of leaving the view to count it.
        /// </summary>
        void SetDictionaryImagesByDomain(Dictionary<string, List<ImgDescriptor>> dicImagesByDomain, int preComputedTotal);
        void SetDictionaryImagesByProtocol(Dictionary<string, List<ImgDescriptor>> dicImagesByProtocol, int preComputedTotal);
        /// <summary>
        /// The only dictionary keyed by PageStatusCounters.StatusCodeEnum instead of string, which
        /// is why its tree accessor further down is generic on that enum.
        /// </summary>
        void SetDictionaryImagesByStatusCode(Dictionary<PageStatusCounters.StatusCodeEnum, List<ImgDescriptor>> dicImagesByStatusCode,
            int preComputedTotal);

        // duplicate value name func
        void SetDupValueNameForPagesByImage(Func<string> dupValueNameFunc);
        /// <summary>
        /// One delegate per grouping, each returning the caption text on demand.
        /// </summary>
        void SetDupValueNameForImagesByDomain(Func<string> dupValueNameFunc);
        void SetDupValueNameForImagesByProtocol(Func<string> dupValueNameFunc);
        void SetDupValueNameForImagesByStatusCode(Func<string> dupValueNameFunc);

        // subcol funcs
        void SetSubColValueFuncImagesByDomain(Func<ImgDescriptor, string> subColTextFunc);
        /// <summary>
        /// The delegate is called with one descriptor and returns the sub-column text for that row.
        /// </summary>
        void SetSubColValueFuncImagesByProtocol(Func<ImgDescriptor, string> subColTextFunc);
        void SetSubColValueFuncImagesByStatusCode(Func<ImgDescriptor, string> subColTextFunc);

        // group label text funcs
        void SetGroupLabelTextImagesByDomainFunc(Func<string> grpLabelTextFunc);
        /// <summary>
        /// Group labels are also delegates, so the label follows whatever the delegate returns when
        /// it runs.
        /// </summary>
        void SetGroupLabelTextImagesByProtocolFunc(Func<string> grpLabelTextFunc);
        void SetGroupLabelTextImagesByStatusCodeFunc(Func<string> grpLabelTextFunc);

        // breakdowns
        
        void SetDistributionBreakdownImagesByDomain(DistributionBreakdown<string, ImgDescriptor> breakDown);
        void SetPieImagesByDomainParameters(PieChartParameters<string, ImgDescriptor> pieChartParams);
        /// <summary>
        /// Legend visibility is set apart from the pie parameters, so it can be switched without
        /// passing the parameters again.
        /// </summary>
        void SetPieImagesByDomainChartLegendVisibility(bool visible);

        void SetDistributionBreakdownImagesByProtocol(DistributionBreakdown<string, ImgDescriptor> breakDown);
        void SetPieImagesByProtocolParameters(PieChartParameters<string, ImgDescriptor> pieChartParams);
        void SetPieImagesByProtocolChartLegendVisibility(bool visible);

        /// <summary>
        /// Status-code breakdown and pie share the enum key of their dictionary.
        /// </summary>
        void SetDistributionBreakdownImagesByStatusCode(DistributionBreakdown<PageStatusCounters.StatusCodeEnum, ImgDescriptor> breakDown);
        void SetPieImagesByStatusCodeParameters(PieChartParameters<PageStatusCounters.StatusCodeEnum, ImgDescriptor> pieChartParams);
        void SetPieImagesByStatusCodeChartLegendVisibility(bool visible);

        void SetDistributionBreakdownPagesByImages(DistributionBreakdown<string, ImgDescriptor> breakDown);
        void SetPiePagesByImagesParameters(PieChartParameters<string, ImgDescriptor> pieParams);
        void SetPiePagesByImagesLegendVisibility(bool visible);

        /// <summary>
        /// Alt and title presence use a bool key, so their breakdown has two groups at most, and no
        /// legend setter is declared for them.
        /// </summary>
        void SetDistributionBreakdownAltPresence(DistributionBreakdown<bool, ImgDescriptor> breakDown);
        void SetPieImagesByAltPresenceParameters(PieChartParameters<bool, ImgDescriptor> pieParams);

        void SetDistributionBreakdownTitlePresence(DistributionBreakdown<bool, ImgDescriptor> breakDown);
        void SetPieImagesByTitlePresenceParameters(PieChartParameters<bool, ImgDescriptor> pieParams);

        /// <summary>
        /// Declared apart from the setters, so the controller can make all of its set calls first
        /// and then ask for one redraw.
        /// </summary>
        void UpdateGraphs();
        /// <summary>
        /// The bool tells the view whether there are no images to chart.
        /// </summary>
        void ShowSummaryCharts(bool noImages);

        void SetImgsCountText(string countTxt);

        /// <summary>
        /// Each accessor returns a tree view keyed like the dictionary of the same grouping.
        /// </summary>
        ISuggestionTreeImagesView<string> GetSuggTreePagesByImage();
        ISuggestionTreeImagesView<string> GetSuggTreeImagesByDomain();
        ISuggestionTreeImagesView<string> GetSuggTreeImagesByProtocol();
        ISuggestionTreeImagesView<PageStatusCounters.StatusCodeEnum> GetSuggTreeImagesByStatusCode();

        ImgDescriptor GetSelectedItem();
        ImageResource GetSelectedImageResource();
        void CopyToClipboard(String text);
        /// <summary>
        /// Hands work to the view as an Action instead of calling its controls directly.
        /// </summary>
        void InvokeAsync(Action action);
        void SelectCurrentSource();
        void SetGridGwtPreferredSiteProperty(String baseUri);
        IDataGridViewExView GetDataGridViewExView();
        /// <summary>
        /// Returns the filter the user currently has chosen for the list.
        /// </summary>
        ImgsFilterEnum GetListFilter();
        void DisplayShownItemsNumber(String txt);
        void ShowImageOptimizeDialog(ImageResource imgResource);
        void SetOptimizeImageButtonEnabled(bool enabled);
        /// <summary>
        /// The x labels are delegates like the other texts, and the y values are plain counts; the
        /// two come in as separate lists.
        /// </summary>
        void DisplayFilterGraph(Func<String> titleFunc, List<Func<String>> xLabels1, List<int> yValues);
        void SetEmptyGridVisibility(bool visible);
        
    }
}
