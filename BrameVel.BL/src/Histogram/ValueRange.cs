/*
 * Immutable inclusive integer range used as a histogram bucket's bounds; construction rejects max
 * below min, and a single-value range has Min equal to Max.
 */
using System;
using System.Drawing;

namespace BrameVel.BL.Histogram
{
    public struct ValueRange
    {
        /// <summary>
        /// Holds the same (Min, Max) pair as a Point, so equality and hashing are delegated to
        /// System.Drawing.Point.
        /// </summary>
        Point innerPoint;

        public ValueRange(int min, int max) : this()
        {
            if (max < min) throw new ArgumentOutOfRangeException();
            Min = min;
            Max = max;
            innerPoint = new Point(min, max);
        }

        public int Min { get; private set; }
        public int Max { get; private set; }

        public bool IsInRange(int val)
        {
            return (val >= Min) && (val <= Max);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is ValueRange)) return false;
            return innerPoint.Equals(((ValueRange)obj).innerPoint);
        }

        public static bool operator ==(ValueRange a, ValueRange b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(ValueRange a, ValueRange b)
        {
            return !(a == b);
        }

        public override int GetHashCode()
        {
            return innerPoint.GetHashCode();
        }
    }
}
