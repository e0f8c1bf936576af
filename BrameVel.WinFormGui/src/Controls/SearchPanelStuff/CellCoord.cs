/*
 * Wraps a grid cell as a text range so a search result can point at it. Offset and Length are
 * plain settable values, while the row and column indexes are read live from the cell.
 */
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls.SearchPanelStuff
{
    public class CellCoord : ITextRange
    {
        public CellCoord(DataGridViewCell cell)
        {
            Cell = cell;
        }

        public int Offset
        {
            get;
            set;
        }

        public int Length
        {
            get;
            set;
        }

        public DataGridViewCell Cell
        {
            get; private set;
        }

        public int RowIndex
        {
            get { return Cell.RowIndex; }
        }

        public int ColumnIndex
        {
            get { return Cell.ColumnIndex; }
        }
    }
}
