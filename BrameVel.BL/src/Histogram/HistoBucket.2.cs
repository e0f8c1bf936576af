/*
 * A histogram bucket holds an inclusive integer range and the items whose values fell in it. The
 * Add overload that takes a value checks it against the range and throws
 * ArgumentOutOfRangeException before storing anything. HistoBucketCollection calls that overload
 * after it has picked the bucket. Name turns the range ends into a label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace BrameVel.BL.Histogram
{
    public class HistoBucket<T>
    {
        public HistoBucket(ValueRange range)
        {
            Range = range;
            List = new List<T>();
        }

        public ValueRange Range
        {
            get;
            set;
        }

        public List<T> List
        {
            get;
            private set;
        }

        public void Add(T item, Func<T, int> valueFunc)
        {
            int val = valueFunc(item);
        }

        public void Add(T item, int val)
        {
            if (!Range.IsInRange(val))
            {
                throw new ArgumentOutOfRangeException();
            }

            List.Add(item);
        }

        public string Name
        {
            get
            {
                // The top bucket shows "> Min-1", so a bucket starting at 101 reads "> 100". A
                // one-value range shows that value. The bucket from int.MinValue to 0 shows "0",
                // and any other range shows "≤ Max", so 11 to 20 reads "≤ 20".
                if (Range.Max == int.MaxValue)
                {
                    return "> " + (Range.Min - 1).ToString(CultureInfo.CurrentCulture);
                }

                if (Range.Max == Range.Min)
                {
                    return Range.Max.ToString(CultureInfo.CurrentCulture);
                }

                if (Range.Min == int.MinValue && Range.Max == 0)
                {
                    return Range.Max.ToString(CultureInfo.CurrentCulture);
                }

                return "≤ " + Range.Max.ToString(CultureInfo.CurrentCulture);
            }
        }

        public override string ToString()
        {
            return string.Format("Min: {0}\t Max: {1}\t Cnt: {2}", this.Range.Min, this.Range.Max, this.List.Count);
        }
    }
}
