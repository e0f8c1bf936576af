/*
 * A Windows Forms control that acts as the view for a GwtSearchAnalyticsSettingsPanelController,
 * which the constructor creates and hands this control to. User events such as choosing a date
 * preset, a property, dates, reload or sign-out are forwarded to the controller. The controller
 * reads and writes the combo boxes, date pickers and grid through the
 * IGwtSearchAnalyticsSettingsPanelView members, and fills their data sources. Errors are shown
 * with one ErrorProvider. Query filters are edited in a DataGridView bound through a BindingSource
 * to the controller's Filters list. Callbacks that can arrive from other threads are posted back
 * through a SynchronizationContext captured at construction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BrameVel.BL.GWT;
using log4net;
using static BrameVel.BL.GWT.SearchAnalyticsCriteria;
using BrameVel.WinFormGui.Helpers;
using Button = System.Windows.Forms.Button;
using System.Drawing;
using BrameVel.WinFormGui.Forms;

namespace BrameVel.WinFormGui.Controls
{
    /// <summary>
    /// Control "Criteria" all Google Search Console Search Analytics query item
    /// </summary>
    public class GwtSearchAnalyticsSettingsPanel : UserControl, IGwtSearchAnalyticsSettingsPanelView
    {
        /// <summary>
        /// Both icons are static and shared by every instance; grid_CellFormatting picks one per
        /// row.
        /// </summary>
        private static readonly Image imgDeleteQueryEnabled = Images.ImgResources.delete_16x;

        private static readonly Image imgDeleteQueryDisabled = Images.ImgResources.delete_16x_Disabled;

        /// <summary>
        /// Created once in the constructor; every handler and view member below delegates to it.
        /// </summary>
        private GwtSearchAnalyticsSettingsPanelController controller;
        /// <summary>
        /// The context of the constructing thread; SafeOnGSitesLoaded and RaiseApplicationException
        /// post through it so controller callbacks run on that thread.
        /// </summary>
        private System.Threading.SynchronizationContext syncCtx;

        private Label lblCountry;
        private ComboBox cmbCountry;
        private Label lblDevice;
        private ComboBox cmbDevice;
        private Label lblSearchType;
        private ComboBox cmbSearchType;
        private Label lblEndDate;
        private Label lblStartDate;
        private Label lblProperty;
        private ComboBox cmbProperty;
        private DateTimePicker dtpEndDate;
        private DateTimePicker dtpStartDate;
        private ErrorProvider errorProvider;
        private Label lblQuery;
        private DataGridView grid;
        private BindingSource queryBindingSource;
        private Label lblDateRange;
        private ComboBox cmbDateRange;
        private Panel pnlDateRange;
        private DataGridViewComboBoxColumn colOperator;
        private DataGridViewTextBoxColumn colValue;
        private DataGridViewImageColumn colDelete;
        private Button btnReloadGSites;
        private GwtAccountSwitcher accountSwitcher;
        private Button btnInvalidateOAuth2Session;

        /// <summary>
        /// can be false when the control populates its combo controls
        /// at this moment no event should activate code.
        /// </summary>
        private bool processEvents = true;

        /// <summary>
        /// Owns the ErrorProvider and BindingSource created in InitializeComponent, so Dispose
        /// releases them.
        /// </summary>
        private IContainer components = null;
        
        /// <summary>
        /// ctor
        /// </summary>
        public GwtSearchAnalyticsSettingsPanel()
        {
            // When no context is installed yet, for example before the message loop starts, a
            // WindowsFormsSynchronizationContext is made on this thread so posts still have a
            // target.
            syncCtx = System.Threading.SynchronizationContext.Current;
            if (syncCtx == null)
            {
                syncCtx = new System.Windows.Forms.WindowsFormsSynchronizationContext();
            }

            InitializeComponent();
            
            // Created after InitializeComponent, so the controller receives a view whose controls
            // already exist.
            controller = new GwtSearchAnalyticsSettingsPanelController(this);
        }

        private void cmbDateRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SetDateRangeDataSource clears processEvents while binding, so the selection made by
            // binding does not push a preset into the pickers.
            if (!processEvents) return;
            EnumDateRange dateRange = cmbDateRange.GetSelectedValue<EnumDateRange>();
            controller.SetDateRangeInUI(dateRange);
        }

        /// <summary>
        /// All errors are cleared first, then the property is checked, then the dates. The first
        /// failure shows a single error and returns DialogResult.None, which keeps a dialog open;
        /// for example a start one day after the end returns None with the date error shown.
        /// </summary>
        public DialogResult ValidateAll()
        {
            errorProvider.Clear();
            if (cmbProperty.Items.Count == 0 || cmbProperty.SelectedIndex == -1)
            {
                controller.SetValidationErrorOnProperty();
                return DialogResult.None;
            }
            var start = dtpStartDate.Value;
            var end = dtpEndDate.Value;
            if (start > end)
            {
                // The end date goes to the controller, which decides the message and calls
                // SetValidationErrorOnDates for the picker it marks.
                controller.SetValidationErrorOnDates(end);
                return DialogResult.None;
            }
            return DialogResult.OK;
        }

        private void cmbProperty_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The check runs again on every change, so the icon comes back whenever the selection
            // falls to -1, for example when the list is emptied.
            errorProvider.SetError(cmbProperty, string.Empty);
            errorProvider.Clear();
            if (cmbProperty.Items.Count == 0 || cmbProperty.SelectedIndex == -1)
            {
                controller.SetValidationErrorOnProperty();
            }
        }

        private void dtpStartDate_ValueChanged(object sender, EventArgs e)
        {
            // Both pickers are cleared because the controller may mark either one; ValidateDates
            // then sets the error again if the range is still inverted.
            errorProvider.SetError(dtpEndDate, string.Empty);
            errorProvider.SetError(dtpStartDate, string.Empty);
            controller.ValidateDates();
        }

        private void dtpEndDate_ValueChanged(object sender, EventArgs e)
        {
            errorProvider.SetError(dtpEndDate, string.Empty);
            errorProvider.SetError(dtpStartDate, string.Empty);
            controller.ValidateDates();
        }

        public void SetValidationErrorOnProperty(string errMsg)
        {
            // A padding of -30 pixels draws the icon inside the combo's bounds instead of beside
            // it.
            errorProvider.SetIconPadding(cmbProperty, -30);
            errorProvider.SetError(cmbProperty, errMsg);
        }

        public void SetValidationErrorOnDates(bool comboEnd, string errMsg)
        {
            // With comboEnd true the end picker gets the error; otherwise the start picker gets
            // it.
            DateTimePicker combo = comboEnd ? dtpEndDate : dtpStartDate;
            errorProvider.SetIconPadding(combo, -30);
            errorProvider.SetError(combo, errMsg);
        }

        private void queryBindingSource_AddingNew(object sender, AddingNewEventArgs e)
        {
            // Rows added through the grid's blank row start as a query-dimension filter with the
            // contains operator, so the operator cell has a value from the start.
            Filter query = new Filter()
            {
                Dimension = EnumDimension.query
                ,
                Operator = EnumOperator.contains
            };
            e.NewObject = query;
        }

        private void grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report -1 for the row or column and are ignored.
            if (e.ColumnIndex == -1 || e.RowIndex == -1) return;
            if (e.ColumnIndex == colOperator.Index)
            {
                // open combo box drop down menu.
                ComboBox combo = grid.EditingControl as ComboBox;
                if (combo != null)
                {
                    combo.DroppedDown = true;
                }
            }
            else if (e.ColumnIndex == colDelete.Index)
            {
                // EndEdit commits the pending edit before the row goes. The blank new row is
                // skipped, because DataGridView refuses to remove its uncommitted new row.
                grid.EndEdit();
                var cells = grid.Rows[e.RowIndex];
                if (!cells.IsNewRow)
                {
                    grid.Rows.RemoveAt(e.RowIndex);
                }
            }
        }

        private void grid_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            var row = grid.Rows[e.RowIndex];
            // The blank new row holds no filter yet, so leaving it untouched is allowed.
            if (row.IsNewRow) return;
            var cell = row.Cells[this.colValue.Index];
            // A blank expression cancels validation, which keeps the user on that row until it is
            // filled; the row error text is cleared again in grid_CellEndEdit.
            if (cell.Value == null || string.IsNullOrWhiteSpace(cell.Value.ToString()))
            {
                grid.Rows[e.RowIndex].ErrorText = Resources.Strings.GwtSearchAnalyticsValidationEmtpyQuery;
                e.Cancel = true;
            }
        }

        private void grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Cleared after each cell edit; grid_RowValidating sets it again if the value is still
            // blank.
            grid.Rows[e.RowIndex].ErrorText = string.Empty;
        }

        private void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            if (e.ColumnIndex == colDelete.Index)
            {
                // The blank new row shows the disabled icon, matching grid_CellClick, which never
                // deletes it.
                if (grid.Rows[e.RowIndex].IsNewRow)
                    e.Value = imgDeleteQueryDisabled;
                else
                    e.Value = imgDeleteQueryEnabled;
            }
        }

        private void btnReloadGSites_Click(object sender, EventArgs e)
        {
            // The click handler does not await this call, so the UI stays responsive while sites
            // load.
            controller.LoadGSitesAsync();
        }

        private void GwtSearchAnalyticsSettingsPanel_Load(object sender, EventArgs e)
        {
        }

        #region *** IGwtSearchAnalyticsSettingsPanelView interface ***

        public bool EnableControl
        {
            get { return this.Enabled; }
            set { this.Enabled = value; }
        }

        public void SafeOnGSitesLoaded(List<GSite> gSites)
        {
            // Posting instead of calling directly makes OnGSitesLoaded run on the captured
            // context's thread even when this is called from a worker thread.
            syncCtx.SafePost((_) => controller.OnGSitesLoaded(gSites), null);
        }

        public void RaiseApplicationException(ApplicationException appExc)
        {
            // Same marshalling as SafeOnGSitesLoaded, so the controller handles loading errors on
            // the UI thread.
            syncCtx.SafePost((_) =>
            {
                controller.OnErrorLoadingGSites(appExc);
            }, null);
        }

        public string ComboPropertyText
        {
            get { return cmbProperty.Text; }
            set { cmbProperty.Text = value; }
        }

        public string ComboPropertyDisplayMember
        {
            get { return cmbProperty.DisplayMember; }
            set { cmbProperty.DisplayMember = value; }
        }

        public string ComboPropertyValueMember
        {
            get { return cmbProperty.ValueMember; }
            set { cmbProperty.ValueMember = value; }
        }

        public object ComboPropertyDataSource
        {
            get { return cmbProperty.DataSource; }
            set { cmbProperty.DataSource = value; }
        }

        public DateTime StartDateValue
        {
            get { return dtpStartDate.Value; }
            set { dtpStartDate.Value = value; }
        }

        public DateTime StartDateMaxDate
        {
            get { return dtpStartDate.MaxDate; }
            set { dtpStartDate.MaxDate = value; }
        }

        public DateTime StartDateMinDate
        {
            get { return dtpStartDate.MinDate; }
            set { dtpStartDate.MinDate = value; }
        }

        public DateTime EndDateValue
        {
            get { return dtpEndDate.Value; }
            set { dtpEndDate.Value = value; }
        }

        public DateTime EndDateMaxDate
        {
            get { return dtpEndDate.MaxDate; }
            set { dtpEndDate.MaxDate = value; }
        }

        public DateTime EndDateMinDate
        {
            get { return dtpEndDate.MinDate; }
            set { dtpEndDate.MinDate = value; }
        }

        public int ComboPropertyItemsCount
        {
            get
            {
                return cmbProperty.Items.Count;
            }
        }

        public int ComboPropertySelectedIndex
        {
            get
            {
                return cmbProperty.SelectedIndex;
            }
            // Setting SelectedIndex raises SelectedIndexChanged, so a value of -1 also runs the
            // property check in cmbProperty_SelectedIndexChanged.
            set
            {
                cmbProperty.SelectedIndex = value;
            }
        }

        public void ComboPropertyResetText()
        {
            cmbProperty.ResetText();
        }

        public int ComboSearchTypeSelectedIndex
        {
            get
            {
                return cmbSearchType.SelectedIndex;
            }
            set
            {
                cmbSearchType.SelectedIndex = value;
            }
        }

        public int ComboDateRangeSelectedIndex
        {
            get
            {
                return cmbDateRange.SelectedIndex;
            }
            // Setting this raises cmbDateRange_SelectedIndexChanged and so SetDateRangeInUI,
            // unless processEvents is false at that moment.
            set
            {
                cmbDateRange.SelectedIndex = value;
            }
        }

        public int ComboDeviceSelectedIndex
        {
            get
            {
                return cmbDevice.SelectedIndex;
            }
            set
            {
                cmbDevice.SelectedIndex = value;
            }
        }

        public int ComboCountrySelectedIndex
        {
            get
            {
                return cmbCountry.SelectedIndex;
            }
            set
            {
                cmbCountry.SelectedIndex = value;
            }
        }

        public string ComboCountryDisplayMember
        {
            get { return cmbCountry.DisplayMember; }
            set { cmbCountry.DisplayMember = value; }
        }

        public object ComboCountryDataSource
        {
            get { return cmbCountry.DataSource; }
            set { cmbCountry.DataSource = value; }
        }


        public GwtSearchAnalyticsSettingsPanelController.UrlDescr GetComboPropertyItemAt(int index)
        {
            // The items are cast to UrlDescr; an index outside 0 to Items.Count - 1 makes Items
            // throw ArgumentOutOfRangeException.
            return (GwtSearchAnalyticsSettingsPanelController.UrlDescr)cmbProperty.Items[index];
        }

        public ISO3166CountryDescriptor GetComboCountryItemAt(int index)
        {
            // The items are cast to ISO3166CountryDescriptor, with the same index range as the
            // property combo.
            return (ISO3166CountryDescriptor)cmbCountry.Items[index];
        }

        public bool DateRangeEnabled
        {
            // The panel holds both pickers and their labels, so one flag enables or disables all
            // of them.
            get { return pnlDateRange.Enabled; }
            set { pnlDateRange.Enabled = value; }
        }

        public void ClearValidationError()
        {
            errorProvider.Clear();
        }

        public EnumDateRange GetEnumDateRange()
        {
            return cmbDateRange.GetSelectedValue<EnumDateRange>();
        }

        public EnumSearchType GetEnumSearchType()
        {
            return cmbSearchType.GetSelectedValue<EnumSearchType>();
        }

        public EnumDevice GetEnumDevice()
        {
            return cmbDevice.GetSelectedValue<EnumDevice>();
        }

        public void SetDateRangeDataSource()
        {
            // Binding selects the first item and raises SelectedIndexChanged; clearing the flag
            // keeps that event from reaching the controller.
            processEvents = false;
            cmbDateRange.SetDataSource<EnumDateRange>();
            processEvents = true;
        }

        public void SetDeviceDataSource()
        {
            cmbDevice.SetDataSource<EnumDevice>();
        }

        public void SetSearchTypeDataSource()
        {
            cmbSearchType.SetDataSource<EnumSearchType>();
        }

        public void SetOperatorDataSource()
        {
            colOperator.SetDataSource<EnumOperator>();
        }

        public void BindGrid()
        {
            // When an operator cell's value is null, EnumOperator.undefined is written back to the
            // Filter instead.
            colOperator.DefaultCellStyle.DataSourceNullValue = EnumOperator.undefined;
            // The grid edits controller.Filters in place through the BindingSource. Turning off
            // AutoGenerateColumns keeps only the three designed columns, bound by DataPropertyName
            // to Operator and Expression.
            queryBindingSource.DataSource = controller.Filters;
            grid.AutoGenerateColumns = false;
            grid.DataSource = queryBindingSource;
        }


        /// <summary>
        /// Hidden from designer serialization, so no value is written into InitializeComponent; the
        /// value lives in the controller.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WebmasterToolsService GscService
        {
            get { return controller.GscService; }
            set { controller.GscService = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string PreferredSiteProperty
        {
            get { return controller.PreferredSiteProperty; }
            set { controller.PreferredSiteProperty = value; }
        }


        public void SetLatestCriteria(SearchAnalyticsCriteria latestCriteria)
        {
            controller.SetLatestCriteria(latestCriteria);
        }

        public SearchAnalyticsCriteria Criteria
        {
            get { return controller.Criteria; }
        }

        #endregion

        /// <summary>
        /// The service is invalidated first, then the site list is emptied through the same posted
        /// path as a normal load, then the sign-out is awaited. Because the handler is async void,
        /// an exception there is raised on the UI context.
        /// </summary>
        private async void btnInvalidateOAuth2Session_Click(object sender, EventArgs e)
        {
            controller.GscService.InvalidateGSCService();
            ((IGwtSearchAnalyticsSettingsPanelView)this).SafeOnGSitesLoaded(new List<GSite>());
            await FrameworkForms.Options.GAPIIntegrationFormController.InvalidateOAuth2Session(this);
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container's components are disposed here; child controls are
            // disposed by base.Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and applies localized resources. It also wires the
        /// event handlers above, including the grid's handlers and the BindingSource's AddingNew.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GwtSearchAnalyticsSettingsPanel));
            lblCountry = new Label();
            cmbCountry = new ComboBox();
            lblDevice = new Label();
            cmbDevice = new ComboBox();
            lblSearchType = new Label();
            cmbSearchType = new ComboBox();
            lblEndDate = new Label();
            lblStartDate = new Label();
            lblProperty = new Label();
            cmbProperty = new ComboBox();
            dtpEndDate = new DateTimePicker();
            dtpStartDate = new DateTimePicker();
            errorProvider = new ErrorProvider(components);
            grid = new DataGridView();
            colOperator = new DataGridViewComboBoxColumn();
            colValue = new DataGridViewTextBoxColumn();
            colDelete = new DataGridViewImageColumn();
            lblQuery = new Label();
            queryBindingSource = new BindingSource(components);
            pnlDateRange = new Panel();
            lblDateRange = new Label();
            cmbDateRange = new ComboBox();
            btnReloadGSites = new Button();
            accountSwitcher = new GwtAccountSwitcher();
            btnInvalidateOAuth2Session = new Button();
            ((ISupportInitialize)errorProvider).BeginInit();
            ((ISupportInitialize)grid).BeginInit();
            ((ISupportInitialize)queryBindingSource).BeginInit();
            pnlDateRange.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCountry
            // 
            resources.ApplyResources(lblCountry, "lblCountry");
            lblCountry.Name = "lblCountry";
            // 
            // cmbCountry
            // 
            cmbCountry.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCountry.FormattingEnabled = true;
            resources.ApplyResources(cmbCountry, "cmbCountry");
            cmbCountry.Name = "cmbCountry";
            // 
            // lblDevice
            // 
            resources.ApplyResources(lblDevice, "lblDevice");
            lblDevice.Name = "lblDevice";
            // 
            // cmbDevice
            // 
            cmbDevice.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDevice.FormattingEnabled = true;
            resources.ApplyResources(cmbDevice, "cmbDevice");
            cmbDevice.Name = "cmbDevice";
            // 
            // lblSearchType
            // 
            resources.ApplyResources(lblSearchType, "lblSearchType");
            lblSearchType.Name = "lblSearchType";
            // 
            // cmbSearchType
            // 
            cmbSearchType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSearchType.FormattingEnabled = true;
            resources.ApplyResources(cmbSearchType, "cmbSearchType");
            cmbSearchType.Name = "cmbSearchType";
            // 
            // lblEndDate
            // 
            resources.ApplyResources(lblEndDate, "lblEndDate");
            lblEndDate.Name = "lblEndDate";
            // 
            // lblStartDate
            // 
            resources.ApplyResources(lblStartDate, "lblStartDate");
            lblStartDate.Name = "lblStartDate";
            // 
            // lblProperty
            // 
            resources.ApplyResources(lblProperty, "lblProperty");
            lblProperty.Name = "lblProperty";
            // 
            // cmbProperty
            // 
            cmbProperty.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cmbProperty.AutoCompleteSource = AutoCompleteSource.ListItems;
            cmbProperty.FormattingEnabled = true;
            resources.ApplyResources(cmbProperty, "cmbProperty");
            cmbProperty.Name = "cmbProperty";
            cmbProperty.SelectedIndexChanged += new EventHandler(cmbProperty_SelectedIndexChanged);
            // 
            // dtpEndDate
            // 
            resources.ApplyResources(dtpEndDate, "dtpEndDate");
            dtpEndDate.Name = "dtpEndDate";
            dtpEndDate.ValueChanged += new EventHandler(dtpEndDate_ValueChanged);
            // 
            // dtpStartDate
            // 
            resources.ApplyResources(dtpStartDate, "dtpStartDate");
            dtpStartDate.Name = "dtpStartDate";
            dtpStartDate.ValueChanged += new EventHandler(dtpStartDate_ValueChanged);
            // 
            // errorProvider
            // 
            errorProvider.ContainerControl = this;
            // 
            // grid
            // 
            grid.AllowUserToResizeRows = false;
            resources.ApplyResources(grid, "grid");
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grid.Columns.AddRange(new DataGridViewColumn[] { colOperator, colValue, colDelete });
            grid.EditMode = DataGridViewEditMode.EditOnEnter;
            grid.MultiSelect = false;
            grid.Name = "grid";
            grid.CellClick += new DataGridViewCellEventHandler(grid_CellClick);
            grid.CellEndEdit += new DataGridViewCellEventHandler(grid_CellEndEdit);
            grid.CellFormatting += new DataGridViewCellFormattingEventHandler(grid_CellFormatting);
            grid.RowValidating += new DataGridViewCellCancelEventHandler(grid_RowValidating);
            // 
            // colOperator
            // 
            colOperator.DataPropertyName = "Operator";
            colOperator.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            resources.ApplyResources(colOperator, "colOperator");
            colOperator.Name = "colOperator";
            // 
            // colValue
            // 
            colValue.DataPropertyName = "Expression";
            resources.ApplyResources(colValue, "colValue");
            colValue.Name = "colValue";
            // 
            // colDelete
            // 
            resources.ApplyResources(colDelete, "colDelete");
            colDelete.Name = "colDelete";
            // 
            // lblQuery
            // 
            resources.ApplyResources(lblQuery, "lblQuery");
            lblQuery.Name = "lblQuery";
            // 
            // queryBindingSource
            // 
            queryBindingSource.DataSource = typeof(Filter);
            queryBindingSource.AddingNew += new AddingNewEventHandler(queryBindingSource_AddingNew);
            // 
            // pnlDateRange
            // 
            pnlDateRange.Controls.Add(dtpEndDate);
            pnlDateRange.Controls.Add(dtpStartDate);
            pnlDateRange.Controls.Add(lblStartDate);
            pnlDateRange.Controls.Add(lblEndDate);
            resources.ApplyResources(pnlDateRange, "pnlDateRange");
            pnlDateRange.Name = "pnlDateRange";
            // 
            // lblDateRange
            // 
            resources.ApplyResources(lblDateRange, "lblDateRange");
            lblDateRange.Name = "lblDateRange";
            // 
            // cmbDateRange
            // 
            cmbDateRange.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDateRange.FormattingEnabled = true;
            resources.ApplyResources(cmbDateRange, "cmbDateRange");
            cmbDateRange.Name = "cmbDateRange";
            cmbDateRange.SelectedIndexChanged += new EventHandler(cmbDateRange_SelectedIndexChanged);
            // 
            // btnReloadGSites
            // 
            btnReloadGSites.Image = Images.ImgResources._112_RefreshArrow_Gray_16x16_72;
            resources.ApplyResources(btnReloadGSites, "btnReloadGSites");
            btnReloadGSites.Name = "btnReloadGSites";
            btnReloadGSites.UseVisualStyleBackColor = true;
            btnReloadGSites.Click += new EventHandler(btnReloadGSites_Click);
            // 
            // accountSwitcher
            // 
            resources.ApplyResources(accountSwitcher, "accountSwitcher");
            accountSwitcher.Name = "accountSwitcher";
            // 
            // btnInvalidateOAuth2Session
            // 
            resources.ApplyResources(btnInvalidateOAuth2Session, "btnInvalidateOAuth2Session");
            btnInvalidateOAuth2Session.Name = "btnInvalidateOAuth2Session";
            btnInvalidateOAuth2Session.UseVisualStyleBackColor = true;
            btnInvalidateOAuth2Session.Click += new EventHandler(btnInvalidateOAuth2Session_Click);
            // 
            // GwtSearchAnalyticsSettingsPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(btnInvalidateOAuth2Session);
            this.Controls.Add(accountSwitcher);
            this.Controls.Add(btnReloadGSites);
            this.Controls.Add(lblDateRange);
            this.Controls.Add(cmbDateRange);
            this.Controls.Add(pnlDateRange);
            this.Controls.Add(lblQuery);
            this.Controls.Add(grid);
            this.Controls.Add(lblCountry);
            this.Controls.Add(cmbCountry);
            this.Controls.Add(lblDevice);
            this.Controls.Add(cmbDevice);
            this.Controls.Add(lblSearchType);
            this.Controls.Add(cmbSearchType);
            this.Controls.Add(lblProperty);
            this.Controls.Add(cmbProperty);
            this.Name = "GwtSearchAnalyticsSettingsPanel";
            this.Load += new EventHandler(GwtSearchAnalyticsSettingsPanel_Load);
            ((ISupportInitialize)errorProvider).EndInit();
            ((ISupportInitialize)grid).EndInit();
            ((ISupportInitialize)queryBindingSource).EndInit();
            pnlDateRange.ResumeLayout(false);
            pnlDateRange.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
