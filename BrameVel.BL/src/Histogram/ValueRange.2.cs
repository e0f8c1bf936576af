/*
 * An inclusive integer range used as the bounds of a histogram bucket, with setters only the
 * struct itself can use. The constructor rejects max below min, so a built range holds at least
 * one value. Equality and hashing go through a Point made from (min, max), so two ranges are equal
 * exactly when both ends match.
 */
using System;
using System.Drawing;

namespace BrameVel.BL.Histogram
{
    public struct ValueRange
    {
        Point innerPoint;

        public ValueRange(int min, int max)
            : this()
        {
            if (max < min)
            {
                throw new ArgumentOutOfRangeException();
            }

            this.Min = min;
            this.Max = max;

            this.innerPoint = new Point(min, max);
        }

        public int Min
        {
            get;
            private set;
        }

        public int Max
        {
            get;
            private set;
        }

        public bool IsInRange(int val)
        {
            // Both ends count, so the range 11 to 20 accepts 11 and 20 but not 21.
            return val >= Min && val <= Max;
        }

        public override bool Equals(object obj)
        {
            return obj is ValueRange && innerPoint.Equals(((ValueRange)obj).innerPoint);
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
