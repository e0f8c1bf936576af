namespace BrameVel.WinFormGui.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using BL;
    using BL.Filters;
    using Spider.DB.Entities;

    public class ExpressionRowsGrid : DataGridView
    {
        private IContainer components;
        private BindingSource expressionRowBindingSource;
        DataGridViewComboBoxColumn colProperty;
        DataGridViewComboBoxColumn colOperator;
        DataGridViewTextBoxColumn colValue;
        DataGridViewCheckBoxColumn colCaseSensitive;
        public ExpressionRowsGrid()
        {
            InitializeComponent();
            this.AutoGenerateColumns = false;

            this.colProperty.DataSource = Enum.GetValues(typeof(QuerableProperty));
            this.colOperator.DataSource = Enum.GetValues(typeof(ExpressionOperator));
        }

        delegate void BindItDelegate(List<ExpressionRow> list);

        public void BindIt(List<ExpressionRow> list)
        {
            if(this.InvokeRequired)
            {
                BindItDelegate d = new BindItDelegate(BindIt);
                this.Invoke(d, new object[]{list});
                return;
            }

            this.SuspendLayout();
          
            this.DataSource = list;

            this.ResumeLayout();
        }

        protected override void OnCellEnter(System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if ((e.ColumnIndex == -1) || (e.RowIndex == -1))
                return;

            this.EditMode = DataGridViewEditMode.EditOnEnter;
            if(!IsCurrentCellInEditMode)
            {
                BeginEdit(true);
            }

            base.OnCellEnter(e);
        }

      
        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            if ((CurrentCell == null) ||
                ((CurrentCell.ColumnIndex != this.colProperty.Index) &&
                 (CurrentCell.ColumnIndex != this.colOperator.Index)))
            return;
            
            ComboBox cb = e.Control as ComboBox;

            if (cb != null && CurrentCell.ColumnIndex == this.colOperator.Index )
            {
                QuerableProperty qp = ReadCurrentQuerableProperty();

                cb.DataSource = ExpressionOperatorsManager.GetValidOps(qp);
            }

            base.OnEditingControlShowing(e);
        }

        protected override void OnCurrentCellDirtyStateChanged(EventArgs e)
        {
            if (this.CurrentCell == null)
            {
                return;
            }
            if (this.CurrentCell.ColumnIndex != this.colProperty.Index)
            {
                return;
            }

            if(IsCurrentCellDirty)
            {
                CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
                
            base.OnCurrentCellDirtyStateChanged(e);
        }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
                return;

            if (e.ColumnIndex == -1)
                return;

            if (e.ColumnIndex != this.colProperty.Index)
                return;

            QuerableProperty qp = ReadCurrentQuerableProperty();

            ExpressionOperator[] ops = ExpressionOperatorsManager.GetValidOps(qp);

            if (ops != null && ops.Length > 0)
            {
                this.Rows[e.RowIndex].Cells[this.colOperator.Index].Value = ops[0];
            }

            base.OnCellValueChanged(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            DataGridView.HitTestInfo hti = this.HitTest(e.X, e.Y);
            if ((hti != DataGridView.HitTestInfo.Nowhere) && (hti.Type != DataGridViewHitTestType.None))
            {
                if (hti.Type == DataGridViewHitTestType.RowHeader)
                {
                    this.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
                    EndEdit();
                }
                else if (hti.Type == DataGridViewHitTestType.Cell)
                {
                    if ((hti.ColumnIndex != -1) && (hti.RowIndex != -1))
                    {
                        if (hti.Type == DataGridViewHitTestType.Cell)
                        {
                            EditMode = DataGridViewEditMode.EditOnEnter;

                            if (!IsCurrentCellInEditMode)
                            {
                                DataGridViewColumn col = this.Columns[this.CurrentCell.ColumnIndex];
                            }
                        }
                    }
                }
            }

            base.OnMouseClick(e);
        }
        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            base.OnDataError(displayErrorDialogIfNoHandler, e);
        }

        QuerableProperty ReadCurrentQuerableProperty()
        {
            DataGridViewCell cell = this.CurrentRow.Cells[this.colProperty.Index];

            if (cell.Value == null)
            {
                cell.Value = QuerableProperty.Address;
            }

            QuerableProperty qp = (QuerableProperty)cell.Value;

            return qp;
        }

        public IList<ExpressionRow> GetExpressionList()
        {
            if (this.IsCurrentCellInEditMode)
            {
                EndEdit();
            }
            
            IList<ExpressionRow> ret = null;

            if (DataSource != null)
            {
                BindingSource bs = DataSource as BindingSource;
                ret = bs != null ? (bs.List as IList<ExpressionRow>) : (DataSource as IList<ExpressionRow>);
            }
            return ret;
        }

        #region Component Designer generated code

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
    }
}
