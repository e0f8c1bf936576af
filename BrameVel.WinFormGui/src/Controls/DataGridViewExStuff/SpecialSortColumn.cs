/*
 * Pairs an unbound grid column with the comparer ColumnSorter uses to sort rows by it.
 */
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff
{
    public class SpecialSortColumn<T>
    {
        public DataGridViewColumn Column { get; set; }
        public UnboundColumnComparer<T> Comparer { get; set; }
    }
}
