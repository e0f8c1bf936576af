/*
 * Keeps the custom filter editor view and one expression row of a filter in step. The view's
 * property, operator, value and case-sensitive controls are read into an ExpressionRow, or written
 * back from one. Choosing a property rebuilds the allowed operators, the value validator and
 * default value, and whether case sensitivity applies. Choosing an operator decides whether a
 * value is needed at all. Button-set clicks drive the add, edit, update, discard and delete cycle
 * over curExprRow and the view's row binding source, and most edits raise CustomFilterChanged.
 */
using System;
using BrameVel.BL.Filters;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.ObjectModel;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Controls
{
    public class CustomFiltersEditorController
    { 
		private ICustomFiltersEditorView view;
        /// <summary>
        /// Used only when Update fails validation, to put the button set back into its edit state.
        /// </summary>
        private CustomFilterRowEditButtonSetController customFilterRowEditButtonSet;

		/// <summary>
		/// Row the editor panel works on: AddNew replaces it, Update and DiscardChanges act on it,
		/// and Delete sets it to null only when the grid becomes empty.
		/// </summary>
		public ExpressionRow curExprRow;
        /// <summary>
        /// Filter that rows created by AddNew are attached to through ExpressionRow.CustomFilter.
        /// </summary>
        public CustomFilter customFilter;
          
		/// <summary>
		/// Raised after property, operator, value or case changes and after Update or Delete; it
		/// carries no data, so handlers read what they need from the controller or the view.
		/// </summary>
		public event EventHandler<EventArgs> CustomFilterChanged;
		public virtual void OnCustomFilterChanged()
		{
			if (CustomFilterChanged != null)
			{
				CustomFilterChanged(this, EventArgs.Empty);
			}
		}   
                                                                                                                       
        /// <summary>
        /// The property and operator lists are filled at once, so the view must already return its
        /// button-set controller and be able to take data sources when this runs.
        /// </summary>
        public CustomFiltersEditorController(ICustomFiltersEditorView view)
        {
            this.view = view;
            customFilterRowEditButtonSet = view.GetCustomFilterRowEditButtonSetController();
            InitPropertiesAndOperators();
            TheApp.Instance.LanguageChanged += AppLanguageChanged;
        }

        /// <summary>
        /// The lists are rebuilt with the view's processEvents flag off, so any handler the view
        /// guards with that flag stays quiet while code changes the selections.
        /// </summary>
        public void AppLanguageChanged(object sender, EventArgs e)
        {
            view.processEvents = false;
            bool hadOperator = view.OperatorSelectedIndex != -1;
            ExpressionOperator prevOperator = hadOperator ? view.OperatorSelectedValue : default(ExpressionOperator);
            string prevValue = view.TxtValueText;
            InitPropertiesAndOperators();
            if (hadOperator)
                view.OperatorSelectedValue = prevOperator;
            view.TxtValueText = prevValue;
            view.processEvents = true;
        }

        /// <summary>
        /// Order matters: the selected property is captured before the data source is reset,
        /// restored by value afterwards, and only then are the operators rebuilt for it, so a
        /// rebind keeps the same enum value selected.
        /// </summary>
        private void InitPropertiesAndOperators()
        {
            QuerableProperty prevProperty=GetPreviousPropertyValue();
            view.SetPropertyDataSource();
            PreservePreviousPropertyValue(prevProperty);
            PropertyOperatorChain();
        }

        /// <summary>
        /// Returns default(QuerableProperty) when nothing is selected, so a caller cannot tell no
        /// selection from the enum's default member.
        /// </summary>
        private QuerableProperty GetPreviousPropertyValue()
        {
            int propertyIndex = view.PropertySelectedIndex;
            QuerableProperty prevProperty = default(QuerableProperty);
            if (propertyIndex  != -1)
                prevProperty = view.PropertySelectedValue;
            return prevProperty;
        }

        /// <summary>
        /// Selects the first entry whose value equals prevProperty; with no match the selection is
        /// left as the rebind left it.
        /// </summary>
        private void PreservePreviousPropertyValue(QuerableProperty prevProperty)
        {
            for (int i = 0; i < view.PropertyItemsCount; i++)
            {
                EnumViewModel<QuerableProperty> prop = view.GetPropertyAt(i);
                if (prop.Value == prevProperty)
                {
                    view.PropertySelectedIndex = i;
                    return;
                }
            }
        }

        public void SetCurExprRow(ExpressionRow curExprRow)
        {
            this.curExprRow = curExprRow;
        }

        public void SetCustomFilter(CustomFilter customFilter)
        {
            this.customFilter = customFilter;
        }

        /// <summary>
        /// Operators are rebuilt before listeners are told, so they already see the new property's
        /// operator list.
        /// </summary>
        public void PropertySelectedIndexChanged()
        {
            PropertyOperatorChain();
            OnCustomFilterChanged();
        }

        public void OperatorSelectedIndexChanged()
        {
            // The change is raised before the early return, so listeners hear of it even when no
            // operator is available.
            OnCustomFilterChanged();
            if (view.OperatorNotAvailable)
                return;
            ExpressionOperator anOp = view.OperatorSelectedValue;
            QuerableProperty aProp = ReadCurrentQuerableProperty();
            ExpressionOperatorBag curBag = ExpressionOperatorBag.GetOrCreate(anOp);
            QuerablePropertyBag curProp = QuerablePropertyBag.GetOrCreate(aProp);
            // Example: a String property with an operator not of type RightOperand gets a disabled
            // value box and an enabled case box, and the block below then empties the value and
            // unchecks case sensitivity.
            view.TxtValueEnabled = curBag.Type == ExpressionOperatorType.RightOperand;
            view.ChkCaseSensitiveEnabled = curProp.PropertyType == QuerablePropertyType.String;

            if (!view.TxtValueEnabled)
            {
                view.TxtValueText = string.Empty;
                view.ChkCaseSensitiveChecked = false;
            }
        }
        
        /// <summary>
        /// Edit, DiscardChanges and Delete do nothing without a current row. Update reports its
        /// outcome through e.Updated, which stays false on a missing row or a failed validation.
        /// </summary>
        public void ButtonSet_ButtonClicked(CustomFilterRowEditButtonSetEventArgs e)
        {
            switch (e.Button)
            {
                case CustomFilterRowEditButtonSetController.ExpressionRowEditButton.AddNew:
                    // The editors are cleared first, so the new row is filled from empty controls,
                    // with the read helpers picking a default property and the first operator.
                    UpdateEditControls(null);
                    view.processEvents = false;
                    ExpressionRow newRow = new ExpressionRow();
                    newRow.CustomFilter = customFilter;
                    DecorateExpressionRowWithUI(newRow);
                    curExprRow = newRow;
                    view.ExpressionRowBindingSourceAdd(newRow);
                    view.SelectCurrentRow(curExprRow);
                    view.PnlEditorEnabled = true;
                    view.processEvents = true;
                    break;
                case CustomFilterRowEditButtonSetController.ExpressionRowEditButton.Edit:
                    if (curExprRow == null)
                        return;
                    view.PnlEditorEnabled = true;
                    break;
                case CustomFilterRowEditButtonSetController.ExpressionRowEditButton.Update:
                    if (curExprRow == null)
                    {
                        e.Updated = false;
                        break;
                    }
                    // On a failed validation the row keeps its old values and the button set
                    // returns to edit mode so the input can be corrected.
                    if (!view.ValidateControl())
                    {
                        customFilterRowEditButtonSet.UpdateForEdit();
                        e.Updated = false;
                        return;
                    }
                    // Control values are copied into the row before the grid refresh, so the
                    // refreshed grid shows them, and the row is reselected afterwards.
                    DecorateExpressionRowWithUI(curExprRow);
                    view.PnlEditorEnabled = false;
                    view.RefreshCriteriaGrid();
                    view.SelectCurrentRow(curExprRow);
                    OnCustomFilterChanged();
                    e.Updated = true;
                    break;
                case CustomFilterRowEditButtonSetController.ExpressionRowEditButton.DiscardChanges:
                    if (curExprRow == null)
                        return;
                    // Reloads the editors from the saved row, throwing away unsaved input, and
                    // clears any value error.
                    UpdateEditControls(curExprRow);
                    view.PnlEditorEnabled = false;
                    view.SetErrorProviderTxtValue(string.Empty);
                    break;
                case CustomFilterRowEditButtonSetController.ExpressionRowEditButton.Delete:
                    if (curExprRow == null)
                        return;
                    // The row is detached from its filter before it leaves the binding source.
                    curExprRow.CustomFilter = null;
                    view.ExpressionRowBindingSourceRemove(curExprRow);
                    view.processEvents = false;
                    // With the last row gone there is nothing left to show, so the current row and
                    // the editors are cleared.
                    if (view.ExpressionRowBindingSourceCount()==0)
                    {
                        curExprRow = null;
                        UpdateEditControls(null);
                    }
                    view.PnlEditorEnabled = false;
                    view.UpdateGridbuttons();
                    view.processEvents = true;
                    OnCustomFilterChanged();
                    break;
            }
        }

        

        public bool Save()
        {
            return view.Save();
        }

        /// <summary>
        /// If no property or operator is selected, the read helpers select one first, so the row
        /// receives exactly what the controls show afterwards.
        /// </summary>
        private void DecorateExpressionRowWithUI(ExpressionRow exprRow)
        {
            exprRow.Property = ReadCurrentQuerableProperty();
            exprRow.Operator = ReadCurrentExpressionOperator();
            exprRow.Value = view.TxtValueText;
            exprRow.CaseSensitive = view.ChkCaseSensitiveChecked;
        }

        /// <summary>
        /// Disables and unchecks case sensitivity for non-String properties, installs the
        /// property's validator, overwrites the value box with its default, and replaces the
        /// operator list with ExpressionOperatorsManager.GetValidOps. Because the value is
        /// overwritten here, code restoring a saved row must set the value after this call.
        /// </summary>
        private void PropertyOperatorChain()
        {
            QuerableProperty aProp = ReadCurrentQuerableProperty();
            QuerablePropertyBag curProp = QuerablePropertyBag.GetOrCreate(aProp);
            view.ChkCaseSensitiveEnabled = curProp.PropertyType == QuerablePropertyType.String;
            if (!view.ChkCaseSensitiveEnabled)
            {
                view.ChkCaseSensitiveChecked = false;
            }
            view.TxtValueValidator = curProp.PropertyValueValidator;
            view.TxtValueText = curProp.PropertyDefaultValue;

            ExpressionOperator[] validOps = ExpressionOperatorsManager.GetValidOps(aProp);
            view.SetOperatorDataSource(validOps);
        }

        private QuerableProperty ReadCurrentQuerableProperty()
        {
            // With nothing selected, GetPreviousPropertyValue yields default(QuerableProperty), so
            // the entry holding that value is selected before it is read.
            if (view.PropertySelectedIndex == -1)
            {
                QuerableProperty prevProperty=GetPreviousPropertyValue();
                PreservePreviousPropertyValue(prevProperty);
            }
            
            return view.PropertySelectedValue;
        }

        private ExpressionOperator ReadCurrentExpressionOperator()
        {
            // Falls back to the first operator in the list when none is selected.
            if (view.OperatorSelectedIndex == -1)
                view.OperatorSelectedIndex = 0;

            return view.OperatorSelectedValue;
        }

        /// <summary>
        /// Null clears the editors and removes the validator. A row is shown by selecting its
        /// property, running PropertyOperatorChain, and then setting operator, value and case, in
        /// that order so the row's values replace the property defaults.
        /// </summary>
        public void UpdateEditControls(ExpressionRow exprRow)
        {
            if (exprRow == null)
            {
                view.PropertySelectedIndex = -1;
                view.OperatorSelectedIndex = -1;
                view.TxtValueText = null;
                view.TxtValueValidator = null;
                view.ChkCaseSensitiveChecked = false;
                view.ChkCaseSensitiveEnabled = true;
            }
            else
            {
                view.PropertySelectedValue = exprRow.Property;
                PropertyOperatorChain();
                view.OperatorSelectedValue = exprRow.Operator;
                view.TxtValueText = exprRow.Value;
                view.ChkCaseSensitiveChecked = exprRow.CaseSensitive;
            }
        }

        public void TxtValue_TextChanged()
        {
            TheApp.Instance.RaiseVSSHelpEvent("FilterCustom_Value");
            view.SetErrorProviderTxtValue(string.Empty);
            // Raised only while the value box is enabled, so the clearing done in
            // OperatorSelectedIndexChanged for a disabled box raises no second change.
            if (view.processEvents && view.TxtValueEnabled)
            {
                OnCustomFilterChanged();
            }
        }

        public void ChkCaseSensitive_CheckedChanged()
        {
            OnCustomFilterChanged();
        }

        /// <summary>
        /// Returns true when the value is invalid, the reverse of IsValid. With no validator, for
        /// example after UpdateEditControls(null), it returns false and leaves the error display as
        /// it was.
        /// </summary>
        public bool TxtValue_Validating()
        {
            bool isError = false;
            IValidator validator= view.TxtValueValidator;
            if (validator != null)
            {
                isError = !validator.IsValid(view.TxtValueText);
                if (isError)
                {
                    view.SetErrorProviderTxtValue(Strings.ValueMustBeNumeric);
                }
                else
                {
                    view.SetErrorProviderTxtValue(string.Empty);
                }
            }
            return isError;
        }

        public void VSSHELP_Property_Click()
        {
            TheApp.Instance.RaiseVSSHelpEvent("FilterCustom_Property");
        }

        public void VSSHELP_Operator_Click()
        {
            TheApp.Instance.RaiseVSSHelpEvent("FilterCustom_Operator");
        }

        public void VSSHELP_Value_Click()
        {
            TheApp.Instance.RaiseVSSHelpEvent("FilterCustom_Value");
        }

        public void VSSHELP_CaseSensitive_Click()
        {
            TheApp.Instance.RaiseVSSHelpEvent("FilterCustom_CaseSensitive");
        }

        public void VSSHELP_Criteria_Click(int columnIndex)
        {
            // Column indexes 0 to 3 map to the help keys for the property, operator, value and
            // case-sensitive columns; any other index raises nothing.
            switch (columnIndex)
            {
                case 0: TheApp.Instance.RaiseVSSHelpEvent("FilterCustom_colProperty");
                    break;
                case 1: TheApp.Instance.RaiseVSSHelpEvent("FilterCustom_colOperator");
                    break;
                case 2: TheApp.Instance.RaiseVSSHelpEvent("FilterCustom_colValue");
                    break;
                case 3: TheApp.Instance.RaiseVSSHelpEvent("FilterCustom_colCaseSensitive");
                    break;
                
            }
        }
    }
}
