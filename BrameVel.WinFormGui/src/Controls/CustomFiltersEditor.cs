/*
 * A user control that lists the criteria rows of one custom filter in a read-only grid and edits
 * the selected row through a panel with two combo boxes, a text box and a check box. It creates
 * its controller in the constructor, passing itself as the view, and forwards nearly every user
 * event to it. The controller then reads and writes the controls through the view members below.
 * BindIt is the entry point: it hands the filter to the controller and points the binding source,
 * and so the grid, at the filter's expression list. Selecting a row loads it into the edit
 * controls and disables the editor panel; this file only re-enables the panel through the
 * PnlEditorEnabled setter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using BrameVel.BL;
using BrameVel.Spider.DB;
using BrameVel.Spider.DB.Entities;
using Filters = BrameVel.BL.Filters;

namespace BrameVel.WinFormGui.Controls
{
	public class CustomFiltersEditor : UserControl, ICustomFiltersEditorView
	{
		/// <summary>
		/// Created once in the constructor with this control as its view and never replaced, so
		/// every handler here talks to the same controller.
		/// </summary>
		private CustomFiltersEditorController controller;

		/// <summary>
		/// False until OnLoad finishes and set false again at the start of Dispose; only the two
		/// combo-box SelectedIndexChanged handlers check it, so selection changes raised during
		/// setup or teardown do not reach the controller.
		/// </summary>
		public bool processEvents { get; set; }

		/// <summary>
		/// Matches BindIt's signature so a call from a non-UI thread can be marshalled back through
		/// Invoke.
		/// </summary>
		private delegate void BindItDelegate(CustomFilter customFilter);

		public CustomFiltersEditorController Controller
		{
			get
			{
				return controller;
			}
		}

		#region " Constructor "

		/// <summary>
		/// Constructor - Loads the edit list view for a specific Collection of CustomFilters      
		/// </summary>
		public CustomFiltersEditor()
		{
			InitializeComponent();

			this.controller = new CustomFiltersEditorController(this);

			// These two grid handlers are attached here rather than in InitializeComponent, and
			// Dispose detaches exactly these two.
			this.dgvCriteria.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCriteria_RowEnter);
			this.dgvCriteria.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvCriteria_CellFormatting);

			// Each label and its input control route to the same help call, so clicking either one
			// shows help for that field.
			this.lblOperator.Click += delegate { controller.VSSHELP_Operator_Click(); };
			this.lblProperty.Click += delegate { controller.VSSHELP_Property_Click(); };
			this.lblValue.Click += delegate { controller.VSSHELP_Value_Click(); };
			this.txtValue.Click += delegate { controller.VSSHELP_Value_Click(); };
			this.cmbProperty.Click += delegate { controller.VSSHELP_Property_Click(); };
			this.cmbOperator.Click += delegate { controller.VSSHELP_Operator_Click(); };
			this.chkCaseSensitive.Click += delegate { controller.VSSHELP_CaseSensitive_Click(); };
		}

        #endregion

        #region " Methods "

        /// <summary>
        /// Casts the combo item at the given index; an index outside the item count throws, as does
        /// an item of another type.
        /// </summary>
        public Helpers.EnumViewModel<QuerableProperty> GetPropertyAt(int index)
		{
			return (Helpers.EnumViewModel<QuerableProperty>)cmbProperty.Items[index];
		}

		/// <summary>Rebinds the properties of the UserControl to the specified CustomFilter</summary>
		/// <param name="customFilter">The CustomFilter to bind to.</param>
		public void BindIt(CustomFilter customFilter)
		{
			// Off the UI thread the call re-enters itself through a synchronous Invoke and then
			// returns, so the body below only ever runs on the UI thread.
			if (this.InvokeRequired)
			{
				BindItDelegate b = BindIt;
				Invoke(b, new object[] { customFilter });
				return;
			}

			// Clearing the current row first means the RowEnter raised by rebinding does not
			// compare equal to a row from the previous filter, so the new first row is loaded into
			// the edit controls.
			this.controller.SetCurExprRow(null);
			this.SuspendLayout();
			this.controller.SetCustomFilter(customFilter);
			// A null filter unbinds the grid, leaving it empty.
			this.expressionRowBindingSource.DataSource = customFilter == null ? null : customFilter.ExpressionList;
			this.ResumeLayout();
		}
		
		/// <summary>
		/// Returns null when the grid has no data source or when the binding source's list is not
		/// an IList of ExpressionRow.
		/// </summary>
		public IList<ExpressionRow> GetExpressionList()
		{
			IList<ExpressionRow> list = null;
			if (this.dgvCriteria.DataSource != null)
				list = ((BindingSource)this.dgvCriteria.DataSource).List as IList<ExpressionRow>;

			return list;
		}

        #endregion

        #region " Interface (Handlers) "
		////////////////////////////////////////////////////////
		//
		//  Handlers
		//
		////////////////////////////////////////////////////////

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// In the designer the controller and button set are not set up, so only processEvents
			// is changed.
			if (this.DesignMode == false)
			{
				// With no row, the controller puts the edit controls into their empty state before
				// the panel is disabled.
				this.controller.UpdateEditControls(null);
				this.pnlEditor.Enabled = false;

				if (this.customFilterRowEditButtonSet != null)
				{
					this.customFilterRowEditButtonSet.Controller.UpdateForNoSelection();
					// Subscribed here and removed in Dispose.
					this.customFilterRowEditButtonSet.Controller.ButtonClicked += new EventHandler<CustomFilterRowEditButtonSetEventArgs>(this.ButtonSet_ButtonClicked);
				}
			}
			// Set last, after the controls are initialised, so the combo boxes' handlers stay
			// inert until now.
			this.processEvents = true;
		}

		private void cmbProperty_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!processEvents)
				return;
			controller.PropertySelectedIndexChanged();
		}

		private void cmbOperator_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!processEvents)
				return;
			controller.OperatorSelectedIndexChanged();
		}

		//Handles the CellFormatting events so we can display enum values in the DataGridView
		void dgvCriteria_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			// Header cells report an index of -1 and have no bound row.
			if (e.RowIndex < 0 || e.ColumnIndex < 0)
				return;

			// Only the property and operator columns hold enum values; the value and
			// case-sensitive columns are shown as bound.
			if (e.ColumnIndex != this.operatorDataGridViewTextBoxColumn.Index && e.ColumnIndex != this.propertyDataGridViewTextBoxColumn.Index)
				return;

			DataGridViewRow dr = this.dgvCriteria.Rows[e.RowIndex];
			if (dr == null)
				return;

			ExpressionRow row = dr.DataBoundItem as ExpressionRow;
			if (row == null)
				return;

			//handle the operator field
			if (e.ColumnIndex == this.operatorDataGridViewTextBoxColumn.Index)
			{
				// Wrapping the enum value in the view model shows its localized description in the
				// cell instead of the raw enum name.
				Helpers.EnumViewModel<ExpressionOperator> eo = new Helpers.EnumViewModel<ExpressionOperator>(row.Operator);
				e.Value = eo.LocalizedDescription;
			}
			//handle the property field
			else if (e.ColumnIndex == this.propertyDataGridViewTextBoxColumn.Index)
			{
				Helpers.EnumViewModel<QuerableProperty> eo = new Helpers.EnumViewModel<QuerableProperty>(row.Property);											
				e.Value = eo.LocalizedDescription;
			}
		}

		/// <summary>For when rows are added or deleted.</summary>
		public void UpdateGridbuttons()
		{
            // Acts only when the grid holds exactly one row and it is selected; with zero or two
            // or more rows nothing changes.
            if (dgvCriteria.Rows.Count == 1 && dgvCriteria.SelectedRows.Count == 1)
                this.customFilterRowEditButtonSet.Controller.UpdateAfterSelection();
        }

		private void dgvCriteria_RowEnter(object sender, DataGridViewCellEventArgs e)
		{
			// The header row enters with index -1, and an index at or past Rows.Count can arrive
			// after rows are removed.
			if (e.RowIndex == -1)
                return;

			if (e.RowIndex >= this.dgvCriteria.Rows.Count)
                return;

            ExpressionRow row = dgvCriteria.Rows[e.RowIndex].DataBoundItem as ExpressionRow;
			// Re-entering the row that is already current returns early, so the edit controls are
			// not reloaded and the panel is not disabled again.
			if (controller.curExprRow == row)
				return;
			
			controller.curExprRow = row;
			controller.UpdateEditControls(row);

			//we want to maintain the button panel (set buttons) but want the editor panel disabled to start
			this.pnlEditor.Enabled = false;
			if (this.customFilterRowEditButtonSet != null)
				this.customFilterRowEditButtonSet.Controller.UpdateAfterSelection();			
		}
			
		//handlers for the custom filter row edit button set
		private void ButtonSet_ButtonClicked(object sender, CustomFilterRowEditButtonSetEventArgs e)
		{
			this.controller.ButtonSet_ButtonClicked(e);
		}

        /// <summary>
        /// This is needed in order to call the save of the current row when the whole 
        /// CustomFilterCollectionEditor is getting "OK".
        /// </summary>
        public bool Save()
        {
            // Runs the button set's update handler as if the user clicked it; the handler fills
            // eArgs.Updated, which is returned unchanged.
            UpdateEventArgs eArgs = new UpdateEventArgs();
            customFilterRowEditButtonSet.btnUpdate_Click(this, eArgs);

            return eArgs.Updated;
        }

		/// <summary>
		/// Selects the grid row bound to the row specified.
		/// Because of the odd way the grid handles this. (such as when the user clicks New...)
		/// Specifically, after the user clicks New, the OnNew handler calls AddNew on the BindingSource.
		/// Unfortunately we have to then find the new row and select it manually.
		/// Although the Grid has a property for determining the CurRow, it is readonly.
		/// </summary>
		/// <param name="curExprRow">The row to select</param>
		public void SelectCurrentRow(ExpressionRow curExprRow)
		{
			//set the current row of the datagridview to the row
			foreach (DataGridViewRow dr in this.dgvCriteria.Rows)
			{
				// Bound rows are compared by reference, so passing null deselects every row, and
				// with MultiSelect off at most one row is selected.
				ExpressionRow er = (ExpressionRow)dr.DataBoundItem;
				if (er == curExprRow)
				{
					dr.Selected = true;
				}
				else
				{
					dr.Selected = false;
				}
			}
		}

        private void txtValue_TextChanged(object sender, System.EventArgs e)
        {
            // Unlike the combo handlers this does not check processEvents, so text set during
            // binding also reaches the controller.
            controller.TxtValue_TextChanged();
        }

        private void chkCaseSensitive_CheckedChanged(object sender, System.EventArgs e)
        {
            controller.ChkCaseSensitive_CheckedChanged();
		}

        private void txtValue_Validating(object sender, CancelEventArgs e)
        {
            // Returning true keeps focus in the text box until the controller accepts the value.
            e.Cancel = controller.TxtValue_Validating();
        }

        private void SetErrorProvider(Control control, string errorMessage)
        {
            // A padding of -20 draws the icon over the right end of the text box instead of beside
            // it; an empty message clears the icon.
            errorProvider.SetIconAlignment(control, ErrorIconAlignment.MiddleRight);
            errorProvider.SetIconPadding(control, -20);
            errorProvider.SetError(control, errorMessage);
        }

        public int OperatorSelectedIndex
        {
            get
            {
                return this.cmbOperator.SelectedIndex;
            }
            set
            {
                this.cmbOperator.SelectedIndex = value;
            }
        }        

        /// <summary>
        /// The validator is kept in the text box's Tag through TextBoxTrait, so anything else
        /// written to Tag replaces it.
        /// </summary>
        public Filters.IValidator TxtValueValidator
        {
            get
            {
                return txtValue.GetValidator();
            }
            set
            {
                txtValue.SetValidator(value);
            }
        }

        #endregion

        #region 

        public bool ValidateControl()
        {
            // Validate runs the Validating handlers, such as txtValue_Validating, and returns
            // false when one of them cancels. Mono's Validate does nothing; its ValidateChildren
            // validates.
            return Type.GetType("Mono.Runtime") != null ? this.ValidateChildren() : this.Validate();
        }

        public void RefreshCriteriaGrid()
        {
            // Repainting makes CellFormatting run again, so changed operator and property values
            // show their localized text.
            dgvCriteria.Refresh();
        }

        public void SetPropertyDataSource()
        {
            Helpers.LocalizedEnumComboHelper.SetDataSource<QuerableProperty>(cmbProperty);
        }

        public void SetOperatorDataSource(ExpressionOperator[] ops)
        {
            // Only the operators passed in are offered, which lets the controller limit them to
            // the chosen property.
            Helpers.LocalizedEnumComboHelper.SetDataSource<ExpressionOperator>(cmbOperator, ops);
        }
                
        public int PropertySelectedIndex
        {
            get
            {
                return cmbProperty.SelectedIndex;
            }
            set
            {
                cmbProperty.SelectedIndex = value;
            }
        }

        /// <summary>
        /// Unboxing needs a selection; with none, SelectedValue is null and the cast throws.
        /// </summary>
        public QuerableProperty PropertySelectedValue
        {
            get
            {
                return (QuerableProperty)cmbProperty.SelectedValue;
            }
            set
            {
                cmbProperty.SelectedValue = value;
            }
        }

        public int PropertyItemsCount
        {
            get
            {
                return cmbProperty.Items.Count;
            }
        }

        public bool TxtValueEnabled
        {
            get
            {
                return txtValue.Enabled;
            }
            set
            {
                txtValue.Enabled = value;
            }
        }


        public string TxtValueText
        {
            get
            {
                return txtValue.Text;
            }
            set
            {
                txtValue.Text = value;
            }
        }

        public bool ChkCaseSensitiveEnabled
        {
            get
            {
                return chkCaseSensitive.Enabled;
            }
            set
            {
                chkCaseSensitive.Enabled = value;
            }
        }

        public bool ChkCaseSensitiveChecked
        {
            get
            {
                return chkCaseSensitive.Checked;
            }
            set
            {
                chkCaseSensitive.Checked = value;
            }
        }


		public ExpressionOperator OperatorSelectedValue
		{
			get
			{
				// Same precondition as PropertySelectedValue; OperatorNotAvailable reports when
				// there is no selection to read.
				return (ExpressionOperator)this.cmbOperator.SelectedValue;
			}
			set
			{
				this.cmbOperator.SelectedValue = value;
			}
		}

        public bool OperatorNotAvailable
        {
            get
            {
                // True when the combo is gone, disposed or has no selected item.
                return cmbOperator == null || cmbOperator.IsDisposed || cmbOperator.SelectedItem == null;
            }
        }

        public ExpressionRow GetCriteriaAt(int rowIndex)
        {
            // Returns null when the row is not bound to an ExpressionRow; an index outside the
            // grid's rows throws.
            return this.dgvCriteria.Rows[rowIndex].DataBoundItem as ExpressionRow;
        }

        public void ExpressionRowBindingSourceAdd(ExpressionRow exprRow)
        {
            // Adding through the binding source updates the grid, since the grid is bound to it
            // and the binding source does not create rows itself.
            expressionRowBindingSource.Add(exprRow);
        }

        public void ExpressionRowBindingSourceRemove(ExpressionRow exprRow)
        {
            this.expressionRowBindingSource.Remove(exprRow);
        }

        public int ExpressionRowBindingSourceCount()
        {
            return this.expressionRowBindingSource.Count;
        }

        public bool PnlEditorEnabled
        {
            set
            {
                pnlEditor.Enabled = value;
            }
        }


        public void SetErrorProviderTxtValue(string msg)
        {
            SetErrorProvider(txtValue, msg);
        }


        public CustomFilterRowEditButtonSetController GetCustomFilterRowEditButtonSetController()
        {
            return customFilterRowEditButtonSet.Controller;
        }


        #endregion

        #region " Comments and Suggestions "


        private void dgvCriteria_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{			
            // Row header clicks report column -1; any other column index is passed on so the
            // controller can choose the help topic for that column.
            if (e.ColumnIndex < 0)
                return;
            controller.VSSHELP_Criteria_Click(e.ColumnIndex);
		}

        #endregion

        #region " Dispose "
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // Cleared first so selection changes raised while child controls are disposed are
            // ignored.
            this.processEvents = false;
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                    this.components = null;
                }

                if (this.dgvCriteria != null)
                {
                    this.dgvCriteria.RowEnter -= new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCriteria_RowEnter);
                    this.dgvCriteria.CellFormatting -= new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvCriteria_CellFormatting);
                }

				// The application singleton outlives this control; detaching the controller's
				// handler stops the singleton from keeping the controller and this view reachable.
				BrameVel.WinFormGui.ObjectModel.TheApp.Instance.LanguageChanged -= this.controller.AppLanguageChanged;

                if (this.customFilterRowEditButtonSet != null)
                {
                    this.customFilterRowEditButtonSet.Controller.ButtonClicked -= new EventHandler<CustomFilterRowEditButtonSetEventArgs>(this.ButtonSet_ButtonClicked);
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region " Designer generated code "

		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.DataGridView dgvCriteria;
		private System.Windows.Forms.BindingSource expressionRowBindingSource;
		private GroupedComboBox cmbProperty;
		private System.Windows.Forms.ComboBox cmbOperator;
		private System.Windows.Forms.TextBox txtValue;
		private System.Windows.Forms.CheckBox chkCaseSensitive;
		private System.Windows.Forms.Label lblProperty;
		private System.Windows.Forms.Label lblOperator;
		private System.Windows.Forms.Label lblValue;
		private System.Windows.Forms.Panel pnlEditor;
		private System.Windows.Forms.DataGridViewTextBoxColumn propertyDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn operatorDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn valueDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewCheckBoxColumn caseSensitiveDataGridViewCheckBoxColumn;
		private CustomFilterRowEditButtonSet customFilterRowEditButtonSet;
		private System.Windows.Forms.ErrorProvider errorProvider;

		/// <summary>
		/// The grid is read-only with programmatic editing and AllowNew is off on the binding
		/// source, so rows change only through the editor panel and the Add and Remove members
		/// above.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomFiltersEditor));
			this.dgvCriteria = new System.Windows.Forms.DataGridView();
			this.propertyDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.operatorDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.valueDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.caseSensitiveDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.expressionRowBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.cmbProperty = new GroupedComboBox();
			this.cmbOperator = new System.Windows.Forms.ComboBox();
			this.txtValue = new System.Windows.Forms.TextBox();
			this.chkCaseSensitive = new System.Windows.Forms.CheckBox();
			this.lblProperty = new System.Windows.Forms.Label();
			this.lblOperator = new System.Windows.Forms.Label();
			this.lblValue = new System.Windows.Forms.Label();
			this.pnlEditor = new System.Windows.Forms.Panel();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.customFilterRowEditButtonSet = new CustomFilterRowEditButtonSet();
			((System.ComponentModel.ISupportInitialize)(this.dgvCriteria)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.expressionRowBindingSource)).BeginInit();
			this.pnlEditor.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// dgvCriteria
			// 
			this.dgvCriteria.AllowUserToAddRows = false;
			this.dgvCriteria.AllowUserToResizeRows = false;
			resources.ApplyResources(this.dgvCriteria, "dgvCriteria");
			this.dgvCriteria.AutoGenerateColumns = false;
			this.dgvCriteria.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvCriteria.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dgvCriteria.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvCriteria.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.propertyDataGridViewTextBoxColumn,
				this.operatorDataGridViewTextBoxColumn,
				this.valueDataGridViewTextBoxColumn,
				this.caseSensitiveDataGridViewCheckBoxColumn});
			this.dgvCriteria.DataSource = this.expressionRowBindingSource;
			this.dgvCriteria.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.dgvCriteria.MultiSelect = false;
			this.dgvCriteria.Name = "dgvCriteria";
			this.dgvCriteria.ReadOnly = true;
			this.dgvCriteria.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvCriteria_CellMouseClick);
			// 
			// propertyDataGridViewTextBoxColumn
			// 
			this.propertyDataGridViewTextBoxColumn.DataPropertyName = "Property";
			this.propertyDataGridViewTextBoxColumn.FillWeight = 150F;
			resources.ApplyResources(this.propertyDataGridViewTextBoxColumn, "propertyDataGridViewTextBoxColumn");
			this.propertyDataGridViewTextBoxColumn.Name = "propertyDataGridViewTextBoxColumn";
			this.propertyDataGridViewTextBoxColumn.ReadOnly = true;
			// 
			// operatorDataGridViewTextBoxColumn
			// 
			this.operatorDataGridViewTextBoxColumn.DataPropertyName = "Operator";
			this.operatorDataGridViewTextBoxColumn.FillWeight = 75F;
			resources.ApplyResources(this.operatorDataGridViewTextBoxColumn, "operatorDataGridViewTextBoxColumn");
			this.operatorDataGridViewTextBoxColumn.Name = "operatorDataGridViewTextBoxColumn";
			this.operatorDataGridViewTextBoxColumn.ReadOnly = true;
			// 
			// valueDataGridViewTextBoxColumn
			// 
			this.valueDataGridViewTextBoxColumn.DataPropertyName = "Value";
			this.valueDataGridViewTextBoxColumn.FillWeight = 150F;
			resources.ApplyResources(this.valueDataGridViewTextBoxColumn, "valueDataGridViewTextBoxColumn");
			this.valueDataGridViewTextBoxColumn.Name = "valueDataGridViewTextBoxColumn";
			this.valueDataGridViewTextBoxColumn.ReadOnly = true;
			// 
			// caseSensitiveDataGridViewCheckBoxColumn
			// 
			this.caseSensitiveDataGridViewCheckBoxColumn.DataPropertyName = "CaseSensitive";
			this.caseSensitiveDataGridViewCheckBoxColumn.FillWeight = 75F;
			resources.ApplyResources(this.caseSensitiveDataGridViewCheckBoxColumn, "caseSensitiveDataGridViewCheckBoxColumn");
			this.caseSensitiveDataGridViewCheckBoxColumn.Name = "caseSensitiveDataGridViewCheckBoxColumn";
			this.caseSensitiveDataGridViewCheckBoxColumn.ReadOnly = true;
			// 
			// expressionRowBindingSource
			// 
			this.expressionRowBindingSource.AllowNew = false;
			this.expressionRowBindingSource.DataSource = typeof(BrameVel.Spider.DB.Entities.ExpressionRow);
			// 
			// cmbProperty
			// 
			this.cmbProperty.DataSource = null;
			this.cmbProperty.DropDownHeight = 200;
			this.cmbProperty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbProperty.DropDownWidth = 300;
			this.cmbProperty.FormattingEnabled = true;
			resources.ApplyResources(this.cmbProperty, "cmbProperty");
			this.cmbProperty.Name = "cmbProperty";
			this.cmbProperty.SelectedIndexChanged += new System.EventHandler(this.cmbProperty_SelectedIndexChanged);
			// 
			// cmbOperator
			// 
			this.cmbOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbOperator.DropDownWidth = 250;
			this.cmbOperator.FormattingEnabled = true;
			resources.ApplyResources(this.cmbOperator, "cmbOperator");
			this.cmbOperator.Name = "cmbOperator";
			this.cmbOperator.SelectedIndexChanged += new System.EventHandler(this.cmbOperator_SelectedIndexChanged);
			// 
			// txtValue
			// 
			resources.ApplyResources(this.txtValue, "txtValue");
			this.txtValue.Name = "txtValue";
			this.txtValue.TextChanged += new System.EventHandler(this.txtValue_TextChanged);
			this.txtValue.Validating += new System.ComponentModel.CancelEventHandler(this.txtValue_Validating);
			// 
			// chkCaseSensitive
			// 
			resources.ApplyResources(this.chkCaseSensitive, "chkCaseSensitive");
			this.chkCaseSensitive.Name = "chkCaseSensitive";
			this.chkCaseSensitive.UseVisualStyleBackColor = true;
			this.chkCaseSensitive.CheckedChanged += new System.EventHandler(this.chkCaseSensitive_CheckedChanged);
			// 
			// lblProperty
			// 
			resources.ApplyResources(this.lblProperty, "lblProperty");
			this.lblProperty.Name = "lblProperty";
			// 
			// lblOperator
			// 
			resources.ApplyResources(this.lblOperator, "lblOperator");
			this.lblOperator.Name = "lblOperator";
			// 
			// lblValue
			// 
			resources.ApplyResources(this.lblValue, "lblValue");
			this.lblValue.Name = "lblValue";
			// 
			// pnlEditor
			// 
			this.pnlEditor.Controls.Add(this.cmbOperator);
			this.pnlEditor.Controls.Add(this.cmbProperty);
			this.pnlEditor.Controls.Add(this.txtValue);
			this.pnlEditor.Controls.Add(this.chkCaseSensitive);
			this.pnlEditor.Controls.Add(this.lblValue);
			this.pnlEditor.Controls.Add(this.lblProperty);
			this.pnlEditor.Controls.Add(this.lblOperator);
			resources.ApplyResources(this.pnlEditor, "pnlEditor");
			this.pnlEditor.Name = "pnlEditor";
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// customFilterRowEditButtonSet
			// 
			resources.ApplyResources(this.customFilterRowEditButtonSet, "customFilterRowEditButtonSet");
			this.customFilterRowEditButtonSet.Name = "customFilterRowEditButtonSet";
			// 
			// CustomFiltersEditor
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.customFilterRowEditButtonSet);
			this.Controls.Add(this.dgvCriteria);
			this.Controls.Add(this.pnlEditor);
			this.Name = "CustomFiltersEditor";
			((System.ComponentModel.ISupportInitialize)(this.dgvCriteria)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.expressionRowBindingSource)).EndInit();
			this.pnlEditor.ResumeLayout(false);
			this.pnlEditor.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
		}
		
		#endregion
	}


    /// <summary>
    /// Keeps a validator in a TextBox's Tag; GetValidator returns null when Tag holds anything
    /// other than an IValidator.
    /// </summary>
    internal static class TextBoxTrait
    {
        public static void SetValidator(this TextBox @this, Filters.IValidator validator)
        {
            @this.Tag = validator;
        }
        public static Filters.IValidator GetValidator(this TextBox @this)
        {
            return @this.Tag as Filters.IValidator;
        }
    }
}
