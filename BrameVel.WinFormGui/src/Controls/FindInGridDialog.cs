/*
 * Finds text in the cells of a grid. Each Find Next searches the visible cells after the current
 * one, row by row and wrapping around to the top, compares the formatted cell text (optionally
 * matching case) and makes the first hit the current cell; when nothing matches, the user is told.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using BrameVel.WinFormGui.Resources;

namespace BrameVel.WinFormGui.Controls
{
    public partial class FindInGridDialog : Form
    {
        private readonly DataGridView grid;

        public FindInGridDialog(DataGridView grid)
        {
            this.grid = grid;
            InitializeComponent();
            Icon = Images.ImgResources.BrameVelChameleon;
        }

        private void txtFindWhat_TextChanged(object sender, EventArgs e)
        {
            btnFindNext.Enabled = txtFindWhat.Text.Length > 0;
        }

        private void btnFindNext_Click(object sender, EventArgs e)
        {
            if (!FindNext(txtFindWhat.Text, chkMatchCase.Checked))
                MessageBox.Show(this, string.Format(CultureInfo.CurrentCulture, Strings.MessageCannotFindWhatMask, txtFindWhat.Text),
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Returns false when no visible cell holds the text.
        /// </summary>
        private bool FindNext(string findWhat, bool matchCase)
        {
            int rows = grid.Rows.Count, cols = grid.Columns.Count;
            if (rows == 0 || cols == 0) return false;

            StringComparison comparison = matchCase ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
            int start = grid.CurrentCell != null ? grid.CurrentCell.RowIndex * cols + grid.CurrentCell.ColumnIndex : -1;
            int total = rows * cols;
            for (int k = 1; k <= total; k++)
            {
                int pos = ((start + k) % total + total) % total;
                DataGridViewCell cell = grid.Rows[pos / cols].Cells[pos % cols];
                if (!cell.Visible) continue;
                object value = cell.FormattedValue;
                if (value != null && value.ToString().IndexOf(findWhat, comparison) >= 0)
                {
                    grid.CurrentCell = cell;
                    return true;
                }
            }
            return false;
        }
    }
}
