/*
 * View contract for the custom filter editor. It covers property and operator pickers, a value
 * text box with its validator, error text and case-sensitivity option, and a grid of expression
 * rows backed by a binding source. Through these members the caller selects items by index or
 * value, binds a CustomFilter, adds and removes rows, validates, and saves without touching
 * controls directly. Save and ValidateControl report success as a bool.
 */
using BrameVel.BL.Filters;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Helpers;

namespace BrameVel.WinFormGui.Controls
{
  public interface ICustomFiltersEditorView
  {
    bool processEvents { get; set; }

    void SetPropertyDataSource();
    void SetOperatorDataSource(ExpressionOperator[] ops);

    int PropertySelectedIndex { get; set; }
    QuerableProperty PropertySelectedValue { get; set; }
    ExpressionOperator OperatorSelectedValue { get; set; }
    int OperatorSelectedIndex { get; set; }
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
}
