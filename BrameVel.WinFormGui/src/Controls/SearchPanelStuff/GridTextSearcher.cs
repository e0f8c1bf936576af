/*
 * Searches a DataGridView for the LookFor text, cell by cell in row order. The search starts just
 * after the selected cell, or at the first visible cell when nothing is selected, and runs forward
 * or backward. It returns a CellCoord for the first visible cell whose text contains the search
 * string. Stepping ends at the grid's last or first cell, where FindNext returns null.
 * SelectResult takes such a result, selects its cell and scrolls to it.
 */
using System;
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls.SearchPanelStuff
{
    public class GridTextSearcher : ITextSearcher
    {
        readonly DataGridView grid;

        public GridTextSearcher(DataGridView grid)
        {
            this.grid = grid;
        }

        public string LookFor
        {
            get;
            set;
        }

        public bool MatchCase
        {
            get;
            set;
        }

        /// <summary>
        /// Returns null for an empty search string, a grid with no starting cell, or no match
        /// before the edge of the grid. loopedAround is set only when the walk comes back to the
        /// cell it started from.
        /// </summary>
        public ITextRange FindNext(bool searchBackward, out bool loopedAround)
        {
            loopedAround = false;

            if (string.IsNullOrEmpty(LookFor))
            {
                return null;
            }

            var selCell = this.GetSelectedCell();
            // We start searching from the currently selected cell.
            // If no one is selected, then we start from the top
            DataGridViewCell curCell;
            if (selCell == null) {
                curCell = this.GetFirstVisibileCell();
            }
            else {
                curCell = this.GetNextCell(selCell, searchBackward);
            }

            if (curCell == null) {
                return null;
            }

            DataGridViewCell firstCell = null;
            // Without MatchCase, "abc" matches a cell holding "xABCx".
            var comparison = MatchCase ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase;
            while (true)
            {
                if (curCell == firstCell) {
                    loopedAround = true;
                    break;
                } else {
                    if (firstCell == null) {
                        firstCell = curCell;
                    }

                    // Hidden cells are stepped over but never matched.
                    if (curCell.Visible)
                    {
                        string val = GetCellTextValue(curCell);
                        if (val != null) {
                            int pos = val.IndexOf(LookFor, comparison);
                            if (pos != -1) {
                                break;
                            }
                        }
                    }

                    var nextCell = GetNextCell(curCell, searchBackward);
                    curCell = nextCell;
                    if (curCell == null) {
                        break;
                    }
                }
            }

            if (curCell == null) {
                return null;
            }

            return new CellCoord(curCell);
        }

        /// <summary>
        /// Uses Value when it is a string, otherwise FormattedValue when that is a string, so
        /// numbers are searched as displayed text. A null Value returns null without looking at
        /// FormattedValue.
        /// </summary>
        static string GetCellTextValue(DataGridViewCell cell)
        {
            if (cell.Value == null) {
                return null;
            }
            var str = cell.Value as string;
            if (str != null) {
                return str;
            }
            if (cell.FormattedValue != null) {
                str = cell.FormattedValue as string;
                if (str != null) {
                    return str;
                }
            }
            return null;
        }

        /// <summary>
        /// Takes the first entry of SelectedCells, which is not necessarily the top-left selected
        /// cell.
        /// </summary>
        DataGridViewCell GetSelectedCell()
        {
            var selCell = this.grid.SelectedCells;
            if (selCell != null && selCell.Count > 0) {
                return selCell[0];
            }
            return null;
        }

        DataGridViewCell GetFirstVisibileCell()
        {
            foreach (DataGridViewRow row in this.grid.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells) {
                    if (cell.Visible) {
                        return cell;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Moves one cell in row order and does not skip hidden cells. Forward, in a grid of 3
        /// columns and 2 rows, (row 0, col 2) goes to (row 1, col 0), and (row 1, col 2) gives
        /// null. Backward goes to the last column of the previous row.
        /// </summary>
        DataGridViewCell GetNextCell(DataGridViewCell cell, bool searchBackward)
        {
            int colInd = cell.ColumnIndex;
            int rowInd = cell.RowIndex;

            if (!searchBackward) {
                // Forward
                if (colInd < this.grid.Columns.Count - 1) {
                    colInd++;
                } else if (rowInd < this.grid.Rows.Count - 1) {
                    colInd = 0;
                    rowInd++;
                }
                else // we're at the end of the line
                {
                    colInd = -1;
                    rowInd = -1;
                }
            }
            else {
                // Backward
                if (colInd > 0) {
                    colInd--;
                } else if (rowInd > 0) {
                    colInd = this.grid.Columns.Count - 1;
                    rowInd--;
                }
                else // we're at the end of the line
                {
                    colInd = -1;
                    rowInd = -1;
                }
            }

            if (rowInd == -1 && colInd == -1) {
                return null;
            }
            return this.grid.Rows[rowInd].Cells[colInd];
        }

        public void RemoveSelection()
        {
            this.grid.ClearSelection();
        }

        public void SelectResult(ITextRange range)
        {
            // Throws if the range did not come from FindNext, because of this cast.
            var cellCoord = (CellCoord)range;
            var cell = cellCoord.Cell;
            this.grid.ClearSelection();
            cell.Selected = true;
            // Scrolls so the found cell's row is the top displayed row and its column is the first
            // displayed column.
            this.grid.FirstDisplayedScrollingRowIndex = cell.RowIndex;
            this.grid.FirstDisplayedScrollingColumnIndex = cell.ColumnIndex;
        }
    }
}
