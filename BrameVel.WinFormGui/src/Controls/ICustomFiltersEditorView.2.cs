/*
 * Declares the custom filter editor view as seen by its controller. It has property and operator
 * selectors, the value text box with its validator and error display, and a case-sensitivity check
 * box. It also has the grid of ExpressionRow criteria bound to a CustomFilter.
 */
using BrameVel.Spider.DB.Entities;
using BrameVel.BL.Filters;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Controls
{
    #region interfaces

    public interface ICustomFiltersEditorView
    {
        bool processEvents { get; set; }
        void SetPropertyDataSource();
        void SetOperatorDataSource(ExpressionOperator[] ops);
        int PropertySelectedIndex { get; set; }
        QuerableProperty PropertySelectedValue { get; set; }
        ExpressionOperator OperatorSelectedValue { get; set; }
        int OperatorSelectedIndex { get; set; }
        /// <summary>
        /// PropertyItemsCount and GetPropertyAt let the property list be walked by index, each
        /// entry wrapped in an EnumViewModel.
        /// </summary>
        int PropertyItemsCount { get; }
        EnumViewModel<QuerableProperty> GetPropertyAt(int index);
        void BindIt(CustomFilter customFilter);
        bool TxtValueEnabled { get; set; }
        string TxtValueText { get; set; }
        bool ChkCaseSensitiveEnabled { get; set; }
        bool ChkCaseSensitiveChecked { get; set; }
        bool OperatorNotAvailable { get; }
        ExpressionRow GetCriteriaAt(int rowIndex);
        bool PnlEditorEnabled { set; }
        void SetErrorProviderTxtValue(string msg);
        void SelectCurrentRow(ExpressionRow exprRow);
        /// <summary>
        /// Criteria rows are added and removed through the view's binding source and counted by
        /// ExpressionRowBindingSourceCount.
        /// </summary>
        void ExpressionRowBindingSourceAdd(ExpressionRow exprRow);
        void ExpressionRowBindingSourceRemove(ExpressionRow exprRow);
        int ExpressionRowBindingSourceCount();
        IValidator TxtValueValidator { get; set; }
        bool ValidateControl();
        void RefreshCriteriaGrid();
        bool Save();
        CustomFilterRowEditButtonSetController GetCustomFilterRowEditButtonSetController();
        void UpdateGridbuttons();
    }

    #endregion
}
