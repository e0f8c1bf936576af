/*
 * Acts as the passive view for the link inspection screen, while LinksInspectorFormController does
 * the work: the constructor hands the controller this form, and user actions such as compute,
 * copy, browse and filter are forwarded to it. The controller calls back through
 * ILinksInspectorFormView to fill the pies, histograms, drill-down trees, page grids and the link
 * grid, with LoadUIOnDataReady as the main entry point once results exist. The filter combo and
 * the two histograms mirror one another by index, and the shared processEvents flag stops that
 * mirroring from looping or firing during setup. Clicking a pie slice switches to the matching
 * drill-down tab, whose tree is built lazily when the tab is entered; the slice is selected at
 * once or after the tree's DataIsReady event. Every tab switch passes through
 * tabControl_Selecting, which can cancel it while data loads or when detail tabs are not allowed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrameVel.BL;
using BrameVel.BL.Breakdown;
using BrameVel.BL.Links;
using BrameVel.Spider.DB.Entities;
using BrameVel.Spider.Events;
using BrameVel.Spider.Folder;
using BrameVel.Spider.Links;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Controls.BreakDownPie;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Forms
{
    public partial class LinksInspectorForm : TabFormView, ILinksInspectorFormView, ICloseView
    {
        /// <summary>
        /// Created in the constructor with this form as its view and also assigned to
        /// base.Controller, so the base form and this class share one controller instance.
        /// </summary>
        readonly LinksInspectorFormController controller;
        /// <summary>
        /// Guards the two-way sync between tsCmbShowWhat and the histograms; false until the
        /// constructor finishes, and briefly false while a combo change is pushed back into
        /// histFilter.
        /// </summary>
        private bool processEvents;
        /// <summary>
        /// Placeholder shown over the empty link grid; it is nulled by Dispose, which is why
        /// AppLanguageChanged and SetEmptyGridLabelMessage check it for null.
        /// </summary>
        private EmptyControlC2A<DataGridView> emptyGridC2A;

        /// <summary>
        /// Order matters here: InitializeComponent must create the controls before the controller
        /// and handlers touch them, and processEvents stays false until the initial combo and
        /// histogram indexes are set.
        /// </summary>
        public LinksInspectorForm()
        {
            InitializeComponent();
            controller = new LinksInspectorFormController(this);
            base.Controller = controller;

            this.Icon = ImgResources.link_inspector_16;

            //Langs are timely expensive to compute and not very useful
            grid.Columns.Remove(colSourceLanguage);
            grid.Columns.Remove(colDestinationLanguage);

            suggGridNonMatchingPages.SetMandatoryColumns(new[] {
                SuggestionGridPController.ColumnP.Url,
                SuggestionGridPController.ColumnP.Title });

            suggGridMatchingPages.SetMandatoryColumns(new[] {
                SuggestionGridPController.ColumnP.Url,
                SuggestionGridPController.ColumnP.Title });

            LocalizedEnumComboHelper.SetDataSource<EnumMatchType>(cmbUrlMatchType);
            // The initial index is set before SelectedIndexChanged is subscribed, so the
            // controller is not notified of the default match type.
            cmbUrlMatchType.SelectedIndex = 0;
            cmbUrlMatchType.SelectedIndexChanged += cmbUrlMatchType_SelectedIndexChanged;

            grid.CellFormatting += grid_CellFormatting;           

            // The placeholder sits in pnlTabs 80 pixels below the top, and its link reuses the
            // compute button's caption; clicking that link raises AddTheFirstItem, which runs the
            // same path as the compute button.
            emptyGridC2A = new EmptyControlC2A<DataGridView>(
                new RowDataGridViewWrapper(grid) {Holder = pnlTabs, TopSpacing = 80},
                controller) {
                    LabelMessage = Strings.LinksInspectorSelectCriteria,
                    LinkMessage = btnCompute.Text
                };
            emptyGridC2A.AddTheFirstItem += EmptyGridC2A_AddTheFirstItem;

            // These links and labels only request a tab; tabControl_Selecting can still cancel the
            // switch while loading or when detail tabs are not allowed.
            lnkRootDomain.LinkClicked += (sender, e) => { tabControl.SelectTab(tabLinksByRootDomain); };
            lnkHostName.LinkClicked += (sender, e) => { tabControl.SelectTab(tabLinksByHostName); };
            lnkAnchorText.LinkClicked += (sender, e) => { tabControl.SelectTab(tabLinksByAnchorText); };
            lnkLinkType.LinkClicked += (sender, e) => { tabControl.SelectTab(tabLinksByLinkType); };

            tsLnkViewLinkList.Click += (sender, e) => { tabControl.SelectTab(tabLinkList); };
            tsLnkViewMatchingPages.Click += (sender, e) => { tabControl.SelectTab(tabMatchingPages); };
            tsLnkViewNonMatchingPages.Click += (sender, e) => { tabControl.SelectTab(tabNonMatchingPages); };

            TheApp.Instance.LanguageChanged += AppLanguageChanged;

            // Default URL source for grid enrichment is the link's source page; the enrichment
            // menu handlers replace this provider each time they run.
            grid.Controller.UrlProvider = new DataGridViewUrlProvider<LinkDescriptor>(x => x.SourcePage.GetPageFullUri());
            grid.Controller.IsUrlEligibleForMozFunc = x => controller.EligibleForMozscapeDataSrc(x);

            // The tree for each breakdown tab is prepared only when the tab is first entered; the
            // ElementAt indexes assume Reports lists root domain, host name, anchor text and link
            // type in that order, so reordering Reports would prepare the wrong tree.
            tabLinksByRootDomain.Enter += (sender, e) =>
            {                
                controller.Reports.ElementAt(0).SuggTree.PrepareIfNeeded();
            };

            tabLinksByHostName.Enter += (sender, e) =>
            {
                controller.Reports.ElementAt(1).SuggTree.PrepareIfNeeded();
            };

            tabLinksByAnchorText.Enter += (sender, e) =>
            {
                controller.Reports.ElementAt(2).SuggTree.PrepareIfNeeded();
            };

            tabLinksByLinkType.Enter += (sender, e) =>
            {
                controller.Reports.ElementAt(3).SuggTree.PrepareIfNeeded();
            };

            LocalizedEnumComboHelper.SetDataSource<LinksFilterEnum>(
                tsCmbShowWhat.ComboBox);

            // processEvents is still false here, so the SelectedIndexChanged handler wired by the
            // designer returns early and no filtered list is bound during construction.
            tsCmbShowWhat.SelectedIndex = 0;

            histFilter.SelectedBarIndex = 0;
            // histFilter starts on bar 0 to match the combo's first entry, while the summary
            // histogram starts with no selected bar.
            histFilterSummary.SelectedBarIndex = -1; //hack!!

            // Draws the pies and the tree charts once in their initial state; AppLanguageChanged
            // calls it again after the combos are relocalized.
            UpdateGraphs();

            // tabControl_Selected uses UISuggestionsHelper.GetSelectedPage on the tab, and this
            // selector maps the grid's current LinkDescriptor to its source page; the
            // null-conditional yields null when no row is current.
            tabLinkList.Tag = new GridPageSelector<LinkDescriptor>(grid, lnk => lnk?.SourcePage);

            // From here on, histogram and combo changes update each other and rebind the list.
            processEvents = true;

            // Each link grid column gets a fixed string in Tag, separate from its Name and its
            // localized header text.
            colSourceUrl.Tag = "LinksInspection_LinkList_colSourceUrl";
            colSourcePageTitle.Tag = "LinksInspection_LinkList_colSourcePageTitle";
            colDestinationUrl.Tag = "LinksInspection_LinkList_colDestinationUrl";
            colLandingUrl.Tag = "LinksInspection_LinkList_colLandingUrl";
            colAnchorText.Tag = "LinksInspection_LinkList_colAnchorText";
            colCssPath.Tag = "LinksInspection_LinkList_colCssPath";
            colLinkType.Tag = "LinksInspection_LinkList_colLinkType";
            colPageLinksComputingPR.Tag = "LinksInspection_LinkList_colPageLinksComputingPR";
            colCanPassPR.Tag = "LinksInspection_LinkList_colCanPassPR";
            colDestinationReceivesPR.Tag = "LinksInspection_LinkList_colDestinationReceivesPR";
            colDestinationWastesPR.Tag = "LinksInspection_LinkList_colDestinationWastesPR";
            colNoFollow.Tag = "LinksInspection_LinkList_colNoFollow";
            colSponsored.Tag = "LinksInspection_LinkList_colSponsored";
            colUgc.Tag = "LinksInspection_LinkList_colUgc";
            colSourcePageIndex.Tag = "LinksInspection_LinkList_colSourcePageIndex";
            colSourcePageFollow.Tag = "LinksInspection_LinkList_colSourcePageFollow";
            colSourceIsCanonical.Tag = "LinksInspection_LinkList_colSourceIsCanonical";
            colDestinationPageIndex.Tag = "LinksInspection_LinkList_colDestinationPageIndex";
            colDestinationPageFollow.Tag = "LinksInspection_LinkList_colDestinationPageFollow";
            colDestinationPageIsCanonical.Tag = "LinksInspection_LinkList_colDestinationPageIsCanonical";
            colRedirectChain.Tag = "LinksInspection_LinkList_colRedirectChain";
            colRedirectLoop.Tag = "LinksInspection_LinkList_colRedirectLoop";
            colDestinationHopsText.Tag = "LinksInspection_LinkList_colDestinationHopsText";
            colTitleValue.Tag = "LinksInspection_LinkList_colTitleValue";
            colTarget.Tag = "LinksInspection_LinkList_colTarget";
            colRel.Tag = "LinksInspection_LinkList_colRel";
            colLine.Tag = "LinksInspection_LinkList_colLine";
            colPosition.Tag = "LinksInspection_LinkList_colPosition";
            colHRef.Tag = "LinksInspection_LinkList_colHRef";

            //--
            {
                // These settings override the designer's defaults, which set zoom mode, 3D
                // cylinders and no navigation for both histograms.
                histFilter.CenterXAxis = true;
                histFilter.BarWidthPerc = 75;
                histFilter.ShowBorder = false;
                histFilter.Mode = HistogramGraph2.MouseMode.Navigate;
                histFilter.NavigateEnabled = true;
                histFilter.Type = HistogramGraph2.ChartType.FlatRectangles;
                histFilter.TitleFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
                histFilter.MinLabelHeight = 8;
                histFilter.LabelsAlwaysVertical = true;

                histFilter.SelectedBarIndexChanged += HistFilter_SelectedBarIndexChanged;

                // Same setup as histFilter except for a custom border colour and KeepSelection set
                // to false.
                histFilterSummary.CenterXAxis = true;
                histFilterSummary.BarWidthPerc = 75;
                histFilterSummary.ShowBorder = false;
                histFilterSummary.BorderColor = Color.FromArgb(255, 100, 100,100);
                histFilterSummary.Mode = HistogramGraph2.MouseMode.Navigate;
                histFilterSummary.NavigateEnabled = true;
                histFilterSummary.KeepSelection = false;
                histFilterSummary.Type = HistogramGraph2.ChartType.FlatRectangles;
                histFilterSummary.TitleFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
                histFilterSummary.MinLabelHeight = 8;
                histFilterSummary.LabelsAlwaysVertical = true;

                histFilterSummary.SelectedBarIndexChanged += HistFilterSummary_SelectedBarIndexChanged;
            }
            //--
            {
                // Only the four string breakdown pies are clickable, because each has a drill-down
                // tree tab; the two bool pies below get legend and value display but no click
                // handler.
                pieAnchorText.NavigateEnabled = true;
                pieAnchorText.GraphClicked += PieAnchorText_GraphClicked;
                pieHostName.NavigateEnabled = true;
                pieHostName.GraphClicked += PieHostName_GraphClicked;
                pieLinkType.NavigateEnabled = true;
                pieLinkType.GraphClicked += PieLinkType_GraphClicked;
                pieRootDomain.NavigateEnabled = true;
                pieRootDomain.GraphClicked += PieRootDomain_GraphClicked;

                pieAnchorText.ShowLegend = true;
                pieHostName.ShowLegend = true;
                pieLinkType.ShowLegend = true;
                pieRootDomain.ShowLegend = true;
                pieCanPassPR.ShowLegend = true;
                pieFollowNoFollow.ShowLegend = true;

                pieAnchorText.UseValues = true;
                pieHostName.UseValues = true;
                pieLinkType.UseValues = true;
                pieRootDomain.UseValues = true;
                pieCanPassPR.UseValues = true;
                pieFollowNoFollow.UseValues = true;

                pieAnchorText.LegendPosition = LegendPositionEnum.Left;
                pieHostName.LegendPosition = LegendPositionEnum.Left;
                pieLinkType.LegendPosition = LegendPositionEnum.Left;
                pieRootDomain.LegendPosition = LegendPositionEnum.Left;
                pieCanPassPR.LegendPosition = LegendPositionEnum.Left;
                pieFollowNoFollow.LegendPosition = LegendPositionEnum.Left;                                
            }
        }

        /// <summary>
        /// Slice index from the last anchor-text pie click, kept in a field so the deferred
        /// DataIsReady handler can still read it after the click handler returns.
        /// </summary>
        private int pieAnchorTextIdx = -1;

        /// <summary>
        /// Clicking a slice selects the matching node in the anchor-text tree and shows that tab; a
        /// click that highlights no slice (index -1) does nothing.
        /// </summary>
        void PieAnchorText_GraphClicked(object sender, EventArgs e)
        {
            pieAnchorTextIdx = pieAnchorText.HighlightedPieIndex;
            if(pieAnchorTextIdx == -1)
                return;

            var suggTreeLinksController = (SuggestionTreeLinksController) suggTreeLinksByAnchorText.Controller;

            // If the tree model is not built yet, selection waits for DataIsReady; removing the
            // handler before adding it means several clicks before the data arrives leave only one
            // subscription, and that subscription selects the index from the latest click.
            if(!suggTreeLinksController.ModelBuilt)
            {
                
                suggTreeLinksController.DataIsReady -= PieAnchorTextCtrl_DataIsReady;
                suggTreeLinksController.DataIsReady += PieAnchorTextCtrl_DataIsReady;
            }
            else
            {
                suggTreeLinksByAnchorText.SelectNode(pieAnchorTextIdx);
            }

            // The handler is subscribed before the tab is selected, so it is already attached if
            // entering the tab prepares the tree and raises DataIsReady straight away.
            tabControl.SelectTab(tabLinksByAnchorText);
         
        }

        /// <summary>
        /// Unsubscribes itself first so each pending click selects a node only once, even if the
        /// tree raises DataIsReady again on a later rebuild.
        /// </summary>
        private void PieAnchorTextCtrl_DataIsReady(object sender, EventArgs e)
        {
            var suggTreeLinksController = (SuggestionTreeLinksController)suggTreeLinksByAnchorText.Controller;
            suggTreeLinksController.DataIsReady -= PieAnchorTextCtrl_DataIsReady;
            suggTreeLinksByAnchorText.SelectNode(pieAnchorTextIdx);

        }

        /// <summary>
        /// Host name pie drill-down; works the same way as the anchor-text pie, using
        /// suggTreeLinksByHostName and tabLinksByHostName.
        /// </summary>
        private int pieHostNameIdx = -1;

        void PieHostName_GraphClicked(object sender, EventArgs e)
        {
            pieHostNameIdx = pieHostName.HighlightedPieIndex;
            if(pieHostNameIdx == -1)
                return;

            var suggTreeLinksController = (SuggestionTreeLinksController)suggTreeLinksByHostName.Controller;

            if(!suggTreeLinksController.ModelBuilt)
            {
                suggTreeLinksController.DataIsReady -= PieHostNameCtrl_DataIsReady;
                suggTreeLinksController.DataIsReady += PieHostNameCtrl_DataIsReady;
            }
            else
            {
                suggTreeLinksByHostName.SelectNode(pieHostNameIdx);
            }

            tabControl.SelectTab(tabLinksByHostName);
        }

        private void PieHostNameCtrl_DataIsReady(object sender, EventArgs e)
        {
            var suggTreeLinksController = (SuggestionTreeLinksController)suggTreeLinksByHostName.Controller;
            suggTreeLinksController.DataIsReady -= PieHostNameCtrl_DataIsReady;
            suggTreeLinksByHostName.SelectNode(pieHostNameIdx);

        }
        
        /// <summary>
        /// Link type pie drill-down; works the same way as the anchor-text pie, using
        /// suggTreeLinksByLinkType and tabLinksByLinkType.
        /// </summary>
        private int pieLinkTypeIdx = -1;

        void PieLinkType_GraphClicked(object sender, EventArgs e)
        {
            pieLinkTypeIdx = pieLinkType.HighlightedPieIndex;
            if(pieLinkTypeIdx == -1)
                return;

            var suggTreeLinksController = (SuggestionTreeLinksController)suggTreeLinksByLinkType.Controller;

            if(!suggTreeLinksController.ModelBuilt)
            {
                suggTreeLinksController.DataIsReady -= PieLinkTypeCtrl_DataIsReady;
                suggTreeLinksController.DataIsReady += PieLinkTypeCtrl_DataIsReady;
            }
            else
            {
                suggTreeLinksByLinkType.SelectNode(pieLinkTypeIdx);
            }

            tabControl.SelectTab(tabLinksByLinkType);
        }

        private void PieLinkTypeCtrl_DataIsReady(object sender, EventArgs e)
        {
            var suggTreeLinksController = (SuggestionTreeLinksController)suggTreeLinksByLinkType.Controller;
            suggTreeLinksController.DataIsReady -= PieLinkTypeCtrl_DataIsReady;
            suggTreeLinksByLinkType.SelectNode(pieLinkTypeIdx);

        }

        /// <summary>
        /// Root domain pie drill-down index, used in the same way as the other pie index fields.
        /// </summary>
        private int pieRootDomainIdx = -1;
        private int pieCanPassPRIdx = -1;
        private int pieFollowNoFollowIdx = -1;

        void PieRootDomain_GraphClicked(object sender, EventArgs e)
        {
            pieRootDomainIdx = pieRootDomain.HighlightedPieIndex;
            if(pieRootDomainIdx == -1)
                return;

            var suggTreeLinksController = (SuggestionTreeLinksController)suggTreeLinksByRootDomain.Controller;

            if(!suggTreeLinksController.ModelBuilt)
            {
                suggTreeLinksController.DataIsReady -= PieRootDomainCtrl_DataIsReady;
                suggTreeLinksController.DataIsReady += PieRootDomainCtrl_DataIsReady;
            }
            else
            {
                suggTreeLinksByRootDomain.SelectNode(pieRootDomainIdx);
            }

            tabControl.SelectTab(tabLinksByRootDomain);
        }

        private void PieRootDomainCtrl_DataIsReady(object sender, EventArgs e)
        {
            var suggTreeLinksController = (SuggestionTreeLinksController)suggTreeLinksByRootDomain.Controller;
            suggTreeLinksController.DataIsReady -= PieRootDomainCtrl_DataIsReady;
            suggTreeLinksByRootDomain.SelectNode(pieRootDomainIdx);
        }

        /// <summary>
        /// A bar click in the link list histogram picks the same index in the filter combo, which
        /// then rebinds the grid; this assumes the bars come in the same order as the
        /// LinksFilterEnum entries in the combo.
        /// </summary>
        private void HistFilter_SelectedBarIndexChanged(object sender, SelectedBarIndexChangedEventArgs e)
        {
            if(!processEvents)
                return;

            // The index is read from the control, not from e; -1 (no bar selected) is ignored so
            // that deselecting a bar keeps the current filter.
            var idx = histFilter.SelectedBarIndex;
            if (idx != -1)
                tsCmbShowWhat.SelectedIndex = idx;
        }

        /// <summary>
        /// A bar click on the summary histogram applies that filter and jumps to the link list.
        /// </summary>
        private void HistFilterSummary_SelectedBarIndexChanged(object sender, SelectedBarIndexChangedEventArgs e)
        {
            if(!processEvents)
                return;

            if(e.CurrIndex != -1)
                tsCmbShowWhat.SelectedIndex = e.CurrIndex;

            // The tab switch happens even when no bar index came through, so clicking empty space
            // on the summary histogram still opens the link list with its current filter.
            tabControl.SelectTab(tabLinkList);
        }

        /// <summary>
        /// Both histograms get identical data so that a bar index means the same filter in either
        /// one and in tsCmbShowWhat.
        /// </summary>
        public void DisplayFilterGraph(Func<string> titleFunc, List<Func<string>> xLabels1, List<int> yValues)
        {
            histFilterSummary.DisplayData(titleFunc, xLabels1, yValues);
            histFilter.DisplayData(titleFunc, xLabels1, yValues);
        }

        /// <summary>
        /// Only the four breakdown tabs can be wrapped; any other value reaches GetTabPage's
        /// default branch and throws.
        /// </summary>
        public ITabPageAdapter GetTabWrapper(LinksInspectorFormController.EnumLinkInspectorTabs linkEnum)
        {
            var tab = GetTabPage(linkEnum);
            return new TabPageAdapterWinForms(tab);
        }

        public Func<bool> IsTabSelected(LinksInspectorFormController.EnumLinkInspectorTabs linkEnum)
        {
            var tab = GetTabPage(linkEnum);
            // The returned function checks the selection each time it is called rather than once
            // now; it casts the tab's Parent to TabControl, so the tab must still sit in a
            // TabControl when it runs.
            return () => ReferenceEquals(tab, ((TabControl)tab.Parent).SelectedTab);
        }

        /// <summary>
        /// Maps the four breakdown tab values to their pages; Summary, LinkList, MatchingPages and
        /// NonMatchingPages are not handled here and throw NotImplementedException.
        /// </summary>
        private TabPage GetTabPage(LinksInspectorFormController.EnumLinkInspectorTabs linkEnum)
        {
            switch (linkEnum)
            {
                case LinksInspectorFormController.EnumLinkInspectorTabs.LinksByAnchorText:
                    return tabLinksByAnchorText;
                case LinksInspectorFormController.EnumLinkInspectorTabs.LinksByHostName:
                    return tabLinksByHostName;
                case LinksInspectorFormController.EnumLinkInspectorTabs.LinksByLinkType:
                    return tabLinksByLinkType;
                case LinksInspectorFormController.EnumLinkInspectorTabs.LinksByRootDomain:
                    return tabLinksByRootDomain;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// The pie parameter and distribution setters below pass controller-built data straight to
        /// the matching pie control without changing it.
        /// </summary>
        public void SetPieRootDomainParameters(PieChartParameters<string, LinkDescriptor> pieRootDomainParams)
        {
            pieRootDomain.SetParameters(pieRootDomainParams);
        }

        public void SetPieHostNameParameters(PieChartParameters<string, LinkDescriptor> pieHostNameParams)
        {
            pieHostName.SetParameters(pieHostNameParams);
        }

        public void SetPieAnchorTextParameters(PieChartParameters<string, LinkDescriptor> pieAnchorTextParams)
        {
            pieAnchorText.SetParameters(pieAnchorTextParams);
        }

        public void SetPieFollowNoFollowParameters(PieChartParameters<bool, LinkDescriptor> pieFollowNoFollowParams)
        {
            pieFollowNoFollow.SetParameters(pieFollowNoFollowParams);
        }

        public void SetPieCanPassPRParameters(PieChartParameters<bool, LinkDescriptor> pieCanPassPRParams)
        {
            pieCanPassPR.SetParameters(pieCanPassPRParams);
        }

        public void SetPieLinkTypeParameters(PieChartParameters<string, LinkDescriptor> pieLinkTypeParams)
        {
            pieLinkType.SetParameters(pieLinkTypeParams);
        }

        public void RegisterPageSelectors()
        {
            UISuggestionsHelper.RegisterPageSelectors(tabControl.TabPages, x =>
                {
                    // Removing before adding keeps exactly one subscription per selector, so
                    // calling RegisterPageSelectors more than once does not raise
                    // OnPageNodeSelected twice for one click.
                    x.PageNodeSelected -= controller.OnPageNodeSelected;
                    x.PageNodeSelected += controller.OnPageNodeSelected;
                });
        }

        private void cmbUrlMatchType_SelectedIndexChanged(object sender, EventArgs e)
        {
            controller.ComboUrlMatchType_SelectedIndexChanged();
        }

        public void SetUrlToMatchWatermark(string watermarkText)
        {
            txtUrlToMatch.Watermark = watermarkText;
        }

        public void SetUrlToMatchEnabled(bool enabled)
        {
            txtUrlToMatch.Enabled = enabled;
        }

        /// <summary>
        /// Reads the enum value behind the localized combo text, so the result does not depend on
        /// the current UI language.
        /// </summary>
        public EnumMatchType GetSelectedMatchType()
        {
            return LocalizedEnumComboHelper.GetSelectedValue<EnumMatchType>(cmbUrlMatchType);
        }

        /// <summary>
        /// Clicking the placeholder link behaves exactly like pressing the compute button.
        /// </summary>
        private void EmptyGridC2A_AddTheFirstItem(object sender, EventArgs e)
        {
            btnCompute_Click(sender, e);
        }        
        
        /// <summary>
        /// Relocalizes the texts built in code and rebinds both enum combos in the new language
        /// while keeping their selected values.
        /// </summary>
        private void AppLanguageChanged(object sender, EventArgs e)
        {
            // This handler is attached to an application-wide event, so it can run after the form
            // is disposed; returning early avoids touching disposed controls.
            if (IsDisposed)
                return;

            if (emptyGridC2A != null)
            {
                emptyGridC2A.LinkMessage = btnCompute.Text;
                // Before any compute the placeholder asks the user to pick criteria; after one it
                // reports an empty result set.
                emptyGridC2A.LabelMessage = controller.Clicked
                    ? Strings.LinksInspectorEmptyResultSet
                    : Strings.LinksInspectorSelectCriteria;
            }

            //preserve select match types            
            var tmp = processEvents;
            processEvents = false;
            var matchType = GetSelectedMatchType();
            // Rebinding the data source replaces the localized items and loses the selection, so
            // the enum value read just before is selected again afterwards.
            LocalizedEnumComboHelper.SetDataSource<EnumMatchType>(cmbUrlMatchType);
            LocalizedEnumComboHelper.PreservePreviousLocalizedPropertyValue<EnumMatchType>(cmbUrlMatchType, matchType);

            //preserve list filter type
            var filterType = LocalizedEnumComboHelper.GetSelectedValue<LinksFilterEnum>(tsCmbShowWhat.ComboBox);
            LocalizedEnumComboHelper.SetDataSource<LinksFilterEnum>(tsCmbShowWhat.ComboBox);
            LocalizedEnumComboHelper.PreservePreviousLocalizedPropertyValue<LinksFilterEnum>(tsCmbShowWhat.ComboBox, filterType);

            // processEvents is restored to the value captured before rebinding, whatever the combo
            // handlers raised during rebinding did to it.
            UpdateGraphs();
            processEvents = tmp;
        }

        /// <summary>
        /// Redraws all six summary pies and the chart of every report tree; reports without a tree
        /// are skipped.
        /// </summary>
        private void UpdateGraphs()
        {
            pieRootDomain.GraphBreakDown();
            pieHostName.GraphBreakDown();
            pieAnchorText.GraphBreakDown();
            pieFollowNoFollow.GraphBreakDown();
            pieCanPassPR.GraphBreakDown();
            pieLinkType.GraphBreakDown();

            foreach (var repDescr in controller.Reports)
            {
                if (repDescr.SuggTree != null)
                {
                    repDescr.SuggTree.GraphPieChart();
                }
            }
        }

        /// <summary>
        /// Posts the action to the main window's message loop and returns at once; the action runs
        /// later on the UI thread, not inside this call.
        /// </summary>
        public void InvokeAsync(Action action)
        {
            TheApp.Instance.MainForm.BeginInvoke(action);
        }

        /// <summary>
        /// Selects the given match type in cmbUrlMatchType by its enum value, whatever the current
        /// localized item texts are.
        /// </summary>
        public void PreservePreviousLocalizedPropertyValue(EnumMatchType matchType)
        {
            LocalizedEnumComboHelper.PreservePreviousLocalizedPropertyValue<EnumMatchType>(cmbUrlMatchType, matchType);
        }

        public void SetGridGwtPreferredSiteProperty(string baseUri)
        {
            grid.GwtPreferredSiteProperty = baseUri;
        }

        public string UrlToMatchText
        {
            get { return txtUrlToMatch.Text; }
            set
            {
                // Writes through SafeGui instead of assigning Text directly, while the getter
                // reads the control directly.
                SafeGui.SetText(txtUrlToMatch, value);
            }
        }

        /// <summary>
        /// These getters return the designer-created drill-down controls through their view
        /// interfaces, so the controller works with the interfaces and not with the WinForms types.
        /// </summary>
        public ISuggestionTreeLinksView GetSuggTreeLinksByRootDomain()
        {
            return suggTreeLinksByRootDomain;
        }

        public ISuggestionTreeLinksView GetSuggTreeLinksByHostName()
        {
            return suggTreeLinksByHostName;
        }

        public ISuggestionTreeLinksView GetSuggTreeLinksByAnchorText()
        {
            return suggTreeLinksByAnchorText;
        }

        public ISuggestionTreeLinksView GetSuggTreeLinksByLinkType()
        {
            return suggTreeLinksByLinkType;
        }        

        public ISuggestionGridPView GetSuggGridNonMatchingPages()
        {
            return suggGridNonMatchingPages;
        }

        public ISuggestionGridPView GetSuggGridMatchingPages()
        {
            return suggGridMatchingPages;
        }

        /// <summary>
        /// Progress callback: both toolbars show the same found/inspected counter text, built by
        /// the controller's static formatter.
        /// </summary>
        public void linkFinder_PercentageChanged(object sender, LinkFinderProgressionEventArgs e)
        {
            var counter = LinksInspectorFormController.GetCounterText(e.LinksFoundCount, e.InspectedLinksCount);
            SafeGui.SetToolStripItemText(tsLinkList, tsTxtLinksFound, counter);
            SafeGui.SetToolStripItemText(tsSummary, tsTxtSummaryLinksFound, counter);
        }

        /// <summary>
        /// The controller is notified before base closing runs, so it can react while the form and
        /// its controls still exist.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            controller.OnFormClosing();
            base.OnClosing(e);
        }

        /// <summary>
        /// The controller is aborted before the base form marks itself aborted.
        /// </summary>
        public override void Abort()
        {
            controller.Abort();
            base.Abort();
        }

        public bool FormAborted
        {
            get { return Aborted; }
        }

        public void SetFocusOnUrlToMatch()
        {
            SafeGui.SetFocus(txtUrlToMatch);
        }

        /// <summary>
        /// Does nothing once Dispose has cleared the placeholder.
        /// </summary>
        public void SetEmptyGridLabelMessage(string text)
        {
            if (emptyGridC2A != null)
            {
                emptyGridC2A.LabelMessage = text;
            }
        }

        /// <summary>
        /// The interface setters below are implemented explicitly, so they can only be called
        /// through an ILinksInspectorFormView reference.
        /// </summary>
        void ILinksInspectorFormView.SetDistributionBreakdownRootDomain(DistributionBreakdown<string, LinkDescriptor> breakDown)
        {
            pieRootDomain.SetDistributionBreakdown(breakDown);
        }

        void ILinksInspectorFormView.SetDistributionBreakdownHostName(DistributionBreakdown<string, LinkDescriptor> breakDown)
        {
            pieHostName.SetDistributionBreakdown(breakDown);
        }
        
        void ILinksInspectorFormView.SetDistributionBreakdownAnchorText(DistributionBreakdown<string, LinkDescriptor> breakDown)
        {
            pieAnchorText.SetDistributionBreakdown(breakDown);
        }

        void ILinksInspectorFormView.SetDistributionBreakdownFollowNoFollow(DistributionBreakdown<bool, LinkDescriptor> breakDown)
        {
            pieFollowNoFollow.SetDistributionBreakdown(breakDown);
        }

        void ILinksInspectorFormView.SetDistributionBreakdownCanPassPR(DistributionBreakdown<bool, LinkDescriptor> breakDown)
        {
            pieCanPassPR.SetDistributionBreakdown(breakDown);
        }

        void ILinksInspectorFormView.SetDistributionBreakdownLinkType(DistributionBreakdown<string, LinkDescriptor> breakDown)
        {
            pieLinkType.SetDistributionBreakdown(breakDown);
        }

        /// <summary>
        /// Called once results exist; pushes link finder data into the trees, pies and counters,
        /// and the order matters: breakdowns and dictionaries first, then old models are
        /// invalidated, then the counters.
        /// </summary>
        public void LoadUIOnDataReady(LinkFinder linkFinder, int nonMatchingPagesCount)
        {
            foreach (RepDescrLinks<LinksInspectorFormController.EnumLinkInspectorTabs> repDescr in controller.Reports)
            {
                if (repDescr.SuggTree != null)
                {
                    // Each report with a tree takes its own distribution breakdown from the link
                    // finder.
                    repDescr.SuggTree.TakeDistributionBreakdown(linkFinder);
                }
            }

            int linksFoundCnt = linkFinder.LinksFound != null ? linkFinder.LinksFound.Count : 0;

            // Each tree gets its raw grouping dictionary plus the total link count, so a group's
            // share can be set against all links found.
            suggTreeLinksByRootDomain.SetDictionary(linkFinder.DistributionByRootDomain.RawDictionary, linksFoundCnt);
            suggTreeLinksByHostName.SetDictionary(linkFinder.DistributionByHostName.RawDictionary, linksFoundCnt);
            suggTreeLinksByAnchorText.SetDictionary(linkFinder.DistributionByAnchorText.RawDictionary, linksFoundCnt);
            suggTreeLinksByLinkType.SetDictionary(linkFinder.DistributionByLinkType.RawDictionary, linksFoundCnt);

            // Marks the previously built tree models as outdated after the new dictionaries are
            // set, so stale nodes are not shown for the new data.
            suggTreeLinksByRootDomain.InvalidateOldModel();
            suggTreeLinksByHostName.InvalidateOldModel();
            suggTreeLinksByAnchorText.InvalidateOldModel();
            suggTreeLinksByLinkType.InvalidateOldModel();

            int linksFoundCount = linkFinder.LinksFound != null ? linkFinder.LinksFound.Count : 0;
            // The summary pie panel is hidden when no links were found, and a null LinksFound
            // counts as zero here.
            SafeGui.SetVisible(panelSummary, linksFoundCount != 0);

            // A null LinksFound passes a null count to the formatter, which the null-conditional
            // allows.
            var linksFoundText = LinksInspectorFormController.GetCounterText(
                linkFinder.LinksFound?.Count,
                linkFinder.InspectedLinks);
            SafeGui.SetToolStripItemText(tsLinkList, tsTxtLinksFound, linksFoundText);
            SafeGui.SetToolStripItemText(tsSummary, tsTxtSummaryLinksFound, linksFoundText);

            // Matching HTML pages against inspected HTML pages, shown on both toolbars.
            var matchingPagesText = LinksInspectorFormController.GetCounterText(
                linkFinder.MatchingHtmlPages,
                linkFinder.InspectedHtmlPages);
            SafeGui.SetToolStripItemText(tsLinkList, tsTxtMatchingPages, matchingPagesText);
            SafeGui.SetToolStripItemText(tsSummary, tsTxtSummaryMatchingPages, matchingPagesText);

            //'Non'Matching Pages Counter should show only inspected HTML pages                                    
            var counter3 = LinksInspectorFormController.GetCounterText(
                      linkFinder.InspectedHtmlPages.HasValue ? nonMatchingPagesCount : (int?)null,
                      linkFinder.InspectedHtmlPages);
            // When the inspected HTML page count is null, the non-matching count is passed as null
            // too, so the counter does not show a number with no total; this counter appears only
            // on the summary toolbar.
            SafeGui.SetToolStripItemText(tsSummary, tsTxtSummaryNonMatchingPages, counter3);
        }

        /// <summary>
        /// The controller reads the URL and match type back through the view getters.
        /// </summary>
        private void btnCompute_Click(object sender, EventArgs e)
        {
            controller.Compute();
        }

        public void SetErrorProviderOnUrlToMatch(string message, bool focus = false)
        {
            // A negative padding moves the error icon 20 pixels inward so it overlaps the right
            // edge of the text box instead of sitting outside it.
            var distance = -20;
            errorProvider.SetIconPadding(txtUrlToMatch, distance);
            // Per WinForms ErrorProvider behaviour, an empty message clears the error icon.
            errorProvider.SetError(txtUrlToMatch, message);
            if (focus) txtUrlToMatch.Focus();
        }

        /// <summary>
        /// The button colour follows the enabled state: the theme's action colour when enabled, the
        /// plain control colour when not; the link list toolbar is enabled or disabled with it.
        /// </summary>
        public void EnableDisableComputeButton(bool enabled)
        {
            var computeButtonColor = enabled ? ThemeManager.CurrentTheme.ActionButton2 : SystemColors.Control;
            ThemeManager.SetActionButtomTheme(btnCompute, computeButtonColor);
            SafeGui.SetEnable(btnCompute, enabled);
            SafeGui.SetEnable(tsLinkList, enabled);
        }

        private void miCopySourceURL_Click(object sender, EventArgs e)
        {
            controller.CopySourceURL();
        }

        public void CopyToClipboard(string text)
        {
            SafeClipboard.SetText(this, text);
        }

        /// <summary>
        /// The form's window handle is passed along, so the controller can tie the browse action to
        /// this window.
        /// </summary>
        private void miBrowseSourceURL_Click(object sender, EventArgs e)
        {
            var hwnd = Handle;
            controller.BrowseSourceURL(hwnd);
        }

        private void miCopyDestinationURL_Click(object sender, EventArgs e)
        {
            controller.CopyDestinationURL();
        }

        private void miBrowseDestinationURL_Click(object sender, EventArgs e)
        {
            var hwnd = Handle;
            controller.BrowseDestinationURL(hwnd);
        }

        private void miShowInCode_Click(object sender, EventArgs e)
        {
            controller.DoShowInCode(sender);
        }

        private void miShowInDOM_Click(object sender, EventArgs e)
        {
            controller.DoShowInDom(sender);
        }

        /// <summary>
        /// Header and row-number clicks give negative indices and are ignored; only a right click
        /// opens the row menu.
        /// </summary>
        private void grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;

            if (e.Button == MouseButtons.Right)
                SetCellContextMenu(e, grid, contextMenuStrip);
        }

        /// <summary>
        /// Shows the row context menu at the mouse position in the clicked cell.
        /// </summary>
        protected void SetCellContextMenu(
            DataGridViewCellMouseEventArgs e,
            DataGridView grid,
            ContextMenuStrip contextMenu)
        {
            // The clicked cell is made current first, so GetSelectedItem returns the row that was
            // right-clicked rather than the previously selected one.
            grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // Columns not bound to a LinkDescriptor property get no menu.
            if (!grid.Columns[e.ColumnIndex].IsDataBound) return;

            var selectedItem = GetSelectedItem();
            if (selectedItem == null) return;

            // SiteTree.SetMenuItemsVisibility receives the items chosen for the page; here that is
            // always all six items.
            var items = ChoseMenuItemsForPage(selectedItem);
            SiteTree.SetMenuItemsVisibility(contextMenu, items);

            var rectangle = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
            // The mouse coordinates are relative to the cell, so they are added to the cell's
            // rectangle; a cell at (300, 40) clicked at (12, 5) opens the menu at (312, 45) in
            // grid coordinates.
            contextMenu.Show(grid, new Point(rectangle.Left + e.X, rectangle.Top + e.Y));
        }

        /// <summary>
        /// Returns the same six items for every link, whatever item is passed in.
        /// </summary>
        private List<ToolStripItem> ChoseMenuItemsForPage(LinkDescriptor item)
        {
            var res = new List<ToolStripItem>();
            res.Add(miCopySourceURL);
            res.Add(miBrowseSourceURL);
            res.Add(miCopyDestinationURL);
            res.Add(miBrowseDestinationURL);
            res.Add(miShowInCode);
            res.Add(miShowInDOM);
            return res;
        }

        /// <summary>
        /// Returns the LinkDescriptor bound to the grid's current row, which the controller's copy,
        /// browse and show actions work on.
        /// </summary>
        public LinkDescriptor GetSelectedItem()
        {
            return GridToolsHelper.GetCurrentRowItem<LinkDescriptor>(grid);
        }

        /// <summary>
        /// Shared by every form instance; the blank 16x16 bitmap stands for the normal state, so
        /// only the notable cases show a visible icon.
        /// </summary>
        private static Image emptyImage = new Bitmap(16, 16);
        private static Image grayedX = ImgResources.delete_16x_Disabled;
        private static Image redX = ImgResources.delete_16x;
        private static Image grayedQuestion = ImgResources.question_mark_gray_16;
        private static Image nofollowIcon = ImgResources.nofollow;
        /// <summary>
        /// Static fields start in textual order, so each alias must be declared after the image it
        /// copies; moving one above its source would leave it null.
        /// </summary>
        private static Image followIcon = emptyImage;
        private static Image greenTick = ImgResources._112_Tick_Green_16x16_72;
        private static Image seriousErrorIcon = ImgResources.SeriousError;
        private static Image canPassPRIcon = greenTick;
        private static Image cannotPassPRIcon = nofollowIcon;
        private static Image srcPageIndexIcon = emptyImage;
        private static Image srcPageNoIndexIcon = grayedX;
        private static Image srcPageFollowIcon = emptyImage;
        private static Image srcPageNoFollowIcon = nofollowIcon;
        private static Image srcPageNonCanonicalIcon = grayedX;
        private static Image srcPageCanonicalIcon = emptyImage;
        private static Image destIndexYesIcon = emptyImage;
        private static Image destIndexNoIcon = redX;
        private static Image destIndexUnknownIcon = grayedQuestion;
        private static Image destFollowYesIcon = emptyImage;
        private static Image destFollowNoIcon = nofollowIcon;
        private static Image destFollowUnknownIcon = grayedQuestion;
        private static Image dstPageNonCanonicalIcon = grayedX;
        private static Image dstPageCanonicalIcon = emptyImage;
        private static Image dstPageCanonicalUnknownIcon = grayedQuestion;
        private static Image dstReceivesYesPRIcon = greenTick;
        private static Image dstReceivesNotPRIcon = redX;
        private static Image dstReceivesPrUnknownIcon = grayedQuestion;
        private static Image dstWastesYesPRIcon = redX;
        private static Image dstWastesNotPRIcon = emptyImage;
        private static Image dstWastesPrUnknownIcon = grayedQuestion;
        private static Image redirectLoopIcon = seriousErrorIcon;

        /// <summary>
        /// Replaces the bound flag values of the image columns with icons, sets the tooltip of the
        /// hops column, and leaves every other column to default formatting.
        /// </summary>
        private void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells have negative indices, and rows with no LinkDescriptor bound are left
            // alone.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            var row = grid.Rows[e.RowIndex];
            var dataRow = row.DataBoundItem as LinkDescriptor;
            if (dataRow == null) return;

            // Marking formatting as applied stops the grid from trying to convert the bound bool
            // into an image itself.
            if (e.ColumnIndex == colCanPassPR.Index)
            {
                if (dataRow.CanPassPR)
                    e.Value = canPassPRIcon;
                else
                    e.Value = cannotPassPRIcon;
                e.FormattingApplied = true;
                return;
            }

            // Nullable flags show three states: true, false, and unknown (no value), which gets
            // the grey question mark.
            if (e.ColumnIndex == colDestinationReceivesPR.Index)
            {
                if (dataRow.DestinationReceivesPR.HasValue)
                {
                    if (dataRow.DestinationReceivesPR.Value)
                        e.Value = dstReceivesYesPRIcon;
                    else
                        e.Value = dstReceivesNotPRIcon;
                }
                else
                {
                    e.Value = dstReceivesPrUnknownIcon;
                }
                e.FormattingApplied = true;
                return;
            }

            if (e.ColumnIndex == colDestinationWastesPR.Index)
            {
                if (dataRow.DestinationWastesPR.HasValue)
                {
                    if (dataRow.DestinationWastesPR.Value)
                        e.Value = dstWastesYesPRIcon;
                    else
                        e.Value = dstWastesNotPRIcon;
                }
                else
                {
                    e.Value = dstWastesPrUnknownIcon;
                }
                e.FormattingApplied = true;
                return;
            }

            // NoFollow, Sponsored and Ugc all show the same nofollow icon when set and a blank
            // image otherwise.
            if (e.ColumnIndex == colNoFollow.Index)
            {
                if (dataRow.NoFollow)
                    e.Value = nofollowIcon;
                else
                    e.Value = followIcon;
                e.FormattingApplied = true;
                return;
            }
            if (e.ColumnIndex == colSponsored.Index)
            {
                if (dataRow.Sponsored)
                    e.Value = nofollowIcon;
                else
                    e.Value = followIcon;
                e.FormattingApplied = true;
                return;
            }
            if (e.ColumnIndex == colUgc.Index)
            {
                if (dataRow.Ugc)
                    e.Value = nofollowIcon;
                else
                    e.Value = followIcon;
                e.FormattingApplied = true;
                return;
            }
            // Only an explicit false shows an icon in the source page columns; a true value gets
            // the blank image.
            if (e.ColumnIndex == colSourcePageIndex.Index)
            {
                if (dataRow.SourcePageIndex == false)
                    e.Value = srcPageNoIndexIcon;
                else
                    e.Value = srcPageIndexIcon;
                e.FormattingApplied = true;
                return;
            }

            if (e.ColumnIndex == colSourcePageFollow.Index)
            {
                if (dataRow.SourcePageFollow == false)
                    e.Value = srcPageNoFollowIcon;
                else
                    e.Value = srcPageFollowIcon;
                e.FormattingApplied = true;
                return;
            }

            if (e.ColumnIndex == colSourceIsCanonical.Index)
            {
                if (dataRow.SourcePageIsCanonical == false)
                    e.Value = srcPageNonCanonicalIcon;
                else
                    e.Value = srcPageCanonicalIcon;
                e.FormattingApplied = true;
                return;
            }
            // Destination index, follow and canonical work like the PR columns: no value means
            // unknown and shows the question mark.
            if (e.ColumnIndex == colDestinationPageIndex.Index)
            {
                if (dataRow.DestinationPageIndex.HasValue)
                {
                    if (dataRow.DestinationPageIndex == true)
                        e.Value = destIndexYesIcon;
                    else
                        e.Value = destIndexNoIcon;
                }
                else
                {
                    e.Value = destIndexUnknownIcon;
                }
                e.FormattingApplied = true;
                return;
            }

            if (e.ColumnIndex == colDestinationPageFollow.Index)
            {
                if (dataRow.DestinationPageFollow.HasValue)
                {
                    if (dataRow.DestinationPageFollow == true)
                        e.Value = destFollowYesIcon;
                    else
                        e.Value = destFollowNoIcon;
                }
                else
                {
                    e.Value = destFollowUnknownIcon;
                }
                e.FormattingApplied = true;
                return;
            }

            if (e.ColumnIndex == colDestinationPageIsCanonical.Index)
            {
                if (dataRow.DestinationPageIsCanonical.HasValue)
                {
                    if (dataRow.DestinationPageIsCanonical.Value)
                        e.Value = dstPageCanonicalIcon;
                    else
                        e.Value = dstPageNonCanonicalIcon;
                }
                else
                {
                    e.Value = dstPageCanonicalUnknownIcon;
                }
                e.FormattingApplied = true;
                return;
            }

            // A redirect loop shows the serious-error icon; the blank image is used otherwise.
            if (e.ColumnIndex == colRedirectLoop.Index)
            {
                if (dataRow.RedirectLoop)
                {
                    e.Value = redirectLoopIcon;
                }
                else
                {
                    e.Value = emptyImage;
                }
                e.FormattingApplied = true;
                return;
            }

            // The cell's text is left to normal formatting; only its tooltip is filled from the
            // link's hop details, and FormattingApplied is not set.
            if (e.ColumnIndex == colDestinationHopsText.Index)
            {
                var cell = row.Cells[colDestinationHopsText.Index];
                cell.ToolTipText = dataRow.GetDestinationHopsTooltip();
            }
        }

        /// <summary>
        /// Clicking the line or position link cell opens a short menu with only the show-in-code
        /// and show-in-DOM items.
        /// </summary>
        private void grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == -1 || e.RowIndex == -1) return;
            if (e.ColumnIndex == colLine.Index || e.ColumnIndex == colPosition.Index)
            {
                var items = new List<ToolStripItem>();
                items.Add(miShowInCode);
                items.Add(miShowInDOM);
                SiteTree.SetMenuItemsVisibility(contextMenuStrip, items);
                var rect = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                var cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
                // The menu opens at the cell's centre; a 100x22 cell at (300, 40) opens it at
                // (350, 51).
                contextMenuStrip.Show(grid, new Point(rect.Left + cell.Size.Width / 2, rect.Top + cell.Size.Height / 2));
            }
        }

        /// <summary>
        /// Cancelling keeps focus in the URL box while the controller reports the input as invalid.
        /// </summary>
        private void txtLinkUrl_Validating(object sender, CancelEventArgs e)
        {
            var sucess = controller.Validating();
            if (!sucess)
                e.Cancel = true;
        }

        /// <summary>
        /// After a tab change, the controller gets the page selected on that tab (possibly null)
        /// and a help event for the tab.
        /// </summary>
        private void tabControl_Selected(object sender, TabControlEventArgs e)
        {
            var page = UISuggestionsHelper.GetSelectedPage(e.TabPage);
            controller.OnPageNodeSelected(sender, new CrawledPageEventArgs(page, null));

            var idx = GetSelectedTabEnum(e.TabPage);
            controller.RaiseVSSHelpEvent_Tab(idx);
        }

        /// <summary>
        /// A tab whose Tag holds an EnumLinkInspectorTabs value resolves to it directly; the four
        /// fixed tabs are matched by reference, since tabLinkList's Tag holds a page selector
        /// instead.
        /// </summary>
        private LinksInspectorFormController.EnumLinkInspectorTabs GetSelectedTabEnum(TabPage tabPage)
        {
            var obj = tabPage.Tag;
            if (obj == null || obj.GetType() != typeof(LinksInspectorFormController.EnumLinkInspectorTabs))
            {
                if (tabPage == tabSummary) return LinksInspectorFormController.EnumLinkInspectorTabs.Summary;
                if (tabPage == tabLinkList) return LinksInspectorFormController.EnumLinkInspectorTabs.LinkList;
                if (tabPage == tabMatchingPages) return LinksInspectorFormController.EnumLinkInspectorTabs.MatchingPages;
                if (tabPage == tabNonMatchingPages) return LinksInspectorFormController.EnumLinkInspectorTabs.NonMatchingPages;
                // Any other tab without an enum Tag throws here.
                throw new NotImplementedException();
            }
            return (LinksInspectorFormController.EnumLinkInspectorTabs)obj;
        }

        /// <summary>
        /// Gate for every tab switch, whether it comes from the user, a link label, a pie click or
        /// the histogram.
        /// </summary>
        private void tabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // No tab switch is allowed while data is loading.
            if (controller.LoadingData)
            {
                e.Cancel = true;
            }
            else
            {
                // The summary tab is always reachable; other tabs need UserCanSeeDetailTabs, and
                // otherwise the switch is cancelled and the controller shows its promo.
                if (e.TabPage == tabSummary) return;
                
                if (!controller.UserCanSeeDetailTabs)
                {
                    e.Cancel = true;
                    controller.InvokePromo();
                }
            }
        }

        private void tsMiExportToExcel_Click(object sender, EventArgs e)
        {
            grid.ExportToExcel();
        }

        private void tsMiExportToCSV_Click(object sender, EventArgs e)
        {
            grid.ExportToCsv();
        }

        private void tsBtnShowHideColumns_Click(object sender, EventArgs e)
        {
            TheApp.Instance.ShowGridColumnsPicker(grid);
        }

        /// <summary>
        /// Combo change: mirror the index into histFilter and rebind the filtered list.
        /// </summary>
        private void tsCmbShowWhat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!processEvents)
                return;

            // processEvents is cleared while the bar index is set, so
            // HistFilter_SelectedBarIndexChanged returns at once instead of writing back to the
            // combo; clicking bar 2 sets the combo to 2, that change sets histFilter to 2
            // silently, then the list is rebound once.
            processEvents = false;
            histFilter.SelectedBarIndex = tsCmbShowWhat.SelectedIndex;
            processEvents = true;

            // The controller reads the filter back through GetListFilter, so the combo must
            // already hold the new value at this point.
            controller.BindFilteredList();                        
        }

        /// <summary>
        /// Returns the enum value behind the selected localized item in the show-what combo.
        /// </summary>
        public LinksFilterEnum GetListFilter()
        {
            return LocalizedEnumComboHelper.GetSelectedValue<LinksFilterEnum>(tsCmbShowWhat.ComboBox);
        }

        /// <summary>
        /// The export context is handed to the grid together with the list it binds.
        /// </summary>
        public void SortableBind(List<LinkDescriptor> list, ExportContext exportContext)
        {
            grid.SortableBind(list, exportContext);
        }

        /// <summary>
        /// emptyGridC2A is used without a null check here, so this must not run after Dispose.
        /// </summary>
        public void SetEmptyGridVisibility(bool visible)
        {
            emptyGridC2A.ForceVisibility(visible);
        }

        /// <summary>
        /// Pairs the matching pages tab with its count, the inspected page count and an alert
        /// level, producing one summary entry.
        /// </summary>
        public ISuggestionSummaryItem GetSummaryItemMatching(int matchingPagesCount, int inspPages, EnumAlertLevel alertLevel)
        {
            var res = new SuggestionSummaryItem(
                tabMatchingPages,
                matchingPagesCount,
                inspPages,
                alertLevel);

            return res;
        }

        public ISuggestionSummaryItem GetSummaryItemNonMatching(int nonMatchingPagesCount, int inspPages, EnumAlertLevel alertLevel)
        {
            var res = new SuggestionSummaryItem(
                tabNonMatchingPages,
                nonMatchingPagesCount,
                inspPages,
                alertLevel);

            return res;
        }

        /// <summary>
        /// The shown-items text is set through SafeGui with this form as the owning control.
        /// </summary>
        public void DisplayShownItemsNumber(string txt)
        {
            SafeGui.SetToolStripItemText(this, tsTxtShown, txt);
        }

        /// <summary>
        /// UrlProvider is shared grid state, so every enrichment action sets it first: source
        /// actions use the source page URL, destination actions use the controller's final hop URL.
        /// </summary>
        private void miAddSaSourceURL_Click(object sender, EventArgs e)
        {
            grid.Controller.UrlProvider = new DataGridViewUrlProvider<LinkDescriptor>(x => x.SourcePage.GetPageFullUri());
            grid.AddGSearchAnalyticsData();
        }

        private void miAddSaDestinationURL_Click(object sender, EventArgs e)
        {
            grid.Controller.UrlProvider = new DataGridViewUrlProvider<LinkDescriptor>(x => controller.GetFinalHopUrl(x));
            grid.AddGSearchAnalyticsData();
        }

        /// <summary>
        /// Same pattern for AddBwtData, using the source page URL.
        /// </summary>
        private void addBingSearchTrafficDatasourceURLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            grid.Controller.UrlProvider = new DataGridViewUrlProvider<LinkDescriptor>(x => x.SourcePage.GetPageFullUri());
            grid.AddBwtData();
        }

        private void miAddBwtDestinationURL_Click(object sender, EventArgs e)
        {
            grid.Controller.UrlProvider = new DataGridViewUrlProvider<LinkDescriptor>(x => controller.GetFinalHopUrl(x));
            grid.AddBwtData();
        }

        /// <summary>
        /// AddMozscapeData also uses an eligibility check, so the source and destination actions
        /// set both the URL provider and the matching controller check.
        /// </summary>
        private void miAddMozSourceURL_Click(object sender, EventArgs e)
        {
            grid.Controller.UrlProvider = new DataGridViewUrlProvider<LinkDescriptor>(x => x.SourcePage.GetPageFullUri());
            grid.Controller.IsUrlEligibleForMozFunc = x => controller.EligibleForMozscapeDataSrc(x);
            grid.AddMozscapeData();
        }

        /// <summary>
        /// Destination variant: final hop URL plus the controller's destination eligibility check.
        /// </summary>
        private void miAddMozDestinationURL_Click(object sender, EventArgs e)
        {
            grid.Controller.UrlProvider = new DataGridViewUrlProvider<LinkDescriptor>(x => controller.GetFinalHopUrl(x));
            grid.Controller.IsUrlEligibleForMozFunc = x => controller.EligibleForMozscapeDataDst(x);
            grid.AddMozscapeData();
        }

        /// <summary>
        /// Exposes the link grid through its view interface, so the controller can reach grid
        /// features without the concrete control.
        /// </summary>
        public IDataGridViewExView GetDataGridViewExView()
        {
            return grid;
        }

        public void CloseForm()
        {
        }

        public void DisposeForm()
        {
        }

        public bool IsFormDisposed => IsDisposed;

        public bool IsSomethingDisposed()
        {
            return false;
        }

        /// <summary>
        /// Lays the six pies out in a two-column, three-row grid that fills panelSummary, with the
        /// four breakdown links in the gaps below the top four pies.
        /// </summary>
        private void panelSummary_Resize(object sender, EventArgs e)
        {
            var panelSz = panelSummary.Size;

            int spacing = 9;
            int verticalSpacing = 26;
            // Two columns with a 9 pixel gap and three rows with two 26 pixel gaps; a 809x500
            // panel gives boxes 400 wide and (500-52)/3 = 149 high.
            var boxSz = new Size((panelSz.Width - spacing) / 2, (panelSz.Height - verticalSpacing * 2) / 3);

            pieLinkType.Size = boxSz;
            pieLinkType.Location = new Point(0, 0);

            // The right column takes the remaining width, so an odd pixel goes there: an 810 wide
            // panel gives 400 on the left and 401 on the right.
            var widthR = new Size(panelSz.Width - boxSz.Width - spacing, boxSz.Height);
            pieAnchorText.Size = widthR;
            pieAnchorText.Location = new Point(boxSz.Width + spacing, 0);

            pieRootDomain.Size = boxSz;
            pieRootDomain.Location = new Point(0, boxSz.Height + verticalSpacing);

            var boxSzR = new Size(widthR.Width, boxSz.Height);
            pieHostName.Size = boxSzR;
            pieHostName.Location = new Point(boxSz.Width + spacing, boxSz.Height + verticalSpacing);

            // The bottom row takes the height lost to integer division; for 500 high it is
            // 500-298-52 = 150, and it starts at 2*149+52 = 350.
            var boxSzR2 = new Size(widthR.Width, panelSz.Height - boxSz.Height * 2 - verticalSpacing * 2);
            pieCanPassPR.Size = boxSzR2;
            pieCanPassPR.Location = new Point(0, boxSz.Height * 2 + verticalSpacing * 2);

            var boxSzR3 = new Size(widthR.Width, boxSzR2.Height);
            pieFollowNoFollow.Size = boxSzR3;
            pieFollowNoFollow.Location = new Point(boxSz.Width + spacing, boxSz.Height * 2 + verticalSpacing * 2);

            //---
            lnkLinkType.Location = new Point(pieLinkType.Location.X, pieLinkType.Location.Y + boxSz.Height);
            // Each link label sits at the bottom edge of its pie, inside the 26 pixel gap; the two
            // bool pies in the bottom row have no label.
            lnkAnchorText.Location = new Point(pieAnchorText.Location.X, pieAnchorText.Location.Y + boxSz.Height);
            lnkRootDomain.Location = new Point(pieRootDomain.Location.X, pieRootDomain.Location.Y + boxSz.Height);
            lnkHostName.Location = new Point(pieHostName.Location.X, pieHostName.Location.Y + boxSz.Height);
        }

        /// <summary>
        /// Clicks on inputs and toolbar items only raise the controller's matching help event and
        /// change nothing else.
        /// </summary>
        private void cmbUrlMatchType_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_UrlMatchType();
        }

        private void txtUrlToMatch_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_UrlToMatch();
        }

        private void tsTxtSummaryLinksFound_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_Summary_LinksFound();
        }

        private void tsTxtSummaryMatchingPages_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_Summary_MatchingPages();
        }

        private void tsTxtSummaryNonMatchingPages_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_Summary_NonMatchingPages();
        }

        /// <summary>
        /// Label and text box pairs raise the same help event, so clicking either part of a pair
        /// behaves the same.
        /// </summary>
        private void tsLblLinksFound_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_LinkList_LinksFound();
        }

        private void tsTxtLinksFound_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_LinkList_LinksFound();
        }

        private void tsLblShowWhat_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_LinkList_ShowWhat();
        }

        private void tsCmbShowWhat_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_LinkList_ShowWhat();
        }

        private void tsLblShown_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_LinkList_Shown();
        }

        private void tsTxtShown_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_LinkList_Shown();
        }

        private void tsDrpExportTo_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_LinkList_DrpExportTo();
        }

        private void tsDrpAddSA_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_LinkList_DrpAddSA();
        }

        private void tsDrpAddBwt_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_LinkList_DrpAddBwt();
        }

        private void tsDrpAddMoz_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_LinkList_DrpAddMoz();
        }

        /// <summary>
        /// The matching pages label and its counter box raise the same help event.
        /// </summary>
        private void tsLblMatchingPages_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_LinkList_MatchingPages();
        }

        private void tsTxtMatchingPages_Click(object sender, EventArgs e)
        {
            controller.RaiseVSSHelpEvent_LinkList_MatchingPages();
        }
    }
}
