/*
 * Wraps a read-only, single-column grid of saved custom filters. Callers bind a list with
 * SetCustomFilters, read or set the selection by item or by position, and listen for clicks.
 * Selection is moved through the grid's currency manager, the same one that reports
 * SelectedCustomFilterIndex, so both views of the selection agree. A single click raises
 * CustomFilterSelectionChanged and a double click raises CustomFilterSelected; neither carries
 * data, so handlers read SelectedCustomFilter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Controls
{
    public partial class CustomFiltersGrid : UserControl
    {
        public CustomFiltersGrid()
        {
            InitializeComponent();
            dgvCustomFilters.AutoGenerateColumns = false;
        }

        public void ClearSelection()
        {
            dgvCustomFilters.ClearSelection();
        }

        public CustomFilter SelectedCustomFilter
        {
            // Null when there is no current row, or when its bound item is not a CustomFilter.
            get
            {
                DataGridViewRow currentRow = dgvCustomFilters.CurrentRow;
                if (currentRow == null)
                {
                    return null;
                }
                return currentRow.DataBoundItem as CustomFilter;
            }
            set
            {
                // Finds the first row whose bound item Equals value and moves the currency manager
                // there. A null or unlisted filter, or a grid without a BindingContext, leaves the
                // selection unchanged.
                int index = -1;
                DataGridViewRow dvr=null;
                for (int i = 0; i < dgvCustomFilters.Rows.Count; i++)
                {
                    dvr = dgvCustomFilters.Rows[i];
                    if (dvr.DataBoundItem!=null && dvr.DataBoundItem.Equals(value))
                    {
                        index = i;
                        break;
                    }
                }
                if (index > -1)
                {
                    BindingContext bindingContext = dgvCustomFilters.BindingContext;
                    if (bindingContext == null)
                    {
                       return;
                    }
                    BindingManagerBase cm = bindingContext[dgvCustomFilters.DataSource];
				    if (cm == null)
                    {
                       return;
                    }
				    cm.Position = index;
                }
            }
        }

        public int SelectedCustomFilterIndex
        {
            // The currency manager's Position for the grid's data source, or -1 without a binding
            // context; an empty list also gives -1.
            get 
            {
                BindingContext currentBindingContext = dgvCustomFilters.BindingContext;
                if (currentBindingContext == null)
                {
                    return -1;
                }
                BindingManagerBase currencyManager = currentBindingContext[dgvCustomFilters.DataSource];
				if (currencyManager == null)
                {
                    return -1;
                }
				return currencyManager.Position;
            }

        }

        public void SetCustomFilters(IList<CustomFilter> customFilters)
        {
            // Replaces the designer's binding source with the list itself, so the list becomes the
            // key for the currency manager looked up above.
            dgvCustomFilters.DataSource = customFilters;
        }

        public event EventHandler<EventArgs> CustomFilterSelected;
        protected virtual void OnCustomFilterSelected()
        {
            if (CustomFilterSelected != null)
            {
                CustomFilterSelected(this, EventArgs.Empty);
            }
        }

        public event EventHandler<EventArgs> CustomFilterSelectionChanged;
        protected virtual void OnCustomFilterSelectionChanged()
        {
            if (CustomFilterSelectionChanged != null)
            {
                CustomFilterSelectionChanged(this, EventArgs.Empty);
            }
        }

        private void dgvCustomFilters_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with RowIndex -1 and raise no event, here and in the
            // single-click handler below.
            if (e.RowIndex < 0)
            {
                return;
            }
            OnCustomFilterSelected();
        }

        private void dgvCustomFilters_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            OnCustomFilterSelectionChanged();
        }
    }
}
