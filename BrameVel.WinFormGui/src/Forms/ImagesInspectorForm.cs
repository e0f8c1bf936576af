/*
 * Presents crawled image data in tabs: a summary of pie charts with a filter histogram, a
 * filterable image list, four grouping trees (pages by image, domain, protocol, status code) and a
 * grid of unique image resources. The form is a passive view. ImagesInspectorFormController pushes
 * data in through the explicit IImagesInspectorFormView members and receives every user action
 * back as a call. A click on a pie slice is remembered in a per-pie index field, so the matching
 * tree node can be selected once that tree's model is built. The filter combo and both histograms
 * share one selection index, and the processEvents flag stops them from re-triggering each other.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrameVel.BL.Breakdown;
using BrameVel.BL.Descriptors;
using BrameVel.BL.Helpers;
using BrameVel.BL.Images;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using BrameVel.Spider.Folder;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Controls.BreakDownPie;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.FrameworkForms;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Properties;

namespace BrameVel.WinFormGui.Forms
{
    public partial class ImagesInspectorForm : TabFormView, IImagesInspectorFormView, ICloseView
    {
        // controller object
        private ImagesInspectorFormController controller;

        // indicates whether already loaded all data and events can be processed by eventhandlers
        private bool processEvents;

        /// <summary>
        /// Overlay drawn over the image grid when it has no rows. It starts hidden, only
        /// SetEmptyGridVisibility changes its visibility afterwards, and AppLanguageChanged
        /// refreshes its message.
        /// </summary>
        private EmptyControlC2A<System.Windows.Forms.DataGridView> emptyGridC2A;

        // grid page selector
        private GridPageSelectorImg gridPageSelector;
        /// <summary>
        /// Order matters here. InitializeComponent must run first so the designer controls exist.
        /// The controller is created next because the overlay, the destination function and the
        /// eligibility delegate all capture it. processEvents becomes true only after the combo has
        /// its data source and first selection, so the SelectedIndexChanged raised while filling it
        /// returns early.
        /// </summary>
        public ImagesInspectorForm()
        {
            InitializeComponent();

            // The typed field is what every handler in this form calls. The base-class Controller
            // property gets the same instance.
            controller = new ImagesInspectorFormController(this);
            this.Controller = controller;

            this.Icon = ImgResources.Resource_Bitmap;

            // The overlay wraps the row view of the image grid with a TopSpacing of 160 and uses
            // the translated "no image found" text as its label.
            emptyGridC2A = new EmptyControlC2A<DataGridView>(
                    new RowDataGridViewWrapper(grid) { Holder = this, TopSpacing = 160 }, controller
            )
            { LabelMessage = Resources.Strings.NoImageFound };
            emptyGridC2A.ForceVisibility(false);

            // Set here, after InitializeComponent, because the designer assigns null to
            // MandatoryColumns on both grids.
            grid.MandatoryColumns = new List<object>() { colPageUrl, colImageUrl };
            gridImgUrls.MandatoryColumns = new List<object>() { colAbsoluteUri };

            suggTreePagesByImage.SetAllColumnsVisibility();
            suggTreeImagesByDomain.SetAllColumnsVisibility();
            suggTreeImagesByProtocol.SetAllColumnsVisibility();
            suggTreeImagesByStatusCode.SetAllColumnsVisibility();

            // Each summary link opens the tab that holds the full tree for its pie. Unlike a pie
            // click, it does not preselect a node.
            lnkDetailsPagesByImage.LinkClicked += (sender, e) => tabControl.SelectTab(tabPagesByImages);
            lnkDetailsImagesByDomain.LinkClicked += (sender, e) => tabControl.SelectTab(tabImagesByDomain);
            lnkDetailsImagesByProtocol.LinkClicked += (sender, e) => tabControl.SelectTab(tabImagesByProtocol);
            lnkDetailsImagesByStatusCode.LinkClicked += (sender, e) => tabControl.SelectTab(tabImagesByStatusCode);
            tsLnkSummaryImgTagsFound.Click += (sender, e) => tabControl.SelectTab(tabImageList);

            // The combo items come from ImgsFilterEnum. The histograms are matched to the combo by
            // plain index (combo item n is bar n), so the bars passed to DisplayFilterGraph must
            // follow the same order.
            LocalizedEnumComboHelper.SetDataSource<BrameVel.BL.Images.ImgsFilterEnum>(this.tsCmbShowWhat.ComboBox);
            this.tsCmbShowWhat.SelectedIndex = 0;

            // The list histogram starts on bar 0 to match combo index 0. The summary histogram
            // starts with no bar (-1) because its selection is not kept and it only reacts to
            // clicks.
            histFilter.SelectedBarIndex = 0;
            histFilterSummary.SelectedBarIndex = -1;

            // function to return target of the grid item -> actually source or destination page
            Func<ImgDescriptor, CrawledPage> srcOrDstFunc = img => controller.GetDestinationItem(img);
            // Rows resolve to a page through either the row's SourcePage (null-safe via ?.) or
            // srcOrDstFunc, and UseDestination chooses between them. It starts true to agree with
            // the designer, where miContentAsDestinationImage is the checked item.
            gridPageSelector = new GridPageSelectorImg(this.grid, img => img?.SourcePage, srcOrDstFunc)
            {
                UseDestination = true
            };
            // Tab Tags carry the page selectors. RegisterPageSelectors and tabControl_Selected
            // reach them by passing the tab pages to UISuggestionsHelper.
            this.tabImageList.Tag = gridPageSelector;

            //register selector of the img urls list
            var gridImgUrlsSelector = new GridPageSelector<ImageResource>(gridImgUrls, img => img?.ImageItem);
            tabUniqueUrls.Tag = gridImgUrlsSelector;

            // function to return target of the suggestion tree item -> actually source or destination page
            ((SuggestionTreeImagesController<string>)suggTreePagesByImage.Controller).FuncTransformDst = srcOrDstFunc;
            ((SuggestionTreeImagesController<string>)suggTreeImagesByDomain.Controller).FuncTransformDst = srcOrDstFunc;
            ((SuggestionTreeImagesController<string>)suggTreeImagesByProtocol.Controller).FuncTransformDst = srcOrDstFunc;
            ((SuggestionTreeImagesController<PageStatusCounters.StatusCodeEnum>)suggTreeImagesByStatusCode.Controller).FuncTransformDst = srcOrDstFunc;

            // link-up the url provider to the by-row-urls-provider for browsing feature
            grid.Controller.UrlProvider = new DataGridViewUrlProvider<ImgDescriptor>(x => x.SourcePage.GetPageFullUri());
            // Browsing from the image grid opens the row's source page, not the image. The
            // controller's EligibleForMozscapeData decides for each URL whether the extra data can
            // be requested.
            grid.Controller.IsUrlEligibleForMozFunc = controller.EligibleForMozscapeData;

            // Subscribes to the application singleton. The handler itself returns early for a
            // disposed form.
            TheApp.Instance.LanguageChanged += AppLanguageChanged;

            // From here on, combo and histogram selection changes are acted on. The two histogram
            // handlers are attached further down, so they see only later changes.
            processEvents = true;

            // Each list column gets a fixed string key in Tag. Nothing in this file reads these
            // keys back, and unlike the resource texts they stay the same in every UI language.
            colPageUrl.Tag = "ImagesInspection_ImageList_colPageUrl";
            colImageUrl.Tag = "ImagesInspection_ImageList_colImageUrl";
            colImageSrc.Tag = "ImagesInspection_ImageList_colImageSrc";
            colImageAlt.Tag = "ImagesInspection_ImageList_colImageAlt";
            colImageTitle.Tag = "ImagesInspection_ImageList_colImageTitle";
            colImageWidth.Tag = "ImagesInspection_ImageList_colImageWidth";
            colImageHeight.Tag = "ImagesInspection_ImageList_colImageHeight";
            colActImageWidth.Tag = "ImagesInspection_ImageList_colActImageWidth";
            colActImageHeight.Tag = "ImagesInspection_ImageList_colActImageHeight";
            colActImageWeight.Tag = "ImagesInspection_ImageList_colActImageWeight";
            colImgFileSize.Tag = "ImagesInspection_ImageList_colImgFileSize";
            colImageStatus.Tag = "ImagesInspection_ImageList_colImageStatus";
            colImageStatusCode.Tag = "ImagesInspection_ImageList_colImageStatusCode";
            colLine.Tag = "ImagesInspection_ImageList_colLine";
            colPosition.Tag = "ImagesInspection_ImageList_colPosition";

            // These settings override the designer values (Zoom mode, 3D cylinders, no centred
            // axis). histFilter becomes flat bars in Navigate mode and keeps its selection, as the
            // designer set.
            histFilter.CenterXAxis = true;
            histFilter.BarWidthPerc = 75;
            histFilter.ShowBorder = false;
            histFilter.Mode = HistogramGraph2.MouseMode.Navigate;
            histFilter.NavigateEnabled = true;
            histFilter.Type = HistogramGraph2.ChartType.FlatRectangles;
            histFilter.TitleFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            histFilter.MinLabelHeight = 8;
            histFilter.LabelsAlwaysVertical = true;
            // Attached only after processEvents is true and bar 0 is set, so the initial
            // assignment above never reaches the handler.
            histFilter.SelectedBarIndexChanged += HistFilter_SelectedBarIndexChanged;

            histFilterSummary.CenterXAxis = true;
            histFilterSummary.BarWidthPerc = 75;
            histFilterSummary.ShowBorder = false;
            histFilterSummary.BorderColor = Color.FromArgb(255, 100, 100, 100);
            histFilterSummary.Mode = HistogramGraph2.MouseMode.Navigate;
            histFilterSummary.NavigateEnabled = true;
            // Unlike histFilter, the summary histogram does not keep its selection. Its handler
            // opens the list tab on every click, so it acts as a link into the filtered list.
            histFilterSummary.KeepSelection = false;
            histFilterSummary.Type = HistogramGraph2.ChartType.FlatRectangles;
            histFilterSummary.TitleFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            histFilterSummary.MinLabelHeight = 8;
            histFilterSummary.LabelsAlwaysVertical = true;
            histFilterSummary.SelectedBarIndexChanged += HistFilterSummary_SelectedBarIndexChanged;

            // Only the four pies that have a matching grouping tree get click navigation. The alt
            // and title presence pies only show values and a legend.
            piePagesByImage.NavigateEnabled = true;
            piePagesByImage.GraphClicked += PiePagesByImage_GraphClicked;

            pieImagesByDomain.NavigateEnabled = true;
            pieImagesByDomain.GraphClicked += PieImagesByDomain_GraphClicked;

            pieImagesByProtocol.NavigateEnabled = true;
            pieImagesByProtocol.GraphClicked += PieImagesByProtocol_GraphClicked;

            pieImagesByStatusCode2.NavigateEnabled = true;
            pieImagesByStatusCode2.GraphClicked += PieImagesByStatusCode2_GraphClicked;

            pieImagesByDomain.ShowLegend = true;
            piePagesByImage.ShowLegend = true;
            pieImagesByProtocol.ShowLegend = true;
            pieImagesByStatusCode2.ShowLegend = true;
            pieAltPresence.ShowLegend = true;
            pieTitlePresence.ShowLegend = true;

            // All six summary pies switch to values, a left-hand legend and a visible legend,
            // replacing the designer's Top position and hidden legend.
            pieImagesByDomain.UseValues = true;
            piePagesByImage.UseValues = true;
            pieImagesByProtocol.UseValues = true;
            pieImagesByStatusCode2.UseValues = true;
            pieAltPresence.UseValues = true;
            pieTitlePresence.UseValues = true;

            pieImagesByDomain.LegendPosition = LegendPositionEnum.Left;
            piePagesByImage.LegendPosition = LegendPositionEnum.Left;
            pieImagesByProtocol.LegendPosition = LegendPositionEnum.Left;
            pieImagesByStatusCode2.LegendPosition = LegendPositionEnum.Left;
            pieAltPresence.LegendPosition = LegendPositionEnum.Left;
            pieTitlePresence.LegendPosition = LegendPositionEnum.Left;
        }

        /// <summary>
        /// HistoricalIndex -1 means the click hit no slice, and nothing happens. Otherwise the
        /// index is kept in piePagesByImageIdx. If the tree has no model yet, selection is deferred
        /// to PiePagesByImageCtrl_DataIsReady. Removing the handler before adding it keeps a single
        /// subscription when several slices are clicked before the data is ready, and the last
        /// clicked index wins. The tab opens in both cases.
        /// </summary>
        private void PiePagesByImage_GraphClicked(object sender, EventArgs e)
        {
            piePagesByImageIdx = piePagesByImage.HighlightedPieIndex;
            if (piePagesByImageIdx == -1)
                return;
            SuggestionTreeImagesController<string> uctrl = ((SuggestionTreeImagesController<string>)suggTreePagesByImage.Controller);
            if (!uctrl.ModelBuilt)
            {
                uctrl.DataIsReady -= PiePagesByImageCtrl_DataIsReady;
                uctrl.DataIsReady += PiePagesByImageCtrl_DataIsReady;
            }
            else
            {
                suggTreePagesByImage.SelectNode(piePagesByImageIdx);
            }
            tabControl.SelectTab(tabPagesByImages);
        }

        /// <summary>
        /// One-shot handler: it unsubscribes itself before selecting the node stored by the last
        /// slice click, so later DataIsReady events leave the tree selection alone.
        /// </summary>
        private void PiePagesByImageCtrl_DataIsReady(object sender, EventArgs e)
        {
            SuggestionTreeImagesController<string> uctrl = ((SuggestionTreeImagesController<string>)suggTreePagesByImage.Controller);
            uctrl.DataIsReady -= PiePagesByImageCtrl_DataIsReady;

            suggTreePagesByImage.SelectNode(piePagesByImageIdx);
        }

        /// <summary>
        /// Same pattern as the pages-by-image pie. For example, if slice 2 is clicked while the
        /// model is still building, pieImagesByDomainIdx becomes 2, the handler is attached and the
        /// domain tab opens. Node 2 is selected once DataIsReady fires.
        /// </summary>
        private void PieImagesByDomain_GraphClicked(object sender, EventArgs e)
        {
            pieImagesByDomainIdx = pieImagesByDomain.HighlightedPieIndex;
            if (pieImagesByDomainIdx == -1)
                return;
            SuggestionTreeImagesController<string> uctrl = ((SuggestionTreeImagesController<string>)suggTreeImagesByDomain.Controller);
            if (!uctrl.ModelBuilt)
            {
                uctrl.DataIsReady -= PieImagesByDomainCtrl_DataIsReady;
                uctrl.DataIsReady += PieImagesByDomainCtrl_DataIsReady;
            }
            else
            {
                suggTreeImagesByDomain.SelectNode(pieImagesByDomainIdx);
            }
            tabControl.SelectTab(tabImagesByDomain);
        }

        /// <summary>
        /// Detaches itself, then applies the domain slice index saved by the last click.
        /// </summary>
        private void PieImagesByDomainCtrl_DataIsReady(object sender, EventArgs e)
        {
            SuggestionTreeImagesController<string> uctrl = ((SuggestionTreeImagesController<string>)suggTreeImagesByDomain.Controller);
            uctrl.DataIsReady -= PieImagesByDomainCtrl_DataIsReady;

            suggTreeImagesByDomain.SelectNode(pieImagesByDomainIdx);
        }

        /// <summary>
        /// Same deferred-selection pattern for the protocol pie and tree.
        /// </summary>
        private void PieImagesByProtocol_GraphClicked(object sender, EventArgs e)
        {
            pieImagesByProtocolIdx = pieImagesByProtocol.HighlightedPieIndex;
            if (pieImagesByProtocolIdx == -1)
                return;
            var uctrl = ((SuggestionTreeImagesController<string>)suggTreeImagesByProtocol.Controller);
            if (!uctrl.ModelBuilt)
            {
                uctrl.DataIsReady -= PieImagesByProtocolCtrl_DataIsReady;
                uctrl.DataIsReady += PieImagesByProtocolCtrl_DataIsReady;
            }
            else
            {
                suggTreeImagesByProtocol.SelectNode(pieImagesByProtocolIdx);
            }
            tabControl.SelectTab(tabImagesByProtocol);
        }

        /// <summary>
        /// Detaches itself, then applies the protocol slice index saved by the last click.
        /// </summary>
        private void PieImagesByProtocolCtrl_DataIsReady(object sender, EventArgs e)
        {
            SuggestionTreeImagesController<string> uctrl = ((SuggestionTreeImagesController<string>)suggTreeImagesByProtocol.Controller);
            uctrl.DataIsReady -= PieImagesByProtocolCtrl_DataIsReady;

            suggTreeImagesByProtocol.SelectNode(pieImagesByProtocolIdx);
        }

        /// <summary>
        /// The status-code tree is keyed by StatusCodeEnum, so its controller is cast with that key
        /// type, matching the cast made in the constructor.
        /// </summary>
        private void PieImagesByStatusCode2_GraphClicked(object sender, EventArgs e)
        {
            pieImagesByStatusCodeIdx = pieImagesByStatusCode2.HighlightedPieIndex;
            if (pieImagesByStatusCodeIdx == -1)
                return;
            var uctrl = ((SuggestionTreeImagesController<PageStatusCounters.StatusCodeEnum>)suggTreeImagesByStatusCode.Controller);
            if (!uctrl.ModelBuilt)
            {
                uctrl.DataIsReady -= PieImagesByStatusCode2Ctrl_DataIsReady;
                uctrl.DataIsReady += PieImagesByStatusCode2Ctrl_DataIsReady;
            }
            else
            {
                suggTreeImagesByStatusCode.SelectNode(pieImagesByStatusCodeIdx);
            }
            tabControl.SelectTab(tabImagesByStatusCode);
        }

        /// <summary>
        /// Detaches itself, then applies the status-code slice index saved by the last click.
        /// </summary>
        private void PieImagesByStatusCode2Ctrl_DataIsReady(object sender, EventArgs e)
        {
            SuggestionTreeImagesController<PageStatusCounters.StatusCodeEnum> uctrl = ((SuggestionTreeImagesController<PageStatusCounters.StatusCodeEnum>)suggTreeImagesByStatusCode.Controller);
            uctrl.DataIsReady -= PieImagesByStatusCode2Ctrl_DataIsReady;

            suggTreeImagesByStatusCode.SelectNode(pieImagesByStatusCodeIdx);
        }

        // called when other control change selection
        private void HistFilter_SelectedBarIndexChanged(object sender, SelectedBarIndexChangedEventArgs e)
        {
            // processEvents is false while tsCmbShowWhat_SelectedIndexChanged is moving this bar.
            // Returning here breaks the loop from combo to histogram and back to combo.
            if (!processEvents)
                return;
            // For -1 (no bar) the combo keeps its current filter. For example, picking bar 3 sets
            // combo index 3, and the combo handler then rebinds the list with filter 3.
            int n = histFilter.SelectedBarIndex;
            if (n != -1)
                tsCmbShowWhat.SelectedIndex = n;
        }

        // called when other control change selection
        private void HistFilterSummary_SelectedBarIndexChanged(object sender, SelectedBarIndexChangedEventArgs e)
        {
            // Takes the index from e.CurrIndex rather than the control. The switch to the list tab
            // happens even for -1, so any click on this chart opens the image list.
            if (!processEvents)
                return;
            if (e.CurrIndex != -1)
                tsCmbShowWhat.SelectedIndex = e.CurrIndex;
            tabControl.SelectTab(tabImageList);
        }

        /// <summary>
        /// Both histograms get the same title, labels and counts, one entry per bar, so bar n means
        /// the same filter in each.
        /// </summary>
        public void DisplayFilterGraph(Func<string> titleFunc, List<Func<string>> xLabels1, List<int> yValues)
        {
            histFilterSummary.DisplayData(titleFunc, xLabels1, yValues);
            histFilter.DisplayData(titleFunc, xLabels1, yValues);
        }

        /// <summary>
        /// Stops the controller's work before the base view aborts.
        /// </summary>
        public override void Abort()
        {
            controller.Abort();
            base.Abort();
        }

        public void SetGridGwtPreferredSiteProperty(string baseUri)
        {
            grid.GwtPreferredSiteProperty = baseUri;
        }

        /// <summary>
        /// Rebuilds the localised texts without losing state. The combo is refilled with translated
        /// names, and the previous filter is restored by enum value rather than by index. The
        /// graphs are then redrawn, and processEvents is put back to whatever it was on entry.
        /// </summary>
        void AppLanguageChanged(object sender, EventArgs e)
        {
            // A disposed form's controls can no longer be used, so the handler does nothing.
            if (this.IsDisposed)
                return;
            bool oldProcEvents = processEvents;
            processEvents = false;
            var oldSelectedWhat = LocalizedEnumComboHelper.GetSelectedValue<ImgsFilterEnum>(this.tsCmbShowWhat.ComboBox);
            LocalizedEnumComboHelper.SetDataSource<ImgsFilterEnum>(this.tsCmbShowWhat.ComboBox);
            LocalizedEnumComboHelper.PreservePreviousLocalizedPropertyValue<ImgsFilterEnum>(this.tsCmbShowWhat.ComboBox, oldSelectedWhat);
            ((IImagesInspectorFormView)this).UpdateGraphs();

            if (emptyGridC2A != null)
            {
                emptyGridC2A.LabelMessage = Resources.Strings.NoImageFound;
            }

            processEvents = oldProcEvents;
        }

        /// <summary>
        /// Redraws the charts inside the four grouping trees and all six summary pies, including
        /// the alt and title presence pies, which have no tree.
        /// </summary>
        void IImagesInspectorFormView.UpdateGraphs()
        {
            suggTreePagesByImage.GraphPieChart();
            suggTreeImagesByDomain.GraphPieChart();
            suggTreeImagesByProtocol.GraphPieChart();
            suggTreeImagesByStatusCode.GraphPieChart();
            piePagesByImage.GraphBreakDown();
            pieImagesByDomain.GraphBreakDown();
            pieImagesByProtocol.GraphBreakDown();
            pieImagesByStatusCode2.GraphBreakDown();
            pieAltPresence.GraphBreakDown();
            pieTitlePresence.GraphBreakDown();
        }

        /// <summary>
        /// Only the pie layout is hidden when there are no images. The summary histogram and the
        /// count toolbar sit outside tableLayoutPanel and stay visible.
        /// </summary>
        void IImagesInspectorFormView.ShowSummaryCharts(bool noImages)
        {
            SafeGui.SetVisible(tableLayoutPanel, !noImages);
        }

        void IImagesInspectorFormView.SetImgsCountText(string countTxt)
        {
            SafeGui.SetToolStripItemText(tsImageList, tsTxtSummaryImgTagsFound, countTxt);
        }

        /// <summary>
        /// The list grid is bound with an ExportContext; the unique-URL grid below is bound with
        /// null instead.
        /// </summary>
        void IImagesInspectorFormView.BindList(List<ImgDescriptor> list, ExportContext exportContext)
        {
            grid.SortableBind(list, exportContext);
        }

        void IImagesInspectorFormView.BindImgResources(List<ImageResource> imgResources)
        {
            gridImgUrls.SortableBind<ImageResource>(imgResources, null);
        }

        /// <summary>
        /// Each of the four SetDictionary members feeds one grouping tree. The status-code tree is
        /// keyed by StatusCodeEnum instead of string.
        /// </summary>
        void IImagesInspectorFormView.SetDictionaryPagesByImage(Dictionary<string, List<ImgDescriptor>> dicPagesByImage, int preComputedTotal)
        {
            suggTreePagesByImage.SetDictionary(dicPagesByImage, preComputedTotal);
        }

        void IImagesInspectorFormView.SetDictionaryImagesByDomain(Dictionary<string, List<ImgDescriptor>> dicImagesByDomain, int preComputedTotal)
        {
            suggTreeImagesByDomain.SetDictionary(dicImagesByDomain, preComputedTotal);
        }

        void IImagesInspectorFormView.SetDictionaryImagesByProtocol(Dictionary<string, List<ImgDescriptor>> dicImagesByProtocol, int preComputedTotal)
        {
            suggTreeImagesByProtocol.SetDictionary(dicImagesByProtocol, preComputedTotal);
        }

        void IImagesInspectorFormView.SetDictionaryImagesByStatusCode(Dictionary<PageStatusCounters.StatusCodeEnum, List<ImgDescriptor>> dicImagesByStatusCode, int preComputedTotal)
        {
            suggTreeImagesByStatusCode.SetDictionary(dicImagesByStatusCode, preComputedTotal);
        }

        void IImagesInspectorFormView.SetDupValueNameForPagesByImage(Func<string> dupValueNameFunc)
        {
            suggTreePagesByImage.SetDupValueName(dupValueNameFunc);
        }

        void IImagesInspectorFormView.SetDupValueNameForImagesByDomain(Func<string> dupValueNameFunc)
        {
            suggTreeImagesByDomain.SetDupValueName(dupValueNameFunc);
        }

        void IImagesInspectorFormView.SetDupValueNameForImagesByProtocol(Func<string> dupValueNameFunc)
        {
            suggTreeImagesByProtocol.SetDupValueName(dupValueNameFunc);
        }

        void IImagesInspectorFormView.SetDupValueNameForImagesByStatusCode(Func<string> dupValueNameFunc)
        {
            suggTreeImagesByStatusCode.SetDupValueName(dupValueNameFunc);
        }

        void IImagesInspectorFormView.SetSubColValueFuncImagesByDomain(Func<ImgDescriptor, string> subColTextFunc)
        {
            suggTreeImagesByDomain.SetSubColValueFunc(subColTextFunc);
        }

        void IImagesInspectorFormView.SetSubColValueFuncImagesByProtocol(Func<ImgDescriptor, string> subColTextFunc)
        {
            suggTreeImagesByProtocol.SetSubColValueFunc(subColTextFunc);
        }

        void IImagesInspectorFormView.SetSubColValueFuncImagesByStatusCode(Func<ImgDescriptor, string> subColTextFunc)
        {
            suggTreeImagesByStatusCode.SetSubColValueFunc(subColTextFunc);
        }

        void IImagesInspectorFormView.SetGroupLabelTextImagesByDomainFunc(Func<string> grpLabelTextFunc)
        {
            ((SuggestionTreeImagesController<string>)suggTreeImagesByDomain.Controller).SetGroupLabelTextFunc(grpLabelTextFunc);
        }

        void IImagesInspectorFormView.SetGroupLabelTextImagesByProtocolFunc(Func<string> grpLabelTextFunc)
        {
            ((SuggestionTreeImagesController<string>)suggTreeImagesByProtocol.Controller).SetGroupLabelTextFunc(grpLabelTextFunc);
        }

        void IImagesInspectorFormView.SetGroupLabelTextImagesByStatusCodeFunc(Func<string> grpLabelTextFunc)
        {
            ((SuggestionTreeImagesController<PageStatusCounters.StatusCodeEnum>)suggTreeImagesByStatusCode.Controller).SetGroupLabelTextFunc(grpLabelTextFunc);
        }

        /// <summary>
        /// Each breakdown goes to both its tree and its summary pie, so the two charts show the
        /// same data. String keys pass through unchanged (x =&gt; x).
        /// </summary>
        void IImagesInspectorFormView.SetDistributionBreakdownImagesByDomain(DistributionBreakdown<string, ImgDescriptor> breakDown)
        {
            suggTreeImagesByDomain.SetDistributionBreakdown(breakDown, x => x);
            pieImagesByDomain.SetDistributionBreakdown(breakDown);
        }

        void IImagesInspectorFormView.SetDistributionBreakdownImagesByProtocol(DistributionBreakdown<string, ImgDescriptor> breakDown)
        {
            suggTreeImagesByProtocol.SetDistributionBreakdown(breakDown, x => x);
            pieImagesByProtocol.SetDistributionBreakdown(breakDown);
        }

        void IImagesInspectorFormView.SetDistributionBreakdownImagesByStatusCode(DistributionBreakdown<PageStatusCounters.StatusCodeEnum, ImgDescriptor> breakDown)
        {
            // The tree needs the key back as StatusCodeEnum from its text. Enum.Parse ignores case
            // here, and a text that names no member throws ArgumentException.
            suggTreeImagesByStatusCode.SetDistributionBreakdown(breakDown, x => (PageStatusCounters.StatusCodeEnum)Enum.Parse(typeof(PageStatusCounters.StatusCodeEnum), x, true));
            pieImagesByStatusCode2.SetDistributionBreakdown(breakDown);
        }

        void IImagesInspectorFormView.SetDistributionBreakdownPagesByImages(DistributionBreakdown<string, ImgDescriptor> breakDown)
        {
            suggTreePagesByImage.SetDistributionBreakdown(breakDown, x => x);
            piePagesByImage.SetDistributionBreakdown(breakDown);
        }

        /// <summary>
        /// Alt and title presence are keyed by bool and exist only as summary pies.
        /// </summary>
        void IImagesInspectorFormView.SetDistributionBreakdownAltPresence(DistributionBreakdown<bool, ImgDescriptor> breakDown)
        {
            pieAltPresence.SetDistributionBreakdown(breakDown);
        }

        void IImagesInspectorFormView.SetDistributionBreakdownTitlePresence(DistributionBreakdown<bool, ImgDescriptor> breakDown)
        {
            pieTitlePresence.SetDistributionBreakdown(breakDown);
        }

        /// <summary>
        /// Pie parameters, like breakdowns, go to both the tree's pie and the summary pie.
        /// </summary>
        void IImagesInspectorFormView.SetPieImagesByDomainParameters(PieChartParameters<string, ImgDescriptor> pieChartParams)
        {
            suggTreeImagesByDomain.SetPieChartParameters(pieChartParams, x => x);
            pieImagesByDomain.SetParameters(pieChartParams);
        }

        void IImagesInspectorFormView.SetPieImagesByProtocolParameters(PieChartParameters<string, ImgDescriptor> pieChartParams)
        {
            suggTreeImagesByProtocol.SetPieChartParameters(pieChartParams, x => x);
            pieImagesByProtocol.SetParameters(pieChartParams);
        }

        void IImagesInspectorFormView.SetPieImagesByStatusCodeParameters(PieChartParameters<PageStatusCounters.StatusCodeEnum, ImgDescriptor> pieChartParams)
        {
            // Same case-insensitive Enum.Parse conversion as for the status-code breakdown.
            suggTreeImagesByStatusCode.SetPieChartParameters(pieChartParams, x => (PageStatusCounters.StatusCodeEnum)Enum.Parse(typeof(PageStatusCounters.StatusCodeEnum), x, true));
            pieImagesByStatusCode2.SetParameters(pieChartParams);
        }

        void IImagesInspectorFormView.SetPiePagesByImagesParameters(PieChartParameters<string, ImgDescriptor> pieChartParams)
        {
            suggTreePagesByImage.SetPieChartParameters(pieChartParams, x => x);
            piePagesByImage.SetParameters(pieChartParams);
        }

        void IImagesInspectorFormView.SetPieImagesByAltPresenceParameters(PieChartParameters<bool, ImgDescriptor> pieChartParams)
        {
            pieAltPresence.SetParameters(pieChartParams);
        }

        void IImagesInspectorFormView.SetPieImagesByTitlePresenceParameters(PieChartParameters<bool, ImgDescriptor> pieChartParams)
        {
            pieTitlePresence.SetParameters(pieChartParams);
        }

        /// <summary>
        /// These toggles affect only the pies inside the trees. The summary pies get ShowLegend
        /// true once, in the constructor.
        /// </summary>
        void IImagesInspectorFormView.SetPieImagesByDomainChartLegendVisibility(bool visible)
        {
            suggTreeImagesByDomain.SetPieChartLegendVisibility(visible);
        }

        void IImagesInspectorFormView.SetPieImagesByProtocolChartLegendVisibility(bool visible)
        {
            suggTreeImagesByProtocol.SetPieChartLegendVisibility(visible);
        }

        void IImagesInspectorFormView.SetPieImagesByStatusCodeChartLegendVisibility(bool visible)
        {
            suggTreeImagesByStatusCode.SetPieChartLegendVisibility(visible);
        }

        void IImagesInspectorFormView.SetPiePagesByImagesLegendVisibility(bool visible)
        {
            suggTreePagesByImage.SetPieChartLegendVisibility(visible);
        }

        /// <summary>
        /// The trees are handed out as view interfaces, so the controller can drive them directly.
        /// </summary>
        ISuggestionTreeImagesView<string> IImagesInspectorFormView.GetSuggTreePagesByImage()
        {
            return suggTreePagesByImage;
        }

        ISuggestionTreeImagesView<string> IImagesInspectorFormView.GetSuggTreeImagesByDomain()
        {
            return suggTreeImagesByDomain;
        }

        ISuggestionTreeImagesView<string> IImagesInspectorFormView.GetSuggTreeImagesByProtocol()
        {
            return suggTreeImagesByProtocol;
        }

        ISuggestionTreeImagesView<PageStatusCounters.StatusCodeEnum> IImagesInspectorFormView.GetSuggTreeImagesByStatusCode()
        {
            return suggTreeImagesByStatusCode;
        }

        /// <summary>
        /// Posts the action to the application's main form, not this form, and returns without
        /// waiting. BeginInvoke runs it later on that form's UI thread.
        /// </summary>
        void IImagesInspectorFormView.InvokeAsync(Action action)
        {
            TheApp.Instance.MainForm.BeginInvoke(action);
        }

        IDataGridViewExView IImagesInspectorFormView.GetDataGridViewExView()
        {
            return this.grid;
        }

        /// <summary>
        /// Reads the filter by enum value from the localised combo, so the result does not depend
        /// on the display language.
        /// </summary>
        ImgsFilterEnum IImagesInspectorFormView.GetListFilter()
        {
            return LocalizedEnumComboHelper.GetSelectedValue<ImgsFilterEnum>(tsCmbShowWhat.ComboBox);
        }

        void IImagesInspectorFormView.DisplayShownItemsNumber(string txt)
        {
            SafeGui.SetToolStripItemText(this, tsTxtShown, txt);
        }

        public void SetEmptyGridVisibility(bool visible)
        {
            emptyGridC2A.ForceVisibility(visible);
        }

        /// <summary>
        /// Removing before adding leaves exactly one controller subscription per selector, even if
        /// this is called more than once.
        /// </summary>
        public void RegisterPageSelectors()
        {
            UISuggestionsHelper.RegisterPageSelectors(tabControl.TabPages, x =>
            {
                x.PageNodeSelected -= controller.OnPageNodeSelected;
                x.PageNodeSelected += controller.OnPageNodeSelected;
            });
        }

        /// <summary>
        /// After every tab change, the page from the new tab's selector (possibly null) is
        /// announced to the controller as if a node were picked. Then the help event for that tab
        /// is raised.
        /// </summary>
        private void tabControl_Selected(object sender, System.Windows.Forms.TabControlEventArgs e)
        {
            // Suggest the page which matches the selected tab - actually, need to notify MainForm
            CrawledPage placeholderProvider = UISuggestionsHelper.GetSelectedPage(e.TabPage);
            controller.OnPageNodeSelected(sender, new CrawledPageEventArgs(placeholderProvider, null));

            EnumImagesInspectorTabs tabEnum = GetSelectedTabEnum(e.TabPage);
            controller.RaiseVSSHelpEvent_Tab(tabEnum);
        }

        /// <summary>
        /// Every tab must have a case here. A tab added to tabControl without one throws
        /// NotImplementedException as soon as it is selected.
        /// </summary>
        private EnumImagesInspectorTabs GetSelectedTabEnum(TabPage tabPage)
        {
            if (tabPage == tabSummary)
                return EnumImagesInspectorTabs.Summary;
            else if (tabPage == tabImageList)
                return EnumImagesInspectorTabs.ImageList;
            else if (tabPage == tabPagesByImages)
                return EnumImagesInspectorTabs.PagesByImages;
            else if (tabPage == tabImagesByDomain)
                return EnumImagesInspectorTabs.ImagesByDomain;
            else if (tabPage == tabImagesByProtocol)
                return EnumImagesInspectorTabs.ImagesByProtocol;
            else if (tabPage == tabImagesByStatusCode)
                return EnumImagesInspectorTabs.ImagesByStatusCode;
            else if (tabPage == tabUniqueUrls)
                return EnumImagesInspectorTabs.UniqueUrls;
            else
                throw new NotImplementedException();
        }

        /// <summary>
		/// Called before switching tabpage, block any switch if still loading or not allowed
		/// </summary>
		private void tabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // While data is loading, every switch is cancelled, including one to Summary. Once
            // loading is done, Summary is always allowed and detail tabs need
            // UserCanSeeDetailTabs. A refused switch stays on the current tab and calls
            // InvokePromo.
            if (controller.LoadingData)
            {
                e.Cancel = true;
            }
            else
            {
                if (e.TabPage == tabSummary)
                    return;
                if (controller.UserCanSeeDetailTabs)
                    return;
                e.Cancel = true;
                controller.InvokePromo();
            }
        }

        private void miCopyPageURL_Click(object sender, EventArgs e)
        {
            controller.CopyPageURL();
        }

        private void miBrowsePageURL_Click(object sender, EventArgs e)
        {
            var hwnd = Handle;
            controller.BrowsePageURL(hwnd);
        }

        private void miCopyImageURL_Click(object sender, EventArgs e)
        {
            controller.CopyImageURL();
        }

        private void miBrowseImageURL_Click(object sender, EventArgs e)
        {
            var hwnd = Handle;
            controller.BrowseImageURL(hwnd);
        }

        private void miShowInCode_Click(object sender, EventArgs e)
        {
            controller.DoShowInCode(sender);
        }

        private void miShowInDOM_Click(object sender, EventArgs e)
        {
            controller.DoShowInDom(sender);
        }

        private void miOptimizeImage_Click(object sender, EventArgs e)
        {
            controller.DoOptimizeImage();
        }

        /// <summary>
        /// The resource is given to the dialog's controller before ShowDialog. ShowDialog blocks
        /// until the dialog closes, and the using block then disposes it.
        /// </summary>
        void IImagesInspectorFormView.ShowImageOptimizeDialog(ImageResource imgResource)
        {
            using (var frm = new ImageOptimizerDialog())
            {
                var frmCtrl = ((IImageOptimizerDialogView)frm).GetController();
                frmCtrl.SetImageResource(imgResource);
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Header cells have index -1 and are ignored, and so are clicks with any button other than
        /// the right one.
        /// </summary>
        private void grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if ((e.ColumnIndex < 0) || (e.RowIndex < 0))
                return;
            if (e.Button == MouseButtons.Right)
                SetCellContextMenu<ImgDescriptor>(e, grid, contextMenuStrip, GetSelectedItem, ChoseMenuItems);
        }

        /// <summary>
        /// The clicked cell is made current first, so that itemSelector, which reads the current
        /// row, returns the clicked row and not the previous one. Unbound columns and rows without
        /// an item get no menu. e.X and e.Y are relative to the cell, so they are offset by the
        /// cell's display rectangle. For example, a cell at (200, 48) clicked at (15, 6) puts the
        /// menu at (215, 54) in grid coordinates.
        /// </summary>
        private static void SetCellContextMenu<T>(DataGridViewCellMouseEventArgs e, DataGridView grid, ContextMenuStrip contextMenu, Func<T> itemSelector, Func<T,List<ToolStripItem>> menuItemsPicker)
            where T : class
        {
            grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (!grid.Columns[e.ColumnIndex].IsDataBound)
                return;
            
            var item = itemSelector.Invoke();
            if (item == null)
                return;
            var menuItems = menuItemsPicker.Invoke(item);
            SiteTree.SetMenuItemsVisibility(contextMenu, menuItems);
            var cellDisplayRect = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);

            contextMenu.Show(
                grid,
                new Point(cellDisplayRect.Left + e.X, cellDisplayRect.Top + e.Y)
            );
        }

        /// <summary>
        /// Lists the items to show for a list row. Page actions and show-in-code/DOM are always
        /// offered. The image-URL actions and optimise are offered only when the descriptor has a
        /// Url. Optimise may still appear disabled when CanAttemptOptimization is false, and its
        /// Enabled state is updated only when it is offered.
        /// </summary>
        private List<ToolStripItem> ChoseMenuItems(ImgDescriptor item)
        {
            var allow = new List<ToolStripItem>();

            allow.Add(miCopyPageURL);
            allow.Add(miBrowsePageURL);
            if (item.Url != null)
            {
                allow.Add(miCopyImageURL);
                allow.Add(miBrowseImageURL);
            }
            allow.Add(miShowInCode);
            allow.Add(miShowInDOM);
            if (item.Url != null)
            {
                allow.Add(miOptimizeImage_Sep);
                allow.Add(miOptimizeImage);
                miOptimizeImage.Enabled = item.CanAttemptOptimization;
            }
            return allow;
        }

        /// <summary>
        /// Same rule for the unique-URL grid: copy and browse are always offered, and optimise only
        /// when the resource has a Url.
        /// </summary>
        private List<ToolStripItem> ChoseMenuItems(ImageResource item)
        {
            var allow = new List<ToolStripItem>();

            allow.Add(miCopyImageURL_ImgRes);
            allow.Add(miBrowseImage_ImgRes);
            if (item.Url != null)
            {
                allow.Add(miOptimizeImage_Sep_ImgRes);
                allow.Add(miOptimizeImage_ImgRes);
                miOptimizeImage_ImgRes.Enabled = item.CanAttemptOptimization;
            }
            return allow;
        }

        /// <summary>
        /// Row item of the image grid's current cell. Callers such as SetCellContextMenu treat null
        /// as no selection.
        /// </summary>
        public ImgDescriptor GetSelectedItem()
        {
            var imgDescriptor = grid.GetCurrentRowItem<ImgDescriptor>();
            return imgDescriptor;
        }

        public void CopyToClipboard(string text)
        {
            SafeClipboard.SetText(this, text);
        }

        public ImageResource GetSelectedImageResource()
        {
            var imgResource = gridImgUrls.GetCurrentRowItem<ImageResource>();
            return imgResource;
        }

        /// <summary>
        /// Briefly switches the selector to source mode, announces the row's source page, and then
        /// restores the user's choice, so the content-mode toolbar is unchanged. The lock on
        /// gridPageSelector is shared with the two content-mode handlers, so their UseDestination
        /// changes cannot interleave with this one.
        /// </summary>
        void IImagesInspectorFormView.SelectCurrentSource()
        {
            lock (gridPageSelector)
            {
                bool tmpUseDestination = gridPageSelector.UseDestination;
                gridPageSelector.UseDestination = false;
                var imgSource = gridPageSelector.GetSelectedPage();
                gridPageSelector.OnPageNodeSelected(grid, new CrawledPageEventArgs(imgSource, null));
                gridPageSelector.UseDestination = tmpUseDestination;
            }
        }

        private void miCopyImageURL_ImgRes_Click(object sender, EventArgs e)
        {
            controller.CopyImageURL_ImgRes();
        }

        private void miBrowseImage_ImgRes_Click(object sender, EventArgs e)
        {
            var hwnd = Handle;
            controller.BrowseImageURL_ImgRes(hwnd);
        }

        private void gridImgUrls_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if ((e.ColumnIndex < 0) || (e.RowIndex < 0))
                return;
            if (e.Button == MouseButtons.Right)
                SetCellContextMenu<ImageResource>(e, gridImgUrls, contextMenuImgRes, GetSelectedImageResource, ChoseMenuItems);
        }

        private void miOptimizeImage_ImgRes_Click(object sender, EventArgs e)
        {
            controller.DoOptimizeImage_ImgRes();
        }

		/// <summary>
		/// Unlike SelectCurrentSource, this leaves UseDestination false afterwards. The choice
		/// persists, and the check marks and the split-button image follow it.
		/// </summary>
		private void miContentAsSsourcePage_Click(object sender, EventArgs e)
		{
            lock (gridPageSelector)
            {
                gridPageSelector.UseDestination = false;
                var imgSource = gridPageSelector.GetSelectedPage();
                gridPageSelector.OnPageNodeSelected(grid, new CrawledPageEventArgs(imgSource, null));
            }
            miContentAsSourcePage.Checked = true;
            miContentAsDestinationImage.Checked = false;
            sbShowAsContent.Image = miContentAsSourcePage.Image;
        }

		/// <summary>
		/// Switches back to destination mode and re-announces the current row, so the shown content
		/// changes at once.
		/// </summary>
		private void miContentAsDestinationImage_Click(object sender, EventArgs e)
		{
            lock (gridPageSelector)
            {
                gridPageSelector.UseDestination = true;
                var imgSource = gridPageSelector.GetSelectedPage();
                gridPageSelector.OnPageNodeSelected(grid, new CrawledPageEventArgs(imgSource, null));
            }
            miContentAsSourcePage.Checked = false;
            miContentAsDestinationImage.Checked = true;
            sbShowAsContent.Image = miContentAsDestinationImage.Image;
        }

        private void tsBtnOptimizeImage_Click(object sender, EventArgs e)
        {
            controller.DoOptimizeImage();
        }

        private void tsBtnShowHideColumns_Click(object sender, EventArgs e)
        {
            TheApp.Instance.ShowGridColumnsPicker(grid);
        }

        private void tsMiExportToExcel_Click(object sender, EventArgs e)
        {
            // export contents to Excel
            grid.ExportToExcel();
        }

        private void tsMiExportToCSV_Click(object sender, EventArgs e)
        {
            // export contents to CSV
            grid.ExportToCsv();
        }

        /// <summary>
        /// async void because WinForms event handlers return void. The add action is awaited here
        /// and nothing follows it.
        /// </summary>
        private async void tsBtnAddSA_Click(object sender, EventArgs e)
        {
            await grid.AddGSearchAnalyticsData();
        }

        private void tsBtnAddBwt_Click(object sender, EventArgs e)
        {
            grid.AddBwtData();
        }

        private void tsBtnAddMoz_Click(object sender, EventArgs e)
        {
            grid.AddMozscapeData();
        }

		/// <summary>
		/// Also returns while controller is null. processEvents is cleared while the bar moves, so
		/// HistFilter_SelectedBarIndexChanged does not push the same index back. The list is then
		/// rebound through the controller.
		/// </summary>
		private void tsCmbShowWhat_SelectedIndexChanged(object sender, EventArgs e)
		{
            if (!processEvents)
                return;
            if (controller == null)
                return;
			processEvents = false;
            histFilter.SelectedBarIndex = tsCmbShowWhat.SelectedIndex;
            processEvents = true;
            controller.BindFilteredList();
        }

		/// <summary>
		/// Only two columns are rewritten. For embedded images, the Src column shows the
		/// controller's truncated text. The file-size column shows ImgBytes as readable size text,
		/// or empty when unknown. colActImageWeight is bound to the same ImgBytes but left raw, so
		/// the byte count appears both as a number and formatted.
		/// </summary>
		private void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            DataGridViewRow row = grid.Rows[e.RowIndex];
            var imgDescriptor = row.DataBoundItem as ImgDescriptor;
            if (imgDescriptor == null)
                return;

            if (e.ColumnIndex == colImageSrc.Index && imgDescriptor.Embedded)
            {
                e.Value = controller.GetEmbeddedImageTruncatedText(imgDescriptor);
                e.FormattingApplied = true;
            }
            else if (e.ColumnIndex == colImgFileSize.Index)
            {
                string size = imgDescriptor.ImgBytes.HasValue ? SizeHelper.GetBeatifiedSizeText(imgDescriptor.ImgBytes.Value) : string.Empty;
                e.Value = size;
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// Every selection change in the image list is reported to the controller.
        /// </summary>
        private void grid_SelectionChanged(object sender, EventArgs e)
        {
            controller.GridSelectionChanged();
        }

        void IImagesInspectorFormView.SetOptimizeImageButtonEnabled(bool enabled)
        {
            tsBtnOptimizeImage.Enabled = enabled;
        }

        /// <summary>
        /// Same formatting for the unique-URL grid. colAbsoluteUri is truncated for embedded
        /// images, and colFileSize shows readable size text while colBytes keeps the raw ImgBytes
        /// value.
        /// </summary>
        private void gridImgUrls_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            DataGridViewRow row = gridImgUrls.Rows[e.RowIndex];
            var imgResource = row.DataBoundItem as ImageResource;
            if (imgResource == null)
                return;

            if (e.ColumnIndex == colAbsoluteUri.Index && imgResource.Embedded)
            {
                e.Value = controller.GetEmbeddedImageTruncatedText(imgResource);
                e.FormattingApplied = true;
            }
            else if (e.ColumnIndex == colFileSize.Index)
            {
                string size = imgResource.ImgBytes.HasValue ? SizeHelper.GetBeatifiedSizeText(imgResource.ImgBytes.Value) : string.Empty;
                e.Value = size;
                e.FormattingApplied = true;
            }
        }

        private void lnkShowSummary_Click(object sender, EventArgs e)
        {
            tabControl.SelectTab(tabSummary);
        }
        public override bool ShouldIBeActivated(object parameter)
        {
            return controller.ShouldIBeActivated(parameter);
        }
        public void CloseForm()
        {
        }

        public void DisposeForm()
        {
        }

        /// <summary>Gets a value indicating whether this object was disposed.</summary>
        public bool IsFormDisposed
        {
            get
            {
                return this.IsDisposed;
            }
        }

        public bool IsSomethingDisposed()
        {
            return false;
        }

        /// <summary>
        /// Clicks on these toolbar labels, boxes and buttons only raise help events for their area.
        /// They do not change any value or filter.
        /// </summary>
        private void tsTxtSummaryImgTagsFound_Click(object sender, EventArgs e) => controller.RaiseVSSHelpEvent_Summary_ImagesFound();
        private void tsLblImagesFound_Click(object sender, EventArgs e) => controller.RaiseVSSHelpEvent_ImageList_ImagesFound();
        private void tsTxtImagesFound_Click(object sender, EventArgs e) => controller.RaiseVSSHelpEvent_ImageList_ImagesFound();
        private void tsLblShowWhat_Click(object sender, EventArgs e) => controller.RaiseVSSHelpEvent_ImageList_ShowWhat();
        private void tsCmbShowWhat_Click(object sender, EventArgs e) => controller.RaiseVSSHelpEvent_ImageList_ShowWhat();
        private void tsLblShown_Click(object sender, EventArgs e) => controller.RaiseVSSHelpEvent_ImageList_Shown();
        private void tsTxtShown_Click(object sender, EventArgs e) => controller.RaiseVSSHelpEvent_ImageList_Shown();
        private void sbShowAsContent_Click(object sender, EventArgs e) => controller.RaiseVSSHelpEvent_ImageList_ShowAsContent();
        private void tsDrpExportTo_Click(object sender, EventArgs e) => controller.RaiseVSSHelpEvent_ImageList_DrpExportTo();
    }
}
