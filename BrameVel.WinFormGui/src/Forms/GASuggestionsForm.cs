/*
 * Binds the tracking-code audit results into a Windows Forms tab view and passes user actions back
 * to GASuggestionsFormController. The constructor creates the controller with this form as its
 * view. The controller then fills the form through the interface members: the summary grid, the
 * codes grid, the breakdown grid and pie chart, and one SuggestionGridP per tab that it reaches
 * through the GetSuggGrid methods. Tab selection and summary link clicks come back through event
 * handlers that forward to the controller. Tab switches are cancelled while the controller reports
 * LoadingData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrameVel.BL;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.GuiInterfaces;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Resources;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;

namespace BrameVel.WinFormGui.Forms
{
    /// <summary>
    /// Acts as both the tab view and the close view; nearly every behaviour is forwarded to the
    /// controller field below.
    /// </summary>
    public class GASuggestionsForm : TabFormView, IGASuggestionsFormView, ICloseView
    {
        #region ========== private fields ==========

        /// <summary>
        /// Created once in the constructor and never replaced; the event handlers and interface
        /// members depend on it being non-null.
        /// </summary>
        private GASuggestionsFormController controller;

        #endregion private fields

        #region ========== constructor ==========

        public GASuggestionsForm()
        {
            // Must run before anything else, because the grids and tab pages used below are only
            // created inside InitializeComponent.
            InitializeComponent();

            // create the controller
            controller = new GASuggestionsFormController(this);
            // The same controller instance is also handed to the base class, so both hold one
            // shared object.
            Controller = controller;

            // Set Mandatory Columns in Suggestion Grids
            suggGridWithGACode.SetMandatoryColumns(new[] { SuggestionGridPController.ColumnP.Url, SuggestionGridPController.ColumnP.Title });
            suggGridMissingGACode.SetMandatoryColumns(new[] { SuggestionGridPController.ColumnP.Url, SuggestionGridPController.ColumnP.Title });
            suggGridRepeatedGACode.SetMandatoryColumns(new[] { SuggestionGridPController.ColumnP.Url, SuggestionGridPController.ColumnP.Title });
            suggGridMultipleGACode.SetMandatoryColumns(new[] { SuggestionGridPController.ColumnP.Url, SuggestionGridPController.ColumnP.Title });
            suggGridGlobalSiteTagCode.SetMandatoryColumns(new[] { SuggestionGridPController.ColumnP.Url, SuggestionGridPController.ColumnP.Title });
            suggGridOldAnalyticsJsCode.SetMandatoryColumns(new[] { SuggestionGridPController.ColumnP.Url, SuggestionGridPController.ColumnP.Title });
            suggGridOldGaJsCode.SetMandatoryColumns(new[] { SuggestionGridPController.ColumnP.Url, SuggestionGridPController.ColumnP.Title });
            suggGridHavingSynchScript.SetMandatoryColumns(new[] { SuggestionGridPController.ColumnP.Url, SuggestionGridPController.ColumnP.Title });
            suggGridWithGACustomVars.SetMandatoryColumns(new[] { SuggestionGridPController.ColumnP.Url, SuggestionGridPController.ColumnP.Title });
            suggGridHavingUrchinCode.SetMandatoryColumns(new[] { SuggestionGridPController.ColumnP.Url, SuggestionGridPController.ColumnP.Title });
            suggGridWithGtmCode.SetMandatoryColumns(new[] { SuggestionGridPController.ColumnP.Url, SuggestionGridPController.ColumnP.Title });
            suggGridNoGaAndNoGtm.SetMandatoryColumns(new[] { SuggestionGridPController.ColumnP.Url, SuggestionGridPController.ColumnP.Title });
            suggGridBothGaAndGtm.SetMandatoryColumns(new[] { SuggestionGridPController.ColumnP.Url, SuggestionGridPController.ColumnP.Title });

            // Only detaches the page from the control; the page and its grid still exist, so
            // GetTabPage and GetSuggGridWithGACustomVars keep working for it, but it is neither
            // shown nor enumerated through tabControl.TabPages.
            tabControl.TabPages.Remove(tabWithGACustomVars);        // Hide tabWithGACustomVars
        }

        #endregion constructor

        #region ========== IGASuggestionsFormView Members ==========

        /// <summary>
        /// Walks the tab pages now attached to the control, so a page removed in the constructor
        /// gets no handler.
        /// </summary>
        public void RegisterPageSelectors()
        {
            // register each suggestion grid for the event that occurs when a row gets selected
            // this together with registration made on PageSelectorController.RegisterPageSelector
            // will raise event to get CrawledPage
            UISuggestionsHelper.RegisterPageSelectors(tabControl.TabPages, x =>
            {
                // Unsubscribing first means repeated calls leave exactly one handler per grid
                // instead of stacking duplicates that would fire the controller several times per
                // row selection.
                x.PageNodeSelected -= controller.OnPageNodeSelected;
                x.PageNodeSelected += controller.OnPageNodeSelected;
            });
        }

        public override bool ShouldIBeActivated(object parameter)
        {
            return controller.ShouldIBeActivated(parameter);
        }

        /// <summary>
        /// The controller is aborted before the base class so its work stops first.
        /// </summary>
        public override void Abort()
        {
            controller.Abort();
            base.Abort();
        }

        /// <summary>
        /// Wraps the WinForms page so the controller can work with an ITabPageAdapter rather than a
        /// TabPage.
        /// </summary>
        public ITabPageAdapter GetTabWrapper(GASuggEnum suggEnum)
        {
            TabPage tabPage = GetTabPage(suggEnum);

            return new TabPageAdapterWinForms(tabPage);
        }

        /// <summary>
        /// Maps each suggestion kind to its tab page; Unknown or any unlisted value throws
        /// ArgumentOutOfRangeException rather than returning null.
        /// </summary>
        private TabPage GetTabPage(GASuggEnum suggEnum)
        {
            switch (suggEnum)
            {
                case GASuggEnum.WithGACode: return tabWithGACode;
                case GASuggEnum.WithoutGACode: return tabMissingGACode;
                case GASuggEnum.RepeatedCode: return tabRepeatedGACode;
                case GASuggEnum.MultipleCode: return tabMultipleGACode;
                case GASuggEnum.GlobalSiteTagCode: return tabGlobalSiteTagCode;
                case GASuggEnum.OldAnalyticsJsCode: return tabOldAnalyticsJsCode;
                case GASuggEnum.OldGaJsCode: return tabOldGaJsCode;
                case GASuggEnum.SynchScript: return tabHavingSynchScript;
                case GASuggEnum.CustomVars: return tabWithGACustomVars;
                case GASuggEnum.UrchinCode: return tabHavingUrchinCode;
                case GASuggEnum.WithGtmCode: return tabWithGtmCode;
                case GASuggEnum.WithoutGtmCode: return tabWithoutGtmCode;
                case GASuggEnum.NoGaAndNoGtm: return tabNoGaAndNoGtm;
                case GASuggEnum.BothGaAndGtm: return tabBothGaAndGtm;

                default: throw new ArgumentOutOfRangeException("suggEnum");
            }
        }

        public void BindCodes(List<CodeCounter> codes, ExportContext exportContext)
        {
            // The codes grid columns read the Code, Count and CodeType properties of each
            // CodeCounter.
            dgvCodes.SortableBind(codes, exportContext);
        }

        public void BindSummary(ExportContext context, List<ISuggestionSummaryItem> iSummaryList)
        {
            // Cast throws InvalidCastException if any element is not a SuggestionSummaryItem; the
            // concrete type is required because gridSummary_CellContentClick reads DataBoundItem
            // as SuggestionSummaryItem to find its tab page.
            List<SuggestionSummaryItem> summaryList = iSummaryList.Cast<SuggestionSummaryItem>().ToList();
            gridSummary.SortableBind(summaryList, context);
        }

        public void BindBreakDown(List<BreakDownDescriptor> breakDownList)
        {
            // Plain DataSource assignment, unlike the sortable binding used for the summary and
            // codes grids; the columns read Value and Description.
            gridBreakDown.DataSource = breakDownList;
        }

        /// <summary>
        /// Each getter casts the embedded grid's controller, which throws if that controller is not
        /// a SuggestionGridPController.
        /// </summary>
        public SuggestionGridPController GetSuggGridWithGACode()
        {
            return (SuggestionGridPController)suggGridWithGACode.Controller;
        }

        public SuggestionGridPController GetSuggGridMissingGACode()
        {
            return (SuggestionGridPController)suggGridMissingGACode.Controller;
        }

        public SuggestionGridPController GetSuggGridRepeatedGACode()
        {
            return (SuggestionGridPController)suggGridRepeatedGACode.Controller;
        }

        public SuggestionGridPController GetSuggGridMultipleGACode()
        {
            return (SuggestionGridPController)suggGridMultipleGACode.Controller;
        }

        public SuggestionGridPController GetSuggGridGlobalSiteTagCode()
        {
            return (SuggestionGridPController)suggGridGlobalSiteTagCode.Controller;
        }

        public SuggestionGridPController GetSuggGridOldAnalyticsJsCode()
        {
            return (SuggestionGridPController)suggGridOldAnalyticsJsCode.Controller;
        }

        public SuggestionGridPController GetSuggGridOldGaJsCode()
        {
            return (SuggestionGridPController)suggGridOldGaJsCode.Controller;
        }

        public SuggestionGridPController GetSuggGridHavingSynchScript()
        {
            return (SuggestionGridPController)suggGridHavingSynchScript.Controller;
        }

        public SuggestionGridPController GetSuggGridWithGACustomVars()
        {
            return (SuggestionGridPController)suggGridWithGACustomVars.Controller;
        }

        public SuggestionGridPController GetSuggGridHavingUrchinCode()
        {
            return (SuggestionGridPController)suggGridHavingUrchinCode.Controller;
        }

        public SuggestionGridPController GetSuggGridWithGtmCode()
        {
            return (SuggestionGridPController)suggGridWithGtmCode.Controller;
        }

        public SuggestionGridPController GetSuggGridWithoutGtmCode()
        {
            return (SuggestionGridPController)suggGridWithoutGtmCode.Controller;
        }

        public SuggestionGridPController GetSuggGridNoGaAndNoGtm()
        {
            return (SuggestionGridPController)suggGridNoGaAndNoGtm.Controller;
        }

        public SuggestionGridPController GetSuggGridBothGaAndGtm()
        {
            return (SuggestionGridPController)suggGridBothGaAndGtm.Controller;
        }

        /// <summary>
        /// Returns a new builder on every call; nothing is cached.
        /// </summary>
        public ISuggestionSummaryItemBuilder GetSummaryItemBuilder()
        {
            ISuggestionSummaryItemBuilder ret = new SuggestionSummaryItemBuilderWinForms();
            
            return ret;
        }

        /// <summary>
        /// Builds five rows in a fixed order: non-HTML, truncated, empty, HTML, then total. Each
        /// description is given as a lambda, so the Strings resource is read only when DescrFunc is
        /// invoked.
        /// </summary>
        private static void BindBreakDown(CountersBreakDownGA breakDown,
            DataGridView grid)
        {
            var breakDownList = new List<BreakDownDescriptor>();

            breakDownList.Add(new BreakDownDescriptor() { Value = breakDown.NonHtmlItems, DescrFunc = () => Strings.GASuggBreakdownNonHtmlItems });
            breakDownList.Add(new BreakDownDescriptor() { Value = breakDown.TruncatedItems, DescrFunc = () => Strings.GASuggBreakdownTruncatedItems });
            breakDownList.Add(new BreakDownDescriptor() { Value = breakDown.EmptyItems, DescrFunc = () => Strings.GASuggBreakdownEmptyItems });
            breakDownList.Add(new BreakDownDescriptor() { Value = breakDown.HtmlItems, DescrFunc = () => Strings.GASuggBreakdownHtmlItems });
            breakDownList.Add(new BreakDownDescriptor() { Value = breakDown.TotalItems, DescrFunc = () => Strings.GASuggBreakdownTotalItems });

            grid.DataSource = breakDownList;
        }

        public void GraphBreakDown(CountersBreakDownGA breakDown)
        {
            GraphBreakDown(breakDown, pieChartViewer);
        }

        /// <summary>
        /// Shared static version so another form can draw the same chart. With a zero total it only
        /// refreshes, so no slice is drawn against a zero denominator. Otherwise it adds a grey
        /// non-HTML slice and a green HTML slice, each measured against TotalItems. For example, a
        /// total of 100 with 20 non-HTML and 70 HTML gives slices of 20/100 and 70/100. Truncated
        /// and empty items get no slice, so the slices need not add up to the total.
        /// </summary>
        internal static void GraphBreakDown(CountersBreakDownGA breakDown, PieChartViewer pieChartViewer)
        {
            pieChartViewer.Visible = true;

            if (breakDown.TotalItems == 0)
            {
                pieChartViewer.Refresh();
            }
            else
            {
                HtmlSuggestionsForm.AddSlice(pieChartViewer, breakDown.NonHtmlItems, System.Drawing.Color.Gray, "Non HTML", breakDown.TotalItems);
                HtmlSuggestionsForm.AddSlice(pieChartViewer, breakDown.HtmlItems, System.Drawing.Color.Green, "HTML", breakDown.TotalItems);
            }
        }

        #endregion IGASuggestionsFormView Members        

        #region ========== event handlers ==========

        #region ===== summary grid =====

        private void gridSummary_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks are ignored until the view is activated.
            if (!IsActivated)
                return;

            // A RowIndex of -1 is the column header row.
            if (e.RowIndex < 0)
                return;

            // Only the description link column navigates; clicks on count, percentage or image
            // cells do nothing.
            if (e.ColumnIndex != colSummaryDescription.Index)
                return;

            var item = gridSummary.Rows[e.RowIndex].DataBoundItem as SuggestionSummaryItem;

            if (item == null)
                return;

            // Goes through SelectTab, so the Selecting handler can still cancel this jump while
            // data is loading.
            tabControl.SelectTab(item.TabPage);
        }

        private void lnkShowSummary_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            tabControl.SelectTab(tabSummary);
        }

        #endregion ===== summary grid =====

        #region ===== suggestion tab control (tab pages) =====

        /// <summary>
        /// Runs after a switch has completed. It first reports the page currently selected in the
        /// new tab's grid as the selected crawled page, then raises the help event for that tab's
        /// suggestion kind.
        /// </summary>
        private void tabControl_Selected(object sender, TabControlEventArgs e)
        {
            // raise an event to let all clients know the page was selected
            CrawledPage page = UISuggestionsHelper.GetSelectedPage(e.TabPage);
            // Passes null as the second event argument; only the page is supplied.
            controller.OnPageNodeSelected(sender, new Spider.Events.CrawledPageEventArgs(page, null));


            GASuggEnum suggEnum = GetSelectedSuggEnum(e.TabPage);
            
            controller.RaiseVSSHelpEvent_Tab(suggEnum);
        }

        private void tabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // don't allow navigating when just loading
            e.Cancel = controller.LoadingData;
        }

        /// <summary>
        /// Reads the suggestion kind from the page's Tag. The exact type check means a null Tag or
        /// any other type, including a plain int, yields Unknown instead of throwing.
        /// </summary>
        private static GASuggEnum GetSelectedSuggEnum(TabPage tabPage)
        {
            object tag = tabPage.Tag;

            if (tag == null || tag.GetType() != typeof(GASuggEnum))
                return GASuggEnum.Unknown;

            return (GASuggEnum)tag;
        }

        #endregion ===== suggestion tab control (tab pages) =====

        #endregion event handlers

        /// <summary>
        /// Recolours link cells only. A selected cell uses HighlightText so the link stays readable
        /// on the selection background, and the visited colour is set equal to the link colour so
        /// clicked rows look the same as unclicked ones.
        /// </summary>
        private void gridSummary_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var linkColumn = gridSummary.Columns[e.ColumnIndex] as DataGridViewLinkColumn;

            if (linkColumn != null)
            {
                var cell = (DataGridViewLinkCell)gridSummary.Rows[e.RowIndex].Cells[e.ColumnIndex];

                cell.LinkColor = cell.Selected ? System.Drawing.SystemColors.HighlightText : linkColumn.LinkColor;
                cell.VisitedLinkColor = cell.LinkColor;
            }
        }

        public void CloseForm()
        {
        }

        public void DisposeForm()
        {
        }

        /// <summary>
        /// Reports the control's own IsDisposed state.
        /// </summary>
        public bool IsFormDisposed
        {
            get
            {
                return IsDisposed;
            }
        }

        /// <summary>
        /// Always returns false.
        /// </summary>
        public bool IsSomethingDisposed()
        {
            return false;
        }

        #region ========== designer ==========

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer component container only when called from Dispose, not from the
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, adds the summary tab first with SelectedIndex 0, and wires the
        /// Selecting, Selected, CellContentClick, CellFormatting and LinkClicked handlers. Text and
        /// layout come from the form's resources. The percentage column uses the format "0.##%",
        /// which multiplies by 100 and keeps up to two decimals: 0.4567 shows as 45.67% and 0.5
        /// shows as 50%.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GASuggestionsForm));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            tabControl = new TabControl();
            tabSummary = new TabPage();
            pieChartViewer = new PieChartViewer();
            label1 = new Label();
            dgvCodes = new DataGridViewEx();
            colCode = new DataGridViewTextBoxColumn();
            colCount = new DataGridViewTextBoxColumn();
            colCodeType = new DataGridViewTextBoxColumn();
            lblReports = new Label();
            lblBreakdown = new Label();
            gridSummary = new DataGridViewEx();
            colSummaryDescription = new DataGridViewLinkColumn();
            colSummaryCount = new DataGridViewTextBoxColumn();
            colTotValidPages = new DataGridViewTextBoxColumn();
            colPercentage = new DataGridViewTextBoxColumn();
            colBitmap = new DataGridViewImageColumn();
            gridBreakDown = new DataGridViewEx();
            colValue = new DataGridViewTextBoxColumn();
            colDescription = new DataGridViewTextBoxColumn();
            tabWithGACode = new TabPage();
            suggGridWithGACode = new SuggestionGridP();
            tabMissingGACode = new TabPage();
            suggGridMissingGACode = new SuggestionGridP();
            tabRepeatedGACode = new TabPage();
            suggGridRepeatedGACode = new SuggestionGridP();
            tabMultipleGACode = new TabPage();
            suggGridMultipleGACode = new SuggestionGridP();
            tabGlobalSiteTagCode = new TabPage();
            suggGridGlobalSiteTagCode = new SuggestionGridP();
            tabOldAnalyticsJsCode = new TabPage();
            suggGridOldAnalyticsJsCode = new SuggestionGridP();
            tabOldGaJsCode = new TabPage();
            suggGridOldGaJsCode = new SuggestionGridP();
            tabHavingSynchScript = new TabPage();
            suggGridHavingSynchScript = new SuggestionGridP();
            tabHavingUrchinCode = new TabPage();
            suggGridHavingUrchinCode = new SuggestionGridP();
            tabWithGACustomVars = new TabPage();
            suggGridWithGACustomVars = new SuggestionGridP();
            tabWithGtmCode = new TabPage();
            suggGridWithGtmCode = new SuggestionGridP();
            tabWithoutGtmCode = new TabPage();
            suggGridWithoutGtmCode = new SuggestionGridP();
            tabNoGaAndNoGtm = new TabPage();
            suggGridNoGaAndNoGtm = new SuggestionGridP();
            tabBothGaAndGtm = new TabPage();
            suggGridBothGaAndGtm = new SuggestionGridP();
            lnkShowSummary = new LinkLabel();
            tabControl.SuspendLayout();
            tabSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvCodes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridBreakDown)).BeginInit();
            tabWithGACode.SuspendLayout();
            tabMissingGACode.SuspendLayout();
            tabRepeatedGACode.SuspendLayout();
            tabMultipleGACode.SuspendLayout();
            tabGlobalSiteTagCode.SuspendLayout();
            tabOldAnalyticsJsCode.SuspendLayout();
            tabOldGaJsCode.SuspendLayout();
            tabHavingSynchScript.SuspendLayout();
            tabHavingUrchinCode.SuspendLayout();
            tabWithGACustomVars.SuspendLayout();
            tabWithGtmCode.SuspendLayout();
            tabWithoutGtmCode.SuspendLayout();
            tabNoGaAndNoGtm.SuspendLayout();
            tabBothGaAndGtm.SuspendLayout();
            SuspendLayout();
            // 
            // tabControl
            // 
            resources.ApplyResources(tabControl, "tabControl");
            tabControl.Controls.Add(tabSummary);
            tabControl.Controls.Add(tabWithGACode);
            tabControl.Controls.Add(tabMissingGACode);
            tabControl.Controls.Add(tabRepeatedGACode);
            tabControl.Controls.Add(tabMultipleGACode);
            tabControl.Controls.Add(tabGlobalSiteTagCode);
            tabControl.Controls.Add(tabOldAnalyticsJsCode);
            tabControl.Controls.Add(tabOldGaJsCode);
            tabControl.Controls.Add(tabHavingSynchScript);
            tabControl.Controls.Add(tabHavingUrchinCode);
            tabControl.Controls.Add(tabWithGACustomVars);
            tabControl.Controls.Add(tabWithGtmCode);
            tabControl.Controls.Add(tabWithoutGtmCode);
            tabControl.Controls.Add(tabNoGaAndNoGtm);
            tabControl.Controls.Add(tabBothGaAndGtm);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.Selecting += new TabControlCancelEventHandler(tabControl_Selecting);
            tabControl.Selected += new TabControlEventHandler(tabControl_Selected);
            // 
            // tabSummary
            // 
            resources.ApplyResources(tabSummary, "tabSummary");
            tabSummary.Controls.Add(pieChartViewer);
            tabSummary.Controls.Add(label1);
            tabSummary.Controls.Add(dgvCodes);
            tabSummary.Controls.Add(lblReports);
            tabSummary.Controls.Add(lblBreakdown);
            tabSummary.Controls.Add(gridSummary);
            tabSummary.Controls.Add(gridBreakDown);
            tabSummary.Name = "tabSummary";
            tabSummary.UseVisualStyleBackColor = true;
            // 
            // pieChartViewer
            // 
            resources.ApplyResources(pieChartViewer, "pieChartViewer");
            pieChartViewer.BorderStyle = BorderStyle.FixedSingle;
            pieChartViewer.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            pieChartViewer.LegendPosition = LegendPositionEnum.Top;
            pieChartViewer.MinDistanceFromBorder = 0;
            pieChartViewer.Name = "pieChartViewer";
            pieChartViewer.NavigateEnabled = false;
            pieChartViewer.NormalizedDistanceFromBorder = 0.2F;
            pieChartViewer.ShowLegend = false;
            pieChartViewer.ShowTotal = false;
            pieChartViewer.Title = null;
            pieChartViewer.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            pieChartViewer.UseValues = false;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // dgvCodes
            // 
            dgvCodes.AllowUserToAddRows = false;
            dgvCodes.AllowUserToDeleteRows = false;
            dgvCodes.AllowUserToResizeRows = false;
            resources.ApplyResources(dgvCodes, "dgvCodes");
            dgvCodes.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvCodes.Columns.AddRange(new DataGridViewColumn[] {
                colCode,
                colCount,
                colCodeType});
            dgvCodes.EnableColumnsSelection = false;
            dgvCodes.MandatoryColumns = null;
            dgvCodes.MultiSelect = false;
            dgvCodes.Name = "dgvCodes";
            dgvCodes.ReadOnly = true;
            dgvCodes.RowContextMenu = null;
            dgvCodes.ShowRowNumbers = true;
            // 
            // colCode
            // 
            colCode.DataPropertyName = "Code";
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colCode.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(colCode, "colCode");
            colCode.Name = "colCode";
            colCode.ReadOnly = true;
            // 
            // colCount
            // 
            colCount.DataPropertyName = "Count";
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colCount.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(colCount, "colCount");
            colCount.Name = "colCount";
            colCount.ReadOnly = true;
            // 
            // colCodeType
            // 
            colCodeType.DataPropertyName = "CodeType";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colCodeType.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(colCodeType, "colCodeType");
            colCodeType.Name = "colCodeType";
            colCodeType.ReadOnly = true;
            // 
            // lblReports
            // 
            resources.ApplyResources(lblReports, "lblReports");
            lblReports.Name = "lblReports";
            // 
            // lblBreakdown
            // 
            resources.ApplyResources(lblBreakdown, "lblBreakdown");
            lblBreakdown.Name = "lblBreakdown";
            // 
            // gridSummary
            // 
            gridSummary.AllowUserToAddRows = false;
            gridSummary.AllowUserToDeleteRows = false;
            gridSummary.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridSummary.Columns.AddRange(new DataGridViewColumn[] {
                colSummaryDescription,
                colSummaryCount,
                colTotValidPages,
                colPercentage,
                colBitmap});
            gridSummary.EnableColumnsSelection = false;
            resources.ApplyResources(gridSummary, "gridSummary");
            gridSummary.MandatoryColumns = null;
            gridSummary.MultiSelect = false;
            gridSummary.Name = "gridSummary";
            gridSummary.ReadOnly = true;
            gridSummary.RowContextMenu = null;
            gridSummary.ShowRowNumbers = true;
            gridSummary.CellContentClick += new DataGridViewCellEventHandler(gridSummary_CellContentClick);
            gridSummary.CellFormatting += new DataGridViewCellFormattingEventHandler(gridSummary_CellFormatting);
            // 
            // colSummaryDescription
            // 
            colSummaryDescription.DataPropertyName = "Description";
            resources.ApplyResources(colSummaryDescription, "colSummaryDescription");
            colSummaryDescription.LinkBehavior = LinkBehavior.HoverUnderline;
            colSummaryDescription.Name = "colSummaryDescription";
            colSummaryDescription.ReadOnly = true;
            colSummaryDescription.Resizable = DataGridViewTriState.True;
            colSummaryDescription.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // colSummaryCount
            // 
            colSummaryCount.DataPropertyName = "Count";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colSummaryCount.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(colSummaryCount, "colSummaryCount");
            colSummaryCount.Name = "colSummaryCount";
            colSummaryCount.ReadOnly = true;
            // 
            // colTotValidPages
            // 
            colTotValidPages.DataPropertyName = "TotValidPages";
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colTotValidPages.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(colTotValidPages, "colTotValidPages");
            colTotValidPages.Name = "colTotValidPages";
            colTotValidPages.ReadOnly = true;
            // 
            // colPercentage
            // 
            colPercentage.DataPropertyName = "Percentage";
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Format = "0.##%";
            dataGridViewCellStyle6.NullValue = null;
            colPercentage.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(colPercentage, "colPercentage");
            colPercentage.Name = "colPercentage";
            colPercentage.ReadOnly = true;
            // 
            // colBitmap
            // 
            colBitmap.DataPropertyName = "Bitmap";
            resources.ApplyResources(colBitmap, "colBitmap");
            colBitmap.Name = "colBitmap";
            colBitmap.ReadOnly = true;
            // 
            // gridBreakDown
            // 
            gridBreakDown.AllowUserToAddRows = false;
            gridBreakDown.AllowUserToDeleteRows = false;
            gridBreakDown.AllowUserToResizeRows = false;
            resources.ApplyResources(gridBreakDown, "gridBreakDown");
            gridBreakDown.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridBreakDown.Columns.AddRange(new DataGridViewColumn[] {
                colValue,
                colDescription});
            gridBreakDown.EnableColumnsSelection = true;
            gridBreakDown.MandatoryColumns = null;
            gridBreakDown.MultiSelect = false;
            gridBreakDown.Name = "gridBreakDown";
            gridBreakDown.ReadOnly = true;
            gridBreakDown.RowContextMenu = null;
            gridBreakDown.RowHeadersVisible = false;
            gridBreakDown.ShowRowNumbers = false;
            // 
            // colValue
            // 
            colValue.DataPropertyName = "Value";
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleRight;
            colValue.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(colValue, "colValue");
            colValue.Name = "colValue";
            colValue.ReadOnly = true;
            // 
            // colDescription
            // 
            colDescription.DataPropertyName = "Description";
            resources.ApplyResources(colDescription, "colDescription");
            colDescription.Name = "colDescription";
            colDescription.ReadOnly = true;
            // 
            // tabWithGACode
            // 
            tabWithGACode.Controls.Add(suggGridWithGACode);
            resources.ApplyResources(tabWithGACode, "tabWithGACode");
            tabWithGACode.Name = "tabWithGACode";
            tabWithGACode.UseVisualStyleBackColor = true;
            // 
            // suggGridWithGACode
            // 
            resources.ApplyResources(suggGridWithGACode, "suggGridWithGACode");
            suggGridWithGACode.Name = "suggGridWithGACode";
            suggGridWithGACode.ShowDescription = true;
            suggGridWithGACode.ShowTitle = true;
            // 
            // tabMissingGACode
            // 
            tabMissingGACode.Controls.Add(suggGridMissingGACode);
            resources.ApplyResources(tabMissingGACode, "tabMissingGACode");
            tabMissingGACode.Name = "tabMissingGACode";
            tabMissingGACode.UseVisualStyleBackColor = true;
            // 
            // suggGridMissingGACode
            // 
            resources.ApplyResources(suggGridMissingGACode, "suggGridMissingGACode");
            suggGridMissingGACode.Name = "suggGridMissingGACode";
            suggGridMissingGACode.ShowDescription = true;
            suggGridMissingGACode.ShowTitle = true;
            // 
            // tabRepeatedGACode
            // 
            tabRepeatedGACode.Controls.Add(suggGridRepeatedGACode);
            resources.ApplyResources(tabRepeatedGACode, "tabRepeatedGACode");
            tabRepeatedGACode.Name = "tabRepeatedGACode";
            tabRepeatedGACode.UseVisualStyleBackColor = true;
            // 
            // suggGridRepeatedGACode
            // 
            resources.ApplyResources(suggGridRepeatedGACode, "suggGridRepeatedGACode");
            suggGridRepeatedGACode.Name = "suggGridRepeatedGACode";
            suggGridRepeatedGACode.ShowDescription = true;
            suggGridRepeatedGACode.ShowTitle = true;
            // 
            // tabMultipleGACode
            // 
            tabMultipleGACode.Controls.Add(suggGridMultipleGACode);
            resources.ApplyResources(tabMultipleGACode, "tabMultipleGACode");
            tabMultipleGACode.Name = "tabMultipleGACode";
            tabMultipleGACode.UseVisualStyleBackColor = true;
            // 
            // suggGridMultipleGACode
            // 
            resources.ApplyResources(suggGridMultipleGACode, "suggGridMultipleGACode");
            suggGridMultipleGACode.Name = "suggGridMultipleGACode";
            suggGridMultipleGACode.ShowDescription = true;
            suggGridMultipleGACode.ShowTitle = true;
            // 
            // tabGlobalSiteTagCode
            // 
            tabGlobalSiteTagCode.Controls.Add(suggGridGlobalSiteTagCode);
            resources.ApplyResources(tabGlobalSiteTagCode, "tabGlobalSiteTagCode");
            tabGlobalSiteTagCode.Name = "tabGlobalSiteTagCode";
            tabGlobalSiteTagCode.UseVisualStyleBackColor = true;
            // 
            // suggGridGlobalSiteTagCode
            // 
            resources.ApplyResources(suggGridGlobalSiteTagCode, "suggGridGlobalSiteTagCode");
            suggGridGlobalSiteTagCode.Name = "suggGridGlobalSiteTagCode";
            suggGridGlobalSiteTagCode.ShowDescription = true;
            suggGridGlobalSiteTagCode.ShowTitle = true;
            // 
            // tabOldAnalyticsJsCode
            // 
            tabOldAnalyticsJsCode.Controls.Add(suggGridOldAnalyticsJsCode);
            resources.ApplyResources(tabOldAnalyticsJsCode, "tabOldAnalyticsJsCode");
            tabOldAnalyticsJsCode.Name = "tabOldAnalyticsJsCode";
            tabOldAnalyticsJsCode.UseVisualStyleBackColor = true;
            // 
            // suggGridOldAnalyticsJsCode
            // 
            resources.ApplyResources(suggGridOldAnalyticsJsCode, "suggGridOldAnalyticsJsCode");
            suggGridOldAnalyticsJsCode.Name = "suggGridOldAnalyticsJsCode";
            suggGridOldAnalyticsJsCode.ShowDescription = true;
            suggGridOldAnalyticsJsCode.ShowTitle = true;
            // 
            // tabOldGaJsCode
            // 
            tabOldGaJsCode.Controls.Add(suggGridOldGaJsCode);
            resources.ApplyResources(tabOldGaJsCode, "tabOldGaJsCode");
            tabOldGaJsCode.Name = "tabOldGaJsCode";
            tabOldGaJsCode.UseVisualStyleBackColor = true;
            // 
            // suggGridOldGaJsCode
            // 
            resources.ApplyResources(suggGridOldGaJsCode, "suggGridOldGaJsCode");
            suggGridOldGaJsCode.Name = "suggGridOldGaJsCode";
            suggGridOldGaJsCode.ShowDescription = true;
            suggGridOldGaJsCode.ShowTitle = true;
            // 
            // tabHavingSynchScript
            // 
            tabHavingSynchScript.Controls.Add(suggGridHavingSynchScript);
            resources.ApplyResources(tabHavingSynchScript, "tabHavingSynchScript");
            tabHavingSynchScript.Name = "tabHavingSynchScript";
            tabHavingSynchScript.UseVisualStyleBackColor = true;
            // 
            // suggGridHavingSynchScript
            // 
            resources.ApplyResources(suggGridHavingSynchScript, "suggGridHavingSynchScript");
            suggGridHavingSynchScript.Name = "suggGridHavingSynchScript";
            suggGridHavingSynchScript.ShowDescription = true;
            suggGridHavingSynchScript.ShowTitle = true;
            // 
            // tabHavingUrchinCode
            // 
            tabHavingUrchinCode.Controls.Add(suggGridHavingUrchinCode);
            resources.ApplyResources(tabHavingUrchinCode, "tabHavingUrchinCode");
            tabHavingUrchinCode.Name = "tabHavingUrchinCode";
            tabHavingUrchinCode.UseVisualStyleBackColor = true;
            // 
            // suggGridHavingUrchinCode
            // 
            resources.ApplyResources(suggGridHavingUrchinCode, "suggGridHavingUrchinCode");
            suggGridHavingUrchinCode.Name = "suggGridHavingUrchinCode";
            suggGridHavingUrchinCode.ShowDescription = true;
            suggGridHavingUrchinCode.ShowTitle = true;
            // 
            // tabWithGACustomVars
            // 
            tabWithGACustomVars.Controls.Add(suggGridWithGACustomVars);
            resources.ApplyResources(tabWithGACustomVars, "tabWithGACustomVars");
            tabWithGACustomVars.Name = "tabWithGACustomVars";
            tabWithGACustomVars.UseVisualStyleBackColor = true;
            // 
            // suggGridWithGACustomVars
            // 
            resources.ApplyResources(suggGridWithGACustomVars, "suggGridWithGACustomVars");
            suggGridWithGACustomVars.Name = "suggGridWithGACustomVars";
            suggGridWithGACustomVars.ShowDescription = true;
            suggGridWithGACustomVars.ShowTitle = true;
            // 
            // tabWithGtmCode
            // 
            tabWithGtmCode.Controls.Add(suggGridWithGtmCode);
            resources.ApplyResources(tabWithGtmCode, "tabWithGtmCode");
            tabWithGtmCode.Name = "tabWithGtmCode";
            tabWithGtmCode.UseVisualStyleBackColor = true;
            // 
            // suggGridWithGtmCode
            // 
            resources.ApplyResources(suggGridWithGtmCode, "suggGridWithGtmCode");
            suggGridWithGtmCode.Name = "suggGridWithGtmCode";
            suggGridWithGtmCode.ShowDescription = true;
            suggGridWithGtmCode.ShowTitle = true;
            // 
            // tabWithoutGtmCode
            // 
            tabWithoutGtmCode.Controls.Add(suggGridWithoutGtmCode);
            resources.ApplyResources(tabWithoutGtmCode, "tabWithoutGtmCode");
            tabWithoutGtmCode.Name = "tabWithoutGtmCode";
            tabWithoutGtmCode.UseVisualStyleBackColor = true;
            // 
            // suggGridWithoutGtmCode
            // 
            resources.ApplyResources(suggGridWithoutGtmCode, "suggGridWithoutGtmCode");
            suggGridWithoutGtmCode.Name = "suggGridWithoutGtmCode";
            suggGridWithoutGtmCode.ShowDescription = true;
            suggGridWithoutGtmCode.ShowTitle = true;
            // 
            // tabNoGaAndNoGtm
            // 
            tabNoGaAndNoGtm.Controls.Add(suggGridNoGaAndNoGtm);
            resources.ApplyResources(tabNoGaAndNoGtm, "tabNoGaAndNoGtm");
            tabNoGaAndNoGtm.Name = "tabNoGaAndNoGtm";
            tabNoGaAndNoGtm.UseVisualStyleBackColor = true;
            // 
            // suggGridNoGaAndNoGtm
            // 
            resources.ApplyResources(suggGridNoGaAndNoGtm, "suggGridNoGaAndNoGtm");
            suggGridNoGaAndNoGtm.Name = "suggGridNoGaAndNoGtm";
            suggGridNoGaAndNoGtm.ShowDescription = true;
            suggGridNoGaAndNoGtm.ShowTitle = true;
            // 
            // tabBothGaAndGtm
            // 
            tabBothGaAndGtm.Controls.Add(suggGridBothGaAndGtm);
            resources.ApplyResources(tabBothGaAndGtm, "tabBothGaAndGtm");
            tabBothGaAndGtm.Name = "tabBothGaAndGtm";
            tabBothGaAndGtm.UseVisualStyleBackColor = true;
            // 
            // suggGridBothGaAndGtm
            // 
            resources.ApplyResources(suggGridBothGaAndGtm, "suggGridBothGaAndGtm");
            suggGridBothGaAndGtm.Name = "suggGridBothGaAndGtm";
            suggGridBothGaAndGtm.ShowDescription = true;
            suggGridBothGaAndGtm.ShowTitle = true;
            // 
            // lnkShowSummary
            // 
            resources.ApplyResources(lnkShowSummary, "lnkShowSummary");
            lnkShowSummary.Name = "lnkShowSummary";
            lnkShowSummary.TabStop = true;
            lnkShowSummary.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkShowSummary_LinkClicked);
            // 
            // GASuggestionsForm
            // 
            AutoHideBottomPanes = true;
            AutoHideRightPanes = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lnkShowSummary);
            Controls.Add(tabControl);
            Name = "GASuggestionsForm";
            Controls.SetChildIndex(tabControl, 0);
            Controls.SetChildIndex(lnkShowSummary, 0);
            tabControl.ResumeLayout(false);
            tabSummary.ResumeLayout(false);
            tabSummary.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvCodes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridBreakDown)).EndInit();
            tabWithGACode.ResumeLayout(false);
            tabMissingGACode.ResumeLayout(false);
            tabRepeatedGACode.ResumeLayout(false);
            tabMultipleGACode.ResumeLayout(false);
            tabGlobalSiteTagCode.ResumeLayout(false);
            tabOldAnalyticsJsCode.ResumeLayout(false);
            tabOldGaJsCode.ResumeLayout(false);
            tabHavingSynchScript.ResumeLayout(false);
            tabHavingUrchinCode.ResumeLayout(false);
            tabWithGACustomVars.ResumeLayout(false);
            tabWithGtmCode.ResumeLayout(false);
            tabWithoutGtmCode.ResumeLayout(false);
            tabNoGaAndNoGtm.ResumeLayout(false);
            tabBothGaAndGtm.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Designer-created controls; each suggestion tab page holds exactly one SuggestionGridP,
        /// and GetTabPage and the getters above rely on these pairings.
        /// </summary>
        private TabControl tabControl;
        private TabPage tabSummary;
        private TabPage tabMissingGACode;
        private TabPage tabRepeatedGACode;
        private TabPage tabMultipleGACode;
        private TabPage tabHavingSynchScript;
        private TabPage tabWithGACustomVars;
        private TabPage tabHavingUrchinCode;
        private LinkLabel lnkShowSummary;
        private Label lblReports;
        private Label lblBreakdown;
        private DataGridViewEx gridSummary;
        private DataGridViewEx gridBreakDown;
        private DataGridViewTextBoxColumn colValue;
        private DataGridViewTextBoxColumn colDescription;
        private SuggestionGridP suggGridMissingGACode;
        private SuggestionGridP suggGridRepeatedGACode;
        private SuggestionGridP suggGridMultipleGACode;
        private SuggestionGridP suggGridHavingSynchScript;
        private SuggestionGridP suggGridWithGACustomVars;
        private SuggestionGridP suggGridHavingUrchinCode;
        private Label label1;
        private DataGridViewEx dgvCodes;
        private TabPage tabNoGaAndNoGtm;
        private TabPage tabBothGaAndGtm;
        private SuggestionGridP suggGridNoGaAndNoGtm;
        private SuggestionGridP suggGridBothGaAndGtm;
        private DataGridViewTextBoxColumn colCode;
        private DataGridViewTextBoxColumn colCount;
        private DataGridViewTextBoxColumn colCodeType;
        private DataGridViewLinkColumn colSummaryDescription;
        private DataGridViewTextBoxColumn colSummaryCount;
        private DataGridViewTextBoxColumn colTotValidPages;
        private DataGridViewTextBoxColumn colPercentage;
        private DataGridViewImageColumn colBitmap;
        /// <summary>
        /// Shown on the summary tab; GraphBreakDown makes it visible and fills it.
        /// </summary>
        private PieChartViewer pieChartViewer;
        private TabPage tabWithGACode;
        private SuggestionGridP suggGridWithGACode;
        private TabPage tabWithGtmCode;
        private SuggestionGridP suggGridWithGtmCode;
        private TabPage tabWithoutGtmCode;
        private SuggestionGridP suggGridWithoutGtmCode;
        private TabPage tabOldGaJsCode;
        private SuggestionGridP suggGridOldGaJsCode;
        private TabPage tabOldAnalyticsJsCode;
        private SuggestionGridP suggGridOldAnalyticsJsCode;
        private TabPage tabGlobalSiteTagCode;
        private SuggestionGridP suggGridGlobalSiteTagCode;

        #endregion designer
    }
}
