/*
 * Exposes the columns of a WinForms DataGridView through IColumnSetWrapper. The iterator is lazy,
 * so the grid's columns are read only when enumeration runs, and each pass wraps them in new
 * ColumnWrapperWinForms objects.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff
{
    public class ColumnSetWrapperWinForms : IColumnSetWrapper
    {
        private readonly DataGridView grid;

        public ColumnSetWrapperWinForms(DataGridView grid)
        {
            this.grid = grid;
        }

        public IEnumerable<IColumnWrapper> GetColumns()
        {
            foreach (DataGridViewColumn column in grid.Columns)
            {
                var wrapper = new ColumnWrapperWinForms(column);
                yield return wrapper;
            }
        }
    }
}
