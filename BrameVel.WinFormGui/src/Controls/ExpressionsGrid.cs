/*
 * Lists expression sets in a read-only grid with name and ColumnsNr columns, where only one row
 * can be selected at a time. A list is bound with SetExpressionSets. The selection is read from
 * the current row, and set or reported through the currency manager that the grid's BindingContext
 * keeps for that list, so setting SelectedExpressionSet also moves SelectedExpressionSetIndex.
 * Clicks on data rows raise ExpressionSetSelectionChanged and double clicks raise
 * ExpressionSetSelected, after which subscribers query the selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrameVel.Spider.DB.Entities;

namespace BrameVel.WinFormGui.Controls
{
    public partial class ExpressionsGrid : UserControl
    {
        public ExpressionsGrid()
        {
            InitializeComponent();
            dgvExpressions.AutoGenerateColumns = false;
        }

        public void ClearSelection()
        {
            dgvExpressions.ClearSelection();
        }

        public ExpressionsSet SelectedExpressionSet
        {
            get
            {
                // Null when the grid has no current row, for example before a list is bound or
                // when the list is empty.
                DataGridViewRow currentRow = dgvExpressions.CurrentRow;
                if (currentRow == null)
                {
                    return null;
                }
                return currentRow.DataBoundItem as ExpressionsSet;
            }
            set
            {
                // Rows are matched with Equals on the bound item, stopping at the first hit; with
                // no match or no binding context nothing changes.
                int index = -1;
                DataGridViewRow dvr = null;
                for (int i = 0; i < dgvExpressions.Rows.Count; i++)
                {
                    dvr = dgvExpressions.Rows[i];
                    if (dvr.DataBoundItem != null && dvr.DataBoundItem.Equals(value))
                    {
                        index = i;
                        break;
                    }
                }
                if (index > -1)
                {
                    BindingContext bindingContext = dgvExpressions.BindingContext;
                    if (bindingContext == null)
                    {
                        return;
                    }
                    BindingManagerBase cm = bindingContext[dgvExpressions.DataSource];
                    if (cm == null)
                    {
                        return;
                    }
                    cm.Position = index;
                }
            }
        }

        public int SelectedExpressionSetIndex
        {
            // -1 without a binding context; otherwise the manager's Position, which is also -1 for
            // an empty list.
            get
            {
                BindingContext currentBindingContext = dgvExpressions.BindingContext;
                if (currentBindingContext == null)
                {
                    return -1;
                }
                BindingManagerBase currencyManager = currentBindingContext[dgvExpressions.DataSource];
                if (currencyManager == null)
                {
                    return -1;
                }
                return currencyManager.Position;
            }

        }

        public void SetExpressionSets(IList<ExpressionsSet> Expressions)
        {
            // The list is bound directly, so it is the key used for the currency manager lookups
            // above.
            dgvExpressions.DataSource = Expressions;
        }

        public event EventHandler<EventArgs> ExpressionSetSelected;
        protected virtual void OnExpressionSelected()
        {
            if (ExpressionSetSelected != null)
            {
                ExpressionSetSelected(this, EventArgs.Empty);
            }
        }

        public event EventHandler<EventArgs> ExpressionSetSelectionChanged;
        protected virtual void OnExpressionSelectionChanged()
        {
            if (ExpressionSetSelectionChanged != null)
            {
                ExpressionSetSelectionChanged(this, EventArgs.Empty);
            }
        }
        private void dgvExpressions_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the column header arrive with RowIndex -1 and raise nothing.
            if (e.RowIndex < 0)
            {
                return;
            }
            OnExpressionSelected();
        }

        private void dgvExpressions_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            OnExpressionSelectionChanged();
        }
    }
}
