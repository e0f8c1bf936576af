/*
 * Read-only adapter that lets code outside WinForms query a DataGridViewColumn's visibility, data
 * binding and value type. NativeColumn returns the wrapped instance itself, which
 * UnboundColumnData.MatchesColumn compares by reference.
 */
using System;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff
{
    public class ColumnWrapperWinForms : IColumnWrapper
    {
        private readonly DataGridViewColumn column;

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
            get { return column.ValueType; }
        }

        public object NativeColumn
        {
            get { return column; }
        }
    }
}
