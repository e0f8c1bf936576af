/*
 * Shows validation descriptors in a read-only grid under a toolstrip of severity filter buttons
 * and statistics boxes, and serves as the view for a ValidationPanelController that it builds over
 * itself at the end of the constructor. Filter toggles, the validate button and the menu choices
 * are forwarded to the controller, which pushes data back through PopulateStrip, SortableBind,
 * SafeRowAdd, EnableIt and the other view members. Rows may arrive from another thread, so
 * SafeRowAdd marshals onto the UI thread before touching the grid. Cells are formatted at display
 * time: severity becomes an icon and a label, and -1 in a numeric column shows as blank.
 * Right-clicking a data cell or clicking a line or position link opens a menu for showing the
 * issue in code or in the DOM.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using BrameVel.BL;
using BrameVel.BL.XmlSitemaps;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.Tools;

namespace BrameVel.WinFormGui.Controls
{
    /// <summary>
    /// Sitemap validation panel 
    /// </summary>
    public partial class ValidationPanel : UserControl, IValidationPanelView 
    {
        /// <summary>
        /// The order matters: InitializeComponent must run first because every later line uses its
        /// columns, and the controller is built after the handlers and the disabled state are in
        /// place.
        /// </summary>
        public ValidationPanel()
        {
            // Required designer initializiation
            InitializeComponent();

            // Setup Columns for data grid
            dataGrid.AutoGenerateColumns = false; // turn off auto-generate
            // All six columns are listed here, replacing the null that the designer assigns.
            dataGrid.MandatoryColumns = new List<object>() { colIcon, colSeverity, colFirstOccurrenceLineNumber, colFirstOccurrenceLinePosition, colCount, colMessage };
            // Each Tag uses the same "Validation_" key form as the help events raised by the click
            // handlers at the end of the class.
            colIcon.Tag = "Validation_colIcon";
            colSeverity.Tag = "Validation_colSeverity";
            colFirstOccurrenceLineNumber.Tag = "Validation_colFirstOccurrenceLineNumber";
            colFirstOccurrenceLinePosition.Tag = "Validation_colFirstOccurrenceLinePosition";
            colCount.Tag = "Validation_colCount";
            colMessage.Tag = "Validation_colMessage";


            // Setup UI
            if (!DesignMode)
            {
                // Fills the three counter buttons with "?" and blanks every statistics box until
                // real counts arrive.
                ResetUIState();
            }

            // Add sorting events
            dataGrid.Sorted += dataGrid_Sorted;
            // Each rebind and each sort (see dataGrid_Sorted) clears the selection, so no row
            // appears highlighted until the user picks one.
            dataGrid.DataBindingComplete += 
                (sender, e) => { this.dataGrid.ClearSelection(); };
            dataGrid.CellFormatting += dataGrid_CellFormatting; 

            // Disable panel at startup (enable it after UI state normalization)
            SafeGui.SetEnable(this, false);

            // Create controller last
            controller = new ValidationPanelController(this);
        }

        
        // Helpers
        public bool IsBtnErrorsStateChecked()
        {
            // Only CheckState.Checked counts as on; all three filter buttons start checked, so
            // every severity is shown at first.
            return tsBtnErrors.CheckState == CheckState.Checked;
        }

        public bool IsBtnWarningsStateChecked()
        {
            return tsBtnWarnings.CheckState == CheckState.Checked;
        }

        public bool IsBtnInfosStateChecked()
        {
            return tsBtnInfo.CheckState == CheckState.Checked;
        }

        // Format status code cell for indication
        private void dataGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Format the Severity column
            if (e.ColumnIndex == colIcon.Index && e.Value != null)
            {
                // Update TT (Select Error Image)
                ValidationDescriptor.SeverityType severity = (ValidationDescriptor.SeverityType)e.Value;

                // Get row and descriptor 
                DataGridViewRow row = dataGrid.Rows[e.RowIndex];
                ValidationDescriptor valDescr = row.DataBoundItem as ValidationDescriptor;

                // Get cell and update tooltip
                DataGridViewImageCell imgCell = row.Cells[colIcon.Index] as DataGridViewImageCell;
                // The tooltip uses the same text that the Severity column displays, so the icon
                // and the label always agree.
                imgCell.ToolTipText = controller.GetIssueString(severity);

                // Get Severity Error/Warning/Info 
                e.Value = GetIssueBitmap(severity);
                // Marking formatting as applied makes the grid use the Bitmap as it is instead of
                // trying to convert the enum value itself.
                e.FormattingApplied = true;
            }
            else if (e.ColumnIndex == colSeverity.Index && e.Value != null)
            {
                // Update TT (Select Error Image)
                ValidationDescriptor.SeverityType severity = (ValidationDescriptor.SeverityType)e.Value;
                e.Value = controller.GetIssueString(severity);
                e.FormattingApplied = true;
            }
            else if ((e.ColumnIndex == colFirstOccurrenceLineNumber.Index ||
                e.ColumnIndex == colFirstOccurrenceLinePosition.Index ||
                e.ColumnIndex == colCount.Index) && e.Value != null)
            {
                // Format Line & Position & Count
                int val = (int)e.Value;
                // -1 marks an unknown line, position or count. For example, a value of -1 renders
                // as an empty cell, while 12 is left for the grid's default formatting.
                if (val == -1)
                {
                    e.Value = string.Empty;
                    e.FormattingApplied = true;
                }
            }
        }

        // Helper
        private Bitmap GetIssueBitmap(ValidationDescriptor.SeverityType severity)
        {
            // Severity is mapped to an IssueType by the controller, and the helper then picks the
            // bitmap for that issue type.
            IssueType issueType = controller.GetIssueType(severity);
            return StatusCodeGuiHelper.GetBitmap(issueType);
        }

        // Setup stats in Strip
        public void PopulateStrip(int cnt, int cntIssues, int locCntErrors, int locCntWarnings, int locCntInfo, int locCntLocs, string pageTypeText)
        {
            // Update the stats information 
            SafeGui.SetToolStripItemText(this, tsTxtRows, cnt.ToString(CultureInfo.CurrentCulture));
            // The page size box is not filled here; it is set separately through SetPageSize.
            SafeGui.SetToolStripItemText(this, tsTxtIssuesFound, cntIssues.ToString(CultureInfo.CurrentCulture));
            SafeGui.SetToolStripItemText(this, tsTxtPageUrls, locCntLocs.ToString(CultureInfo.CurrentCulture));
            SafeGui.SetToolStripItemText(this, tsTxtPageType, pageTypeText);

            // Each mask's format placeholder receives the count here, whereas ResetUIState passes
            // "?" into the same masks.
            SetBtnCounterText(tsBtnErrors, locCntErrors, Strings.btnErrorsCountText);
            SetBtnCounterText(tsBtnWarnings, locCntWarnings, Strings.btnWarningsCountText);
            SetBtnCounterText(tsBtnInfo, locCntInfo, Strings.btnInfoCountText);
        }

        // Safe control add
        public void SafeRowAdd(ValidationDescriptor valDescr)
        {
            // After the grid is disposed, late rows are silently dropped instead of throwing.
            if (dataGrid == null || dataGrid.IsDisposed)
                return;

            // Do we need to make the callback?
            if (dataGrid.InvokeRequired)
            {   
                // Invoke re-enters this method synchronously on the UI thread, so the calling
                // thread blocks until the row has been handled.
                SafeRowAddCallback cb = new SafeRowAddCallback(SafeRowAdd);
                dataGrid.Invoke(cb, new object[] { valDescr });
            }
            else
            {
                // Call only for assigned sitemap
                SitemapValidationDescriptor item = valDescr as SitemapValidationDescriptor;
                // Sitemap descriptors belonging to another sitemap URI are ignored; any
                // non-sitemap descriptor makes item null and passes through.
                if (item != null && item.SitemapUri != controller.SitemapUri)
                    return;

                // A row that arrives before the grid has a window handle is dropped rather than
                // added.
                if (!dataGrid.IsHandleCreated)
                    return;

                // Mono's binding maps the columns by the first row's type, and an empty list was
                // mapped by ValidationDescriptor's: the first row is bound anew, so its columns map.
                if (Type.GetType("Mono.Runtime") != null && dataGrid.Rows.Count == 0)
                    ColumnSorterHelper.BindSortableGrid(dataGrid, new List<ValidationDescriptor>() { valDescr });
                else
                    dataGrid.AddItem(valDescr);
            }
        }

        private void SetBtnCounterText(ToolStripButton tsButton, int counter, string mask)
        {
            // Uses the current culture so digit grouping follows the user's locale.
            String txt = String.Format(CultureInfo.CurrentCulture, mask, counter);
            SafeGui.SetToolStripItemText(this, tsButton, txt);
        }

        #region DataGrid Event Handlers
        private void dataGrid_Sorted(object sender, EventArgs e)
        {
            dataGrid.ClearSelection();
        }
        #endregion

        #region Tool Strip Control Event Handlers
        /// <summary>
        /// Because CheckOnClick is set, one click both flips the state, which lands here, and
        /// raises Click, which only sends a help event. Any of the three toggles rebinds the
        /// filtered list.
        /// </summary>
        private void tsBtnErrors_CheckStateChanged(object sender, EventArgs e)
        {
            controller.BindFilteredList();
        }

        private void tsBtnWarnings_CheckStateChanged(object sender, EventArgs e)
        {
            controller.BindFilteredList();
        }

        private void tsBtnInfo_CheckStateChanged(object sender, EventArgs e)
        {
            controller.BindFilteredList();
        }
        #endregion

        #region IValidationPanelView Members

        public bool IsEnabled
        {
            get
            {
                return this.Enabled;
            }
        }
        /// <summary>
        /// Routed through SafeGui so the controller can call it from any thread, like the other
        /// setters below.
        /// </summary>
        public void EnableIt(bool enable)
        {
            SafeGui.SetEnable(this, enable);
        }

        /// <summary>
        /// Only the page URL label and box are toggled; every other statistic stays visible.
        /// </summary>
        public void ShowHideSitemapControls(bool show)
        {
            // Show or hide certain controls
            SafeGui.SetToolStripItemVisible(this, tsLblPageUrls, show);
            SafeGui.SetToolStripItemVisible(this, tsTxtPageUrls, show);
        }

        public void SetPageSize(string pageSizeTxt)
        {
            SafeGui.SetToolStripItemText(this, tsTxtSize, pageSizeTxt);
        }

        /// <summary>
        /// Only the grid is checked; it is the control the background row adds depend on.
        /// </summary>
        public bool IsSomethingDisposed()
        {
            return dataGrid.IsDisposed;
        }

        /// <summary>
        /// "?" marks counts as unknown, which differs from the zero a finished run would show.
        /// </summary>
        public void ResetUIState()
        {
            SafeGui.SetToolStripItemText(this, tsBtnErrors, String.Format(CultureInfo.CurrentCulture, Strings.btnErrorsCountText, "?"));
            SafeGui.SetToolStripItemText(this, tsBtnWarnings, String.Format(CultureInfo.CurrentCulture, Strings.btnWarningsCountText, "?"));
            SafeGui.SetToolStripItemText(this, tsBtnInfo, String.Format(CultureInfo.CurrentCulture, Strings.btnInfoCountText, "?"));
            SafeGui.SetToolStripItemText(this, tsTxtIssuesFound, string.Empty);
            SafeGui.SetToolStripItemText(this, tsTxtRows, string.Empty);
            SafeGui.SetToolStripItemText(this, tsTxtPageUrls, string.Empty);
            SafeGui.SetToolStripItemText(this, tsTxtSize, string.Empty);
            SafeGui.SetToolStripItemText(this, tsTxtPageType, string.Empty);
        }

        /// <summary>
        /// The second argument is passed as null; the list replaces whatever the grid showed
        /// before.
        /// </summary>
        public void SortableBind(IEnumerable<ValidationDescriptor> list)
        {
            dataGrid.SortableBind(list, null);
        }

        /// <summary>
        /// The help event is raised before validation starts.
        /// </summary>
        private void tsBtnValidate_Click(object sender, EventArgs e)
        {
            TheApp.Instance.RaiseVSSHelpEvent("Validation_tsBtnValidate");
            controller.DoSitemapValidation();
        }

        #endregion

        // Cell Menus
        private void dataGrid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A negative index means the header row or the row header column, so no menu is shown
            // there.
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return; // not some column header click
            if (e.Button == MouseButtons.Right) SetCellContextMenu(e, dataGrid, contextMenuStrip);
        }

        /// <summary>
        /// Setting CurrentCell first makes the clicked row the current row, and that row is what
        /// GetCurrentRowItem returns.
        /// </summary>
        protected void SetCellContextMenu(DataGridViewCellMouseEventArgs e, DataGridView grid, ContextMenuStrip contextMenu)
        {
            // Set current cell to selected row one (apply context menu to selection)
            grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

            // Set context menu for this row (need a link in RowDoubleClick)
            if (!grid.Columns[e.ColumnIndex].IsDataBound) return;

            ValidationDescriptor valDescr = grid.Rows[e.RowIndex].DataBoundItem as ValidationDescriptor;
            if (valDescr == null) return;

            ToolStripItem[] itemsToPopup = ChoseMenuItemsForCell(valDescr);
            // Rows without a known line and position get no menu at all.
            if (itemsToPopup.Length == 0) return;

            PageLinksWindow.SetMenuItemsVisibility(contextMenu, itemsToPopup);

            Rectangle displayRectangle = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
            // e.X and e.Y are relative to the cell, so adding the cell's display origin opens the
            // menu exactly at the mouse pointer.
            contextMenu.Show(grid, new Point(displayRectangle.Left + e.X, displayRectangle.Top + e.Y));
        }

        private ToolStripItem[] ChoseMenuItemsForCell(ValidationDescriptor item)
        {
            List<ToolStripItem> ret = new List<ToolStripItem>();
            if (item.FirstOccurrenceLineNumber != -1 && item.FirstOccurrenceLinePosition != -1)
            {
                ret.Add(miShowInCode);
                bool bShowMarkUp = true;
                HtmlValidationDescriptor htmlValDescr = item as HtmlValidationDescriptor;
                if (htmlValDescr != null) bShowMarkUp = htmlValDescr.CanViewInDom;
                if (bShowMarkUp) ret.Add(miShowInDom);
            }
            return ret.ToArray();
        }

        private void miShowInCode_Click(object sender, EventArgs e)
        {
            controller.DoShowInCode();
        }

        private void miShowInDom_Click(object sender, EventArgs e)
        {
            controller.DoShowInDom();
        }

        /// <summary>
        /// get current row item (under mouse)
        /// </summary>
        /// <returns>current item</returns>
        public ValidationDescriptor GetCurrentRowItem() 
        {
            // CurrentRow is null when the grid is empty or has no current cell, and then so is the
            // result.
            DataGridViewRow row = dataGrid.CurrentRow;
            if (row == null) return null;

            // Returns null when the bound item is not a ValidationDescriptor.
            return dataGrid.Rows[row.Index].DataBoundItem as ValidationDescriptor;
        } 

        

        // Handle First Occurrence Click
        private void dataGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on headers report -1 and are ignored.
            if (e.ColumnIndex == -1 || e.RowIndex == -1) return;

            // Only the two link columns react to a click; the other columns do nothing here.
            if (e.ColumnIndex == colFirstOccurrenceLineNumber.Index || 
                e.ColumnIndex == colFirstOccurrenceLinePosition.Index)
            {
                DataGridViewRow row = dataGrid.Rows[e.RowIndex];
                ValidationDescriptor valDescr = row.DataBoundItem as ValidationDescriptor;
                if (valDescr == null) return;
                ToolStripItem[] menuItems = ChoseMenuItemsForCell(valDescr);
                PageLinksWindow.SetMenuItemsVisibility(contextMenuStrip, menuItems);


                // Show menu below a link
                Rectangle displayRectangle = dataGrid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true); 
                DataGridViewCell currentCell = dataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
                // Unlike the right-click path, the menu opens at the centre of the link cell
                // rather than at the mouse position.
                contextMenuStrip.Show(dataGrid, new Point(displayRectangle.Left + currentCell.Size.Width/2, displayRectangle.Top + currentCell.Size.Height/2));
            }
        }

        /// <summary>
        /// These click handlers only raise a help event keyed by the control's name; the labels and
        /// their boxes share a handler and so send the same key.
        /// </summary>
        private void tsBtnErrors_Click(object sender, EventArgs e)
        {
            TheApp.Instance.RaiseVSSHelpEvent("Validation_tsBtnErrors");
        }

        private void tsBtnWarnings_Click(object sender, EventArgs e)
        {
            TheApp.Instance.RaiseVSSHelpEvent("Validation_tsBtnWarnings");
        }

        private void tsBtnInfo_Click(object sender, EventArgs e)
        {
            TheApp.Instance.RaiseVSSHelpEvent("Validation_tsBtnInfo");
        }

        private void tsLabelIssuesFound_Click(object sender, EventArgs e)
        {
            TheApp.Instance.RaiseVSSHelpEvent("Validation_tsLabelIssuesFound");
        }

        private void tsLabelRows_Click(object sender, EventArgs e)
        {
            TheApp.Instance.RaiseVSSHelpEvent("Validation_tsLabelRows");
        }

        private void tsLblPageUrls_Click(object sender, EventArgs e)
        {
            TheApp.Instance.RaiseVSSHelpEvent("Validation_tsLblPageUrls");
        }

        private void tsLblSize_Click(object sender, EventArgs e)
        {
            TheApp.Instance.RaiseVSSHelpEvent("Validation_tsLblSize");
        }

        private void tsLblPageType_Click(object sender, EventArgs e)
        {
            TheApp.Instance.RaiseVSSHelpEvent("Validation_tsLblPageType");
        }
    }
}
