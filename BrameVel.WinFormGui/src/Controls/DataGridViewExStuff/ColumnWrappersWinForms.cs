/*
 * Adapts a WinForms DataGridView and its columns to the IColumnSetWrapper and IColumnWrapper
 * interfaces. Code written against those interfaces can then read column visibility, data binding,
 * value type, bound property, display format and tag without touching WinForms types. Each
 * property reads straight through to the live column, so it returns the grid's state at the moment
 * of the read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff
{
    public class ColumnSetWrapperWinForms : IColumnSetWrapper
    {
        private DataGridView grid;
        public ColumnSetWrapperWinForms(DataGridView grid)
        {
            this.grid = grid;
        }
        public IEnumerable<IColumnWrapper> GetColumns()
        {
            // The sequence is lazy: each enumeration creates a new wrapper per column, in the
            // order of the grid's column collection.
            foreach (DataGridViewColumn col in grid.Columns)
            {
                yield return new ColumnWrapperWinForms(col);
            }
        }
    }
    public class ColumnWrapperWinForms : IColumnWrapper
    {
        private DataGridViewColumn column;
        public ColumnWrapperWinForms(DataGridViewColumn column)
        {
            this.column = column;
        }
        public bool Visible
        {
            get { return column.Visible; }
        }
        public bool Bounded
        {
            get { return column.IsDataBound; }
        }
        public Type ItsType
        {
            get
            {
                // Mono leaves ValueType null on a data-bound column; .NET puts the bound
                // property's type there
                if (column.ValueType == null && column.IsDataBound)
                {
                    PropertyDescriptor bound = ListBindingHelper.GetListItemProperties(column.DataGridView.DataSource).Find(column.DataPropertyName, true);
                    if (bound != null)
                        return bound.PropertyType;
                }
                return column.ValueType;
            }
        }
        public string DataPropertyName
        {
            get { return column.DataPropertyName; }
        }
        public object NativeColumn
        {
            get { return column; }
        }
        public string Format
        {
            get { return column.DefaultCellStyle.Format; }
        }
        public object Tag
        {
            get { return column.Tag; }
        }
    }
}
