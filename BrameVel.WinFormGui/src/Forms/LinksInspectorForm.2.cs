/*
 * Drives a link inspector screen: the form builds its controller in the constructor and forwards
 * every user action to it, such as Compute, context-menu commands, validation and tab changes. In
 * return it exposes setters, getters and child views through which the controller pushes results
 * back. When data is ready, LoadUIOnDataReady feeds one link finder's distributions to the six
 * summary pies, the per-report trees and the four grouped trees, then fills the counter boxes.
 * grid_CellFormatting turns each row's boolean and nullable flags into shared static icons. The
 * processEvents flag stays false during construction and while a language change rebinds the
 * combos, so the filter combo does not rebind the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;
using BrameVel.Spider.Links;
using BrameVel.Spider.Folder;
using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Helpers;
using BrameVel.Spider.Events;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Controls;
using BrameVel.BL;
using BrameVel.BL.Links;
using BrameVel.BL.PrBl;
using BrameVel.WinFormGui.Images;

namespace BrameVel.WinFormGui.Forms
{
    public partial class LinksInspectorForm : TabFormView, ILinksInspectorFormView, ICloseView
    {
        /// <summary>
        /// Created once in the constructor with this form as its view. Every event handler below
        /// delegates to it, and LoadUIOnDataReady and UpdateGraphs read its Reports collection.
        /// </summary>
        private readonly LinksInspectorFormController controller;
        public LinksInspectorForm()
        {
            // Must run first: every control field used below is created inside
            // InitializeComponent.
            InitializeComponent();

            // The same controller instance is also handed to the base form's Controller property.
            controller = new LinksInspectorFormController(this);
            Controller = controller;

            Icon = ImgResources.link_inspector_16;

            // Both language columns are added by the designer and then taken out of the grid here,
            // so they never show in the link list.
            grid.Columns.Remove(colSourceLanguage);
            grid.Columns.Remove(colDestinationLanguage);

            // Url and Title are made mandatory on both page grids, so those two columns stay in
            // place whatever else the user hides.
            suggGridNonMatchingPages.SetMandatoryColumns
                (SuggestionGridPController.ColumnP.Url,
                    SuggestionGridPController.ColumnP.Title);
            suggGridMatchingPages.SetMandatoryColumns
                (SuggestionGridPController.ColumnP.Url,
                    SuggestionGridPController.ColumnP.Title);

            // The index is set before the handler below is attached, so selecting the first match
            // type at startup does not call the controller.
            cmbUrlMatchType.SetDataSource<EnumMatchType>();
            cmbUrlMatchType.SelectedIndex = 0;

            cmbUrlMatchType.SelectedIndexChanged += cmbUrlMatchType_SelectedIndexChanged;

            // The formatting handler is attached in code rather than in the designer; it supplies
            // the icons for the image columns.
            grid.CellFormatting +=
                new DataGridViewCellFormattingEventHandler(grid_CellFormatting);

            // The overlay sits inside pnlTabs, 80 pixels from the top, and is shown over the grid
            // when it has no rows. Its link reuses the Compute button's caption so both read the
            // same.
            emptyGridC2A = new EmptyControlC2A<DataGridView>
                (new RowDataGridViewWrapper(grid) { Holder = pnlTabs, TopSpacing = 80 }, controller)
                {
                    LabelMessage = Strings.LinksInspectorSelectCriteria,
                    LinkMessage = btnCompute.Text,
                };

            // Clicking the overlay's link runs the same path as the Compute button.
            emptyGridC2A.AddTheFirstItem += EmptyGridC2A_AddTheFirstItem;

            // Each summary link label jumps to the grouped tab that matches its pie.
            lnkRootDomain.LinkClicked += (sender, e) =>
            {
                tabControl.SelectTab(tabLinksByRootDomain);
            };
            lnkHostName.LinkClicked += (sender, e) =>
            {
                tabControl.SelectTab(tabLinksByHostName);
            };
            lnkAnchorText.LinkClicked += (sender, e) =>
            {
                tabControl.SelectTab(tabLinksByAnchorText);
            };
            lnkLinkType.LinkClicked += (sender, e) =>
            {
                tabControl.SelectTab(tabLinksByLinkType);
            };

            // The summary toolstrip's link-style labels jump to the full list and to the two page
            // tabs.
            tsLnkViewLinkList.Click += (sender, e) =>
            {
                tabControl.SelectTab(tabLinkList);
            };
            tsLnkViewMatchingPages.Click += (sender, e) =>
            {
                tabControl.SelectTab(tabMatchingPages);
            };
            tsLnkViewNonMatchingPages.Click += (sender, e) =>
            {
                tabControl.SelectTab(tabNonMatchingPages);
            };

            // This subscribes to an application-wide event. Dispose removes it again, otherwise
            // the application object would keep a reference to the closed form.
            TheApp.Instance.LanguageChanged += AppLanguageChanged;

            // Default URL source for grid data lookups is the link's source page. The add-data
            // menu handlers replace this provider, and whichever was set last stays in effect.
            grid.Controller.UrlProvider =
                new DataGridViewUrlProvider<LinkDescriptor>
                (x => x.SourcePage.GetPageFullUri());

            grid.Controller.IsUrlEligibleForMozFunc =
                controller.EligibleForMozscapeDataSrc;

            // Each grouped tree is prepared only when its tab is first entered. Positions 0 to 3
            // of controller.Reports must hold root domain, host name, anchor text and link type in
            // that order; reordering Reports would prepare the wrong tree.
            tabLinksByRootDomain.Enter +=
                (sender, e) =>
                {
                    controller.Reports.ElementAt(0).SuggTree.PrepareIfNeeded();
                };

            tabLinksByHostName.Enter +=
                (sender, e) =>
                {
                    controller.Reports.ElementAt(1).SuggTree.PrepareIfNeeded();
                };

            tabLinksByAnchorText.Enter +=
                (sender, e) =>
                {
                    controller.Reports.ElementAt(2).SuggTree.PrepareIfNeeded();
                };

            tabLinksByLinkType.Enter +=
                (sender, e) =>
                {
                    controller.Reports.ElementAt(3).SuggTree.PrepareIfNeeded();
                };

            // processEvents is still false here, so this selection does not reach
            // controller.BindFilteredList through the designer-attached handler.
            tsCmbShowWhat.ComboBox.SetDataSource<LinksFilterEnum>();
            tsCmbShowWhat.SelectedIndex = 0;

            // Draws the pies and trees once before any data exists.
            UpdateGraphs();

            // Maps the grid's current row to the page that contains the link. A row with no bound
            // item yields null. It is stored in the tab's Tag so it stays with the list tab page.
            var gridPageSelector =
                new GridPageSelector<LinkDescriptor>
                (grid, lnk =>
                {
                    return (lnk == null) ? null : lnk.SourcePage;
                });
            tabLinkList.Tag = gridPageSelector;

            // Set last, so no event raised during construction triggers a filter rebind.
            processEvents = true;
        }
        /// <summary>
        /// Guards tsCmbShowWhat_SelectedIndexChanged. It is false until the constructor finishes
        /// and is turned off while AppLanguageChanged rebinds the combos.
        /// </summary>
        bool processEvents;
        /// <summary>
        /// Empty-state overlay over the grid. It is nulled in Dispose.
        /// </summary>
        private EmptyControlC2A<DataGridView> emptyGridC2A;

        #region ILinksInspectorFormView Members

        /// <summary>
        /// Wraps one of the four grouped tab pages so the controller can work with it without
        /// touching WinForms types.
        /// </summary>
        public ITabPageAdapter GetTabWrapper(LinksInspectorFormController.EnumLinkInspectorTabs linkEnum)
        {
            var tbPage = GetTabPage(linkEnum);
            return new TabPageAdapterWinForms(tbPage);
        }

        /// <summary>
        /// Returns a delegate rather than a bool, so the check runs each time the caller invokes it
        /// and always reflects the tab selected at that moment.
        /// </summary>
        public Func<bool> IsTabSelected(LinksInspectorFormController.EnumLinkInspectorTabs linkEnum)
        {
            var tbPage = GetTabPage(linkEnum);
            Func<bool> iTabSelected = () => tbPage == ((TabControl)tbPage.Parent).SelectedTab;
            return iTabSelected;
        }

        /// <summary>
        /// Only the four grouped tabs are mapped. Any other value, including summary, list or page
        /// tabs, throws NotImplementedException.
        /// </summary>
        private TabPage GetTabPage(LinksInspectorFormController.EnumLinkInspectorTabs linkEnum)
        {
            switch (linkEnum)
            {
                case LinksInspectorFormController.EnumLinkInspectorTabs.LinksByAnchorText: return tabLinksByAnchorText;
                case LinksInspectorFormController.EnumLinkInspectorTabs.LinksByHostName: return tabLinksByHostName;
                case LinksInspectorFormController.EnumLinkInspectorTabs.LinksByLinkType: return tabLinksByLinkType;
                case LinksInspectorFormController.EnumLinkInspectorTabs.LinksByRootDomain: return tabLinksByRootDomain;
                default: throw new NotImplementedException();
            }
        }

        /// <summary>
        /// The six pie setters pass the controller's chart parameters straight to the matching
        /// control.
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
        /// <summary>
        /// Removing the handler before adding it means repeated calls leave exactly one
        /// subscription per page selector, so a selection is not reported twice.
        /// </summary>
        public void RegisterPageSelectors()
        {
            UISuggestionsHelper.RegisterPageSelectors
                (tabControl.TabPages,
                    x =>
                    {
                        x.PageNodeSelected -= controller.OnPageNodeSelected;
                        x.PageNodeSelected += controller.OnPageNodeSelected;
                    });
        }

        #endregion

        /// <summary>
        /// Only attached after the constructor's initial selection, so it fires for later user
        /// choices and rebinds.
        /// </summary>
        private void cmbUrlMatchType_SelectedIndexChanged(object sender, EventArgs e)
        {
            controller.ComboUrlMatchType_SelectedIndexChanged();
        }

        #region ILinksInspectorFormView Members

        public void SetUrlToMatchWatermark(string watermarkText)
        {
            txtUrlToMatch.Watermark = watermarkText;
        }

        /// <summary>
        /// Reads the enum value behind the current combo item.
        /// </summary>
        public EnumMatchType GetSelectedMatchType()
        {
            EnumMatchType retVal = cmbUrlMatchType.GetSelectedValue<EnumMatchType>();
            return retVal;
        }

        #endregion

        /// <summary>
        /// Lets the overlay link behave exactly like pressing Compute.
        /// </summary>
        private void EmptyGridC2A_AddTheFirstItem(object sender, EventArgs e)
        {
            btnCompute_Click(sender, e);
        }

        /// <summary>
        /// Can still fire after the form is gone, because the event belongs to the application
        /// object, hence the early return.
        /// </summary>
        private void AppLanguageChanged(object sender, EventArgs e)
        {
            if (IsDisposed) return;

            if (emptyGridC2A != null)
            {
                emptyGridC2A.LinkMessage = btnCompute.Text;
                // Before any Compute the overlay asks for criteria; after one it reports an empty
                // result.
                emptyGridC2A.LabelMessage =
                    controller.Clicked
                    ? Strings.LinksInspectorEmptyResultSet
                    : Strings.LinksInspectorSelectCriteria;
            }

            // Event processing is paused so that rebinding the filter combo does not call
            // BindFilteredList. The earlier value is restored rather than forced to true.
            bool oldProcessEvents = processEvents;
            processEvents = false;

            // The current choice is read before rebinding, because SetDataSource replaces the
            // items with newly localized ones. It is then reselected from the saved enum value.
            var oldMt = GetSelectedMatchType();
            cmbUrlMatchType.SetDataSource<EnumMatchType>();
            cmbUrlMatchType.PreservePreviousLocalizedPropertyValue(oldMt);

            var oldlf = tsCmbShowWhat.ComboBox.GetSelectedValue<LinksFilterEnum>();
            tsCmbShowWhat.ComboBox.SetDataSource<LinksFilterEnum>();
            tsCmbShowWhat.ComboBox.PreservePreviousLocalizedPropertyValue(oldlf);

            // Redrawn so pie and tree labels pick up the new language.
            UpdateGraphs();

            processEvents = oldProcessEvents;
        }

        /// <summary>
        /// Redraws the six summary pies and then each report's tree pie. Reports without a tree are
        /// skipped.
        /// </summary>
        private void UpdateGraphs()
        {
            pieRootDomain.GraphBreakDown();
            pieHostName.GraphBreakDown();
            pieAnchorText.GraphBreakDown();
            pieFollowNoFollow.GraphBreakDown();
            pieCanPassPR.GraphBreakDown();
            pieLinkType.GraphBreakDown();
            foreach (var report in controller.Reports)
            {
                if (report.SuggTree != null)
                    report.SuggTree.GraphPieChart();
            }
        }

        /// <summary>
        /// Queues the action on the main form's UI thread and returns at once, without waiting for
        /// it to run.
        /// </summary>
        public void InvokeAsync(Action action)
        {
            TheApp.Instance.MainForm.BeginInvoke(action);
        }

        public void PreservePreviousLocalizedPropertyValue(EnumMatchType matchType)
        {
            cmbUrlMatchType.PreservePreviousLocalizedPropertyValue(matchType);
        }

        public void SetGridGwtPreferredSiteProperty(string baseUri)
        {
            grid.GwtPreferredSiteProperty = baseUri;
        }

        #region ILinksInspectorFormView Members

        /// <summary>
        /// Writes go through SafeGui, while reads access the textbox directly.
        /// </summary>
        public string UrlToMatchText
        {
            get
            {
                return txtUrlToMatch.Text;
            }
            set
            {
                SafeGui.SetText(txtUrlToMatch, value);
            }
        }

        #endregion

        #region ILinksInspectorFormView Members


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
        #endregion

        #region ILinksInspectorFormView Members


        /// <summary>
        /// Called as a link search progresses. The same counter text goes to both the list
        /// toolstrip and the summary toolstrip so they stay in step.
        /// </summary>
        public void linkFinder_PercentageChanged(object sender, LinkFinderProgressionEventArgs e)
        {
            int? matchFound = e.LinksFoundCount;
            string linkCounterMatchText = 
                LinksInspectorFormController.GetCounterText(matchFound, e.InspectedLinksCount);
            SafeGui.SetToolStripItemText
                (tsLinkList, tsTxtLinksFound, linkCounterMatchText);
            SafeGui.SetToolStripItemText
                (tsSummary, tsTxtSummaryLinksFound, linkCounterMatchText);
        }

        #endregion

        /// <summary>
        /// The controller is told first, before the base class continues with closing.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            controller.OnFormClosing();

            base.OnClosing(e);
        }

        /// <summary>
        /// Aborts the controller's work, then the base form's.
        /// </summary>
        public override void Abort()
        {
            controller.Abort();

            base.Abort();
        }

        public bool FormAborted
        {
            get
            {
                return Aborted;
            }
        }

        public void SetFocusOnUrlToMatch()
        {
            SafeGui.SetFocus(txtUrlToMatch);
        }

        public void SetEmptyGridLabelMessage(string text)
        {
            if (emptyGridC2A != null)
            {
                emptyGridC2A.LabelMessage = text;
            }
        }

        /// <summary>
        /// Order matters: pies and report trees take their breakdown first, then the grouped trees
        /// get their raw dictionaries, and only then are the counters written.
        /// </summary>
        public void LoadUIOnDataReady(LinkFinder linkFinder, int nonMatchingPagesCount)
        {
            pieRootDomain.TakeDistributionBreakdown(linkFinder);

            pieHostName.TakeDistributionBreakdown(linkFinder);

            pieAnchorText.TakeDistributionBreakdown(linkFinder);

            pieFollowNoFollow.TakeDistributionBreakdown(linkFinder);

            pieCanPassPR.TakeDistributionBreakdown(linkFinder);
            
            pieLinkType.TakeDistributionBreakdown(linkFinder);

            foreach (var report in controller.Reports)
            {
                if (report.SuggTree != null)
                    report.SuggTree.TakeDistributionBreakdown(linkFinder);
            }

            {
                // Every grouped tree gets the same total, with a null LinksFound counting as 0.
                // For example, 120 links found gives each of the four trees a total of 120
                // alongside its own distribution.
                int total = (linkFinder.LinksFound == null) ? 0 : linkFinder.LinksFound.Count;

                suggTreeLinksByRootDomain.SetDictionary(linkFinder.DistributionByRootDomain.RawDictionary, total);
                suggTreeLinksByHostName.SetDictionary(linkFinder.DistributionByHostName.RawDictionary, total);
                suggTreeLinksByAnchorText.SetDictionary(linkFinder.DistributionByAnchorText.RawDictionary, total);
                suggTreeLinksByLinkType.SetDictionary(linkFinder.DistributionByLinkType.RawDictionary, total);

                // Called on all four trees right after their dictionaries are replaced.
                suggTreeLinksByRootDomain.InvalidateOldModel();
                suggTreeLinksByHostName.InvalidateOldModel();
                suggTreeLinksByAnchorText.InvalidateOldModel();
                suggTreeLinksByLinkType.InvalidateOldModel();

                {
                    int linkCount = 
                        (linkFinder.LinksFound == null)
                        ? 0
                        : linkFinder.LinksFound.Count;
                    // Hides the pie panel entirely when no links were found.
                    SafeGui.SetVisible(panelSummary, linkCount != 0);

                    // Passes null rather than 0 when the finder has no result list, so
                    // GetCounterText receives the difference.
                    int? matchFound = 
                        (linkFinder.LinksFound == null)
                        ? (int?)null : linkFinder.LinksFound.Count;
                    string linkCounterMatchText = 
                        LinksInspectorFormController.GetCounterText(matchFound, linkFinder.InspectedLinks);
                    SafeGui.SetToolStripItemText
                        (tsLinkList, tsTxtLinksFound, linkCounterMatchText);
                    SafeGui.SetToolStripItemText
                        (tsSummary, tsTxtSummaryLinksFound, linkCounterMatchText);

                    // Matching-page counts use HTML pages, not links, as the denominator, and are
                    // shown on both toolstrips.
                    string matchingPagesText = LinksInspectorFormController.GetCounterText(linkFinder.MatchingHtmlPages, linkFinder.InspectedHtmlPages);
                    SafeGui.SetToolStripItemText
                        (tsLinkList, tsTxtMatchingPages, matchingPagesText);
                    SafeGui.SetToolStripItemText
                        (tsSummary, tsTxtSummaryMatchingPages, matchingPagesText);

                    {
                        // The non-matching count is passed only when the inspected page count is
                        // known; otherwise null is sent even though nonMatchingPagesCount has a
                        // value. Only the summary toolstrip has a box for it.
                        int? inspectedHtmlPages = linkFinder.InspectedHtmlPages;
                        int? nonMatchingPagesFound =
                            (inspectedHtmlPages == null)
                            ? (int?)null
                            : nonMatchingPagesCount;

                        string recordToText = 
                            LinksInspectorFormController.GetCounterText(nonMatchingPagesFound
                            , linkFinder.InspectedHtmlPages);
                        SafeGui.SetToolStripItemText
                            (tsSummary, tsTxtSummaryNonMatchingPages, recordToText);
                    }
                }
            }
        }

        /// <summary>
        /// Reached both from the button and from the empty overlay's link.
        /// </summary>
        private void btnCompute_Click(object sender, EventArgs e)
        {
            controller.Compute();
        }

        #region ILinksInspectorFormView Members


        public void SetErrorProviderOnUrlToMatch(string message, bool focus = false)
        {
            // A negative padding of 20 pixels draws the error icon over the textbox's right edge
            // instead of beside it.
            int padding = -20;
            errorProvider.SetIconPadding(txtUrlToMatch, padding);

            // Passing an empty message removes the error icon, which is standard ErrorProvider
            // behaviour.
            errorProvider.SetError(txtUrlToMatch, message);

            if (focus)
            {
                txtUrlToMatch.Focus();
            }
        }

        public void EnableDisableComputeButton(bool enabled)
        {
            // An enabled button gets the theme's action colour and a disabled one the plain
            // control colour. The whole link list toolstrip is enabled or disabled with it.
            Color back = enabled ? ThemeManager.CurrentTheme.ActionButton2 : SystemColors.Control;
            ThemeManager.SetActionButtomTheme(btnCompute, back);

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
        /// The form's window handle is passed so the controller has an owner window for opening the
        /// URL.
        /// </summary>
        private void miBrowseSourceURL_Click(object sender, EventArgs e)
        {
            IntPtr handle = this.Handle;
            controller.BrowseSourceURL(handle);
        }

        private void miCopyDestinationURL_Click(object sender, EventArgs e)
        {
            controller.CopyDestinationURL();
        }

        private void miBrowseDestinationURL_Click(object sender, EventArgs e)
        {
            IntPtr handle = this.Handle;
            controller.BrowseDestinationURL(handle);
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
        /// Clicks on headers, where the index is -1, are ignored, and only the right button opens
        /// the menu.
        /// </summary>
        private void grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if ((e.ColumnIndex < 0) || (e.RowIndex < 0))
                return;

            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                SetCellContextMenu
                    (e, grid, contextMenuStrip);
            }
        }

        /// <summary>
        /// The clicked cell is made current first so GetSelectedItem reads the clicked row rather
        /// than the one selected before.
        /// </summary>
        protected void SetCellContextMenu(DataGridViewCellMouseEventArgs e, DataGridView grid, ContextMenuStrip contextMenu)
        {
            grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

            // Columns not bound to a LinkDescriptor property get no menu.
            if (!grid.Columns[e.ColumnIndex].IsDataBound)
                return;

            LinkDescriptor item = GetSelectedItem();
            if (item == null)
                return;

            List<ToolStripItem> toolStripItemCollection = 
                ChoseMenuItemsForPage(item);

            SiteTree.SetMenuItemsVisibility(contextMenu, toolStripItemCollection);

            //display context menu strip
            Rectangle rect1 = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
            // GetCellDisplayRectangle gives the cell's position in the grid, and e.X and e.Y are
            // relative to the cell. Adding them places the menu under the mouse pointer.
            contextMenu.Show(grid, new Point(rect1.Left + e.X, rect1.Top + e.Y));
        }

        /// <summary>
        /// Returns all six items whatever the link is, so the right-click menu is always complete.
        /// </summary>
        private List<ToolStripItem> ChoseMenuItemsForPage(LinkDescriptor item)
        {
            return
                new List<ToolStripItem>() {
                    miCopySourceURL,
                    miBrowseSourceURL,
                    miCopyDestinationURL,
                    miBrowseDestinationURL,
                    miShowInCode,
                    miShowInDOM
                };
        }

        /// <summary>
        /// Returns null when the current row has no bound LinkDescriptor, and the callers then
        /// stop.
        /// </summary>
        public LinkDescriptor GetSelectedItem()
        {
            LinkDescriptor item = GridToolsHelper.GetCurrentRowItem<LinkDescriptor>(grid);
            return item;
        }

        /// <summary>
        /// These images are static and shared by every instance. The blank 16x16 bitmap is used for
        /// the normal state so that only exceptions draw a visible icon.
        /// </summary>
        static Image emptyImage = new Bitmap(16, 16);
        static Image grayedX = ImgResources.delete_16x_Disabled;
        static Image redX = ImgResources.delete_16x;

        static Image grayedQuestion = ImgResources.question_mark_gray_16;


        static Image nofollowIcon = ImgResources.nofollow;
        static Image followIcon = emptyImage;

        static Image greenTick = ImgResources._112_Tick_Green_16x16_72;

        /// <summary>
        /// Several states share one image; for example nofollowIcon also marks pages that cannot
        /// pass PR, pages with nofollow, and destinations that are not indexed.
        /// </summary>
        static Image canPassPRIcon = greenTick;
        static Image cannotPassPRIcon = nofollowIcon;

        static Image srcPageIndexIcon = emptyImage;
        static Image srcPageNoIndexIcon = grayedX;

        static Image srcPageFollowIcon = emptyImage;
        static Image srcPageNoFollowIcon = nofollowIcon;

        static Image srcPageNonCanonicalIcon = grayedX;
        static Image srcPageCanonicalIcon = emptyImage;

        static Image destIndexYesIcon = emptyImage;
        static Image destIndexNoIcon = nofollowIcon;
        static Image destIndexUnknownIcon = grayedQuestion;

        static Image destFollowYesIcon = emptyImage;
        static Image destFollowNoIcon = nofollowIcon;
        static Image destFollowUnknownIcon = grayedQuestion;

        static Image dstPageNonCanonicalIcon = grayedX;
        static Image dstPageCanonicalIcon = emptyImage;
        static Image dstPageCanonicalUnknownIcon = grayedQuestion;

        static Image dstReceivesYesPRIcon = greenTick;
        static Image dstReceivesNotPRIcon = redX;
        static Image dstReceivesPrUnknownIcon = grayedQuestion;

        static Image dstWastesYesPRIcon = redX;
        static Image dstWastesNotPRIcon = emptyImage;
        static Image dstWastesPrUnknownIcon = grayedQuestion;

        /// <summary>
        /// Every image column gets its own branch. Setting FormattingApplied stops the grid from
        /// trying to render the bound bool itself in an image cell.
        /// </summary>
        private void grid_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            if ((e.RowIndex < 0) || (e.ColumnIndex < 0))
                return;

            DataGridViewRow row = grid.Rows[e.RowIndex];

            var selectedItem = row.DataBoundItem as LinkDescriptor;
            if (selectedItem == null)
                return;

            // CanPassPR is a plain bool, so only two outcomes: a green tick or the nofollow icon.
            if (e.ColumnIndex == colCanPassPR.Index)
            {
                if (selectedItem.CanPassPR)
                    e.Value = canPassPRIcon;
                else
                    e.Value = cannotPassPRIcon;

                e.FormattingApplied = true;
                return;
            }

            // Nullable: true gives a green tick, false a red X, and null, meaning not known, a
            // grey question mark.
            if (e.ColumnIndex == colDestinationReceivesPR.Index)
            {
                if (selectedItem.DestinationReceivesPR != null)
                {
                    if (selectedItem.DestinationReceivesPR.Value)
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
                if (selectedItem.DestinationWastesPR != null)
                {
                    if (selectedItem.DestinationWastesPR.Value)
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

            if (e.ColumnIndex == colNoFollow.Index)
            {
                if (selectedItem.NoFollow)
                    e.Value = nofollowIcon;
                else
                    e.Value = followIcon;

                e.FormattingApplied = true;
                return;
            }

            // Sponsored and Ugc reuse the nofollow icon for true and show nothing for false.
            if (e.ColumnIndex == colSponsored.Index)
            {
                if (selectedItem.Sponsored)
                    e.Value = nofollowIcon;
                else
                    e.Value = followIcon;

                e.FormattingApplied = true;
                return;
            }

            if (e.ColumnIndex == colUgc.Index)
            {
                if (selectedItem.Ugc)
                    e.Value = nofollowIcon;
                else
                    e.Value = followIcon;

                e.FormattingApplied = true;
                return;
            }

            // Source-page flags treat null as yes: only an explicit false shows an icon. A source
            // page with unknown index state therefore looks indexed.
            if (e.ColumnIndex == colSourcePageIndex.Index)
            {
                if ((selectedItem.SourcePageIndex != null) && !selectedItem.SourcePageIndex.Value)
                    e.Value = srcPageNoIndexIcon;
                else
                    e.Value = srcPageIndexIcon;

                e.FormattingApplied = true;
                return;
            }

            if (e.ColumnIndex == colSourcePageFollow.Index)
            {
                if ((selectedItem.SourcePageFollow != null) && !selectedItem.SourcePageFollow.Value)
                    e.Value = srcPageNoFollowIcon;
                else
                    e.Value = srcPageFollowIcon;

                e.FormattingApplied = true;
                return;
            }

            if (e.ColumnIndex == colSourceIsCanonical.Index)
            {
                if ((selectedItem.SourcePageIsCanonical != null) && !selectedItem.SourcePageIsCanonical.Value)
                    e.Value = srcPageNonCanonicalIcon;
                else
                    e.Value = srcPageCanonicalIcon;

                e.FormattingApplied = true;
                return;
            }

            // Destination flags, unlike the source ones, show a question mark when the value is
            // null.
            if (e.ColumnIndex == colDestinationPageIndex.Index)
            {
                if (selectedItem.DestinationPageIndex == null)
                {
                    e.Value = destIndexUnknownIcon;
                }
                else
                {
                    if (selectedItem.DestinationPageIndex.Value)
                        e.Value = destIndexYesIcon;
                    else
                        e.Value = destIndexNoIcon;
                }

                e.FormattingApplied = true;
                return;
            }

            if (e.ColumnIndex == colDestinationPageFollow.Index)
            {
                if (selectedItem.DestinationPageFollow == null)
                {
                    e.Value = destFollowUnknownIcon;
                }
                else
                {
                    if (selectedItem.DestinationPageFollow.Value)
                        e.Value = destFollowYesIcon;
                    else
                        e.Value = destFollowNoIcon;
                }

                e.FormattingApplied = true;
                return;
            }

            if (e.ColumnIndex == colDestinationPageIsCanonical.Index)
            {
                if (selectedItem.DestinationPageIsCanonical != null)
                {
                    if (selectedItem.DestinationPageIsCanonical.Value)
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


            // Only the tooltip is set here. FormattingApplied stays false so the grid still
            // formats the hop text itself.
            if (e.ColumnIndex == colDestinationHopsText.Index)
            {
                DataGridViewCell cell = row.Cells[colDestinationHopsText.Index];
                cell.ToolTipText = selectedItem.GetDestinationHopsTooltip();
            }
        }

        /// <summary>
        /// Header clicks arrive with an index of -1 and are ignored.
        /// </summary>
        private void grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.ColumnIndex == -1) || (e.RowIndex == -1))
                return;

            // The line and position link cells open the same context menu cut down to the two
            // code/DOM items, centred in the clicked cell.
            if ((e.ColumnIndex == colLine.Index) || (e.ColumnIndex == colPosition.Index))
            {
                var chosenMenuItems = new List<ToolStripItem>();
                chosenMenuItems.Add(miShowInCode);
                chosenMenuItems.Add(miShowInDOM);

                SiteTree.SetMenuItemsVisibility(contextMenuStrip, chosenMenuItems);

                //display context menu strip
                Rectangle r = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                DataGridViewCell cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
                contextMenuStrip.Show(grid, new Point(r.Left + cell.Size.Width / 2, r.Top + cell.Size.Height / 2));
            }
        }

        #endregion

        /// <summary>
        /// Cancelling keeps focus in the URL box until the controller reports valid input.
        /// </summary>
        private void txtLinkUrl_Validating(object sender, CancelEventArgs e)
        {
            bool valid = controller.Validating();
            if (!valid)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Each tab change reports that tab's selected page to the controller, with no folder.
        /// </summary>
        private void tabControl_Selected(object sender, TabControlEventArgs e)
        {
            CrawledPage selectedPage = UISuggestionsHelper.GetSelectedPage(e.TabPage);
            controller.OnPageNodeSelected
                (sender, new CrawledPageEventArgs
                    (selectedPage, (FolderDescriptor)null));
        }

        /// <summary>
        /// While data loads every tab change is refused. Summary is always allowed, and the other
        /// tabs need UserCanSeeDetailTabs; otherwise the change is cancelled and the promo is
        /// shown.
        /// </summary>
        private void tabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (controller.LoadingData)
            {
                e.Cancel = true;
                return;
            }
            if (e.TabPage == tabSummary)
            {
                // allow summary
                return;
            }

            if (controller.UserCanSeeDetailTabs)
            {
                return;
            }

            e.Cancel = true;
            controller.InvokePromo();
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
        /// Ignored during construction and language rebinds; see processEvents.
        /// </summary>
        private void tsCmbShowWhat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!processEvents)
                return;

            controller.BindFilteredList();
        }

        #region ILinksInspectorFormView Members

        /// <summary>
        /// Current filter choice, which the controller reads when it rebinds the list.
        /// </summary>
        public LinksFilterEnum GetListFilter()
        {
            LinksFilterEnum retVal = tsCmbShowWhat.ComboBox.GetSelectedValue<LinksFilterEnum>();
            return retVal;
        }

        /// <summary>
        /// Binds the list in a sortable form, together with the context used for export.
        /// </summary>
        public void SortableBind
            (List<LinkDescriptor> list, 
            ExportContext exportContext)
        {
            grid.SortableBind<LinkDescriptor>(list, exportContext);
        }

        #endregion

        #region ILinksInspectorFormView Members

        public void SetEmptyGridVisibility(bool visible)
        {
            emptyGridC2A.ForceVisibility(visible);
        }

        #endregion

        #region ILinksInspectorFormView Members


        /// <summary>
        /// Each summary item is tied to its tab page, so the item knows which tab it stands for.
        /// </summary>
        public ISuggestionSummaryItem GetSummaryItemMatching(int matchingPagesCount, int inspPages, EnumAlertLevel alertLevel)
        {
            var item = 
                new SuggestionSummaryItem
                    (tabMatchingPages,
                        matchingPagesCount,
                        inspPages,
                        alertLevel);
            return item;
        }

        public ISuggestionSummaryItem GetSummaryItemNonMatching(int nonMatchingPagesCount, int inspPages, EnumAlertLevel alertLevel)
        {
            var item = 
                new SuggestionSummaryItem
                    (tabNonMatchingPages,
                        nonMatchingPagesCount,
                        inspPages,
                        alertLevel);
            return item;
        }

        /// <summary>
        /// Updates the shown-items box on the list toolstrip.
        /// </summary>
        public void DisplayShownItemsNumber(string txt)
        {
            SafeGui.SetToolStripItemText
                (this, tsTxtShown, txt);
        }


        #endregion

        /// <summary>
        /// Each add-data handler first points the grid's shared URL provider at either the source
        /// page or the link's final hop. The provider stays set after the call.
        /// </summary>
        private void miAddSaSourceURL_Click(object sender, EventArgs e)
        {
            grid.Controller.UrlProvider = new DataGridViewUrlProvider<LinkDescriptor>
                (x => x.SourcePage.GetPageFullUri());
            grid.AddGSearchAnalyticsData();
        }

        private void miAddSaDestinationURL_Click(object sender, EventArgs e)
        {
            grid.Controller.UrlProvider = new DataGridViewUrlProvider<LinkDescriptor>
                (x => controller.GetFinalHopUrl(x));
            grid.AddGSearchAnalyticsData();
        }

        private void addBingSearchTrafficDatasourceURLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            grid.Controller.UrlProvider = new DataGridViewUrlProvider<LinkDescriptor>
                (x => x.SourcePage.GetPageFullUri());
            grid.AddBwtData();
        }
        private void miAddBwtDestinationURL_Click(object sender, EventArgs e)
        {
            grid.Controller.UrlProvider = new DataGridViewUrlProvider<LinkDescriptor>
                (x => controller.GetFinalHopUrl(x));
            grid.AddBwtData();
        }

        /// <summary>
        /// The Moz handlers also swap the eligibility check, source or destination, to match the
        /// URL they just selected.
        /// </summary>
        private void miAddMozSourceURL_Click(object sender, EventArgs e)
        {
            grid.Controller.UrlProvider = new DataGridViewUrlProvider<LinkDescriptor>
                (x => x.SourcePage.GetPageFullUri());
            grid.Controller.IsUrlEligibleForMozFunc =
                controller.EligibleForMozscapeDataSrc;
            grid.AddMozscapeData();
        }

        private void miAddMozDestinationURL_Click(object sender, EventArgs e)
        {
            grid.Controller.UrlProvider = new DataGridViewUrlProvider<LinkDescriptor>
                (x => controller.GetFinalHopUrl(x));
            grid.Controller.IsUrlEligibleForMozFunc =
                controller.EligibleForMozscapeDataDst;
            grid.AddMozscapeData();
        }

        #region ILinksInspectorFormView Members


        public IDataGridViewExView GetDataGridViewExView()
        {
            return grid;
        }

        #endregion

        #region ICloseView Members

        public void CloseForm()
        {
        }

        #endregion

        #region IDisposeView Members

        public void DisposeForm()
        {
        }

        /// <summary>
        /// Reports the WinForms disposed state.
        /// </summary>
        public bool IsFormDisposed
        {
            get
            {
                return this.IsDisposed;
            }
        }
        #endregion

        public bool IsSomethingDisposed()
        {
            return false;
        }

        /// <summary>
        /// Lays the six pies out as two columns by three rows with 20-pixel gaps. For example, an
        /// 820x640 panel gives cells of (820-20)/2 = 400 by (640-40)/3 = 200, with the second
        /// column at x 420 and rows at y 0, 220 and 440.
        /// </summary>
        private void panelSummary_Resize(object sender, EventArgs e)
        {
            Size p = panelSummary.Size;
            Size g = new Size((p.Width - 20) / 2, (p.Height - 40) / 3);
            pieLinkType.Size = g;
            pieLinkType.Location = new Point(0, 0);

            pieAnchorText.Size = g;
            pieAnchorText.Location = new Point(g.Width + 20, 0);

            pieRootDomain.Size = g;
            pieRootDomain.Location = new Point(0, g.Height + 20);

            pieHostName.Size = g;
            pieHostName.Location = new Point(g.Width + 20, g.Height + 20);

            pieCanPassPR.Size = g;
            pieCanPassPR.Location = new Point(0, g.Height * 2 + 40);

            pieFollowNoFollow.Size = g;
            pieFollowNoFollow.Location = new Point(g.Width + 20, g.Height * 2 + 40);


            // Each of the four link labels sits just below its pie's bottom edge, in the gap. The
            // can-pass and follow pies have no label.
            lnkLinkType.Location = new Point(pieLinkType.Location.X, pieLinkType.Location.Y + g.Height);
            lnkAnchorText.Location = new Point(pieAnchorText.Location.X, pieAnchorText.Location.Y + g.Height);
            lnkRootDomain.Location = new Point(pieRootDomain.Location.X, pieRootDomain.Location.Y + g.Height);
            lnkHostName.Location = new Point(pieHostName.Location.X, pieHostName.Location.Y + g.Height);
        }

        /// <summary>
        /// Removes the application-wide language handler, disposes the designer container, then
        /// detaches and disposes the empty overlay and clears the field so it is not used again.
        /// </summary>
        protected override void Dispose
            (bool disposing)
        {
            if (disposing)
            {
                TheApp.Instance.LanguageChanged -= AppLanguageChanged;

                if (components != null)
                {
                    components.Dispose();
                }

                if (emptyGridC2A != null)
                {
                    emptyGridC2A.AddTheFirstItem -= EmptyGridC2A_AddTheFirstItem;
                    emptyGridC2A.Dispose();
                    emptyGridC2A = null;
                }
            }

            base.Dispose
                (disposing);
        }
    }
}
