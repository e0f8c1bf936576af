/*
 * Immutable progress snapshot holding a percentage and the total and current counts, all set once
 * through the constructor.
 */
using System;

namespace BrameVel.BL
{
    public class ProgressionEventArgs : EventArgs
    {
        public ProgressionEventArgs(double percentage, int total, int current)
        {
            Percentage = percentage;
            Total = total;
            Current = current;
        }

        public double Percentage { get; private set; }
        public int Total { get; private set; }
        public int Current { get; private set; }
    }
}
