/*
 * Supplies shared pieces for sorting columns whose values do not come from data binding: a column
 * paired with its comparer, a comparer base that carries the sort direction, and column data
 * matched to a grid column.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BrameVel.WinFormGui.Helpers;
using BrameVel.WinFormGui.Controls.DataGridViewExStuff.Mozscape;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff
{
    public class SpecialSortColumn<T>
    {
        public DataGridViewColumn Column { get; set; }
        public UnboundColumnComparer<T> Comparer { get; set; }
    }

    public class UnboundColumnComparer<P> : IComparer<P>
    {
        public ListSortDirection Direction { get; set; }

        public virtual int Compare(P x, P y)
        {
            throw new NotImplementedException();
        }
    }

    public class UnboundColumnData : IUnboundColumnData
    {
        public DataGridViewColumn Column { get; set; }

        public bool MatchesColumn(IColumnWrapper col)
        {
            // Both overloads compare references, so only the very same column instance matches.
            return this.Column == col.NativeColumn;
        }

        public bool MatchesColumn(object col)
        {
            return this.Column == col;
        }
    }
}
