/*
 * Holds the items whose values fall inside one ValueRange and builds a short label for that range;
 * HistoBucketCollection creates the buckets and picks the one that receives each item.
 */
namespace BrameVel.BL.Histogram
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    public class HistoBucket<T>
    {
        public HistoBucket(ValueRange range)
        {
            Range = range;
            List = new List<T>();
        }
        public ValueRange Range
        {
            get; set;
        }

        public List<T> List { get; private set; }

        public void Add(T item, Func<T, int> valueFunc)
        {
            var val=valueFunc(item);
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException when val lies outside Range, so the caller must pick
        /// the matching bucket first.
        /// </summary>
        public void Add(T item, int val)
        {
            if (!Range.IsInRange(val)) throw new ArgumentOutOfRangeException();
            List.Add(item);
        }

        /// <summary>
        /// 101..int.MaxValue gives "&gt; 100", 5..5 gives "5", int.MinValue..0 gives "0", and 1..10
        /// gives "≤ 10".
        /// </summary>
        public string Name
        {
            get
            {
                if (Range.Max == int.MaxValue) return "> " + (Range.Min - 1).ToString(CultureInfo.CurrentCulture);
                if (Range.Max == Range.Min) return Range.Max.ToString(CultureInfo.CurrentCulture);
                if ((Range.Min == int.MinValue) && (Range.Max == 0)) return Range.Max.ToString(CultureInfo.CurrentCulture);
                return "≤ " + Range.Max.ToString(CultureInfo.CurrentCulture);
            }
        }

        public override string ToString()
        {
            return string.Format("Min: {0}\t Max: {1}\t Cnt: {2}", Range.Min, Range.Max, List.Count);
        }
    }
}
