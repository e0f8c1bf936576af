/*
 * Edits the expression rows of a custom filter through a view. The view forwards its selection,
 * text, checkbox and button events to the controller. The controller reads the chosen property and
 * operator back from the view, refreshes the controls that depend on them and raises
 * CustomFilterChanged. Choosing a property rebuilds the operator list, the value validator and the
 * default value. Choosing an operator enables or clears the value and case-sensitivity inputs.
 * Grid buttons add, edit, update, discard or delete the current row, and the view's processEvents
 * flag is turned off around bulk control changes.
 */
using System;
using System.Windows.Forms;
using BrameVel.BL;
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
        /// Obtained from the view and used by the Update button to put the button set back into
        /// edit mode when validation fails.
        /// </summary>
        private CustomFilterRowEditButtonSetController customFilterRowEditButtonSet;
        /// <summary>
        /// Row being edited, shared by the button handlers; null means no row is selected, and the
        /// Edit, Update, DiscardChanges and Delete buttons then do nothing.
        /// </summary>
        public ExpressionRow curExprRow;
        /// <summary>
        /// Filter that newly added rows are attached to; it must be set through SetCustomFilter
        /// before AddNew is used.
        /// </summary>
        public CustomFilter customFilter;


        #region Events

        public event EventHandler<EventArgs> CustomFilterChanged;
        public virtual void OnCustomFilterChanged()
        {
            if (CustomFilterChanged != null)
                CustomFilterChanged(this, EventArgs.Empty);
        }

        #endregion

        public CustomFiltersEditorController(ICustomFiltersEditorView view)
        {
            this.view = view;

            this.customFilterRowEditButtonSet = view.GetCustomFilterRowEditButtonSetController();

            this.InitPropertiesAndOperators();
            // The handler is detached only through the view control's Disposed event, so this is
            // possible only when the view is a Control.
            TheApp.Instance.LanguageChanged += AppLanguageChanged;
            var viewControl = view as Control;
            if (viewControl != null)
                viewControl.Disposed += (s, e) => TheApp.Instance.LanguageChanged -= AppLanguageChanged;
        }

        public void AppLanguageChanged(object sender, EventArgs e)
        {
            // Switched off so that rebuilding the property list with translated texts does not run
            // the view's change handling.
            view.processEvents = false;
            this.InitPropertiesAndOperators();
            view.processEvents = true;
        }
        
        private void InitPropertiesAndOperators()
        {
            // Rebinding the property list can lose the selection, so the current enum value is
            // captured first and selected again afterwards.
            var prevProperty = GetPreviousPropertyValue();
            view.SetPropertyDataSource();
            PreservePreviousPropertyValue(prevProperty);
            this.PropertyOperatorChain();
        }

        private QuerableProperty GetPreviousPropertyValue()
        {
            int idx = view.PropertySelectedIndex;
            // NotSet stands for "nothing selected", for example when the index is -1.
            QuerableProperty prevProperty = QuerableProperty.NotSet;
            if (idx != -1)
                prevProperty = view.PropertySelectedValue;
            return prevProperty;
        }

        private void PreservePreviousPropertyValue(QuerableProperty prevProperty)
        {
            // Linear search where the first item with an equal enum value wins; if no item
            // matches, the selection stays as the rebinding left it.
            for (var i = 0; i < view.PropertyItemsCount; i++)
            {
                EnumViewModel<QuerableProperty> item = view.GetPropertyAt(i);
                if (item.Value == prevProperty)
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

        public void PropertySelectedIndexChanged()
        {
            this.PropertyOperatorChain();
            this.OnCustomFilterChanged();
        }

        public void OperatorSelectedIndexChanged()
        {
            // Raised before the availability check, so any operator change is reported even when
            // no operator can be read.
            this.OnCustomFilterChanged();
            if (view.OperatorNotAvailable) return;
            var expOp = view.OperatorSelectedValue;
            var prop = this.ReadCurrentQuerableProperty();
            ExpressionOperatorBag opBag = ExpressionOperatorBag.GetOrCreate(expOp);
            QuerablePropertyBag propBag = QuerablePropertyBag.GetOrCreate(prop);

            // The value box is enabled only for Data-type operators, and the case box only for
            // Text properties. For example, with a Text property and a non-Data operator, the
            // value text is cleared and the box unchecked, but the checkbox stays enabled.
            view.TxtValueEnabled = opBag.Type == ExpressionOperatorType.Data;
            view.ChkCaseSensitiveEnabled = propBag.PropertyType == QuerablePropertyType.Text;

            if (!view.TxtValueEnabled)
            {
                view.TxtValueText = String.Empty;
                view.ChkCaseSensitiveChecked = false;
            }
        }

        public void ButtonSet_ButtonClicked(CustomFilterRowEditButtonSetEventArgs e)
        {
            switch (e.Button)
            {
                case CustomFilterRowEditButtonSetController.ExpressionRowEditButton.AddNew:
                    // Clears the controls first, so DecorateExpressionRowWithUI fills the new row
                    // with defaults. The property falls back to the NotSet entry if there is one,
                    // the operator to index 0, and the value to the cleared text.
                    this.UpdateEditControls(null);

                    view.processEvents = false; //avoid firing serie of events
                    //construct new row
                    ExpressionRow row = new ExpressionRow();
                    row.CustomFilter = customFilter;
                    DecorateExpressionRowWithUI(row);
                    this.curExprRow = row;
                    view.ExpressionRowBindingSourceAdd(row);
                    view.SelectCurrentRow(curExprRow);
                    view.PnlEditorEnabled = true;
                    view.processEvents = true;

                    break;
                case CustomFilterRowEditButtonSetController.ExpressionRowEditButton.Edit:
                    if (this.curExprRow == null) return;
                    // Edit only unlocks the editor panel; the row is changed later by Update.
                    view.PnlEditorEnabled = true;
                    break;
                case CustomFilterRowEditButtonSetController.ExpressionRowEditButton.Update:
                    if (this.curExprRow == null)
                    {
                        // e.Updated tells the button set whether the row was actually written.
                        e.Updated = false;
                        return;
                    }
                    if (!view.ValidateControl())
                    {
                        // On failed validation the panel stays open and the button set returns to
                        // edit mode.
                        customFilterRowEditButtonSet.UpdateForEdit();
                        e.Updated = false;
                        return;
                    }
                    DecorateExpressionRowWithUI(this.curExprRow);
                    view.PnlEditorEnabled = false;
                    view.RefreshCriteriaGrid();
                    view.SelectCurrentRow(curExprRow);
                    this.OnCustomFilterChanged();
                    e.Updated = true;
                    break;
                case CustomFilterRowEditButtonSetController.ExpressionRowEditButton.DiscardChanges:
                    if (this.curExprRow == null) return;
                    // Reloads the controls from the stored row, dropping unsaved edits, and clears
                    // any validation error.
                    this.UpdateEditControls(curExprRow);
                    view.PnlEditorEnabled = false;
                    view.SetErrorProviderTxtValue(String.Empty);
                    break;
                case CustomFilterRowEditButtonSetController.ExpressionRowEditButton.Delete:
                    //Removes from collection
                    if (this.curExprRow == null) return;

                    // Detaches the row from its filter before removing it from the grid's binding
                    // source.
                    this.curExprRow.CustomFilter = null;
                    view.ExpressionRowBindingSourceRemove(this.curExprRow);

                    view.processEvents = false;
                    // Only an empty list resets curExprRow and the controls; otherwise curExprRow
                    // still refers to the removed row here.
                    if (view.ExpressionRowBindingSourceCount() == 0)
                    {
                        this.curExprRow = null;
                        UpdateEditControls(null);
                    }
                    view.PnlEditorEnabled = false;
                    view.UpdateGridbuttons();
                    view.processEvents = true;
                    this.OnCustomFilterChanged();
                    break;

            }
        }

        /// <summary>
        /// Delegates entirely to the view; the result is whatever the view reports.
        /// </summary>
        public bool Save()
        {
            return view.Save();
        }

        /// <summary>
        /// Reads values from the controls, and applies them to the expression row
        /// </summary>
        private void DecorateExpressionRowWithUI(ExpressionRow exprRow)
        {
            exprRow.Property = this.ReadCurrentQuerableProperty();
            exprRow.Operator = this.ReadCurrentExpressionOperator();
            exprRow.Value = view.TxtValueText;
            exprRow.CaseSensitive = view.ChkCaseSensitiveChecked;
        }

        /// <summary>
        /// Null resets every control to an empty, unselected state. Otherwise the controls are
        /// loaded from the row in a fixed order: the property first, then PropertyOperatorChain,
        /// which rebuilds the operator list and overwrites the value with the property's default,
        /// and only after that the operator and the value.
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
                return;
            }
            view.PropertySelectedValue = exprRow.Property;
            this.PropertyOperatorChain();

            view.OperatorSelectedValue = exprRow.Operator;

            view.TxtValueText = exprRow.Value;
            view.ChkCaseSensitiveChecked = exprRow.CaseSensitive;
        }

        /// <summary>
        /// Keeps the property-dependent controls consistent. An unchecked case box is forced for
        /// non-Text properties, the value validator and default value come from the property's bag,
        /// and only the operators ExpressionOperatorsManager allows for the property are offered.
        /// </summary>
        private void PropertyOperatorChain()
        {
            var prop = this.ReadCurrentQuerableProperty();
            QuerablePropertyBag propBag = QuerablePropertyBag.GetOrCreate(prop);

            view.ChkCaseSensitiveEnabled = propBag.PropertyType == QuerablePropertyType.Text;
            if (!view.ChkCaseSensitiveEnabled)
                view.ChkCaseSensitiveChecked = false;

            view.TxtValueValidator = propBag.PropertyValueValidator;
            view.TxtValueText = propBag.PropertyDefaultValue;

            ExpressionOperator[] validOps = ExpressionOperatorsManager.GetValidOps(prop);
            view.SetOperatorDataSource(validOps);
        }

        private QuerableProperty ReadCurrentQuerableProperty()
        {
            // With nothing selected, GetPreviousPropertyValue returns NotSet, so this only tries
            // to select a NotSet entry before reading the value.
            if (view.PropertySelectedIndex == -1)
            {
                QuerableProperty prevProperty = this.GetPreviousPropertyValue();
                PreservePreviousPropertyValue(prevProperty);
            }

            QuerableProperty prop = view.PropertySelectedValue;
            return prop;
        }

        private ExpressionOperator ReadCurrentExpressionOperator()
        {
            // Defaults to the first listed operator when none is selected.
            if (view.OperatorSelectedIndex == -1)
                view.OperatorSelectedIndex = 0;

            ExpressionOperator op = view.OperatorSelectedValue;
            return op;
        }

        public void TxtValue_TextChanged()
        {
            view.SetErrorProviderTxtValue(String.Empty);
            // A disabled value box does not raise a change, so clearing it from
            // OperatorSelectedIndexChanged adds no extra notification.
            if (view.TxtValueEnabled)
                this.OnCustomFilterChanged();
        }

        public void ChkCaseSensitive_CheckedChanged()
        {
            this.OnCustomFilterChanged();
        }

        /// <summary>
        /// Returns true when the value is invalid. With no validator the value is treated as valid,
        /// and the error text is not touched.
        /// </summary>
        public bool TxtValue_Validating()
        {
            var isInvalidAsBool = false;
            IValidator validator = view.TxtValueValidator;
            if (validator != null)
            {
                isInvalidAsBool = !validator.IsValid(view.TxtValueText);
                if (isInvalidAsBool)
                    view.SetErrorProviderTxtValue(Strings.ValueMustBeNumeric);
                else
                    view.SetErrorProviderTxtValue(String.Empty);
            }
            return isInvalidAsBool;
        }
    }
}
