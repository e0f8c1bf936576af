/*
 * Edits a list of filter conditions, each row holding a property, an operator, a value and a
 * case-sensitivity flag bound to ExpressionRow fields. Both combo columns list every enum value so
 * stored values can display, but when the operator editor opens, its choices narrow to the
 * operators ExpressionOperatorsManager.GetValidOps returns for the row's property. Picking a
 * property commits at once, which raises the value-changed handler that resets the operator to the
 * first valid one. Cells go into edit mode as soon as they are entered or clicked, while a
 * row-header click ends editing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BrameVel.BL.Filters;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Controls
{
    /// <summary>
    /// provides data grid from Epxression Rows
    /// </summary>
    public  class ExpressionRowsGrid : DataGridView
    {
        private BindingSource expressionRowBindingSource;
        private DataGridViewComboBoxColumn colProperty;
        private DataGridViewComboBoxColumn colOperator;
        private DataGridViewTextBoxColumn colValue;
        private DataGridViewCheckBoxColumn colCaseSensitive;

        /// <summary>
        /// Owns the designer BindingSource and is released in Dispose.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// constucts ExpressionRowsGrid 
        /// </summary>
        public ExpressionRowsGrid()
        {
            InitializeComponent();
            // Turning off auto-generation keeps only the four designer columns when a list is
            // bound.
            AutoGenerateColumns = false;

            colProperty.DataSource = Enum.GetValues(typeof(QuerableProperty));
            // The full enum is the column's list, so any stored operator can show; the
            // per-property narrowing is applied only to the editing combo.
            colOperator.DataSource = Enum.GetValues(typeof(ExpressionOperator));
        }

        /// <summary>
        /// binds list to data grid
        /// </summary>
        /// <param name="list">list of expressions</param>
        public void BindIt(List<ExpressionRow> list)
        {
            // Calls from another thread are marshalled to the UI thread with Invoke, which blocks
            // until binding is done.
            if (InvokeRequired)
            {
                var bindItCallback = new BindItDelegate(BindIt);
                Invoke(bindItCallback, new object[] { list });
            }
            else
            {
                this.SuspendLayout();
                // The list replaces the designer BindingSource as DataSource.
                DataSource = list;
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// on cell enter
        /// </summary>
        protected override void OnCellEnter(DataGridViewCellEventArgs e)
        {
          
            //  e.RowIndex == -1 means that we are over header and ColumnIndex  -1 means that were are over row header
            if (e.ColumnIndex == -1 || e.RowIndex == -1) return;

            // Entering a data cell opens its editor at once; BeginEdit(true) selects the cell's
            // contents.
            EditMode = DataGridViewEditMode.EditOnEnter;
            if (!IsCurrentCellInEditMode)
                BeginEdit(true);

            base.OnCellEnter(e);
        }

        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            // Only the two combo columns are handled here; the text and check-box editors pass
            // straight to the base class.
            if (CurrentCell == null ||
                (CurrentCell.ColumnIndex != colProperty.Index && CurrentCell.ColumnIndex != colOperator.Index))
                return;

            var cb = e.Control as ComboBox;
            if (cb != null)
            {
                if (CurrentCell.ColumnIndex == colOperator.Index)
                {
                    // The operator dropdown is rebuilt each time it opens, so it shows only
                    // operators valid for the property currently in this row.
                    var selectedProp = ReadCurrentQuerableProperty();
                    cb.DataSource = ExpressionOperatorsManager.GetValidOps(selectedProp);
                }
            }
            base.OnEditingControlShowing(e);
           
        }

        /// <summary>
        /// upon change of current cell
        /// </summary>
        protected override void OnCurrentCellDirtyStateChanged(EventArgs e)
        {
            // Committing at once is limited to the property column, so choosing a property raises
            // CellValueChanged immediately rather than when the cell is left.
            if (CurrentCell == null || CurrentCell.ColumnIndex != colProperty.Index) return;

            if (IsCurrentCellDirty)
                CommitEdit(DataGridViewDataErrorContexts.Commit);
            base.OnCurrentCellDirtyStateChanged(e);
        }

        /// <summary>
        /// upon change if cell value in data grid
        /// </summary>
        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) return;

            if (e.ColumnIndex == -1 || e.ColumnIndex != colProperty.Index) return;
            

            // The property is read from the current row, which is the row being edited when the
            // commit above raised this event.
            var selectedProp = ReadCurrentQuerableProperty();
            var validOps =
                ExpressionOperatorsManager.GetValidOps(selectedProp);
            // When the property has no valid operators, the row's operator is left unchanged.
            if (validOps != null && validOps.Length != 0)
                Rows[e.RowIndex].Cells[colOperator.Index].Value = validOps[0];
            base.OnCellValueChanged(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            HitTestInfo hitTestInfo = HitTest(e.X, e.Y);

            if (hitTestInfo == HitTestInfo.Nowhere || hitTestInfo.Type == DataGridViewHitTestType.None)
            {
                //do nothing
            }
            else if (hitTestInfo.Type == DataGridViewHitTestType.RowHeader)
            {
                // A row-header click leaves edit mode and stops new edits opening on entry, so a
                // row can be selected without an editor appearing.
                EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
                EndEdit();
            }
            else if (hitTestInfo.Type == DataGridViewHitTestType.Cell && hitTestInfo.ColumnIndex != -1 &&
                     hitTestInfo.RowIndex != -1)
            {
                if (hitTestInfo.Type == DataGridViewHitTestType.Cell)
                {
                    // A click on a data cell restores edit-on-enter, which the row-header branch
                    // may have turned off.
                    EditMode = DataGridViewEditMode.EditOnEnter;
                    if (!IsCurrentCellInEditMode)
                    {
                        var column = Columns[CurrentCell.ColumnIndex];
                    }
                }
            }
          
            base.OnMouseClick(e);
        }

        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            base.OnDataError(displayErrorDialogIfNoHandler,e);
        }

        private QuerableProperty ReadCurrentQuerableProperty()
        {
            // An empty property cell is first set to the enum's default value, so the cast below
            // never unboxes null.
            var cell = CurrentRow.Cells[colProperty.Index];
            if (cell.Value == null)
            {
                cell.Value = default(QuerableProperty);
            }
            return (QuerableProperty) cell.Value;
        }

        public IList<ExpressionRow> GetExpressionList()
        {
            // Ending a pending edit first pushes the value still in an editor into its row.
            if (IsCurrentCellInEditMode)
                EndEdit();
            IList<ExpressionRow> list = null;
            if (DataSource != null)
                list = (DataSource is BindingSource ? ((BindingSource)DataSource).List : DataSource) as IList<ExpressionRow>;
            return list;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }


        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.expressionRowBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.colProperty = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colOperator = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCaseSensitive = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.expressionRowBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // expressionRowBindingSource
            // 
            this.expressionRowBindingSource.DataSource = typeof(BrameVel.Spider.DB.Entities.ExpressionRow);
            // 
            // colProperty
            // 
            this.colProperty.DataPropertyName = "Property";
            this.colProperty.HeaderText = "Property";
            this.colProperty.Name = "colProperty";
            // 
            // colOperator
            // 
            this.colOperator.DataPropertyName = "Operator";
            this.colOperator.HeaderText = "Operator";
            this.colOperator.Name = "colOperator";
            // 
            // colValue
            // 
            this.colValue.DataPropertyName = "Value";
            this.colValue.HeaderText = "Value";
            this.colValue.Name = "colValue";
            // 
            // colCaseSensitive
            // 
            this.colCaseSensitive.DataPropertyName = "CaseSensitive";
            this.colCaseSensitive.HeaderText = "Case Sensitive";
            this.colCaseSensitive.Name = "colCaseSensitive";
            // 
            // ExpressionRowsGrid
            // 
            this.AllowUserToResizeRows = false;
            this.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colProperty,
            this.colOperator,
            this.colValue,
            this.colCaseSensitive});
            this.DataSource = this.expressionRowBindingSource;
            this.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            ((System.ComponentModel.ISupportInitialize)(this.expressionRowBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Signature used to marshal BindIt onto the UI thread.
        /// </summary>
        private delegate void BindItDelegate(List<ExpressionRow> list);
    }
}
