/*
 * Displays crawled pages as rows of a data-bound grid and turns user actions on those rows into
 * calls on a ViewTabularFormController, which in turn drives the form through the view interfaces
 * it implements. The controller binds pages through GridSortableBind; each RowsAdded event records
 * the new rows in a key-to-row map, so later lookups by page key can find a row without scanning
 * the grid. CellFormatting turns raw page fields into icons, status text, size text and a row
 * colour on every paint. A right-click asks the controller which menu items suit the clicked page,
 * maps them to menu items and shows the menu. Toolbar buttons pass straight to the grid's
 * data-adding and export helpers, or to the controller for sitemap export.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using BrameVel.BL.Helpers;
using BrameVel.BL.SearchStuff;
using BrameVel.BL.XmlSitemaps;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Images;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Forms
{
    public partial class ViewTabularForm : TabFormView, IViewTabularFormView, ICloseView
    {
        #region Variable Declarations

        /// <summary>
        /// Created in the constructor with this form as its view; every menu, button and lifecycle
        /// handler below delegates to it.
        /// </summary>
        private ViewTabularFormController controller;
        /// <summary>
        /// Maps the key from SiteTreeController.GetPageKey to the grid row showing that page,
        /// compared ordinally under the invariant culture. It is filled only by dataGrid_RowsAdded
        /// (under Mono when a binding completes), and a later row with the same key replaces the
        /// earlier one.
        /// </summary>
        private readonly Dictionary<string, DataGridViewRow> pageRows = new Dictionary<string, DataGridViewRow>(StringComparer.InvariantCulture);

        /// <summary>
        /// Blank 16x16 bitmap given to image cells as their value when there is nothing to show.
        /// </summary>
        private static readonly Image emptyImage = new Bitmap(16, 16);
        private static readonly Image iconNeutralOK = ImgResources._112_Tick_Grey_16x16_72;
        private static Image noEntryImage = ImgResources.no_entry_16;
        private static Image seriousErrorIcon = ImgResources.SeriousError;
        /// <summary>
        /// Static fields initialise in order, so this holds the same image object as
        /// seriousErrorIcon.
        /// </summary>
        private static Image truncatedIcon = seriousErrorIcon;

        #endregion

        #region Constructors

        public ViewTabularForm()
        {
            InitializeComponent();

            // The controller must exist before the grid hooks below are wired, because several of
            // them call into it.
            controller = new ViewTabularFormController(this);
            Controller = controller; // hm... interface problem :-/

            sessionHeadDescriptor.VSSHelpId = CommandType.ViewTabular.ToString();
            dataGrid.VSSHelpPrefix = CommandType.ViewTabular.ToString();

            dataGrid.AutoGenerateColumns = false;
            // These three columns are passed to the grid as mandatory.
            dataGrid.MandatoryColumns = new List<object>() { colUrl, colTitle, colStatusCode };

            // Column Tags to identify columns in the db

            colIcon.Tag = "ViewTabular_colIcon";
            // Each column gets a fixed string Tag; all follow the pattern "ViewTabular_" plus the
            // column field name.
            colCrawlingDepth.Tag = "ViewTabular_colCrawlingDepth";
            colCrawlingProgressive.Tag = "ViewTabular_colCrawlingProgressive";
            colUriLeftPart.Tag = "ViewTabular_colUriLeftPart";
            colAuthority.Tag = "ViewTabular_colAuthority";
            colPath.Tag = "ViewTabular_colPath";
            colPathDecoded.Tag = "ViewTabular_colPathDecoded";
            colPageType.Tag = "ViewTabular_colPageType";
            colUrl.Tag = "ViewTabular_colUrl";
            colStatusCodeInt.Tag = "ViewTabular_colStatusCodeInt";
            colStatusCode.Tag = "ViewTabular_colStatusCode";
            colCrawlStatus.Tag = "ViewTabular_colCrawlStatus";
            colTitle.Tag = "ViewTabular_colTitle";
            colContentType.Tag = "ViewTabular_colContentType";
            colCharacterSet.Tag = "ViewTabular_colCharacterSet";
            colCanonicalUrl.Tag = "ViewTabular_colCanonicalUrl";
            colCanonicalPath.Tag = "ViewTabular_colCanonicalPath";
            colCanonicalPathDecoded.Tag = "ViewTabular_colCanonicalPathDecoded";
            colLocation.Tag = "ViewTabular_colLocation";
            colLocationDecoded.Tag = "ViewTabular_colLocationDecoded";
            colMetaDescription.Tag = "ViewTabular_colMetaDescription";
            colFirstH1.Tag = "ViewTabular_colFirstH1";
            colH1Nr.Tag = "ViewTabular_colH1Nr";
            colMetaRobots.Tag = "ViewTabular_colMetaRobots";
            colMetaUARobots.Tag = "ViewTabular_colMetaUARobots";
            colXRobotsTag.Tag = "ViewTabular_colXRobotsTag";
            colXRobotsUATag.Tag = "ViewTabular_colXRobotsUATag";
            colIndex.Tag = "ViewTabular_colIndex";
            colFollow.Tag = "ViewTabular_colFollow";
            colMetaKeywords.Tag = "ViewTabular_colMetaKeywords";
            colMetaRefresh.Tag = "ViewTabular_colMetaRefresh";
            colReferrerPath.Tag = "ViewTabular_colReferrerPath";
            colReferrerPathDecoded.Tag = "ViewTabular_colReferrerPathDecoded";
            colTTFB.Tag = "ViewTabular_colTTFB";
            colFetchTime.Tag = "ViewTabular_colFetchTime";
            colFetchDate.Tag = "ViewTabular_colFetchDate";
            colContentLength.Tag = "ViewTabular_colContentLength";
            colTruncated.Tag = "ViewTabular_colTruncated";
            colBytes.Tag = "ViewTabular_colBytes";
            colFileSize.Tag = "ViewTabular_colFileSize";

            // Hides the filter label, text box and separator; LoadUIOnDataReady shows them again
            // when the controller reports a filtered subset.
            if (!DesignMode) SetSubsetDetailsVisibility(false);
            // second panel
            dataGrid.MultiSelect = true;

            dataGrid.Sorted += dataGrid_Sorted;
            // Sorting and each completed data binding both clear the selection, so a fresh list
            // starts with no rows selected.
            dataGrid.DataBindingComplete += (sender, e) => dataGrid.ClearSelection();
            // Mono's grid raises no RowsAdded for the rows bound through DataSource: all the bound
            // rows are recorded when the binding completes.
            if (Type.GetType("Mono.Runtime") != null) dataGrid.DataBindingComplete += (sender, e) => dataGrid_RowsAdded(sender, new DataGridViewRowsAddedEventArgs(0, dataGrid.Rows.Count));
            dataGrid.CellFormatting += dataGrid_CellFormatting;
            dataGrid.RowsAdded += dataGrid_RowsAdded;
            // Tells the grid how to get a URL from any bound CrawledPage; the three predicates
            // that follow decide which rows the grid's service lookups include.
            dataGrid.Controller.UrlProvider = new DataGridViewUrlProvider<CrawledPage>(x => x.GetPageFullUri());
            dataGrid.Controller.IsUrlEligibleForMozFunc = EligibleForMozscapeData;
            dataGrid.Controller.IsUrlEligibleForUrlInspectionFunc = EligibleForUrlInspectionFunc;
            dataGrid.Controller.IsUrlEligibleForIndexStatusCheckFunc = EligibleForIndexStatusCheckFunc;

            // The Tag of each Google sub-item points to its parent submenu item;
            // GetPlatformSpecificMenuItemList reads this Tag to place the sub-item under that
            // parent instead of at top level.
            miVerifyIndexUrlsOnGoogle.Tag = miIndexingAPI;
            miIndexUrlsOnGoogle.Tag = miIndexingAPI;
            miUnindexUrlsOnGoogle.Tag = miIndexingAPI;

            miShowInspectedUrls.Tag = miUrlInspection;
            miInspectUrlFromHere.Tag = miUrlInspection;
            miInspectUrls.Tag = miUrlInspection;

            // The two parent submenu items and two toolbar buttons are detached from their strips
            // here; the parents then reach the menu only through the list built for each
            // right-click.
            contextMenuStrip.Items.Remove(miIndexingAPI);
            contextMenuStrip.Items.Remove(miUrlInspection);
            tsTools.Items.Remove(tsBtnAddGSCUrlInspection);
            tsTools.Items.Remove(tsBtnAddGIndexingAPI);

            Icon = BrameVel.WinFormGui.Properties.Resources.TableHS_icon;
        }
        #endregion

        #region Grid Initialization Methods

        public void GridReset()
        {
            // Delegates to GridCustomizationHelper for this form's grid.
            GridCustomizationHelper.Reset(dataGrid);
        }

        public void GridInit()
        {
            // The string "ViewTabularFormGrid" is the name this grid is registered under with
            // GridCustomizationHelper.
            GridCustomizationHelper.Init(this, dataGrid, "ViewTabularFormGrid");
        }

        private void dataGrid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Walks the rows from RowIndex up to RowIndex + RowCount - 1; for RowIndex 10 and
            // RowCount 3 it records rows 10, 11 and 12. Rows whose bound item is not a CrawledPage
            // are left out of the map.
            int idx = e.RowIndex;
            while (idx < e.RowCount + e.RowIndex)
            {
                DataGridViewRow row = dataGrid.Rows[idx];
                CrawledPage page = row.DataBoundItem as CrawledPage;
                if (page != null)
                {
                    string pageKey = SiteTreeController.GetPageKey(page);
                    pageRows[pageKey] = row;
                }
                idx++;
            }
        }

        public void SetPreferredSiteProperty(string baseUri)
        {
            // Stores the base URI on the grid as its preferred site property.
            dataGrid.GwtPreferredSiteProperty = baseUri;
        }

        #endregion

        #region Form General Methods

        public override bool ShouldIBeActivated(object parameter)
        {
            // The decision is made wholly by the controller.
            return controller.ShouldIBeActivated(parameter);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The base load runs first, so the form is loaded before the controller's own load
            // logic starts.
            controller.MyOnLoad();
        }

        public void SetViewSwitcherVisibility(bool visible)
        {
            SafeGui.SetVisible(viewSwitcher, visible);
        }

        public override void Abort()
        {
            // The controller aborts its own work before the base form's Abort runs.
            controller.Abort();
            base.Abort();
        }
        #endregion

        #region Details Methods

        private void SetSubsetDetailsVisibility(bool visible)
        {
            // second panel
            SafeGui.SetToolStripItemVisible(tsTools, tsLblFilter, visible);
            SafeGui.SetToolStripItemVisible(tsTools, tsTxtFilter, visible);
            SafeGui.SetToolStripItemVisible(tsTools, tsSepFilter, visible);
        }

        #endregion

        #region Grid Methods

        public void GridSortableBind(ICollection<CrawledPage> pagesList, ExportContext context)
        {
            // Binding goes through the grid's sortable binding; each row added then passes through
            // dataGrid_RowsAdded (under Mono once the binding completes), which fills pageRows.
            dataGrid.SortableBind(pagesList, context);
        }

        public void LoadUIOnDataReady(bool visible, string flt)
        {
            // The filter text box is read-only, so flt is only shown here and never edited by the
            // user.
            SetSubsetDetailsVisibility(visible);
            SafeGui.SetToolStripItemText(tsTools, tsTxtFilter, flt);
        }

        private void dataGrid_Sorted(object sender, EventArgs e) {
            dataGrid.ClearSelection();
        }

        private void dataGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Index -1 is the column header row, which has no page behind it.
            if (e.RowIndex == -1) return;

            DataGridViewRow row = dataGrid.Rows[e.RowIndex];
            CrawledPage page = row.DataBoundItem as CrawledPage;
            // Rows not bound to a CrawledPage keep their default formatting, including the default
            // colour.
            if (page == null) return;

            if (e.ColumnIndex == colStatusCode.Index && e.Value != null)
            {
                if (e.Value == null) e.Value = String.Empty;
                else
                {
                    HttpStatusCode status = page.StatusCode;
                    // A negative status value shows as empty text; any other value goes through
                    // StatusCodeGuiHelper for its display text.
                    e.Value = (int)status < 0 ? String.Empty : StatusCodeGuiHelper.GetStatusCodeText(status);
                }
                e.FormattingApplied = true;
            }
            else if (e.ColumnIndex == colIcon.Index && e.Value != null)
            {
                HttpStatusCode status = page.StatusCode;

                DataGridViewImageCell cell = row.Cells[colIcon.Index] as DataGridViewImageCell;
                // The tooltip is set first from the full status text, then replaced by the page's
                // CrawlStatus when the status value is negative.
                cell.ToolTipText = StatusCodeGuiHelper.GetStatusCodeTextFullEx(status);

                e.Value = StatusCodeGuiHelper.GetBitmap(page);
                if ((int)status < 0) cell.ToolTipText = page.CrawlStatus;

                e.FormattingApplied = true;
            }
            else if (e.ColumnIndex == colPageType.Index)
            {
                // The page-type column shows an icon chosen from PageType instead of the raw
                // value.
                e.Value = PageTypeHelper.GetBitmap(page.PageType);
                e.FormattingApplied = true;
            }
            else if (e.ColumnIndex == colIndex.Index || e.ColumnIndex == colFollow.Index)
            {
                // One branch serves both columns: null shows the blank image, true the grey tick,
                // false the no-entry icon.
                bool? result = e.ColumnIndex == colIndex.Index ? page.Index : page.Follow;
                if (result == null) e.Value = emptyImage;
                else
                {
                    Image image = (bool)result ? iconNeutralOK : noEntryImage;
                    e.Value = image;
                }
                e.FormattingApplied = true;
            }
            else if (e.ColumnIndex == colTruncated.Index)
            {
                // Shows the error icon only for truncated pages; other rows get the blank image.
                e.Value = page.Truncated ? truncatedIcon : emptyImage;
                e.FormattingApplied = true;
            }
            else if (e.ColumnIndex == colFileSize.Index)
            {
                // colFileSize and colBytes are both bound to Bytes; this column shows size text
                // from SizeHelper, with 0 shown as empty text.
                var text = page.Bytes != 0 ? SizeHelper.GetBeatifiedSizeText(page.Bytes) : String.Empty;
                e.Value = text;
                e.FormattingApplied = true;
            }

            // Runs for every column of a page row, including the ones not handled above.
            // Transparent means the helper has no colour for this page, so the cell keeps its
            // style colour.
            var color = StatusCodeGuiHelper.GetWinTextColor(page);
            if (color != Color.Transparent)
                e.CellStyle.ForeColor = color;
        }


        #endregion Grid Methods

        #region UI Event Handlers

        private void dataGrid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // PageSelected is reached only when at most one full row is selected at the moment the
            // cell is entered.
            if (dataGrid.SelectedRows.Count > 1) return;
            // No details on multiple selected rows: it is irrelevant
            // Each detail is relevant for one page on a time: no details on mulit selection
            controller.PageSelected();
        }

        #endregion

        #region Node Methods

        public CrawledPage GetSelectedPage()
        {
            // Uses the current row, not the selection, so it returns one page even while several
            // rows are selected.
            if (dataGrid.CurrentRow == null) return null;

            var page = dataGrid.CurrentRow.DataBoundItem as CrawledPage;
            return page;
        }

        public List<CrawledPage> GetSelectedPages()
        {
            // Entries keep the grid's SelectedRows order. A row not bound to a CrawledPage adds a
            // null entry, so callers may need to handle null items.
            var list = new List<CrawledPage>(dataGrid.SelectedRows.Count);
            foreach (var item in dataGrid.SelectedRows)
            {
                list.Add(((DataGridViewRow)item).DataBoundItem as CrawledPage);
            }
            return list;
        }

        /// <summary>
        /// Selects node matching the given setting.
        /// </summary>
        /// <param name="pagePath"></param>
        public void SelectNodeByPagePath(string pagePath)
        {
            DataGridViewRow row;
            // pagePath must be in the same form as the key SiteTreeController.GetPageKey produces,
            // because that is what pageRows is keyed by; an unknown key leaves the selection
            // untouched.
            if (pageRows.TryGetValue(pagePath, out row))
            {
                dataGrid.ClearSelection();

                // Set focus on the first available cell
                bool visible = false;
                var cells = row.Cells;
                int idx = 0;
                // Finds the first visible cell, because the grid does not allow a hidden cell to
                // become the current cell. If every column is hidden, the row is selected but the
                // current cell stays where it was.
                while (!visible && idx < cells.Count) {
                    visible = row.Cells[idx].Visible;
                    if (!visible)
                        idx++;
                }
                if (visible) {
                    dataGrid.CurrentCell = row.Cells[idx];
                }
                // Selected after the current cell moves: dataGrid_CellEnter feeds the panes only
                // while at most one row is selected.
                row.Selected = true;
            }
        }

        public CrawledPage GetPageByPagePath(string pagePath)
        {
            DataGridViewRow row;
            // Returns null for an unknown key or a row not bound to a CrawledPage.
            if (pageRows.TryGetValue(pagePath, out row))
            {
                return row.DataBoundItem as CrawledPage;
            }
            return null;
        }

        #endregion

        #region ButtonClick Event Handlers

        private void btnFind_Click(object sender, EventArgs e)
        {
            // The controller runs the search and uses GetFindPageDialogOutputs for the dialog.
            controller.DoFind();
        }

        #endregion

        #region Dialog Methods

        public void GetFindPageDialogOutputs(ICollection<CrawledPage> pagesList,
            ref ICollection<CrawledPage> resList, ref SearchPageCriteria searchCriteria)
        {
            using (var dlg = new FindPageDialog())
            {
                var ctrl = dlg.Controller;
                ctrl.InitialList = pagesList;
                // If the dialog is cancelled, resList and searchCriteria keep the values the
                // caller passed in.
                if (dlg.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    resList = ctrl.ResultList;
                    searchCriteria = ctrl.SearchCriteria;
                }
            }
        }

        #endregion

        #region Context Menu Methods

        private void miGoToReferrer_Click(object sender, EventArgs e)
        {
            controller.GoToReferrer();
        }

        private void miCopyFullUrl_Click(object sender, EventArgs e)
        {
            controller.CopyFullUrl();
        }

        private void miBrowseUrl_Click(object sender, EventArgs e)
        {
            // Passes this form's window handle to the controller's browse call.
            controller.BrowseUrl(Handle);
        }

        private void miGoToLocationUrl_Click(object sender, EventArgs e)
        {
            controller.GoToLocationUrl();
        }

        private void miBrowseLocationUrl_Click(object sender, EventArgs e)
        {
            controller.BrowseLocationUrl(Handle);
        }

        private async void miVerifyIndexUrlsOnGoogle_Click(object sender, EventArgs e)
        {
            // Being async void, any exception from the awaited call is raised on the UI thread and
            // not returned to the caller.
            await controller.VerifyIndexUrlsOnGoogle();
        }

        private async void miIndexUrlsOnGoogle_Click(object sender, EventArgs e)
        {
            // false asks the controller to index; the handler below passes true to unindex.
            await controller.IndexUrlsOnGoogle(false);
        }

        private async void miUnindexUrlsOnGoogle_Click(object sender, EventArgs e)
        {
            await controller.IndexUrlsOnGoogle(true);
        }

        private async void miInspectUrlFromHere_Click(object sender, EventArgs e)
        {
            await controller.InspectUrlFromHere();
        }

        private async void miInspectUrls_Click(object sender, EventArgs e)
        {
            await controller.InspectUrls();
        }

        private void miShowInspectedUrls_Click(object sender, EventArgs e)
        {
            controller.ReadStoredUrlInspectionRows();
        }

        private void miTakeScreenshot_Click(object sender, EventArgs e)
        {
            // Uses the current row only; with no current page, no dialog opens.
            var page = GetSelectedPage();
            if (page == null) return;
            Uri uri = page.GetPageFullUri();

            using (var dlg = new ShotTakerDialog())
            {
                dlg.SetUri(uri);
                dlg.ShowDialog(this);
            }
        }

        private void miScreenshotHistory_Click(object sender, EventArgs e)
        {
            controller.ScreenshotHistory();
        }

        private void miFindPagesLinkingToURL_Click(object sender, EventArgs e)
        {
            controller.FindPagesLinkingToURL();
        }

        private void miFindAllLinksToURL_Click(object sender, EventArgs e)
        {
            controller.FindAllLinksToURL();
        }

        private void miFindReferrer_Click(object sender, EventArgs e)
        {
            controller.FindReferrer();
        }

        // view specific context menu composer
        List<ToolStripItem> GetPlatformSpecificMenuItemList(List<SiteTreeController.ContextMenuItem> menuItemList, bool multi)
        {
            var viewMenuItemList = new List<ToolStripItem>();
            foreach (SiteTreeController.ContextMenuItem item in menuItemList)
            {
                ToolStripItem viewItem = GetPlatformSpecificMenuItem(item);
                var mi = viewItem as ToolStripMenuItem;
                // Clears any submenu left from the last right-click before sub-items are added
                // again. A parent item must therefore come before its children in menuItemList, or
                // this clear would drop children already added.
                if (mi != null) mi.DropDownItems.Clear(); // clear parent item submenu
                var toolStripMenuItem = viewItem.Tag as ToolStripMenuItem;
                if (toolStripMenuItem != null) {
                    toolStripMenuItem.DropDownItems.Add(viewItem);
                } else {
                    viewMenuItemList.Add(viewItem);
                }

                // With one row, every item is enabled. With several rows, only the Google parent
                // items, the three indexing items and InspectUrls stay enabled. For example,
                // BrowseUrl and ShowInspectedUrls are disabled in that case.
                viewItem.Enabled = !multi ||
                    multi && (!(viewItem != miIndexingAPI && viewItem != miVerifyIndexUrlsOnGoogle &&
                    viewItem != miIndexUrlsOnGoogle && viewItem != miUnindexUrlsOnGoogle &&
                    viewItem != miUrlInspection) || viewItem == miInspectUrls);
            }

            return viewMenuItemList;
        }

        ToolStripItem GetPlatformSpecificMenuItem(SiteTreeController.ContextMenuItem itemEnum)
        {
            // Every ContextMenuItem the controller can return needs a case here; any other value
            // throws NotImplementedException while the menu is being built.
            switch (itemEnum)
            {
                case SiteTreeController.ContextMenuItem.GoToReferrer:
                    return miGoToReferrer;
                case SiteTreeController.ContextMenuItem.CopyFullUrl:
                    return miCopyFullUrl;
                case SiteTreeController.ContextMenuItem.BrowseUrl:
                    return miBrowseUrl;
                case SiteTreeController.ContextMenuItem.IndexingAPI:
                    return miIndexingAPI;
                case SiteTreeController.ContextMenuItem.VerifyIndexUrlsOnGoogle:
                    return miVerifyIndexUrlsOnGoogle;
                case SiteTreeController.ContextMenuItem.IndexUrlsOnGoogle:
                    return miIndexUrlsOnGoogle;
                case SiteTreeController.ContextMenuItem.UnindexUrlsOnGoogle:
                    return miUnindexUrlsOnGoogle;
                case SiteTreeController.ContextMenuItem.UrlInspection:
                    return miUrlInspection;
                case SiteTreeController.ContextMenuItem.InspectUrlFromHere:
                    return miInspectUrlFromHere;
                case SiteTreeController.ContextMenuItem.InspectUrls:
                    return miInspectUrls;
                case SiteTreeController.ContextMenuItem.ShowInspectedUrls:
                    return miShowInspectedUrls;
                case SiteTreeController.ContextMenuItem.GoToLocation:
                    return miGoToLocationUrl;
                case SiteTreeController.ContextMenuItem.BrowseLocation:
                    return miBrowseLocationUrl;
                case SiteTreeController.ContextMenuItem.TakeScreenshot:
                    return miTakeScreenshot;
                case SiteTreeController.ContextMenuItem.ScreenshotHistory:
                    return miScreenshotHistory;
                case SiteTreeController.ContextMenuItem.FindPagesLinkingToURL:
                    return miFindPagesLinkingToURL;
                case SiteTreeController.ContextMenuItem.FindAllLinksToURL:
                    return miFindAllLinksToURL;
                case SiteTreeController.ContextMenuItem.FindReferrerLink:
                    return miFindReferrerLink;
                default: throw new NotImplementedException(String.Format(CultureInfo.CurrentCulture,
                    "Menu item for SiteTreeController.ContextMenuItem.{0} is not implemented in WinForms version of Tabular View", itemEnum));
            }
        }

        private void dataGrid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Negative indices mean a header cell, which never opens the page menu.
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
            if (e.Button == MouseButtons.Right)
                SetCellContextMenu(e, dataGrid, contextMenuStrip);
        }

        protected void SetCellContextMenu(DataGridViewCellMouseEventArgs e, DataGridView grid, ContextMenuStrip contextMenu)
        {
            // Handle multiselect
             bool multi = grid.SelectedRows.Count > 1;
            if (multi)
            {
                foreach (DataGridViewRow row in grid.SelectedRows)
                {
                    if (row.Index == e.RowIndex)
                    {
                        multi = true;
                        break;
                    }
                    multi = false;
                }
            }

            // For a single-row action the clicked cell becomes current, so controller actions that
            // read the current page act on the row under the mouse.
            if (!multi) grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

            // Cells of columns without a data binding open no menu.
            if (!grid.Columns[e.ColumnIndex].IsDataBound) return;

            var page = grid.Rows[e.RowIndex].DataBoundItem as CrawledPage;
            if (page == null) return;

            // The controller picks the menu items from the page under the mouse, even in a
            // multi-row action.
            List<SiteTreeController.ContextMenuItem> menuItemList = controller.ChooseMenuItemsForPage(page);
            List<ToolStripItem> viewMenuItemList = GetPlatformSpecificMenuItemList(menuItemList, multi);

            SiteTree.SetMenuItemsVisibility(contextMenu, viewMenuItemList);

            var rect = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
           // e.X and e.Y are relative to the cell, so the cell's display rectangle is added to
           // place the menu at the mouse point in grid coordinates.
           contextMenu.Show((Control)grid, new Point(rect.Left + e.X, rect.Top + e.Y));

            controller.RaiseVSSHelpEvent_ContextMenu();
        }
        #endregion

        #region ToolStrip Event Handlers

        private async void tsBtnAddSA_Click(object sender, EventArgs e) {
            await dataGrid.AddGSearchAnalyticsData();
        }

        private async void tsBtnAddGSCUrlInspection_Click(object sender, EventArgs e)
        {
            // The flag passed here is the one this button gives to the grid's URL inspection call.
            await dataGrid.AddGSCUrlInspectionData(true);
        }

        private async void tsBtnAddGIndexingAPI_Click(object sender, EventArgs e)
        {
            await dataGrid.AddGIndexingAPIData();
        }

        private void tsBtnAddBwt_Click(object sender, EventArgs e) {
            dataGrid.AddBwtData();
        }

        private void tsBtnAddMoz_Click(object sender, EventArgs e) {
            dataGrid.AddMozscapeData();
        }

        private void btnExportToExcel_Click(object sender, EventArgs e) {
            dataGrid.ExportToExcel();
        }

        private void btnExportToCvs_Click(object sender, EventArgs e) {
            dataGrid.ExportToCsv();
        }

        private void btnExportToSitemap_Click(object sender, EventArgs e) {
            controller.ExportToSitemap();
        }

        private void tsBtnShowHideColumns_Click(object sender, EventArgs e)
        {
            // Opens the shared column picker from the application instance for this grid.
            TheApp.Instance.ShowGridColumnsPicker(dataGrid);
        }

        private void tsBtnFindValueInGrid_Click(object sender, EventArgs e)
        {
            dataGrid.ShowFindInGridDialog();
        }

        public XmlSitemapExportOptions GetSitemapExportOptions()
        {
            // Stays null when the dialog is cancelled, so callers get null for no export.
            XmlSitemapExportOptions options = null;
            using (var dlg = new SitemapOptionsDialog())
            {
                var dlgController = new SitemapOptionsDialogController(dlg);
                // Both skip options, one for non-200 pages and one for noindex pages, are turned
                // on for this dialog.
                dlgController.ShowSkipNon200Option(true);
                dlgController.ShowSkipNoIndexOption(true);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    options = dlgController.GetSitemapOptions();
                }
            }
            return options;
        }

        #endregion

        #region Google StuffFilter

        private bool EligibleForMozscapeData(Object item) {
            // The as-cast passes any item that is not a CrawledPage to the controller as null; the
            // two predicates below do the same.
            CrawledPage page = item as CrawledPage;
            return ViewTabularFormController.IsEligibleForMozscapeData(page);
        }

        private bool EligibleForUrlInspectionFunc(Object item) {
            var page = item as CrawledPage;
            return ViewTabularFormController.IsEligibleForUrlInspectionFunc(page);
        }

        private bool EligibleForIndexStatusCheckFunc(Object item) {
            var page = item as CrawledPage;
            return ViewTabularFormController.IsEligibleForIndexStatusCheckFunc(page);
        }

        #endregion Google StuffFilter

        #region Controls Props

        public ISessionHeadDescriptorView GetSessionHeadDescriptorView()
        {
            // These accessors give the controller its child views through interfaces, so it never
            // touches the WinForms controls directly.
            return sessionHeadDescriptor;
        }

        public IViewSwitcher GetViewSwitcherView()
        {
            return viewSwitcher;
        }

        public IDataGridViewExView GetDataGridViewExView()
        {
            return dataGrid;
        }

        public ICommonUIHelper GetUIHelper()
        {
            // Returns the shared CommonUIHelper instance, not one made per form.
            return CommonUIHelper.Instance;
        }

        #endregion

        #region Form Interface Members

        public object GetFormAsObject()
        {
            return this;
        }

        public object GetParentWindow()
        {
            return null;
        }

        public void CopyToClipboard(string text)
        {
            // Clipboard writes go through SafeClipboard with this form as owner.
            SafeClipboard.SetText(this, text);
        }

        #endregion

        #region IClose Members

        public void CloseForm()
        {
        }

        public void DisposeForm()
        {
        }

        public bool IsFormDisposed
        {
            // Mirrors the control's own IsDisposed flag.
            get { return this.IsDisposed; }
        }

        public bool IsSomethingDisposed()
        {
            return false;
        }
        #endregion
    }
}
