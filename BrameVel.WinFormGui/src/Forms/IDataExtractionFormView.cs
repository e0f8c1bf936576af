/*
 * Defines the view for the data extraction form, where expressions are edited, grouped into sets
 * and shown as result-grid columns. A caller fills the form through binding methods and toggles
 * each toolbar button and panel separately. Name, value and set-name errors each go to their own
 * error provider. Results arrive as DataGridViewSnippetsRow items, bound together with an
 * ExportContext.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BrameVel.BL.DataExtraction;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.Controls;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff;

namespace BrameVel.WinFormGui.Forms
{
    public interface IDataExtractionFormView : ITabFormView, GuiInterfaces.ICloseView
    {
        void SetGwtPreferredSiteProperty(string baseUri);

        /// <summary>
        /// These button states can only be written: the caller sets them, and the view never
        /// reports them back.
        /// </summary>
        Boolean NewButtonEnabled { set; }

        Boolean DeleteButtonEnabled { set; }

        /// <summary>
        /// ExpressionsCount and GetExpression(index) together let a caller walk the view's
        /// expressions by index.
        /// </summary>
        Int32 ExpressionsCount { get; }

        Expression GetExpression(int index);

        ICollection WorkingExpressions { get; }

        void CreateWorkingExpressions();

        /// <summary>
        /// addToSelectedSet defaults to false, so a caller must opt in to adding the expression to
        /// the selected set.
        /// </summary>
        void AddExpression(Expression expression, bool addToSelectedSet = false);

        IList ExpressionSets { get; set; }

        void EnableControlsPrepareData(Boolean enable);

        void ShowMessageBoxError(String message, String title);

        void ShowMessageBoxWarning(String message, String title);

        /// <summary>
        /// The confirm prompt returns a plain bool. The three-way prompt returns a nullable bool,
        /// so true, false and null can stand for yes, no and cancel.
        /// </summary>
        Boolean ShowShowMessageBoxConfirm(String message, String title);

        Boolean? ShowShowMessageBoxYesNoCancel(String message, String title);

        Boolean Aborted { get; }

        void SortableBind(Collection<DataGridViewSnippetsRow> list, ExportContext context);

        String FormText { get; set; }

        void BindExpressionToUI(Expression expression);

        void BindExpressionSetToUI(ExpressionsSet expressionsSet);

        void SelectExpression(Expression expression);

        void AddColumn(String exprName, Expression expr);

        void RemoveColumn(Expression expression);

        /// <summary>
        /// The method returns a bool and delivers the chosen set and its index through out
        /// parameters. C# requires the implementation to assign both on every return, even when it
        /// returns false.
        /// </summary>
        bool ShowExpressionPicker(out ExpressionsSet selectedExpressionSet, out int selectedExpressionSetIndex);

        void ValidateForm();

        void SetExpressionsDataSource(ICollection source);

        void AlignUIData(Expression expression);

        void ClearResults();

        Boolean ProcessEvents { set; }

        void EnableDisableToolbar(Boolean enabled);

        void EnableDisableControlsPanel(Boolean enabled);

        void EnableDisableResultGrid(Boolean enabled);

        void EnableDisableApplyButton(Boolean enabled);

        void EnableDisableDiscardColumnsSetButton(Boolean enabled);

        void EnableDisableNewDropDownButton(Boolean enabled);

        void EnableDisableLoadColumnsSetButton(Boolean enabled);

        void EnableDisableDeleteColumnsSetButton(Boolean enabled);

        void EnableDisableSaveColumnsSetButton(Boolean enabled);

        DataGridViewSnippetsRow GetSelectedItem();

        DataGridViewExController GetDataGridViewExController();

        /// <summary>
        /// The index defaults to -1, a value outside any valid list position, for calls that have
        /// no index for the set.
        /// </summary>
        void SetSelectedExpressionsSet(ExpressionsSet expressionsSet, int expressionsSetIndex = -1);

        void ExtractWhatAdd(String item);

        Int32 ExtractWhatCount { get; }

        Int32 ExtractWhatSelectedIndex { set; }

        /// <summary>
        /// Converts an expression list into an untyped ICollection, the same type that
        /// SetExpressionsDataSource accepts.
        /// </summary>
        ICollection CreateExpressionList(IList<Expression> expressionsSet);

        /// <summary>
        /// Each input field has its own error setter, and ClearXPathErrorProvider is the single
        /// clearing call.
        /// </summary>
        void ClearXPathErrorProvider();

        void SetTxtExpressionNameErrorProvider(String message);

        void SetTxtExpressionValueErrorProvider(String message);

        void SetTxtSetNameErrorProvider(String message);

        void DeleteExpression(Expression expression);

        IEnumerable<Expression> GetExpressions(Expression expression);
    }
}
