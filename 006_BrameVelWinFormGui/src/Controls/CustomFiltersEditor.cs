/*
 * Edits the expression rows of a CustomFilter: a read-only grid lists the rows, and a panel of
 * property, operator, value and case-sensitivity controls shows or edits the selected one.
 * Entering a grid row loads it into the panel through UpdateEditControls. The button set's AddNew,
 * Edit, Update, DiscardChanges and Delete actions enable the panel and write its controls back
 * into the row through DecorateExpressionRowWithUI. Choosing a property runs
 * PropertyOperatorChain, which resets the operator list, the value validator and the default
 * value. The processEvents flag keeps the code's own reloads of the controls from running the
 * change handlers, and new rows take the filter last passed to BindIt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BrameVel.BL.Filters;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Controls
{
	public partial class CustomFiltersEditor : UserControl
	{
		#region Event surface
		/// <summary>
		/// Raised on user edits of property, operator, value or case flag, and after a successful
		/// Update or a Delete.
		/// </summary>
		public event EventHandler<EventArgs> CustomFilterChanged;

		protected virtual void OnCustomFilterChanged()
		{
			if (CustomFilterChanged != null)
			{
				CustomFilterChanged(this, EventArgs.Empty);
			}
		}
		#endregion

		#region Private, construction
		/// <summary>
		/// False until OnLoad ends and while the code refills or resets controls itself; the
		/// property, operator and value handlers do nothing while it is false, but the checkbox
		/// handler does not check it.
		/// </summary>
		private bool processEvents;
		/// <summary>
		/// The row currently loaded in the panel, or null; RowEnter compares against it to avoid
		/// reloading the same row.
		/// </summary>
		private ExpressionRow curExprRow;
		private CustomFilter customFilter;

		public CustomFiltersEditor()
		{
			InitializeComponent();
			InitPropertiesAndOperators();
			dgvCriteria.RowEnter += dgvCriteria_RowEnter;
			dgvCriteria.CellFormatting += dgvCriteria_CellFormatting;
			TheApp.Instance.LanguageChanged += AppLanguageChanged;
		}

		/// <summary>
		/// Rebuilding the combos picks up localized texts, but PropertyOperatorChain replaces the
		/// operator list and overwrites the value with the property default, so the previous
		/// operator and text are saved first and put back afterwards.
		/// </summary>
		private void AppLanguageChanged(object sender, EventArgs e)
		{
			processEvents = false;
			bool hadOperator = cmbOperator.SelectedIndex != -1;
			object prevOperator = cmbOperator.SelectedValue;
			string prevValue = txtValue.Text;
			InitPropertiesAndOperators();
			if (hadOperator)
			{
				cmbOperator.SelectedValue = prevOperator;
			}
			txtValue.Text = prevValue;
			processEvents = true;
		}

		/// <summary>
		/// Initializes both Property and Operator lists.
		/// </summary>
		private void InitPropertiesAndOperators()
		{
			// Read before the data source is replaced, because resetting it changes the selection.
			QuerableProperty prevProperty = GetPreviousPropertyValue();

			LocalizedEnumComboHelper.SetDataSource<QuerableProperty>(cmbProperty);

			// preserving previous property
			PreservePreviousPropertyValue(prevProperty);

			PropertyOperatorChain();
		}

		/// <summary>
		/// Returns default(QuerableProperty) when nothing is selected, so restoring then selects
		/// the item whose value equals the enum default, if any.
		/// </summary>
		private QuerableProperty GetPreviousPropertyValue()
		{
			QuerableProperty prevProperty = default(QuerableProperty);
			int prevProperyIndex = cmbProperty.SelectedIndex;
			if (prevProperyIndex != -1)
			{
				prevProperty = (QuerableProperty)cmbProperty.SelectedValue;
			}
			return prevProperty;
		}

		private void PreservePreviousPropertyValue(QuerableProperty prevProperty)
		{
			// Linear search by enum value; if no item matches, the selection stays as the new data
			// source left it.
			for (int i = 0; i < cmbProperty.Items.Count; i++)
			{
				var item = (EnumViewModel<QuerableProperty>)cmbProperty.Items[i];
				if (item.Value == prevProperty)
				{
					cmbProperty.SelectedIndex = i;
					break;
				}
			}
		}

		private delegate void BindItDelegate(CustomFilter customFilter);

		/// <summary>
		/// Re-enters itself on the UI thread via Invoke when called from another thread. Clearing
		/// curExprRow makes the next RowEnter load its row even if it is the same object; a null
		/// filter leaves the grid without rows.
		/// </summary>
		public void BindIt(CustomFilter customFilter)
		{
		    if (InvokeRequired)
		    {
		        BindItDelegate bindItDelegate = BindIt;
                Invoke(bindItDelegate, customFilter);
		        return;
		    }
			curExprRow = null;
			SuspendLayout();
			this.customFilter = customFilter;
			expressionRowBindingSource.DataSource = customFilter != null? customFilter.ExpressionList: null;
			ResumeLayout();
		}

		/// <summary>
		/// Use this method to get Expression List, since it can return also one new item, different from previous CustomFilter.ExpressionList
		/// </summary>
		public IList<ExpressionRow> GetExpressionList()
		{
		    // Returns null when the source list is not an IList<ExpressionRow>.
		    if (null != dgvCriteria.DataSource)
		    {
		        return ((BindingSource) dgvCriteria.DataSource).List as IList<ExpressionRow>;
		    }
		    return null;
		}

		/// <summary>
		/// The button-set subscription and processEvents = true happen only at run time after load,
		/// so designer-time and startup selection changes raise nothing.
		/// </summary>
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
			if (!DesignMode)
			{
				UpdateEditControls(null);
				pnlEditor.Enabled = false;
				if (customFilterRowEditButtonSet != null)
				{
					customFilterRowEditButtonSet.UpdateForNoSelection();
					customFilterRowEditButtonSet.ButtonClicked += ButtonSet_ButtonClicked;
				}
			}
			processEvents = true;
		}

		private void cmbProperty_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!processEvents)
			{
				return;
			}
			// A new property means a new operator list, validator and default value.
			PropertyOperatorChain();
			OnCustomFilterChanged();
		}

		private void cmbOperator_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!processEvents)
			{
				return;
			}
			// Raised before the checks below, so listeners hear about the change even when the
			// operator selection is cleared.
			OnCustomFilterChanged();
			if (cmbOperator == null || cmbOperator.IsDisposed || cmbOperator.SelectedItem == null)
			{
				return;
			}
			var exprOp = (ExpressionOperator)cmbOperator.SelectedValue;
			QuerableProperty querProp = ReadCurrentQuerableProperty();
			var operatorBag = ExpressionOperatorBag.GetOrCreate(exprOp);
			var querablePropertyBag = QuerablePropertyBag.GetOrCreate(querProp);
			// Only value-type operators use the text box; for others it is disabled and cleared
			// together with the case flag. Case sensitivity applies only to Text properties.
			txtValue.Enabled = operatorBag.Type == ExpressionOperatorType.Value;
			chkCaseSensitive.Enabled = querablePropertyBag.PropertyType == QuerablePropertyType.Text;
			if (!txtValue.Enabled)
			{
				txtValue.Text = string.Empty;
				chkCaseSensitive.Checked = false;
			}
		}

		/// <summary>
		/// The Property and Operator cells are bound to enum values; this swaps in their localized
		/// descriptions for display and leaves other columns alone.
		/// </summary>
		private void dgvCriteria_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			int colOperatorIndex = operatorDataGridViewTextBoxColumn.Index;
			int colPropertyIndex = propertyDataGridViewTextBoxColumn.Index;
			if (e.RowIndex < 0 || e.ColumnIndex < 0)
			{
				return;
			}
			if (e.ColumnIndex != colOperatorIndex && e.ColumnIndex != colPropertyIndex)
			{
				return;
			}
			DataGridViewRow row = dgvCriteria.Rows[e.RowIndex];
			if (row == null)
			{
				return;
			}
			var exprRow = row.DataBoundItem as ExpressionRow;
			if (exprRow == null)
			{
				return;
			}
			if (e.ColumnIndex == colOperatorIndex)
			{
				var exprEnumVM = new EnumViewModel<ExpressionOperator>(exprRow.Operator);
				e.Value = exprEnumVM.LocalizedDescription;
			}
			else if (e.ColumnIndex == colPropertyIndex)
			{
				var queryEnumVM = new EnumViewModel<QuerableProperty>(exprRow.Property);
				e.Value = queryEnumVM.LocalizedDescription;
			}
		}

		private void dgvCriteria_RowEnter(object sender, DataGridViewCellEventArgs e)
		{
		    if (e.RowIndex == -1)
		    {
		        return;
		    }
		    if (e.RowIndex >= dgvCriteria.Rows.Count)
		    {
		        return;
		    }
		    var exprRow = dgvCriteria.Rows[e.RowIndex].DataBoundItem as ExpressionRow;
		    // Re-entering the row already shown returns early without reloading the panel.
		    if (curExprRow == exprRow)
		    {
		        return;
		    }
		    curExprRow = exprRow;
		    UpdateEditControls(exprRow);
		    // Entering a row shows it read-only; the Edit button enables the panel.
		    pnlEditor.Enabled = false;

		    if (customFilterRowEditButtonSet != null)
		    {
		        customFilterRowEditButtonSet.UpdateAfterSelection();
		    }
		}

		private void ButtonSet_ButtonClicked(object sender, CustomFilterRowEditButtonSetEventArgs e)
		{
			switch (e.Button)
			{
			case CustomFilterRowEditButtonSet.ExpressionRowEditButton.AddNew:
				UpdateEditControls(null);
				// Events are off while the new row is built, so the selections made by the read
				// helpers raise nothing.
				processEvents = false;
				var exprRow = new ExpressionRow();
				// Important       
				exprRow.CustomFilter = customFilter;
				// With the controls cleared, the property falls back to the item equal to the enum
				// default and the operator to the first item in the list.
				DecorateExpressionRowWithUI(exprRow);
				// Set before Add, so if entering the new row raises RowEnter it finds the same row
				// and does not disable the panel.
				curExprRow = exprRow;
				expressionRowBindingSource.Add(exprRow);
				SelectCurrentRow();
				pnlEditor.Enabled = true;
				processEvents = true;
				break;

			case CustomFilterRowEditButtonSet.ExpressionRowEditButton.Edit:
				if (curExprRow == null)
				{
					break;
				}
				pnlEditor.Enabled = true;
				break;

			case CustomFilterRowEditButtonSet.ExpressionRowEditButton.Update:
				if (curExprRow == null)
				{
					e.Updated = false;
					break;
				}
				// Validate runs txtValue_Validating; a rejected value keeps the button set in edit
				// state and reports not updated.
				if (!Validate()) // validate the editor here, so that bad data is not stored
				{
					customFilterRowEditButtonSet.UpdateForEdit();
					e.Updated = false;
					break;
				}
				DecorateExpressionRowWithUI(curExprRow);

				pnlEditor.Enabled = false;
				// The row's fields were changed directly, so the grid is repainted to show them.
				dgvCriteria.Refresh();
				SelectCurrentRow();
				OnCustomFilterChanged();
				e.Updated = true;
				break;

			case CustomFilterRowEditButtonSet.ExpressionRowEditButton.DiscardChanges:
				if (curExprRow == null)
				{
					break;
				}
				// Reloads the stored row into the controls, dropping unsaved edits, and clears any
				// error icon.
				UpdateEditControls(curExprRow);
				pnlEditor.Enabled = false;
				SetErrorProvider(txtValue, string.Empty);
				break;

			case CustomFilterRowEditButtonSet.ExpressionRowEditButton.Delete:
				if (curExprRow == null)
				{
					break;
				}
				// The row is unlinked from the filter before it leaves the list.
				curExprRow.CustomFilter = null;
				expressionRowBindingSource.Remove(curExprRow);
				processEvents = false;
				if (expressionRowBindingSource.Count == 0)
				{
					curExprRow = null;
					UpdateEditControls(null);
				}
				pnlEditor.Enabled = false;
				processEvents = true;
				OnCustomFilterChanged();
				break;
			}
		}
		/// <summary>
		/// Triggers the button set's update click with fresh args and returns the Updated flag left
		/// on them.
		/// </summary>
		public bool Save()
		{
			var eventArgs = new UpdateEventArgs();
			customFilterRowEditButtonSet.btnUpdate_Click(this, eventArgs);
			return eventArgs.Updated;
		}

		/// <summary>
		/// Exactly the row bound to curExprRow ends up selected; every other row is deselected.
		/// </summary>
		private void SelectCurrentRow()
		{
			foreach (DataGridViewRow row in dgvCriteria.Rows)
			{
				var exprRow = (ExpressionRow)row.DataBoundItem;
				if (exprRow == curExprRow)
				{
					row.Selected = true;
				}
				else
				{
					row.Selected = false;
				}
			}
		}

		/// <summary>
		/// The read helpers may change combo selections when nothing is selected.
		/// </summary>
		private void DecorateExpressionRowWithUI(ExpressionRow exprRow)
		{
			exprRow.Property = ReadCurrentQuerableProperty();
			exprRow.Operator = ReadCurrentExpressionOperator();
			exprRow.Value = txtValue.Text;
			exprRow.CaseSensitive = chkCaseSensitive.Checked;
		}

		private void PropertyOperatorChain()
		{
		    QuerableProperty queryProperty = ReadCurrentQuerableProperty();
		    var queryPropertyBag = QuerablePropertyBag.GetOrCreate(queryProperty);
		    chkCaseSensitive.Enabled = queryPropertyBag.PropertyType == QuerablePropertyType.Text;
		    if (!chkCaseSensitive.Enabled)
		    {
		        chkCaseSensitive.Checked = false;
		    }

		    // The validator is kept in the text box Tag and checked in txtValue_Validating.
		    txtValue.SetValidator(queryPropertyBag.PropertyValueValidator); 
		    // Overwrites the value, so callers that restore a row set its value after calling
		    // this.
		    txtValue.Text = queryPropertyBag.PropertyDefaultValue;

		    // Get valid operators
		    ExpressionOperator[] validOps = ExpressionOperatorsManager.GetValidOps(queryProperty);
		    LocalizedEnumComboHelper.SetDataSource(cmbOperator, validOps);
		}

		private QuerableProperty ReadCurrentQuerableProperty()
		{
			// With no selection, selects the item equal to default(QuerableProperty) before
			// reading.
			if (cmbProperty.SelectedIndex == -1)
			{
				QuerableProperty prevProperty = GetPreviousPropertyValue();
				PreservePreviousPropertyValue(prevProperty);
			}
			return (QuerableProperty)cmbProperty.SelectedValue;
		}

		private ExpressionOperator ReadCurrentExpressionOperator()   
		{
			if (cmbOperator.SelectedIndex == -1) // can happen at the very beginning.
			{
				cmbOperator.SelectedIndex = 0;
			}
			return (ExpressionOperator)cmbOperator.SelectedValue;
		}

		/// <summary>
		/// A null row clears and resets all controls. Otherwise order matters: the property first,
		/// then the chain that rebuilds the operator list, then operator, value and case flag,
		/// which the chain would otherwise overwrite.
		/// </summary>
		private void UpdateEditControls(ExpressionRow exprRow)
		{
			if (exprRow == null)
			{
				cmbProperty.SelectedIndex = -1;
				cmbOperator.SelectedIndex = -1;
				txtValue.Text = null;
				txtValue.SetValidator(null);
				chkCaseSensitive.Checked = false;
				chkCaseSensitive.Enabled = true;
				return;
			}
			cmbProperty.SelectedValue = exprRow.Property;

			PropertyOperatorChain();

			cmbOperator.SelectedValue = exprRow.Operator;
			txtValue.Text = exprRow.Value;
			chkCaseSensitive.Checked = exprRow.CaseSensitive;
		}

		private void txtValue_TextChanged(object sender, EventArgs e)
		{
			// Any edit clears the error icon; the change event is raised only for user edits in an
			// enabled box.
			SetErrorProvider(txtValue, string.Empty);
			if (processEvents && txtValue.Enabled)
			{
				OnCustomFilterChanged();
			}
		}

		private void chkCaseSensitive_CheckedChanged(object sender, EventArgs e)
		{
			// Runs regardless of processEvents, so programmatic Checked changes also raise the
			// event.
			OnCustomFilterChanged();
		}

		/// <summary>
		/// Without a validator the value is always accepted; any rejection shows the numeric-value
		/// message.
		/// </summary>
		private void txtValue_Validating(object sender, CancelEventArgs e)
		{
			IValidator validator = txtValue.GetValidator();
			if (validator != null)
			{
				e.Cancel = !validator.IsValid(txtValue.Text); // sth not validated - error
				if (e.Cancel)
				{
					SetErrorProvider(txtValue, Strings.ValueMustBeNumeric);
				}
				else
				{
					SetErrorProvider(txtValue, string.Empty);
				}
			}
		}

		private void SetErrorProvider(Control control, string errorMessage)
		{
			errorProvider.SetIconAlignment(control, ErrorIconAlignment.MiddleRight);
			// Negative padding draws the icon over the right edge of the control; an empty message
			// removes it.
			errorProvider.SetIconPadding(control, -20);
			errorProvider.SetError(control, errorMessage);
		}

		protected override void Dispose(bool disposing)
		{
			// Cleared first so handlers fired during teardown do nothing. The app-level
			// LanguageChanged subscription is removed, since it would otherwise keep calling into
			// this control after disposal.
			processEvents = false;
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
					components = null;
				}
				if (dgvCriteria != null)
				{
					dgvCriteria.RowEnter -= dgvCriteria_RowEnter;
					dgvCriteria.CellFormatting -= dgvCriteria_CellFormatting;
				}
				TheApp.Instance.LanguageChanged -= AppLanguageChanged;
				if (customFilterRowEditButtonSet != null)
				{
					customFilterRowEditButtonSet.ButtonClicked -= ButtonSet_ButtonClicked;
				}
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
