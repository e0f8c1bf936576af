/*
 * Links an unbound column description to its DataGridViewColumn. Both MatchesColumn overloads test
 * reference identity, not the name, so only the exact column object stored in Column matches.
 */
using System.Windows.Forms;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff
{
    public class UnboundColumnData : IUnboundColumnData
    {
        public DataGridViewColumn Column { get; set; }

        public bool MatchesColumn(IColumnWrapper col)
        {
            return ReferenceEquals(Column, col.NativeColumn);
        }

        public bool MatchesColumn(object col)
        {
            return ReferenceEquals(Column, col);
        }
    }
}
