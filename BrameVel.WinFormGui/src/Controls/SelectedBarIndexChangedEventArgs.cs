/*
 * Carries the bar index before and after a selection change as two read-only values, fixed when
 * the object is built.
 */
using System;

namespace BrameVel.WinFormGui.Controls
{
    public class SelectedBarIndexChangedEventArgs : EventArgs
    {
        private int prevIdx;
        private int currIdx;
        public SelectedBarIndexChangedEventArgs(int prevIdx, int currIdx)
        {
            this.prevIdx = prevIdx;
            this.currIdx = currIdx;
        }
        public int PrevIndex
        {
            get { return prevIdx; }
        }
        public int CurrIndex
        {
            get { return currIdx; }
        }
    }
}
