/*
 * Base for comparers of columns whose values live outside the grid's data. Direction defaults to
 * Ascending, the zero value of ListSortDirection.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace BrameVel.WinFormGui.Controls.DataGridViewExStuff
{
    public abstract class UnboundColumnComparer<P> : IComparer<P>
    {
        private ListSortDirection direction;

        public ListSortDirection Direction
        {
            get { return this.direction; }
            set { this.direction = value; }
        }

        public abstract int Compare(P x, P y);
    }

}
